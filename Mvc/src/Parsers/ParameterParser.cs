/*
 * Reads one parameter's raw string from the part of the request that its descriptor names, and
 * converts it to the parameter type.
 */
using System.Linq;
using System.Web;
using Mvc.Descriptors;
using Mvc.HttpAttributes;
using Mvc.Helpers;
using System.Web.Script.Serialization;

namespace Mvc.Parsers
{
    internal static class ParameterParser
    {


        /// <summary>
        /// 从HttpContext中将数据解析到赋值到变量
        /// </summary>
        /// <param name="context"></param>
        /// <param name="pd"></param>
        /// <returns></returns>
        public static object GetValue(HttpContext context, ParameterDescriptor pd)
        {
            object result = null;
            if (pd.SourceLocation == SourceLocation.Any)
            {
                // Any looks in Request.Params, which merges the query string, form, cookies and
                // server variables, so the key may be found in any of them.
                result = TypeCastHelper.Cast(context.Request.Params[pd.KeyInSource], pd.ParameterType);
            }
            else if (pd.SourceLocation == SourceLocation.Cookies)
            {
                // A missing cookie gives null here instead of throwing; the cast then decides what
                // happens, e.g. null stays null for string but fails in int.Parse.
                result = TypeCastHelper.Cast(context.Request.Cookies[pd.KeyInSource]?.Value, pd.ParameterType);
            }
            else if (pd.SourceLocation == SourceLocation.From)
            {
                // From is the source for form-post fields.
                result = TypeCastHelper.Cast(context.Request.Form[pd.KeyInSource], pd.ParameterType);
            }
            else if (pd.SourceLocation == SourceLocation.Headers)
            {
                result = TypeCastHelper.Cast(context.Request.Headers[pd.KeyInSource], pd.ParameterType);
            }
            else if (pd.SourceLocation == SourceLocation.QueryString)
            {
                result = TypeCastHelper.Cast(context.Request.QueryString[pd.KeyInSource], pd.ParameterType);
            }
            // The result is also null when the value is absent and the type is string, or when the
            // type is unsupported.
            return result;
        }
    }
}
