using System;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 地区 仓储
    /// </summary>
    public interface IRegionsRepository : IRepository<Regions, Guid>
    {
    }
}
