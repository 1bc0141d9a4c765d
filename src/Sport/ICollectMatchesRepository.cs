using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 已收藏赛事 仓储
    /// </summary>
    public interface ICollectMatchesRepository : IRepository<CollectMatches>
    {
    }
}
