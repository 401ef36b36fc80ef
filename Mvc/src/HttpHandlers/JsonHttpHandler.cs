/*
 * Runs one resolved static controller method for a request and writes its return value to the
 * response as JSON.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Mvc.Descriptors;
using System.Web.Script.Serialization;
using Mvc.Parsers;

namespace Mvc.HttpHandlers
{
    public class JsonHttpHandler : IHttpHandler
    {
        private ControllerDescriptor controllerDescriptor;
        private MethodDescriptor methodDescriptor;
        /// <summary>
        /// There is one serializer per handler instance, and so one per request.
        /// </summary>
        private JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
        public JsonHttpHandler(ControllerDescriptor controllerDescriptor, MethodDescriptor methodDescriptor)
        {
            this.controllerDescriptor = controllerDescriptor;
            this.methodDescriptor = methodDescriptor;
        }
        /// <summary>
        /// Not reusable, so each request gets its own handler holding its own descriptors.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {

            // Looking the method up by name plus parameter types picks the exact overload that the
            // descriptor was built from.
            var method = controllerDescriptor.ControllerType.GetMethod(methodDescriptor.MethodName, methodDescriptor.ParameterDescriptors.Select(p => p.ParameterType).ToArray());

            // Arguments are built in descriptor order, which matches the method's parameter order.
            var args = new List<object>();
            foreach (var pd in methodDescriptor.ParameterDescriptors)
            {
                args.Add(ParameterParser.GetValue(context, pd));
            }

            //调用该方法，获取Action返回结果
            var exeResult = method.Invoke(null, args.ToArray());


            //将返回结果写入输出流
            var responseString = jsonSerializer.Serialize(exeResult);
            context.Response.Write(responseString);



        }
    }
}
