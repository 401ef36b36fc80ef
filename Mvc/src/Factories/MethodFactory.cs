/*
 * Picks the controller method named by the action query-string value, comparing names without
 * regard to case.
 */
using System;
using System.Web;
using Mvc.Descriptors;

namespace Mvc.Factories
{
    internal class MethodFactory
    {

        /// <summary>
        /// 从Http请求中找到对应的方法
        /// </summary>
        /// <param name="controllerDescriptor"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        internal static MethodDescriptor Resolve(ControllerDescriptor controllerDescriptor, HttpContext context)
        {
            var methodName = context.Request.QueryString["action"];

            // A missing or blank action is an error, since nothing else in the request names the
            // method.
            if (methodName == null || methodName.Trim().Length == 0)
                throw new Exception("Action参数必须存在，否则无法判断调用的是哪个静态方法。");
            foreach (var md in controllerDescriptor.MethodDescriptors)
            {
                if (md.MethodName.Equals(methodName, StringComparison.OrdinalIgnoreCase))
                    return md;
            }

            // Null means no match, and the handler factory turns that into an error; when a method
            // has overloads, the first descriptor with that name wins.
            return null;
        }
    }
}
