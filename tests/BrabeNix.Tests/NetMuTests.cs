/*
 * Walks two online-tomb records for a random creator through add, lookup, update, flag changes,
 * hiding and deletion. mu2 is mu1 plus X, a character RndNum cannot draw from the given list, so
 * the two ids differ. Flag setters and the raw filterUpdate are read back as columns. Hiding the
 * second tomb drops it from the creator's list.
 */
using System.Collections;
using System.Data;
using BrabeNix.Bll;
using BrabeNix.Model;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>网墓记录与标志（job 13）</summary>
    public class NetMuTests : DbTest
    {
        [Fact]
        public void NetMus_AddListUpdateFlagsHideDelete()
        {
            NetMuBLL b = NetMu_Bll.CreatNew;
            ArrayList chars = new ArrayList { "A", "B", "C", "1", "2", "3" };
            string mu1 = b.RndNum(chars, 12), mu2 = mu1 + "X";
            Assert.Matches("^[ABC123]{12}$", mu1);
            // Creator ids fall between 130000 and 229999, so the two-row count of this creator's
            // tombs is unlikely to include other rows.
            int user = 130000 + new System.Random().Next(100000);
            Assert.Equal(1, b.AddNetMu(new NetMu_Model { MuId = mu1, MuName = "王公之墓", CreateId = user, TemplateId = 2 }));
            Assert.Equal(1, b.AddNetMu(new NetMu_Model { MuId = mu2, MuName = "赵母之墓", CreateId = user }));
            Assert.True(b.IsExistNetMuId(mu1));   // 编号已被占用
            Assert.False(b.IsExistNetMuId(mu1 + "Y"));

            DataTable mine = b.getMyCreateMetMus(user, "id,MuName");
            Assert.Equal(2, mine.Rows.Count);
            int id1 = (int)b.GetDataTable("MuId='" + mu1 + "'").Rows[0]["id"], id2 = (int)b.GetDataTable("MuId='" + mu2 + "'").Rows[0]["id"];

            NetMu_Model md = b.getNetMuDetailInfo(id1);
            Assert.Equal("王公之墓,2," + user, md.MuName + "," + md.TemplateId + "," + md.CreateId);
            md.MuName = "王公之墓（修）";
            Assert.Equal(1, b.updateNetMu(md));
            Assert.Equal("王公之墓（修）", b.getNetMuDetailInfo(id1).MuName);
            Assert.Equal(0, b.getNetMuDetailInfo(99999999).Id);

            Assert.Equal(1, b.CheckPassOrCancle(1, id1));
            Assert.Equal(1, b.SetIntro(id1, 1));
            Assert.Equal(1, b.SetMusic(id1, 9));
            // filterUpdate applies a raw SET clause to a raw condition. The new tomb reads back
            // Hot as 5 after the increment, so it started at 0.
            b.filterUpdate("Hot=Hot+5", "id=" + id1);
            DataRow r = b.GetDataTable("id=" + id1).Rows[0];
            Assert.Equal("1,1,9,5", string.Join(",", r["IsCheck"], r["IsIntro"], r["MusicId"], r["Hot"]));
            Assert.Equal(0, (int)b.GetDataTable("id=" + id2).Rows[0]["IsCheck"]);
            Assert.Equal(1, b.SetCheck(id1, 0));
            Assert.Equal(0, (int)b.GetDataTable("id=" + id1).Rows[0]["IsCheck"]);

            Assert.Equal(1, b.HiddenNetMu(id2));
            Assert.Single(b.getMyCreateMetMus(user, "id").Rows);
            Assert.Equal(1, b.DeleteNetMu(id1));
            // Deleting the same id again reports zero rows. An empty filter passed to GetDataTable
            // returns the whole table rather than nothing.
            Assert.Equal(0, b.DeleteNetMu(id1));
            Assert.True(b.GetDataTable("").Rows.Count >= 1);
            Assert.Empty(b.GetDataTable("id=" + id1).Rows);
        }
    }
}
