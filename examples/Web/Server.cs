/*
 * Serves the example site over HttpListener: Main creates an ASP.NET application domain rooted one
 * folder above the executable's bin folder, then loops forever, taking one request at a time. Each
 * request's path, query and Cookie header are passed into that domain through Process, which runs
 * the page with a custom SimpleWorkerRequest, waits for it to end, and hands back the status and
 * UTF-8 body. Only those three inputs are carried across, and every reply is sent with an HTML
 * content type.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Hosting;

namespace BrabeNix.Example
{
    /// <summary>
    /// 示例站点的最小宿主：Debian 12 的 xsp4（mono-xsp4 4.2）在 Mono 6.8 上一启动就因 Mono.Security 中缺少的
    /// TLS 类型而失败（mono/mono#18500），所以这里用 HttpListener 接收请求，交给本目录上的 ASP.NET 应用程序域处理。
    /// 用法：mono examples/Web/bin/BrabeNix.Example.Web.exe [地址] [端口]
    /// </summary>
    public class Server : MarshalByRefObject
    {
        static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "127.0.0.1";
            string port = args.Length > 1 ? args[1] : "8080";
            // For an executable at /site/bin/BrabeNix.Example.Web.exe, the first GetDirectoryName
            // gives /site/bin and the second gives /site, the application root.
            string root = Path.GetDirectoryName(Path.GetDirectoryName(typeof(Server).Assembly.Location));
            // CreateApplicationHost needs the Server type's assembly in the root's bin folder and
            // returns a proxy, so each call to app.Process runs inside the new domain.
            Server app = (Server)ApplicationHost.CreateApplicationHost(typeof(Server), "/", root);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://" + address + ":" + port + "/");
            listener.Start();
            Console.WriteLine("http://" + address + ":" + port + "/Default.aspx  (" + root + ")");
            // Requests are handled one after another on this thread, so a slow page holds up every
            // later request.
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                int status;
                byte[] body = app.Process(ctx.Request.Url.AbsolutePath, ctx.Request.Url.Query, ctx.Request.Headers["Cookie"] ?? "", out status);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "text/html; charset=utf-8";
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }

        /// <summary>在站点的应用程序域中处理一个 GET 请求，返回页面内容</summary>
        public byte[] Process(string path, string query, string cookie, out int status)
        {
            StringWriter output = new StringWriter();
            Request wr = new Request(path.TrimStart('/'), query.TrimStart('?'), cookie, output);
            HttpRuntime.ProcessRequest(wr);
            // ProcessRequest can finish asynchronously, so this waits for EndOfRequest, for at
            // most 30 seconds; after a timeout the output written so far is returned with the last
            // status set.
            wr.Done.WaitOne(30000);
            status = wr.Status;
            return Encoding.UTF8.GetBytes(output.ToString());
        }

        /// <summary>
        /// Returning null gives the cross-domain object an unlimited lease, so the proxy held by
        /// Main does not expire while the loop runs.
        /// </summary>
        public override object InitializeLifetimeService() { return null; }

        class Request : SimpleWorkerRequest
        {
            readonly string cookie;
            /// <summary>
            /// Starts at 200 and is replaced whenever the runtime reports a status through
            /// SendStatus.
            /// </summary>
            public int Status = 200;
            public readonly System.Threading.ManualResetEvent Done = new System.Threading.ManualResetEvent(false);
            public Request(string page, string query, string cookie, TextWriter output) : base(page, query, output) { this.cookie = cookie; }
            public override void SendStatus(int statusCode, string statusDescription) { Status = statusCode; }
            /// <summary>
            /// Answers the Cookie header with the forwarded value so request cookies reach the
            /// page; every other header goes to the base class.
            /// </summary>
            public override string GetKnownRequestHeader(int index) { return index == HeaderCookie ? cookie : base.GetKnownRequestHeader(index); }
            /// <summary>
            /// Signals Done after the base cleanup, which releases the wait in Process.
            /// </summary>
            public override void EndOfRequest() { base.EndOfRequest(); Done.Set(); }
        }
    }
}
