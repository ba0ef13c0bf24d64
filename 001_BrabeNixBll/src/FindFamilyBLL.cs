/*
 * Business layer for family-search records: most methods forward their arguments unchanged to a
 * data access object created per instance by the Conn factory. CurrTempleContent builds a static
 * HTML page for one record by loading it, choosing its template, putting a script block with the
 * record's ids into the template, filling the template from the record's table, and writing the
 * result to the given path.
 */
using System.Data;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrabeNix.DALFactory;
using BrabeNix.IDAL;
using BrabeNix.Model;
using System.Collections.Generic;
using BrabeNix.Enumerations;
using BrabeNix.Common;
using BrabeNix.Config;
namespace BrabeNix.Bll
{
	/// <summary>
	/// 寻亲
	/// </summary>
	public class FindFamilyBLL
	{
        private IFindFamily dal = Conn.CreateFindFamily();
		public FindFamilyBLL()
		{}

        /// <summary> 增加一条数据 </summary>
        public int AddFamilyInfo(FindFamilyModel model)
        {
            return dal.AddFamilyInfo(model);
        }

        /// <summary> 隐藏寻亲信息 </summary>
        public int HiddenFamilyInfo(int id)
        {
            return dal.HiddenFamilyInfo(id);
        }

        /// <summary> 删除寻亲信息 </summary>
        public int DeleteFamilyInfo(int id)
        {
            return dal.DeleteFamilyInfo(id);
        }

        /// <summary> 根据传入属性，获得寻亲信息 </summary>
        public DataTable SearchUserCreateFamilyInfo(string QueryPropertys, int CreateId, int CheckedOrNo)
        {
            return dal.SearchUserCreateFamilyInfo(QueryPropertys, CreateId, CheckedOrNo);
        }

        /// <summary> 用户更新信息 </summary>
        public int UpdateFamilyInfo(FindFamilyModel model)
        {
            return dal.UpdateFamilyInfo(model);
        }

        /// <summary> 根据ID获得寻亲信息 </summary>
        public DataTable SearchFamilyInfoById(string QueryPropertys, int Id)
        {
            return dal.SearchFamilyInfoById(QueryPropertys, Id);
        }

        /// <summary> 推荐 取消推荐 </summary>
        public int SetIntro(int Id, int CancleOrIntro)
        {
            return dal.SetIntro(Id, CancleOrIntro);
        }

        /// <summary> 审核  取消审核 </summary>
        public int SetCheck(int Id, int CancleOrIntro)
        {
            return dal.SetCheck(Id, CancleOrIntro);
        }
        /// <summary> 设置寻亲背景音乐 </summary>
        public int SetMusic(int Id, int MusicId)
        {
            return dal.SetMusic(Id, MusicId);
        }

        /// <summary> 按条件更新 </summary>
        public void filterUpdate(string Upfilter, string filter)
        {
            dal.filterUpdate(Upfilter, filter);
        }

        /// <summary> 根据数据行返回model </summary>
        public FindFamilyModel GetModel(DataRow dr)
        {
            return dal.GetModel(dr);
        }

        /// <summary> 根据条件返回model列表 </summary>
        public List<FindFamilyModel> GetList(string filter)
        {
            return dal.GetList(filter);
        }

        /// <summary>
        /// 生成内容页
        /// </summary>
        /// <param name="NumStr">编号</param>
        /// <returns></returns>
        public bool CurrTempleContent(string NumStr, Channel_Enum.Channel_Type chel, SiteConfigInfo systemConfig, string htmlpath)
        {
            bool Result = false;
            System.Text.StringBuilder stb = new System.Text.StringBuilder();
            FindFamilyModel mo = new FindFamilyModel();
            try
            {
                // NumStr is converted with StringHelper.isNumber_int and the lookup selects all
                // columns; the table is named "FindFamily" before it is handed to GetResultStr
                // further down.
                System.Data.DataTable dt = SearchFamilyInfoById("*", StringHelper.isNumber_int(NumStr));
                dt.TableName = "FindFamily";
                if (dt.Rows.Count > 0)
                {
                    // Only the first row is turned into a model; the loop breaks right after it.
                    foreach (DataRow dr in dt.Rows)
                    {
                        mo = GetModel(dr);
                        break;
                    }
                    // A record whose IsCheck is 0 gets no page and the method returns false at
                    // once.
                    if (mo.IsCheck == 0)
                    {
                        return false;
                    }
                    // Nothing is written when the record has no template id or the template lookup
                    // returns a model with Id 0 or below; Result then stays false.
                    if (mo.TempleId > 0)
                    {
                        Temple_Model ctitemp = Bll.TempleBll.CreateNew.GetModel(mo.TempleId);
                        if (ctitemp.Id > 0)
                        {
                            //这里是显示的部分
                            string DisPlayPath = systemConfig.InstallDir + StringHelper.ReadConfig("TempleSkin") + chel.ToString() + "/" + ctitemp.TemplePath + "/index.html";
                            // The template path is InstallDir + the TempleSkin setting + channel
                            // name + "/" + template folder + "/index.html", mapped to a physical
                            // file for the current request.
                            string FilePath_Display = System.Web.HttpContext.Current.Server.MapPath(DisPlayPath);

                            // The script block declares the record id and creator id as JavaScript
                            // strings and loads jquery.js from the install directory; it goes to
                            // WriteHtml with the template file, and the builder that comes back
                            // becomes the page text.
                            System.Text.StringBuilder stb_Ruquest = new System.Text.StringBuilder();
                            stb_Ruquest.AppendLine("<script>");
                            stb_Ruquest.AppendLine("<!--");
                            stb_Ruquest.AppendLine("var id='" + mo.Id + "';");
                            stb_Ruquest.AppendLine("var UserID='" + mo.CreateId + "';");
                            stb_Ruquest.AppendLine("-->");
                            stb_Ruquest.AppendLine("</script>");
                            stb_Ruquest.AppendLine("<script src='" + systemConfig.InstallDir + "Script/jquery.js'></script>");
                            stb = TempleBll.CreateNew.WriteHtml(FilePath_Display, stb_Ruquest.ToString());

                            //以上是显示的部分
                            GetStringData_lable getdatalab = new GetStringData_lable();
                            string ResultHtml = getdatalab.GetResultStr(stb, dt);
                            // Result carries whatever CreateHtmlFile reports; any exception along
                            // the way, including one from a missing HttpContext, gives false.
                            Result = TempleBll.CreateNew.CreateHtmlFile(ResultHtml, htmlpath);
                        }
                    }
                }
            }
            catch
            {
                Result = false;
            }
            return Result;
        }
	}
}
