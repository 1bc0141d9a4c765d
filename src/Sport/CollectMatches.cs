/*
 * Records that a user has collected a match, with its tenant, site, channel and sport. The entity
 * has no single Id. Its identity is the pair of user and match. Instances are built through the
 * internal constructor, so only code in this assembly can create a filled-in record.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    public class CollectMatches : Entity, IMultiTenant
    {
        /// <summary>
        /// 租户Id
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 站点Id
        /// </summary>
        public Guid SiteId { get; internal set; }

        /// <summary>
        /// 通道Id
        /// </summary>
        public Guid ChannelId { get; internal set; }

        /// <summary>
        /// 运动Id
        /// </summary>
        public Guid SportId { get; set; }

        /// <summary>
        /// 用户Id
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// 比赛Id
        /// </summary>
        public Guid MatchId { get; set; }


        /// <summary>
        /// 时间
        /// </summary>
        public DateTime CreateDate { get; set; } = DateTime.Now;

        /// <summary>
        /// Composite key: two records with the same user and match are the same entity, even if
        /// their site, channel or sport differ.
        /// </summary>
        public override object[] GetKeys()
        {
            return [UserId, MatchId];
        }

        /// <summary>
        /// Leaves every Guid empty and CreateDate at the current local time. Only derived types and
        /// reflection-based materialization can call it.
        /// </summary>
        protected CollectMatches() { }

        /// <summary>
        /// The caller supplies createDate, which replaces the DateTime.Now default.
        /// </summary>
        internal CollectMatches(
            Guid? tenantId,
            Guid siteId,
            Guid channelId,
            Guid sportId,
            Guid userId,
            Guid matchId,
            DateTime createDate
            )
        {
            TenantId = tenantId;
            SiteId = siteId;
            ChannelId = channelId;
            SportId = sportId;
            UserId = userId;
            MatchId = matchId;
            CreateDate = createDate;
        }
    }
}
