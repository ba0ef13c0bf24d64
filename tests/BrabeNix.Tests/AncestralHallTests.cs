/*
 * Tests the ancestral hall BLL from start to end. Two halls are added under random ten-digit codes
 * for one random creator. The test then reads them by code and by id, updates a name, sets the
 * intro, check and music flags and a counter, lists the creator's halls, and compares Hidden,
 * which only marks a row, with Delete, which removes it.
 */
using System.Collections;
using System.Data;
using BrabeNix.Bll;
using BrabeNix.Model;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>宗祠记录与标志（job 14）</summary>
    public class AncestralHallTests : DbTest
    {
        [Fact]
        public void AncestralHalls_AddUpdateFlagsHideDelete()
        {
            AncestralHallBLL b = AncestralHall_Bll.CreatNew;
            ArrayList digits = new ArrayList { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };
            string c1 = b.RndNum(digits, 10), c2 = b.RndNum(digits, 10);
            Assert.Matches("^[0-9]{10}$", c1);
            // A random creator id lets the creator listing below count only this run's two halls,
            // unless an earlier run drew the same id.
            int user = 140000 + new System.Random().Next(100000);
            Assert.Equal(1, b.Add(new AncestralHall_Model { AncestralHallId = c1, Name = "陈氏宗祠", PreName = "陈", CreateId = user, Introduction = "陈氏源流" }));
            Assert.Equal(1, b.Add(new AncestralHall_Model { AncestralHallId = c2, Name = "林氏宗祠", PreName = "林", CreateId = user }));
            Assert.True(b.IsExistAncestralHallId(c1));   // 编号已被占用
            // c1 + "0" has eleven digits, so it cannot equal any ten-digit code from RndNum.
            Assert.False(b.IsExistAncestralHallId(c1 + "0"));

            int id1 = b.GetModel((DataRow)b.GetDataTable("AncestralHallId='" + c1 + "'").Rows[0]).Id;
            int id2 = (int)b.GetDataTable("AncestralHallId='" + c2 + "'").Rows[0]["Id"];
            AncestralHall_Model md = b.GetModel(id1);
            Assert.Equal("陈氏宗祠,陈,陈氏源流", md.Name + "," + md.PreName + "," + md.Introduction);
            Assert.Equal("林氏宗祠", b.GetAncestralHallInfoById(id2).Rows[0]["Name"]);
            Assert.Equal(0, b.GetModel(99999999).Id);
            md.Name = "颍川陈氏宗祠";
            Assert.Equal(1, b.Update(md));
            Assert.Equal("颍川陈氏宗祠", b.GetModel(id1).Name);

            Assert.Equal(1, b.SetIntro(id1, 1));
            Assert.Equal(1, b.SetCheck(id1, 1));
            Assert.Equal(1, b.SetMusic(id1, 4));
            // filterUpdate takes a raw SET expression and condition; the expected count of 3
            // assumes that AcceeCount starts at 0.
            b.filterUpdate("AcceeCount=AcceeCount+3", "Id=" + id1);
            md = b.GetModel(id1);
            Assert.Equal("1,1,4,3", string.Join(",", md.IsIntro, md.IsCheck, md.MusicId, md.AcceeCount));
            Assert.Equal(0, b.GetModel(id2).IsCheck);

            Assert.Equal(2, b.getMyCreateAncestralHallItems(user, "Id,Name", 0).Rows.Count);
            Assert.Equal(1, b.Hidden(id2));
            Assert.Equal(1, b.GetModel(id2).IsDel);
            Assert.Single(b.getMyCreateAncestralHallItems(user, "Id", 1).Rows);   // IsDel 参数被忽略，只列未删除的
            Assert.Equal(1, b.Delete(id1));
            // The row is already gone, so a second Delete affects 0 rows, unlike Hidden, which
            // kept id2 with IsDel set to 1.
            Assert.Equal(0, b.Delete(id1));
            Assert.Empty(b.GetAncestralHallInfoById(id1).Rows);
        }
    }
}
