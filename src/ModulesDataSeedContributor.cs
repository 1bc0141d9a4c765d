using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Data;
using QuaviNia.XTime.Module.Dtos;
using QuaviNia.XTime.Module.Enum.Module.Modules;
using QuaviNia.XTime.Module.Module;
using QuaviNia.XTime.Module.Module.Manager;
using QuaviNia.XTime.Helper;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.SportAnalyse
{
    /// <summary>
    /// 自动创建系统包
    /// </summary>
    public class ModulesDataSeedContributor : IDataSeedContributor, ITransientDependency
    {

        private readonly ModulesManager _modulesManager;
        private readonly DataFilter _dataFilter;
        private readonly IModulesRepository _modulesRepository;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ModulesDataSeedContributor(ModulesManager modulesManager,
                                      DataFilter dataFilter,
                                      IModulesRepository modulesRepository)
        {
            _modulesManager = modulesManager;
            _dataFilter = dataFilter;
            _modulesRepository = modulesRepository;
        }
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task SeedAsync(DataSeedContext context)
        {
            // Turns off the tenant filter so the lookup below sees a module row from any tenant;
            // without this a row saved under another tenant would be missed and a duplicate
            // created. It is on again when this method ends.
            using var disabledFilter = _dataFilter.Disable<Volo.Abp.MultiTenancy.IMultiTenant>();
            // The code string here must match the one passed to CreateAsync below, or every seed
            // run adds another module.
            var module = await _modulesRepository.GetListAsync(x => x.Code == "XTime.SportAnalyse", false).ConfigureAwait(false);
            // Seeding runs on each start, so an existing row ends it and the step stays
            // idempotent.
            if (module.Any())
            {
                return;
            }
            // An empty navigation list is serialized so the stored config is valid JSON rather
            // than empty.
            var dto = new ModuleConfig();
            dto.ClientNavigations = new();
            await _modulesManager.CreateAsync("运动分析模块", "XTime.SportAnalyse", "运动分析模块", "运动分析模块", "admin@admin.com", "admin", "13888888888", string.Empty, JsonHelper.SerializeObject(dto), string.Empty, ModuleStatus.Start, ModuleType.SportAnalyse, 10000).ConfigureAwait(false);
        }
    }
}
