/*
 * EF Core repository for Companies keyed by Guid. All of its behavior is inherited, and
 * InsertAsync saves the context at once.
 */
using System;
using QuaviNia.XTime.SportAnalyse.Sport;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.SportAnalyse.EntityFrameworkCore
{
    /// <summary>
    /// <see cref="ICompaniesRepository"/> on EF Core.
    /// </summary>
    public class EfCoreCompaniesRepository : EfCoreRepository<SportAnalyseDbContext, Companies, Guid>, ICompaniesRepository
    {
        public EfCoreCompaniesRepository(SportAnalyseDbContext dbContext) : base(dbContext)
        {
        }
    }
}
