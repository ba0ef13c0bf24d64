/*
 * Manages site templates. Create, read, update and delete of template rows go through an ITemple
 * data object, while the rest of the class builds HTML from those rows and writes files.
 * TemplateList and EditTemplateList query rows by channel and type through the filter-building
 * GetDataTable overload, then emit radio buttons plus a hidden point field that an inline
 * checkChange script updates. TempleCreate looks up a page-generator class by name from
 * configuration and invokes its CurrTempleContent method. WriteHtml reads an HTML file and injects
 * content into its head, and CreateHtmlFile writes a string back to disk as UTF-8.
 */
using System;
using System.Text;
using BrabeNix.IDAL;
using BrabeNix.DALFactory;
using BrabeNix.Model;
using System.Data;
using System.IO;
using BrabeNix.Common;
using BrabeNix.Enumerations;
using System.Reflection;
using BrabeNix.Config;
using System.Text.RegularExpressions;

namespace BrabeNix.Bll
{
    public class Temple
    {
        /// <summary>
        /// Obtained once for each Temple instance from Conn.CreateTemple; every data method below
        /// goes through it.
        /// </summary>
        private ITemple TempleDAl = Conn.CreateTemple();
        /// <summary>
        /// 添加模板数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(Temple_Model model, out string Msg)
        {
            // Msg is set before the null check so the out parameter is always assigned. A null
            // model returns -2 with this message, whereas Update returns -1 for null.
            Msg = "参数不能为空！";
            if (model == null)
                return -2;

            int reVal = TempleDAl.Add(model);
            // The data layer's value is returned as is. Only a positive value is reported as
            // success, so 0 and negative values both get the failure message.
            if (reVal > 0)
            {
                Msg = "添加成功";
            }
            else
            {
                Msg = "添加失败!";
            }
            return reVal;
        }
        /// <summary>
        /// 删除模板数据
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public int delete(string filter)
        {
            // An empty filter returns -1 without touching the data layer. A null filter is not
            // equal to "" and is passed on.
            if (filter == "")
                return -1;
            else
                return TempleDAl.delete(filter);
        }
        /// <summary>
        /// 获取模板数据列表
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string filter)
        {
            return TempleDAl.GetDataTable(filter);
        }
        /// <summary>
        /// 把模板行数据转化为实体对象
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public Temple_Model GetModel(DataRow dr)
        {
            return TempleDAl.GetModel(dr);
        }
        /// <summary>
        /// 根据模板ID,获取模板实体对象
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Temple_Model GetModel(int id)
        {
            // Returns this blank model, not null, when no row has the id; if several rows match,
            // the last one wins.
            Temple_Model model = new Temple_Model();
            DataTable dt = GetDataTable(" id="+id);
            foreach (DataRow dr in dt.Rows)
            {
                model = GetModel(dr);
            }
            return model;
        }
        /// <summary>
        /// 更新模板数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="Msg"></param>
        /// <returns></returns>
        public int Update(Temple_Model model, out string Msg)
        {
            int reVal = 0;
            Msg = "参数不能为空";

            if (model == null)
                return -1;

            reVal = TempleDAl.Update(model);
            // Zero counts as failure here, as it does in Add, so Msg reports success only for
            // positive results.
            if (reVal <= 0)
            {
                Msg = "更新失败";
            }
            else
            {
                Msg = "更新成功";
            }
            return reVal;
        }
        /// <summary>
        /// 按频道ID、模板类别获取列表
        /// </summary>
        /// <param name="channel_enum"></param>
        /// <param name="Types"></param>
        /// <returns></returns>
        public DataTable GetDataTable(Channel_Enum.Channel_Type channel_enum, int Types)
        {
            // Worked example: a channel whose enum value is 2, with Types 3, gives " ChannelID=2
            // and Types=3 order by point asc". A Types value of 0 or less drops the type condition
            // and lists the whole channel.
            string filter = " ChannelID=" + ((int)channel_enum).ToString();
            if (Types > 0)
            {
                filter += " and Types=" + Types.ToString();
            }
            // The ordering clause is appended last, so any further condition must be added before
            // this line.
            filter += " order by point asc";

            return GetDataTable(filter);
        }
        /// <summary>
        /// 格式的模板索取点数字段
        /// </summary>
        /// <param name="pointnum"></param>
        /// <returns></returns>
        public string TemplePointStr(object pointnum)
        {
            string reVal = "";
            // A null pointnum throws on ToString. Any value that isNumber_decimal scores above
            // zero shows the point count; everything else shows the free label.
            if (StringHelper.isNumber_decimal(pointnum.ToString()) > 0)
            {
                reVal = "<span style='color:#666666'>(所需点数:" + pointnum.ToString() + "点)</span>";
            }
            else
            {
                reVal = "<span style='color:#666666'>免费</span>";
            }
            return reVal;
        }


        /// <summary>
        /// 创建静态HTML页面
        /// </summary>
        /// <param name="TemplePath">模板路径</param>
        /// <param name="pagename">静态页名称</param>
        /// <param name="channel_str">频道类型</param>
        /// <param name="IsCreate">是否强制创建</param>
        /// <returns></returns>
        public bool TempleCreate(string TemplePath, string pagename, Channel_Enum.Channel_Type channel_str, bool IsCreate)
        {
            bool reVal = false;

            // Without the force flag, a page is built only when TemplePath does not yet exist.
            // Passing true rebuilds it regardless.
            if(!IsCreate)
                IsCreate = File.Exists(TemplePath) ? false : true;

            try
            {
                if (IsCreate)
                {
                    //判断页面名称是否为空
                    string[] pgname = StringHelper.SplitString(pagename, ".");
                    // A name such as "index.html" splits into two parts, and pgname[0], "index",
                    // is what the generator receives. A name without a dot is skipped and false is
                    // returned.
                    if (pgname.Length >= 2)
                    {
                        // The channel enum's name is the configuration key. An empty value means
                        // no generator class is set for the channel, so nothing is created.
                        if (StringHelper.ReadConfig(channel_str.ToString()) != "")
                        {
                            SiteConfigInfo config = new SiteConfigInfo();
                            config = System_Lable.SystemGetCache;
                            //读取分频道XML配置文件中的类名，通过反射机制获取类的对象实例
                            Type type = Type.GetType(StringHelper.ReadConfig(channel_str.ToString()));
                            // If the configured name does not resolve, Type.GetType returns null
                            // and this line throws, which the catch turns into false. The target
                            // class needs a public parameterless constructor and a public
                            // CurrTempleContent that takes these four arguments in this order.
                            MethodInfo CreateHtml = type.GetMethod("CurrTempleContent");

                            CreateHtml.Invoke(Activator.CreateInstance(type), new object[] { pgname[0], channel_str, config, TemplePath });

                            // true means only that the invocation returned without throwing; what
                            // gets written is up to the invoked method.
                            reVal = true;
                        }
                    }
                }
            }
            catch
            {
                reVal = false;
            }
            return reVal;
        }

        /// <summary>
        /// Convenience overload that never forces creation, so an existing file at TemplePath is
        /// left alone and false comes back.
        /// </summary>
        public bool TempleCreate(string TemplePath, string pagename, Channel_Enum.Channel_Type channel_str)
        {
            return TempleCreate(TemplePath, pagename, channel_str, false);
        }

        /// <summary>
        /// 读取HTML返回字符串构成器对象
        /// </summary>
        /// <param name="PathUrl">HTML路径</param>
        /// <param name="HeadAddContent">附加的标题内容</param>
        /// <returns></returns>
        public StringBuilder WriteHtml(string PathUrl, string HeadAddContent)
        {
            StringBuilder stb = new StringBuilder();
            try
            {
                // AppendLine puts the platform newline after every line, so the copy ends with a
                // newline even if the file did not.
                StreamReader sr = new StreamReader(PathUrl);
                String line;
                while ((line = sr.ReadLine()) != null)
                {
                    stb.AppendLine(line);
                }
                sr.Close();

                //正则表达式获取head标签并替换
                Regex reg = new Regex(@"(\<head\>(?<lable>.*?)\<\/head\>)", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
                // Matches are taken from a snapshot string and then replaced in stb, and Replace
                // changes every occurrence of the matched text. Example:
                // <HEAD><title>A</title></HEAD> with HeadAddContent <meta x> becomes <head>, a
                // CRLF, <meta x><title>A</title>, a CRLF, </head>, so the added content lands
                // before the existing head content.
                MatchCollection mtc = reg.Matches(stb.ToString());
                foreach (Match m in mtc)
                {
                    stb.Replace(m.Value.ToString(), "<head>\r\n" + HeadAddContent + m.Groups["lable"].ToString() + "\r\n</head>");
                }

                StringBuilder stbAnd = new StringBuilder();
                stbAnd.Append(stb);
                return stbAnd;

            }
            catch
            {
                //读取失败时抛出，不返回空白或半截的页面
                throw;
            }
        }

        /// <summary>
        /// Passes an empty HeadAddContent, yet the head block is still rewritten: the tag becomes
        /// lowercase and gains line breaks, though no content is added.
        /// </summary>
        public StringBuilder WriteHtml(string PathUrl)
        {
            return WriteHtml(PathUrl, "");
        }
        /// <summary>
        /// 将字符串、字符串构成器输出为HTML页面
        /// </summary>
        /// <param name="stb"></param>
        /// <param name="CreatePath"></param>
        /// <returns></returns>
        public bool CreateHtmlFile(String stb, string CreatePath)
        {
            bool reVal = false;

            try
            {
                FileInfo file = new FileInfo(CreatePath);
                // Opening a read-only file for writing would fail, so the flag is cleared first.
                if (file.Exists)
                {
                    if (file.IsReadOnly)
                    {
                        file.IsReadOnly = false;
                    }
                }

                // FileMode.Create overwrites any existing file by truncating it, and Encoding.UTF8
                // writes a byte-order mark at the start.
                FileStream FStr = new FileStream(CreatePath, FileMode.Create, FileAccess.ReadWrite);
                StreamWriter f = new StreamWriter(FStr, Encoding.UTF8);
                f.Write(stb.ToString());
                f.Flush();
                FStr.Flush();
                f.Close();
                FStr.Close();
                reVal = true;
            }
            catch
            {
                // Any I/O failure becomes false, and the caller gets no exception or reason.
                reVal = false;
            }
            return reVal;
        }

        public bool CreateHtmlFile(StringBuilder stbAnd, string CreatePath)
        {
            return CreateHtmlFile(stbAnd.ToString(), CreatePath);
        }

        /// <summary>
        /// 根据表名称读取列表
        /// </summary>
        /// <param name="TbName"></param>
        /// <returns></returns>
        public DataTable GetTableColumn(string TbName)
        {
            return TempleDAl.GetTableColumn(TbName);
        }

        /// <summary>
        /// Calls the same data-layer method as GetTableColumn, with a filter added.
        /// </summary>
        public DataTable GetTable(string TbName, string filter)
        {
            return TempleDAl.GetTableColumn(TbName, filter);
        }

        /// <summary>
        /// 模板生成处理(使用点数创建网站模板处理显示)(用于创建模板页面复选框显示)
        /// </summary>
        /// <param name="ChannelType"></param>
        /// <param name="Types"></param>
        /// <param name="CurrentPoint"></param>
        /// <param name="CreateNeedPoint"></param>
        /// <param name="Recordcount"></param>
        /// <returns></returns>
        public string TemplateList(Channel_Enum.Channel_Type ChannelType, int Types, int CurrentPoint, int CreateNeedPoint, out int Recordcount)
        {
            StringBuilder sbhtml = new StringBuilder();

            // Uses the channel and type filter with point ordering. Recordcount is the row count
            // whether or not any row can be selected.
            DataTable dt = GetDataTable(ChannelType, Types);
            Recordcount = dt.Rows.Count;

            if (dt.Rows.Count > 0)
            {
                sbhtml.AppendLine("<script type=\"text/javascript\">");
                sbhtml.AppendLine("function checkChange(val)");
                sbhtml.AppendLine("{");
                sbhtml.AppendLine("var hldTemplePoint=document.getElementById(\"hldTemplePoint\");");
                sbhtml.AppendLine("hldTemplePoint.value=val;");
                sbhtml.AppendLine("}");
                sbhtml.AppendLine("</script>");

                // The {0} placeholder is filled by string.Format only when the first row can be
                // selected; otherwise the Replace after the loop puts 0 in it.
                string strHiddenPoint = "<input type=\"hidden\" name=\"hldTemplePoint\" id=\"hldTemplePoint\" value=\"{0}\" />";
                sbhtml.Append("<ul>");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    sbhtml.Append("<li>");
                    // Each row's required points are the creation cost plus the template's own
                    // Point. For example, CreateNeedPoint 10 and Point 5 need 15, so a user with
                    // 12 gets a disabled radio. The red label shows only the template's Point.
                    int pintnum = CreateNeedPoint;
                    DataRow dr = dt.Rows[i];
                    string thumbimgdesc = dr["Thumbimg"].ToString();
                    pintnum = pintnum + StringHelper.isNumber_int(dr["Point"]);
                    string points = StringHelper.isNumber_int(dr["Point"]) > 0 ? "点数:" + StringHelper.isNumber_int(dr["Point"]).ToString() : "免费";
                    int TempleId = StringHelper.isNumber_int(dr["Id"]);
                    string TempleName = dr["TempleName"].ToString();

                    sbhtml.AppendLine("<table border=\"0\">");
                    sbhtml.AppendLine("<tr>");
                    sbhtml.AppendLine("<td>");
                    sbhtml.AppendLine("<img style=\"width:100px;height:80px;\" src=\"../" + thumbimgdesc + "\" />");
                    sbhtml.AppendLine("</td>");
                    sbhtml.AppendLine("</tr>");
                    sbhtml.AppendLine("<tr>");
                    sbhtml.AppendLine("<td>");

                    // Only row 0 can be pre-checked, and only if it can be afforded. When row 0 is
                    // disabled, no radio starts checked and the hidden field ends up 0.
                    if (CurrentPoint < pintnum)
                    {
                        sbhtml.AppendLine("<input type=\"radio\" name=\"templateId\" onclick=\"checkChange(" + StringHelper.isNumber_decimal(dr["Point"].ToString()) + ");\"  disabled value=\"" + TempleId + "\">" + TempleName + "&nbsp;&nbsp;&nbsp;<span style=\"color:red;\">" + points + "</span>");
                    }
                    else
                    {
                        //第一个设为选中
                        if (i == 0)
                        {
                            sbhtml.AppendLine("<input type=\"radio\" name=\"templateId\" onclick=\"checkChange(" + StringHelper.isNumber_decimal(dr["Point"].ToString()) + ");\"  checked=\"true\" value=\"" + TempleId + "\">" + TempleName + "&nbsp;&nbsp;&nbsp;<span style=\"color:red;\">" + points + "</span>");
                            // Fills the hidden field with the first row's Point alone, without
                            // CreateNeedPoint. checkChange later overwrites it with the Point of
                            // whichever row is clicked.
                            strHiddenPoint = string.Format(strHiddenPoint, StringHelper.isNumber_decimal(dr["Point"].ToString()));
                        }
                        else
                        {                            
                            sbhtml.AppendLine("<input type=\"radio\" name=\"templateId\" onclick=\"checkChange(" + StringHelper.isNumber_decimal(dr["Point"].ToString()) + ");\"  value=\"" + TempleId + "\">" + TempleName + "&nbsp;&nbsp;&nbsp;<span style=\"color:red;\">" + points + "</span>");
                        }
                    }

                    sbhtml.AppendLine("</td>");
                    sbhtml.AppendLine("</tr>");
                    sbhtml.AppendLine("</table>");

                    sbhtml.AppendLine("</li>");
                }

                // Once Format has run, the string no longer contains {0}, so the Replace below
                // leaves the first row's value in place.
                sbhtml.AppendLine("</ul>");

                //没有可选的模板时点数为0
                sbhtml.AppendLine(strHiddenPoint.Replace("{0}", "0"));
            }
            else
            {
                // With no rows, the caller gets only this message, a Recordcount of 0 and no
                // hidden field.
                sbhtml.AppendLine("暂无任何模板，您无法创建");
            }
            return sbhtml.ToString();
        }

        public string TemplateList(Channel_Enum.Channel_Type ChannelType, int Types, int CurrentPoint, int CreateNeedPoint)
        {
            // Discards the count; the returned markup is the same.
            int RecordCount = 0;
            return TemplateList(ChannelType, Types, CurrentPoint, CreateNeedPoint, out RecordCount);
        }


        /// <summary>
        /// 编辑模板页面选择模板处理
        /// </summary>
        /// <param name="ChannelType"></param>
        /// <param name="Types"></param>
        /// <param name="Template_Id"></param>
        /// <returns></returns>
        public string EditTemplateList(Channel_Enum.Channel_Type ChannelType, int Types, int CurrentPoint ,int Template_Id)
        {
            StringBuilder sbhtml = new StringBuilder();
            DataTable dt = GetDataTable(ChannelType, Types);
            if (dt.Rows.Count > 0)
            {
                sbhtml.AppendLine("<script type=\"text/javascript\">");
                sbhtml.AppendLine("function checkChange(vals)");
                sbhtml.AppendLine("{");
                sbhtml.AppendLine("var hldTemplePoint=document.getElementById(\"hldTemplePoint\");");
                sbhtml.AppendLine("hldTemplePoint.value=vals;");
                sbhtml.AppendLine("}");
                sbhtml.AppendLine("</script>");

                // Unlike TemplateList, the hidden point field always starts at 0, even when the
                // current template is checked, and it changes only when a radio is clicked.
                sbhtml.AppendLine("<input type=\"hidden\" name=\"hldTemplePoint\" id=\"hldTemplePoint\" value=\"0\" />");
                sbhtml.Append("<ul>");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    sbhtml.Append("<li>");
                    int pintnum = 0;
                    DataRow dr = dt.Rows[i];
                    string thumbimgdesc = dr["Thumbimg"].ToString();
                    // Here the required points are the template's Point alone; no creation cost is
                    // added.
                    pintnum = pintnum + StringHelper.isNumber_int(dr["Point"]);
                    string points = pintnum > 0 ? "点数:" + pintnum.ToString() : "免费";
                    int TempleId = StringHelper.isNumber_int(dr["Id"]);
                    string TempleName = dr["TempleName"].ToString();
                    sbhtml.AppendLine("<table border=\"0\"  >");
                    sbhtml.AppendLine("<tr>");
                    sbhtml.AppendLine("<td>");
                    sbhtml.AppendLine("<img style=\"width:100px;height:80px;\" src=\"../" + thumbimgdesc + "\" />");
                    sbhtml.AppendLine("</td>");
                    sbhtml.AppendLine("</tr>");
                    sbhtml.AppendLine("<tr>");
                    sbhtml.AppendLine("<td>");


                    //如果当前模板等于该站点的模板，那么此模板被选中
                    if (Template_Id == TempleId)
                    {
                        // The site's current template stays checked and enabled even when
                        // CurrentPoint is below its Point, for example Point 5 with CurrentPoint
                        // 3.
                        sbhtml.AppendLine("<input type=\"radio\" name=\"templateId\" onclick=\"checkChange(" + StringHelper.isNumber_decimal(dr["Point"].ToString()) + ");\"   checked=\"true\" value=\"" + TempleId + "\">" + TempleName + "&nbsp;&nbsp;&nbsp;<span style=\"color:red;\">" + points + "</span>");
                    }
                    else
                    {
                        if (CurrentPoint < pintnum)
                        {
                            // Templates the user cannot afford get no onclick at all here, so they
                            // never touch the hidden field.
                            sbhtml.AppendLine("<input type=\"radio\" name=\"templateId\" disabled value=\"" + TempleId + "\">" + TempleName + "&nbsp;&nbsp;&nbsp;<span style=\"color:red;\">" + points + "</span>");
                        }
                        else
                        {
                            sbhtml.AppendLine("<input type=\"radio\" name=\"templateId\" onclick=\"checkChange(" + StringHelper.isNumber_decimal(dr["Point"].ToString()) + ");\"  value=\"" + TempleId + "\">" + TempleName + "&nbsp;&nbsp;&nbsp;<span style=\"color:red;\">" + points + "</span>");
                        }
                    }
                    sbhtml.AppendLine("</td>");
                    sbhtml.AppendLine("</tr>");
                    sbhtml.AppendLine("</table>");
                    sbhtml.Append("</li>");
                }
                sbhtml.AppendLine("</ul>");
            }
            // With no rows, the result is an empty string rather than the message TemplateList
            // shows.
            return sbhtml.ToString();
        }
    }
}
