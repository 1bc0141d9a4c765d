using System;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 栏目 仓储
    /// </summary>
    public interface ISectionsRepository : IRepository<Sections, Guid>
    {
    }
}
