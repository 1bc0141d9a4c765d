/*
 * EF Core repository for SectionSeasons keyed by Guid. It inherits everything, so queries see the
 * rows of this scope's DbContext.
 */
using System;
using QuaviNia.XTime.SportAnalyse.Sport;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.SportAnalyse.EntityFrameworkCore
{
    /// <summary>
    /// <see cref="ISectionSeasonsRepository"/> on EF Core.
    /// </summary>
    public class EfCoreSectionSeasonsRepository : EfCoreRepository<SportAnalyseDbContext, SectionSeasons, Guid>, ISectionSeasonsRepository
    {
        public EfCoreSectionSeasonsRepository(SportAnalyseDbContext dbContext) : base(dbContext)
        {
        }
    }
}
