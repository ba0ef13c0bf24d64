/*
 * Builds HTML fragments for the public front pages as strings: a login box or member panel, a
 * hidden loading box, a scrolling notice list, a poll form and several lists and grids of
 * memorials, tombs, cemeteries and ancestral halls. Every method is static and assembles its
 * markup in a StringBuilder. Most of them first run a SQL SELECT through ExcuteSqlTextBLL,
 * optionally limited by a Top clause built from a count argument and filtered by a region clause
 * from DnsRequest.WhereString, and usually turn each row into a model through the matching Bll
 * class. Record links come from DnsRequest.UrlDomainChange, and many asset paths are prefixed with
 * the cached install directory. The only shared state is the static login-info object, which
 * decides whether UI_IndexLeftLogin shows the form or the member panel.
 */
using System;
using System.Text;
using System.Web.UI;
using BrabeNix.Common;
using System.Data;
using BrabeNix.Model;
using BrabeNix.Enumerations;
using BrabeNix.IDAL;
using System.Web;
using BrabeNix.Config;

namespace BrabeNix.Bll
{
    /// <summary>
    /// 前台所用到的UI
    /// </summary>
    public class UI_Page : System.Web.UI.Page
    {
        /// <summary>
        /// Created once by SaveType_Factory when the class is first used, then shared by every call
        /// in the process. UI_IndexLeftLogin reads the current user's id and name through it, so
        /// how those values are found per request is up to the object the factory returns.
        /// </summary>
        protected static IUserSaveType_Property GetLoginInfo = SaveType_Factory.Create();
        /// <summary>
        /// 得到用户登录界面
        /// </summary>
        /// <returns></returns>
        public static string UI_IndexLeftLogin()
        {
            // Produces the left-hand login box. It writes the loading box markup first, then a
            // frame of loginTop, loginContent and loginBottom divs whose middle part depends on
            // login state. The result is one block of HTML to be placed into a page as is.
            StringBuilder sbval = new StringBuilder();
            // The loading box is emitted ahead of the frame, so every page that shows this login
            // box also gets the imgloading div and its style rule.
            sbval.AppendLine(UI_Page.Base_LoadingCreateDiv());
            sbval.AppendLine("<div class=\"margin-top8 login \">");
            sbval.AppendLine("<div class=\"loginTop\">");
            sbval.AppendLine("        </div>");

            sbval.AppendLine("       <div class=\"loginContent\">");
            // Zero and negative ids both count as not logged in. Only a positive id reaches the
            // member panel, which then loads the user record by that id.
            if (GetLoginInfo.GetUserID <= 0)
            {
            #region 登陆窗口
                // The form fields carry both name and id UserName, Pwd and CodeString, and the
                // submit image has the id loginSub. Any code that reads or binds these must be
                // changed along with them.
                sbval.AppendLine("        <div class=\"Login_inputContent\">");
                sbval.AppendLine("           <div class=\"loginInputText\">");
                sbval.AppendLine("              <ul>");
                sbval.AppendLine("                 <li class=\"litext\">用户名:</li>");
                sbval.AppendLine("                 <li class=\"loginLi\">");
                sbval.AppendLine("                    <input name=\"UserName\" id=\"UserName\" type=\"text\" class=\"liinput\" /></li>");
                sbval.AppendLine("               <li class=\"litext\">密&nbsp;&nbsp;码:</li>");
                sbval.AppendLine("           <li class=\"loginLi\">");
                sbval.AppendLine("               <input name=\"Pwd\" id=\"Pwd\" type=\"password\" class=\"liinput\" /></li>");
                sbval.AppendLine("            <li class=\"litext\">验证码:</li>");
                sbval.AppendLine("           <li class=\"CheckCodeLi\">");
                // The captcha image is served by CheckCode.aspx under the install directory.
                // Clicking it resets its src with a Math.random() value as the id query, for
                // example CheckCode.Aspx?id=0.8134, so the browser requests a new image instead of
                // reusing a cached one.
                sbval.AppendLine("              <input name=\"CodeString\" id=\"CodeString\" type=\"text\" width='10'  /><img src=\""
                    + System_Lable.SystemGetCache.InstallDir + "CheckCode.aspx\" width='58' height='22'   id=\"UsercheckLoginCode\" alt=\"点击刷新验证码\"   align=\"absmiddle\"  onclick=\"javascript:document.getElementById('UsercheckLoginCode').src='"
                    + System_Lable.SystemGetCache.InstallDir + "CheckCode.Aspx?id='+Math.random();return false; \" style=\"cursor:pointer;\"  /></li>");
                sbval.AppendLine("     </ul>");
                sbval.AppendLine("  </div>");
                sbval.AppendLine(" <div class=\"ImgBtn\">");
                sbval.AppendLine(" <input type=\"image\" src=\"" + System_Lable.SystemGetCache.InstallDir + "images/submit.gif\" id=\"loginSub\" /></div>");
                sbval.AppendLine("</div>");
                sbval.AppendLine(" <div class=\"Login_inputContent TextCenter\">");
                sbval.AppendLine("     <a href=\"#\">新用户注册</a> | <a href=\"#\">忘记密码</a>");
                sbval.AppendLine(" </div>");
                #endregion
            }
            else
            {
                #region 用户中心
                // The user record is fetched by id on every render to show online time, points and
                // credit. The displayed name comes from the login-info object instead and is
                // HTML-encoded before output.
                Users_Model model = User_Bll.CreateNew.GetModel(GetLoginInfo.GetUserID);
                sbval.AppendLine("<div class=\"Login_inputContent Black_A \" style=\"padding-left:15px;line-height:20px;\" >");
                                                                                    
                sbval.AppendLine(" 欢迎您，<font color=green><b>" + HttpUtility.HtmlEncode(GetLoginInfo.GetUserName) + "</b></font>！");
                // OnlineTime is handed to StringHelper.FromatOnlineTime as a string for display.
                sbval.AppendLine("<br>在线时长： <strong class=\"blown\">" + StringHelper.FromatOnlineTime(model.OnlineTime.ToString()) + "</strong><br />");
                // The format 0.## keeps up to two decimals and drops trailing zeros: 12.50 prints
                // as 12.5, 3 prints as 3 and 7.456 prints as 7.46.
                sbval.AppendLine("可用积分： <strong class=\"blown\">" + model.Integral.ToString("0.##") + "</strong> 分<br />");
                sbval.AppendLine("可用点数： <strong class=\"blown\">" + model.Point.ToString("0.##") + "</strong> 点");
                sbval.AppendLine(" <br><b><a href='" + System_Lable.SystemGetCache.InstallDir + "Users/' target='_blank'>用户建管面板</a>：</b>");
                sbval.AppendLine("<br>&nbsp;&nbsp;&nbsp;<a href='" + System_Lable.SystemGetCache.InstallDir + "Users/EditPwd.Aspx'>修改密码</a>");
                sbval.AppendLine("&nbsp;&nbsp;<a href='" + System_Lable.SystemGetCache.InstallDir + "Users/MyInfo.Aspx'>个人信息</a><br>");

                // Sending a message goes through the page-level script function wy_addPhotoCat
                // with SendMessage.aspx, a title and a 700 by 520 size, so that function must
                // exist on any page that includes this box.
                sbval.AppendLine("&nbsp;&nbsp;&nbsp;<a href=\"javascript:void(0)\" onclick=\"wy_addPhotoCat('SendMessage.aspx','发短消息',700,520);return false;\"  >发短消息</a>&nbsp;&nbsp;<a href='" + System_Lable.SystemGetCache.InstallDir + "Users/ReciveMessagesManage.aspx' target='_blank'>收件箱</a><font color=gray>0 新</font><br>&nbsp;&nbsp;&nbsp;<a href=''>在线充值</a>");
                sbval.AppendLine("&nbsp;&nbsp;<a href='" + System_Lable.SystemGetCache.InstallDir + "Users/LoginOut.Aspx'>注销登录</a><br>");
                sbval.AppendLine(" </div>");
                #endregion
            }
            // These closing tags run for both branches. Each branch must therefore leave its own
            // divs balanced, or the outer loginContent and login divs close in the wrong place.
            sbval.AppendLine("</div>");
            sbval.AppendLine(" <div class=\"loginBottom\">");
            sbval.AppendLine("    &nbsp;</div>");
            sbval.AppendLine("</div>");
            return sbval.ToString();
        }

        /// <summary>
        /// 加载Div框
        /// </summary>
        /// <returns></returns>
        public static string Base_LoadingCreateDiv()
        {
            // Returns an inline style block together with the imgloading div it styles. The box is
            // absolutely positioned at 80px left and 430px top with z-index 99, and it starts with
            // display none, so it stays invisible until something changes its display. Because the
            // rule and the div are emitted in the same string, the class is defined wherever the
            // div appears.
            StringBuilder sbval=new StringBuilder();
            sbval.AppendLine("<style type=\"text/css\">");
            // The CSS rule is wrapped in an HTML comment inside the style element, a pattern that
            // keeps the CSS text from showing in browsers that do not recognise style. The
            // matching close is written a few lines below.
            sbval.AppendLine("<!-- ");                        
            sbval.AppendLine(".imgloadingCss");            
                sbval.AppendLine("{");            
                sbval.AppendLine("position: absolute;");            
                sbval.AppendLine("left: 80px;");            
                sbval.AppendLine("top: 430px;");            
                sbval.AppendLine("width: 100px;");            
                sbval.AppendLine("height: 35px;");            
                sbval.AppendLine("text-align: center;");            
                sbval.AppendLine("padding-left: 10px;");            
                sbval.AppendLine("padding-top: 5px;");
                sbval.AppendLine("z-index:99;");            
                sbval.AppendLine("display: none;");            
                sbval.AppendLine("background: #ffffff;");            
                sbval.AppendLine("border: 1px solid #709CD2;");            
                sbval.AppendLine("}");
            sbval.AppendLine(" //-->");
            sbval.AppendLine("</style>");
            sbval.AppendLine("<div id=\"imgloading\" class=\"imgloadingCss\">");
            // The spinner image path is prefixed with the install directory rather than left
            // relative to the calling page.
            sbval.AppendLine("<img src=\""+System_Lable.SystemGetCache.InstallDir+"Images/loading1.gif\" align=\"absmiddle\" />&nbsp;&nbsp;加载中...</div>");
                    
            return sbval.ToString();
        }

        /// <summary>
        /// 公告
        /// </summary>
        /// <param name="AnnounceNum"></param>
        /// <returns></returns>
        public static string Announcestr(int AnnounceNum)
        {
            // Lists up to AnnounceNum notices in an upward-scrolling marquee. The table from
            // Annouce_Bll is used only for its id column. Each notice is then loaded again by id
            // through getAnnouceById to get its title and date, so a list of n notices costs n
            // further lookups.
            DataTable dt = Annouce_Bll.CreatNew.GetDataTable("");
            StringBuilder sbval = new StringBuilder();

            // With no rows, the marquee is not written at all and a plain text message is returned
            // instead.
            if (dt.Rows.Count > 0)
            {
                // The marquee moves up one pixel per step, stops while the mouse is over it and
                // restarts on mouse out.
                sbval.AppendLine("<MARQUEE scrollAmount=\"1\" scrollDelay=\"4\" width=\"100%\" height=\"150\" align=\"left\" onMouseOver=\"this.stop()\" onMouseOut=\"this.start()\" direction=\"up\">");

                sbval.AppendLine("<ul>");
                int i = 0;
                foreach (DataRow dr in dt.Rows )
                {
                    // The id column is converted with StringHelper.isNumber_int before the lookup.
                    Announce_Model AnnounceInfo = Annouce_Bll.CreatNew.getAnnouceById(StringHelper.isNumber_int(dr["id"]));

            sbval.AppendLine("<li> ");
            // Each title opens AnnounceShow.Aspx, relative to the calling page, with the notice id
            // in a popup named AnnounceOpen, so clicking several titles reuses that one window.
            // The title is HTML-encoded and the date is shown as year-month-day with a four-digit
            // year.
            sbval.AppendLine("<a href=\"javascript:void(window.open('AnnounceShow.Aspx?id=" + AnnounceInfo.Id
                + "','AnnounceOpen','height=500,width=450,toolbar= no,location=no,top=130,left=200,scrollbars=yes,resizable=no,menubar=no'))\" >"
                + HttpUtility.HtmlEncode(AnnounceInfo.Title) + "</a>&nbsp;&nbsp;&nbsp;&nbsp;[" + AnnounceInfo.Addtime.ToString("yyyy-MM-dd") + "]");
            sbval.AppendLine("</li>");
                    // The counter is checked only after an item is written, so at least one notice
                    // always appears when rows exist. With AnnounceNum 5 and 8 rows the loop stops
                    // after the fifth notice, while an AnnounceNum of 0 or below still yields one
                    // item.
                    i++;
                    if (i>=AnnounceNum)
                    {
                        break;
                    }
                }
               
            sbval.AppendLine("</ul>");
            sbval.AppendLine("</MARQUEE>");
            }
            else
            {
                sbval.AppendLine("暂无公告;");
            }
            return sbval.ToString();
        }

        /// <summary>
        /// 首页在线上香
        /// </summary>
        /// <param name="num"></param>
        /// <param name="pro"></param>
        /// <param name="city"></param>
        /// <returns></returns>
        public static string onlineSq(int num, int pro, int city)
        {
            // Lists memorials flagged IsIndexTop and not deleted, newest IndexTop_BeginTime first,
            // each as a small table with picture, number, name and eulogy text. A positive num
            // becomes a Top clause, so num 6 gives "Select  Top 6 * from memorial ...", while 0 or
            // less leaves the result unlimited.
            string TopNum="";
            if (num > 0)
            {
                TopNum = " Top " + num;

            }
            // This method receives pro before city. Both are handed to DnsRequest.WhereString
            // together with the column names province and city and the joining text " and ", and
            // its result is appended into the WHERE clause ahead of the ORDER BY.
            DataTable dt = ExcuteSqlTextBLL.GetDataTable("Select "+TopNum+" * from memorial where IsIndexTop=1 and isdel=0 "
                + DnsRequest.WhereString("province", "city", " and ", city, pro) + "  order by IndexTop_BeginTime desc ");
            StringBuilder sbval = new StringBuilder();
            // No matching memorials gives the bare text 暂无 with no list markup.
            if (dt.Rows.Count > 0)
            {
                sbval.AppendLine("<UL>");
                foreach (DataRow dr in dt.Rows)
                {
                    // Each row is converted through GetModel(DataRow) instead of being reloaded by
                    // id as Announcestr does.
                    memorial_model model = Memorial_Bll.CreateNew.GetModel(dr);
                    sbval.AppendLine("<li>");
                    sbval.AppendLine(" <table width='95%' border='0' align='center' cellspacing='0' cellpadding='0'>");
                    sbval.AppendLine("  <tr><td  background='"+System_Lable.SystemGetCache.InstallDir+"images/photo_bg1.jpg'  height=98 width=76 align=center>");
                    sbval.AppendLine("<table width='100%' border='0' cellspacing='0' cellpadding='0' align='center'>");
                    sbval.AppendLine("<tr>");
                    // The picture path is used as stored, without the install-directory prefix
                    // that IndexCreateNewsMemorial and PublicCreateNewsMemorial add. The link
                    // comes from UrlDomainChange with the memorial number and the News_Memorial
                    // channel name.
                    sbval.AppendLine("    <td align=center><a href='" + DnsRequest.UrlDomainChange(model.NumId, Channel_Enum.Channel_Type.News_Memorial.ToString()) + "' target='_blank'><img src='" + model.Picture  + "'   height=90 width=68 border=0/></a></td>");
                    sbval.AppendLine(" </tr>");
                    sbval.AppendLine(" </table>");
                    sbval.AppendLine(" </td>");
                    sbval.AppendLine(" <td valign=top>");
                    sbval.AppendLine(" <table width='100%' border='0' cellspacing='0' cellpadding='0' align='center'>");
                    sbval.AppendLine("<tr>");
                    sbval.AppendLine("<td align=center style='width:50px;'><strong>馆号:</strong></td><td align=left><strong style='color:#B30300'>" + model.NumId + "</strong></td>");
                    sbval.AppendLine("</tr>");
                    sbval.AppendLine("<tr>");
                    // Only the name is HTML-encoded here. The eulogy below has its HTML stripped
                    // by RemoveHtml and is then passed through stringformat with the argument 48.
                    sbval.AppendLine("<td align=center>馆名:</td><td align=left><strong>" + HttpUtility.HtmlEncode(model.Names) + "</strong></td></tr><tr><td align=center style='color:#B66E02' valign=top>悼词:</td><td align=left>");
                    sbval.AppendLine(StringHelper.stringformat(StringHelper.RemoveHtml(model.ReadMe), 48));
                    sbval.AppendLine("</td>");
                    sbval.AppendLine("</tr>");
                    sbval.AppendLine("</table>");
                    sbval.AppendLine("</td>");
                    sbval.AppendLine("</tr>");
                    sbval.AppendLine("<tr><td colspan=2>&nbsp;</td></tr>");
                    sbval.AppendLine("</table>");
                    sbval.AppendLine("</li>"); 
                }
                sbval.AppendLine(" </ul>");
            }
            else
            {
                sbval.AppendLine("暂无");
            }
            return sbval.ToString();
        }

        /// <summary>
        /// 推荐宗祠
        /// </summary>
        /// <param name="num"></param>
        /// <param name="city"></param>
        /// <param name="pro"></param>
        /// <returns></returns>
        public static string IndexClanOnTop(int num, int city, int pro)
        {
            // Renders recommended ancestral halls that are checked and not deleted, ordered by
            // IsIntro and then AcceeCount, both descending, as tiles showing the surname, the
            // fixed text 氏宗祠 and the hall id. Its parameters come as city then pro, the reverse of
            // onlineSq. Any exception in the query or the rendering is logged through
            // CustomException and yields an empty string, so callers get either the whole block or
            // nothing.
            StringBuilder sbval = new StringBuilder();
            try
            {
                string TopNum = "";
                if (num > 0)
                {
                    TopNum = " Top " + num;
                }
                DataTable dt = ExcuteSqlTextBLL.GetDataTable("Select " + TopNum + " * from AncestralHall where ischeck=1  and isdel=0 "
                    + DnsRequest.WhereString("Province", "City", " and ", city, pro) + "  order by IsIntro desc,AcceeCount desc ");
                if (dt.Rows.Count > 0)
                {
                    sbval.AppendLine("<ul>");
                    foreach (DataRow dr in dt.Rows)
                    {
                        AncestralHall_Model model = AncestralHall_Bll.CreatNew.GetModel(dr);//得到实体
                        sbval.AppendLine(" <li>");
                        sbval.AppendLine("<table width='77' border='0' cellspacing='0' cellpadding='0' align=center>");
                        // PreName is HTML-encoded and followed by the literal 氏宗祠. The hall id is
                        // used twice: once in the link built by UrlDomainChange with the News_Clan
                        // channel, and once as the red label under the name.
                        sbval.AppendLine("<tr><td align=center style='background-image:url(" + System_Lable.SystemGetCache.InstallDir
                            + "images/zc_bg.gif);' height='94' widht='77' ><table width='80%' border='0' cellspacing='0' cellpadding='0' align=center><tr><td  align=center><a href='"
                            + DnsRequest.UrlDomainChange(model.AncestralHallId, Channel_Enum.Channel_Type.News_Clan.ToString())
                            + "' target='_blank'><strong style='font-size:13px;height:50px;cursor:hand;'>" + HttpUtility.HtmlEncode(model.PreName)
                            + "氏宗祠</strong></a></td></tr><tr><td align=center><div  style='PADDING-LEFT: 0px;no-repeat 0px -12px; FILTER: glow(color:#D0D1C1,strength=3); LEFT: 10px;  COLOR: #DC000C; WHITE-SPACE: nowrap; line-height:18px; height:5px;'>"
                            + model.AncestralHallId
                            + "</div></td></tr></table></a></td></tr><tr><td align=center>&nbsp;&nbsp;</td></tr></table> ");
                        sbval.AppendLine("</li>");
                    }
                    sbval.AppendLine("</ul>");
                }
                else
                {
                    sbval.AppendLine("<center><br><br><br>对不起，暂时没有推荐的先祖宗祠<br><br><br></center>");
                }
            }
            catch (Exception ex)
            {
                // Constructing the CustomException is the logging step. The object is not thrown,
                // and the method falls back to an empty fragment.
                new CustomException(ex);//记录异常
                return "";
            }
            return sbval.ToString();
        }

        /// <summary>
        /// 返回投社选择
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string IndexVoteBind(int num,DataTable dt)
        {
            // Builds the poll form from the first row of the given table only; any later rows are
            // not read. The poll id goes into the hidden Voteid field. Each of Select1 to Select8
            // that is not the empty string then becomes one option whose value is its slot number,
            // so a poll with Select1 to Select3 filled yields options with the values 1, 2 and 3.
            StringBuilder sbval = new StringBuilder();
            try
            {
                // An empty table gives a short centred message instead of a form.
                if (dt.Rows.Count > 0)
                {
                    sbval.AppendLine("<ul>");

                    BrabeNix.Model.Vote_Model model = Vote_Bll.CreateNew.GetModel(dt.Rows[0]);//得到实体
                    sbval.AppendLine("<li  class=\"VoteClassText\" ><input type='hidden' name='Voteid' id=\"Voteid\" value='" + model.Id + "' >");
                    sbval.AppendLine("&nbsp;&nbsp;"+HttpUtility.HtmlEncode(model.Title));
                    sbval.AppendLine("</li>");
                    string str = "";
                    // The same block repeats for Select2 to Select8, with only the value changing.
                    // All options share the name and id VoteSelect, so two ticked boxes post two
                    // VoteSelect values, which ASP.NET's Request.Form reads as "1,3".
                    if (model.Select1 != "")
                    {
                        sbval.AppendLine("<li  class=\"VoteClassText\" >");
                        // VoteType 1 makes the options checkboxes, so several can be ticked. Any
                        // other value makes them radio buttons, and since they share the name
                        // VoteSelect, only one can be chosen.
                        if (model.VoteType == 1)
                        {
                            str = "<input name=\"VoteSelect\"  id=\"VoteSelect\" type='checkbox' value='1'>";
                        }
                        else
                        {
                            str = "<input  name=\"VoteSelect\"  id=\"VoteSelect\"  type='Radio' value='1'>";

                        }
                        sbval.AppendLine(str + HttpUtility.HtmlEncode(model.Select1));
                        sbval.AppendLine("</li>");
                    }

                    if (model.Select2 != "")
                    {
                        sbval.AppendLine("<li  class=\"VoteClassText\" >");
                        if (model.VoteType == 1)
                        {
                            str = "<input name=\"VoteSelect\"  id=\"VoteSelect\" type='checkbox' value='2'>";
                        }
                        else
                        {
                            str = "<input  name=\"VoteSelect\"  id=\"VoteSelect\"  type='Radio' value='2'>";

                        }
                        sbval.AppendLine(str + HttpUtility.HtmlEncode(model.Select2));
                        sbval.AppendLine("</li>");
                    }

                    if (model.Select3 != "")
                    {
                        sbval.AppendLine("<li  class=\"VoteClassText\" >");
                        if (model.VoteType == 1)
                        {
                            str = "<input name=\"VoteSelect\"  id=\"VoteSelect\" type='checkbox' value='3'>";
                        }
                        else
                        {
                            str = "<input  name=\"VoteSelect\"  id=\"VoteSelect\"  type='Radio' value='3'>";

                        }
                        sbval.AppendLine(str + HttpUtility.HtmlEncode(model.Select3));
                        sbval.AppendLine("</li>");
                    }

                    if (model.Select4 != "")
                    {
                        sbval.AppendLine("<li  class=\"VoteClassText\" >");
                        if (model.VoteType == 1)
                        {
                            str = "<input name=\"VoteSelect\"  id=\"VoteSelect\" type='checkbox' value='4'>";
                        }
                        else
                        {
                            str = "<input  name=\"VoteSelect\"  id=\"VoteSelect\"  type='Radio' value='4'>";

                        }
                        sbval.AppendLine(str + HttpUtility.HtmlEncode(model.Select4));
                        sbval.AppendLine("</li>");
                    }

                    if (model.Select5 != "")
                    {
                        sbval.AppendLine("<li  class=\"VoteClassText\" >");
                        if (model.VoteType == 1)
                        {
                            str = "<input name=\"VoteSelect\"  id=\"VoteSelect\" type='checkbox' value='5'>";
                        }
                        else
                        {
                            str = "<input  name=\"VoteSelect\"  id=\"VoteSelect\"  type='Radio' value='5'>";

                        }
                        sbval.AppendLine(str + HttpUtility.HtmlEncode(model.Select5));
                        sbval.AppendLine("</li>");
                    }

                    if (model.Select6 != "")
                    {
                        sbval.AppendLine("<li  class=\"VoteClassText\" >");
                        if (model.VoteType == 1)
                        {
                            str = "<input name=\"VoteSelect\"  id=\"VoteSelect\" type='checkbox' value='6'>";
                        }
                        else
                        {
                            str = "<input  name=\"VoteSelect\"  id=\"VoteSelect\"  type='Radio' value='6'>";

                        }
                        sbval.AppendLine(str + HttpUtility.HtmlEncode(model.Select6));
                        sbval.AppendLine("</li>");
                    }

                    if (model.Select7 != "")
                    {
                        sbval.AppendLine("<li  class=\"VoteClassText\" >");
                        if (model.VoteType == 1)
                        {
                            str = "<input name=\"VoteSelect\"  id=\"VoteSelect\" type='checkbox' value='7'>";
                        }
                        else
                        {
                            str = "<input  name=\"VoteSelect\"  id=\"VoteSelect\"  type='Radio' value='7'>";

                        }
                        sbval.AppendLine(str + HttpUtility.HtmlEncode(model.Select7));
                        sbval.AppendLine("</li>");
                    }

                    if (model.Select8 != "")
                    {
                        sbval.AppendLine("<li  class=\"VoteClassText\" >");
                        if (model.VoteType == 1)
                        {
                            str = "<input name=\"VoteSelect\"  id=\"VoteSelect\" type='checkbox' value='8'>";
                        }
                        else
                        {
                            str = "<input  name=\"VoteSelect\"  id=\"VoteSelect\"  type='Radio' value='8'>";

                        }
                        sbval.AppendLine(str + HttpUtility.HtmlEncode(model.Select8));
                        sbval.AppendLine("</li>");
                    }

                    // The submit and view buttons take their image paths relative to the calling
                    // page rather than from the install directory. They carry the ids VoteSub and
                    // VoteSee.
                    sbval.AppendLine("<li>");
                    sbval.AppendLine(" <input type=\"image\" src=\"Images/bt_voteSubmit.gif\" name=\"VoteSub\" id=\"VoteSub\" width=\"60\" height=\"30\" />");
            sbval.AppendLine("<input type=\"image\" src=\"Images/bt_voteView.gif\"  name=\"VoteSee\"  id=\"VoteSee\"  width=\"60\" height=\"30\" />");
                  sbval.AppendLine("</li>");
                    sbval.AppendLine("</ul>");
                }
                else
                {
                    sbval.AppendLine("<center>暂时没有网站调查</center>");
                }
            }
            catch
            {
                // Any failure while reading the model or building the options returns an empty
                // string without creating a CustomException, unlike most other builders here.
                return "";
            }
            return sbval.ToString();
        }

        /// <summary>
        /// 返回投社选择
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string IndexVoteBind(int num)
        {
            // Loads polls ordered by isnew and then Addtime, both descending, limited to num rows
            // when num is positive. It hands the table to the overload above, which renders only
            // the first row, so the poll that sorts first in that order is the one shown.
            string TopNum = "";
            if (num > 0)
            {
                TopNum = " Top " + num;
            }

            DataTable dt = ExcuteSqlTextBLL.GetDataTable("Select " + TopNum + " * from vote   order by isnew desc, Addtime desc ");
            // A null table short-circuits to an empty string before the overload is called.
            if (dt != null)
            {
                return IndexVoteBind(num, dt);
            }
            else
            {
                return "";
            }
        }


        /// <summary>
        /// 得到前台创建纪念馆
        /// </summary>
        /// <param name="city"></param>
        /// <param name="pro"></param>
        /// <returns></returns>
        public static string IndexMemorialList(int num, int city, int pro)
        {
            // Renders a four-column list of checked, undeleted memorials, ordered by hot and then
            // Addtime, both descending. A header ul holds the column titles, then a second ul gets
            // four li elements per record: number, linked name, hot count and creation date. The
            // xwx_Title and xwx_ContentList classes line the items up as columns, so each record
            // must emit exactly four items in that order.
            StringBuilder sbval = new StringBuilder();
            string TopNum = "";
            if (num > 0)
            {
                TopNum = " Top " + num;
            }
            DataTable dt = ExcuteSqlTextBLL.GetDataTable("Select " + TopNum + " * from memorial where Ischeck=1 and isdel=0  "
                + DnsRequest.WhereString("Province", "City", " and ", city, pro) + " order by hot desc, Addtime desc ");
            // The query runs before this try block, so a failure in it reaches the caller. Only
            // errors during rendering are logged and turned into an empty string.
            try
            {
                if (dt.Rows.Count > 0)
                {

                    sbval.AppendLine("<ul>");
                    sbval.AppendLine("<li class=\"xwx_Title\">馆号</li>");
                    sbval.AppendLine("<li class=\"xwx_Title1\">馆名</li>");
                    sbval.AppendLine("<li class=\"xwx_Title2\">访问量</li>");
                    sbval.AppendLine("<li class=\"xwx_Title3\">建馆日期</li>");
                    sbval.AppendLine("</ul>");
                    sbval.AppendLine("<ul>");
                    foreach (DataRow dr in dt.Rows)
                    {
                        memorial_model model = Memorial_Bll.CreateNew.GetModel(dr);///得到实体
                        sbval.AppendLine("<li class=\"xwx_ContentList\">" + model.NumId + "</li>");

                        // The name has its HTML removed and is passed through stringformat with 16
                        // before it is placed in the link that UrlDomainChange builds for the
                        // News_Memorial channel.
                        sbval.AppendLine("<li class=\"xwx_ContentList1\"><a href='" + DnsRequest.UrlDomainChange(model.NumId, Channel_Enum.Channel_Type.News_Memorial.ToString()) + "' target='_blank'>" + StringHelper.stringformat(StringHelper.RemoveHtml(model.Names), 16) + "</a></li>");
                        sbval.AppendLine("<li class=\"xwx_ContentList2\">" + model.Hot + "</li>");
                        // ToShortDateString follows the current thread culture, so the date layout
                        // depends on the culture in effect for the request.
                        sbval.AppendLine("<li class=\"xwx_ContentList3\">" + model.Addtime.ToShortDateString() + "</li>");
                    }

                    sbval.AppendLine("</ul>");
                }
                else
                {
                    sbval.AppendLine("<center><br><br>暂无信息<br><br></center>");
                }
            }
            catch (Exception ex)
            {
                new CustomException(ex);//记录异常
                return "";
            }
            return sbval.ToString();
        }

        /// <summary>
        /// 得到前台创建碑
        /// </summary>
        /// <param name="city"></param>
        /// <param name="pro"></param>
        /// <returns></returns>
        public static string IndexGravestoneList(int num, int city, int pro)
        {
            // Uses the same four-column layout as IndexMemorialList, for the NetMu table ordered
            // by hot and then CreateDate, with links to the News_Tomb channel. Unlike the memorial
            // and cemetery lists, it does not build the model from the row. It reloads each record
            // by its id through getNetMuDetailInfo, which is one extra lookup per row.
            StringBuilder sbval = new StringBuilder();
            string TopNum = "";
            if (num > 0)
            {
                TopNum = " Top " + num;
            }
            // As in the memorial list, the query sits outside the try block.
            DataTable dt = ExcuteSqlTextBLL.GetDataTable("Select " + TopNum + " * from NetMu where Ischeck=1 and isdel=0 "
                + DnsRequest.WhereString("Province", "City", " and ", city, pro) + "  order by hot desc, CreateDate desc ");
            try
            {
                if (dt.Rows.Count > 0)
                {
               
                    sbval.AppendLine("<ul>");
                    sbval.AppendLine("<li class=\"xwx_Title\">馆号</li>");
                    sbval.AppendLine("<li class=\"xwx_Title1\">馆名</li>");
                    sbval.AppendLine("<li class=\"xwx_Title2\">访问量</li>");
                    sbval.AppendLine("<li class=\"xwx_Title3\">建馆日期</li>");
                    sbval.AppendLine("</ul>");
                    sbval.AppendLine("<ul>");
                    foreach (DataRow dr in dt.Rows)
                    {
                        NetMu_Model model = NetMu_Bll.CreatNew.getNetMuDetailInfo(StringHelper.isNumber_int(dr["id"]));
                        sbval.AppendLine("<li class=\"xwx_ContentList\">" + model.MuId + "</li>");
                        sbval.AppendLine("<li class=\"xwx_ContentList1\"><a href='" + DnsRequest.UrlDomainChange(model.MuId, Channel_Enum.Channel_Type.News_Tomb.ToString()) + "' target='_blank'>" + StringHelper.stringformat(StringHelper.RemoveHtml(model.MuName), 16) + "</a></li>");
                        sbval.AppendLine("<li class=\"xwx_ContentList2\">" + model.Hot + "</li>");
                        sbval.AppendLine("<li class=\"xwx_ContentList3\">" + model.CreateDate.ToShortDateString() + "</li>");

                    }
                   
                    sbval.AppendLine("</ul>");
                }
                else
                {
                    sbval.AppendLine("<center><br><br>暂无信息<br><br></center>");
                }

            }
            catch (Exception ex)
            {
                new CustomException(ex);//记录异常
                return "";
            }
            return sbval.ToString();
        }

        /// <summary>
        /// 得到前台创建墓地信息
        /// </summary>
        /// <param name="city"></param>
        /// <param name="pro"></param>
        /// <returns></returns>
        public static string IndexCemeteryList(int num, int city, int pro)
        {
            // The cemetery version of the four-column list, ordered by hot and then Addtime. It
            // builds models from the rows and links by Numid with the News_Cemetery channel.
            StringBuilder sbval = new StringBuilder();
            string TopNum = "";
            if (num > 0)
            {
                TopNum = " Top " + num;
            }
            DataTable dt = ExcuteSqlTextBLL.GetDataTable("Select " + TopNum + " * from Cemetery where Ischeck=1 and isdel=0 "
                + DnsRequest.WhereString("Province", "City", " and ", city, pro) + "    order by hot desc, Addtime desc ");
            try
            {
                if (dt.Rows.Count > 0)
                {

                    sbval.AppendLine("<ul>");
                    sbval.AppendLine("<li class=\"xwx_Title\">馆号</li>");
                    sbval.AppendLine("<li class=\"xwx_Title1\">馆名</li>");
                    sbval.AppendLine("<li class=\"xwx_Title2\">访问量</li>");
                    sbval.AppendLine("<li class=\"xwx_Title3\">建馆日期</li>");
                    sbval.AppendLine("</ul>");
                   sbval.AppendLine("<ul>");
                    foreach (DataRow dr in dt.Rows)
                    {
                        Cemetery_Model model = Cemetery_Bll.CreateNew.GetModel(dr);///得到实体
                        sbval.AppendLine("<li class=\"xwx_ContentList\">" + model.Numid + "</li>");
                        sbval.AppendLine("<li class=\"xwx_ContentList1\"><a href='" + DnsRequest.UrlDomainChange(model.Numid, Channel_Enum.Channel_Type.News_Cemetery.ToString()) + "' target='_blank'>" + StringHelper.stringformat(StringHelper.RemoveHtml(model.Names), 16) + "</a></li>");
                        sbval.AppendLine("<li class=\"xwx_ContentList2\">" + model.Hot + "</li>");
                        sbval.AppendLine("<li class=\"xwx_ContentList3\">" + model.Addtime.ToShortDateString() + "</li>");
                    }
                    sbval.AppendLine("</ul>");
                }
                else
                {
                    sbval.AppendLine("<center><br><br>暂无信息<br><br></center>");
                }

            }
            catch (Exception ex)
            {
                new CustomException(ex);//记录异常
                return "";
            }
            return sbval.ToString();
        }

        /// <summary>
        /// 得到前台创建宗祠信息
        /// </summary>
        /// <param name="city"></param>
        /// <param name="pro"></param>
        /// <returns></returns>
        public static string IndexClanList(int num, int city, int pro)
        {
            // The ancestral-hall version of the four-column list. Here the third column shows
            // AcceeCount rather than a hot value, records are ordered by AcceeCount and then
            // CreateTime, and links use the News_Clan channel with the hall id.
            StringBuilder sbval = new StringBuilder();
            string TopNum = "";
            if (num > 0)
            {
                TopNum = " Top " + num;
            }
            DataTable dt =ExcuteSqlTextBLL.GetDataTable("Select " + TopNum + " * from AncestralHall where Ischeck=1 and isdel=0  "
                + DnsRequest.WhereString("Province", "City", " and ", city, pro) + "  order by AcceeCount desc, CreateTime desc ");
            try
            {
                if (dt.Rows.Count > 0)
                {
                    sbval.AppendLine("<ul>");
                    sbval.AppendLine("<li class=\"xwx_Title\">馆号</li>");
                    sbval.AppendLine("<li class=\"xwx_Title1\">馆名</li>");
                    sbval.AppendLine("<li class=\"xwx_Title2\">访问量</li>");
                    sbval.AppendLine("<li class=\"xwx_Title3\">建馆日期</li>");
                    sbval.AppendLine("</ul>");
                    sbval.AppendLine("<ul>");
                    foreach (DataRow dr in dt.Rows)
                    {
                        AncestralHall_Model model = AncestralHall_Bll.CreatNew.GetModel(dr);///得到实体
                        sbval.AppendLine("<li class=\"xwx_ContentList\">" + model.AncestralHallId + "</li>");
                        sbval.AppendLine("<li class=\"xwx_ContentList1\"><a href='" + DnsRequest.UrlDomainChange(model.AncestralHallId, Channel_Enum.Channel_Type.News_Clan.ToString()) + "' target='_blank'>" + StringHelper.stringformat(StringHelper.RemoveHtml(model.Name), 16) + "</a></li>");
                        sbval.AppendLine("<li class=\"xwx_ContentList2\">" + model.AcceeCount + "</li>");
                        sbval.AppendLine("<li class=\"xwx_ContentList3\">" + model.CreateTime.ToShortDateString() + "</li>");
                    }
                   sbval.AppendLine("</ul>");
                }
                else
                {
                    sbval.AppendLine("<center><br><br>暂无信息<br><br></center>");
                }

            }
            catch (Exception ex)
            {
                new CustomException(ex);//记录异常
                return "";
            }
            return sbval.ToString();
        }

        /// <summary>
        /// 建馆标签
        /// </summary>
        /// <returns></returns>
        public static string IndexTabFlash()
        {
            // Builds a script tag that loads Focus.Aspx with two pipe-separated lists taken from
            // every row of IndexTabAd, newest addtime first. The two lists stay aligned by
            // position, so the nth pictext goes with the nth picTitle.
            StringBuilder sbval = new StringBuilder();

            DataTable dt = ExcuteSqlTextBLL.GetDataTable("Select * from IndexTabAd order by addtime desc");

            string strpictext = "";
            string strpicTitle = "";
            int i = 0;
            foreach (DataRow dr in dt.Rows)
            {
                strpictext += dr["pictext"].ToString();
                strpicTitle += dr["picTitle"].ToString();
                i++;
                // The separator is added only between items. Three rows a, b and c give a|b|c with
                // no trailing pipe, and an empty table gives two empty values.
                if (i < dt.Rows.Count)
                {
                    strpictext += "|";
                    strpicTitle += "|";
                }

            }

            // Both lists are URL-encoded so that the pipes, spaces and non-ASCII text pass through
            // as query values. The script path is relative to the calling page.
            sbval.Append("<script src='Focus.Aspx?picsValue=" + HttpUtility.UrlEncode(strpictext) + "&linksValue=" + HttpUtility.UrlEncode(strpicTitle) + "'></script>");

            return sbval.ToString();
        }

        /// <summary>
        /// 最新创建的纪念馆
        /// </summary>
        /// <param name="city"></param>
        /// <param name="pro"></param>
        /// <returns></returns>
        public static string IndexCreateNewsMemorial(int num, int city, int pro)
        {
            // Lays out the newest checked, undeleted memorials with IsWelfare 0, two per table
            // row, inside li blocks that each hold up to four memorials. Each cell shows the
            // picture, number, name, creator name and creation date.
            StringBuilder sbval = new StringBuilder();
            try
            {
                string TopNum = "";
                if (num > 0)
                {
                    TopNum = " Top " + num;
                }
                DataTable dt = ExcuteSqlTextBLL.GetDataTable("Select " + TopNum + " * from memorial where ischeck=1 and isdel=0 and IsWelfare=0 "
                    + DnsRequest.WhereString("Province", "City", " and ", city, pro) + "  order by Addtime desc ");

                if (dt.Rows.Count > 0)
                {
                    sbval.AppendLine("<ul>");
                    sbval.AppendLine("<li>");
                    // The outer index i marks the start of a pair. The inner loop writes one or
                    // two cells and then sets i to the last cell it wrote, and the breaks below
                    // end both loops once the last record is written.
                    for (int i = 0; i <= dt.Rows.Count; i++)
                    {
                        sbval.AppendLine("<table width='98%' border='0' cellspacing='0' cellpadding='0' align=center>");
                        sbval.AppendLine("<tr>");
                        for (int j = i; j <= dt.Rows.Count; j++)
                        {
                            sbval.AppendLine("<td width=\"50%\">");
                            BrabeNix.Model.memorial_model model = Memorial_Bll.CreateNew.GetModel(dt.Rows[j]);
                            sbval.AppendLine("<table width=\"100%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\">");
                            sbval.AppendLine("<tr>");
                            sbval.AppendLine("<td width=\"76\" height=\"98\" valign=\"top\" background=\"" + System_Lable.SystemGetCache.InstallDir + "images/photo_bg1.jpg\" ><table width=\"100%\" height=\"96\" border=\"0\" cellpadding=\"0\" cellspacing=\"4\">");
                            sbval.AppendLine("<tr>");
                            // Unlike onlineSq, this code prefixes the picture path with the
                            // install directory.
                            sbval.AppendLine("<td valign=\"top\"><a href=\"" + DnsRequest.UrlDomainChange(model.NumId, Channel_Enum.Channel_Type.News_Memorial.ToString()) + "\" target=\"_blank\"><img src=\"" + System_Lable.SystemGetCache.InstallDir + model.Picture + "\"  width=\"70\" height=\"90\" border=\"0\"></a></td>");
                            sbval.AppendLine("</tr>");
                            sbval.AppendLine("</table></td>");
                            sbval.AppendLine("<td valign=\"top\" align=\"left\" >");
                            sbval.AppendLine("<table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">");
                            sbval.AppendLine("<tr>");
                            sbval.AppendLine("<td align=\"right\"><span class=\"red\">馆&nbsp; &nbsp; 号:</span></td>");
                            sbval.AppendLine("<td align=\"left\"><strong>" + model.NumId + "</strong></td>");
                            sbval.AppendLine("</tr>");
                            sbval.AppendLine("<tr>");
                            sbval.AppendLine("<td align=\"right\"><span class=\"red\">馆&nbsp;&nbsp;&nbsp; 名:</span></td>");
                            sbval.AppendLine("<td align=\"left\"><strong>" + StringHelper.stringformat(StringHelper.RemoveHtml(model.Names), 10) + "</strong></td>");
                            sbval.AppendLine("</tr>");
                            sbval.AppendLine("<tr>");
                            sbval.AppendLine("<td colspan=\"2\" align=\"left\"><hr noshade=\"noshade\" width=\"100%\" size=\"1\"></td>");
                            sbval.AppendLine("</tr>   <tr>");
                            sbval.AppendLine("<td  align=\"right\"><span class=\"red\">创 建 人:</span></td>");
                            // The creator's user record is loaded through User_Bll by CreateId for
                            // each memorial, only to print the name after HTML removal and
                            // stringformat with 10.
                            sbval.AppendLine("<td align=\"left\">" + StringHelper.stringformat(StringHelper.RemoveHtml(User_Bll.CreateNew.GetModel(model.CreateId).UserName), 10) + "</td>");
                            sbval.AppendLine("</tr>");
                            sbval.AppendLine("<tr>");
                            sbval.AppendLine("<td width=\"40%\" align=\"right\"><span class=\"red\">创建时间:</span></td>");
                            sbval.AppendLine("<td width=\"60%\"  align=\"left\">" + model.Addtime.ToString("yyyy-MM-dd") + "</td>");
                            sbval.AppendLine("</tr>");
                            sbval.AppendLine("</table></td>");
                            sbval.AppendLine("</tr>");
                            sbval.AppendLine("<tr>");
                            sbval.AppendLine("<td>&nbsp;</td>");
                            sbval.AppendLine("<td valign=\"top\">&nbsp;</td>");
                            sbval.AppendLine("</tr>");
                            sbval.AppendLine("</table>");
                            sbval.AppendLine("</td>");
                            // A row closes when the cell just written is the second of a pair,
                            // meaning j + 1 is even, or when it is the last record. With 3
                            // records, the row stays open after j 0, closes after j 1, and then j
                            // 2 stands alone and closes the second row because 3 is not below the
                            // count.
                            if (!((j + 1) % 2 != 0 && ((j+1) < dt.Rows.Count)))
                            {
                                sbval.AppendLine("</tr>");
                            }
                            // Setting i to j makes the outer loop's i++ start the next pair at the
                            // following record. The same test is repeated so the inner loop is
                            // left right after its row is closed.
                            i=j;
                            if (!((j + 1) % 2 != 0 && ((j + 1) < dt.Rows.Count)))
                            {
                                break;
                            }
                        }
                       
                        sbval.AppendLine("</table>");
                        // After the last record, the current li is closed and the outer loop ends.
                        if ((i + 1) >= dt.Rows.Count)
                        {
                            sbval.AppendLine("</li>");
                            break;//退出
                        }
                        // When i is 3, 7, 11 and so on, four cells have been written since the
                        // last split, so the li is closed and a new one opened. Each li therefore
                        // holds two table rows of two memorials.
                        if ((i + 1) % 4 == 0)//欲结束一栏
                        {
                            sbval.AppendLine("</li><li>");

                        }
                     
                    }

                    sbval.AppendLine(" </ul>");

                }
                else
                {
                    sbval.AppendLine("<center><br><br>暂无最新建馆<br><br></center>");
                }

            }
            catch (Exception ex)
            {
                new CustomException(ex);//记录异常
                return "";
            }
            return sbval.ToString();
        }
        /// <summary>
        /// 最新公益纪念馆
        /// </summary>
        /// <param name="city"></param>
        /// <param name="pro"></param>
        /// <returns></returns>
        public static string PublicCreateNewsMemorial(int num, int city, int pro)
        {
            // Lists the newest welfare memorials (IsWelfare 1) as small picture tiles with the
            // name underneath, using the same optional Top limit and region filter as the other
            // lists. The ul is opened before the row check, so the empty case still returns a ul
            // with a single wide li holding a message. Any exception returns an empty string
            // without logging.
            StringBuilder sbval = new StringBuilder();
            try
            {
                string TopNum = "";
                if (num > 0)
                {
                    TopNum = " Top " + num;
                }
                DataTable dt = ExcuteSqlTextBLL.GetDataTable("Select " + TopNum + " * from memorial where ischeck=1 and isdel=0 and IsWelfare=1 "
                    + DnsRequest.WhereString("Province", "City", " and ", city, pro) + "  order by Addtime desc ");
                sbval.AppendLine("<ul>");
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        memorial_model model = Memorial_Bll.CreateNew.GetModel(dr);//得到实体
                        sbval.AppendLine("<li>");
                        sbval.AppendLine("<table width='76' border='0' align='center' cellpadding='0' cellspacing='0' style='font-size:12px'>");
                        sbval.AppendLine("<tr  height='98'><td align='center'  background='" + System_Lable.SystemGetCache.InstallDir + "images/photo_bg2.jpg'>");
                        // The link uses UrlDomainChange with the News_Memorial channel, and the
                        // stored picture path gets the install directory in front. The name below
                        // is stripped of HTML and passed through stringformat with 12.
                        sbval.AppendLine("<a href='" + DnsRequest.UrlDomainChange(model.NumId, Channel_Enum.Channel_Type.News_Memorial.ToString()) + "' target='_blank'><img src='" + System_Lable.SystemGetCache.InstallDir + model.Picture + "'  width='70' height='90' border='0'></a>");
                        sbval.AppendLine("</td></tr>");
                        sbval.AppendLine("<tr><td align='center' height='25'>" + StringHelper.stringformat(StringHelper.RemoveHtml(model.Names), 12) + "</td></tr>");
                        sbval.AppendLine(" </table>");
                        sbval.AppendLine("</li>");
                    }

                }
                else
                {
                    sbval.AppendLine("<li style='width:400px;'>");

                    sbval.AppendLine("暂时没有公益纪念馆");
                    sbval.AppendLine("</li>");
                }


                sbval.AppendLine("</ul>");

            }
            catch
            {
                return "";
            }
            return sbval.ToString();
        }

        
        
    }

    
}
