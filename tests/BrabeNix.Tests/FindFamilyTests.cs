/*
 * Tests the find-family business object against the test database. It adds two notices for one
 * random creator and reads them by creator, by id and by raw condition. It then updates one
 * notice, sets its check, intro and music flags and counter, and hides the other. Hiding only
 * marks a row as deleted, while DeleteFamilyInfo removes it and reports 0 on a repeat.
 */
using System.Data;
using BrabeNix.Bll;
using BrabeNix.Model;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>寻亲信息（job 18）</summary>
    public class FindFamilyTests : DbTest
    {
        [Fact]
        public void FindFamily_AddSearchUpdateFlagsHideDelete()
        {
            FindFamilyBLL b = FindFamily_Bll.CreatNew;
            // The creator id is random in 180000..279999, so notices from earlier runs do not add
            // to the counts.
            int user = 180000 + new System.Random().Next(100000);
            Assert.Equal(1, b.AddFamilyInfo(new FindFamilyModel { Title = "寻找失散的哥哥", PreName = "周", PostfixName = "建国", Age = 60, Work = "教师", Qq = "12345", LostPerInfo = "1960年走失", CreateId = user }));
            Assert.Equal(1, b.AddFamilyInfo(new FindFamilyModel { Title = "寻找姑姑", PreName = "吴", CreateId = user, TempleId = 5 }));

            DataTable mine = b.SearchUserCreateFamilyInfo("Id,Title", user, 0);
            Assert.Equal(2, mine.Rows.Count);
            // The last argument selects rows by flag state. At first 0 returns both notices and 1
            // returns none. After id1's flags are set and id2 is hidden, 1 returns only id1 and 0
            // returns nothing.
            Assert.Empty(b.SearchUserCreateFamilyInfo("Id", user, 1).Rows);
            int id1 = b.GetList("CreateId=" + user + " and Title='寻找失散的哥哥'")[0].Id;
            int id2 = b.GetList("CreateId=" + user + " and Title='寻找姑姑'")[0].Id;

            FindFamilyModel md = b.GetModel(b.SearchFamilyInfoById("*", id1).Rows[0]);
            // Six fields are joined into one string, so a single assert checks the whole mapping
            // done by GetModel(DataRow).
            Assert.Equal("周,建国,60,教师,12345,1960年走失", string.Join(",", md.PreName, md.PostfixName, md.Age, md.Work, md.Qq, md.LostPerInfo));
            Assert.Empty(b.SearchFamilyInfoById("*", 99999999).Rows);
            md.Title = "寻找失散的哥哥（更新）";
            Assert.Equal(1, b.UpdateFamilyInfo(md));
            Assert.Equal("寻找失散的哥哥（更新）", b.SearchFamilyInfoById("Title", id1).Rows[0]["Title"]);

            Assert.Equal(1, b.SetCheck(id1, 1));
            Assert.Equal(1, b.SetIntro(id1, 1));
            Assert.Equal(1, b.SetMusic(id1, 6));
            // The raw SET expression adds to the stored counter, which starts at 0 and so ends at
            // 2.
            b.filterUpdate("AcceeCount=AcceeCount+2", "Id=" + id1);
            md = b.GetModel(b.SearchFamilyInfoById("*", id1).Rows[0]);
            Assert.Equal("1,1,6,2", string.Join(",", md.IsCheck, md.IsIntro, md.MusicId, md.AcceeCount));
            Assert.Single(b.SearchUserCreateFamilyInfo("Id", user, 1).Rows);
            Assert.Equal(0, b.GetList("Id=" + id2)[0].IsCheck);

            // Hiding sets IsDel to 1 but keeps the row, so GetList still finds it.
            Assert.Equal(1, b.HiddenFamilyInfo(id2));
            Assert.Empty(b.SearchUserCreateFamilyInfo("Id", user, 0).Rows);
            Assert.Equal(1, b.GetList("Id=" + id2)[0].IsDel);
            Assert.Equal(1, b.DeleteFamilyInfo(id1));
            Assert.Equal(0, b.DeleteFamilyInfo(id1));
            // Only id2 remains: it was hidden, not removed, while id1 was deleted outright.
            Assert.Single(b.GetList("CreateId=" + user));
        }
    }
}
