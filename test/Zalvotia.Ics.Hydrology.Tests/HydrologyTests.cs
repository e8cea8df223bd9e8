/*
 * xUnit tests, each of which starts the example application through Program.StartAsync on a new
 * temp SQLite file and shuts it down afterwards. Get resolves from a new scope on every call, so
 * writes and reads can go through separate DbContexts while the singleton memory cache stays
 * shared. The tests cover module loading, the setting definitions and their texts, client lookups,
 * the read-through caches, the closing update, the per-device record cache, the current-reading
 * upsert and the table mapping.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Volo.Abp;
using Volo.Abp.Domain;
using Volo.Abp.Modularity;
using Volo.Abp.Settings;
using Xunit;
using Zalvotia.Ics.Hydrology.Alerts;
using Zalvotia.Ics.Hydrology.Clients;
using Zalvotia.Ics.Hydrology.EntityFrameworkCore;
using Zalvotia.Ics.Hydrology.Records;
using Zalvotia.Ics.Hydrology.Settings;

namespace Zalvotia.Ics.Hydrology.Tests
{
    /// <summary>
    /// Each test starts the example application on a new SQLite file.
    /// </summary>
    public class HydrologyTests : IAsyncLifetime
    {
        /// <summary>
        /// xUnit builds a new class instance per test, so each test gets its own empty temp file,
        /// in which EnsureCreated then builds the tables.
        /// </summary>
        private readonly string _connectionString = "Data Source=" + Path.GetTempFileName();
        private IAbpApplicationWithInternalServiceProvider _application;

        public async Task InitializeAsync()
        {
            _application = await Example.Program.StartAsync(_connectionString);
        }

        public async Task DisposeAsync()
        {
            await _application.ShutdownAsync();
        }

        // A new scope each call, so each call gets a new DbContext.
        private T Get<T>() => _application.ServiceProvider.CreateScope().ServiceProvider.GetRequiredService<T>();

        /// <summary>
        /// Only the device number and profile id vary; every other constructor argument is fixed.
        /// </summary>
        private static HydrologyClient NewClient(string deviceNo, Guid? alertId) =>
            new HydrologyClient(Guid.NewGuid(), null, deviceNo, null, 0, 0, alertId, null, 0, null);

        /// <summary>
        /// The final "123" is what later reads back as PhoneNumbers.
        /// </summary>
        private static HydrologyAlertRecord NewRecord() =>
            new HydrologyAlertRecord(Guid.NewGuid(), null, Guid.NewGuid(), DateTime.Now, DateTime.Now, 0, 1, 1, DateTime.Now, Guid.NewGuid(),
                1, 2, 3, 10, 20, 30, false, null, null, null, null, "123");

        [Fact]
        public void Module_LoadsItsDependencies()
        {
            var modules = Get<IModuleContainer>().Modules.Select(m => m.Type);

            // Assert.Subset takes the superset first, so these three types must be among the
            // modules loaded through the example module's dependencies.
            Assert.Subset(modules.ToHashSet(), new HashSet<Type> { typeof(HydrologyDomainModule), typeof(HydrologyDomainSharedModule), typeof(AbpDddDomainModule) });
        }

        [Fact]
        public void Settings_HaveDefaultsFlagsAndTexts()
        {
            var definitions = Get<SettingDefinitionManager>();
            var localizerFactory = Get<IStringLocalizerFactory>();
            var viewMode = definitions.GetOrNull(HydrologySettings.ViewMode);
            var temperatureVisible = definitions.GetOrNull(HydrologySettings.TemperatureVisible);

            Assert.Equal(("0", "False"), (viewMode.DefaultValue, temperatureVisible.DefaultValue));
            foreach (var definition in new[] { viewMode, temperatureVisible })
            {
                Assert.Equal((true, true, false), (definition.IsVisibleToClients, definition.IsInherited, definition.IsEncrypted));
                // ResourceNotFound is true when HydrologyResource lacks the key, so false means a
                // real text was found.
                Assert.False(definition.DisplayName.Localize(localizerFactory).ResourceNotFound);
                Assert.False(definition.Description.Localize(localizerFactory).ResourceNotFound);
            }
        }

        [Fact]
        public async Task ClientRepository_FindsDevicesByNumberAndProfile()
        {
            var clients = Get<IHydrologyClientRepository>();
            var alertId = Guid.NewGuid();
            await clients.InsertAsync(NewClient("D2", null));
            var client = await clients.InsertAsync(NewClient("D1", alertId));
            await clients.InsertAsync(NewClient("D3", Guid.NewGuid()));

            // A new scope, so the lookups below use a context that did not insert the clients.
            clients = Get<IHydrologyClientRepository>();
            Assert.Equal(client.Id, (await clients.GetByDeviceNoAsync("D1")).Id);
            Assert.Null(await clients.GetByDeviceNoAsync("D9"));
            Assert.Equal(new[] { "D1" }, await clients.GetByDeviceNoArrayAsync(alertId));
            // EF translates comparison with a null parameter to IS NULL, so only D2 matches, and
            // D3's other profile matches neither call.
            Assert.Equal(new[] { "D2" }, await clients.GetByDeviceNoArrayAsync(null));
        }

        [Fact]
        public async Task GetCacheAsync_ServesDevicesAndProfilesFromTheCacheAfterTheFirstRead()
        {
            var clients = Get<IHydrologyClientRepository>();
            // This miss is not cached, which is why the same call finds D1 after the insert.
            Assert.Null(await clients.GetCacheAsync("D1"));
            await clients.InsertAsync(NewClient("D1", null));
            var setting = await Get<IHydrologyAlertSettingRepository>().InsertAsync(
                new HydrologyAlertSetting(Guid.NewGuid(), null, "Levels", 1, 2, 3, null, null, null, 10, 20, 30));

            var client = await clients.GetCacheAsync("D1");
            var cachedSetting = await Get<IHydrologyAlertSettingRepository>().GetCacheAsync(setting.Id);

            Assert.Equal(("D1", "Levels"), (client.DeviceNo, cachedSetting.Name));
            // Same instance from a new scope: the value came from the shared cache, not from a new
            // database read.
            Assert.Same(client, await Get<IHydrologyClientRepository>().GetCacheAsync("D1"));
            Assert.Same(cachedSetting, await Get<IHydrologyAlertSettingRepository>().GetCacheAsync(setting.Id));
        }

        [Fact]
        public async Task UpdateCloseAsync_ClosesAndReopensOnlyTheClosingFields()
        {
            var records = Get<IHydrologyAlertRecordRepository>();
            var record = await records.InsertAsync(NewRecord());
            // This change is never saved, because the update writes only the closing columns; the
            // stored value stays "123", as checked below.
            record.PhoneNumbers = "not saved";
            var closerId = Guid.NewGuid();

            Assert.True((await records.UpdateCloseAsync(record.Id, true, closerId, "Ann", DateTime.Today, "done")).IsClosed);

            // A new context reads the row from the database, not the tracked instance.
            var stored = await Get<HydrologyDbContext>().HydrologyAlertRecords.FindAsync(record.Id);
            Assert.Equal((true, closerId, "Ann", DateTime.Today, "done", "123"),
                (stored.IsClosed, stored.CloserId.Value, stored.CloserName, stored.CloseTime.Value, stored.CloseContent, stored.PhoneNumbers));
            var reopened = await records.UpdateCloseAsync(record.Id, false, null, null, null, null);
            Assert.Equal((false, null, null, null, null), (reopened.IsClosed, reopened.CloserId, reopened.CloserName, reopened.CloseTime, reopened.CloseContent));
            // An unknown id updates no row, so null is returned.
            Assert.Null(await records.UpdateCloseAsync(Guid.NewGuid(), true, closerId, "Ann", DateTime.Today, "done"));
        }

        [Fact]
        public async Task AlertRecordCache_KeepsTheRecordOfEachDevice()
        {
            // The record is never inserted; the cache holds any instance it is given.
            var record = NewRecord();
            await Get<IHydrologyAlertRecordRepository>().SetCacheAsync("D1", record);

            Assert.Same(record, await Get<IHydrologyAlertRecordRepository>().GetCacheAsync("D1"));
            Assert.Null(await Get<IHydrologyAlertRecordRepository>().GetCacheAsync("D2"));
        }

        [Fact]
        public async Task InsertOrUpdateAsync_KeepsOneRowPerId()
        {
            await Get<IHydrologyCurrentRepository>().InsertOrUpdateAsync(new HydrologyCurrent("D1", DateTime.Today, 1.5, 20));

            // Another scope, so the row is found in the database and overwritten rather than
            // inserted twice.
            await Get<IHydrologyCurrentRepository>().InsertOrUpdateAsync(new HydrologyCurrent("D1", DateTime.Today.AddHours(1), 2.5, 21));

            // Single fails unless exactly one row exists.
            var stored = (await Get<HydrologyDbContext>().HydrologyCurrents.ToListAsync()).Single();
            Assert.Equal(("D1", DateTime.Today.AddHours(1), 2.5, 21.0), (stored.Id, stored.RecordTime, stored.WaterDistance, stored.Temperature));
        }

        [Fact]
        public void DbContext_MapsEveryEntityToPrefixedTablesOnTheNamedConnection()
        {
            var dbContext = Get<HydrologyDbContext>();

            // Five entity types, one for each DbSet of the context.
            Assert.Equal(5, dbContext.Model.GetEntityTypes().Count());
            foreach (var entityType in dbContext.Model.GetEntityTypes())
            {
                Assert.Equal(("Ics" + entityType.ClrType.Name, HydrologyDbProperties.DbSchema), (entityType.GetTableName(), entityType.GetSchema()));
            }
            // The connection string given to StartAsync reached the context through the in-memory
            // configuration.
            Assert.Equal(_connectionString, dbContext.Database.GetConnectionString());
        }
    }
}
