/*
 * Marks a parameter to be read from the named request header.
 */
namespace Mvc.HttpAttributes
{
    public class HttpHeaderAttribute : HttpFieldSourceAttribute
    {
        public HttpHeaderAttribute(string field)
            : base(field)
        {
        }
    }
}
