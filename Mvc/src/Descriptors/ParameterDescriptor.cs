using System;
using Mvc.HttpAttributes;

namespace Mvc.Descriptors
{
    /// <summary>
    /// Describes where one action parameter is read from and which key names it there.
    /// </summary>
    public class ParameterDescriptor
    {
        /// <summary>
        /// 参数来源
        /// </summary>
        public SourceLocation SourceLocation { get; set; }

        /// <summary>
        /// 参数在请求参数列表中的键
        /// </summary>
        public string KeyInSource { get; set; }

        /// <summary>
        /// 参数类型
        /// </summary>
        public Type ParameterType { get; set; }
    }
}
