/*
 * EF Core repository for Teams keyed by Guid. It declares no members of its own, and an insert
 * saves right away.
 */
using System;
using QuaviNia.XTime.SportAnalyse.Sport;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.SportAnalyse.EntityFrameworkCore
{
    /// <summary>
    /// <see cref="ITeamsRepository"/> on EF Core.
    /// </summary>
    public class EfCoreTeamsRepository : EfCoreRepository<SportAnalyseDbContext, Teams, Guid>, ITeamsRepository
    {
        public EfCoreTeamsRepository(SportAnalyseDbContext dbContext) : base(dbContext)
        {
        }
    }
}
