using System;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.SportAnalyse.VipCard
{
    /// <summary>
    /// 用户VIP卡 仓储
    /// </summary>
    public interface IUserVipCardsRepository : IRepository<UserVipCards, Guid>
    {
    }
}
