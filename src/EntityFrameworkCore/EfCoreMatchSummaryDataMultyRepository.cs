/*
 * EF Core repository for MatchSummaryDataMulty. It is keyed by MatchId and Type in the DbContext,
 * and it shares that scoped context with the other repositories.
 */
using QuaviNia.XTime.SportAnalyse.Sport;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.SportAnalyse.EntityFrameworkCore
{
    /// <summary>
    /// <see cref="IMatchSummaryDataMultyRepository"/> on EF Core.
    /// </summary>
    public class EfCoreMatchSummaryDataMultyRepository : EfCoreRepository<SportAnalyseDbContext, MatchSummaryDataMulty>, IMatchSummaryDataMultyRepository
    {
        public EfCoreMatchSummaryDataMultyRepository(SportAnalyseDbContext dbContext) : base(dbContext)
        {
        }
    }
}
