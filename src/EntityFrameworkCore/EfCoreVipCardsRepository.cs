/*
 * EF Core repository for VipCards keyed by Guid. Inserting adds the card and saves the shared
 * scoped context in one call.
 */
using System;
using QuaviNia.XTime.SportAnalyse.VipCard;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.SportAnalyse.EntityFrameworkCore
{
    /// <summary>
    /// <see cref="IVipCardsRepository"/> on EF Core.
    /// </summary>
    public class EfCoreVipCardsRepository : EfCoreRepository<SportAnalyseDbContext, VipCards, Guid>, IVipCardsRepository
    {
        public EfCoreVipCardsRepository(SportAnalyseDbContext dbContext) : base(dbContext)
        {
        }
    }
}
