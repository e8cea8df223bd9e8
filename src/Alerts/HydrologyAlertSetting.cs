/*
 * Defines a named, tenant-scoped alert configuration: three water distance thresholds, three
 * message intervals, recipient numbers, a message template and a remark. As a FullAuditedEntity it
 * carries creation, modification and deletion audit fields. Deletes are soft, flagging the row
 * instead of removing it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.Hydrology.Alerts
{
    public class HydrologyAlertSetting : FullAuditedEntity<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }
        [MaxLength(64)]
        public string Name { get; set; }
        /// <summary>
        /// The constructor stores these three thresholds as given; no order between them is
        /// enforced.
        /// </summary>
        public double WaterDistanceAlert1 {  get; set; }
        public double WaterDistanceAlert2 { get; set; }
        public double WaterDistanceAlert3 { get; set; }
        [MaxLength(2048)]
        public string Remark { get; set; }
        [MaxLength(2048)]
        public string MsnNumbers { get; set; }
        /// <summary>
        /// 信息模板
        /// </summary>
        [MaxLength(2048)]
        public string MsgTemplate { get; set;}
        public int MsnInterval1 { get;  set; }
        public int MsnInterval2 { get;  set; }
        public int MsnInterval3 { get;  set; }

        /// <summary>
        /// Protected so that only the ORM and subclasses can build an empty instance.
        /// </summary>
        protected HydrologyAlertSetting() { }

        /// <summary>
        /// Copies each argument straight to its property. The MaxLength limits are checked only
        /// where validation runs, not here.
        /// </summary>
        public HydrologyAlertSetting(Guid id, Guid? tenantId, string name, 
            double waterDistanceAlert1, double waterDistanceAlert2, double waterDistanceAlert3, string remark, string msnNumbers, string msgTemplate,
            int msnInterval1, int msnInterval2, int msnInterval3) : base(id)
        {
            TenantId = tenantId;
            Name = name;
            WaterDistanceAlert1= waterDistanceAlert1;
            WaterDistanceAlert2= waterDistanceAlert2;
            WaterDistanceAlert3= waterDistanceAlert3;
            Remark = remark;
            MsnNumbers = msnNumbers;
            MsgTemplate = msgTemplate;
            MsnInterval1 = msnInterval1; 
            MsnInterval2 = msnInterval2;
            MsnInterval3 = msnInterval3;
        }
    }
}
