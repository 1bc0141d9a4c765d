/*
 * EF Core repository for SourceSites keyed by Guid. The injected SportAnalyseDbContext is the
 * scope's instance, so it is shared with the other repositories.
 */
using System;
using QuaviNia.XTime.SportAnalyse.Sport;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.SportAnalyse.EntityFrameworkCore
{
    /// <summary>
    /// <see cref="ISourceSitesRepository"/> on EF Core.
    /// </summary>
    public class EfCoreSourceSitesRepository : EfCoreRepository<SportAnalyseDbContext, SourceSites, Guid>, ISourceSitesRepository
    {
        public EfCoreSourceSitesRepository(SportAnalyseDbContext dbContext) : base(dbContext)
        {
        }
    }
}
