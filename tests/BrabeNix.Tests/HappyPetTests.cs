/*
 * Tests pet entries for a fixed owner id. Two pets are added and listed, and one is updated
 * through its model, flagged, and bumped by a raw counter expression. The untouched pet keeps zero
 * flags, and the deleted pet drops out of the owner's list while its row stays readable with IsDel
 * 1.
 */
using System;
using System.Data;
using BrabeNix.Bll;
using BrabeNix.Model;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>欢乐萌宠（job 19）</summary>
    public class HappyPetTests : DbTest
    {
        [Fact]
        public void Pets_AddListUpdateFlagsDelete()
        {
            HapppNetBLL bll = HapppNet_BLL.CreatNew;
            const int owner = 81901;
            Assert.Equal(1, bll.AddHappyPet(new HappyPetModel { PetName = "旺财", PetPhoto = "wc.jpg", CreateId = owner, CreateTime = DateTime.Now, Content = "小狗", TempleId = 1 }));
            Assert.Equal(1, bll.AddHappyPet(new HappyPetModel { PetName = "咪咪", PetPhoto = "mm.jpg", CreateId = owner, CreateTime = DateTime.Now, Content = "小猫", TempleId = 1 }));

            DataTable mine = bll.getMyCreateHappyPet("Id,PetName", owner);
            Assert.Equal(2, mine.Rows.Count);
            // Convert.ToInt32 accepts whatever numeric type the Id column comes back as, unlike
            // the direct casts used elsewhere.
            int id = Convert.ToInt32(bll.GetDataTable("CreateId=" + owner + " and PetName='咪咪'").Rows[0]["Id"]);
            Assert.Equal("咪咪", bll.getHappyPetById("PetName", id).Rows[0][0].ToString());

            HappyPetModel m = bll.GetModel(id);
            Assert.Equal("小猫", m.Content);
            m.Content = "一只小花猫";
            m.AcceeCount = 3;
            // The model update writes AcceeCount 3, and filterUpdate then adds 1, giving the 4
            // checked below.
            Assert.Equal(1, bll.UpdateHappPet(m));
            Assert.Equal(1, bll.SetIntro(id, 1));
            Assert.Equal(1, bll.SetCheck(id, 1));
            Assert.Equal(1, bll.SetMusic(id, 4));
            bll.filterUpdate("AcceeCount=AcceeCount+1", "Id=" + id);
            // GetModel is used three ways in this test: by id, by a raw condition string, and by a
            // DataRow.
            m = bll.GetModel("Id=" + id);
            Assert.Equal("一只小花猫", m.Content);
            Assert.Equal(new[] { 1, 1, 4, 4 }, new[] { m.IsIntro, m.IsCheck, m.MusicId, m.AcceeCount });
            HappyPetModel dog = bll.GetModel(bll.GetDataTable("CreateId=" + owner + " and PetName='旺财'").Rows[0]);
            Assert.Equal(new[] { 0, 0, 0 }, new[] { dog.IsIntro, dog.IsCheck, dog.MusicId });
            // A missing id gives a model with Id 0.
            Assert.Equal(0, bll.GetModel(-1).Id);

            // The delete is soft: the owner's list drops the pet, but GetModel still finds it with
            // IsDel set.
            Assert.Equal(1, bll.DeleteHappyPet(id));
            Assert.Single(bll.getMyCreateHappyPet("*", owner).Rows);
            Assert.Equal(1, bll.GetModel(id).IsDel);
        }
    }
}
