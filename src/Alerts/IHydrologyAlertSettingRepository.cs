/*
 * Adds one extra lookup by setting id to the standard repository for alert settings.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Hydrology.Alerts
{
    public interface IHydrologyAlertSettingRepository : IRepository<HydrologyAlertSetting, Guid>
    {
        Task<HydrologyAlertSetting> GetCacheAsync(Guid id);
    }
}
