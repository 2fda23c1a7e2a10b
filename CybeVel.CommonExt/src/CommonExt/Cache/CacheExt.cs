using System;
using System.Collections.Concurrent;

namespace CybeVel.CommonExt.Cache
{
    /// <summary>
    /// Process-wide key/object cache shared by the meta-command loader, the option table
    /// ("CacheAppOption") and the LOV editors. An entry past its expiry reads as absent.
    /// </summary>
    public static class CacheExt
    {
        private static readonly ConcurrentDictionary<string, Tuple<object, DateTime>> _cache = new ConcurrentDictionary<string, Tuple<object, DateTime>>();

        /// <summary>
        /// Returns the cached object, or null when the key is absent or expired.
        /// </summary>
        public static object GetCacheObject(string key)
        {
            Tuple<object, DateTime> entry;
            if (key == null || !_cache.TryGetValue(key, out entry))
            {
                return null;
            }
            if (entry.Item2 < DateTime.Now)
            {
                _cache.TryRemove(key, out entry);
                return null;
            }
            return entry.Item1;
        }

        public static void ClearCache()
        {
            _cache.Clear();
        }

        /// <summary>
        /// Caches a meta command definition for the given number of hours.
        /// </summary>
        public static void AddMetaCommandCacheObject(string key, MetaCommand mq, int hours = 1)
        {
            AddCacheObject(key, mq, DateTime.Now.AddHours(hours));
        }

        /// <summary>
        /// Caches an object until the cache is cleared.
        /// </summary>
        public static void AddInfiniteCacheObject(string key, object value)
        {
            AddCacheObject(key, value, DateTime.MaxValue);
        }

        /// <summary>
        /// Caches an object for 60 minutes.
        /// </summary>
        public static void AddCacheObject60(string key, object value)
        {
            AddCacheObject(key, value, DateTime.Now.AddMinutes(60));
        }

        private static void AddCacheObject(string key, object value, DateTime expires)
        {
            _cache[key] = Tuple.Create(value, expires);
        }
    }
}
