/*
 * Drives MvcHandlerFactory end to end. Each test registers controllers, builds an HttpContext for
 * a .mvc path, gets a handler and runs it, then compares the flushed response text with the
 * expected JSON or exception message. The routing theory checks that controller and action names
 * match in any case, and that missing, blank or unknown names fail with a message.
 * BindingController supplies static actions whose parameters come from cookies, headers, form
 * fields or any source. FormWorkerRequest feeds a POST carrying all of these into HttpContext.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using Mvc.Factories;
using Mvc.HttpAttributes;
using Mvc.Registry;
using Mvc.Results;
using WebCore.Controllers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 测试用的Controller：Echo的四个参数分别来自Cookie、Header、Form和任意来源，Values测试缺少的Cookie和其他值类型
    /// </summary>
    public class BindingController
    {
        /// <summary>
        /// Echo copies its bound arguments into Data, so the reply shows where each value came
        /// from; uid is long because the test cookie value 9000000000 is beyond int range.
        /// </summary>
        public static Json Echo([HttpCookie("uid")] long uid, [HttpHeader("X-Token")] Guid token, [HttpForm("name")] string name, int page)
        {
            var result = new Json();
            result.IsSuccess = true;
            result.Data = new { uid = uid, token = token, name = name, page = page };
            return result;
        }

        /// <summary>
        /// Its test sends no nick cookie, so nick must bind to null, while the other parameters
        /// exercise converting query text to bool, double, decimal and DateTime.
        /// </summary>
        public static Json Values([HttpCookie("nick")] string nick, bool vip, double rate, decimal price, DateTime day)
        {
            var result = new Json();
            result.IsSuccess = true;
            // day is formatted as yyyy-MM-dd so the expected JSON holds a plain date string rather
            // than the serializer's DateTime form.
            result.Data = new { nick = nick, vip = vip, rate = rate, price = price, day = day.ToString("yyyy-MM-dd") };
            return result;
        }
    }

    [Collection("ControllerRegistry")]
    public class RoutingAndBindingTests
    {
        /// <summary>
        /// Each case gives a path, a query, and either the exact JSON reply or the message of the
        /// exception thrown while getting or running the handler.
        /// </summary>
        [Theory]
        [InlineData("/User.mvc", "x_user=1", "Action参数必须存在，否则无法判断调用的是哪个静态方法。")]
        [InlineData("/User.mvc", "action=%20&x_user=1", "Action参数必须存在，否则无法判断调用的是哪个静态方法。")]
        [InlineData("/Nobody.mvc", "action=GetUser", "没有找到相应的Controller")]
        [InlineData("/User.mvc", "action=Nope", "没有找到相应的调用方法")]
        [InlineData("/user.mvc", "action=getuser&x_user=7&msg=hi", "{\"IsSuccess\":true,\"Data\":{\"x_user\":7,\"msg\":\"hi\"}}")]
        public void RoutesByControllerAndActionNameWhateverTheirCase(string path, string query, string expected)
        {
            Assert.NotNull(typeof(UserController));
            // Every test calls Register again and relies on repeated calls not failing.
            ControllerRegistry.Register();

            var writer = new StringWriter();
            // The writer given to HttpResponse receives the body only after the response is
            // flushed.
            var context = new HttpContext(new HttpRequest("", "http://localhost" + path, query), new HttpResponse(writer));
            string reply;
            try
            {
                new MvcHandlerFactory().GetHandler(context, "GET", path, null).ProcessRequest(context);
                context.Response.Flush();
                reply = writer.ToString();
            }
            catch (Exception e)
            {
                // For failing cases the exception message becomes the reply; action=%20 decodes to
                // a blank name and expects the same message as a missing action.
                reply = e.Message;
            }

            Assert.Equal(expected, reply);
        }

        [Fact]
        public void BindsCookieHeaderFormAndAnySource()
        {
            ControllerRegistry.Register();

            //查询串里的uid不应被[HttpCookie]参数取到
            var writer = new StringWriter();
            // page=3 reaches the unattributed page parameter from the query string, while X-Token
            // and name=Ann arrive as a header and a form body.
            var worker = new FormWorkerRequest("/Binding.mvc", "action=Echo&page=3&uid=1", "uid=9000000000",
                new[] { new[] { "X-Token", "0f8fad5b-d9cb-469f-a165-70867728950e" } }, "name=Ann", writer);
            var context = new HttpContext(worker);
            new MvcHandlerFactory().GetHandler(context, "POST", "/Binding.mvc", null).ProcessRequest(context);
            context.Response.Flush();

            Assert.Equal("{\"IsSuccess\":true,\"Data\":{\"uid\":9000000000,\"token\":\"0f8fad5b-d9cb-469f-a165-70867728950e\",\"name\":\"Ann\",\"page\":3}}", writer.ToString());
        }

        [Fact]
        public void BindsMissingCookieAsNullAndCastsBoolDoubleDecimalDateTime()
        {
            ControllerRegistry.Register();

            var writer = new StringWriter();
            // There is no nick in the query and no Cookie header at all; rate 1.5 and price 2.25
            // must come back as JSON numbers.
            var context = new HttpContext(new HttpRequest("", "http://localhost/Binding.mvc", "action=Values&vip=true&rate=1.5&price=2.25&day=2026-12-14"), new HttpResponse(writer));
            new MvcHandlerFactory().GetHandler(context, "GET", "/Binding.mvc", null).ProcessRequest(context);
            context.Response.Flush();

            Assert.Equal("{\"IsSuccess\":true,\"Data\":{\"nick\":null,\"vip\":true,\"rate\":1.5,\"price\":2.25,\"day\":\"2026-12-14\"}}", writer.ToString());
        }
    }

    /// <summary>
    /// 把路径、查询串、Cookie、请求头和表单交给HttpContext，并把输出写入writer
    /// </summary>
    internal class FormWorkerRequest : HttpWorkerRequest
    {
        private readonly string path, query, cookie, form;
        /// <summary>
        /// Each inner array is a header name followed by its value, the shape
        /// GetUnknownRequestHeaders returns.
        /// </summary>
        private readonly string[][] headers;
        private readonly TextWriter output;

        public FormWorkerRequest(string path, string query, string cookie, string[][] headers, string form, TextWriter output)
        {
            this.path = path;
            this.query = query;
            this.cookie = cookie;
            this.headers = headers;
            this.form = form;
            this.output = output;
        }

        public override string GetUriPath() => path;
        public override string GetFilePath() => path;
        public override string GetQueryString() => query;
        public override string GetRawUrl() => path + "?" + query;
        public override string GetHttpVerbName() => "POST";
        //HTTP/1.0 使输出不分块
        public override string GetHttpVersion() => "HTTP/1.0";
        public override string GetLocalAddress() => "127.0.0.1";
        public override int GetLocalPort() => 80;
        public override string GetRemoteAddress() => "127.0.0.1";
        public override int GetRemotePort() => 0;

        public override string GetKnownRequestHeader(int index)
        {
            switch (index)
            {
                // This content type makes ASP.NET parse the body as form fields, which is where
                // the name value comes from.
                case HeaderContentType: return "application/x-www-form-urlencoded";
                // Content-Length is the UTF-8 byte count of the body, 8 for name=Ann, matching the
                // bytes GetPreloadedEntityBody returns.
                case HeaderContentLength: return Encoding.UTF8.GetByteCount(form).ToString();
                case HeaderCookie: return cookie;
                default: return null;
            }
        }

        public override string[][] GetUnknownRequestHeaders() => headers;
        public override byte[] GetPreloadedEntityBody() => Encoding.UTF8.GetBytes(form);
        /// <summary>
        /// Response bytes are decoded as UTF-8 into the test's writer, so assertions compare plain
        /// text.
        /// </summary>
        public override void SendResponseFromMemory(byte[] data, int length) => output.Write(Encoding.UTF8.GetString(data, 0, length));

        /// <summary>
        /// These response calls do nothing, so status and headers are dropped and the writer holds
        /// only the body.
        /// </summary>
        public override void EndOfRequest() { }
        public override void FlushResponse(bool finalFlush) { }
        public override void SendKnownResponseHeader(int index, string value) { }
        public override void SendResponseFromFile(string filename, long offset, long length) { }
        public override void SendResponseFromFile(IntPtr handle, long offset, long length) { }
        public override void SendStatus(int statusCode, string statusDescription) { }
        public override void SendUnknownResponseHeader(string name, string value) { }
    }
}
