/*
 * EF Core repository for SourceSiteCompanies keyed by Guid. It inherits every member, and
 * InsertAsync adds the entity and then calls SaveChangesAsync.
 */
using System;
using QuaviNia.XTime.SportAnalyse.Sport;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.SportAnalyse.EntityFrameworkCore
{
    /// <summary>
    /// <see cref="ISourceSiteCompaniesRepository"/> on EF Core.
    /// </summary>
    public class EfCoreSourceSiteCompaniesRepository : EfCoreRepository<SportAnalyseDbContext, SourceSiteCompanies, Guid>, ISourceSiteCompaniesRepository
    {
        public EfCoreSourceSiteCompaniesRepository(SportAnalyseDbContext dbContext) : base(dbContext)
        {
        }
    }
}
