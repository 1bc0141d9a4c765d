// Stand-in for the maker's Module module (QuaviNia.XTime.Module, not served by NuGet): the module
// rows that the seed contributor creates, and the manager that saves them.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.Domain.Services;
using Volo.Abp.Modularity;
using QuaviNia.XTime.EntityFrameworkCore;
using QuaviNia.XTime.Module.Enum.Module.Modules;

namespace QuaviNia.XTime.Module
{
    /// <summary>
    /// The Module module.
    /// </summary>
    public class ModuleDomainModule : AbpModule
    {
    }
}

namespace QuaviNia.XTime.Module.Enum.Module.Modules
{
    /// <summary>
    /// 模块状态
    /// </summary>
    public enum ModuleStatus
    {
        Start = 0
    }

    /// <summary>
    /// 模块类型
    /// </summary>
    public enum ModuleType
    {
        SportAnalyse = 0
    }
}

namespace QuaviNia.XTime.Module.Dtos
{
    /// <summary>
    /// A module's config, stored as JSON.
    /// </summary>
    public class ModuleConfig
    {
        public List<object> ClientNavigations { get; set; }
    }
}

namespace QuaviNia.XTime.Module.Module
{
    /// <summary>
    /// A module installed in the system.
    /// </summary>
    public class Modules : Entity<Guid>
    {
        public string Title { get; set; }
        public string Code { get; set; }
        public string SubTitle { get; set; }
        public string Synopsis { get; set; }
        public string Email { get; set; }
        public string Author { get; set; }
        public string Phone { get; set; }
        public string ICO { get; set; }
        public string Config { get; set; }
        public string Url { get; set; }
        public ModuleStatus Status { get; set; }
        public ModuleType Type { get; set; }
        public int Sort { get; set; }

        protected Modules()
        {
        }

        public Modules(Guid id) : base(id)
        {
        }
    }

    /// <summary>
    /// The modules.
    /// </summary>
    public interface IModulesRepository : IRepository<Modules, Guid>
    {
    }

    /// <summary>
    /// The modules, stored on <see cref="XTimeStubsDbContext"/>.
    /// </summary>
    public class EfCoreModulesRepository : EfCoreRepository<XTimeStubsDbContext, Modules, Guid>, IModulesRepository
    {
        public EfCoreModulesRepository(XTimeStubsDbContext dbContext) : base(dbContext)
        {
        }
    }
}

namespace QuaviNia.XTime.Module.Module.Manager
{
    /// <summary>
    /// Creates module rows.
    /// </summary>
    public class ModulesManager : DomainService
    {
        private readonly IModulesRepository _modulesRepository;

        public ModulesManager(IModulesRepository modulesRepository)
        {
            _modulesRepository = modulesRepository;
        }

        /// <summary>
        /// Builds a module row and saves it.
        /// </summary>
        public Task<Modules> CreateAsync(string title, string code, string subTitle, string synopsis, string email, string author, string phone, string ico, string config, string url, ModuleStatus status, ModuleType type, int sort)
        {
            var module = new Modules(GuidGenerator.Create())
            {
                Title = title, Code = code, SubTitle = subTitle, Synopsis = synopsis, Email = email, Author = author,
                Phone = phone, ICO = ico, Config = config, Url = url, Status = status, Type = type, Sort = sort
            };
            return _modulesRepository.InsertAsync(module);
        }
    }
}
