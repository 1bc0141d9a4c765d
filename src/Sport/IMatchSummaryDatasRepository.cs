using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 比赛预测汇总 仓储
    /// </summary>
    public interface IMatchSummaryDatasRepository : IRepository<MatchSummaryDatas>
    {
    }
}
