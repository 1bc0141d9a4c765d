using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.SportAnalyse.VipCard
{
    /// <summary>
    /// 用户VIP卡
    /// </summary>
    public class UserVipCards : Entity<Guid>, IMultiTenant
    {
        /// <summary>
        /// 租户Id
        /// </summary>
        public Guid? TenantId { get; set; }
        /// <summary>
        /// 站点ID
        /// </summary>
        public Guid SiteId { get; internal set; }
        /// <summary>
        /// 渠道ID
        /// </summary>
        public Guid ChannelId { get; internal set; }

        /// <summary>
        /// 运动类型Id
        /// </summary>
        public Guid SportId { get; set; }
        /// <summary>
        /// 订单ID
        /// </summary>
        public Guid OrderId { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public Guid UserId { get; set; }
        /// <summary>
        /// 卡片Id
        /// </summary>
        public Guid CardId { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartDate { get; set; }
        /// <summary>
        /// 到期时间
        /// </summary>
        public DateTime EndDate { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDate { get; set; } = DateTime.Now;
        /// <inheritdoc/>
        protected UserVipCards()
        {
        }
        /// <inheritdoc/>
        public UserVipCards(Guid id, Guid? tenantId, Guid orderId, Guid userId, Guid cardId, DateTime startDate, DateTime endDate) : base(id)
        {
            // SiteId and ChannelId are not set by this constructor and stay Guid.Empty unless code
            // in this assembly sets them through the internal setters.
            TenantId = tenantId;
            OrderId = orderId;
            UserId = userId;
            // StartDate and EndDate are stored as given; no check here that StartDate comes before
            // EndDate.
            CardId = cardId;
            StartDate = startDate;
            // SportId is also not set here and stays Guid.Empty until assigned.
            EndDate = endDate;
        }
    }
}
