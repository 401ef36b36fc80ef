/*
 * Maps the file name of the requested path to a controller registry key.
 */
using System.Web;
using Mvc.Descriptors;
using System.IO;
using Mvc.Registry;

namespace Mvc.Factories
{
    internal class ControllerFactory
    {

        internal static ControllerDescriptor Resolve(HttpContext context)
        {

            var requestFileName = Path.GetFileNameWithoutExtension(context.Request.Path);
            // A path of /api/User.ashx builds "Usercontroller"; the registry lowercases it to
            // match a type named UserController.
            var key = string.Format("{0}controller", requestFileName);
            return ControllerRegistry.Resolve(key);
        }
    }
}
