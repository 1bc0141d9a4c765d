/*
 * Stores one match granted to a user, tied to the order and card behind it and scoped by tenant,
 * site and channel. New records are built through the public constructor, which sets every
 * property. SiteId and ChannelId have internal setters, so outside this assembly that constructor
 * is the only place to give them values.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.SportAnalyse.VipCard
{
    /// <summary>
    /// 用户VIP比赛
    /// </summary>
    public class UserVipMatches : Entity<Guid>, IMultiTenant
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
        /// 比赛Id
        /// </summary>
        public Guid MatchId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDate { get; set; } = DateTime.Now;
        /// <inheritdoc/>
        protected UserVipMatches()
        {
        }
        /// <inheritdoc/>
        public UserVipMatches(Guid id, Guid? tenantId, Guid siteId, Guid channelId, Guid orderId, Guid userId, Guid cardId, Guid matchId, DateTime createDate) : base(id)
        {
            TenantId = tenantId;
            SiteId = siteId;
            ChannelId = channelId;
            OrderId = orderId;
            UserId = userId;
            CardId = cardId;
            MatchId = matchId;
            // This overwrites the DateTime.Now default from the property initializer, so the
            // caller decides the stored creation time.
            CreateDate = createDate;
        }
    }
}
