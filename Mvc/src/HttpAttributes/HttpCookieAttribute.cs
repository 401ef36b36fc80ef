/*
 * Marks a parameter to be read from the named cookie.
 */
namespace Mvc.HttpAttributes
{
    public class HttpCookieAttribute : HttpFieldSourceAttribute
    {
        public HttpCookieAttribute(string field)
            : base(field)
        {
        }
    }
}
