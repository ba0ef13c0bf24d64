/*
 * Thin wrapper over the process-wide ASP.NET runtime cache: reads and writes by key, and
 * ClearCache empties every entry. Entries are inserted with no expiry or dependency, so they stay
 * until overwritten, cleared, or evicted by the runtime.
 */
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Caching;

namespace BrabeNix.Common
{
    /// <summary>
    /// 缓存操作类（使用HttpRuntime.Cache）
    /// </summary>
    public class Caches
    {
        /// <summary>
        /// 读取缓存
        /// </summary>
        /// <param name="key">缓存键</param>
        /// <returns>缓存对象，不存在时返回null</returns>
        public object GetCache(string key)
        {
            // A missing or evicted key gives null, so callers check before casting.
            return HttpRuntime.Cache.Get(key);
        }

        /// <summary>
        /// 写入缓存（已存在时覆盖）
        /// </summary>
        /// <param name="key">缓存键</param>
        /// <param name="value">缓存对象</param>
        public void SetCache(string key, object value)
        {
            HttpRuntime.Cache.Insert(key, value);
        }

        /// <summary>
        /// 清除全部缓存
        /// </summary>
        public void ClearCache()
        {
            Cache cache = HttpRuntime.Cache;
            // Keys are gathered first and removed in a second pass, so the cache is not changed
            // while its enumerator is still walking it.
            List<string> keys = new List<string>();
            IDictionaryEnumerator item = cache.GetEnumerator();
            while (item.MoveNext())
            {
                keys.Add(item.Key.ToString());
            }
            foreach (string key in keys)
            {
                cache.Remove(key);
            }
        }
    }
}
