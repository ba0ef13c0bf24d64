/*
 * Business layer for memorial records: it checks arguments, builds filter text, forwards calls to
 * a data access object created per instance, and generates static memorial pages. Lookups by
 * number or id go through GetDataTable with a filter string and then through the data layer's
 * row-to-model conversion, and CurrTempleContent uses the same lookup to fill a template and write
 * an HTML file. Memorial_Bll.CreateNew hands out a new Memorial on each read.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrabeNix.DALFactory;
using BrabeNix.IDAL;
using BrabeNix.Model;
using BrabeNix.Common;
using BrabeNix.Config;
using BrabeNix.Enumerations;

namespace BrabeNix.Bll
{
	/// <summary>
	/// memorialBll 公祭
	/// </summary>
	public class Memorial
	{
	    private IMemorial MemorialDAl = Conn.CreateMemorial();

		#region 共用DAL
		public   string RndNum(ArrayList list, int RndLen)
        {
            return MemorialDAl.RndNum( list, RndLen);
        }

		public   DataTable GetDataTable(string filter)
		{
			return MemorialDAl.GetDataTable(filter);
		}
        #endregion

        #region 编号判断是未使用过

        /// <summary>
        /// Reports whether any row has the given Numid; a null number is treated as empty and
        /// single quotes are doubled so the value stays inside the quoted SQL literal.
        /// </summary>
        public bool NumberIsBeing(string num)
        {
            bool IsBeing = false;
            DataTable dt = GetDataTable(" where Numid='" + (num ?? "").Replace("'", "''") + "'");
            if (dt.Rows.Count > 0)
            {

                IsBeing = true;
            }
            return IsBeing;
        }
        #endregion

        #region DAL方法

		/// <summary>
		/// 添加一条数据.
		/// </summary>
        /// <param name="md">需要添加的模型</param>
		/// <returns>成功返回ID 不成功返回计数0，错误返回-1</returns>
        public int Add(memorial_model md, out string Msg){
            // Msg is set on every path: a null model gives the parameter-error text and -1, a data
            // layer result of 0 or below gives the failure text, and a positive result gives the
            // success text and is returned as the new id.
            int num = 0;
            Msg = "";
            if (md == null)
            {
                Msg = "参数错误！";
                return -1;
            }
            num = MemorialDAl.Add(md);
            if (num <= 0)
            {
                Msg = "添加失败!";
            }
            else
            {
                Msg = "添加成功！";
            }
            return num;
        }

        /// <summary>
        /// 首页推荐
        /// </summary>
        /// <returns></returns>
        public int IndexOnTop(memorial_model md)
        {
            if (md == null) return -1;
            return MemorialDAl.IndexOnTop(md);
        }

		public memorial_model GetModel(int id)
		{
            // The id is an int, so it is concatenated straight into the filter.
            return GetModel(" where id=" + id);
		}

		public memorial_model GetModel(string filter)
		{
            // Every row is converted and the last one wins; if the filter matches nothing, the
            // new, unfilled model is returned rather than null.
            memorial_model md = new memorial_model();
            foreach (DataRow dr in GetDataTable(filter).Rows)
            {
                md = MemorialDAl.GetModel(dr);
            }
            return md;
		}

        public memorial_model GetModel(DataRow dr)
        {
            memorial_model md = new memorial_model();
            // A null row also gives a new, unfilled model instead of null.
            if (dr != null)
            {
                md = MemorialDAl.GetModel(dr);
            }
            return md;
        }

	    /// <summary>
        /// 祠堂带密码设置
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public int MemorialPwd_Set(memorial_model md)
        {
            if (md == null) return -1;
            return MemorialDAl.MemorialPwd_Set(md);
        }

		/// <summary>
		/// 修改一条数据.
		/// </summary>
        /// <param name="md">需要修改的实体</param>
		/// <returns>成功返回计数0，不成功返回-1</returns>
        public int Update(memorial_model md, out string Msg)
		{
            // Same return and message rules as Add, with the update texts.
            int num = 0;
            Msg = "";
            if (md == null)
            {
                Msg = "参数错误！";
                return -1;
            }
            num = MemorialDAl.Update(md);
            if (num <= 0)
            {
                Msg = "修改失败!";
            }
            else
            {
                Msg = "修改成功！";
            }
            return num;
		}

		/// <summary>
		/// 用户删除祠堂
		/// </summary>
		/// <param name="filter"></param>
        public int UserDel(string filter)
		{
            // Only the empty string is rejected with -1; any other filter, including null, goes to
            // the data layer, and Del follows the same rule.
            if (filter == "") return -1;
			return MemorialDAl.UserDel(filter);
        }

        /// <summary>
        /// 管理员删除祠堂
        /// </summary>
        /// <param name="filter"></param>
        public int Del(string filter)
        {
            if (filter == "") return -1;
            return MemorialDAl.Del(filter);
        }
		#endregion

        #region 管理员操作

        /// <summary>
        /// 推荐 取消推荐
        /// </summary>
        /// <param name="Id">要推荐或取消的id</param>
        /// <param name="CancleOrIntro">1推荐，2取消</param>
        /// <returns></returns>
        public int SetIntro(int Id, int CancleOrIntro)
        {
            return MemorialDAl.SetIntro(Id, CancleOrIntro);
        }

        /// <summary>
        /// 审核  取消审核
        /// </summary>
        /// <param name="Id">要审核的id</param>
        /// <param name="CancleOrIntro">1 审核 2 取消审核</param>
        /// <returns></returns>
        public int SetCheck(int Id, int CancleOrIntro)
        {
            return MemorialDAl.SetCheck(Id, CancleOrIntro);
        }

        /// <summary>
        /// 设置在线签到
        /// </summary>
        /// <param name="Id">要操作的</param>
        /// <param name="CancleOrIntro">1成功签到  2 取消签到</param>
        /// <returns></returns>
        public int SetOnlineSign(int Id, int CancleOrIntro)
        {
            return MemorialDAl.SetOnlineSign(Id, CancleOrIntro);
        }
        /// <summary>
        /// 生成内容页
        /// </summary>
        /// <param name="NumStr">编号</param>
        /// <returns></returns>
        public bool CurrTempleContent(string NumStr, Channel_Enum.Channel_Type chel, SiteConfigInfo systemConfig,string htmlpath)
        {
            bool Result = false;
            System.Text.StringBuilder stb = new System.Text.StringBuilder();
            memorial_model mo = new memorial_model();
            try
            {
                // NumStr is matched against Numid, with null treated as empty and single quotes
                // doubled; the table is named "memorial" before GetResultStr reads it.
                System.Data.DataTable dt = GetDataTable(" Where  Numid='" + (NumStr ?? "").Replace("'", "''") + "'");
                dt.TableName = "memorial";
                if (dt.Rows.Count > 0)
                {
                    // Only the first row is used; the loop breaks after converting it.
                    foreach (DataRow dr in dt.Rows)
                    {
                        mo = GetModel(dr);
                        break;
                    }
                    // A page is written only when the memorial has a template id above zero and
                    // the template lookup returns a model with Id above zero; otherwise Result
                    // stays false.
                    if (mo.TempleId > 0)
                    {
                        Temple_Model ctitemp = Bll.TempleBll.CreateNew.GetModel(mo.TempleId);
                        if (ctitemp.Id > 0)
                        {
                            //这里是显示的部分
                            string DisPlayPath = systemConfig.InstallDir + StringHelper.ReadConfig("TempleSkin") + chel.ToString() + "/" + ctitemp.TemplePath + "/index.html";
                            string FilePath_Display = System.Web.HttpContext.Current.Server.MapPath(DisPlayPath);

                            System.Text.StringBuilder stb_Ruquest = new System.Text.StringBuilder();
                            //是否登录验证
                            stb_Ruquest.AppendLine("<script src='" + systemConfig.InstallDir + "Script/CheckIsPwd.Aspx?id=" + mo.Id + "&rnd=" + new System.Random().Next(1000, 9999999) + "'></script>");
                            stb_Ruquest.AppendLine("<script>");
                            stb_Ruquest.AppendLine("<!--");
                            // Numid is text, so it is escaped for the quoted script literal; the
                            // other values are numbers.
                            stb_Ruquest.AppendLine("var Numid='" + System.Web.HttpUtility.JavaScriptStringEncode(mo.NumId) + "';");
                            // The id, creator, province and city values are emitted as quoted
                            // JavaScript strings, followed by jquery.js and public.js from the
                            // install directory.
                            stb_Ruquest.AppendLine("var id='" + mo.Id + "';");
                            stb_Ruquest.AppendLine("var UserID='" + mo.CreateId + "';");
                            stb_Ruquest.AppendLine("var Pid='" + mo.Province + "';");
                            stb_Ruquest.AppendLine("var CityID='" + mo.City + "';");
                            stb_Ruquest.AppendLine("-->");
                            stb_Ruquest.AppendLine("</script>");
                            stb_Ruquest.AppendLine("<script src='" + systemConfig.InstallDir + "Script/jquery.js'></script>");
                            stb_Ruquest.AppendLine("<script src='" + systemConfig.InstallDir + "Script/public.js'></script>");

                            // The template file and script block go to WriteHtml, then
                            // Script_Lable replaces the [$ScriptMemory(...)$] tag in the returned
                            // text with a script tag for this memorial id and channel.
                            stb = TempleBll.CreateNew.WriteHtml(FilePath_Display, stb_Ruquest.ToString());
                            stb = Script_Lable.ScriptLable_Replace(stb, chel, mo.Id.ToString());
                            //以上是显示的部分
                            GetStringData_lable getdatalab = new GetStringData_lable();
                            string ResultHtml = getdatalab.GetResultStr(stb, dt);
                            Result = TempleBll.CreateNew.CreateHtmlFile(ResultHtml, htmlpath);
                        }
                    }
                }
            }
            catch
            {
                // Any exception, including one from MapPath when there is no current HttpContext,
                // makes the method return false.
                Result = false;
            }
            return Result;
        }

        /// <summary>
        /// 设置祠堂背景音乐
        /// </summary>
        /// <param name="Id">祠堂ID</param>
        /// <param name="MusicId">音乐ID</param>
        /// <returns></returns>
        public int SetMusic(int Id, int MusicId)
        {
            return MemorialDAl.SetMusic(Id, MusicId);
        }

        /// <summary>
        /// 按条件更新
        /// </summary>
        /// <param name="Upfilter">更新内容</param>
        /// <param name="filter">条件</param>
        public void filterUpdate(string Upfilter, string filter)
        {
            MemorialDAl.filterUpdate(Upfilter, filter);
        }

        #endregion
    }

    /// <summary>
    /// 公祭管理工厂
    /// </summary>
    public sealed class Memorial_Bll
    {
        /// <summary>
        /// Each read returns a new Memorial with its own data access object; nothing is shared
        /// between callers.
        /// </summary>
        public static Memorial CreateNew
        {
            get
            {
                return new Memorial();
            }
        }
    }
}
