/*
 * Describes one public static controller method by its name and, in declaration order, the source
 * and type of each parameter it takes.
 */
using System.Collections.Generic;

namespace Mvc.Descriptors
{
    /// <summary>
    /// 控制器方法描述
    /// </summary>
    public class MethodDescriptor
    {
        /// <summary>
        /// 控制器方法名
        /// </summary>
        public string MethodName { get; set; }

        /// <summary>
        /// 方法参数描述
        /// </summary>
        public List<ParameterDescriptor> ParameterDescriptors { get; set; }

        public MethodDescriptor()
        {
            ParameterDescriptors = new List<ParameterDescriptor>();
        }
    }
}
