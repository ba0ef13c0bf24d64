/*
 * Drives the article business object through a full life cycle. It publishes two articles, edits
 * one, and sets the top, recommend, hot and pass flags on them. It then walks previous/next
 * navigation, soft-deletes and restores the articles singly and all at once, and finally removes
 * one row for good. Every query is narrowed to a random editor id, so rows left by other runs
 * never change the counts.
 */
using System;
using System.Data;
using BrabeNix.Bll;
using BrabeNix.Enumerations;
using BrabeNix.Model;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>文章/新闻（job 31）</summary>
    public class ArticleTests : DbTest
    {
        /// <summary>
        /// Builds an article with fixed field values; only the title and editor vary. The class 3,
        /// channel type id 7 and enum_Clan values must match the filter used by Mine.
        /// </summary>
        static Article_Model NewArticle(string title, int editor)
        {
            return new Article_Model
            {
                Title = title, Author = "管理员", CopyFrom = "本站", IsMaster = 1, EditorId = editor, KeyWord = "清明",
                UpdateTime = new DateTime(2013, 4, 5, 8, 30, 0), Content = title + "正文", DefaultPicUrl = "", TitleFontColor = "#000",
                ClassID = 3, ChannelTypeID = 7, ChannelType = (int)Channel_Enum.Channel_Type.enum_Clan
            };
        }

        static DataTable Mine(int editor)
        {
            // Lists this run's articles using the same class, channel id and channel enum that
            // NewArticle writes, plus the editor id. Soft-deleted articles drop out of this list.
            return CreateArticle_BLL.CreateNew.getKindsOfArticle("ArticleID,Title", 1, editor, 7, Channel_Enum.Channel_Type.enum_Clan, 3);
        }

        [Fact]
        public void Articles_PublishEditFlagRecycleAndBrowse()
        {
            // Random.Next excludes its upper bound, so the editor id lies in 100000..999998.
            int editor = new Random().Next(100000, 999999);
            Article a = CreateArticle_BLL.CreateNew;
            Assert.True(a.AddArticle(NewArticle("祭祖须知", editor)));
            Assert.True(a.AddArticle(NewArticle("扫墓礼仪", editor)));
            Assert.False(a.AddArticle(NewArticle(null, editor)));   // 标题为空：写入失败，不抛出

            DataTable list = Mine(editor);
            Assert.Equal(2, list.Rows.Count);
            // The list order is not relied on; id1 is simply the smaller id and id2 the larger.
            int id1 = Math.Min((int)list.Rows[0]["ArticleID"], (int)list.Rows[1]["ArticleID"]);
            int id2 = Math.Max((int)list.Rows[0]["ArticleID"], (int)list.Rows[1]["ArticleID"]);

            Article_Model m = a.getArticleModelByArticleID(id1);
            Assert.Equal("祭祖须知", m.Title);
            Assert.Equal(editor, m.EditorId);
            Assert.Equal(new DateTime(2013, 4, 5, 8, 30, 0), m.UpdateTime);
            m.Title = "祭祖须知（修订）";
            Assert.True(a.UpdateArticle(m));
            Assert.Equal("祭祖须知（修订）", a.getArticleModelByArticleID(id1).Title);
            Assert.Equal("扫墓礼仪", a.getArticleModelByArticleID(id2).Title);

            Assert.Equal(1, a.SetTop(id1, 1));
            Assert.Equal(1, a.SetCommend(id1, 1));
            Assert.Equal(1, a.SetHot(id1, 1));
            Assert.Equal(1, a.SetCheck(id2, 1));
            m = a.getArticleModelByArticleID(id1);
            // SetCheck was applied only to id2, so id1 still has IsPassed 0 until CheckArticle
            // passes it below.
            Assert.Equal(new[] { 1, 1, 1, 0 }, new[] { m.IsTop, m.IsCommend, m.IsHot, m.IsPassed });
            Assert.Equal(1, a.getArticleModelByArticleID(id2).IsPassed);
            Assert.True(a.CheckArticle(id1));
            Assert.Equal(1, a.getArticleModelByArticleID(id1).IsPassed);
            a.SetTop(id1, 0);
            Assert.Equal(0, a.getArticleModelByArticleID(id1).IsTop);

            Assert.Equal(id1, (int)a.nextItem(id2).Rows[0]["ArticleID"]);   // nextItem 取较早的一篇
            // preItem goes the other way from nextItem, returning the later article id2 from id1.
            Assert.Equal(id2, (int)a.preItem(id1).Rows[0]["ArticleID"]);

            // DeleteArticle is a soft delete: the row leaves Mine but RebackArticle brings it
            // back, and RebackAllArticle restores both rows after both were deleted.
            Assert.True(a.DeleteArticle(id1));
            Assert.Single(Mine(editor).Rows);
            Assert.True(a.RebackArticle(id1));
            Assert.Equal(2, Mine(editor).Rows.Count);
            a.DeleteArticle(id1); a.DeleteArticle(id2);
            Assert.Empty(Mine(editor).Rows);
            Assert.True(a.RebackAllArticle());
            Assert.Equal(2, Mine(editor).Rows.Count);

            // PhyicDeleteArticle returns the affected row count. It is 1 the first time;
            // afterwards the lookup yields ArticleID 0 and a repeat returns 0.
            Assert.Equal(1, a.PhyicDeleteArticle(id1));
            Assert.Equal(0, a.getArticleModelByArticleID(id1).ArticleID);
            Assert.Equal(0, a.PhyicDeleteArticle(id1));
            Assert.Single(Mine(editor).Rows);
        }
    }
}
