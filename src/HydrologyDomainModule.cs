/*
 * Declares the domain module; ABP loads the DDD domain and shared hydrology modules before it.
 */
using Volo.Abp.Domain;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Hydrology
{
    [DependsOn(
        typeof(AbpDddDomainModule),
        typeof(HydrologyDomainSharedModule)
        )]
    public class HydrologyDomainModule : AbpModule
    {
    }
}
