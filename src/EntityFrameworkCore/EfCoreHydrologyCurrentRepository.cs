/*
 * Keeps one current reading per string id. InsertOrUpdateAsync either inserts the given entity or
 * copies its reading onto the stored one and saves.
 */
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.Hydrology.Records;

namespace Zalvotia.Ics.Hydrology.EntityFrameworkCore
{
    public class EfCoreHydrologyCurrentRepository : EfCoreRepository<HydrologyDbContext, HydrologyCurrent, string>, IHydrologyCurrentRepository
    {
        public EfCoreHydrologyCurrentRepository(HydrologyDbContext dbContext)
            : base(dbContext)
        {
        }

        /// <summary>
        /// Inserts a new id; for a known id overwrites the stored reading.
        /// </summary>
        public async Task<HydrologyCurrent> InsertOrUpdateAsync(HydrologyCurrent entity)
        {
            // FindAsync returns the tracked instance when this context has one, else it queries by
            // key.
            var stored = await DbSet.FindAsync(entity.Id);
            if (stored == null)
            {
                return await InsertAsync(entity);
            }

            // Only these three values are copied, and the argument itself is not attached, so
            // callers must use the returned object. For example, D1 at 1.5 and then 2.5 leaves one
            // row holding 2.5.
            stored.RecordTime = entity.RecordTime;
            stored.WaterDistance = entity.WaterDistance;
            stored.Temperature = entity.Temperature;
            await DbContext.SaveChangesAsync();
            return stored;
        }
    }
}
