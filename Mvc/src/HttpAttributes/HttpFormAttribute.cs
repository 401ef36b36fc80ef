/*
 * Marks a parameter to be read from the named form field.
 */
namespace Mvc.HttpAttributes
{
    public class HttpFormAttribute : HttpFieldSourceAttribute
    {
        public HttpFormAttribute(string field)
            : base(field)
        {
        }
    }
}
