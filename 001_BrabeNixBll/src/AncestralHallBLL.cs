/*
 * Business layer for ancestral halls. Most methods pass straight through to a factory-created
 * data-access object; GetModel(int) and CurrTempleContent add their own logic. CurrTempleContent
 * renders a hall's static page in these steps: it finds the hall by its code and loads the hall's
 * template through TempleBll. It then writes a script header with WriteHtml to get the template
 * text and fills link placeholders from the hall's items, fetched through AncestralHallItems_BLL.
 * Finally it runs the script and data-label replacers and saves the page to htmlpath. Any
 * exception on that path is caught and turned into a false result.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Collections;
using BrabeNix.IDAL;
using BrabeNix.Common;
using BrabeNix.Model;
using BrabeNix.Enumerations;
using BrabeNix.Config;

namespace BrabeNix.Bll
{
    /// <summary>
    /// 宗祠业务逻辑类 的摘要说明。
    /// </summary>
    public class AncestralHallBLL
    {
        /// <summary>
        /// Created by the factory for each instance of this class; every method below calls through
        /// it.
        /// </summary>
        private readonly IAncestralHall dal = DALFactory.Conn.CreateAncestralHall();
        /// <summary>
        /// 根据查询条件获取数据
        /// </summary>
        /// <param name="filter">查询条件</param>
        /// <returns></returns>
        public DataTable GetDataTable(string filter)
        {
            return dal.GetDataTable(filter);
        }
        /// <summary>
        /// 检查该宗祠ID是否存在
        /// </summary>
        /// <param name="AncestralHallId"></param>
        /// <returns></returns>
        public  bool IsExistAncestralHallId(string AncestralHallId)
        {
            return dal.IsExistAncestralHallId(AncestralHallId);
        }
        /// <summary>
        /// 产生用户不重复的宗祠、氏族ID 10位数字的氏族编码，程序随机生成
        /// </summary>
        /// <param name="list"></param>
        /// <param name="Rndlen"></param>
        /// <returns></returns>
        public string RndNum(ArrayList list,int Rndlen)
        {
            return dal.RndNum(list, Rndlen);
        }
        /// <summary>
        /// 添加宗祠
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(BrabeNix.Model.AncestralHall_Model model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新宗祠
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Update(BrabeNix.Model.AncestralHall_Model model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 删除宗祠
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(int id)
        {
            return dal.Delete(id);
        }
        /// <summary>
        /// 隐藏宗祠
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Hidden(int id)
        {
            return dal.Hidden(id);
        }
        /// <summary>
        /// 获取我创建过所有的项目--查询我创建过的所有的宗祠
        /// </summary>
        /// <param name="CreateId"></param>
        /// <param name="RequeryItems"></param>
        /// <param name="IsDel"></param>
        /// <returns></returns>
        public System.Data.DataTable getMyCreateAncestralHallItems(int CreateId, string RequeryItems, int IsDel)
        {
            return dal.getMyCreateAncestralHallItems(CreateId, RequeryItems, 0);
        }
        /// <summary>
        /// 根据id 获得宗祠信息
        /// </summary>
        public System.Data.DataTable GetAncestralHallInfoById(int Id)
        {
            return dal.GetAncestralHallInfoById(Id);
        }
        /// <summary>
        /// 设置推荐
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="CancleOrIntro"></param>
        /// <returns></returns>
        public int SetIntro(int Id, int CancleOrIntro)
        {

            return dal.SetIntro(Id, CancleOrIntro);
        }
        /// <summary>
        /// 设置审核过
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="CancleOrIntro"></param>
        /// <returns></returns>
        public int SetCheck(int Id, int CancleOrIntro)
        {

            return dal.SetCheck(Id, CancleOrIntro);
        }
        /// <summary>
        /// 设置宗祠音乐
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="MusicId"></param>
        /// <returns></returns>
        public int SetMusic(int Id, int MusicId)
        {
            return dal.SetMusic(Id, MusicId);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <returns></returns>
        public BrabeNix.Model.AncestralHall_Model GetModel(int id)
        {
            BrabeNix.Model.AncestralHall_Model model = new BrabeNix.Model.AncestralHall_Model();
            // The filter is built from an int, so it is always a plain number. If several rows
            // match, the last one wins; if none match, the default-constructed model is returned.
            foreach (DataRow dr in GetDataTable(" id=" + id).Rows)
            {
                model = GetModel(dr);
            }
            return model;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <returns></returns>
        public BrabeNix.Model.AncestralHall_Model GetModel(DataRow dr)
        {
            return dal.GetModel(dr);
        }

        /// <summary>
        /// 修改当前宗祠信息的静态页
        /// </summary>
        /// <param name="NumStr"></param>
        /// <param name="chel"></param>
        /// <param name="systemConfig"></param>
        /// <param name="htmlpath"></param>
        /// <returns></returns>
        public Boolean CurrTempleContent(string NumStr, BrabeNix.Enumerations.Channel_Enum.Channel_Type chel, BrabeNix.Config.SiteConfigInfo systemConfig, string htmlpath)
        {
            bool blasflag = false;//默认生成失败
            // Replaced by the template text that WriteHtml returns. Each placeholder substitution
            // below edits that text and reassigns it.
            StringBuilder str = new StringBuilder();
            AncestralHall_Model ancModel = new AncestralHall_Model();
            try
            {
                // Doubling single quotes keeps the code inside the SQL string literal: a'b becomes
                // 'a''b'. A null code becomes an empty string rather than throwing.
                DataTable ancTable = GetDataTable(" AncestralHallId='" + (NumStr ?? "").Replace("'", "''") + "'");
                // The table is passed under this name to GetResultStr at the end, together with
                // the page text.
                ancTable.TableName = "AncestralHall";
                if (ancTable.Rows.Count > 0)//存在该宗祠时
                {
                    // Only the first row is mapped, because of the break, so duplicate codes
                    // resolve to whichever row the query returns first.
                    foreach (DataRow dr in ancTable.Rows)
                    {
                        ancModel = GetModel(dr);
                        break;
                    }
                    // A hall without a template id, or a template lookup that comes back with Id
                    // 0, means no file is written and the method returns false.
                    if (ancModel.TempleId > 0)
                    {
                        Temple_Model templeModel = Bll.TempleBll.CreateNew.GetModel(ancModel.TempleId);
                        if (templeModel.Id > 0)
                        {
                            #region 开始生成宗祠页
                            // The template path is InstallDir + the TempleSkin setting + the
                            // channel enum name + "/" + TemplePath + "/index.html". For example,
                            // with InstallDir "/", TempleSkin "Skin/", channel enum_Clan and
                            // TemplePath "red", it gives /Skin/enum_Clan/red/index.html.
                            string filenameTypeTrail = systemConfig.InstallDir + StringHelper.ReadConfig("TempleSkin") + chel.ToString() + "/" + templeModel.TemplePath + "/index.html";//蓝本路径

                            // MapPath needs a live request. Outside one, HttpContext.Current is
                            // null, this line throws, and the outer catch returns false.
                            string WriteFile = HttpContext.Current.Server.MapPath(filenameTypeTrail);
                           
                            #region 写蓝本文件
                            StringBuilder WriteStr = new StringBuilder();
                            WriteStr.AppendLine("<script>");
                            WriteStr.AppendLine("<!--");
                            // Only the hall code goes through JsString; the other values are
                            // written as their plain ToString text between quotes.
                            WriteStr.AppendLine("var Numid='" + JsString(ancModel.AncestralHallId) + "';");
                            WriteStr.AppendLine("var id='" + ancModel.Id + "';");
                            WriteStr.AppendLine("var UserID='" + ancModel.CreateId + "';");
                            WriteStr.AppendLine("var Pid='" + ancModel.Province + "';");
                            WriteStr.AppendLine("var CityID='" + ancModel.City + "';");
                            WriteStr.AppendLine("-->");
                            WriteStr.AppendLine("</script>");
                            WriteStr.AppendLine("<script src='" + systemConfig.InstallDir + "Script/jquery.js'></script>");
                            // WriteHtml receives the template file path and this header. The
                            // StringBuilder it returns is the page body that every following
                            // Replace edits.
                            str = Bll.TempleBll.CreateNew.WriteHtml(WriteFile, WriteStr.ToString());
                            #endregion
                            #region 替换已固定栏目...
                            // The hall's items are loaded once here; the three lookups below
                            // search this table by ItemName.
                            DataTable dtitems = AncestralHallItems_BLL.CreateNew.getAncestralHallItemsByAncestralHallId(ancModel.Id, "*",0);
                            // HTML-encoded for the visible link text only. The Select filter below
                            // uses the raw PreName.
                            string preNameHtml = HttpUtility.HtmlEncode(ancModel.PreName);
                            // Each optional link has its own try with an empty catch. If Select
                            // throws, for example on a quote inside PreName, or if dtitems is
                            // null, that placeholder stays in the page and generation carries on.
                            try
                            {
                                DataRow[] dataRow = dtitems.Select(" ItemName='" + ancModel.PreName + "姓族谱'");
                                if (dataRow.Length > 0)
                                {
                                    // Links to the BBS page with the first matching item's id and
                                    // accessType=1. When no item has this name, the placeholder
                                    // becomes plain text instead.
                                    str = str.Replace("[$?姓族谱$]", "<a href='" + System_Lable.SystemGetCache.InstallDir + "AncestralHallBBS/BBSIndex.Aspx?AncestralHallId=" + ancModel.Id + "&AncestralHallItemId=" + dataRow[0]["id"] + "&accessType=1'>" + preNameHtml + "姓族谱</a>");
                                }
                                else
                                {
                                    str = str.Replace("[$?姓族谱$]", preNameHtml + "姓族谱");
                                }
                            }
                            catch { }
                            try
                            {
                                // Same pattern for the planning item: a link when an item with
                                // this exact name exists, plain text otherwise.
                                DataRow[] planRow = dtitems.Select(" ItemName='宗祠规划'");
                                if (planRow.Length > 0)
                                {
                                    str = str.Replace("[$宗祠规划$]", "<a href='" + System_Lable.SystemGetCache.InstallDir + "AncestralHallBBS/BBSIndex.aspx?AncestralHallId=" + ancModel.Id + "&AncestralHallItemId=" + planRow[0]["id"] + "&accessType=1'>宗祠规划</a>");
                                }
                                else
                                {
                                    str = str.Replace("[$宗祠规划$]", "宗祠规划");
                                }
                            }
                            catch { }
                            try
                            {
                                // The item is looked up under one name but fills a placeholder
                                // worded differently, so both strings have to be kept in step.
                                DataRow[] msgRow = dtitems.Select(" ItemName='宗祠留言'");
                                if (msgRow.Length > 0)
                                {
                                    str = str.Replace("[$本氏留言$]", "<a href='" + System_Lable.SystemGetCache.InstallDir + "AncestralHallBBS/BBSIndex.aspx?AncestralHallId=" + ancModel.Id + "&AncestralHallItemId=" + msgRow[0]["id"] + "&accessType=1'>本氏留言</a>");
                                }
                                else
                                {
                                    str = str.Replace("[$本氏留言$]", "本氏留言");
                                }
                            }
                            catch { }
                            // These five placeholders are replaced unconditionally, whether or not
                            // matching items exist; only the hall id changes inside their URLs.
                            str = str.Replace("[$?氏论坛$]", "<a href='" + System_Lable.SystemGetCache.InstallDir + "AncestralHallBBS/BBSIndex.Aspx?AncestralHallId=" + ancModel.Id + "&accessType=0'>" + preNameHtml + "氏论坛</a>");
                            str = str.Replace("[$宗祠介绍$]", "<a href='" + System_Lable.SystemGetCache.InstallDir + "ClanShow.aspx?id=" + ancModel.Id + "'>宗祠介绍</a>");
                            str = str.Replace("[$祭奠浏览$]", "<a href='" + System_Lable.SystemGetCache.InstallDir + "clan_Sacrifice-" + ancModel.Id + ".Aspx'>祭奠浏览</a>");
                            str = str.Replace("[$本宗建馆$]", "<a href='" + System_Lable.SystemGetCache.InstallDir + "Users/Create_memorial.Aspx'>本宗建馆</a>");
                            str = str.Replace("[$宗祠功德$]", "<a href='" + System_Lable.SystemGetCache.InstallDir + "clanAlms-" + ancModel.Id + ".Aspx'>宗祠功德</a>");
                            #endregion
                            #region  取得动态脚本
                            // Hands the page, the channel and the hall id as text to the
                            // script-label replacer, after all fixed links have been substituted.
                            str = Script_Lable.ScriptLable_Replace(str, chel, ancModel.Id.ToString());
                            #endregion    
                         

                            GetStringData_lable gslae = new GetStringData_lable();
                            string writestr = gslae.GetResultStr(str, ancTable); //根据取得的数集去掉留着数据的重用区域
                            
                            // The result of CreateHtmlFile becomes this method's return value.
                            blasflag = Bll.TempleBll.CreateNew.CreateHtmlFile(writestr, htmlpath);
                            #endregion
                        }
                    }
                }
            }
            catch
            {
                // Reached by any exception from the lookup, template load, mapping, path mapping,
                // file write or replacers.
                blasflag = false;
            }
            return blasflag;
        }
        public void filterUpdate(string Upfilter, string filter)
        {
            // Only an exact empty string skips the update; a null Upfilter is still passed to the
            // data layer.
            if (Upfilter != "")
            {
                dal.filterUpdate(Upfilter, filter);
            }
        }

        /// <summary>
        /// Escapes a value for a single-quoted JavaScript string. Backslashes are doubled first, so
        /// the backslashes added by the later replacements are not doubled again. Quotes, angle
        /// brackets and line breaks are then escaped, so a'&lt;/script&gt; becomes
        /// a\'\x3c/script\x3e and cannot end the string or the script block. Convert.ToString turns
        /// null into an empty string.
        /// </summary>
        private static string JsString(object value)
        {
            string s = Convert.ToString(value);
            return s.Replace("\\", "\\\\").Replace("'", "\\'").Replace("<", "\\x3c").Replace(">", "\\x3e").Replace("\r", "\\r").Replace("\n", "\\n");
        }
    }
}
