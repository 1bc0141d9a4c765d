/*
 * EF Core repository for UserVipCards keyed by Guid. It runs on the module's DbContext, and all of
 * its operations are inherited.
 */
using System;
using QuaviNia.XTime.SportAnalyse.VipCard;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.SportAnalyse.EntityFrameworkCore
{
    /// <summary>
    /// <see cref="IUserVipCardsRepository"/> on EF Core.
    /// </summary>
    public class EfCoreUserVipCardsRepository : EfCoreRepository<SportAnalyseDbContext, UserVipCards, Guid>, IUserVipCardsRepository
    {
        public EfCoreUserVipCardsRepository(SportAnalyseDbContext dbContext) : base(dbContext)
        {
        }
    }
}
