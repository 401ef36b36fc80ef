/*
 * Returns the two query-string values it is given, unchanged, as the data of a JSON result marked
 * successful.
 */
using Mvc.HttpAttributes;
using Mvc.Results;

namespace WebCore.Controllers
{
    public class UserController
    {
        public static Json GetUser([HttpQueryString("x_user")] int userId, [HttpQueryString("msg")] string msg)
        {
            // The anonymous object's property names match the query-string keys the values came
            // from.
            var details = new { x_user = userId, msg = msg };
            var result = new Json();
            result.IsSuccess = true;
            result.Data = details;
            return result;
        }
    }
}
