/*
 * Takes photo albums and photos through their lifecycle for a random owner. Two albums are created
 * under a unique tag and one is renamed. Three photos are added, two of them in the first album,
 * and one photo is edited, approved and deleted. Deleting the first album also removes its
 * remaining photo, leaving only the photo in the second album.
 */
using System;
using System.Data;
using BrabeNix.Bll;
using BrabeNix.Model;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>相册与照片（job 27）</summary>
    public class PhotoTests : DbTest
    {
        [Fact]
        public void Photos_AlbumsAndPhotosLifecycle()
        {
            string tag = "相册" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int owner = new Random().Next(100000, 999999);
            UserPhoto p = UserPhoto_Bll.CreateNew;
            Assert.Equal(1, p.AddClass(new UserPhoto_Class_Model { ClassName = tag + "甲", Readme = "生活照" }));
            Assert.Equal(1, p.AddClass(new UserPhoto_Class_Model { ClassName = tag + "乙", Readme = "老照片" }));
            DataTable cls = p.GetDataTable_Class("ClassName like '" + tag + "%' order by id");
            Assert.Equal(2, cls.Rows.Count);
            int a = (int)cls.Rows[0]["id"], b = (int)cls.Rows[1]["id"];

            UserPhoto_Class_Model c = p.GetModelClass(a);
            Assert.Equal(new object[] { tag + "甲", "生活照" }, new object[] { c.ClassName, c.Readme });
            c.ClassName = tag + "丙";
            Assert.Equal(1, p.UpdateClass(c));
            Assert.Equal(tag + "丙", p.UserPhoto_Class_Column<string>("ClassName", a));
            Assert.Equal(tag + "乙", p.UserPhoto_Class_Column<string>("ClassName", b));

            foreach (int k in new[] { a, a, b })
                Assert.Equal(1, p.Add(new UserPhoto_Model { ClassId = k, PhotoName = "照片" + k, CreateId = owner, PhotoUrl = "up/" + k + ".jpg", Readme = "", Types = 1, ChannelID = 2 }));
            DataTable ph = p.GetDataTable("CreateId=" + owner + " order by id");
            Assert.Equal(3, ph.Rows.Count);
            // Unlike the tomb table, an empty condition here returns no rows, so callers must pass
            // a filter.
            Assert.Empty(p.GetDataTable("").Rows);   // 空条件返回空表

            int id = (int)ph.Rows[0]["id"];
            UserPhoto_Model m = p.GetModel(id);
            // A new photo starts with IsCheck and Hits at 0.
            Assert.Equal(new object[] { a, "照片" + a, owner, 0, 0 }, new object[] { m.ClassId, m.PhotoName, m.CreateId, m.IsCheck, m.Hits });
            m.PhotoName = "墓前合影"; m.Readme = "2013清明";
            Assert.Equal(1, p.Update(m));
            m.IsCheck = 1;
            // IsCheck is written through UpdateCheck for this photo only; the next photo still
            // reads 0.
            Assert.Equal(1, p.UpdateCheck(m));
            m = p.GetModel(id);
            Assert.Equal(new object[] { "墓前合影", "2013清明", 1 }, new object[] { m.PhotoName, m.Readme, m.IsCheck });
            Assert.Equal(0, p.GetModel((int)ph.Rows[1]["id"]).IsCheck);

            Assert.Equal(1, p.delete(id));
            // Deleting id 0 affects nothing, and GetModel of a removed id returns an empty model
            // with Id 0.
            Assert.Equal(0, p.delete(0));
            Assert.Equal(0, p.GetModel(id).Id);

            Assert.True(p.delClass(a) > 0);   // 相册连同其中照片一并删除
            Assert.Equal(b, (int)p.GetDataTable("CreateId=" + owner).Rows[0]["ClassID"]);
            Assert.Single(p.GetDataTable("CreateId=" + owner).Rows);
            Assert.Single(p.GetDataTable_Class("ClassName like '" + tag + "%'").Rows);
            // delClass returns a positive count when rows are removed, and -1 for id 0.
            Assert.Equal(-1, p.delClass(0));
        }
    }
}
