/*
 * Registers controllers through ControllerRegistry when the ASP.NET application starts, before it
 * serves requests.
 */
using System;
using System.Web;
using Mvc.Registry;

namespace WebCore
{
    public class Global : HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            //启动时注册所有Controller
            ControllerRegistry.Register();
        }
    }
}
