/*
 * Provides GetOrFindAsync, the read-through helper the repositories use for caches that should
 * hold only values that were found.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Caching.Memory;

namespace Zalvotia.Ics.Hydrology.EntityFrameworkCore
{
    internal static class MemoryCacheExtensions
    {
        /// <summary>
        /// The cached value, else what find returns, kept only when found.
        /// </summary>
        public static async Task<T> GetOrFindAsync<T>(this IMemoryCache cache, object key, Func<Task<T>> find) where T : class
        {
            if (cache.TryGetValue(key, out T value))
            {
                return value;
            }

            value = await find();
            // A null result is not stored, so a miss calls find again next time, and a row added
            // later is then picked up.
            if (value != null)
            {
                cache.Set(key, value);
            }
            return value;
        }
    }
}
