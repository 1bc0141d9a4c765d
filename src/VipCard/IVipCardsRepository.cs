using System;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.SportAnalyse.VipCard
{
    /// <summary>
    /// VIP卡 仓储
    /// </summary>
    public interface IVipCardsRepository : IRepository<VipCards, Guid>
    {
    }
}
