using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Module.Enum.Module.Modules;
using QuaviNia.XTime.Module.Module;
using QuaviNia.XTime.SportAnalyse.EntityFrameworkCore;
using QuaviNia.XTime.SportAnalyse.Enum;
using QuaviNia.XTime.SportAnalyse.Order;
using QuaviNia.XTime.SportAnalyse.Order.Manager;
using QuaviNia.XTime.SportAnalyse.Settings;
using QuaviNia.XTime.SportAnalyse.Sport.Manager;
using QuaviNia.XTime.SportAnalyse.VipCard.Manager;
using Volo.Abp.Data;
using Volo.Abp.Domain;
using Volo.Abp.Features;
using Volo.Abp.Validation.StringValues;
using Xunit;

namespace QuaviNia.XTime.SportAnalyse
{
    public class ModuleTests : SportAnalyseTestBase
    {
        [Fact]
        public void Start_resolves_the_managers_the_seed_contributor_and_the_definition_providers()
        {
            Assert.NotNull(GetRequiredService<OrdersManager>());
            Assert.NotNull(GetRequiredService<UserVipCardsManager>());
            Assert.NotNull(GetRequiredService<MatchesManager>());
            Assert.NotNull(GetRequiredService<CollectMatchesManager>());
            Assert.NotNull(GetRequiredService<ModulesDataSeedContributor>());
            Assert.NotNull(GetRequiredService<SportAnalyseSettingDefinitionProvider>());
            Assert.Single(GetRequiredService<RegisteredTypeList>().Resolve<FeatureDefinitionProvider>(GetRequiredService<System.IServiceProvider>()));
        }

        [Fact]
        public async Task Seed_adds_the_module_row_once()
        {
            var seeder = GetRequiredService<IDataSeeder>();
            await seeder.SeedAsync(new DataSeedContext());
            await seeder.SeedAsync(new DataSeedContext());

            var module = Assert.Single(await GetRequiredService<IModulesRepository>().GetListAsync(x => true));
            Assert.Equal("XTime.SportAnalyse", module.Code);
            Assert.Equal(ModuleType.SportAnalyse, module.Type);
            Assert.Equal(ModuleStatus.Start, module.Status);
            Assert.Equal(10000, module.Sort);
            Assert.Equal("{\"ClientNavigations\":[]}", module.Config);
        }

        [Fact]
        public void Feature_is_defined_as_a_toggle_in_the_module_group()
        {
            var feature = GetRequiredService<FeatureDefinitionManager>().GetOrNull("XTime.SportAnalyse");

            Assert.Equal("true", feature.DefaultValue);
            Assert.IsType<ToggleStringValueType>(feature.ValueType);
            Assert.Contains(feature, GetRequiredService<FeatureDefinitionManager>().GetGroupOrNull("Module").Features);
        }

        [Fact]
        public void Feature_joins_the_module_group_another_provider_made()
        {
            var context = new FeatureDefinitionManager(GetRequiredService<System.IServiceProvider>(), new RegisteredTypeList([]));
            context.AddGroup("Module").AddFeature("XTime.Other");

            GetRequiredService<RegisteredTypeList>().Resolve<FeatureDefinitionProvider>(GetRequiredService<System.IServiceProvider>()).Single().Define(context);

            Assert.Equal(["XTime.Other", "XTime.SportAnalyse"], context.GetGroupOrNull("Module").Features.Select(x => x.Name));
        }

        [Fact]
        public void Storage_names_the_tables_with_the_prefix_and_keeps_payment_amounts_exact()
        {
            var dbContext = GetRequiredService<SportAnalyseDbContext>();
            dbContext.OrderPayments.Add(new OrderPayments(System.Guid.NewGuid(), null, System.Guid.NewGuid(), System.Guid.NewGuid(), System.Guid.NewGuid(), "T1", 123456.78m, PaymentStatus.DefaultValue, System.DateTime.Now));
            dbContext.SaveChanges();
            Assert.Equal(123456.78m, dbContext.OrderPayments.AsNoTracking().Single().Amount);

            var tables = dbContext.Database.SqlQueryRaw<string>("SELECT name AS Value FROM sqlite_master WHERE type = 'table'").ToList();

            Assert.Equal(30, tables.Count);
            Assert.All(tables, table => Assert.StartsWith(SportAnalyseDbProperties.DbTablePrefix, table));
            Assert.Contains(SportAnalyseDbProperties.DbTablePrefix + "Orders", tables);
            Assert.Equal("SportAnalyse", SportAnalyseDbProperties.ConnectionStringName);
        }
    }
}
