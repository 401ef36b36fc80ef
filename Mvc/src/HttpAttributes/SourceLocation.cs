/*
 * Where a parameter's value is read; Any uses the combined request parameters.
 */
namespace Mvc.HttpAttributes
{
    public enum SourceLocation
    {
        QueryString =0,
        Cookies = 1,
        Headers = 2,
        From = 3,
        Any = 4
    }
}
