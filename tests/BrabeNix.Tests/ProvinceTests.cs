/*
 * Checks the province list: adding, lookup by a where clause, ordering by Addtime with the most
 * recently refreshed province first, renaming, and deleting with its return codes.
 */
using System.Data;
using BrabeNix.Bll;
using BrabeNix.Model;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>省份列表管理（job 7）</summary>
    public class ProvinceTests : DbTest
    {
        /// <summary>
        /// Returns the row position of an id, or -1 when absent, so the test can compare list
        /// order.
        /// </summary>
        static int IndexOf(DataTable dt, int id)
        {
            for (int i = 0; i < dt.Rows.Count; i++) if ((int)dt.Rows[i]["Id"] == id) return i;
            return -1;
        }

        [Fact]
        public void Provinces_AddListRenameReorderDelete()
        {
            // b reuses a's GUID suffix, so the two names differ only in their prefix.
            string a = "省A" + System.Guid.NewGuid().ToString("N").Substring(0, 8), b = a.Replace("省A", "省B");
            Province p = new Province();
            Assert.Equal(1, p.Add(new Province_Model { ClassName = a }));
            Assert.Equal(1, p.Add(new Province_Model { ClassName = b }));
            int ida = p.GetModel("ClassName='" + a + "'").Id, idb = p.GetModel("ClassName='" + b + "'").Id;
            // Ids come from an increasing key, so the later insert has the larger id.
            Assert.True(ida > 0 && idb > ida);
            // A where clause with no match gives a model with Id 0.
            Assert.Equal(0, p.GetModel("ClassName='不存在的省'").Id);

            // 最近刷新的排在前面
            TestDb.Exec("update Province set Addtime='2001-01-01' where Id=" + ida + "; update Province set Addtime='2002-01-01' where Id=" + idb);
            DataTable list = p.ProvinceList();
            Assert.True(IndexOf(list, idb) < IndexOf(list, ida));
            // UpdateOrder refreshes the Addtime of ida to the current time, which moves it ahead
            // of idb; the year check confirms the new timestamp.
            p.UpdateOrder(ida);
            list = p.ProvinceList();
            Assert.True(IndexOf(list, ida) < IndexOf(list, idb));
            Assert.True(p.GetModel("Id=" + ida).Addtime.Year > 2002);

            Assert.Equal(1, p.update(new Province_Model { Id = idb, ClassName = b + "改" }));
            Assert.Equal(b + "改", p.GetModel("Id=" + idb).ClassName);

            // del returns 1 when it removes a row, 0 when the id is already gone, and -1 for id 0.
            Assert.Equal(1, p.del(ida));
            Assert.Equal(0, p.del(ida));
            Assert.Equal(-1, p.del(0));
            Assert.Equal(-1, IndexOf(p.ProvinceList(), ida));
            Assert.NotEqual(-1, IndexOf(p.ProvinceList(), idb));
        }
    }
}
