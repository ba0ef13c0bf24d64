/*
 * Tests the guestbook. Two messages are posted under a unique name tag and found with raw SQL. The
 * first message is then approved, replied to and deleted, while the second keeps its defaults and
 * survives.
 */
using System;
using System.Data;
using BrabeNix.Bll;
using BrabeNix.Model;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>在线留言（job 35）</summary>
    public class GuestTests : DbTest
    {
        [Fact]
        public void GuestBook_PostApproveReplyDelete()
        {
            string tag = "访客" + Guid.NewGuid().ToString("N").Substring(0, 8);
            GuestBLL g = Guest_Bll.CreateNew;
            foreach (string t in new[] { "甲", "乙" })
                Assert.Equal(1, g.addGuest(new Guest_Model { GuestName = tag + t, GuestQQ = "", GuestMsn = "", GuestEmail = "a@b.cn", GuestWebPage = "", GuestFeel = "", GuestHeadPortrait = "", GuestIP = "127.0.0.1", GuestTitle = "留言" + t, GuestContent = "网站很好" + t, GuestTime = DateTime.Now }));

            // Ordering by GuestId makes the first row the earlier id, which becomes `id`.
            DataTable ids = ExcuteSqlTextBLL.GetDataTable("select GuestId from Guest where GuestName like '" + tag + "%' order by GuestId");
            Assert.Equal(2, ids.Rows.Count);
            int id = (int)ids.Rows[0]["GuestId"], id2 = (int)ids.Rows[1]["GuestId"];

            DataRow r = g.getGuestInfoByGuestId(id).Rows[0];
            Assert.Equal("网站很好甲", r["GuestContent"]);
            // A new post starts with an empty AdminReply and IsPassed 0.
            Assert.Equal("", r["AdminReply"]);
            Assert.Equal(0, (int)r["IsPassed"]);
            // An unknown id yields an empty table, not null.
            Assert.Empty(g.getGuestInfoByGuestId(-1).Rows);
            // getGuestList returns every post, so DataTable.Select filters it locally by the tag.
            Assert.Equal(2, g.getGuestList().Select("GuestName like '" + tag + "%'").Length);

            Assert.Equal(1, g.checkPass(id, 1));
            Assert.Equal(1, g.addReply(id, "谢谢支持", new DateTime(2013, 4, 6)));
            r = g.getGuestInfoByGuestId(id).Rows[0];
            // The reply date passed in is stored as given, and the message now counts as passed.
            Assert.Equal(new object[] { 1, "谢谢支持", new DateTime(2013, 4, 6) }, new object[] { r["IsPassed"], r["AdminReply"], r["AdminReplyTime"] });
            // Approving id leaves id2 unpassed.
            Assert.Equal(0, (int)g.getGuestInfoByGuestId(id2).Rows[0]["IsPassed"]);

            Assert.Equal(1, g.deleteGuestByGuestId(id));
            Assert.Empty(g.getGuestInfoByGuestId(id).Rows);
            Assert.Single(g.getGuestInfoByGuestId(id2).Rows);
        }
    }
}
