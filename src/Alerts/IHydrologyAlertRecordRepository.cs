/*
 * Adds to the standard ABP repository for alert records an update of the close state by id and a
 * get/set pair keyed by a device number string instead of the record id.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Hydrology.Alerts
{
    public interface IHydrologyAlertRecordRepository : IRepository<HydrologyAlertRecord, Guid>
    {
        Task<HydrologyAlertRecord> UpdateCloseAsync(Guid id, bool isClosed, Guid? closerId, string closerName, DateTime? closeTime, string closeContent);
        Task<HydrologyAlertRecord> GetCacheAsync(string deviceNo);

        Task SetCacheAsync(string deviceNo, HydrologyAlertRecord entity);
    }
}
