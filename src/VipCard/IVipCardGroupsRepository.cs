using System;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.SportAnalyse.VipCard
{
    /// <summary>
    /// VIP卡分组 仓储
    /// </summary>
    public interface IVipCardGroupsRepository : IRepository<VipCardGroups, Guid>
    {
    }
}
