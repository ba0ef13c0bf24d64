/*
 * Adds two comments under a unique topic and checks that GetDataTable filters by raw condition: by
 * topic alone, by topic plus type, and with no condition at all.
 */
using System;
using BrabeNix.Bll;
using BrabeNix.Model;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>频道评论（job 36）</summary>
    public class LeaveInfoTests : DbTest
    {
        [Fact]
        public void Comments_AddAndList()
        {
            // A GUID fragment keeps the topic unique, so counts are not affected by comments from
            // other runs.
            string topic = "缅怀" + Guid.NewGuid().ToString("N").Substring(0, 8);
            LeaveInfoBLL b = LeaveInfo_BLL.CreateNew;
            Assert.Equal(1, b.Add(new LeaveInfo { LeaveName = "张三", Topic = topic, Email = "", LinkPic = "", LeaveContent = "永远怀念", LeaveTime = DateTime.Now, Types = 1, ChannelID = 5 }));
            Assert.Equal(1, b.Add(new LeaveInfo { LeaveName = "李四", Topic = topic, Email = "", LinkPic = "", LeaveContent = "一路走好", LeaveTime = DateTime.Now, Types = 2, ChannelID = 5 }));

            Assert.Equal(2, b.GetDataTable("Topic='" + topic + "'").Rows.Count);
            // Types=2 narrows the result to the second comment only.
            var one = b.GetDataTable("Topic='" + topic + "' and Types=2");
            Assert.Equal("一路走好", one.Rows[0]["LeaveContent"]);
            Assert.Single(one.Rows);
            Assert.True(b.GetDataTable("").Rows.Count >= 2);   // 空条件：不加 where
        }
    }
}
