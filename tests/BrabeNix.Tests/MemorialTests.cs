/*
 * Runs memorial halls through their lifecycle against the database. Two halls get fresh nine-digit
 * numbers, are added and looked up by number, and the second must receive the higher id. The first
 * is renamed, its flag columns, music, index-top window and password are set and read back as raw
 * columns, and an update of a missing id is checked. Finally one hall is soft-deleted through
 * UserDel, and the other is removed outright so its number becomes free again.
 */
using System;
using System.Collections;
using System.Data;
using BrabeNix.Bll;
using BrabeNix.Model;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>纪念馆记录与标志（job 10）</summary>
    public class MemorialTests : DbTest
    {
        /// <summary>
        /// Builds the ten digit strings, draws nine of them through RndNum, and retries until
        /// NumberIsBeing reports the number unused, so the adds cannot clash with an existing hall.
        /// The regex then confirms exactly nine digits.
        /// </summary>
        static string NewNumber(Memorial m)
        {
            ArrayList digits = new ArrayList();
            for (int i = 0; i < 10; i++) digits.Add(i.ToString());
            string num;
            do { num = m.RndNum(digits, 9); } while (m.NumberIsBeing(num));
            Assert.Matches("^[0-9]{9}$", num);
            return num;
        }

        [Fact]
        public void MemorialHalls_AddUpdateFlagsAndDelete()
        {
            Memorial m = Memorial_Bll.CreateNew;
            string n1 = NewNumber(m), n2 = NewNumber(m), msg;
            int id1 = m.Add(new memorial_model { NumId = n1, Names = "张公纪念馆", CreateId = 7001, Addtime = DateTime.Now }, out msg);
            Assert.Equal("添加成功！", msg);
            int id2 = m.Add(new memorial_model { NumId = n2, Names = "李母纪念馆", CreateId = 7001, TempleId = 3, Addtime = DateTime.Now }, out msg);
            Assert.True(id1 > 0 && id2 > id1);
            Assert.True(m.NumberIsBeing(n1));   // 已被占用的馆号
            Assert.Equal(id2, m.GetModel(" where Numid='" + n2 + "'").Id);

            memorial_model md = m.GetModel(id1);
            Assert.Equal("张公纪念馆", md.Names);
            md.Names = "张公纪念馆（修）";
            Assert.Equal(1, m.Update(md, out msg));
            Assert.Equal("张公纪念馆（修）", m.GetModel(id1).Names);
            // Updating an id that does not exist reports zero rows and sets the failure message
            // rather than throwing.
            Assert.Equal(0, m.Update(new memorial_model { Id = 99999999, Addtime = DateTime.Now }, out msg));
            Assert.Equal("修改失败!", msg);

            Assert.Equal(1, m.SetIntro(id1, 1));
            Assert.Equal(1, m.SetCheck(id1, 1));
            Assert.Equal(1, m.SetOnlineSign(id1, 1));
            Assert.Equal(1, m.SetMusic(id1, 12));
            md = m.GetModel(id1);
            md.IsIndexTop = 1; md.IndexTop_Begintime = new DateTime(2026, 1, 2); md.IndexTop_Endtime = new DateTime(2026, 3, 4);
            Assert.Equal(1, m.IndexOnTop(md));
            md.IsEncrypt = 1; md.GetPwd = "pw123";
            Assert.Equal(1, m.MemorialPwd_Set(md));
            DataRow row = m.GetDataTable(" where id=" + id1).Rows[0];
            Assert.Equal("1,1,1,12,1,1,pw123", string.Join(",", row["IsCommend"], row["IsCheck"], row["IsOnlineSign"], row["MusicId"], row["IsIndexTop"], row["IsEncrypt"], row["GetPwd"]));
            md = m.GetModel(id1);
            Assert.Equal(new DateTime(2026, 3, 4), md.IndexTop_Endtime);
            Assert.Equal(0, m.GetModel(id2).IsCommend);

            // An empty condition is refused with -1. UserDel with a condition only sets IsDel to 1
            // and keeps the row readable. Del removes the row, so GetModel then returns an empty
            // model with Id 0 and NumberIsBeing reports the number free.
            Assert.Equal(-1, m.UserDel(""));
            Assert.Equal(1, m.UserDel(" where id=" + id1));
            Assert.Equal(1, m.GetModel(id1).IsDel);
            Assert.Equal(1, m.Del(" where id=" + id2));
            Assert.Equal(0, m.GetModel(id2).Id);
            Assert.False(m.NumberIsBeing(n2));
        }
    }
}
