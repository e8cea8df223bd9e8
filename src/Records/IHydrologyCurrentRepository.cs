/*
 * Adds a single-call insert-or-update for current readings to the standard repository.
 */
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Hydrology.Records
{
    public interface IHydrologyCurrentRepository : IRepository<HydrologyCurrent, string>
    {
        Task<HydrologyCurrent> InsertOrUpdateAsync(HydrologyCurrent entity);
    }
}
