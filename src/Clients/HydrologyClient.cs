/*
 * Describes a tenant-scoped monitoring device identified by a device number. It holds values for
 * water distance difference, calibration and skipping, plus an optional alert link and an optional
 * message center group. As a FullAuditedEntity it gets audit fields and soft deletion.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.Hydrology.Clients
{
    public class HydrologyClient : FullAuditedEntity<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        [MaxLength(64)]
        public string DeviceNo { get; set; }

        [MaxLength(64)]
        public string Name { get; set; }

        public double WaterDistanceDiff { get; set; }

        /// <summary>
        /// 标校值
        /// </summary>
        public double WaterLevelCalibration { get; set; }

        /// <summary>
        /// Nullable, so a client can exist with no alert link; MessageCenterGroupId below is
        /// nullable in the same way.
        /// </summary>
        public Guid? AlertId { get; set; }

        /// <summary>
        /// Limited to 64 characters, much shorter than the 2048 allowed for remarks on alert
        /// settings.
        /// </summary>
        [MaxLength(64)]
        public string Remark { get; set; }

        public double SkipWaterDistance { get; set; }

        /// <summary>
        /// 消息中心组id
        /// </summary>
        public Guid? MessageCenterGroupId { get; set; }

        protected HydrologyClient() { }

        /// <summary>
        /// Assigns each argument directly. The nullable ids may be passed as null, and no value is
        /// range-checked.
        /// </summary>
        public HydrologyClient(
            Guid id, 
            Guid? tenantId, 
            string deviceNo, 
            string name, 
            double waterDistanceDiff,
            double waterLevelCalibration,
            Guid? alertId,
            string remark,
            double skipWaterDistance,
            Guid? messageCenterGroupId)
            : base(id)
        {
            TenantId = tenantId;
            DeviceNo = deviceNo;
            Name = name;
            WaterDistanceDiff = waterDistanceDiff;
            WaterLevelCalibration = waterLevelCalibration;
            AlertId = alertId;
            Remark = remark;
            SkipWaterDistance = skipWaterDistance;
            MessageCenterGroupId = messageCenterGroupId;
        }
    }
}
