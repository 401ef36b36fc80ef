/*
 * Marks a parameter to be read from the named query-string value.
 */
namespace Mvc.HttpAttributes
{
    public class HttpQueryStringAttribute : HttpFieldSourceAttribute
    {
        public HttpQueryStringAttribute(string field)
            : base(field)
        {
        }
    }
}
