/*
 * Sends two messages to one receiver, reads them back in id order, marks the second as viewed with
 * a fixed time, and deletes the first by title. The second message was added with IsView 1, yet it
 * must read back with IsView 0 and a SendTime within five minutes of now. After the delete, only
 * the other title remains among rows with IsDel=0.
 */
using System;
using System.Data;
using BrabeNix.Bll;
using BrabeNix.Model;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>站内短消息（job 34）</summary>
    public class MessageTests : DbTest
    {
        [Fact]
        public void Messages_SendReadMarkViewedDelete()
        {
            // A random receiver id keeps these rows apart from others in the table, because every
            // query here filters on it.
            int to = new Random().Next(100000, 999999);
            MessageBLL b = Message_BLL.CreateNew;
            Assert.Equal(1, b.Add(new MessageModel { SenderId = 1, SenderIsMaster = 1, Title = "欢迎", Content = "欢迎建馆", ReciverId = to }));
            Assert.Equal(1, b.Add(new MessageModel { SenderId = 2, Title = "提醒", Content = "清明祭扫", ReciverId = to, IsView = 1 }));

            DataTable dt = b.GetDataTable("*", "ReciverId=" + to + " and IsDel=0 order by id");
            Assert.Equal(2, dt.Rows.Count);
            MessageModel m = b.GetModel(dt.Rows[1]);
            Assert.Equal(new object[] { "提醒", "清明祭扫", 2, 0 }, new object[] { m.Title, m.Content, m.SenderId, m.IsView });
            Assert.True((DateTime.Now - m.SendTime).TotalMinutes < 5);

            // 阅读后标记已读
            m.IsView = 1; m.ViewTime = new DateTime(2013, 4, 5, 10, 0, 0);
            Assert.Equal(1, b.Update(m));
            DataTable after = b.GetDataTable("id,IsView,ViewTime", "ReciverId=" + to + " order by id");
            Assert.Equal(1, (int)after.Rows[1]["IsView"]);
            Assert.Equal(m.ViewTime, (DateTime)after.Rows[1]["ViewTime"]);
            Assert.Equal(0, (int)after.Rows[0]["IsView"]);

            Assert.Equal(1, b.Delete("ReciverId=" + to + " and Title='欢迎'"));
            DataTable left = b.GetDataTable("Title", "ReciverId=" + to + " and IsDel=0");
            Assert.Equal("提醒", (string)left.Rows[0]["Title"]);
            Assert.Single(left.Rows);
        }
    }
}
