/*
 * Checks the love-wall messages against the database. Two messages are posted under a unique tag,
 * and the total count must rise by two. The paged search reader must then return them newest first
 * and honour page size and page index. It must also return a single count row, match a search term
 * containing an apostrophe, and return nothing for a term that matches no message.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using BrabeNix.Bll;
using BrabeNix.Model;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>爱情宣言墙（job 37）</summary>
    public class LoveWallTests : DbTest
    {
        /// <summary>
        /// Drains the reader from getGetLoveWallMsg into strings. With isCount 1 it takes the first
        /// column of each row, the count; otherwise it takes the Content column. The using block
        /// closes the reader before the list is returned.
        /// </summary>
        static List<string> Read(string search, int pageIndex, int pageSize, int isCount)
        {
            var r = new List<string>();
            using (SqlDataReader d = new LoveWallBLL().getGetLoveWallMsg(search, pageIndex, pageSize, isCount))
                while (d.Read()) r.Add(isCount == 1 ? d[0].ToString() : (string)d["Content"]);
            return r;
        }

        [Fact]
        public void LoveWall_PostCountAndPageWithSearch()
        {
            string tag = "宣言" + Guid.NewGuid().ToString("N").Substring(0, 8);
            LoveWallBLL b = new LoveWallBLL();
            int before = b.GetLoveWallMsgNum();
            Assert.Equal(1, b.AddLoveWallMsg(new LoveWall_Model { PDate = DateTime.Now, Content = tag + " 执子之手", Author = "阿明", BgColor = 1, BgImg = 2 }));
            Assert.Equal(1, b.AddLoveWallMsg(new LoveWall_Model { PDate = DateTime.Now, Content = tag + " O'Neil 与子偕老", Author = "阿芳", BgColor = 3, BgImg = 4 }));
            Assert.Equal(before + 2, b.GetLoveWallMsgNum());

            Assert.Equal(new[] { tag + " O'Neil 与子偕老", tag + " 执子之手" }, Read(tag, 1, 10, 0));   // 按 Id 倒序
            Assert.Equal(new[] { tag + " 执子之手" }, Read(tag, 2, 1, 0));
            Assert.Equal(new[] { "2" }, Read(tag, 1, 10, 1));
            Assert.Equal(new[] { tag + " O'Neil 与子偕老" }, Read(tag + " O'Neil", 1, 10, 0));   // 带引号的搜索词
            Assert.Empty(Read(tag + "无此宣言", 1, 10, 0));
        }
    }
}
