/*
 * Holds the free-text details of one home ground, its recent situation and its description. The
 * row is keyed by HomeId alone, not by an id of its own, and tenant, site and channel ids are
 * stored next to it. The IsDeleted flag marks soft deletion, and the public constructor sets every
 * field directly, with no checks.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Auditing;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 球会主场信息
    /// </summary>
    public class TeamHomeInfos : Entity, IMultiTenant, ISoftDelete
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
        /// 频道Id
        /// </summary>
        public Guid ChannelId { get; internal set; }
        /// <summary>
        /// 球会主场Id
        /// </summary>
        public Guid HomeId { get;set; }
        /// <summary>
        /// 近期情况
        /// </summary>
        public string RecentSituation { get;set; }
            /// <summary>
        /// 简介
        /// </summary>
        public string Description { get;set; }
        public bool IsDeleted { get; set; }

        /// <summary>
        /// HomeId is the whole key, so each home ground can have at most one info row.
        /// </summary>
        public override object[] GetKeys()
        {
            return new object[]
            {
                HomeId
            };
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        protected TeamHomeInfos()
        {
        }
        /// <summary>
        /// isDeleted is taken as an argument, so a row can be created already marked as
        /// soft-deleted.
        /// </summary>
        public TeamHomeInfos(
            Guid? tenantId,
            Guid siteId,
            Guid channelId,
            Guid homeId,
            string recentSituation,
            string description,
            bool isDeleted
        )
        {
            TenantId = tenantId;
            SiteId = siteId;
            ChannelId = channelId;
            HomeId = homeId;
            RecentSituation = recentSituation;
            Description = description;
            IsDeleted = isDeleted;
        }
    }
}
