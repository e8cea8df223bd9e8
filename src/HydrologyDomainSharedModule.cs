using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Hydrology
{
    /// <summary>
    /// Makes the localization resources available to the modules that depend on it.
    /// </summary>
    public class HydrologyDomainSharedModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddLocalization();
        }
    }
}
