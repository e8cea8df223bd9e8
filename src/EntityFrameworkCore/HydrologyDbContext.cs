/*
 * EF Core context for the five hydrology entity sets. OnModelCreating renames every mapped table
 * once the base has built the model.
 */
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.Hydrology.Alerts;
using Zalvotia.Ics.Hydrology.Clients;
using Zalvotia.Ics.Hydrology.Records;

namespace Zalvotia.Ics.Hydrology.EntityFrameworkCore
{
    public class HydrologyDbContext : DbContext
    {
        public DbSet<HydrologyClient> HydrologyClients { get; set; }
        public DbSet<HydrologyAlertSetting> HydrologyAlertSettings { get; set; }
        public DbSet<HydrologyAlertRecord> HydrologyAlertRecords { get; set; }
        public DbSet<HydrologyRecord> HydrologyRecords { get; set; }
        public DbSet<HydrologyCurrent> HydrologyCurrents { get; set; }

        public HydrologyDbContext(DbContextOptions<HydrologyDbContext> options)
            : base(options)
        {
        }

        /// <summary>
        /// Each table is named DbTablePrefix plus the entity's name, in DbSchema.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            // This runs after the base call, so the loop covers every entity type discovered from
            // the DbSet properties; the tests expect the prefix Ics, which maps HydrologyClient to
            // IcsHydrologyClient.
            foreach (var entityType in modelBuilder.Model.GetEntityTypes())
            {
                entityType.SetTableName(HydrologyDbProperties.DbTablePrefix + entityType.ClrType.Name);
                entityType.SetSchema(HydrologyDbProperties.DbSchema);
            }
        }
    }
}
