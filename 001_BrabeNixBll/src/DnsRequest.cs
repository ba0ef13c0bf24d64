/*
 * Resolves the agent behind a subdomain request to a province and city pair, builds SQL where
 * fragments limited to that pair, and builds content page URLs in path or subdomain form.
 * UrlRequestAgentName reads the current request host, picks the agent name out of it and hands it
 * to RequestCityFun, which looks the agent up; the ids it returns can then be passed to
 * WhereString. The URL and lookup paths read the cached site settings from
 * System_Lable.SystemGetCache, and failures in the lookup paths leave the ids at zero.
 */
using System;
using System.Web;
namespace BrabeNix.Bll
{
	/// <summary>
	///二级域名 域名解析主文件
	/// </summary>
    public class DnsRequest
        : System.Web.UI.Page
	{
		public DnsRequest()
		{
		}

        /// <summary>
        /// 二级域名返回代理ID
        /// </summary>
        /// <param name="AgentUserName">二级域名，对应代理UserNme</param>
        /// <param name="RequestCity">返回的，请求中城市</param>
        /// <param name="RequestPro">返回的，请求中省份</param>
        public static void RequestCityFun(object AgentUserName, out int RequestCity, out int RequestPro)
        {
            // Both outputs start at zero so that a missing name, no matching agent, or any
            // exception all report 0 for province and city.
            RequestPro = 0;
            RequestCity = 0;
            try
            {
                if (AgentUserName != null && !string.IsNullOrEmpty(AgentUserName.ToString()))
                {
                    // Single quotes in the name are doubled before it is placed inside the quoted
                    // SQL literal. The query selects LoginPro first and LoginCity second, which is
                    // why column 1 feeds RequestCity and column 0 feeds RequestPro below.
                    System.Data.DataTable PublicTable = ExcuteSqlTextBLL.GetDataTable(string.Format("Select Top 1 LoginPro,LoginCity from Agent Where AgentUserName='{0}'",AgentUserName.ToString().Replace("'", "''")));
                    if (PublicTable.Rows.Count > 0)
                    {
                        RequestCity = BrabeNix.Common.StringHelper.isNumber_int(PublicTable.Rows[0][1]);
                        RequestPro = BrabeNix.Common.StringHelper.isNumber_int(PublicTable.Rows[0][0]);
                    }
                    else
                    {
                        RequestPro = 0;
                        RequestCity = 0;
                    }
                }
                else
                {
                    RequestPro = 0;
                    RequestCity = 0;
                }

            }
            catch
            {

                RequestPro = 0;
                RequestCity = 0;
            }
        }

        #region 添加Where字符串
        /// <summary>
        /// 组装where，本函数用来请求传过来的域名，控制查询字符串。
        /// </summary>
        /// <param name="ProColumn">省份字段</param>
        /// <param name="CityColumn">城市字段</param>
        /// <param name="BeginIsAnd">开始符号</param>
        /// <param name="RequestCity"></param>
        /// <param name="RequestPro"></param>
        /// <returns></returns>
        public static string WhereString(string ProColumn, string CityColumn, string BeginIsAnd, int RequestCity, int RequestPro)
        {
            string SqlStr = "";
            // The fragment is produced only when both ids are non-zero. For example, ProColumn
            // "P", CityColumn "C", BeginIsAnd " and ", RequestCity 3 and RequestPro 5 give " and
            // (P=5 and C=3 )"; if either id is 0 the result is an empty string.
            if (RequestCity != 0 && RequestPro != 0)
            {
                if (BeginIsAnd != "")
                {
                    SqlStr += BeginIsAnd;
                }
                SqlStr += "(" + ProColumn + "=" + RequestPro + " and " + CityColumn + "=" + RequestCity + " )";
            }
            return SqlStr;
        }
        #endregion

        /// <summary>
        /// 二级域名变化
        /// </summary>
        /// <param name="Demain"></param>
        /// <param name="Numid"></param>
        /// <param name="ChannelId"></param>
        /// <returns></returns>
        public static string UrlDomainChange(string Demain, string Numid, string ChannelId)
        {
            string UrlStr = "";
            try
            {
                BrabeNix.Config.SiteConfigInfo configInfo = Bll.System_Lable.SystemGetCache;
                if (Demain == "localhost")
                {
                    UrlStr = configInfo.SiteUrl + "Html/" + ChannelId + "/" + Numid + ".html";
                }
                else if (configInfo.IsDns == 1)
                {
                    UrlStr = "http://" + Numid + "." + ChannelId + "." + configInfo.DnsUrl;
                }
                else
                {
                    UrlStr = configInfo.SiteUrl + "Html/" + ChannelId + "/" + Numid + ".html";
                }
            }
            catch
            {
                // If reading the settings throws, a root-relative path with the same layout is
                // returned.
                UrlStr = "/Html/" + ChannelId + "/" + Numid + ".html";
            }
            return UrlStr;
        }

        /// <summary>
        /// 二级域名变化，重载方法
        /// </summary>
        /// <param name="Numid"></param>
        /// <param name="ChannelId"></param>
        /// <returns></returns>
        public static string UrlDomainChange(string Numid, string ChannelId)
        {
            string Demain = HttpContext.Current.Request.Url.Host.ToString();
            return UrlDomainChange(Demain, Numid, ChannelId);
        }

        /// <summary>
        /// 级域名返回 RequestCity，RequestPro
        /// </summary>
        /// <param name="RequestCity"></param>
        /// <param name="RequestPro"></param>
        public static void UrlRequestAgentName(out int RequestCity, out int RequestPro)
        {
            RequestCity = 0;
            RequestPro = 0;
            HttpRequest Request = HttpContext.Current.Request;
            object AgentName = null;
            try
            {
                if (Bll.System_Lable.SystemGetCache.IsDns == 1)
                {
                    // Only a host of exactly four dot-separated labels is considered, such as
                    // a.web.b.c: the first label becomes the agent name when the second is "web"
                    // and the last two, joined by a dot, equal DnsUrl with slashes removed,
                    // trimmed and lowercased.
                    string[] Adrr = Request.Url.Host.Split('.');
                    if (Adrr.Length == 4)
                    {
                        string HelpDomain = Adrr[0].ToString();
                        string Domain3 = Adrr[1].ToString().ToLower();
                        string Domain = Adrr[2].ToString().ToLower();
                        string Demain = Adrr[3].ToString().ToLower();
                        if (Domain3 == "web" && (Domain + "." + Demain) == Bll.System_Lable.SystemGetCache.DnsUrl.Replace("/", "").ToLower().Trim())
                        {
                            AgentName = HelpDomain;
                        }
                    }
                    // This runs even when no agent name was found; RequestCityFun then sees null
                    // and returns zeros.
                    RequestCityFun(AgentName, out RequestCity, out RequestPro);
                }
            }
            catch
            {
                RequestCity = 0;
                RequestPro = 0;
            }
        }
	}
}
