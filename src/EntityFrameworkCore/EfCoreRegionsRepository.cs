/*
 * EF Core repository for Regions keyed by Guid. It adds no members; reads and inserts come from
 * the EfCoreRepository base.
 */
using System;
using QuaviNia.XTime.SportAnalyse.Sport;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.SportAnalyse.EntityFrameworkCore
{
    /// <summary>
    /// <see cref="IRegionsRepository"/> on EF Core.
    /// </summary>
    public class EfCoreRegionsRepository : EfCoreRepository<SportAnalyseDbContext, Regions, Guid>, IRegionsRepository
    {
        public EfCoreRegionsRepository(SportAnalyseDbContext dbContext) : base(dbContext)
        {
        }
    }
}
