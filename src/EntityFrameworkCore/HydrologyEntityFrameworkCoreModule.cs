using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Hydrology.EntityFrameworkCore
{
    /// <summary>
    /// Stores the module's entities in SQLite, under the connection string named
    /// HydrologyDbProperties.ConnectionStringName; its repositories are registered by convention.
    /// </summary>
    [DependsOn(typeof(HydrologyDomainModule))]
    public class HydrologyEntityFrameworkCoreModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            var connectionString = context.Services.GetConfiguration().GetConnectionString(HydrologyDbProperties.ConnectionStringName);
            context.Services.AddDbContext<HydrologyDbContext>(options => options.UseSqlite(connectionString));
            context.Services.AddMemoryCache();
        }
    }
}
