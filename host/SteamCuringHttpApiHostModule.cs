/*
 * ABP module for the host: registers the SQLite context, JWT bearer authentication and
 * authorization, and creates the database schema on start.
 */
using Zalvotia.Ics.SteamCuring.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.SteamCuring
{
    [DependsOn(typeof(SteamCuringApplicationContractsModule))]
    public class SteamCuringHttpApiHostModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddDbContext<SteamCuringDbContext>((serviceProvider, options) =>
                options.UseSqlite(serviceProvider.GetRequiredService<IConfiguration>().GetConnectionString("Default")));

            // Without options, the bearer settings come from the Authentication:Schemes:Bearer
            // configuration section.
            context.Services.AddAuthentication().AddJwtBearer();
            context.Services.AddAuthorization();
        }

        public override void OnApplicationInitialization(ApplicationInitializationContext context)
        {
            using var scope = context.ServiceProvider.CreateScope();
            // A scope is needed because the context is scoped; EnsureCreated leaves an existing
            // schema unchanged.
            scope.ServiceProvider.GetRequiredService<SteamCuringDbContext>().Database.EnsureCreated();
        }
    }
}
