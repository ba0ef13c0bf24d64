/*
 * Tombstone records are created, updated, checked and listed through a data-access object from
 * Conn, mostly as one-line pass-throughs. CurrTempleContent is the one method with its own flow.
 * It finds the record by its MuId and loads the detail model and its template, then prepends a
 * script block to the template's index.html. It then runs label replacement on the result and
 * writes it out as a static HTML page. Any failure on that path is reported as false rather than
 * thrown.
 */
using System;
using BrabeNix.Model;
using BrabeNix.IDAL;
using BrabeNix.DALFactory;
using System.Data;
using System.Collections;
using BrabeNix.Common;
using System.Web;
using BrabeNix.SQLServerDAL;
using BrabeNix.Config;
using System.Text;
using BrabeNix.Enumerations;
namespace BrabeNix.Bll
{
    public class NetMuBLL
    {
        private INetMu dal = Conn.CreateNetMu();

        /// <summary>
        /// 生成随机字母加随机数字
        /// </summary>
        /// <returns></returns>
        public string RndNum(ArrayList list, int Rndlen)
        {
            return dal.RndNum(list, Rndlen);
        }
        /// <summary>
        /// 检查ID是不是存在
        /// </summary>
        /// <param name="MuId"></param>
        /// <returns></returns>
        public bool IsExistNetMuId(string MuId)
        {
            return dal.IsExistNetMuId(MuId);
        }
        /// <summary>
        /// 添加墓碑
        /// </summary>
        /// <param name="model"></param>
        public int AddNetMu(NetMu_Model model)
        {
            return dal.AddNetMu(model);
        }
        /// <summary>
        /// 获取我的墓碑集合
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public DataTable getMyCreateMetMus(int UserId, string propertyItems)
        {
            return dal.getMyCreateMetMus(UserId, propertyItems);
        }
        /// <summary>
        /// 获取墓碑明细资料
        /// </summary>
        /// <param name="NetMuId"></param>
        /// <returns></returns>
        public NetMu_Model getNetMuDetailInfo(int NetMuId)
        {
            return dal.getNetMuDetailInfo(NetMuId);
        }
        /// <summary>
        /// 删除墓碑
        /// </summary>
        /// <param name="NetMuId"></param>
        /// <returns></returns>
        public int DeleteNetMu(int NetMuId)
        {
            return dal.DeleteNetMu(NetMuId);
        }
        /// <summary>
        /// 隐藏墓碑
        /// </summary>
        /// <param name="NetMuId"></param>
        /// <returns></returns>
        public int HiddenNetMu(int NetMuId)
        {
            return dal.HiddenNetMu(NetMuId);
        }
        /// <summary>
        /// 审核墓碑
        /// </summary>
        /// <param name="type"></param>
        /// <param name="NetMuId"></param>
        /// <returns></returns>
        public int CheckPassOrCancle(int type, int NetMuId)
        {
            return dal.CheckPassOrCancle(type, NetMuId);
        }
        /// <summary>
        /// 更新墓碑资料
        /// </summary>
        /// <param name="model"></param>
        public int updateNetMu(NetMu_Model model)
        {
            return dal.updateNetMu(model);
        }
        /// <summary>
        /// 置顶推荐操作
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="CancleOrIntro"></param>
        public int SetIntro(int Id, int CancleOrIntro)
        {
            return dal.SetIntro(Id, CancleOrIntro);
        }
        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="CancleOrIntro"></param>
        public int SetCheck(int Id, int CancleOrIntro)
        {
            return dal.SetCheck(Id, CancleOrIntro);
        }
        /// <summary>
        /// 获取列表集合
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string filter)
        {
            return dal.GetDataTable(filter);
        }

        /// <summary>
        /// 生成当前墓碑内容并写入HTML文件
        /// </summary>
        /// <returns></returns>
        public bool CurrTempleContent(string NumStr, Channel_Enum.Channel_Type chel, SiteConfigInfo systemConfig, string htmlpath)
        {
            bool result = false;
            StringBuilder sb = new StringBuilder();
            NetMu_Model md = new NetMu_Model();
            try
            {
                // Single quotes in the MuId are doubled so the value stays inside the quoted SQL
                // literal. A null NumStr becomes an empty string.
                DataTable dt = GetDataTable(" Muid='" + (NumStr ?? "").Replace("'", "''") + "'");
                // The table is renamed to NetMu before it is later handed to GetResultStr together
                // with the page text.
                dt.TableName = "NetMu";
                if (dt.Rows.Count > 0)
                {
                    // Only the first row is used: its id loads the full detail model, and the loop
                    // stops at once.
                    foreach (DataRow row in dt.Rows)
                    {
                        md = getNetMuDetailInfo(StringHelper.isNumber_int(row["id"].ToString()));
                        break;
                    }
                    //生成墓位
                    if (md.TemplateId > 0)
                    {
                        // Both the record's TemplateId and the loaded template's Id must be
                        // positive; otherwise nothing is written and the method returns false.
                        Temple_Model templemd = TempleBll.CreateNew.GetModel(md.TemplateId);
                        if (templemd.Id > 0)
                        {
                            // For example, with InstallDir "/", a TempleSkin setting of "Skin/",
                            // channel name X and template folder "t1", the result is
                            // "/Skin/X/t1/index.html". The setting must end with a slash for the
                            // channel name to form its own path segment.
                            string TemplatePath = systemConfig.InstallDir + StringHelper.ReadConfig("TempleSkin") + chel.ToString() + @"/" + templemd.TemplePath + @"/index.html";//读取配置文件取得模板路径

                            // MapPath needs a live request through HttpContext.Current. Called
                            // outside a request, the null context throws and the catch returns
                            // false.
                            string htmlstr = HttpContext.Current.Server.MapPath(TemplatePath);//取得模板物理路径

                            sb = new StringBuilder();
                            sb.AppendLine("<script>");
                            sb.AppendLine("<!--");
                            // These globals carry the record's keys into the generated page. Only
                            // MuId is passed through JavaScriptStringEncode before being placed
                            // inside quotes.
                            sb.AppendLine("var Numid='"+HttpUtility.JavaScriptStringEncode(md.MuId)+"';");
                            sb.AppendLine("var id='"+md.Id+"';");
                            sb.AppendLine("var UserID='"+md.CreateId+"';");
                            sb.AppendLine("var Pid='"+md.Province+"';");
                            sb.AppendLine("var CityID='"+md.City+"';");
                            sb.AppendLine("-->");
                            sb.AppendLine("</script>");
                            sb.AppendLine("<script src='"+systemConfig.InstallDir+"Script/jquery.js'></script>");
                            sb.AppendLine("<script src='"+systemConfig.InstallDir+"Script/Cemetery.Aspx'></script>");
                            sb.AppendLine("<script src='"+systemConfig.InstallDir+"Script/Cememtery_AddMsg.aspx'></script>");
                            // Random.Next(1000, 9999999) gives a value from 1000 to 9999998, so
                            // the loader URL usually differs from one generation to the next.
                            sb.AppendLine("<script src='"+systemConfig.InstallDir+"Script/Cemetery_load.aspx?id="+md.Id+"&rnd="+new Random().Next(1000,9999999)+"'></script>");

                            //写入生成的页面
                            sb = TempleBll.CreateNew.WriteHtml(htmlstr, sb.ToString());

                            // After WriteHtml merges the script block into the template, script
                            // labels are replaced for this channel and record id. Only then are
                            // data labels filled from the NetMu table, before CreateHtmlFile
                            // writes the page to htmlpath.
                            sb = Script_Lable.ScriptLable_Replace(sb, chel, md.Id.ToString());////结合JS页面执行的内容

                            GetStringData_lable get = new GetStringData_lable();
                            string HtmlResult = get.GetResultStr(sb, dt);

                            result = TempleBll .CreateNew .CreateHtmlFile(HtmlResult, htmlpath);
                        }
                    }
                }
            }
            catch
            {
                // Exceptions from any step, including template loading and file writing, are
                // swallowed and reported as false.
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 选择音乐
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="MusicId"></param>
        public int SetMusic(int Id,int MusicId)
        {
            return dal.SetMusic(Id, MusicId);
        }
        public void filterUpdate(string Upfilter,string filter)
        {
            dal.filterUpdate(Upfilter, filter);
        }
    }
}
