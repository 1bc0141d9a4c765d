/*
 * Stores one description per team, keyed by TeamId. The row also records its tenant, site and
 * channel, and IsDeleted marks soft deletion. The public constructor copies every argument
 * directly, including the deleted flag.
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
    /// 球会信息
    /// </summary>
    public class TeamInfos : Entity, IMultiTenant, ISoftDelete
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
        /// 球会Id
        /// </summary>
        public Guid TeamId { get;set; }
        /// <summary>
        /// 简介
        /// </summary>
        public string Description { get;set; }
        public bool IsDeleted { get; set; }

        /// <summary>
        /// TeamId alone is the key, so each team has at most one info row.
        /// </summary>
        public override object[] GetKeys()
        {
            return new object[]
            {
                TeamId
            };
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        protected TeamInfos()
        {
        }
        /// <summary>
        /// No validation happens here. A null description is kept, and isDeleted true creates the
        /// row already soft-deleted.
        /// </summary>
        public TeamInfos(
            Guid? tenantId,
            Guid siteId,
            Guid channelId,
            Guid teamId,
            string description,
            bool isDeleted
        )
        {
            TenantId = tenantId;
            SiteId = siteId;
            ChannelId = channelId;
            TeamId = teamId;
            Description = description;
            IsDeleted = isDeleted;
        }
    }
}
