/*
 * Reads, writes and deletes cookies that carry named subkeys, working on the current request and
 * response. Values are URL-encoded by SetObj and decoded by GetValue, so the two are meant to be
 * used as a pair. Written cookies are also put into the request collection, so reads later in the
 * same request see them, and Del expires a cookie under the configured Cook_Domain.
 */
using System;
using System.Collections.Specialized;
using System.Web;

namespace BrabeNix.Common
{
    /// <summary>
    /// Cookie操作类（带子键的Cookie）
    /// </summary>
    public class Cookie
    {
        /// <summary>
        /// 读取Cookie子键的值
        /// </summary>
        /// <param name="cookieName">Cookie名称</param>
        /// <param name="key">子键名称</param>
        /// <returns>子键的值；Cookie不存在返回"CookieNonexistence"，子键不存在返回"KeyNonexistence"</returns>
        public static string GetValue(string cookieName, string key)
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies[cookieName];
            // A missing cookie and a missing subkey return two different marker strings instead of
            // null, so callers compare the result with them.
            if (cookie == null)
            {
                return "CookieNonexistence";
            }
            string value = cookie.Values[key];
            if (value == null)
            {
                return "KeyNonexistence";
            }
            // Undoes the UrlEncode in SetObj: a value "a b" is stored as "a+b" and comes back as
            // "a b".
            return HttpUtility.UrlDecode(value);
        }

        /// <summary>
        /// 写入带子键的Cookie
        /// </summary>
        /// <param name="cookieName">Cookie名称</param>
        /// <param name="expTime">过期时间（分钟），小于等于0时为浏览器会话Cookie</param>
        /// <param name="values">子键及其值</param>
        public static void SetObj(string cookieName, int expTime, NameValueCollection values)
        {
            // Passes an empty domain, so no Domain is set and the browser scopes the cookie to the
            // host that sent it.
            SetObj(cookieName, expTime, values, "");
        }

        /// <summary>
        /// 写入带子键的Cookie，并指定作用域名
        /// </summary>
        /// <param name="cookieName">Cookie名称</param>
        /// <param name="expTime">过期时间（分钟），小于等于0时为浏览器会话Cookie</param>
        /// <param name="values">子键及其值</param>
        /// <param name="domain">Cookie作用域名，为空时不设置</param>
        public static void SetObj(string cookieName, int expTime, NameValueCollection values, string domain)
        {
            HttpCookie cookie = new HttpCookie(cookieName);
            // The cookie is built fresh from the given keys only, so subkeys of an earlier cookie
            // with the same name are not carried over.
            foreach (string key in values.AllKeys)
            {
                cookie.Values[key] = HttpUtility.UrlEncode(values[key]);
            }
            // With expTime 30 the cookie expires 30 minutes after the server's local now; zero or
            // less leaves Expires unset, which makes it a session cookie.
            if (expTime > 0)
            {
                cookie.Expires = DateTime.Now.AddMinutes(expTime);
            }
            if (!string.IsNullOrEmpty(domain))
            {
                cookie.Domain = domain;
            }
            // Set replaces a cookie of the same name already queued in the response rather than
            // adding a second header.
            HttpContext.Current.Response.Cookies.Set(cookie);
            // 同一请求内随后读取即可得到新值（与ASP.NET写入Response.Cookies的行为一致）
            HttpContext.Current.Request.Cookies.Set(cookie);
        }

        /// <summary>
        /// 删除Cookie（设为已过期，作用域名取配置Cook_Domain）
        /// </summary>
        /// <param name="cookieName">Cookie名称</param>
        public static void Del(string cookieName)
        {
            HttpCookie cookie = new HttpCookie(cookieName);
            // An expiry in the past tells the browser to drop the cookie.
            cookie.Expires = DateTime.Now.AddDays(-1);
            // 与写入时（Cook_Domain）的作用域名一致，浏览器才会删除该Cookie
            string domain = StringHelper.ReadConfig("Cook_Domain");
            if (domain != "")
            {
                cookie.Domain = domain;
            }
            HttpContext.Current.Response.Cookies.Set(cookie);
            // Removing it from the request makes later GetValue calls in this request report the
            // cookie as missing.
            HttpContext.Current.Request.Cookies.Remove(cookieName);
        }
    }
}
