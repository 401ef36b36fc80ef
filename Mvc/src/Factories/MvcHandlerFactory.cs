/*
 * Routes each request in two steps, the controller from the path and then the method from the
 * action query value, and hands both descriptors to a new JSON handler that makes the call.
 */
using System;
using System.Web;
using Mvc.HttpHandlers;
using Mvc.Registry;
using Mvc.Descriptors;
using Mvc.Parsers;

namespace Mvc.Factories
{
    public class MvcHandlerFactory : IHttpHandlerFactory
    {
        /// <summary>
        /// Factory入口，在该方法内创建合适的HttpHandler
        /// </summary>
        /// <param name="context"></param>
        /// <param name="requestType"></param>
        /// <param name="url"></param>
        /// <param name="pathTranslated"></param>
        /// <returns></returns>
        public IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated)
        {

            //因为Http请求中有可能无法获取到参数信息
            //因此，所有需要参数描述
            //1、先从请求路径中确定后台Controller
            //2、然后根据请求数据参数，寻找调用方法
            var controllerDesc = ControllerFactory.Resolve(context);
            // Both lookups return null when nothing matches, so failing here stops the request
            // before any handler is built.
            if (controllerDesc == null) throw new Exception("没有找到相应的Controller");
            var methodDesc = MethodFactory.Resolve(controllerDesc, context);
            if (methodDesc == null) throw new Exception("没有找到相应的调用方法");

            //创建HttpHandler
            return new JsonHttpHandler(controllerDesc, methodDesc);
        }

        /// <summary>
        /// There is nothing to release, as each handler is made for a single request.
        /// </summary>
        public void ReleaseHandler(IHttpHandler handler)
        {
        }


    }
}
