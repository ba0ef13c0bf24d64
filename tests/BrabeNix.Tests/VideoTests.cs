/*
 * Adds two videos under a random title prefix, checks the stored fields and the defaults, then
 * updates the second video and confirms the first is unchanged.
 */
using System;
using System.Data;
using BrabeNix.Bll;
using BrabeNix.Model;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>视频（job 28）</summary>
    public class VideoTests : DbTest
    {
        [Fact]
        public void Videos_AddListUpdate()
        {
            // The GUID suffix keeps the title prefix unique, so the like filters match only these
            // two videos.
            string tag = "祭奠视频" + Guid.NewGuid().ToString("N").Substring(0, 8);
            VideoBLL v = Video_BLL.CreateNew;
            foreach (string t in new[] { "一", "二" })
                Assert.Equal(1, v.Add(new VideoModel { Title = tag + t, Pic = "v.jpg", Address1 = "http://v.example.cn/" + t, Address2 = "", Address3 = "", Address4 = "", Address5 = "", VideoType = "flv", Description = "纪念" + t }));

            DataTable dt = v.GetDataTable("Title like '" + tag + "%' order by id");
            Assert.Equal(2, dt.Rows.Count);
            // VideoType and Description are stored as given, while Hot and IsCheck default to 0.
            Assert.Equal(new object[] { "flv", "纪念一", 0, 0 }, new object[] { dt.Rows[0]["VideoType"], dt.Rows[0]["Description"], dt.Rows[0]["Hot"], dt.Rows[0]["IsCheck"] });
            // AddTime is set at insert, so it must lie within five minutes of now.
            Assert.True((DateTime.Now - (DateTime)dt.Rows[0]["AddTime"]).TotalMinutes < 5);

            // The model is built fresh with only the row's id, so Update replaces every column
            // listed.
            var m = new VideoModel { Id = (int)dt.Rows[1]["id"], Title = tag + "二改", Pic = "w.jpg", Address1 = "http://v.example.cn/new", Address2 = "", Address3 = "", Address4 = "", Address5 = "", VideoType = "mp4", Description = "纪念" };
            Assert.Equal(1, v.Update(m));
            dt = v.GetDataTable("Title like '" + tag + "%' order by id");
            Assert.Equal(new object[] { tag + "二改", "http://v.example.cn/new", "mp4" }, new object[] { dt.Rows[1]["Title"], dt.Rows[1]["Address1"], dt.Rows[1]["VideoType"] });
            // The first video keeps its original title.
            Assert.Equal(tag + "一", dt.Rows[0]["Title"]);
        }
    }
}
