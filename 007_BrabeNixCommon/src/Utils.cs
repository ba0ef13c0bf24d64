/*
 * Maps a site-relative path to a disk path, using the request's MapPath when it gives a result and
 * otherwise the application's base directory.
 */
using System;
using System.IO;
using System.Web;

namespace BrabeNix.Common
{
    /// <summary>
    /// 通用工具类
    /// </summary>
    public class Utils
    {
        /// <summary>
        /// 获得站点虚拟路径对应的物理路径
        /// </summary>
        /// <param name="path">虚拟路径，如"/config/siteconfig.config"</param>
        /// <returns>物理路径</returns>
        public static string GetMapPath(string path)
        {
            HttpContext context = HttpContext.Current;
            if (context != null)
            {
                string mapped = context.Server.MapPath(path);
                // Mono对没有工作请求的上下文返回空串，此时按应用程序目录计算
                if (!string.IsNullOrEmpty(mapped))
                {
                    return mapped;
                }
            }
            // Leading "~" and slashes are stripped and both separator kinds turned into the
            // platform one, because Path.Combine returns a rooted second part unchanged; on Linux
            // "~/config/a.config" becomes the base directory joined with "config/a.config".
            string relative = path.TrimStart('~').TrimStart('/', '\\').Replace('/', Path.DirectorySeparatorChar).Replace('\\', Path.DirectorySeparatorChar);
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relative);
        }
    }
}
