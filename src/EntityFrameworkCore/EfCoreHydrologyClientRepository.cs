using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.Hydrology.Clients;

namespace Zalvotia.Ics.Hydrology.EntityFrameworkCore
{
    public class EfCoreHydrologyClientRepository : EfCoreRepository<HydrologyDbContext, HydrologyClient, Guid>, IHydrologyClientRepository
    {
        private readonly IMemoryCache _cache;

        public EfCoreHydrologyClientRepository(HydrologyDbContext dbContext, IMemoryCache cache)
            : base(dbContext)
        {
            _cache = cache;
        }

        /// <summary>
        /// A null id selects the devices with no threshold profile attached.
        /// </summary>
        public async Task<string[]> GetByDeviceNoArrayAsync(Guid? id)
        {
            return await DbSet.Where(c => c.AlertId == id).Select(c => c.DeviceNo).ToArrayAsync();
        }

        public async Task<HydrologyClient> GetByDeviceNoAsync(string deviceNo)
        {
            return await DbSet.FirstOrDefaultAsync(c => c.DeviceNo == deviceNo);
        }

        /// <summary>
        /// Keeps a found device in the cache; an unknown number is not cached.
        /// </summary>
        public Task<HydrologyClient> GetCacheAsync(string deviceNo)
        {
            return _cache.GetOrFindAsync((nameof(HydrologyClient), deviceNo), () => GetByDeviceNoAsync(deviceNo));
        }
    }
}
