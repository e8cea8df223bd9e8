/*
 * Holds one snapshot per string key, made of a record time, a water distance and a temperature.
 * Unlike the other entities here, it has no tenant id and no audit fields, so it is not filtered
 * by tenant.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Hydrology.Records
{
    public class HydrologyCurrent : Entity<string>
    {
        public DateTime RecordTime { get; set; }
        public double WaterDistance { get; set; }
        public double Temperature { get; set; }

        protected HydrologyCurrent() { }

        public HydrologyCurrent(string id, DateTime recordTime, double waterDistance, double temperature)
            : base(id)
        {
            RecordTime = recordTime;
            WaterDistance = waterDistance;
            Temperature = temperature;
        }

    }
}
