using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 比赛预测汇总（含开赛时间） 仓储
    /// </summary>
    public interface IMatchSummaryDataMultyRepository : IRepository<MatchSummaryDataMulty>
    {
    }
}
