using System;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 比赛 仓储
    /// </summary>
    public interface IMatchesRepository : IRepository<Matches, Guid>
    {
    }
}
