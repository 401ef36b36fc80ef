/*
 * Builds a lookup, by reflection, from lowercased controller type names to descriptors of their
 * public static methods and parameter sources, and answers lookups by that name. Register must run
 * before Resolve can find anything, and the dictionary is static and shared across the whole
 * application domain. Each descriptor records where a request value comes from, so the handler can
 * fetch and convert arguments later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Mvc.Descriptors;
using Mvc.HttpAttributes;

namespace Mvc.Registry
{
    public static class ControllerRegistry
    {
        /// <summary>
        /// Holds lists rather than single entries because types with the same simple name in
        /// different namespaces share one key.
        /// </summary>
        private static Dictionary<string, List<ControllerDescriptor>> controllers = new Dictionary<string, List<ControllerDescriptor>>();

        public static void Register()
        {
            //加载所有Assembly
            var assemblies = AppDomain.CurrentDomain.GetAssemblies().OrderBy(o=>o.FullName).ToList();
            // Skips framework assemblies by name prefix, compared without regard to case;
            // assemblies are sorted by full name first, and that order decides which duplicate
            // Resolve returns.
            assemblies = assemblies.Where(w => !w.FullName.StartsWith("Microsoft", StringComparison.OrdinalIgnoreCase)).ToList();
            assemblies = assemblies.Where(w => !w.FullName.StartsWith("System", StringComparison.OrdinalIgnoreCase)).ToList();
            assemblies = assemblies.Where(w => !w.FullName.StartsWith("mscorlib", StringComparison.OrdinalIgnoreCase)).ToList();
            foreach (var asm in assemblies)
            {
                // Any type whose full name ends with "Controller" is treated as a controller; the
                // match is case-sensitive.
                var types = asm.GetTypes().Where(w => w.FullName.EndsWith("Controller")).ToList();
                foreach (var type in types)
                {
                    var key = type.Name.ToLower();
                    var contDesc = new ControllerDescriptor();
                    contDesc.ControllerType = type;
                    contDesc.Namespace = type.Namespace;
                    // Calling Register again appends new descriptors after the existing ones, so
                    // Resolve keeps returning the earlier ones.
                    if (!controllers.ContainsKey(key))
                        controllers[key] = new List<ControllerDescriptor>();
                    controllers[key].Add(contDesc);

                    //遍历所有公开静态方法
                    var methods = type.GetMethods(BindingFlags.Static | BindingFlags.Public);
                    foreach (var md in methods)
                    {
                        var methodDesc = new MethodDescriptor();
                        //方法名
                        methodDesc.MethodName = md.Name;


                        //遍历该方法参数信息


                        var parameters = md.GetParameters();
                        foreach (var pa in parameters)
                        {
                            var parameterDesc = new ParameterDescriptor();
                            parameterDesc.ParameterType = pa.ParameterType;

                            // Example: [HttpCookie("uid")] int id gives key uid from Cookies,
                            // while a plain string name gives key name from Any. Only the first
                            // attribute found is used.
                            var attrs = pa.GetCustomAttributes(typeof(HttpFieldSourceAttribute), true) as HttpFieldSourceAttribute[];
                            //如果没有设置请求数据源，则默认都到常用的地方去找。
                            if (attrs != null && attrs.Length > 0)
                            {
                                var desc = attrs.First();
                                parameterDesc.KeyInSource = desc.FieldKey;
                                if (desc is HttpCookieAttribute)
                                    parameterDesc.SourceLocation = HttpAttributes.SourceLocation.Cookies;
                                else if (desc is HttpFormAttribute)
                                    parameterDesc.SourceLocation = HttpAttributes.SourceLocation.From;
                                else if (desc is HttpHeaderAttribute)
                                    parameterDesc.SourceLocation = HttpAttributes.SourceLocation.Headers;
                                else if (desc is HttpQueryStringAttribute)
                                    parameterDesc.SourceLocation = HttpAttributes.SourceLocation.QueryString;
                                else
                                    parameterDesc.SourceLocation = HttpAttributes.SourceLocation.Any;

                            }
                            else
                            {
                                parameterDesc.KeyInSource = pa.Name;
                                parameterDesc.SourceLocation = HttpAttributes.SourceLocation.Any;
                            }

                            methodDesc.ParameterDescriptors.Add(parameterDesc);
                        }

                        contDesc.MethodDescriptors.Add(methodDesc);
                    }
                }


            }

        }


        internal static ControllerDescriptor Resolve(string key)
        {
            // Lowercasing matches keys built from mixed-case file names, such as "Usercontroller".
            key = key.ToLower();
            if (!controllers.ContainsKey(key))
                return null;

            // The first type registered wins when several types share the name.
            return controllers[key].First();
        }
    }
}
