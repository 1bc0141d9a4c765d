/*
 * EF Core repository for SectionSeasonRounds keyed by Guid. It is a thin subclass, and inserting
 * saves changes on the shared scoped context.
 */
using System;
using QuaviNia.XTime.SportAnalyse.Sport;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.SportAnalyse.EntityFrameworkCore
{
    /// <summary>
    /// <see cref="ISectionSeasonRoundsRepository"/> on EF Core.
    /// </summary>
    public class EfCoreSectionSeasonRoundsRepository : EfCoreRepository<SportAnalyseDbContext, SectionSeasonRounds, Guid>, ISectionSeasonRoundsRepository
    {
        public EfCoreSectionSeasonRoundsRepository(SportAnalyseDbContext dbContext) : base(dbContext)
        {
        }
    }
}
