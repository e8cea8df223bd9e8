/*
 * Stores alert profiles through EF Core; GetCacheAsync serves a profile from the shared memory
 * cache after its first successful lookup by id.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Caching.Memory;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.Hydrology.Alerts;

namespace Zalvotia.Ics.Hydrology.EntityFrameworkCore
{
    public class EfCoreHydrologyAlertSettingRepository : EfCoreRepository<HydrologyDbContext, HydrologyAlertSetting, Guid>, IHydrologyAlertSettingRepository
    {
        private readonly IMemoryCache _cache;

        public EfCoreHydrologyAlertSettingRepository(HydrologyDbContext dbContext, IMemoryCache cache)
            : base(dbContext)
        {
            _cache = cache;
        }

        /// <summary>
        /// Keeps a found profile in the cache; an unknown id is not cached.
        /// </summary>
        public Task<HydrologyAlertSetting> GetCacheAsync(Guid id)
        {
            // Once cached, the profile is never refreshed, so later changes in the database are
            // not seen through this method.
            return _cache.GetOrFindAsync((nameof(HydrologyAlertSetting), id), () => DbSet.FindAsync(id).AsTask());
        }
    }
}
