/*
 * Covers the page helpers: script-memory tag expansion, cached site-config labels, pager binding,
 * DbHelper paging under a one-connection pool, and raw SQL execution. The web-facing parts run
 * inside WebHost requests. Most database tests tag their rows with a fresh suffix so counts ignore
 * older rows.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using BrabeNix.Bll;
using BrabeNix.Enumerations;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>页面助手：脚本标签（job 39）、站点配置缓存与系统标签（job 43）、分页与任意 SQL（job 45）</summary>
    public class PageHelperTests : DbTest
    {
        [Fact]
        public void ScriptLable_ExpandsScriptMemoryTag()
        {
            // Each [$ScriptMemory(num,scroll,height)$] becomes a script element whose query string
            // carries the id, the channel enum name and the three arguments. Text without the tag
            // comes back unchanged.
            string r = WebHost.Instance.Run("http://www.example.cn/index.aspx", () =>
                Script_Lable.ScriptLable_Replace("<div>[$ScriptMemory(5,true,200)$]</div>", Channel_Enum.Channel_Type.enum_Clan, "12")
                + "|" + Script_Lable.ScriptLable_Replace("<div>无标签</div>", Channel_Enum.Channel_Type.enum_Clan, "12")
                + "|" + Script_Lable.ScriptLable_Replace(new StringBuilder("[$ScriptMemory(3,false,90)$]"), Channel_Enum.Channel_Type.enum_Cemetery, "7").ToString().Trim());
            Assert.Equal("<div><script src='/Script/ScriptMemory.aspx?id=12&channel=enum_Clan&num=5&IsScroll=true&h=200'></script></div>"
                + "|<div>无标签</div>"
                + "|<script src='/Script/ScriptMemory.aspx?id=7&channel=enum_Cemetery&num=3&IsScroll=false&h=90'></script>", r);
        }

        [Fact]
        public void SystemLable_CachesSiteConfigAndFillsLabels()
        {
            string r = WebHost.Instance.Run("http://www.example.cn/index.aspx", () =>
            {
                string s = System_Lable.GetSysInfo("[$WebName$]|[$WebDir$]|[$WebUrl$]|[$WebTitle$]|[$Keywords$]");
                // A SiteConfigInfo stored under the cache prefix plus SiteConfig is what the next
                // GetSysInfo reads. RefreshSystemCache restores the configured name, and a null
                // template yields null.
                HttpRuntime.Cache.Insert(BrabeNix.Config.BaseConfig.GetCachePrefix + "SiteConfig", new BrabeNix.Config.SiteConfigInfo { SiteName = "缓存中的名字" });
                s += "#" + System_Lable.GetSysInfo("[$WebName$]");   // 读的是缓存
                System_Lable.RefreshSystemCache();
                return s + "#" + System_Lable.GetSysInfo("[$WebName$]") + "#" + (System_Lable.GetSysInfo(null) == null);
            });
            Assert.Equal("网上纪念馆|/|http://127.0.0.1/|网上纪念馆 - 缅怀先人 寄托哀思|网上纪念馆,网上墓园,网上宗祠,网上祭奠#缓存中的名字#网上纪念馆#True", r);
        }

        [Fact]
        public void Pager_BindsPageAndCountsRecords()
        {
            // With page size 2 ordered by Id ascending, page 1 binds 甲 and 乙 to the grid. Page 2
            // binds only 丙 to the repeater, and recordcount reports all 3.
            TestDb.Exec("insert into LeaveInfo (LeaveName,Topic,Types) values ('甲','分页测试P45',1)");
            TestDb.Exec("insert into LeaveInfo (LeaveName,Topic,Types) values ('乙','分页测试P45',1)");
            TestDb.Exec("insert into LeaveInfo (LeaveName,Topic,Types) values ('丙','分页测试P45',1)");
            string r = WebHost.Instance.Run("http://www.example.cn/list.aspx", () =>
            {
                GridView gv = new GridView();
                var p = new Pager { Obj = gv, TableName = "LeaveInfo", Recolumns = "LeaveName", Orderfld = "Id", OrderType = "asc", PageSize = 2, WhereStr = "Topic='分页测试P45'", Ident = "Id" };
                p.ControlBind();
                string s = gv.Rows.Count + ":" + gv.Rows[0].Cells[0].Text + gv.Rows[1].Cells[0].Text;
                p.PageIndex = 2;
                Repeater rp = new Repeater();
                p.Obj = rp;
                p.ControlBind();
                DataTable dt = (DataTable)rp.DataSource;
                return s + "|" + rp.Items.Count + ":" + dt.Rows[0]["LeaveName"] + "|" + p.recordcount();
            });
            Assert.Equal("2:甲乙|1:丙|3", r);
        }

        /// <summary>DbHelper.GetPage 取完一页即关闭连接（连接池只有一个连接时，下一次查询不必等待）</summary>
        [Fact]
        public void DbHelper_GetPageClosesConnection()
        {
            string tag = "分页连接" + Guid.NewGuid().ToString("N").Substring(0, 8);
            foreach (string n in new[] { "甲", "乙", "丙" })
                TestDb.Exec("insert into LeaveInfo (LeaveName,Topic,Types) values ('" + n + "','" + tag + "',1)");
            BrabeNix.Config.BaseConfig cfg = BrabeNix.Config.BaseConfig.GetBaseConfig();
            string conn = cfg.DbConnectstring;
            // Max Pool Size=1 leaves one pooled connection, so if GetPage kept its connection,
            // GetPageRecord would wait and fail after the three-second timeout. The finally
            // restores the shared config string.
            cfg.DbConnectstring = conn + "Max Pool Size=1;Connect Timeout=3;Application Name=" + tag + ";";
            try
            {
                int count;
                // Page 2 of size 2 over three rows holds only 丙, while count still reports 3.
                DataSet ds = new BrabeNix.SQLServerDAL.DbHelper().GetPage("select LeaveName from LeaveInfo where Topic='" + tag + "' order by Id", 2, 2, out count);
                Assert.Equal(new object[] { 3, "丙" }, new object[] { count, ds.Tables["PagerTable"].Rows[0][0] });
                Assert.Equal(3, new BrabeNix.SQLServerDAL.DbHelper().GetPageRecord("select * from LeaveInfo where Topic='" + tag + "'"));
            }
            finally
            {
                cfg.DbConnectstring = conn;
            }
        }

        [Fact]
        public void ExcuteSqlText_RunsRawSql()
        {
            string tag = "原始SQL" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Equal(1, ExcuteSqlTextBLL.ExcuteResult("insert into LeaveInfo (LeaveName,Topic,Types) values ('甲','" + tag + "',1)"));
            Assert.Equal(1, ExcuteSqlTextBLL.ExcuteResult("insert into LeaveInfo (LeaveName,Topic,Types) values ('乙','" + tag + "',2)"));
            // ExcuteResult returns the affected-row count, so the update over both tagged rows
            // gives 2.
            Assert.Equal(2, ExcuteSqlTextBLL.ExcuteResult("update LeaveInfo set Types=9 where Topic='" + tag + "'"));
            DataTable dt = ExcuteSqlTextBLL.GetDataTable("select LeaveName,Types from LeaveInfo where Topic='" + tag + "' order by Id");
            Assert.Equal(new object[] { "甲", 9, "乙" }, new object[] { dt.Rows[0]["LeaveName"], dt.Rows[0]["Types"], dt.Rows[1]["LeaveName"] });
            DataSet ds = ExcuteSqlTextBLL.GetDataSet("select count(*) from LeaveInfo where Topic='" + tag + "'");
            Assert.Equal(2, Convert.ToInt32(ds.Tables[0].Rows[0][0]));
        }
    }
}
