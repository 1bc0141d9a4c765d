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
    /// 数据源站点菠菜公司
    /// </summary>
    public class SourceSiteCompanies : Entity<Guid>, IMultiTenant, ISoftDelete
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
        /// 数据源站点Id
        /// </summary>
        public Guid SourceSiteId { get; internal set; }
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
        /// 类型
        /// </summary>
        public PlayType Type { get; private set; }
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
        /// 公司Id
        /// </summary>
        public Guid? CompanyId { get; internal set; } 
        /// <summary>
        /// 状态
        /// </summary>
        public Status Status { get; private set; } = Status.Nomarl;
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; private set; } = 0;
        /// <summary>
        /// 是否收藏
        /// </summary>
        public bool IsCollect { get; private set; } = false;

        /// <summary>
        /// Soft-delete flag; ABP hides rows with this set to true from normal queries.
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        protected SourceSiteCompanies()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="status"></param>
        /// <param name="companyId"></param>
        /// <param name="sort"></param>
        /// <param name="sourceSiteId"></param>
        /// <param name="sportId"></param>
        /// <param name="code"></param>
        /// <param name="type"></param>
        /// <param name="title"></param>
        /// <param name="iCO"></param>
        /// <param name="thumb"></param>
        /// <param name="synopsis"></param>
        /// <param name="isCollect"></param>
        internal SourceSiteCompanies(
            Guid id,
            Guid sourceSiteId,
            Guid sportId,
            PlayType type,
            string title,
            string code, 
            string iCO,
            string thumb,
            string synopsis,
            Guid? companyId,
            Status status,
            int sort,
            bool isCollect
        )
            : base(id)
        {
            // SiteId and ChannelId are not set by this constructor and stay Guid.Empty until
            // assigned through their internal setters.
            SourceSiteId = sourceSiteId;
            SportId = sportId;
            // Code is stored without a null or length check.
            Code = code;
            // Type and Status throw ParameterTypeErrorException when the value is not a declared
            // enum member.
            SetType(type);
            // Throws when the title is null, empty, whitespace or over 200 characters.
            SetTitle(title);
            SetICO(iCO);
            SetThumb(thumb);
            SetSynopsis(synopsis);
            // A null CompanyId is allowed, so the row need not link to a company.
            CompanyId = companyId;
            SetStatus(status);
            SetSort(sort);
            SetIsCollect(isCollect);
        }
         
        /// <summary>
        /// 设置标题
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        internal SourceSiteCompanies SetTitle([NotNull] string title)
        {
            Title = Check.NotNullOrWhiteSpace(title, nameof(title), 200);
            return this;
        }
        /// <summary>
        /// 设置Ico
        /// </summary>
        /// <param name="ico"></param>
        /// <returns></returns>
        internal SourceSiteCompanies SetICO(string ico)
        {
            ICO = ico;
            return this;
        }
        /// <summary>
        /// 设置缩略图
        /// </summary>
        /// <param name="thumb"></param>
        /// <returns></returns>
        internal SourceSiteCompanies SetThumb(string thumb)
        {
            Thumb = thumb;
            return this;
        }
        /// <summary>
        /// 设置简介
        /// </summary>
        /// <param name="synopsis"></param>
        /// <returns></returns>
        internal SourceSiteCompanies SetSynopsis(string synopsis)
        {
            // Unlike Sections, the synopsis is not cut to 500 characters here; longer text is
            // stored as given.
            Synopsis = synopsis;
            return this;
        }
        /// <summary>
        /// 设置状态
        /// </summary>
        /// <param name="status"></param>
        /// <exception cref="QuaviNia.XTime.Site.Exceptions.ParameterTypeErrorException"></exception>
        /// <returns></returns>
        internal SourceSiteCompanies SetStatus(Status status )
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
        /// 设置类型
        /// </summary>
        /// <param name="type"></param>
        /// <exception cref="QuaviNia.XTime.Site.Exceptions.ParameterTypeErrorException"></exception>
        /// <returns></returns>
        internal SourceSiteCompanies SetType(PlayType type)
        {
            // Enum.IsDefined rejects values outside the declared PlayType members.
            var isType = System.Enum.IsDefined(typeof(PlayType), type);
            if (!isType)
            {
                throw new ParameterTypeErrorException(nameof(type));
            }
            Type = type;
            return this;
        }
        /// <summary>
        /// 设置排序
        /// </summary>
        /// <param name="sort"></param>
        /// <returns></returns>
        internal SourceSiteCompanies SetSort(int sort)
        {
            Sort = sort;
            return this;
        }
        /// <summary>
        /// 设置是否收藏
        /// </summary>
        /// <param name="isCollect"></param>
        /// <returns></returns>
        internal SourceSiteCompanies SetIsCollect(bool isCollect)
        {
            IsCollect = isCollect;
            return this;
        }
    }
}
