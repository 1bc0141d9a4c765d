/*
 * EF Core repository for MatchDatas. Its four-part composite key is declared in the DbContext, so
 * lookups go through predicates.
 */
using QuaviNia.XTime.SportAnalyse.Sport;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.SportAnalyse.EntityFrameworkCore
{
    /// <summary>
    /// <see cref="IMatchDatasRepository"/> on EF Core.
    /// </summary>
    public class EfCoreMatchDatasRepository : EfCoreRepository<SportAnalyseDbContext, MatchDatas>, IMatchDatasRepository
    {
        public EfCoreMatchDatasRepository(SportAnalyseDbContext dbContext) : base(dbContext)
        {
        }
    }
}
