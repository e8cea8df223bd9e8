/*
 * Runs a demo host for the hydrology module. StartAsync builds an ABP application whose
 * configuration holds only the SQLite connection string and a telemetry switch, initializes it and
 * creates the schema. Main starts on a fresh hydrology.db and takes every service from one scope,
 * so they all share that scope's DbContext. It prints the loaded modules and two setting
 * definitions, then calls each repository in turn: client lookups and caches, the profile cache,
 * the per-device alert record cache, closing and reopening a record, and the current-reading
 * upsert. It ends by printing the mapped tables and shutting the application down.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Volo.Abp;
using Volo.Abp.Modularity;
using Volo.Abp.Settings;
using Zalvotia.Ics.Hydrology.Alerts;
using Zalvotia.Ics.Hydrology.Clients;
using Zalvotia.Ics.Hydrology.EntityFrameworkCore;
using Zalvotia.Ics.Hydrology.Records;
using Zalvotia.Ics.Hydrology.Settings;

namespace Zalvotia.Ics.Hydrology.Example
{
    /// <summary>
    /// An empty host module whose DependsOn makes the module system load the EF Core module and,
    /// through it, that module's own dependencies.
    /// </summary>
    [DependsOn(typeof(HydrologyEntityFrameworkCoreModule))]
    public class HydrologyExampleModule : AbpModule
    {
    }

    /// <summary>
    /// A host application: starts the module on a new hydrology.db and runs every job.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Starts the application on the given SQLite connection string, with telemetry off, and creates the schema.
        /// </summary>
        public static async Task<IAbpApplicationWithInternalServiceProvider> StartAsync(string connectionString)
        {
            // The key ConnectionStrings:Hydrology must name the same connection as
            // HydrologyDbProperties.ConnectionStringName, which the EF Core module reads while
            // configuring services.
            var application = await AbpApplicationFactory.CreateAsync<HydrologyExampleModule>(options =>
                options.Services.ReplaceConfiguration(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
                {
                    ["ConnectionStrings:Hydrology"] = connectionString,
                    ["Abp:Telemetry:IsEnabled"] = "false"
                }).Build()));
            // Initialization builds the internal service provider, so ServiceProvider can be used
            // only after this call.
            await application.InitializeAsync();
            // EnsureCreated builds the tables straight from the model, without migrations, and
            // only when the database holds none yet.
            application.ServiceProvider.CreateScope().ServiceProvider.GetRequiredService<HydrologyDbContext>().Database.EnsureCreated();
            return application;
        }

        public static async Task Main()
        {
            // File.Delete does not throw for a missing file, so every run starts on an empty
            // database.
            File.Delete("hydrology.db");
            using var application = await StartAsync("Data Source=hydrology.db");
            // All services below come from this one scope, so the transient repositories share one
            // DbContext and its tracked entities.
            var services = application.ServiceProvider.CreateScope().ServiceProvider;
            var dbContext = services.GetRequiredService<HydrologyDbContext>();
            Console.WriteLine("Modules: " + string.Join(", ", services.GetRequiredService<IModuleContainer>().Modules.Select(m => m.Type.Name)));

            var localizerFactory = services.GetRequiredService<IStringLocalizerFactory>();
            foreach (var name in new[] { HydrologySettings.ViewMode, HydrologySettings.TemperatureVisible })
            {
                var setting = services.GetRequiredService<SettingDefinitionManager>().GetOrNull(name);
                Console.WriteLine($"{name} = {setting.DefaultValue}: {setting.DisplayName.Localize(localizerFactory)}, {setting.Description.Localize(localizerFactory)}");
            }

            var clients = services.GetRequiredService<IHydrologyClientRepository>();
            var settings = services.GetRequiredService<IHydrologyAlertSettingRepository>();
            var profile = await settings.InsertAsync(new HydrologyAlertSetting(Guid.NewGuid(), null, "River", 1, 2, 3, null, null, null, 60, 30, 10));
            await clients.InsertAsync(new HydrologyClient(Guid.NewGuid(), null, "WD-1", "Bridge", 0, 0, profile.Id, null, 0, null));
            await clients.InsertAsync(new HydrologyClient(Guid.NewGuid(), null, "WD-2", "Weir", 0, 0, null, null, 0, null));
            // WD-1 was given profile.Id and WD-2 null, so the first list prints WD-1 and the
            // second prints WD-2.
            Console.WriteLine($"Of profile: {string.Join(", ", await clients.GetByDeviceNoArrayAsync(profile.Id))}; of null: {string.Join(", ", await clients.GetByDeviceNoArrayAsync(null))}");
            var device = await clients.GetByDeviceNoAsync("WD-1");
            // The first GetCacheAsync for WD-1 reads the database and caches the device; WD-9 is
            // not stored, so the lookup prints True.
            Console.WriteLine($"WD-1: {device.Name}, cached {(await clients.GetCacheAsync("WD-1")).Name}; WD-9 unknown: {await clients.GetByDeviceNoAsync("WD-9") == null}");
            Console.WriteLine($"Cached profile: {(await settings.GetCacheAsync(profile.Id)).Name}");

            var records = services.GetRequiredService<IHydrologyAlertRecordRepository>();
            var record = await records.InsertAsync(new HydrologyAlertRecord(Guid.NewGuid(), null, profile.Id, DateTime.Now, DateTime.Now, 0, 1, 1.2, DateTime.Now, device.Id,
                1, 2, 3, 60, 30, 10, false, null, null, null, null, null));
            await records.SetCacheAsync("WD-1", record);
            // Only WD-1 was cached with SetCacheAsync, so the WD-2 lookup gives null.
            Console.WriteLine($"Open incident of WD-1: {(await records.GetCacheAsync("WD-1")).Id}; none of WD-2: {await records.GetCacheAsync("WD-2") == null}");
            // The record is still tracked by this scope's DbContext, so UpdateCloseAsync reloads
            // that instance and closed is the same object as record.
            var closed = await records.UpdateCloseAsync(record.Id, true, Guid.NewGuid(), "Ann", DateTime.Now, "Normal again");
            Console.WriteLine($"Closed {closed.IsClosed} by {closed.CloserName}: {closed.CloseContent}");
            Console.WriteLine($"Reopened: closed {(await records.UpdateCloseAsync(record.Id, false, null, null, null, null)).IsClosed}");

            var currents = services.GetRequiredService<IHydrologyCurrentRepository>();
            await currents.InsertOrUpdateAsync(new HydrologyCurrent("WD-1", DateTime.Now, 1.4, 12.5));
            // The second call finds the WD-1 row and overwrites it, so this prints 1.6 m, 12 C and
            // a row count of 1.
            var current = await currents.InsertOrUpdateAsync(new HydrologyCurrent("WD-1", DateTime.Now, 1.6, 12));
            Console.WriteLine($"Latest of WD-1: {current.WaterDistance} m, {current.Temperature} C; rows {await dbContext.HydrologyCurrents.CountAsync()}");

            Console.WriteLine($"Tables: {string.Join(", ", dbContext.Model.GetEntityTypes().Select(e => e.GetTableName()))} on {dbContext.Database.GetConnectionString()}");
            await application.ShutdownAsync();
        }
    }
}
