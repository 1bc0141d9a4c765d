using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Auditing;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using System.Diagnostics.CodeAnalysis;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 栏目赛季轮次
    /// </summary>
    public class SectionSeasonRounds : Entity<Guid>, IMultiTenant, ISoftDelete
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
        public Guid SectionId { get; internal set; }
        /// <summary>
        /// 赛季Id
        /// </summary>
        public Guid SeasonId { get; internal set; }
        /// <summary>
        /// 标题
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Title { get; private set; }
        /// <summary>
        /// 代码
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Code { get; internal set; } = string.Empty;
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; private set; } = 0;
        /// <summary>
        /// Soft-delete flag; ABP hides rows with this set to true from normal queries.
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        protected SectionSeasonRounds()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="seasonId"></param>
        /// <param name="title"></param>
        /// <param name="code"></param>
        /// <param name="sort"></param>
        internal SectionSeasonRounds(
            Guid id,
            Guid seasonId,
            string title,
            string code,
            int sort
        )
            : base(id)
        {
            // SectionId, SiteId and ChannelId are not set here and stay Guid.Empty until assigned
            // through their internal setters.
            SeasonId = seasonId;
            SetTitle(title);
            // Code is stored without the null or length checks used for Title.
            Code = code;
            SetSort(sort);
        }

        /// <summary>
        /// 设置标题
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        public SectionSeasonRounds SetTitle([NotNull] string title)
        {
            // Throws on a null, empty or whitespace title, or one longer than 200 characters.
            Title = Check.NotNullOrWhiteSpace(title, nameof(title), 200);
            return this;
        }
        /// <summary>
        /// 设置排序
        /// </summary>
        /// <param name="sort"></param>
        /// <returns></returns>
        public SectionSeasonRounds SetSort(int sort)
        {
            // Any integer is accepted, including negative and duplicate values.
            Sort = sort;
            return this;
        }
    }
}
