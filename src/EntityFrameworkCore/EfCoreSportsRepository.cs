/*
 * EF Core repository for Sports keyed by Guid. Reads, lists and inserts all come from the
 * EfCoreRepository base class.
 */
using System;
using QuaviNia.XTime.SportAnalyse.Sport;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.SportAnalyse.EntityFrameworkCore
{
    /// <summary>
    /// <see cref="ISportsRepository"/> on EF Core.
    /// </summary>
    public class EfCoreSportsRepository : EfCoreRepository<SportAnalyseDbContext, Sports, Guid>, ISportsRepository
    {
        public EfCoreSportsRepository(SportAnalyseDbContext dbContext) : base(dbContext)
        {
        }
    }
}
