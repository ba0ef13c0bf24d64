/*
 * Sets up ASP.NET sites in separate application domains for tests and runs test code inside a
 * simulated request there. With caches one host per list of config edits. Create copies the test
 * assemblies, skin files and edited config files into a new temp directory, then starts an
 * application domain on it. Run then builds a request context with an in-process session in that
 * domain and calls the test code. It reports the cookies written back as one header-like string.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;

namespace BrabeNix.Tests
{
    /// <summary>
    /// 在进程内创建的 ASP.NET 应用程序域（Mono 的 System.Web 只在其中工作），测试代码在其中的一个请求里运行
    /// </summary>
    public class WebHost : MarshalByRefObject
    {
        /// <summary>站点目录：bin/ 放程序集，Skin/ 放页面皮肤，Web.config 引入 config/appSettings.config（只改连接串的端口）</summary>
        public static WebHost Instance
        {
            get { return With(); }
        }

        /// <summary>
        /// Keyed by the joined edit list, so Instance (no edits) and With() share the key "" and
        /// the same application domain.
        /// </summary>
        static readonly System.Collections.Generic.Dictionary<string, WebHost> variants = new System.Collections.Generic.Dictionary<string, WebHost>();

        /// <summary>另一个站点目录（另一个应用程序域），其 appSettings.config 与 siteconfig.config 按 (原文, 新文) 对改写</summary>
        public static WebHost With(params string[] edits)
        {
            string key = string.Join("\n", edits);
            if (!variants.ContainsKey(key)) variants[key] = Create(edits);
            return variants[key];
        }

        /// <summary>
        /// Applies edits as (old, new) pairs in order; an odd trailing element is ignored, e.g.
        /// ["a","b","c"] only replaces "a" with "b".
        /// </summary>
        static string Edit(string text, string[] edits)
        {
            for (int i = 0; i + 1 < edits.Length; i += 2) text = text.Replace(edits[i], edits[i + 1]);
            return text;
        }

        static WebHost Create(string[] edits)
        {
            string conn = TestDb.ConnectionString;
            // A GUID in the name keeps each variant in its own new directory, so the copies below
            // never collide with existing files.
            string dir = Path.Combine(Path.GetTempPath(), "brabenix-web-" + Guid.NewGuid().ToString("N"));
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(dir, "bin"));
            foreach (string f in Directory.GetFiles(bin, "*.dll"))
                File.Copy(f, Path.Combine(dir, "bin", Path.GetFileName(f)));
            string skin = Path.Combine(TestDb.Root, "001_BrabeNixBll", "Skin");
            foreach (string f in Directory.GetFiles(skin, "*", SearchOption.AllDirectories))
            {
                // Keeps each skin file's path relative to Skin, e.g. Skin/x/y.htm goes to
                // dir/Skin/x/y.htm.
                string to = Path.Combine(dir, "Skin", f.Substring(skin.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(f, to);
            }
            Directory.CreateDirectory(Path.Combine(dir, "config"));
            File.WriteAllText(Path.Combine(dir, "config", "siteconfig.config"), Edit(File.ReadAllText(Path.Combine(bin, "config", "siteconfig.config")), edits));
            File.WriteAllText(Path.Combine(dir, "config", "appSettings.config"), Edit(
                File.ReadAllText(Path.Combine(bin, "config", "appSettings.config")), edits).Replace("127.0.0.1,1433", conn.Substring(conn.IndexOf("127.0.0.1,")).Split(';')[0]));
            File.WriteAllText(Path.Combine(dir, "Web.config"),
                "<?xml version=\"1.0\"?><configuration><appSettings file=\"config/appSettings.config\" /></configuration>");
            // The returned object is a proxy to an instance in the new domain, which is why the
            // class derives from MarshalByRefObject.
            return (WebHost)ApplicationHost.CreateApplicationHost(typeof(WebHost), "/", dir);
        }

        /// <summary>站点的物理目录</summary>
        public string PhysicalPath { get { return HttpRuntime.AppDomainAppPath; } }

        /// <summary>
        /// 在一个请求（url，可带 Cookie 头）中运行 f，返回其结果；请求写出的 Cookie 头放在 setCookie 中
        /// </summary>
        public string Run(string url, string cookie, Func<string> f, out string setCookie)
        {
            Uri u = new Uri(url);
            var wr = new Request(u, cookie);
            var ctx = new HttpContext(wr);
            // Every request gets a fresh, empty in-process session with id "test" and a 20-minute
            // timeout, so session state never carries over between calls.
            SessionStateUtility.AddHttpSessionStateToContext(ctx, new HttpSessionStateContainer("test", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = ctx;
            try
            {
                string r = f();
                setCookie = "";
                foreach (string name in ctx.Response.Cookies.AllKeys)
                {
                    HttpCookie c = ctx.Response.Cookies[name];
                    // Cookies whose expiry is set and already past are reported with an empty
                    // value, e.g. a logout cookie gives "auth=".
                    setCookie += (setCookie == "" ? "" : "; ") + name + "=" + (c.Expires != DateTime.MinValue && c.Expires < DateTime.Now ? "" : c.Value);
                }
                return r;
            }
            finally { HttpContext.Current = null; }
        }

        /// <summary>在一个请求中运行 f</summary>
        public string Run(string url, Func<string> f)
        {
            string setCookie;
            return Run(url, "", f, out setCookie);
        }

        /// <summary>
        /// Returning null gives the remote object no lease expiry, so cached proxies stay usable
        /// for the whole test run.
        /// </summary>
        public override object InitializeLifetimeService() { return null; }

        /// <summary>带主机名和 Cookie 头的请求</summary>
        class Request : SimpleWorkerRequest
        {
            readonly Uri u; readonly string cookie;
            /// <summary>
            /// The path loses its leading slash and the query its '?'. The response body goes to a
            /// StringWriter that is never read.
            /// </summary>
            public Request(Uri u, string cookie) : base(u.AbsolutePath.TrimStart('/'), u.Query.TrimStart('?'), new StringWriter())
            { this.u = u; this.cookie = cookie; }
            public override string GetServerName() { return u.Host; }
            public override string GetKnownRequestHeader(int index)
            {
                // Host and Cookie headers come from the URL and the caller, so code under test
                // sees the requested host name and cookies.
                if (index == HeaderHost) return u.Host;
                if (index == HeaderCookie) return cookie;
                return base.GetKnownRequestHeader(index);
            }
        }
    }
}
