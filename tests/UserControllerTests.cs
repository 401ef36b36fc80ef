/*
 * Checks that a GET to /User.mvc with action=GetUser returns the query's x_user and msg as JSON,
 * after registering controllers the way Global does.
 */
using System.IO;
using System.Web;
using Mvc.Factories;
using Mvc.Registry;
using WebCore.Controllers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Sharing the ControllerRegistry collection keeps xUnit from running this in parallel with
    /// RoutingAndBindingTests.
    /// </summary>
    [Collection("ControllerRegistry")]
    public class UserControllerTests
    {
        [Fact]
        public void GetUserRepliesWithQueryValues()
        {
            //先用到WebCore的类型，使其程序集已加载，再像Global一样注册
            Assert.NotNull(typeof(UserController));
            ControllerRegistry.Register();

            var writer = new StringWriter();
            var context = new HttpContext(new HttpRequest("", "http://localhost/User.mvc", "action=GetUser&x_user=7&msg=hi"), new HttpResponse(writer));
            var handler = new MvcHandlerFactory().GetHandler(context, "GET", "/User.mvc", null);
            handler.ProcessRequest(context);
            context.Response.Flush();

            Assert.Equal("{\"IsSuccess\":true,\"Data\":{\"x_user\":7,\"msg\":\"hi\"}}", writer.ToString());
        }
    }
}
