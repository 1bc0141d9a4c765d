using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Auditing;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;
using System.Diagnostics.CodeAnalysis;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Site.Exceptions;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 球会城市
    /// </summary>
    public class TeamCities : FullAuditedAggregateRoot<Guid>, IMultiTenant, ISoftDelete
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
        /// 标题
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Title { get; private set; }
        /// <summary>
        /// Ico
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string ICO { get; private set; } = string.Empty;
        /// <summary>
        /// 状态
        /// </summary>
        public Status Status { get; private set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; private set; } = 0;

        /// <summary>
        /// 构造函数
        /// </summary>
        protected TeamCities()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="status"></param>
        /// <param name="tenantId"></param>
        /// <param name="siteId"></param>
        /// <param name="channelId"></param>
        /// <param name="title"></param>
        /// <param name="iCO"></param>
        /// <param name="sort"></param>
        public TeamCities(
            Guid id,
            Guid? tenantId,
            Guid siteId,
            Guid channelId,
            string title,
            string iCO,
            Status status,
            int sort
        )
            : base(id)
        {
            // All values are stored as given: Title may be null or blank, and Status is not
            // checked with Enum.IsDefined.
            TenantId = tenantId;
            SiteId = siteId;
            ChannelId = channelId;
            Title = title;
            ICO = iCO;
            Status = status;
            Sort = sort;
        }
    }
}
