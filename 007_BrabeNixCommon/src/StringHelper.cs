/*
 * Static helpers shared across the layers: appSettings reads, client IP lookup, lenient conversion
 * of strings or database values to int, decimal and DateTime, and small text operations. The
 * conversions do not throw on bad input; each returns a fixed fallback instead, 0 for numbers and
 * the current time for dates, so a 0 result may mean either a stored zero or unreadable input.
 */
using System;
using System.Configuration;
using System.Text.RegularExpressions;
using System.Web;

namespace BrabeNix.Common
{
    /// <summary>
    /// 字符串处理类：读取配置、类型转换、截取与过滤
    /// </summary>
    public class StringHelper
    {
        /// <summary>
        /// 读取web.config中appSettings的配置值
        /// </summary>
        /// <param name="key">配置键名</param>
        /// <returns>配置值，不存在时返回空字符串</returns>
        public static string ReadConfig(string key)
        {
            string value = ConfigurationManager.AppSettings[key];
            // A missing key becomes an empty string, so callers compare with "" rather than null,
            // as Cookie.Del does.
            return value == null ? "" : value;
        }

        /// <summary>
        /// 获取客户端IP地址，没有请求上下文时返回127.0.0.1
        /// </summary>
        /// <returns>IP地址</returns>
        public static string Ip()
        {
            HttpContext context = HttpContext.Current;
            if (context == null)
            {
                // Without a request, as in background work, the loopback address is returned.
                return "127.0.0.1";
            }
            string ip = context.Request.UserHostAddress;
            return string.IsNullOrEmpty(ip) ? "127.0.0.1" : ip;
        }

        /// <summary>
        /// 转换为整数，不能转换时返回0
        /// </summary>
        /// <param name="o">字符串或数据库字段值</param>
        /// <returns>整数</returns>
        public static int isNumber_int(object o)
        {
            // DBNull is checked so DataRow field values can be passed straight in.
            if (o == null || o == DBNull.Value)
            {
                return 0;
            }
            // Trimming lets " 42 " parse as 42.
            string s = o.ToString().Trim();
            int result;
            if (int.TryParse(s, out result))
            {
                return result;
            }
            // 带小数的数值（如decimal字段"5.00"）取整数部分
            decimal d;
            // The range check keeps the cast from overflowing: "5.00" gives 5, "-3.9" gives -3
            // because Truncate drops the fraction toward zero, and "3000000000" fails the check
            // and returns 0.
            if (decimal.TryParse(s, out d) && d >= int.MinValue && d <= int.MaxValue)
            {
                return (int)decimal.Truncate(d);
            }
            return 0;
        }

        /// <summary>
        /// 转换为decimal，不能转换时返回0
        /// </summary>
        /// <param name="o">字符串或数据库字段值</param>
        /// <returns>数值</returns>
        public static decimal isNumber_decimal(object o)
        {
            if (o == null || o == DBNull.Value)
            {
                return 0;
            }
            decimal result;
            // Parsed with the current culture's number rules; null, DBNull and non-numeric text
            // all give 0.
            return decimal.TryParse(o.ToString().Trim(), out result) ? result : 0;
        }

        /// <summary>
        /// 转换为日期时间，不能转换时返回当前时间
        /// </summary>
        /// <param name="o">字符串或数据库字段值</param>
        /// <returns>日期时间</returns>
        public static DateTime isDatetime(object o)
        {
            // A DateTime, such as a datetime column value, is returned as is without a round trip
            // through text.
            if (o is DateTime)
            {
                return (DateTime)o;
            }
            DateTime result;
            if (o != null && o != DBNull.Value && DateTime.TryParse(o.ToString().Trim(), out result))
            {
                return result;
            }
            // Null, DBNull and unparseable text all fall back to DateTime.Now, so a bad value
            // reads as the moment of the call.
            return DateTime.Now;
        }

        /// <summary>
        /// 按分隔符拆分字符串
        /// </summary>
        /// <param name="s">源字符串</param>
        /// <param name="sep">分隔符</param>
        /// <returns>字符串数组，源字符串为空时返回空数组</returns>
        public static string[] SplitString(string s, string sep)
        {
            if (string.IsNullOrEmpty(s))
            {
                return new string[0];
            }
            // StringSplitOptions.None keeps empty parts: "a,,b" split on "," gives three items
            // with an empty middle one, and a trailing separator adds an empty last item.
            return s.Split(new string[] { sep }, StringSplitOptions.None);
        }

        /// <summary>
        /// 去除HTML标签
        /// </summary>
        /// <param name="s">含HTML的字符串</param>
        /// <returns>纯文本</returns>
        public static string RemoveHtml(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return "";
            }
            // Drops everything from each "<" to the next ">", so "<b>Hi</b>" becomes "Hi";
            // entities such as &amp; are left as they are.
            return Regex.Replace(s, @"<[^>]*>", "");
        }

        /// <summary>
        /// 截取字符串，超过指定长度时截断并加"..."
        /// </summary>
        /// <param name="s">源字符串</param>
        /// <param name="len">保留的字符数</param>
        /// <returns>截取后的字符串</returns>
        public static string stringformat(string s, int len)
        {
            if (string.IsNullOrEmpty(s))
            {
                return "";
            }
            // A negative len returns the text unchanged and len 0 on non-empty text gives just
            // "..."; with len 3, "abcdef" becomes "abc...", so the output can be three characters
            // longer than len.
            if (len < 0 || s.Length <= len)
            {
                return s;
            }
            return s.Substring(0, len) + "...";
        }

        /// <summary>
        /// 格式化在线时长（分钟）为"X小时X分钟"
        /// </summary>
        /// <param name="s">在线分钟数</param>
        /// <returns>格式化的时长</returns>
        public static string FromatOnlineTime(string s)
        {
            // Goes through isNumber_int, so empty or bad text counts as 0 minutes and "90.5" as
            // 90.
            int minutes = isNumber_int(s);
            if (minutes < 0)
            {
                minutes = 0;
            }
            int hours = minutes / 60;
            if (hours > 0)
            {
                // For 125 minutes, hours is 2 and the remainder 5, giving "2小时5分钟"; under 60
                // minutes only the minute part is shown, so 45 gives "45分钟".
                return hours.ToString() + "小时" + (minutes % 60).ToString() + "分钟";
            }
            return minutes.ToString() + "分钟";
        }
    }
}
