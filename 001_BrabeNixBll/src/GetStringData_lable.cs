using System.Data;
using System.Text;
using System.Text.RegularExpressions;

namespace BrabeNix.Bll
{
    /// <summary>
    /// 数据标签：用记录的数据替换皮肤中的 [$字段名$] 标签
    /// </summary>
    public class GetStringData_lable
    {
        /// <summary>
        /// Matches a label such as [$Name$]; the name is a single word, so labels with other
        /// characters (such as [$ScriptMemory(10,true,200)$] or [$?姓族谱$]) never match.
        /// </summary>
        private static Regex DataRx = new Regex(@"(\[\$(?<lable>(\w+))\$\])", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// 根据数据集替换模板中的数据标签
        /// </summary>
        /// <param name="template">模板内容</param>
        /// <param name="data">当前记录的数据集（只使用第一行）</param>
        /// <returns>替换后的内容</returns>
        public string GetResultStr(StringBuilder template, DataTable data)
        {
            // Each label whose name is a column of the first row (column names are matched
            // without regard to case) is replaced by that column's value; a null value gives an
            // empty string. Labels that are not columns are left as they are for the other label
            // classes. Site labels ([$WebName$] etc.) are filled first by System_Lable.GetSysInfo;
            // with no rows only those are replaced.
            string Context = System_Lable.GetSysInfo(template == null ? "" : template.ToString());
            if (data == null || data.Rows.Count == 0)
            {
                return Context;
            }
            DataRow row = data.Rows[0];
            return DataRx.Replace(Context, delegate(Match m)
            {
                string name = m.Groups["lable"].Value;
                if (data.Columns.Contains(name))
                {
                    return row[name].ToString();
                }
                return m.Value;
            });
        }
    }
}
