/*
 * Checks template (skin) records for one channel and the radio-button picker HTML built from them.
 * A random Types value groups the three templates this test adds, so lists filtered by channel and
 * Types see only them. The picker methods enable or disable each template by comparing its point
 * cost with the user's points, and Radio pulls out one template's input line for inspection.
 */
using System;
using System.Data;
using System.Linq;
using BrabeNix.Bll;
using BrabeNix.Enumerations;
using BrabeNix.Model;
using Xunit;

namespace BrabeNix.Tests
{
    /// <summary>模板（皮肤）管理与选择列表（job 29）</summary>
    public class TempleTests : DbTest
    {
        const Channel_Enum.Channel_Type Ch = Channel_Enum.Channel_Type.enum_Clan;

        /// <summary>列表中某模板的单选框那一行</summary>
        static string Radio(string html, int id)
        {
            // Single throws unless exactly one line holds that template's radio input, so each
            // template must render its radio on a single line.
            return html.Split('\n').Single(l => l.Contains("name=\"templateId\"") && l.Contains("value=\"" + id + "\""));
        }

        [Fact]
        public void Temples_RecordsListsAndPickerHtml()
        {
            Temple t = TempleBll.CreateNew;
            // Types falls in 29000..128999 and is unlikely to match rows from other runs.
            int types = 29000 + new Random().Next(100000);
            string msg;
            Assert.Equal(1, t.Add(new Temple_Model { TempleName = "贵", TemplePath = "gui", Thumbimg = "skin/gui.jpg", Point = 100, ChannelID = (int)Ch, Types = types }, out msg));
            Assert.Equal(1, t.Add(new Temple_Model { TempleName = "免费", TemplePath = "free", Thumbimg = "skin/free.jpg", Point = 0, ChannelID = (int)Ch, Types = types }, out msg));
            Assert.Equal(1, t.Add(new Temple_Model { TempleName = "中", TemplePath = "mid", Thumbimg = "skin/mid.jpg", Point = 30, ChannelID = (int)Ch, Types = types }, out msg));
            // Add sets msg to 添加成功 on success.
            Assert.Equal("添加成功", msg);

            DataTable dt = t.GetDataTable(Ch, types);
            // The list is ordered by point cost ascending: 0, 30, 100.
            Assert.Equal("免费,中,贵", string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r["TempleName"])));
            int free = (int)dt.Rows[0]["Id"], mid = (int)dt.Rows[1]["Id"], dear = (int)dt.Rows[2]["Id"];
            Temple_Model md = t.GetModel(mid);
            Assert.Equal("mid,30," + types, md.TemplePath + "," + md.Point + "," + md.Types);
            // A missing id gives a model with Id 0.
            Assert.Equal(0, t.GetModel(99999999).Id);
            md.TempleName = "中档";
            Assert.Equal(1, t.Update(md, out msg));
            Assert.Equal("中档", t.GetModel(mid).TempleName);

            // TemplePointStr renders the cost text, or 免费 when the cost is 0.
            Assert.Contains("(所需点数:30点)", t.TemplePointStr(30));
            Assert.Contains("免费", t.TemplePointStr(0));

            // 点数 50，建馆需 10：免费和 30 点的可选（第一个选中），100 点的不可选
            int count;
            string html = t.TemplateList(Ch, types, 50, 10, out count);
            // count reports the number of templates listed.
            Assert.Equal(3, count);
            Assert.Contains("src=\"../skin/free.jpg\"", html);
            Assert.Contains("checked", Radio(html, free));
            Assert.DoesNotContain("disabled", Radio(html, mid));
            Assert.Contains("disabled", Radio(html, dear));
            // The hidden field carries the point cost of the preselected template, 0 for the free
            // one.
            Assert.Contains("id=\"hldTemplePoint\" value=\"0\"", html);
            // With 39 points, the 30-point template plus the 10 for the hall needs 40, so it is
            // disabled.
            Assert.Contains("disabled", Radio(t.TemplateList(Ch, types, 39, 10), mid));
            // A Types value with no templates yields the 暂无任何模板 message.
            Assert.Contains("暂无任何模板", t.TemplateList(Ch, types + 1, 50, 10));

            // 编辑：当前模板即使点数不够也选中，其余按点数
            html = t.EditTemplateList(Ch, types, 20, dear);
            Assert.Contains("checked", Radio(html, dear));
            // With 20 points, the 30-point template is disabled and the free one stays enabled.
            Assert.Contains("disabled", Radio(html, mid));
            Assert.DoesNotContain("disabled", Radio(html, free));

            // An empty where clause is refused with -1.
            Assert.Equal(-1, t.delete(""));
            Assert.Equal(1, t.delete("Id=" + free));
            Assert.Equal(2, t.GetDataTable(Ch, types).Rows.Count);
            // GetTable reads any table by name with a where clause.
            Assert.Single(t.GetTable("Temple", "Id=" + mid).Rows);
        }
    }
}
