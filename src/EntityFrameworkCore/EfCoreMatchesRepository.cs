/*
 * EF Core repository for Matches keyed by Guid. Queries and inserts come from the base, and an
 * insert saves immediately.
 */
using System;
using QuaviNia.XTime.SportAnalyse.Sport;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.SportAnalyse.EntityFrameworkCore
{
    /// <summary>
    /// <see cref="IMatchesRepository"/> on EF Core.
    /// </summary>
    public class EfCoreMatchesRepository : EfCoreRepository<SportAnalyseDbContext, Matches, Guid>, IMatchesRepository
    {
        public EfCoreMatchesRepository(SportAnalyseDbContext dbContext) : base(dbContext)
        {
        }
    }
}
