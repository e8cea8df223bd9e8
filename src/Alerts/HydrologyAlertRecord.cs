/*
 * Persists one alert occurrence for a device client as a tenant-scoped entity. It records the time
 * window, the worst water distance and its level, and the time of the last message. It also holds
 * the three distance thresholds, the three message intervals and the closing details. The
 * thresholds and intervals are columns of the record itself, so they stay on it whatever later
 * happens to any HydrologyAlertSetting with the same field names. Closing is stored as the
 * IsClosed flag plus nullable closer fields, the same set that
 * IHydrologyAlertRecordRepository.UpdateCloseAsync takes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.Hydrology.Alerts
{
    public class HydrologyAlertRecord : Entity<Guid>, IMultiTenant
    {
        /// <summary>
        /// Null for host-side rows; ABP's multi-tenancy filter scopes queries by this value.
        /// </summary>
        public Guid? TenantId { get; set; }
        public Guid AlertId { get; set; }
        public DateTime BeginTime { get; set; }
        public DateTime EndTime { get; set; }
        public long AlertTime { get; set; }
        public int MaxWaterDistanceLevel { get; set; }
        public double MaxWaterDistance { get; set; }
        public DateTime LastMsnTime { get; set; }
        public Guid ClientId { get; set; }
        public double WaterDistanceAlert1 { get; set; }
        public double WaterDistanceAlert2 { get; set; }
        public double WaterDistanceAlert3 { get; set; }
        public int MsnInterval1 { get; set; }
        public int MsnInterval2 { get; set; }
        public int MsnInterval3 { get; set; }

        public bool IsClosed { get; set; }
        public Guid? CloserId { get; set; }
        public string CloserName { get; set; }
        public DateTime? CloseTime { get; set; }
        /// <summary>
        /// The data annotation caps this at 2048 characters; PhoneNumbers below has the same limit.
        /// </summary>
        [MaxLength(2048)]
        public string CloseContent { get; set; }

        [MaxLength(2048)]
        public string PhoneNumbers { get; set; }

        /// <summary>
        /// Protected parameterless constructor, left for the ORM to materialize rows.
        /// </summary>
        protected HydrologyAlertRecord() { }

        /// <summary>
        /// Assigns every field as given with no checks, so a record can be created already closed,
        /// or with an end time before its begin time.
        /// </summary>
        public HydrologyAlertRecord(Guid id, Guid? tenantId, Guid alertId, DateTime beginTime, DateTime endTime, long alertTime, int maxWaterDistanceLevel, double maxWaterDistance, 
            DateTime lastMsnTime, Guid clientId, double waterDistanceAlert1, double waterDistanceAlert2, double waterDistanceAlert3, int msnInterval1, int msnInterval2, int msnInterval3, 
            bool isClosed, Guid? closerId, string closerName, DateTime? closeTime, string closeContent, string phoneNumbers)
            :base(id)
        {
            TenantId = tenantId;
            AlertId = alertId;
            BeginTime = beginTime;
            EndTime = endTime;
            AlertTime = alertTime;
            MaxWaterDistanceLevel = maxWaterDistanceLevel;
            MaxWaterDistance = maxWaterDistance;
            LastMsnTime = lastMsnTime;
            ClientId = clientId;
            WaterDistanceAlert1= waterDistanceAlert1;
            WaterDistanceAlert2= waterDistanceAlert2;
            WaterDistanceAlert3= waterDistanceAlert3;
            MsnInterval1= msnInterval1;
            MsnInterval2= msnInterval2;
            MsnInterval3= msnInterval3;

            IsClosed = isClosed;
            CloserId= closerId;
            CloserName= closerName;
            CloseTime= closeTime;
            CloseContent= closeContent;
            PhoneNumbers= phoneNumbers;
        }
    }
}
