/*
 * Covers the city list under one province and the per-city branch-site settings. Cities are added
 * under a fixed province id, listed with the newest Addtime first, and looked up by province and
 * city id. Branch sites are keyed by the pair of province and city number, and an update touches
 * only the site it targets.
 */
using System.Data;
using BrabeNix.Bll;
using BrabeNix.Model;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>城市列表（job 8）与分站设置（job 9）</summary>
    public class RegionTests : DbTest
    {
        [Fact]
        public void Cities_AddListReorderNameUpdateDelete()
        {
            // Every city in this test is filed under this province id, and CityList filters by it.
            const int pro = 81001;
            City c = new City();
            // City_DAL.Add 成功时返回 0（见 jobs.md Oddities）
            Assert.Equal(0, c.Add(new City_Model { ClassName = "杭州", ProvinceID = pro, ProvinceName = "浙江" }));
            Assert.Equal(0, c.Add(new City_Model { ClassName = "宁波", ProvinceID = pro, ProvinceName = "浙江" }));
            // A null model returns -1.
            Assert.Equal(-1, c.Add(null));
            // Addtime is set explicitly so that 杭州, with the later time, sorts first however
            // quickly the two inserts ran.
            TestDb.Exec("update City set Addtime='2020-01-01' where ProvinceID=" + pro + " and className='宁波'");
            TestDb.Exec("update City set Addtime='2020-01-02' where ProvinceID=" + pro + " and className='杭州'");

            DataTable dt = c.CityList(pro);
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("杭州", dt.Rows[0]["className"].ToString());
            City_Model nb = c.GetModel(dt.Rows[1]);
            Assert.Equal("宁波", nb.ClassName);

            // UpdateOrder refreshes 宁波's Addtime, so it moves to the top of the list.
            c.UpdateOrder(nb.Id);
            Assert.Equal("宁波", c.CityList(pro).Rows[0]["className"].ToString());
            // ProvinceName and CityName look up the stored names for the province and city pair,
            // and CityName returns an empty string when no city matches.
            Assert.Equal("浙江", c.ProvinceName(pro, nb.Id));
            Assert.Equal("宁波", c.CityName(pro, nb.Id));
            Assert.Equal("", c.CityName(pro, 999999));

            nb.ClassName = "宁波市";
            Assert.Equal(1, c.update(nb));
            Assert.Equal("宁波市", c.CityName(pro, nb.Id));

            // delete(0) returns -1, and a real id returns 1.
            Assert.Equal(-1, c.delete(0));
            Assert.Equal(1, c.delete(nb.Id));
            Assert.Single(c.CityList(pro).Rows);
            // Once the city is gone, ProvinceName also returns an empty string, so it reads from
            // the city row.
            Assert.Equal("", c.ProvinceName(pro, nb.Id));
        }

        [Fact]
        public void BranchSites_AddFindUpdate()
        {
            const int pro = 81002;
            PartSiteConfigBLL bll = CreatePartSiteConfig_BLL.CreateNew;
            // AddSiteConfig returns 1 for each stored site.
            Assert.Equal(1, bll.AddSiteConfig(new PartSiteConfigModel { SiteName = "杭州分站", LogoURL = "hz.gif", MangerName = "张三", ManagerEmail = "hz@example.com", SiteQQ = "1001", Version = "1.0", Province = pro, City = 1 }));
            Assert.Equal(1, bll.AddSiteConfig(new PartSiteConfigModel { SiteName = "宁波分站", LogoURL = "nb.gif", MangerName = "李四", ManagerEmail = "nb@example.com", SiteQQ = "1002", Version = "1.0", Province = pro, City = 2 }));

            // IsExistSiteConfig checks the province and city pair, so city 3, which has no site,
            // gives false.
            Assert.True(bll.IsExistSiteConfig(pro, 2));
            Assert.False(bll.IsExistSiteConfig(pro, 3));
            // GetModel returns a model with Id 0 when no site matches.
            Assert.Equal(0, bll.GetModel(pro, 3).Id);

            PartSiteConfigModel m = bll.GetModel(pro, 2);
            Assert.True(m.Id > 0);
            Assert.Equal("李四", m.MangerName);
            Assert.Equal(2, m.City);
            m.SiteName = "宁波新站";
            m.Version = "2.0";
            // Only the row with m.Id changes; the 杭州 site for city 1 keeps its name.
            Assert.Equal(1, bll.UpdateSiteConfig(m));
            Assert.Equal("宁波新站", bll.GetModel(pro, 2).SiteName);
            Assert.Equal("2.0", bll.GetModel(pro, 2).Version);
            Assert.Equal("杭州分站", bll.GetModel(pro, 1).SiteName);
        }
    }
}
