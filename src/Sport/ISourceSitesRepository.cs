using System;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 资源站 仓储
    /// </summary>
    public interface ISourceSitesRepository : IRepository<SourceSites, Guid>
    {
    }
}
