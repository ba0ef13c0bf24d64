/*
 * Drives static page generation for memorial halls, cemeteries, graves, ancestral halls and
 * find-family entries. Each test registers a skin for the channel, inserts records that point at
 * it, and asks TempleBll.TempleCreate to write each record's page by running Make inside a request
 * to make.aspx hosted by WebHost. Page reads the written file back from the site's physical path
 * and returns the generation result joined to the contents with a bar. Made asserts that no
 * template tags are left and that the expected record fields appear.
 */
using System;
using System.IO;
using System.Web;
using BrabeNix.Bll;
using BrabeNix.Model;
using BrabeNix.SQLServerDAL;
using Xunit;
using Ch = BrabeNix.Enumerations.Channel_Enum.Channel_Type;

namespace BrabeNix.Tests
{
    /// <summary>静态页生成（job 30）：每个频道把记录写成 HTML 页</summary>
    public class StaticPageTests : DbTest
    {
        /// <summary>
        /// Returns 10 hex characters of a fresh GUID, used as a record number or a unique name
        /// suffix.
        /// </summary>
        static string Num() { return Guid.NewGuid().ToString("N").Substring(0, 10); }

        /// <summary>生成的页面放在测试站点目录下（每次测试运行一个新目录）</summary>
        static string OutPath(string site, Ch ch, string num) { return Path.Combine(site, ch + "-" + num + ".html"); }

        /// <summary>
        /// Runs a scalar query and converts the result to int.
        /// </summary>
        static int Id(string sql) { return Convert.ToInt32(new DbHelper().GetOneFile(sql)); }

        /// <summary>登记该频道的 default 皮肤（后台添加模板），返回模板 Id</summary>
        static int Skin(Ch ch)
        {
            // The unique name lets the new template be found again, because the id is not taken
            // from Add's return.
            string name = "皮肤" + Num(), msg;
            Assert.True(TempleBll.CreateNew.Add(new Temple_Model { TempleName = name, TemplePath = "default", Thumbimg = "Skin/" + ch + "/default/thumb.gif", ChannelID = (int)ch, Addtime = DateTime.Now }, out msg) > 0);
            return TempleBll.CreateNew.GetModel(TempleBll.CreateNew.GetDataTable("TempleName='" + name + "'").Rows[0]).Id;
        }

        /// <summary>在网站请求中生成页面 num.html，返回 "生成结果|文件内容"</summary>
        static string Page(Ch ch, string num, bool force = false)
        {
            // The channel is passed as its int value and the force flag as 1 or 0, which Make
            // parses back.
            string ok = WebHost.Instance.Run("http://localhost/make.aspx?ch=" + (int)ch + "&n=" + num + "&f=" + (force ? 1 : 0), Make);
            // This is the path Make wrote to, built here from WebHost's physical path instead of
            // HttpRuntime.AppDomainAppPath.
            string path = OutPath(WebHost.Instance.PhysicalPath, ch, num);
            // When no file exists, the result is just "True|" or "False|" with nothing after the
            // bar.
            return ok + "|" + (File.Exists(path) ? File.ReadAllText(path) : "");
        }

        static string Make()
        {
            // Runs inside the hosted request, so HttpContext.Current holds the query string Page
            // built.
            var q = HttpContext.Current.Request.QueryString;
            Ch ch = (Ch)int.Parse(q["ch"]);
            // The first argument is the full output path and the second the bare file name; the
            // bool result is returned as "True" or "False".
            return TempleBll.CreateNew.TempleCreate(OutPath(HttpRuntime.AppDomainAppPath, ch, q["n"]), q["n"] + ".html", ch, q["f"] == "1").ToString();
        }

        /// <summary>页面已生成：标签全部替换，站点名、脚本变量在内</summary>
        static void Made(string page, params string[] parts)
        {
            // A generated page starts with "True|" followed by the doctype, its title ends with
            // the site suffix, and no "[$" tag markers remain.
            Assert.StartsWith("True|<!DOCTYPE html>", page);
            Assert.Contains(" - 网上纪念馆</title>", page);
            Assert.DoesNotContain("[$", page);
            foreach (string p in parts) Assert.Contains(p, page);
        }

        [Fact]
        public void Memorial_PagePerHall()
        {
            int skin = Skin(Ch.News_Memorial);
            // n2 contains an apostrophe to test escaping; the insert doubles it so the SQL literal
            // stays valid.
            string n1 = Num(), n2 = "O'" + Num();
            TestDb.Exec("insert into memorial(Numid,Names,Birthday,DepartTime,ReadMe,CreateId,Province,City,TempleId,IsCheck) values('" + n1 + "','李明远','1930-05-01','2010-03-02','一生勤劳',7,11,12," + skin + ",1)");
            TestDb.Exec("insert into memorial(Numid,Names,Birthday,DepartTime,ReadMe,CreateId,Province,City,TempleId,IsCheck) values('" + n2.Replace("'", "''") + "','王秀英','1935-06-01','2012-04-05','慈母',8,11,12," + skin + ",1)");
            int id1 = Id("select id from memorial where Numid='" + n1 + "'");

            Made(Page(Ch.News_Memorial, n1), "<title>李明远纪念馆 - 网上纪念馆</title>", "<p>1930-05-01 - 2010-03-02</p>", "一生勤劳",
                "var Numid='" + n1 + "';", "var UserID='7';", "Script/CheckIsPwd.Aspx?id=" + id1 + "&",
                "Script/ScriptMemory.aspx?id=" + id1 + "&channel=News_Memorial&num=10&IsScroll=true&h=200");
            string p2 = Page(Ch.News_Memorial, n2);
            // 馆号里的引号在脚本字符串中转义
            Made(p2, "<h1>王秀英纪念馆</h1>", "慈母", "var Numid='" + n2.Replace("'", "\\u0027") + "';");
            // The second hall's page carries none of the first hall's data.
            Assert.DoesNotContain("李明远", p2);
        }

        [Fact]
        public void Cemetery_PagePerCemetery_KeptUnlessForced()
        {
            int skin = Skin(Ch.News_Cemetery);
            string n1 = Num(), n2 = Num();
            TestDb.Exec("insert into Cemetery(Numid,names,province,city,CreateId,TempleId,Ischeck,MusicId,IsCommend) values('" + n1 + "','福寿园',3,4,9," + skin + ",1,0,0)");
            TestDb.Exec("insert into Cemetery(Numid,names,province,city,CreateId,TempleId,Ischeck,MusicId,IsCommend) values('" + n2 + "','松鹤园',3,4,9," + skin + ",1,0,0)");
            int id1 = Id("select id from Cemetery where Numid='" + n1 + "'");

            Made(Page(Ch.News_Cemetery, n1), "<h1>福寿园</h1>", "编号：" + n1, "var Pid='3';", "Script/Cemetery_load.aspx?id=" + id1 + "&");
            Made(Page(Ch.News_Cemetery, n2), "<h1>松鹤园</h1>");

            // 页面已存在且不强制：不重新生成；强制时按新数据重写
            TestDb.Exec("update Cemetery set names='福寿园二期' where Numid='" + n1 + "'");
            string kept = Page(Ch.News_Cemetery, n1);
            // The file already exists and force is off, so TempleCreate returns False and the old
            // contents remain.
            Assert.StartsWith("False|", kept);
            Assert.DoesNotContain("福寿园二期", kept);
            // With force on, the page is rewritten from the renamed record.
            Made(Page(Ch.News_Cemetery, n1, true), "<h1>福寿园二期</h1>");
        }

        [Fact]
        public void NetMu_PagePerGrave()
        {
            int skin = Skin(Ch.News_Tomb);
            string n1 = Num(), n2 = Num();
            TestDb.Exec("insert into NetMu(MuId,MuName,Province,City,CreateId,TemplateId,IsCheck) values('" + n1 + "','陈公之墓',5,6,21," + skin + ",1)");
            TestDb.Exec("insert into NetMu(MuId,MuName,Province,City,CreateId,TemplateId,IsCheck) values('" + n2 + "','刘母之墓',5,6,22," + skin + ",1)");
            int id2 = Id("select id from NetMu where MuId='" + n2 + "'");

            Made(Page(Ch.News_Tomb, n1), "<h1>陈公之墓</h1>", "墓号：" + n1, "var UserID='21';");
            Made(Page(Ch.News_Tomb, n2), "<h1>刘母之墓</h1>", "var id='" + id2 + "';", "Script/Cemetery_load.aspx?id=" + id2 + "&",
                "Script/ScriptMemory.aspx?id=" + id2 + "&channel=News_Tomb&");
        }

        [Fact]
        public void AncestralHall_PagePerHall_SectionLinks()
        {
            int skin = Skin(Ch.News_Clan);
            string n1 = Num(), n2 = Num();
            TestDb.Exec("insert into AncestralHall(AncestralHallId,Name,PreName,CreateId,Province,City,Introduction,TempleId,IsCheck) values('" + n1 + "','周氏宗祠','周',31,1,2,'周氏源流'," + skin + ",1)");
            TestDb.Exec("insert into AncestralHall(AncestralHallId,Name,PreName,CreateId,Province,City,Introduction,TempleId,IsCheck) values('" + n2 + "','吴氏宗祠','吴',32,1,2,'吴氏源流'," + skin + ",1)");
            int h1 = Id("select Id from AncestralHall where AncestralHallId='" + n1 + "'");
            // The item rows are inserted by position; these two items of hall h1 become section
            // links on its page.
            TestDb.Exec("insert into AncestralHallItems values(" + h1 + ",'周姓族谱','','',getdate(),1,0,1)");
            TestDb.Exec("insert into AncestralHallItems values(" + h1 + ",'宗祠规划','','',getdate(),1,0,1)");
            int pu = Id("select Id from AncestralHallItems where AncestralHallId=" + h1 + " and ItemName like '周姓族谱'");
            int gh = Id("select Id from AncestralHallItems where AncestralHallId=" + h1 + " and ItemName like '宗祠规划'");

            Made(Page(Ch.News_Clan, n1), "<h1>周氏宗祠</h1>", "周氏源流", "var Numid='" + n1 + "';",
                "AncestralHallBBS/BBSIndex.Aspx?AncestralHallId=" + h1 + "&AncestralHallItemId=" + pu + "&accessType=1'>周姓族谱</a>",
                "AncestralHallItemId=" + gh + "&accessType=1'>宗祠规划</a>", " 本氏留言 ",
                "AncestralHallId=" + h1 + "&accessType=0'>周氏论坛</a>", "ClanShow.aspx?id=" + h1 + "'", "clan_Sacrifice-" + h1 + ".Aspx",
                "Users/Create_memorial.Aspx", "clanAlms-" + h1 + ".Aspx", "Script/ScriptMemory.aspx?id=" + h1 + "&channel=News_Clan&");
            string p2 = Page(Ch.News_Clan, n2);
            // Hall 2 has no item rows, so its section names appear as plain text built from its
            // surname instead of as links.
            Made(p2, "<h1>吴氏宗祠</h1>", "<p>吴姓族谱 宗祠规划 本氏留言 <a ");
            // No character from hall 1's data appears on hall 2's page.
            Assert.DoesNotContain("周", p2);
        }

        [Fact]
        public void FindFamily_PageOnlyForApprovedEntries()
        {
            int skin = Skin(Ch.News_FindFamily);
            string t = Num();
            // Shared column list for the three inserts; only the values differ.
            string cols = "insert into FindFamily(Title,PreName,PostfixName,Sex,LostPlace,LostPerInfo,Phone,CreateId,IsCheck,TempleId) values('";
            TestDb.Exec(cols + "寻找父亲" + t + "','赵','建国','男','火车站','身高一米七','13800000001',41,1," + skin + ")");
            TestDb.Exec(cols + "寻找女儿" + t + "','孙','小红','女','公园','扎马尾','13800000002',42,1," + skin + ")");
            TestDb.Exec(cols + "待审寻亲" + t + "','钱','多','男','码头','','13800000003',43,0," + skin + ")");
            // Find-family pages are named by the row Id, not by a number column.
            string id1 = Id("select Id from FindFamily where Title='寻找父亲" + t + "'").ToString();
            string id2 = Id("select Id from FindFamily where Title='寻找女儿" + t + "'").ToString();
            string id3 = Id("select Id from FindFamily where Title='待审寻亲" + t + "'").ToString();

            Made(Page(Ch.News_FindFamily, id1), "<h1>寻找父亲" + t + "</h1>", "<p>赵建国，男，走失地点：火车站</p>", "身高一米七", "var id='" + id1 + "';", "var UserID='41';");
            Made(Page(Ch.News_FindFamily, id2), "<h1>寻找女儿" + t + "</h1>", "13800000002");
            // The unapproved entry still makes TempleCreate return True, but no file is written,
            // so nothing follows the bar.
            Assert.Equal("True|", Page(Ch.News_FindFamily, id3));
        }
    }
}
