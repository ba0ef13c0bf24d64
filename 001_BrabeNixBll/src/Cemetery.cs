/*
 * Business layer for cemetery records, built on a factory-created data-access object. Add reports
 * its outcome through an out message chosen from the data layer's return code. GetDataTable
 * returns null for an empty filter instead of querying. CurrTempleContent renders a record's
 * static page: it finds the record by Numid, loads its template through TempleBll, and writes a
 * script header that also loads several page scripts. It then runs the data-label replacer over
 * the template text and saves it to htmlpath, returning false on any exception.
 */
using System;
using System.Web;
using System.Text;
using System.Data;

using BrabeNix.DALFactory;
using BrabeNix.Config;
using BrabeNix.Common;
using BrabeNix.IDAL;
using BrabeNix.Model;
using BrabeNix.Enumerations;
namespace BrabeNix.Bll
{
    /// <summary>
    /// 业务逻辑类Cemetery 的摘要说明。
    /// </summary>
    public class Cemetery
    {
        private readonly ICemetery CreateCemetery = BrabeNix.DALFactory.Conn.CreateCemetery();
        #region  成员方法

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(BrabeNix.Model.Cemetery_Model md,out string Msg)
        {
            // The message starts as the empty-argument text. It is overwritten only for a positive
            // result or for exactly -1. A null model returns -2, and any other code, such as 0 or
            // below -1, comes back with the empty-argument text still set.
            Msg = "参数不能为空";
            if(md==null)
                return -2;//添加出错
            int intMessage = 0;
            intMessage = CreateCemetery.Add(md);
            if (intMessage > 0)
            {
                Msg = "添加成功!";
            }
            else if(intMessage==-1)
            {
                Msg = "添加失败!";
            }
            return intMessage;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public BrabeNix.Model.Cemetery_Model GetModel(DataRow dr)
        {
            // Unlike the int overload, any exception from the mapping is swallowed and gives null,
            // so callers must check for null.
            BrabeNix.Model.Cemetery_Model model = new BrabeNix.Model.Cemetery_Model();
            try
            {
                model = CreateCemetery.GetModel(dr);
            }
            catch { model = null; }
            finally { }
            return model;
        }
        public BrabeNix.Model.Cemetery_Model GetModel(int id)
        {
            // The filter is never empty, so GetDataTable does query. If several rows match, the
            // last one wins; no row leaves the default model.
            DataTable dt = GetDataTable(" id=" + id);
            BrabeNix.Model.Cemetery_Model model = new BrabeNix.Model.Cemetery_Model();
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    model = CreateCemetery.GetModel(dr);
                }
            }
            return model;
        }
        
        public DataTable GetDataTable(string filter)
        {
            // A null or empty filter returns null without querying, so every caller must be ready
            // for a null table.
            if (string.IsNullOrEmpty(filter)) { return null; }
            return CreateCemetery.GetDataTable(filter);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int delete(string filter)
        {
            return CreateCemetery.delete(filter);
        }
        /// <summary>
        /// 修改当前墓碑的信息
        /// </summary>
        public Boolean CurrTempleContent(string NumStr, Channel_Enum.Channel_Type chel, SiteConfigInfo systemConfig, string htmlpath)
        {

            bool blasflag = false;//默认生成失败
            StringBuilder str = new StringBuilder();
            Cemetery_Model CheMoDal = new Cemetery_Model();
            try
            {
                // Single quotes are doubled so the code stays inside the SQL literal, and null
                // becomes an empty string. The non-empty filter means GetDataTable really queries.
                DataTable cheTable = GetDataTable(" Numid='" + (NumStr ?? "").Replace("'", "''") + "'");
                cheTable.TableName = "Cemetery";
                if (cheTable.Rows.Count > 0)//存在该墓碑时
                {
                    foreach (DataRow dr in cheTable.Rows)
                    {
                        // GetModel(DataRow) returns null on a mapping error. The TempleId read
                        // below then throws, and the outer catch makes the result false.
                        CheMoDal = GetModel(dr);
                        break;
                    }
                    // No template id, or a template lookup returning Id 0, means nothing is
                    // written and false is returned.
                    if (CheMoDal.TempleId > 0)
                    {
                        Temple_Model templeModel = Bll.TempleBll.CreateNew.GetModel(CheMoDal.TempleId);
                        if (templeModel.Id > 0)
                        {
                            #region 开始生成墓碑页
                            // Same path layout as the hall page: InstallDir, the TempleSkin
                            // setting, the channel enum name, then TemplePath and index.html.
                            string filenameTypeTrail = systemConfig.InstallDir + StringHelper.ReadConfig("TempleSkin") + chel.ToString() + "/" + templeModel.TemplePath + "/index.html";//蓝本路径

                            // Requires a current request. Without one, HttpContext.Current is null
                            // and the resulting exception becomes false.
                            string WriteFile = HttpContext.Current.Server.MapPath(filenameTypeTrail);                            
                     

                            #region 写蓝本文件
                            StringBuilder WriteStr = new StringBuilder();
                            WriteStr.AppendLine("<script>");
                            WriteStr.AppendLine("<!--");
                            // Only Numid is escaped with JsString; the other values go in as their
                            // ToString text.
                            WriteStr.AppendLine("var Numid='" + JsString(CheMoDal.Numid) + "';");
                            WriteStr.AppendLine("var id='" + CheMoDal.Id + "';");
                            WriteStr.AppendLine("var UserID='" + CheMoDal.CreateId + "';");
                            WriteStr.AppendLine("var Pid='" + CheMoDal.Province + "';");
                            WriteStr.AppendLine("var CityID='" + CheMoDal.City + "';");
                            WriteStr.AppendLine("-->");
                            WriteStr.AppendLine("</script>");
                            WriteStr.AppendLine("<script src='" + systemConfig.InstallDir + "Script/jquery.js'></script>");
                            // Besides jquery, the header loads three cemetery scripts. The last
                            // one carries the record id and a random rnd value from 1000 to
                            // 9999998, so each generated page requests a differently numbered URL.
                            WriteStr.AppendLine("<script src='" + systemConfig.InstallDir + "Script/Cemetery.Aspx'></script>");
                            WriteStr.AppendLine("<script src='" + systemConfig.InstallDir + "Script/Cememtery_AddMsg.aspx'></script>");
                            WriteStr.AppendLine("<script src='" + systemConfig.InstallDir + "Script/Cemetery_load.aspx?id=" + CheMoDal.Id + "&rnd=" + new Random().Next(1000, 9999999) + "'></script>");
                            // WriteHtml takes the template path and the header and returns the
                            // page text that GetResultStr processes next.
                            str = Bll.TempleBll.CreateNew.WriteHtml(WriteFile, WriteStr.ToString());
                            #endregion
                            GetStringData_lable gslae = new GetStringData_lable();
                            string writestr = gslae.GetResultStr(str, cheTable); //根据取得的数集去掉留着数据的重用区域
                           
                            // Whatever CreateHtmlFile returns becomes the method's result.
                            blasflag=Bll.TempleBll.CreateNew.CreateHtmlFile(writestr, htmlpath);
                            #endregion
                        }
                    }
                }
            }
            catch
            {
                // Catches failures from any step above, including a null model or a missing
                // request context.
                blasflag = false;
            }
            return blasflag;
        }
        public int SetIntro( int Id,int CancleOrIntro)
        {

            return CreateCemetery.SetIntro( Id, CancleOrIntro);
        }
        public int SetCheck(int Id, int CancleOrIntro)
        {

            return CreateCemetery.SetCheck(Id, CancleOrIntro);
        }
        public void filterUpdate(string Upfilter, string  filter)
        {
            // Only an exact empty string skips the call; null is still passed on.
            if (Upfilter!="")
            {
                CreateCemetery.filterUpdate(Upfilter, filter);
            }
        }

        public int SetMusic(int Id, int MusicId)
        {
            return CreateCemetery.SetMusic(Id, MusicId);
        }

        /// <summary>
        /// Same escaping as the hall page builder: backslashes first, then quotes, angle brackets
        /// and line breaks, so the value cannot close the string or the script block. Null becomes
        /// an empty string.
        /// </summary>
        private static string JsString(object value)
        {
            string s = Convert.ToString(value);
            return s.Replace("\\", "\\\\").Replace("'", "\\'").Replace("<", "\\x3c").Replace(">", "\\x3e").Replace("\r", "\\r").Replace("\n", "\\n");
        }
        #endregion
    }
}
