/*
 * EF Core repository for Sections keyed by Guid. All operations pass straight to DbSet<Sections>
 * on the injected context.
 */
using System;
using QuaviNia.XTime.SportAnalyse.Sport;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.SportAnalyse.EntityFrameworkCore
{
    /// <summary>
    /// <see cref="ISectionsRepository"/> on EF Core.
    /// </summary>
    public class EfCoreSectionsRepository : EfCoreRepository<SportAnalyseDbContext, Sections, Guid>, ISectionsRepository
    {
        public EfCoreSectionsRepository(SportAnalyseDbContext dbContext) : base(dbContext)
        {
        }
    }
}
