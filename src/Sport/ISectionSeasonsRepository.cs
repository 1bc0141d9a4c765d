using System;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 赛季 仓储
    /// </summary>
    public interface ISectionSeasonsRepository : IRepository<SectionSeasons, Guid>
    {
    }
}
