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
    /// 体育
    /// </summary>
    public class Sports : FullAuditedAggregateRoot<Guid>, IMultiTenant, ISoftDelete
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
        /// 简介
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Synopsis { get; private set; }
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
        protected Sports()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="status"></param>
        /// <param name="channelId"></param>
        /// <param name="code"></param>
        /// <param name="sort"></param>
        /// <param name="title"></param>
        /// <param name="ico"></param>
        /// <param name="thumb"></param>
        /// <param name="synopsis"></param>
        public Sports(
            Guid id, Guid channelId, string title, string code,
            string ico, string thumb, string synopsis, Status status, int sort
        )
            : base(id)
        {
            // TenantId and SiteId are not set by this constructor and stay at their defaults until
            // assigned elsewhere.
            ChannelId = channelId;
            // Throws on a null, empty or whitespace title, or one longer than 200 characters.
            SetTitle(title);
            // Code is stored without a null or length check.
            Code = code;
            SetICO(ico);
            SetThumb(thumb);
            SetSynopsis(synopsis);
            // Throws ParameterTypeErrorException when status is not a declared enum member.
            SetStatus(status);
            SetSort(sort);
        }

        /// <summary>
        /// 设置Title
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        internal Sports ChangeTitle([NotNull] string title)
        {
            SetTitle(title);
            return this;
        }
        /// <summary>
        /// 设置标题
        /// </summary>
        /// <param name="title"></param>
        private void SetTitle([NotNull] string title)
        {
            Title = Check.NotNullOrWhiteSpace(title, nameof(title), 200);
        }
        /// <summary>
        /// 设置Ico
        /// </summary>
        /// <param name="ico"></param>
        /// <returns></returns>
        public Sports ChangeICO(string ico)
        {
            SetICO(ico);
            return this;
        }
        /// <summary>
        /// 设置Ico
        /// </summary>
        /// <param name="ico"></param>
        private void SetICO(string ico)
        {
            ICO = ico;
        }
        /// <summary>
        /// 设置缩略图
        /// </summary>
        /// <param name="thumb"></param>
        /// <returns></returns>
        public Sports ChangeThumb(string thumb)
        {
            SetThumb(thumb);
            return this;
        }
        /// <summary>
        /// 设置缩略图
        /// </summary>
        /// <param name="thumb"></param>
        private void SetThumb(string thumb)
        {
            Thumb = thumb;
        }
        /// <summary>
        /// 设置简介
        /// </summary>
        /// <param name="synopsis"></param>
        /// <returns></returns>
        public Sports ChangeSynopsis(string synopsis)
        {
            SetSynopsis(synopsis);
            return this;
        }
        /// <summary>
        /// 设置简介
        /// </summary>
        /// <param name="synopsis"></param>
        private void SetSynopsis(string synopsis)
        {
            // Not cut to 500 characters here, unlike Sections and Teams; longer text is stored as
            // given.
            Synopsis = synopsis;
        }
        /// <summary>
        /// 设置状态
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public Sports ChangeStatus(Status status)
        {
            SetStatus(status);
            return this;
        }
        /// <summary>
        /// 设置状态
        /// </summary>
        /// <param name="status"></param>
        /// <exception cref="QuaviNia.XTime.Site.Exceptions.ParameterTypeErrorException"></exception>
        /// <returns></returns>
        private Sports SetStatus(Status status)
        {
            // Enum.IsDefined rejects values outside the declared members, e.g. (Status)999.
            var isType = System.Enum.IsDefined(typeof(Status), status);
            if (!isType)
            {
                throw new ParameterTypeErrorException(nameof(status));
            }
            Status = status;
            return this;
        }
        /// <summary>
        /// 设置排序
        /// </summary>
        /// <param name="sort"></param>
        /// <returns></returns>
        public Sports ChangeSort(int sort)
        {
            SetSort(sort);
            return this;
        }
        /// <summary>
        /// 设置排序
        /// </summary>
        /// <param name="sort"></param>
        private void SetSort(int sort)
        {
            // Any integer is accepted, including negative and duplicate values.
            Sort = sort;
        }
    }
}
