/*
 * Keeps the site configuration in a cache under a key built from the cache prefix and the
 * SystemCache setting, and fills site placeholders in template text from it. SystemGetCache loads
 * the configuration on first use or whenever the entry is missing, and GetSysInfo reads through it
 * for each placeholder.
 */
using System;
using BrabeNix.Common;
using BrabeNix.Config;
namespace BrabeNix.Bll
{
    /// <summary>
    /// 系统标签
    /// </summary>
    public class System_Lable
    {
        #region 获取缓存配置
        /// <summary>
        /// 获取全局配置
        /// </summary>
        public static SiteConfigInfo SystemGetCache
        {
            get
            {
                // When the entry is missing, SiteConfig.GetConfig() is stored first, then the
                // entry is read again for the return value.
                if (GetCaches.GetCache(SiteCachePrefix) == null)
                {
                    GetCaches.SetCache(SiteCachePrefix, SiteConfig.GetConfig());
                }
                return (SiteConfigInfo)GetCaches.GetCache(SiteCachePrefix);
            }
        }

        /// <summary>
        /// 刷新缓存
        /// </summary>
        public static void RefreshSystemCache()
        {
            // ClearCache is called only when the site entry is present; once the entry is gone,
            // the next SystemGetCache read loads the configuration again.
            if (GetCaches.GetCache(SiteCachePrefix) != null)
            {
                GetCaches.ClearCache();
            }
        }
        #endregion

        /// <summary>
        /// 获取网站基本配置信息
        /// </summary>
        /// <param name="Context">字符串</param>
        /// <returns>网站基本配置信息</returns>
        public static string GetSysInfo(string Context)
        {
            if (!String.IsNullOrEmpty(Context))
            {
                // Each placeholder is replaced in its own try block, so a failure reading one
                // setting leaves that placeholder in place and the rest still run. Null or empty
                // text is returned as it came.
                try
                {
                    Context = Context.Replace("[$WebDir$]", SystemGetCache.InstallDir);
                }
                catch { }
                try
                {
                    Context = Context.Replace("[$WebName$]", SystemGetCache.SiteName);
                }
                catch { }
                try
                {
                    Context = Context.Replace("[$WebTitle$]", SystemGetCache.SiteTitle);
                }
                catch { }
                try
                {
                    Context = Context.Replace("[$WebUrl$]", SystemGetCache.SiteUrl);
                }
                catch { }
                try
                {
                    Context = Context.Replace("[$WebUrl$]", SystemGetCache.SiteUrl);
                }
                catch { }
                try
                {
                    Context = Context.Replace("[$Keywords$]", SystemGetCache.Meta_Keywords);
                }
                catch { }
                try
                {
                    Context = Context.Replace("[$Description$]", SystemGetCache.Meta_Description);
                }
                catch { }

            }
            return Context;
        }
        private static System.Text.RegularExpressions.Regex ScriptRx = new System.Text.RegularExpressions.Regex(@"(\[\$ScriptMemory\((?<selectnum>([0-9]+))\)\$\])", System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
        private static Caches GetCaches = new Caches();

        /// <summary>
        /// The key is the shared BaseConfig prefix followed by the SystemCache value read from
        /// configuration.
        /// </summary>
        private static string SiteCachePrefix = BaseConfig.GetCachePrefix + StringHelper.ReadConfig("SystemCache");
    }

}
