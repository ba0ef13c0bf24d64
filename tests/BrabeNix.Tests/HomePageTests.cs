/*
 * Renders home-page widgets inside a simulated web request and checks their HTML. Each test seeds
 * rows with raw SQL, then calls several widget methods in one request, joined by a separator. It
 * splits the result and asserts, with InOrder, that key fragments appear in a set order. One test
 * covers the login box for a guest and for a member, one the announcement marquee, poll and focus
 * flash, and one the region-filtered lists. The last test checks the empty text each widget shows
 * when a region has no rows.
 */
using System;
using BrabeNix.Bll;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>首页区块：登录框与加载层（job 40）、公告/调查/焦点图（job 41）、按代理地区筛选的各列表（job 42）</summary>
    public class HomePageTests : DbTest
    {
        const string Url = "http://127.0.0.1/Default.aspx";
        /// <summary>
        /// The separator must never occur inside widget HTML, or Run would split one widget's
        /// output into two pieces.
        /// </summary>
        const string Sep = "\n#####\n";

        /// <summary>
        /// Runs the renderer at Url and splits its text back into one piece per widget, in call
        /// order.
        /// </summary>
        static string[] Run(Func<string> f) { return WebHost.Instance.Run(Url, f).Split(new[] { Sep }, StringSplitOptions.None); }

        /// <summary>
        /// Asserts that each part occurs after the previous part's start. Each search begins one
        /// character past that position. With parts "a" and "b" in "ba", "a" is found at 1, "b" is
        /// then sought from 2, the search returns -1, and the assert fails. A missing part also
        /// gives -1, which is never greater than at.
        /// </summary>
        static void InOrder(string html, params string[] parts)
        {
            int at = -1;
            foreach (string p in parts)
            {
                int i = html.IndexOf(p, at + 1, StringComparison.Ordinal);
                Assert.True(i > at, "'" + p + "' missing or out of order in:\n" + html);
                at = i;
            }
        }

        [Fact]
        public void LoginBox_FormForGuest_PanelForMember()
        {
            // OnlineTime 125 should render as "2小时5分钟" (two hours and five minutes), and integral
            // 12 and userpoint 30.5 as the score and points.
            TestDb.Exec("insert into Users(UserName,OnlineTime,userpoint,integral) values('homeuser8',125,30.5,12)");
            int id = (int)ExcuteSqlTextBLL.GetDataTable("select Userid from Users where UserName='homeuser8'").Rows[0][0];
            string setCookie;

            // A non-numeric UserId in the member cookie is treated as a guest, so the login form
            // with password field and check-code image is shown.
            string guest = WebHost.Instance.Run(Url, "BrabeNix_999qm=UserId=abc&UserName=homeuser8", () => UI_Page.UI_IndexLeftLogin(), out setCookie);
            InOrder(guest, "id=\"imgloading\"", "/Images/loading1.gif", "name=\"UserName\"", "name=\"Pwd\"", "/CheckCode.aspx", "/images/submit.gif");
            Assert.DoesNotContain("欢迎您", guest);

            string member = WebHost.Instance.Run(Url, "BrabeNix_999qm=UserId=" + id + "&UserName=homeuser8", () => UI_Page.UI_IndexLeftLogin(), out setCookie);
            InOrder(member, "id=\"imgloading\"", "欢迎您，<font color=green><b>homeuser8</b>", "2小时5分钟", ">12</strong> 分", ">30.5</strong> 点",
                "/Users/EditPwd.Aspx", "/Users/MyInfo.Aspx", "/Users/ReciveMessagesManage.aspx", "/Users/LoginOut.Aspx");
            Assert.DoesNotContain("name=\"Pwd\"", member);
        }

        [Fact]
        public void Widgets_AnnouncementsPollAndFocusFlash()
        {
            TestDb.Exec("insert into Announce(Title,Content,Addtime,hot,isNew) values('首页公告甲','x','2030-01-02',0,1)");
            // The angle brackets in this title must come out HTML-encoded as &lt;乙&gt;.
            TestDb.Exec("insert into Announce(Title,Content,Addtime,hot,isNew) values('首页公告<乙>','y','2030-01-03',0,1)");
            // Only the second poll may appear; the first differs in VoteType and has the earlier
            // Addtime.
            TestDb.Exec("insert into Vote(Title,Select1,Select2,Select3,isNew,Addtime,VoteType) values('首页旧调查','甲','乙','',99,'2031-01-01',0)");
            TestDb.Exec("insert into Vote(Title,Select1,Select2,Select3,isNew,Addtime,VoteType) values('首页调查','献花','点烛','',99,'2031-02-01',1)");
            TestDb.Exec("insert into IndexTabAd(pictext,picTitle,addtime) values('f1.jpg','焦点一','2031-01-01')");
            TestDb.Exec("insert into IndexTabAd(pictext,picTitle,addtime) values('f2.jpg','焦点二','2031-02-01')");
            int voteId = (int)ExcuteSqlTextBLL.GetDataTable("select id from Vote where Title='首页调查'").Rows[0][0];

            // With 1 only a single announcement link is rendered, while 10000 shows both seeded
            // announcements.
            string[] r = Run(() => UI_Page.Announcestr(10000) + Sep + UI_Page.Announcestr(1) + Sep + UI_Page.IndexVoteBind(2) + Sep + UI_Page.IndexTabFlash());
            InOrder(r[0], "<MARQUEE", "AnnounceShow.Aspx?id=", ">首页公告甲</a>&nbsp;&nbsp;&nbsp;&nbsp;[2030-01-02]", ">首页公告&lt;乙&gt;</a>", "</MARQUEE>");
            Assert.Single(r[1].Split(new[] { "<li>" }, StringSplitOptions.None), s => s.Contains("AnnounceShow.Aspx"));
            // The empty Select3 yields no third checkbox, so only values 1 and 2 appear.
            InOrder(r[2], "name='Voteid' id=\"Voteid\" value='" + voteId + "'", "首页调查", "type='checkbox' value='1'>献花", "type='checkbox' value='2'>点烛", "bt_voteSubmit.gif");
            Assert.DoesNotContain("value='3'", r[2]);
            Assert.DoesNotContain("首页旧调查", r[2]);
            // The newer picture comes first; names and titles are each joined with "|", which is
            // URL-encoded as %7c.
            Assert.StartsWith("<script src='Focus.Aspx?picsValue=f2.jpg%7cf1.jpg", r[3]);
            Assert.Contains(System.Web.HttpUtility.UrlEncode("焦点二|焦点一"), r[3]);
        }

        [Fact]
        public void Lists_FilteredByRegion_OrderedAndSkippingHiddenRows()
        {
            // 省 7301 / 市 7302；D 已删除、X 未审核、Y 在别的城市，都不应出现
            TestDb.Exec("insert into Users(UserName) values('建馆人7301')");
            // The creator's name is looked up by id and must appear in the newest-memorial list.
            int uid = (int)ExcuteSqlTextBLL.GetDataTable("select Userid from Users where UserName='建馆人7301'").Rows[0][0];
            string m = "insert into memorial(Numid,Names,Picture,ReadMe,CreateId,Province,City,Hot,Addtime,IsCheck,IsWelfare,IsDel,IsIndexTop,IndexTop_BeginTime) values";
            // Memorial A has Hot 9 and the earlier dates; B has Hot 3 and later dates; C is a
            // welfare memorial without index-top.
            TestDb.Exec(m + "('HP7301A','首页甲馆','up/a.jpg','<b>音容</b>宛在'," + uid + ",7301,7302,9,'2030-01-01',1,0,0,1,'2030-01-01')");
            TestDb.Exec(m + "('HP7301B','首页乙馆','up/b.jpg','笑貌长存'," + uid + ",7301,7302,3,'2030-02-01',1,0,0,1,'2030-02-01')");
            TestDb.Exec(m + "('HP7301C','公益丙馆','up/c.jpg','',0,7301,7302,1,'2030-03-01',1,1,0,0,null)");
            TestDb.Exec(m + "('HP7301D','已删丁馆','up/d.jpg','',0,7301,7302,99,'2030-04-01',1,1,1,1,'2030-04-01')");
            TestDb.Exec(m + "('HP7301Y','外地馆','up/y.jpg','',0,7301,9999,99,'2030-04-01',1,1,0,1,'2030-04-01')");
            string c = "insert into AncestralHall(AncestralHallId,Name,PreName,Province,City,IsCheck,IsDel,AcceeCount,IsIntro,CreateTime) values";
            TestDb.Exec(c + "('HC7301A','甲家祠','甲',7301,7302,1,0,50,0,'2030-01-01')");
            TestDb.Exec(c + "('HC7301B','乙家祠','乙',7301,7302,1,0,10,1,'2030-01-01')");
            TestDb.Exec(c + "('HC7301X','未审祠','丙',7301,7302,0,0,99,1,'2030-01-01')");
            string g = "insert into NetMu(MuId,MuName,Province,City,Hot,CreateDate,IsCheck,IsDel) values";
            TestDb.Exec(g + "('HM7301A','甲墓',7301,7302,7,'2030-01-01',1,0)");
            TestDb.Exec(g + "('HM7301B','乙墓',7301,7302,2,'2030-01-01',1,0)");
            TestDb.Exec(g + "('HM7301D','已删墓',7301,7302,99,'2030-01-01',1,1)");
            string y = "insert into Cemetery(Numid,names,province,city,hot,Addtime,Ischeck,Isdel) values";
            TestDb.Exec(y + "('HY7301A','甲园',7301,7302,4,'2030-01-01',1,0)");
            TestDb.Exec(y + "('HY7301B','乙园',7301,7302,8,'2030-01-01',1,0)");
            TestDb.Exec(y + "('HY7301X','未审园',7301,7302,99,'2030-01-01',0,0)");

            // onlineSq takes province before city, while every other widget takes city before
            // province, so the arguments are swapped on purpose.
            string[] r = Run(() => UI_Page.onlineSq(10, 7301, 7302) + Sep + UI_Page.IndexMemorialList(10, 7302, 7301) + Sep
                + UI_Page.IndexCreateNewsMemorial(10, 7302, 7301) + Sep + UI_Page.PublicCreateNewsMemorial(10, 7302, 7301) + Sep
                + UI_Page.IndexClanOnTop(10, 7302, 7301) + Sep + UI_Page.IndexClanList(10, 7302, 7301) + Sep
                + UI_Page.IndexGravestoneList(10, 7302, 7301) + Sep + UI_Page.IndexCemeteryList(10, 7302, 7301));
            string link = "http://127.0.0.1/Html/";
            // The top list puts B, with the later index-top time, before A, and strips the <b>
            // tags from A's ReadMe.
            InOrder(r[0], link + "News_Memorial/HP7301B.html", "首页乙馆", "笑貌长存", link + "News_Memorial/HP7301A.html", "首页甲馆", "音容宛在");
            // Sorted by Hot: A (9), then B (3), then C (1).
            InOrder(r[1], "馆号", link + "News_Memorial/HP7301A.html' target='_blank'>首页甲馆</a>", ">9</li>", "首页乙馆", "公益丙馆");
            // Newest first, with the creator's name and the Addtime date; welfare memorial C is
            // left out, as checked below.
            InOrder(r[2], "<img src=\"/up/b.jpg\"", "首页乙馆", "建馆人7301", "2030-02-01", "</tr>", "<img src=\"/up/a.jpg\"", "首页甲馆", "建馆人7301", "2030-01-01", "</tr>");
            // The public list holds only the welfare memorial, C.
            InOrder(r[3], link + "News_Memorial/HP7301C.html", "<img src='/up/c.jpg'", "公益丙馆");
            // The label is built from PreName plus 氏宗祠, and B, flagged IsIntro, comes before A.
            InOrder(r[4], link + "News_Clan/HC7301B.html", "乙氏宗祠", "HC7301B", "甲氏宗祠");
            // Clans are ordered by AcceeCount, 50 before 10; graves by Hot, 7 before 2; cemeteries
            // by Hot, 8 before 4.
            InOrder(r[5], link + "News_Clan/HC7301A.html' target='_blank'>甲家祠</a>", ">50</li>", "乙家祠");
            InOrder(r[6], link + "News_Tomb/HM7301A.html' target='_blank'>甲墓</a>", ">7</li>", "乙墓");
            InOrder(r[7], link + "News_Cemetery/HY7301B.html' target='_blank'>乙园</a>", ">8</li>", "甲园");
            Assert.DoesNotContain("丙馆", r[0] + r[2]);
            Assert.DoesNotContain("甲馆", r[3]);
            // Deleted, unchecked and other-city rows are all seeded with high Hot or counts, yet
            // must be absent from every widget.
            foreach (string s in r)
                foreach (string hidden in new[] { "已删", "未审", "外地" })
                    Assert.DoesNotContain(hidden, s);
        }

        [Fact]
        public void EmptyRegionAndPoll_ShowTheirEmptyTexts()
        {
            // No rows exist for 7391/7392, and the poll widget gets an empty table, so each block
            // falls back to its empty text.
            string[] r = Run(() => UI_Page.onlineSq(10, 7391, 7392) + Sep + UI_Page.IndexMemorialList(10, 7392, 7391) + Sep
                + UI_Page.IndexCreateNewsMemorial(10, 7392, 7391) + Sep + UI_Page.PublicCreateNewsMemorial(10, 7392, 7391) + Sep
                + UI_Page.IndexClanOnTop(10, 7392, 7391) + Sep + UI_Page.IndexClanList(10, 7392, 7391) + Sep
                + UI_Page.IndexGravestoneList(10, 7392, 7391) + Sep + UI_Page.IndexCemeteryList(10, 7392, 7391) + Sep
                + UI_Page.IndexVoteBind(1, new System.Data.DataTable()));
            Assert.Equal("暂无", r[0].Trim());
            Assert.Equal("<center><br><br>暂无信息<br><br></center>", r[1].Trim());
            Assert.Equal("<center><br><br>暂无最新建馆<br><br></center>", r[2].Trim());
            Assert.Contains("暂时没有公益纪念馆", r[3]);
            Assert.Contains("对不起，暂时没有推荐的先祖宗祠", r[4]);
            // The clan, grave and cemetery lists share the memorial list's empty text exactly.
            Assert.Equal(r[1], r[5]);
            Assert.Equal(r[1], r[6]);
            Assert.Equal(r[1], r[7]);
            Assert.Equal("<center>暂时没有网站调查</center>", r[8].Trim());
        }
    }
}
