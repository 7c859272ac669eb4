/*
 * ABP module whose DependsOn attribute makes the domain-shared, DDD application contracts and
 * authorization modules load first.
 */
using Volo.Abp.Authorization;
using Volo.Abp.Application;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.SteamCuring
{
    [DependsOn(
        typeof(SteamCuringDomainSharedModule),
        typeof(AbpDddApplicationContractsModule),
        typeof(AbpAuthorizationModule)
        )]
    public class SteamCuringApplicationContractsModule : AbpModule
    {

    }
}
