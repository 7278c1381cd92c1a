/*
 * Stores values of type T under string keys with a sliding expiry in minutes. The constructor
 * picks one store for the instance's lifetime: the ASP.NET cache when a current HttpContext with a
 * cache exists, otherwise the process-wide MemoryCache.Default. After that, every method branches
 * on whether mc was set. Each store is given a callback that raises removedFromCache with the key
 * and value whenever an entry leaves the cache, whether by expiry or by RemoveCache.
 */
using System;
using System.Collections.Generic;

using System.Linq.Expressions;

using System.Runtime.Caching;
using System.Web;
using System.Web.Caching;

namespace common
{
    public class EventCache<T> : EventArgs
    {
        public string Key;
        public T Value;
        internal EventCache(string key, T value)
        {
            Key = key;
            Value = value;
        }
    }


 

    public class CacheSystem<T>
    {
        public event EventHandler<EventCache<T>> removedFromCache;

        /// <summary>
        /// Each instance keeps the store it picked, with its own removal callback.
        /// </summary>
        MemoryCache mc;

        System.Web.Caching.Cache httpCache = null;
        CacheEntryRemovedCallback removedEntry;
        CacheItemRemovedCallback removedItem;
        public CacheSystem()
        {
            if (System.Web.HttpContext.Current == null || System.Web.HttpContext.Current.Cache == null)
            {

                // MemoryCache.Default is a single store for the whole process, so keys are shared
                // with every other instance that uses it, whatever their T.
                this.mc = MemoryCache.Default;
                removedEntry = new CacheEntryRemovedCallback(EntryRemovedCallback);


            }
            else
            {
                this.httpCache = HttpContext.Current.Cache;
                removedItem = new CacheItemRemovedCallback(ItemRemovedCallback);
            }
        }

        public void AddCache(string key, T value, int  Minutes)
        {
            // Whole minutes only. For example, 90 gives a span of 1 hour 30 minutes, and 0 gives a
            // zero sliding window.
            TimeSpan tm = new TimeSpan(0, Minutes, 0);
            if (mc != null)
            {
                CacheItemPolicy policy = new CacheItemPolicy();
                policy.SlidingExpiration = tm;
                policy.RemovedCallback = removedEntry;
                policy.Priority = System.Runtime.Caching.CacheItemPriority.Default;
                // Add keeps an existing entry with the same key, so adding a key again neither
                // replaces its value nor resets its expiry.
                mc.Add(key, value, policy);

            }
            else
            {
                
                // No dependency and no absolute expiry, so only the sliding window tm ends the
                // entry. As with the memory branch, an existing key is left unchanged.
                httpCache.Add(key, value, null, System.Web.Caching.Cache.NoAbsoluteExpiration, tm, System.Web.Caching.CacheItemPriority.Normal, removedItem);
            }

        }

        public T GetValue(string Key) 
        {
            try
            {
                if (mc != null)
                {
                    // A missing key yields null. The cast then gives null for a reference T but
                    // throws for a value T, and the catch turns that, or any wrong-typed entry,
                    // into default(T).
                    return (T)mc.Get(Key);
                }
                return (T)httpCache.Get(Key);
            }
            catch (Exception)
            {
                
                return default(T); 
            }
        }

        public void RemoveCache(string Key)
        {
            if (mc != null)
            {
                mc.Remove(Key);
            }
            else 
            {
                httpCache.Remove(Key);
            }
        }


        private void EntryRemovedCallback(CacheEntryRemovedArguments arguments)
        {
            // Runs on every removal reason. Nothing is raised if no handler is subscribed.
            if (removedFromCache != null)
            {
                string key = arguments.CacheItem.Key;
                T value = (T)arguments.CacheItem.Value;
                removedFromCache(this, new EventCache<T>(key, value));
            }
        }

        private void ItemRemovedCallback(string key, object value, CacheItemRemovedReason reason)
        {
            if (removedFromCache != null)
            {
                removedFromCache(this, new EventCache<T>(key, (T)value));
            }
        }
    }
}
