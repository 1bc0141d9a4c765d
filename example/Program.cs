/*
 * Starts an ABP application rooted at SportAnalyseExampleModule, whose ConfigureServices registers
 * both DbContexts on SQLite with connection strings read from configuration. Main then works
 * inside one DI scope: it creates the schema of each database, runs the data seeder, and prints
 * every row the modules repository returns. The order matters: the tables must exist before
 * seeding writes to them, and seeding must finish before the listing so the seeded rows show up.
 * The application is shut down at the end.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.EntityFrameworkCore;
using QuaviNia.XTime.Module.Module;
using QuaviNia.XTime.SportAnalyse.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Data;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.SportAnalyse.Example
{
    /// <summary>
    /// The host's part: the DbContexts on SQLite with the connection strings of appsettings.json.
    /// </summary>
    [DependsOn(typeof(SportAnalyseDomainModule))]
    public class SportAnalyseExampleModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            var configuration = context.Services.GetConfiguration();
            // Both contexts are registered as scoped services, so each scope gets its own
            // instances, and every repository resolved in that scope shares them.
            context.Services.AddDbContext<SportAnalyseDbContext>(options => options.UseSqlite(configuration.GetConnectionString(SportAnalyseDbProperties.ConnectionStringName)));
            context.Services.AddDbContext<XTimeStubsDbContext>(options => options.UseSqlite(configuration.GetConnectionString(XTimeStubsDbContext.ConnectionStringName)));
        }
    }

    /// <summary>
    /// Starts the module, creates the tables, seeds and prints the module rows.
    /// </summary>
    public static class Program
    {
        public static async Task Main()
        {
            // Setting BasePath to the output directory makes appsettings.json load from beside the
            // binary rather than from the current working directory.
            using var application = await AbpApplicationFactory.CreateAsync<SportAnalyseExampleModule>(options => options.Configuration.BasePath = AppContext.BaseDirectory).ConfigureAwait(false);
            await application.InitializeAsync().ConfigureAwait(false);
            // AddDbContext registers scoped services, so the contexts must be resolved from a
            // scope and not from the root provider.
            using var scope = application.ServiceProvider.CreateScope();
            var services = scope.ServiceProvider;
            // EnsureCreatedAsync creates the tables only when they are absent and does not change
            // an existing schema, so entity changes against an old database file need that file
            // removed first.
            await services.GetRequiredService<SportAnalyseDbContext>().Database.EnsureCreatedAsync().ConfigureAwait(false);
            await services.GetRequiredService<XTimeStubsDbContext>().Database.EnsureCreatedAsync().ConfigureAwait(false);
            await services.GetRequiredService<IDataSeeder>().SeedAsync(new DataSeedContext()).ConfigureAwait(false);
            // ToList runs the query once, before the loop prints anything.
            foreach (var module in (await services.GetRequiredService<IModulesRepository>().GetQueryableAsync().ConfigureAwait(false)).ToList())
            {
                Console.WriteLine($"{module.Code} {module.Type} {module.Status} {module.Sort} {module.Config}");
            }
            await application.ShutdownAsync().ConfigureAwait(false);
        }
    }
}
