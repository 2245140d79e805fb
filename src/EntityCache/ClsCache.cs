/*
 * Keeps one cache per context guid in a static, process-wide dictionary. GetOrCreate returns the
 * existing cache or adds one, and GetCache only looks up, giving null when none exists.
 */
using System;
using System.Collections.Concurrent;

namespace EntityCache
{
    /// <summary>
    /// What the DAL has read for one context, kept until the context's cache is disposed.
    /// </summary>
    public class ClsCache : IDisposable
    {
        private static readonly ConcurrentDictionary<string, ClsCache> Caches = new ConcurrentDictionary<string, ClsCache>();

        private readonly string _contextGuid;

        private ClsCache(string contextGuid) => _contextGuid = contextGuid;

        public ConcurrentDictionary<string, object> Items { get; } = new ConcurrentDictionary<string, object>();

        public static ClsCache GetCache(string contextGuid) => Caches.TryGetValue(contextGuid, out var cache) ? cache : null;

        public static ClsCache GetOrCreate(string contextGuid) => Caches.GetOrAdd(contextGuid, guid => new ClsCache(guid));

        public void Dispose()
        {
            Items.Clear();
            // Removing the entry means the next GetOrCreate for this guid makes a new, empty
            // cache.
            Caches.TryRemove(_contextGuid, out _);
        }
    }
}
