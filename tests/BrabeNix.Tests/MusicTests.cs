/*
 * Exercises the background-music library. A local and an external track are added and the external
 * one is renamed. Inside a simulated web request, the test checks how paths are resolved and how
 * the drop-down is filled and selected. Finally the local track is deleted twice, and the second
 * delete must affect nothing.
 */
using System.Data;
using System.Web.UI.WebControls;
using BrabeNix.Bll;
using BrabeNix.Model;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>背景音乐库与选择框（job 26）</summary>
    public class MusicTests : DbTest
    {
        const string Local = "测试音乐-本地-job26", Remote = "测试音乐-外链-job26";

        /// <summary>
        /// Looks up a track id by exact name, so each name must be unique in the table; Rows[0]
        /// throws when no row matches.
        /// </summary>
        static int IdOf(string name)
        {
            return (int)Music_Bll.CreateNew.GetDataTable("MusicName='" + name + "'").Rows[0]["id"];
        }

        [Fact]
        public void Music_AddUpdateDeleteAndPaths()
        {
            MusicBLL b = Music_Bll.CreateNew;
            Assert.Equal(1, b.AddMusic(new MusicModel { MusicName = Local, MusicPath = "music/a.mp3", MusicType = 0 }));
            Assert.Equal(1, b.AddMusic(new MusicModel { MusicName = "临时", MusicPath = "http://x/old.mp3", MusicType = 1 }));
            int local = IdOf(Local), remote = IdOf("临时");
            MusicModel md = b.GetModel(remote);
            md.MusicName = Remote; md.MusicPath = "http://music.example.com/b.mp3";
            Assert.Equal(1, b.UpdateMusic(md));
            Assert.Equal(Remote, b.GetModel(remote).MusicName);
            Assert.Equal(0, b.GetModel(99999999).Id);
            Assert.Equal(2, b.queryAllMusic().Select("id in (" + local + "," + remote + ")").Length);

            // 本地音乐加上 InstallDir（"/"），外链原样返回；id 不存在或为 0 时为空
            string r = WebHost.Instance.Run("http://127.0.0.1/music.aspx", () =>
            {
                // Runs inside the WebHost request. MusicPath prefixes local paths with the install
                // directory "/", returns external links unchanged, and gives an empty string for a
                // missing id or 0.
                MusicBLL m = Music_Bll.CreateNew;
                int l = IdOf(Local), o = IdOf(Remote);
                DropDownList ddl = new DropDownList();
                m.BindMusic(ddl);
                string s = m.MusicPath(l) + "|" + m.MusicPath(o) + "|" + m.MusicPath(99999999) + "|" + m.MusicPath(0)
                    + "|" + ddl.Items[0].Value + ddl.Items[0].Text + "|" + (ddl.Items.FindByValue(l.ToString()).Text == Local) + "|" + ddl.Items.Count;
                m.BindSelectedMusic(o, ddl);
                s += "|" + (ddl.SelectedValue == o.ToString()) + "|" + ddl.Items.Count;
                m.BindSelectedMusic(99999999, ddl);
                return s + "|" + ddl.SelectedValue;
            });
            // The drop-down holds one item per track plus the leading placeholder with value 0,
            // hence the +1. Selecting an unknown id leaves the selected value at 0.
            int count = b.queryAllMusic().Rows.Count + 1;
            Assert.Equal("/music/a.mp3|http://music.example.com/b.mp3|||0--请选择背景音乐--|True|" + count + "|True|" + count + "|0", r);

            Assert.Equal(1, b.DeleteMusic(local));
            Assert.Equal(0, b.DeleteMusic(local));
            Assert.Empty(b.GetDataTable("id=" + local).Rows);
        }
    }
}
