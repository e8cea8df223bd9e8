/*
 * Extends the standard client repository with lookups by device number, one of which returns an
 * array of strings for a nullable id.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Hydrology.Clients
{
    public interface IHydrologyClientRepository : IRepository<HydrologyClient, Guid>
    {
        Task<string[]> GetByDeviceNoArrayAsync(Guid? id);

        Task<HydrologyClient> GetByDeviceNoAsync(string deviceNo);

        Task<HydrologyClient> GetCacheAsync(string deviceNo);

    }
}
