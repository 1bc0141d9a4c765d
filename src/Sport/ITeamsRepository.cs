using System;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 球队 仓储
    /// </summary>
    public interface ITeamsRepository : IRepository<Teams, Guid>
    {
    }
}
