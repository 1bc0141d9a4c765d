using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Auditing;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;
using System.Diagnostics.CodeAnalysis;
using QuaviNia.XTime.SportAnalyse.Enum;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Site.Exceptions;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 栏目
    /// </summary>
    public class Sections : Entity<Guid>, IMultiTenant, ISoftDelete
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
        /// 地区Id
        /// </summary>
        public Guid RegionId { get;set; }
        /// <summary>
        /// 体育种类Id
        /// </summary>
        public Guid SportId { get; internal set; }
        /// <summary>
        /// 代码
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Code { get; internal set; } = string.Empty;
        /// <summary>
        /// 父ID
        /// </summary>
        public Guid? ParentId { get; set; }
        /// <summary>
        /// 层级
        /// </summary>
        public int Layer { get;  set; } = 0;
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
        /// 首英文字母
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Initial { get;  set; }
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
        /// 类型
        /// </summary>
        public SectionType Type { get; private set; }
        /// <summary>
        /// 状态
        /// </summary>
        public Status Status { get; private set; } = Status.Nomarl;
        /// <summary>
        /// 是否热门
        /// </summary>
        public bool IsHot { get; set; }
        /// <summary>
        /// 等级
        /// </summary>
        public int Level { get; set; }
        /// <summary>
        /// 背景色
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Color { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get;set; } = 0;
        /// <summary>
        /// 是否收藏
        /// </summary>
        public bool IsCollect { get; set; } = false;
        /// <summary>
        /// Soft-delete flag; with ISoftDelete, ABP filters rows where this is true out of queries
        /// instead of removing them.
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        protected Sections()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="code"></param>
        /// <param name="subTitle"></param>
        /// <param name="type"></param>
        /// <param name="regionId"></param>
        /// <param name="parentId"></param>
        /// <param name="title"></param>
        /// <param name="iCO"></param>
        /// <param name="thumb"></param>
        /// <param name="synopsis"></param>
        /// <param name="status"></param>
        /// <param name="isHot"></param>
        /// <param name="level"></param>
        /// <param name="sort"></param>
        /// <param name="isCollect"></param>
        /// <param name="color"></param>
        internal Sections(
            Guid id,
            Guid regionId,
            Guid? parentId,
            string title,
            string subTitle,
            string code,
            string iCO,
            string thumb,
            SectionType type,
            string synopsis,
            Status status,
            bool isHot,
            int level,
            int sort,
            bool isCollect,
            string color
        )
            : base(id)
        {
            // RegionId and ParentId are stored as given; no check here that the region or parent
            // section exists.
            RegionId = regionId;
            ParentId = parentId;
            // SubTitle is stored without validation, so it may be null or empty.
            SetSubTitle(subTitle);
            // Title and Code go through Check.NotNullOrWhiteSpace, so a null, empty or whitespace
            // value, or one longer than 200 (title) or 50 (code) characters, throws before the
            // entity is usable.
            SetTitle(title);
            SetCode(code);
            SetICO(iCO);
            SetThumb(thumb);
            // Type and Status are checked with Enum.IsDefined, so a cast integer that matches no
            // member throws ParameterTypeErrorException.
            SetType(type);
            SetSynopsis(synopsis);
            SetStatus(status);
            // SiteId, ChannelId and SportId are not set by this constructor and stay Guid.Empty
            // until assigned through their internal setters.
            IsHot = isHot;
            Level = level;
            Sort = sort;
            IsCollect = isCollect;
            Color = color;
        }
        /// <summary>
        /// 设置Code
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        internal Sections ChangeCode([NotNull] string code)
        {
            SetCode(code);
            return this;
        }
        /// <summary>
        /// 设置代码
        /// </summary>
        /// <param name="code"></param>
        private void SetCode([NotNull] string code)
        {
            // The limit of 50 matches the MaxLength on Code; a longer value throws rather than
            // being cut.
            Code = Check.NotNullOrWhiteSpace(code, nameof(code), 50);
        }
        /// <summary>
        /// 设置Title
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        internal Sections ChangeTitle([NotNull] string title)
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
            // The limit of 200 matches the MaxLength on Title.
            Title = Check.NotNullOrWhiteSpace(title, nameof(title), 200);
        }
        /// <summary>
        /// 设置SubTitle
        /// </summary>
        /// <param name="subTitle"></param>
        /// <returns></returns>
        public Sections ChangeSubTitle(string subTitle)
        {
            SetSubTitle(subTitle);
            return this;
        }
        /// <summary>
        /// 设置副标题
        /// </summary>
        /// <param name="subTitle"></param>
        private void SetSubTitle(string subTitle)
        {
            SubTitle = subTitle;
        }
        /// <summary>
        /// 设置Ico
        /// </summary>
        /// <param name="ico"></param>
        /// <returns></returns>
        public Sections ChangeICO(string ico)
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
            // No length check here; a value over 500 characters passes the entity and is only
            // caught by whatever enforces the MaxLength attribute.
            ICO = ico;
        }
        /// <summary>
        /// 设置缩略图
        /// </summary>
        /// <param name="thumb"></param>
        /// <returns></returns>
        public Sections ChangeThumb(string thumb)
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
        public Sections ChangeSynopsis(string synopsis)
        {
            SetSynopsis(synopsis);
            return this;
        }
        /// <summary>
        /// 设置简介，超过500字截断
        /// </summary>
        /// <param name="synopsis"></param>
        private void SetSynopsis(string synopsis)
        {
            // Null and empty pass through unchanged; only non-empty text is measured.
            if (!string.IsNullOrEmpty(synopsis))
            {
                if (synopsis.Length > 500)
                {
                    // Text over 500 characters is cut to exactly 500, e.g. a 620-character
                    // synopsis keeps its first 500, matching the MaxLength of 500.
                    synopsis = synopsis.Substring(0, 500);
                }
            }
            Synopsis = synopsis;
        }
        /// <summary>
        /// 设置类型
        /// </summary> 
        /// <param name="type"></param>
        /// <returns></returns>
        public Sections ChangeType(SectionType type)
        {
            SetType(type);
            return this;
        }
        /// <summary>
        /// 设置类型
        /// </summary>
        /// <param name="type"></param>
        /// <exception cref="QuaviNia.XTime.Site.Exceptions.ParameterTypeErrorException"></exception>
        /// <returns></returns>
        private Sections SetType(SectionType type)
        {
            // Enum.IsDefined rejects values outside the declared members, e.g. (SectionType)999.
            var isType = System.Enum.IsDefined(typeof(SectionType), type);
            if (!isType)
            {
                throw new ParameterTypeErrorException(nameof(type));
            }
            Type = type;
            return this;
        }
        /// <summary>
        /// 设置状态
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public Sections ChangeStatus(Status status)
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
        private Sections SetStatus(Status status)
        {
            // Same check as for Type: an undefined Status value throws instead of being stored.
            var isType = System.Enum.IsDefined(typeof(Status), status);
            if (!isType)
            {
                throw new ParameterTypeErrorException(nameof(status));
            }
            Status = status;
            return this;
        }
    }
}
