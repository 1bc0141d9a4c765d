/*
 * EF Core repository for Orders keyed by Guid. It runs on the same scoped SportAnalyseDbContext as
 * the sport repositories.
 */
using System;
using QuaviNia.XTime.SportAnalyse.Order;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace QuaviNia.XTime.SportAnalyse.EntityFrameworkCore
{
    /// <summary>
    /// <see cref="IOrdersRepository"/> on EF Core.
    /// </summary>
    public class EfCoreOrdersRepository : EfCoreRepository<SportAnalyseDbContext, Orders, Guid>, IOrdersRepository
    {
        public EfCoreOrdersRepository(SportAnalyseDbContext dbContext) : base(dbContext)
        {
        }
    }
}
