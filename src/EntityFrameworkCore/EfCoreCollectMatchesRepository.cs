/*
 * EF Core repository for CollectMatches on the scope's SportAnalyseDbContext. It has no single key
 * type, so rows are found through predicates or the queryable.
 */
using QuaviNia.XTime.SportAnalyse.Sport;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.SportAnalyse.EntityFrameworkCore
{
    /// <summary>
    /// <see cref="ICollectMatchesRepository"/> on EF Core.
    /// </summary>
    public class EfCoreCollectMatchesRepository : EfCoreRepository<SportAnalyseDbContext, CollectMatches>, ICollectMatchesRepository
    {
        public EfCoreCollectMatchesRepository(SportAnalyseDbContext dbContext) : base(dbContext)
        {
        }
    }
}
