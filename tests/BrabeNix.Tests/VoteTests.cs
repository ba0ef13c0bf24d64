/*
 * Adds three polls under a random title prefix, reads one back from a row and by id, updates its
 * title and a tally, then removes it with Del and the other two with delAll.
 */
using System;
using System.Data;
using BrabeNix.Bll;
using BrabeNix.Model;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>网站投票（job 33）</summary>
    public class VoteTests : DbTest
    {
        static Vote_Model NewVote(string title, int type)
        {
            // Only the first two choices are filled; the remaining six are empty strings.
            return new Vote_Model { Title = title, Select1 = "鲜花", Select2 = "蜡烛", Select3 = "", Select4 = "", Select5 = "", Select6 = "", Select7 = "", Select8 = "", IsNew = 1, VoteType = type, Addtime = DateTime.Now };
        }

        [Fact]
        public void Polls_AddReadUpdateDelete()
        {
            string tag = "祭品投票" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Vote v = Vote_Bll.CreateNew;
            Assert.Equal(1, v.Add(NewVote(tag + "甲", 1)));
            Assert.Equal(1, v.Add(NewVote(tag + "乙", 0)));
            Assert.Equal(1, v.Add(NewVote(tag + "丙", 0)));
            Assert.Equal(-1, v.Add(null));

            // As elsewhere, the filter is an " and" tail appended to an internal where clause.
            DataTable dt = v.GetDataTable(" and Title like '" + tag + "%' order by id");
            Assert.Equal(3, dt.Rows.Count);
            Vote_Model m = v.GetModel(dt.Rows[0]);
            Assert.Equal(tag + "甲", m.Title);
            Assert.Equal(1, m.VoteType);

            m.SumNum2 = 5; m.Title = tag + "甲改";
            // Update writes SumNum2 along with the title, while VoteType and the choices keep
            // their values.
            Assert.Equal(1, v.Update(m));
            Vote_Model back = v.GetModel(m.Id);
            Assert.Equal(new object[] { tag + "甲改", "蜡烛", 5, 1 }, new object[] { back.Title, back.Select2, back.SumNum2, back.VoteType });
            // The other poll's tally stays 0.
            Assert.Equal(0, v.GetModel((int)dt.Rows[1]["id"]).SumNum2);

            Assert.Equal(1, v.Del(m.Id));
            // Del(0) returns -1.
            Assert.Equal(-1, v.Del(0));
            // delAll takes a comma-separated id list with a trailing comma and returns 1 for the
            // batch.
            Assert.Equal(1, v.delAll(dt.Rows[1]["id"] + "," + dt.Rows[2]["id"] + ","));
            Assert.Empty(v.GetDataTable(" and Title like '" + tag + "%'").Rows);
        }
    }
}
