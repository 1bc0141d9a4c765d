using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 比赛赔率数据 仓储
    /// </summary>
    public interface IMatchDatasRepository : IRepository<MatchDatas>
    {
    }
}
