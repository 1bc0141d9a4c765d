/*
 * Aggregate root for a home ground. FullAuditedAggregateRoot adds creation, modification and
 * deletion audit fields, along with soft deletion. The record stores current and original titles,
 * a synopsis, an optional city id, capacity, surface type, build year and address. The title,
 * original title and synopsis have private setters and no methods in the class change them, so
 * after construction they can only be set through the constructor. The remaining descriptive
 * fields are public.
 */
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
    /// 球会主场
    /// </summary>
    public class TeamHomes : FullAuditedAggregateRoot<Guid>, IMultiTenant, ISoftDelete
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
        /// 原始标题
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string OldTitle { get; private set; }
        /// <summary>
        /// 简介
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Synopsis { get; private set; }
        /// <summary>
        /// 城市Id
        /// </summary>
        public Guid? CityId { get;set; }
        /// <summary>
        /// 容量
        /// </summary>
        public int Capacity { get;set; }
        /// <summary>
        /// 地面类型
        /// </summary>
        public string Surface { get;set; }
        /// <summary>
        /// 修建年期
        /// </summary>
        public int BuiltYear { get;set; }
        /// <summary>
        /// 地址
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Address { get;set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        protected TeamHomes()
        {
        }
        /// <summary>
        /// Assigns every argument as given. Nothing here trims strings or checks their length, so
        /// the MaxLength limits (200 for titles, 500 for synopsis and address) are not applied by
        /// this class. Passing a null cityId leaves the ground without a city.
        /// </summary>
        public TeamHomes(
            Guid id,
            Guid? tenantId,
            Guid siteId,
            Guid channelId,
            string title,
            string oldTitle,
            string synopsis,
            Guid? cityId,
            int capacity,
            string surface,
            int builtYear,
            string address
        )
            : base(id)
        { 
            // Tenant, site and channel are supplied by the caller here, whereas the Teams
            // constructor leaves its site and channel unset.
            TenantId = tenantId;
            SiteId = siteId;
            ChannelId = channelId;
            Title = title;
            OldTitle = oldTitle;
            Synopsis = synopsis;
            CityId = cityId;
            Capacity = capacity;
            Surface = surface;
            BuiltYear = builtYear;
            Address = address;
        }  
    }
}
