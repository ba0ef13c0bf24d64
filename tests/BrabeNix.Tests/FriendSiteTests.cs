/*
 * Tests friend links end to end. Two links are added under a unique name tag, located with raw
 * SQL, then read, edited and deleted by id. The sibling link is checked after each change to show
 * that the condition string limits the effect to one row.
 */
using System;
using System.Data;
using BrabeNix.Bll;
using BrabeNix.Model;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>友情链接（job 38）</summary>
    public class FriendSiteTests : DbTest
    {
        [Fact]
        public void FriendLinks_AddReadUpdateDelete()
        {
            // Eight hex digits of a new GUID make the site name prefix unique, so the LIKE query
            // sees only this run's links.
            string tag = "友站" + Guid.NewGuid().ToString("N").Substring(0, 8);
            FriendSite f = FriendSite_Bll.CreateNew;
            Assert.Equal(1, f.Add(new FriendSite_Model { LinkType = 1, SiteName = tag + "甲", SiteUrl = "http://a.example.cn", SiteIntro = "", LogoUrl = "", SiteAdmin = "甲", Email = "", SitePwd = "x", IsCheck = 1, Orders = 2, TypeId = 3, Channel = "News_Memorial" }));
            Assert.Equal(1, f.Add(new FriendSite_Model { LinkType = 2, SiteName = tag + "乙", SiteUrl = "http://b.example.cn", SiteIntro = "", LogoUrl = "", SiteAdmin = "乙", Email = "", SitePwd = "y", Orders = 1, Channel = "" }));
            // A null model is refused with -1.
            Assert.Equal(-1, f.Add(null));

            DataTable dt = ExcuteSqlTextBLL.GetDataTable("select * from FriendSite where SiteName like '" + tag + "%' order by id");
            Assert.Equal(2, dt.Rows.Count);
            int id = (int)dt.Rows[0]["id"];
            FriendSite_Model m = f.GetModel(id);
            Assert.Equal(new object[] { tag + "甲", "http://a.example.cn", 3, "News_Memorial", 1, 2 }, new object[] { m.SiteName, m.SiteUrl, m.TypeId, m.Channel, m.IsCheck, m.Orders });
            // The test never sets Addtime, yet the stored value must fall within five minutes of
            // now.
            Assert.True((DateTime.Now - m.Addtime).TotalMinutes < 5);
            Assert.Equal(tag + "乙", f.GetModel(dt.Rows[1]).SiteName);

            m.SiteUrl = "http://c.example.cn"; m.IsGood = 1;
            // update and Delete take a condition fragment that starts with " and ", which is
            // appended after their own WHERE.
            Assert.Equal(1, f.update(m, " and id=" + id));
            Assert.Equal(new object[] { "http://c.example.cn", 1 }, new object[] { f.GetModel(id).SiteUrl, f.GetModel(id).IsGood });
            Assert.Equal("http://b.example.cn", f.GetModel((int)dt.Rows[1]["id"]).SiteUrl);

            Assert.Equal(1, f.Delete(" and id=" + id));
            // A missing id again gives a model with Id 0.
            Assert.Equal(0, f.GetModel(id).Id);
            Assert.Equal((int)dt.Rows[1]["id"], f.GetModel((int)dt.Rows[1]["id"]).Id);
        }
    }
}
