/*
 * ABP module with no dependencies or configuration of its own.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.SteamCuring
{
    public class SteamCuringDomainSharedModule : AbpModule
    {

    }
}
