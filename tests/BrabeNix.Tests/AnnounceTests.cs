/*
 * Tests the announcement business layer against the test database. Two announcements are added,
 * and one is found by title in the full list, read back, edited and deleted. A second delete of
 * the same id returns false, and a lookup afterwards gives a model whose Id is 0 rather than null.
 * The list count captured before the delete drops by exactly one.
 */
using System.Data;
using BrabeNix.Bll;
using BrabeNix.Model;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>网站公告（job 32）</summary>
    public class AnnounceTests : DbTest
    {
        [Fact]
        public void Announcements_AddReadListUpdateDelete()
        {
            Assert.True(Annouce_Bll.CreatNew.addAnnounce(new Announce_Model { Title = "清明公告", Content = "清明节祭扫安排", Hot = 1, IsNew = 1, Addtime = System.DateTime.Now }));
            Assert.True(Annouce_Bll.CreatNew.addAnnounce(new Announce_Model { Title = "冬至公告", Content = "冬至祭祀", Hot = 0, IsNew = 0, Addtime = System.DateTime.Now }));

            DataTable list = Annouce_Bll.CreatNew.GetAnnounceList();
            DataRow[] rows = list.Select("Title='冬至公告'");
            Assert.Single(rows);
            // The id column is unboxed with a direct cast, so the table must hand it back as a
            // 32-bit integer.
            int id = (int)rows[0]["id"];

            Announce_Model m = Annouce_Bll.CreatNew.getAnnouceById(id);
            Assert.Equal("冬至祭祀", m.Content);
            m.Content = "冬至祭祀（已更新）";
            Assert.True(Annouce_Bll.CreatNew.updateAnnouce(m));
            Assert.Equal("冬至祭祀（已更新）", Annouce_Bll.CreatNew.getAnnouceById(id).Content);
            Assert.Single(Annouce_Bll.CreatNew.GetDataTable("Title like '%清明%'").Rows);

            Assert.True(Annouce_Bll.CreatNew.deleteAnnounce(id));
            Assert.Equal(0, Annouce_Bll.CreatNew.getAnnouceById(id).Id);
            Assert.False(Annouce_Bll.CreatNew.deleteAnnounce(id));
            // `list` was read before the delete, so its row count minus one is what the fresh list
            // must hold.
            Assert.Equal(list.Rows.Count - 1, Annouce_Bll.CreatNew.GetAnnounceList().Rows.Count);
        }
    }
}
