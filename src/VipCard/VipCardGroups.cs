/*
 * Soft-deletable, tenant-scoped group of VIP cards for one sport within a site and channel,
 * holding a title, code, icon, synopsis, default flag, sort order and status. Apart from TenantId
 * and IsDeleted, every setter is private or internal, so outside this assembly values can be given
 * only through the public constructor. That constructor assigns each argument as given; the
 * MaxLength attributes declare limits, but nothing in this class checks them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.SportAnalyse.VipCard
{
    /// <summary>
    /// VIP卡分组
    /// </summary>
    public class VipCardGroups : Entity<Guid>, IMultiTenant, ISoftDelete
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
        /// 渠道Id
        /// </summary>
        public Guid ChannelId { get; internal set; }
        /// <summary>
        /// 运动类型Id
        /// </summary>
        public Guid SportId { get; internal set; }

        /// <summary>
        /// 卡片名称
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Title { get; private set; }
        /// <summary>
        /// 编码
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Code { get; internal set; } = string.Empty;
        /// <summary>
        /// 图标
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string ICO { get; private set; } = string.Empty;
        /// <summary>
        /// 摘要
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Synopsis { get; internal set; }
        /// <summary>
        /// 是否是默认
        /// </summary>
        public bool IsDefault { get; internal set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; internal set; }
        /// <summary>
        /// 状态
        /// </summary>
        public Status Status { get; private set; }
        /// <summary>
        /// 是否已删除
        /// </summary>
        public bool IsDeleted { get; set; }
        /// <inheritdoc/>
        protected VipCardGroups()
        {
        }
        /// <inheritdoc/>
        public VipCardGroups(Guid id, Guid? tenantId, Guid siteId, Guid channelId, Guid sportId, string title, string code, string iCO, string synopsis, bool isDefault, int sort, Status status, bool isDeleted) : base(id)
        {
            TenantId = tenantId;
            SiteId = siteId;
            ChannelId = channelId;
            SportId = sportId;
            // Title is stored as given, null or empty included, unlike VipCards, where SetTitle
            // rejects both.
            Title = title;
            Code = code;
            ICO = iCO;
            Synopsis = synopsis;
            IsDefault = isDefault;
            Sort = sort;
            // Status is not checked against the enum's declared members here, so a value cast from
            // any integer is kept.
            Status = status;
            // Passing true creates the group already soft-deleted, and ABP's soft-delete filter
            // then hides it from normal queries; the public setter lets it be flipped later.
            IsDeleted = isDeleted;
        }
    }
}
