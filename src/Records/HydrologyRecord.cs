/*
 * Stores one timestamped water distance and temperature reading per row for a device number,
 * scoped to a tenant. Through ISoftDelete, ABP marks deleted rows with IsDeleted and filters them
 * out of normal queries.
 */
using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.Hydrology.Records
{
    public class HydrologyRecord : Entity<Guid>, IMultiTenant, ISoftDelete
    {
        public Guid? TenantId { get; set; }
        public string DeviceNo { get; set; }
        public Guid? ClientId { get; set; }
        public DateTime RecordTime { get; set; }
        public double WaterDistance { get; set; }
        public double Temperature { get; set; }

        public bool IsDeleted { get; set; } = false;

        protected HydrologyRecord() { }

        /// <summary>
        /// Takes a non-nullable client id, so every record built here has one, while the nullable
        /// property still allows rows loaded without a client.
        /// </summary>
        public HydrologyRecord(Guid id, Guid? tenantId, string deviceNo, Guid clientId, DateTime recordTime, double waterDistance, double temperature, bool isDeleted)
            : base(id)
        {
            TenantId = tenantId;
            DeviceNo = deviceNo;
            ClientId = clientId;
            RecordTime = recordTime;
            WaterDistance = waterDistance;
            Temperature = temperature;
            IsDeleted = isDeleted;
        }

    }
}
