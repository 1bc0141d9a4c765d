using System;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 资源站公司 仓储
    /// </summary>
    public interface ISourceSiteCompaniesRepository : IRepository<SourceSiteCompanies, Guid>
    {
    }
}
