/*
 * Records one controller type found by reflection, with its namespace and one descriptor for each
 * public static method that the registry adds while registering.
 */
using System;
using System.Collections.Generic;

namespace Mvc.Descriptors
{
    /// <summary>
    /// 所有Controller的描述
    /// </summary>
    public class ControllerDescriptor
    {
        /// <summary>
        /// Controller类
        /// </summary>
        public Type ControllerType { get; set; }

        /// <summary>
        /// namespace
        /// </summary>
        public string Namespace { get; set; }

        public ControllerDescriptor()
        {
            // Starts empty so methods can be appended without a null check.
            MethodDescriptors = new List<MethodDescriptor>();
        }

        /// <summary>
        /// 该Controller包含的方法
        /// </summary>
        public List<MethodDescriptor> MethodDescriptors { get;  set; }
    }
}
