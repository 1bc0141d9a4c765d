/*
 * EF Core repository for MatchSummaryDatas. Its composite key of MatchId and Type comes from the
 * DbContext, and rows are found by predicate.
 */
using QuaviNia.XTime.SportAnalyse.Sport;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.SportAnalyse.EntityFrameworkCore
{
    /// <summary>
    /// <see cref="IMatchSummaryDatasRepository"/> on EF Core.
    /// </summary>
    public class EfCoreMatchSummaryDatasRepository : EfCoreRepository<SportAnalyseDbContext, MatchSummaryDatas>, IMatchSummaryDatasRepository
    {
        public EfCoreMatchSummaryDatasRepository(SportAnalyseDbContext dbContext) : base(dbContext)
        {
        }
    }
}
