/*
 * Tests member, administrator and agent accounts, and the login state kept for members in a cookie
 * or a session. Account tests call the business layer directly. Login tests run inside a simulated
 * request, returning values joined with "|" so one assert checks them all, and pass a returned
 * Set-Cookie header into the next request. Variant turns on session storage and agent subdomains,
 * and the DNS test compares agent-derived province and city and static URLs across host names and
 * both site settings.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Web;
using BrabeNix.Bll;
using BrabeNix.Common;
using BrabeNix.Enumerations;
using BrabeNix.Model;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>会员账号、会员登录与登录状态、管理员与代理商登录、代理商二级域名（jobs 1-6）</summary>
    public class LoginTests : DbTest
    {
        /// <summary>cors=1（登录状态存于 Session）且开启二级域名（IsDns=1，DnsUrl=example.com）的站点</summary>
        static WebHost Variant
        {
            get
            {
                // The arguments come in pairs, each old setting text followed by its replacement.
                return WebHost.With("key=\"cors\" value=\"0\"", "key=\"cors\" value=\"1\"",
                    "<IsDns>0</IsDns>", "<IsDns>1</IsDns>", "<DnsUrl>localhost</DnsUrl>", "<DnsUrl>example.com</DnsUrl>");
            }
        }

        /// <summary>
        /// Ten hex digits of a new GUID keep names from colliding with earlier runs.
        /// </summary>
        static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 10); }

        /// <summary>
        /// Every user gets Point 10, Province 3 and City 12, which later asserts rely on; the id is
        /// read back by name.
        /// </summary>
        static int AddUser(string name, string pwd, int lockUser)
        {
            Assert.Equal(1, Users_Bll.CreatNew.Add(new Users_Model { UserName = name, Pwd = pwd, UserEmail = name + "@mail.cn", Sex = "男", Birthday = "1950-01-01", Province = 3, City = 12, Point = 10, LockUser = lockUser }));
            return Users_Bll.CreatNew.GetModel(name).UserId;
        }

        static DataRowCollection Rows(string sql) { return ExcuteSqlTextBLL.GetDataTable(sql).Rows; }

        /// <summary>
        /// Reads the simulated request's query string, which is how names reach the lambdas run
        /// inside the request.
        /// </summary>
        static string Q(string key) { return HttpContext.Current.Request.QueryString[key]; }

        [Fact]
        public void MemberAccounts_AddReadUpdateLockDelete()
        {
            string a = Unique("mem"), b = Unique("mem");
            Users u = Users_Bll.CreatNew;
            // IsObjUserName gives 0 for a free name, 1 for a taken one and -1 for an empty one.
            Assert.Equal(0, u.IsObjUserName(a));
            int ida = AddUser(a, "pa", 0), idb = AddUser(b, "pb", 0);
            Assert.Equal(1, u.IsObjUserName(a));
            Assert.Equal(-1, u.IsObjUserName(""));

            // A second business object, User_Bll, must map the same row with Point 10 and City 12.
            Users_Model ma = User_Bll.CreateNew.GetModel(ida);
            Assert.Equal(a, ma.UserName);
            Assert.Equal(10m, ma.Point);
            Assert.Equal(12, ma.City);
            // A missing id or name gives a model with UserId 0 rather than null.
            Assert.Equal(0, u.GetModel(-5).UserId);
            Assert.Equal(0, u.GetModel("nobody-" + a).UserId);

            ma.UserEmail = "new@mail.cn"; ma.QQ = "10001";
            // Three update paths are checked: update for email and QQ, updatePwd for the password,
            // and AdminUpdate for Readme and Province.
            Assert.Equal(1, u.update(ma));
            ma.Pwd = "pa2";
            Assert.Equal(1, u.updatePwd(ma));
            ma.Readme = "管理员备注"; ma.Province = 5;
            Assert.Equal(1, u.AdminUpdate(ma));
            Users_Model back = u.GetModel(a);
            Assert.Equal(new[] { "new@mail.cn", "10001", "pa2", "管理员备注" }, new[] { back.UserEmail, back.QQ, back.Pwd, back.Readme });
            Assert.Equal(5, back.Province);
            Assert.Equal(b + "@mail.cn", u.GetModel(idb).UserEmail);
            // 从未登录过的会员（lastlogin 为空）其余字段照常读出
            DataRow never = Rows("select * from Users where Userid=" + idb)[0];
            // Only the in-memory row gets DBNull; mapping it through User_DAL must still succeed
            // and read Point.
            never["lastlogin"] = DBNull.Value;
            Assert.Equal(10m, new BrabeNix.SQLServerDAL.User_DAL().GetModel(never).Point);

            // Locking and unlocking change only the given user; idb keeps LockUser 0.
            Assert.Equal(1, u.UserLock(ida));
            Assert.Equal(1, u.GetModel(ida).LockUser);
            Assert.Equal(0, u.GetModel(idb).LockUser);
            Assert.Equal(1, u.UserUnLock(ida));
            Assert.Equal(0, u.GetModel(ida).LockUser);

            // Del returns 1, then 0 for the same id, and the name becomes free again.
            Assert.Equal(1, u.Del(ida));
            Assert.Equal(0, u.Del(ida));
            Assert.Equal(0, u.IsObjUserName(a));
            Assert.Equal(b, u.GetModel(idb).UserName);
        }

        /// <summary>登录（错误密码、锁定、成功）写 Cookie 并加积分；下一请求凭 Cookie 识别会员；退出累计在线时间</summary>
        [Fact]
        public void MemberLogin_CookieState_ScoreAndLogoutStamp()
        {
            string a = Unique("log"), locked = Unique("lck");
            int ida = AddUser(a, "secret", 0);
            AddUser(locked, "secret", 1);
            string setCookie;
            string r = WebHost.Instance.Run("http://localhost/login.aspx?u=" + a + "&l=" + locked, "", () =>
            {
                string m0, m1, m2;
                // Wrong password returns 0, a locked account -2 and success 1; the fourth
                // argument, 5, is the integral awarded on success.
                int wrong = Users_Bll.CreatNew.UserLogin(Q("u"), "bad", 30, 5, out m0);
                int lck = Users_Bll.CreatNew.UserLogin(Q("l"), "secret", 30, 5, out m1);
                int ok = Users_Bll.CreatNew.UserLogin(Q("u"), "secret", 30, 5, out m2);
                // Under the default configuration the login state object is Cookies_Property.
                return wrong + "|" + lck + "|" + ok + "|" + m2 + "|" + SaveType_Factory.Create().GetType().Name;
            }, out setCookie);
            Assert.Equal("0|-2|1|登录成功|Cookies_Property", r);
            Assert.Contains("BrabeNix_999qm=", setCookie);

            Users_Model m = Users_Bll.CreatNew.GetModel(ida);
            Assert.Equal(1, m.IsOnline);
            // The award raises Integral to 5 and logs one Integral_Log row with Num 5, while Point
            // stays 10.
            Assert.Equal(5m, m.Integral);
            Assert.Equal(10m, m.Point);
            Assert.Equal(0, Users_Bll.CreatNew.GetModel(locked).IsOnline);
            Assert.Single(Rows("Select id from Integral_Log Where UserId=" + ida + " and Num=5"));

            // 会话中的登录时间提前 30 分钟，下一请求带着 Cookie 读取登录状态并退出
            TestDb.Exec("Update Users Set lastlogin='" + DateTime.Now.AddMinutes(-30) + "' Where UserId=" + ida);
            string exitCookie;
            r = WebHost.Instance.Run("http://localhost/exit.aspx", setCookie, () =>
            {
                var p = SaveType_Factory.Create();
                // Name, id, email and purview are read from the cookie carried by this request;
                // after UserExit the id is 0 and the purview is Guest.
                string s = p.GetUserName + "|" + p.GetUserID + "|" + p.GetEmail + "|" + p.GetPurview;
                p.UserExit();
                return s + "|" + p.GetUserID + "|" + p.GetPurview;
            }, out exitCookie);
            Assert.Equal(a + "|" + ida + "|" + a + "@mail.cn|Member|0|Guest", r);
            // Logout sends back the cookie name with an empty value.
            Assert.Equal("BrabeNix_999qm=", exitCookie);
            m = Users_Bll.CreatNew.GetModel(ida);
            Assert.Equal(0, m.IsOnline);
            Assert.InRange(m.OnlineTime, 30m, 31m);
            Assert.Equal(5m, m.Integral);
        }

        /// <summary>响应中的会员 Cookie：作用域名|是否已过期</summary>
        static string MemberCookie()
        {
            // MinValue means no expiry was set, which counts as not expired; a past expiry means
            // the cookie is being removed.
            HttpCookie c = HttpContext.Current.Response.Cookies["BrabeNix_999qm"];
            return c.Domain + "|" + (c.Expires != DateTime.MinValue && c.Expires < DateTime.Now);
        }

        /// <summary>设置了 Cook_Domain 的站点：退出时过期的会员 Cookie 与登录时写入的同一作用域名</summary>
        [Fact]
        public void MemberLogout_ExpiresCookieUnderCookDomain()
        {
            string a = Unique("dom");
            AddUser(a, "secret", 0);
            WebHost site = WebHost.With("key=\"Cook_Domain\" value=\"\"", "key=\"Cook_Domain\" value=\".example.com\"");
            string setCookie, exitCookie;
            // At login the cookie is scoped to .example.com and not expired; at logout it has the
            // same domain, is expired, and the user id reads 0.
            Assert.Equal(".example.com|False", site.Run("http://www.example.com/login.aspx?u=" + a, "", () =>
            {
                string m;
                Users_Bll.CreatNew.UserLogin(Q("u"), "secret", 30, 5, out m);
                return MemberCookie();
            }, out setCookie));
            Assert.Equal(a + "|.example.com|True|0", site.Run("http://www.example.com/exit.aspx", setCookie, () =>
            {
                var p = SaveType_Factory.Create();
                string name = p.GetUserName;
                p.UserExit();
                return name + "|" + MemberCookie() + "|" + p.GetUserID;
            }, out exitCookie));
            Assert.Equal("BrabeNix_999qm=", exitCookie);
        }

        /// <summary>定时检测在线：超时者下线且不累计，未超时者累计距上次活动的分钟数</summary>
        [Fact]
        public void CheckUserOnline_FlipsStaleUsersAndAddsActiveMinutes()
        {
            int active = AddUser(Unique("onl"), "p", 0), stale = AddUser(Unique("onl"), "p", 0);
            // RealTime 5 minutes ago is within the 10-minute limit passed below, and 60 minutes
            // ago is beyond it.
            TestDb.Exec("Update Users Set IsOnline=1,RealTime='" + DateTime.Now.AddMinutes(-5) + "' Where UserId=" + active);
            TestDb.Exec("Update Users Set IsOnline=1,RealTime='" + DateTime.Now.AddMinutes(-60) + "' Where UserId=" + stale);
            // The condition fragment limits the check to these two users.
            Users_Bll.CreatNew.CheckUserOnline(" and UserId in (" + active + "," + stale + ")", 10);
            Users_Model ma = Users_Bll.CreatNew.GetModel(active), ms = Users_Bll.CreatNew.GetModel(stale);
            Assert.Equal(new[] { 1, 0 }, new[] { ma.IsOnline, ms.IsOnline });
            // The active user gains about 5 minutes, the time since RealTime; the stale user goes
            // offline with nothing added.
            Assert.InRange(ma.OnlineTime, 5m, 6m);
            Assert.Equal(0m, ms.OnlineTime);
        }

        /// <summary>cors=1：登录状态保存在 Session 中，不写 Cookie</summary>
        [Fact]
        public void LoginState_SessionStorage_WhenCorsIsNotZero()
        {
            string a = Unique("ses");
            int ida = AddUser(a, "secret", 0);
            string setCookie;
            string r = Variant.Run("http://localhost/login.aspx?u=" + a, "", () =>
            {
                var p = SaveType_Factory.Create();
                // Before login the name is empty, the id 0 and the purview Guest.
                string before = p.GetUserName + "|" + p.GetUserID + "|" + p.GetPurview;
                string m;
                int ok = Users_Bll.CreatNew.UserLogin(Q("u"), "secret", 30, 1, out m);
                // The session entry under the cookie's name holds a NameValueCollection that
                // includes UserName.
                var nv = (NameValueCollection)HttpContext.Current.Session["BrabeNix_999qm"];
                string s = p.GetType().Name + "|" + before + "|" + ok + "|" + p.GetUserName + "|" + p.GetUserID + "|" + p.GetEmail + "|" + p.GetPurview + "|" + nv["UserName"];
                p.UserExit();
                return s + "|" + p.GetUserID + "|" + (HttpContext.Current.Session["BrabeNix_999qm"] == null);
            }, out setCookie);
            // After UserExit the id reads 0 and the session entry is gone, and no Set-Cookie
            // header is sent.
            Assert.Equal("Session_Property||0|Guest|1|" + a + "|" + ida + "|" + a + "@mail.cn|Member|" + a + "|0|True", r);
            Assert.Equal("", setCookie);
            Assert.Equal(0, Users_Bll.CreatNew.GetModel(ida).IsOnline);
        }

        /// <summary>管理员登录：用户名去空格转小写、密码小写后加密比对；成功时计数并放入 Session["AdminInfo"]</summary>
        [Fact]
        public void AdminLogin_SessionAndLoginStamp()
        {
            string a = Unique("adm"), b = Unique("adm");
            // Passwords are stored through EncryptString.GetEncrypt, matching how AdminLogin
            // compares them.
            TestDb.Exec("Insert into Admin(UserName,PassWord,Purview) values('" + a + "','" + EncryptString.GetEncrypt("secret") + "',1)");
            TestDb.Exec("Insert into Admin(UserName,PassWord,Purview) values('" + b + "','" + EncryptString.GetEncrypt("other") + "',2)");
            string r = WebHost.Instance.Run("http://localhost/admin.aspx?u=" + a + "&b=" + b, () =>
            {
                // b's password is "other", so "secret" fails with -1 and no session entry is made.
                int bad = new Admin().AdminLogin(new Admin_Model { UserName = Q("b"), Pwd = "secret" });
                bool none = HttpContext.Current.Session["AdminInfo"] == null;
                // Padding and upper case in the name and password still succeed, returning 0, and
                // store the admin in the session with LoginTimes 1 and the request's IP.
                int ok = new Admin().AdminLogin(new Admin_Model { UserName = " " + Q("u").ToUpper() + " ", Pwd = "SECRET " });
                var m = (Admin_Model)HttpContext.Current.Session["AdminInfo"];
                return bad + "|" + none + "|" + ok + "|" + m.UserName + "|" + m.Purview + "|" + m.LoginTimes + "|" + m.LastLoginIp;
            });
            Assert.Equal("-1|True|0|" + a + "|1|1|127.0.0.1", r);
            DataRow row = Rows("Select ID from Admin Where UserName='" + b + "'")[0];
            Admin_Model mb = new Admin().GetModel(Convert.ToInt32(row["ID"]));
            // The failed attempt left b's LoginTimes at 0.
            Assert.Equal(new object[] { b, 0, 2 }, new object[] { mb.UserName, mb.LoginTimes, mb.Purview });
            Assert.Equal(0, new Admin().GetModel(-1).Id);
        }

        /// <summary>代理商：添加、列表、读取、修改，登录放入 Session["AgentInfo"]</summary>
        [Fact]
        public void AgentAccounts_AddReadUpdateLogin()
        {
            string a = Unique("agt"), b = Unique("agt");
            AgentBLL bll = Agen_BLL.CreateNew;
            foreach (string n in new[] { a, b })
                Assert.Equal(1, bll.AddAgent(new AgentModel { AgentUserName = n, AgentPwd = EncryptString.GetEncrypt("pw"), Purview = "1,2", TrueName = "张三", Company = "", Email = "", Tel = "", Fax = "", Address = "", Zip = "100000", LoginIP = "", LoginTime = DateTime.Now, RegTime = DateTime.Now, LoginPro = 3, LoginCity = 12, Disu = 50 }));
            Assert.Single(bll.GetDataTable("AgentUserName='" + a + "'").Rows);
            // An empty condition returns all agents.
            Assert.True(bll.GetDataTable("").Rows.Count >= 2);
            AgentModel m = bll.GetModel("AgentUserName='" + a + "'");
            Assert.Equal(new object[] { a, 3, 12, 50, "1,2" }, new object[] { m.AgentUserName, m.LoginPro, m.LoginCity, m.Disu, m.Purview });
            // A missing name or id gives a model with Id 0.
            Assert.Equal(0, bll.GetModel("AgentUserName='nobody-" + a + "'").Id);
            Assert.Equal(0, bll.GetModel(-1).Id);

            m.TrueName = "李四"; m.LoginCity = 14;
            Assert.Equal(1, bll.UpdateAgent(m));
            Assert.Equal("李四", bll.GetModel(m.Id).TrueName);
            Assert.Equal("张三", bll.GetModel("AgentUserName='" + b + "'").TrueName);

            string r = WebHost.Instance.Run("http://localhost/agent.aspx?u=" + a, () =>
            {
                int bad = Agen_BLL.CreateNew.AgentLogin(new AgentModel { AgentUserName = Q("u"), AgentPwd = "wrong" });
                bool none = HttpContext.Current.Session["AgentInfo"] == null;
                // The upper-case name and the padded upper-case password succeed; the session
                // model shows LoginCount 1 and the updated LoginCity 14.
                int ok = Agen_BLL.CreateNew.AgentLogin(new AgentModel { AgentUserName = Q("u").ToUpper(), AgentPwd = " PW" });
                var am = (AgentModel)HttpContext.Current.Session["AgentInfo"];
                return bad + "|" + none + "|" + ok + "|" + am.AgentUserName + "|" + am.LoginCount + "|" + am.LoginCity;
            });
            Assert.Equal("-1|True|0|" + a + "|1|14", r);
            // Agent b's LoginCount stays 0.
            Assert.Equal(0, bll.GetModel("AgentUserName='" + b + "'").LoginCount);
        }

        /// <summary>二级域名 &lt;代理&gt;.web.&lt;DnsUrl&gt; 给出代理的省市；静态页地址随 IsDns 变化</summary>
        [Fact]
        public void DnsRequest_AgentSubDomainAndStaticUrls()
        {
            string a = Unique("dns"), b = Unique("dns");
            // Agent a maps to province 3, city 12, and b to province 4, city 20.
            TestDb.Exec("Insert into Agent(AgentUserName,LoginPro,LoginCity) values('" + a + "',3,12)");
            TestDb.Exec("Insert into Agent(AgentUserName,LoginPro,LoginCity) values('" + b + "',4,20)");
            // Returns "province,city|url" for the current host, with the URL built for id "100" in
            // the memorial channel.
            Func<string> f = () =>
            {
                int city, pro;
                DnsRequest.UrlRequestAgentName(out city, out pro);
                return pro + "," + city + "|" + DnsRequest.UrlDomainChange("100", "memorial");
            };
            // A host of <agent>.web.example.com yields that agent's province and city; under
            // Variant the URL is a subdomain of DnsUrl.
            Assert.Equal("3,12|http://100.memorial.example.com", Variant.Run("http://" + a + ".web.example.com/", f));
            Assert.Equal("4,20|http://100.memorial.example.com", Variant.Run("http://" + b + ".web.example.com/", f));
            // A "www" label instead of "web", or an unknown agent, gives 0,0.
            Assert.Equal("0,0|http://100.memorial.example.com", Variant.Run("http://" + a + ".www.example.com/", f));
            Assert.Equal("0,0|http://100.memorial.example.com", Variant.Run("http://nobody" + a + ".web.example.com/", f));
            Assert.Equal("0,0|http://127.0.0.1/Html/memorial/100.html", Variant.Run("http://localhost/", f));
            Assert.Equal("0,0|http://127.0.0.1/Html/memorial/100.html", WebHost.Instance.Run("http://" + a + ".web.localhost.com/", f));

            int c, p;
            DnsRequest.RequestCityFun("", out c, out p);
            Assert.Equal(new[] { 0, 0 }, new[] { p, c });
            // City comes before province in the arguments: city 12 and province 3 give " and
            // (Pro=3 and City=12 )".
            Assert.Equal(" and (Pro=3 and City=12 )", DnsRequest.WhereString("Pro", "City", " and ", 12, 3));
            // A province of 0 gives an empty string, so no region filter is added.
            Assert.Equal("", DnsRequest.WhereString("Pro", "City", " and ", 12, 0));
        }

    }
}
