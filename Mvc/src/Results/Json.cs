/*
 * A result shape with a success flag and any payload.
 */
namespace Mvc.Results
{
    /// <summary>
    /// API返回结果
    /// </summary>
    public class Json
    {

        public bool IsSuccess { get; set; }

        public object Data { get; set; }
    }

}
