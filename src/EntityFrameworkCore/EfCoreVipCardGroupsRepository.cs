/*
 * EF Core repository for VipCardGroups keyed by Guid. It is a thin subclass whose queries go to
 * DbSet<VipCardGroups>.
 */
using System;
using QuaviNia.XTime.SportAnalyse.VipCard;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.SportAnalyse.EntityFrameworkCore
{
    /// <summary>
    /// <see cref="IVipCardGroupsRepository"/> on EF Core.
    /// </summary>
    public class EfCoreVipCardGroupsRepository : EfCoreRepository<SportAnalyseDbContext, VipCardGroups, Guid>, IVipCardGroupsRepository
    {
        public EfCoreVipCardGroupsRepository(SportAnalyseDbContext dbContext) : base(dbContext)
        {
        }
    }
}
