/*
 * Tests the hall item, forum board, post and reply BLL classes against the database that DbTest
 * supplies. Each test works in its own id range and also adds a row under a neighbouring id (hall
 * + 1) or a second post, so the final counts show that hiding and deleting reach only the intended
 * rows. Every Add, Update, Hidden and Delete call is expected to report one affected row.
 */
using System;
using System.Data;
using BrabeNix.Bll;
using BrabeNix.Model;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>宗祠栏目（job 15）、宗祠论坛设置（job 16）、论坛帖子与回复（job 17）</summary>
    public class AncestralHallForumTests : DbTest
    {
        [Fact]
        public void HallItems_AddListUpdateHideDelete()
        {
            AncestralHallItemsBLL bll = AncestralHallItems_BLL.CreateNew;
            // The row added under hall + 1 is a control: the last assertion checks that it
            // survives Delete(hall).
            const int hall = 81501;
            Assert.Equal(1, bll.Add(new AncestralHallItems_Model { AncestralHallId = hall, ItemName = "宗祠留言", ItemLogo = "ly.gif", Introduction = "留言", CreateTime = DateTime.Now, IsSys = 0 }));
            Assert.Equal(1, bll.Add(new AncestralHallItems_Model { AncestralHallId = hall, ItemName = "宗祠规划", ItemLogo = "gh.gif", Introduction = "规划", CreateTime = DateTime.Now, IsSys = 1 }));
            Assert.Equal(1, bll.Add(new AncestralHallItems_Model { AncestralHallId = hall + 1, ItemName = "宗祠介绍", ItemLogo = "", Introduction = "", CreateTime = DateTime.Now }));

            DataTable dt = bll.getAncestralHallItemsByAncestralHallId(hall, "id,ItemName", 0);
            Assert.Equal(2, dt.Rows.Count);
            // The test expects the second-added item (IsSys 1) to come first, so Rows[1] is the 留言
            // item that is read and changed below.
            Assert.Equal("宗祠规划", dt.Rows[0]["ItemName"].ToString());
            int id = Convert.ToInt32(dt.Rows[1]["id"]);
            AncestralHallItems_Model m = bll.GetModel("id=" + id);
            Assert.Equal("留言", m.Introduction);
            // A condition that matches no row yields a model whose Id is 0, not null.
            Assert.Equal(0, bll.GetModel("id=-1").Id);

            m.Introduction = "本氏留言";
            Assert.Equal(1, bll.Update(m));
            Assert.Equal("本氏留言", bll.GetModel("id=" + id).Introduction);

            Assert.Equal(1, bll.HiddenById(id));
            Assert.Single(bll.getAncestralHallItemsByAncestralHallId(hall, "*", 0).Rows);
            // After one of the two items is hidden, a listing with 0 and a listing with 1 each
            // return exactly one row.
            Assert.Single(bll.getAncestralHallItemsByAncestralHallId(hall, "*", 1).Rows);
            Assert.Equal(1, bll.DeleteById(id));
            // Only the one remaining visible item is left to hide, because the hidden one was
            // deleted by id just before, so Hidden(hall) reports 1.
            Assert.Equal(1, bll.Hidden(hall));
            Assert.Empty(bll.getAncestralHallItemsByAncestralHallId(hall, "*", 0).Rows);
            // Delete(hall) removes that hall's row even though it is hidden, and GetDataTable then
            // finds nothing, while hall + 1 keeps its row.
            Assert.Equal(1, bll.Delete(hall));
            Assert.Empty(bll.GetDataTable("AncestralHallId=" + hall).Rows);
            Assert.Single(bll.GetDataTable("AncestralHallId=" + (hall + 1)).Rows);
        }

        [Fact]
        public void ForumBoards_AddWallsUpdateHideDelete()
        {
            AncestralHallBBSBLL bll = AncestralHallBBS_BLL.CreateNew;
            const int hall = 81601;
            Assert.Equal(1, bll.Add(new AncestralHallBBS_Model { AncestralHallId = hall, BBSTop = "上墙", BBSBottom = "下墙", BBSAnnouce = "公告", CreateTime = DateTime.Now }));
            Assert.Equal(1, bll.Add(new AncestralHallBBS_Model { AncestralHallId = hall + 1, BBSTop = "上墙二", BBSBottom = "下墙二", BBSAnnouce = "公告二", CreateTime = DateTime.Now }));

            // The model carries only the hall id and BBSTop. The next assertion shows that
            // BBSBottom and BBSAnnouce keep their values, so each of these updates changes just
            // one column of that hall's row.
            Assert.Equal(1, bll.UpdateTopContent(new AncestralHallBBS_Model { AncestralHallId = hall, BBSTop = "新上墙" }));
            Assert.Equal(1, bll.UpdateBottomContent(new AncestralHallBBS_Model { AncestralHallId = hall, BBSBottom = "新下墙" }));
            AncestralHallBBS_Model m = bll.GetModel("AncestralHallId=" + hall);
            Assert.Equal(new[] { "新上墙", "新下墙", "公告" }, new[] { m.BBSTop, m.BBSBottom, m.BBSAnnouce });
            Assert.Equal(0, bll.GetModel("AncestralHallId=-1").Id);

            m.BBSAnnouce = "新公告";
            Assert.Equal(1, bll.Update(m));
            // The second argument is a column list, so Rows[0][0] is the BBSAnnouce value.
            Assert.Equal("新公告", bll.getAncestralHallBBSByAncestralHallId(hall, "BBSAnnouce", 0).Rows[0][0].ToString());
            Assert.Equal("上墙二", bll.GetModel("AncestralHallId=" + (hall + 1)).BBSTop);

            Assert.Equal(1, bll.Hidden(hall));
            Assert.Empty(bll.getAncestralHallBBSByAncestralHallId(hall, "*", 0).Rows);
            Assert.Equal(1, bll.Delete(hall));
            Assert.Empty(bll.GetDataTable("AncestralHallId=" + hall).Rows);
            Assert.Single(bll.GetDataTable("AncestralHallId=" + (hall + 1)).Rows);
        }

        [Fact]
        public void ForumPostsAndReplies_AddListDelete()
        {
            AncestralHallBBSMsg_BLL posts = AncestralHallBBSMsgBLL.CreateNew;
            const int item = 81701;
            Assert.Equal(1, posts.Add(new AncestralHallBBSMsgModel { AncestralHallItemId = item, Title = "寻根", Content = "张氏寻根", PublishTime = DateTime.Now, UserId = 3, Hits = 0 }));
            Assert.Equal(1, posts.Add(new AncestralHallBBSMsgModel { AncestralHallItemId = item, Title = "祭祖", Content = "清明祭祖", PublishTime = DateTime.Now, UserId = 4, Hits = 2 }));
            // The condition text ends with its own "order by id", so Rows[1] is the later post,
            // 祭祖, whose id the replies use.
            DataTable dt = posts.GetDataTable("id,Title,Hits", "AncestralHallItemId=" + item + " order by id");
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("祭祖", dt.Rows[1]["Title"].ToString());
            int post = Convert.ToInt32(dt.Rows[1]["id"]);

            AncestralHallBBSReplyMsg_BLL replies = AncestralHallBBSReplyMsgBLL.CreateNew;
            Assert.Equal(1, replies.Add(new AncestralHallBBSReplyMsgModel { AncestralHallBBSMsgId = post, Content = "同去", PublishTime = DateTime.Now, UserId = 5 }));
            Assert.Equal(1, replies.Add(new AncestralHallBBSReplyMsgModel { AncestralHallBBSMsgId = post, Content = "附议", PublishTime = DateTime.Now, UserId = 6 }));
            Assert.Equal(2, replies.GetDataTable("*", "AncestralHallBBSMsgId=" + post).Rows.Count);
            // GetModel takes a raw condition, here narrowed by UserId to pick the second reply.
            AncestralHallBBSReplyMsgModel r = replies.GetModel("AncestralHallBBSMsgId=" + post + " and UserId=6");
            Assert.Equal("附议", r.Content);
            Assert.Equal(post, r.AncestralHallBBSMsgId);
            Assert.Equal(0, replies.GetModel("id=-1").Id);

            // Delete also takes a condition string. Deleting one reply leaves one, and deleting
            // one post leaves the other post of the item.
            Assert.Equal(1, replies.Delete("id=" + r.Id));
            Assert.Single(replies.GetDataTable("*", "AncestralHallBBSMsgId=" + post).Rows);
            Assert.Equal(1, posts.Delete("id=" + post));
            Assert.Single(posts.GetDataTable("*", "AncestralHallItemId=" + item).Rows);
        }
    }
}
