using System;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 赛季轮次 仓储
    /// </summary>
    public interface ISectionSeasonRoundsRepository : IRepository<SectionSeasonRounds, Guid>
    {
    }
}
