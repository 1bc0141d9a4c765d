/*
 * Aggregate root for a team. It holds the sport id, plain, English and Cantonese titles and
 * subtitles, a code, icon, thumbnail, website, synopsis, a city name and an optional home ground
 * id. Soft deletion and audit fields come from FullAuditedAggregateRoot. Most descriptive
 * properties have private setters and are written only by the constructor. SetSynopsis is the one
 * public mutator in the class, and it applies the truncation rule both at construction and on
 * later updates.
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
    /// 球会
    /// </summary>
    public class Teams : FullAuditedAggregateRoot<Guid>, IMultiTenant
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
        /// 体育种类Id
        /// </summary>
        public Guid SportId { get; internal set; }
        /// <summary>
        /// 标题
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Title { get; private set; }
        /// <summary>
        /// 副标题
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string SubTitle { get; private set; }
        /// <summary>
        /// 英文标题
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string EnglishTitle { get; private set; }
        /// <summary>
        /// 英文副标题
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string EnglishSubTitle { get; private set; }
        /// <summary>
        /// 粤语标题
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string CantoneseTitle { get; private set; }
        /// <summary>
        /// 粤语副标题
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string CantoneseSubTitle { get; private set; }
        /// <summary>
        /// 代码
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Code { get; internal set; } = string.Empty;
        /// <summary>
        /// Ico
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string ICO { get; private set; } = string.Empty;
        /// <summary>
        /// 缩略图
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Thumb { get; private set; } = string.Empty;
        /// <summary>
        /// 官网
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string WebSite { get; private set; }
        /// <summary>
        /// 简介
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Synopsis { get; private set; }
        /// <summary>
        /// 所属市
        /// </summary>
        public string City { get;set; }
        /// <summary>
        /// 主场Id
        /// </summary>
        public Guid? HomeId { get;set; }
        /// <summary>
        /// 状态
        /// </summary>
        public Status Status { get; private set; } = Status.Nomarl;
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; private set; } = 0;

        /// <summary>
        /// 构造函数
        /// </summary>
        protected Teams()
        {
        }
        /// <summary>
        /// TenantId, SiteId and ChannelId are not set here. SiteId and ChannelId have internal
        /// setters, so only code in the same assembly can assign them afterwards.
        /// </summary>
        public Teams(
            Guid id,
            Guid sportId,
            string title,
            string subTitle,
            string englishTitle,
            string englishSubTitle,
            string cantoneseTitle,
            string cantoneseSubTitle,
            string code,
            string iCO,
            string thumb,
            string webSite,
            string synopsis,
            string city,
            Guid? homeId,
            Status status,
            int sort
        )
            : base(id)
        { 
            SportId = sportId;
            Title = title;
            SubTitle = subTitle;
            EnglishTitle = englishTitle;
            EnglishSubTitle = englishSubTitle;
            CantoneseTitle = cantoneseTitle;
            CantoneseSubTitle = cantoneseSubTitle;
            Code = code;
            ICO = iCO;
            Thumb = thumb;
            WebSite = webSite;
            // The synopsis goes through SetSynopsis rather than direct assignment, so the
            // constructor applies the same truncation as later updates.
            SetSynopsis(synopsis);
            City = city;
            HomeId = homeId;
            // Status is assigned directly without an Enum.IsDefined check, so any numeric value of
            // Status is stored as given.
            Status = status;
            Sort = sort;
        }

        /// <summary>
        /// 设置简介
        /// </summary>
        /// <param name="synopsis"></param>
        /// <returns>max 500 text and cut</returns>
        public Teams SetSynopsis(string synopsis)
        {
            // Null and empty strings skip truncation and are stored unchanged.
            if (!string.IsNullOrEmpty(synopsis))
            {
                // Only strings longer than 500 characters are shortened. A synopsis of exactly 500
                // characters is kept whole.
                if (synopsis.Length > 500)
                {
                    // The cut keeps 490 characters, not 500. For example, a 600-character or a
                    // 501-character synopsis both end up as their first 490 characters.
                    synopsis = synopsis.Substring(0, 490);
                }
            }
            Synopsis = synopsis;
            // Returns the same instance so calls can be chained.
            return this;
        }
    }
}
