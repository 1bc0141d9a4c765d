using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Auditing;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using System.Diagnostics.CodeAnalysis;
using QuaviNia.XTime.Site.Exceptions;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 栏目赛季
    /// </summary>
    public class SectionSeasons : Entity<Guid>, IMultiTenant, ISoftDelete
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
        /// 栏目Id
        /// </summary>
        public Guid SectionId { get;set; }
        /// <summary>
        /// 赛季
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Season { get;set; }
        /// <summary>
        /// 状态
        /// </summary>
        public Status Status { get; private set; } = Status.Nomarl;
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; private set; } = 0;
        /// <summary>
        /// Soft-delete flag; ABP filters rows with this set to true out of queries.
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        protected SectionSeasons()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="status"></param>
        /// <param name="sectionId"></param>
        /// <param name="season"></param>
        /// <param name="sort"></param>
        internal SectionSeasons(
            Guid id,
            Guid sectionId,
            string season,
            Status status,
            int sort
        )
            : base(id)
        {
            // None of these values are validated: Season may be null or over 200 characters, and
            // Status is not checked with Enum.IsDefined as it is in the other entities.
            SectionId = sectionId;
            Season = season;
            Status = status;
            Sort = sort;
        }
    }
}
