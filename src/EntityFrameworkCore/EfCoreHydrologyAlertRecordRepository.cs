/*
 * Stores alert records through EF Core and keeps one record per device number in the memory cache,
 * which is shared beyond a single scope. UpdateCloseAsync writes the closing fields in one
 * set-based update and then returns the database's copy. It neither reads nor updates the cache,
 * so a cached record can differ from the stored one.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.Hydrology.Alerts;

namespace Zalvotia.Ics.Hydrology.EntityFrameworkCore
{
    public class EfCoreHydrologyAlertRecordRepository : EfCoreRepository<HydrologyDbContext, HydrologyAlertRecord, Guid>, IHydrologyAlertRecordRepository
    {
        private readonly IMemoryCache _cache;

        public EfCoreHydrologyAlertRecordRepository(HydrologyDbContext dbContext, IMemoryCache cache)
            : base(dbContext)
        {
            _cache = cache;
        }

        /// <summary>
        /// Sets the closing fields in one update statement; null for an unknown id.
        /// </summary>
        public async Task<HydrologyAlertRecord> UpdateCloseAsync(Guid id, bool isClosed, Guid? closerId, string closerName, DateTime? closeTime, string closeContent)
        {
            // ExecuteUpdateAsync bypasses the change tracker: it writes only these columns and
            // returns the number of rows changed, 0 for an unknown id.
            var updated = await DbSet.Where(r => r.Id == id).ExecuteUpdateAsync(s => s
                .SetProperty(r => r.IsClosed, isClosed)
                .SetProperty(r => r.CloserId, closerId)
                .SetProperty(r => r.CloserName, closerName)
                .SetProperty(r => r.CloseTime, closeTime)
                .SetProperty(r => r.CloseContent, closeContent));
            if (updated == 0)
            {
                return null;
            }

            // FindEntry looks only at entities this context already tracks, without a query; a
            // tracked copy still holds its old values after the update.
            var tracked = DbSet.Local.FindEntry(id);
            if (tracked == null)
            {
                return await DbSet.FindAsync(id);
            }

            // Reloading replaces every property with the database values, so unsaved local changes
            // to other fields are dropped as well.
            await tracked.ReloadAsync();
            return tracked.Entity;
        }

        public Task<HydrologyAlertRecord> GetCacheAsync(string deviceNo)
        {
            // The tuple key compares by value, so equal type name and device number find the
            // entry; a device never set gives null.
            return Task.FromResult(_cache.Get<HydrologyAlertRecord>((nameof(HydrologyAlertRecord), deviceNo)));
        }

        public Task SetCacheAsync(string deviceNo, HydrologyAlertRecord entity)
        {
            // No expiry is given; the entry is this very instance and stays until the same key is
            // set again or the cache evicts it.
            _cache.Set((nameof(HydrologyAlertRecord), deviceNo), entity);
            return Task.CompletedTask;
        }
    }
}
