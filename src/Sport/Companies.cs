/*
 * Defines a tenant-scoped, soft-deletable entity for one company entry under a sport. Each entry
 * has a Guid id, a play type, display texts, image paths, a status, a sort order and a collect
 * flag. The internal constructor fills SportId and Code directly and sends every other value
 * through the internal Set methods, so creation and later edits pass the same checks. Each Set
 * method returns the instance, so internal callers can chain updates such as
 * SetTitle(t).SetSort(3).
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Site.Exceptions;
using QuaviNia.XTime.SportAnalyse.Enum;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// IMultiTenant lets ABP filter queries by TenantId, and ISoftDelete turns ABP deletes into
    /// setting IsDeleted. The constructor assigns none of TenantId, SiteId or ChannelId, so they
    /// stay null or Guid.Empty until set through their setters.
    /// </summary>
    public class Companies : Entity<Guid>, IMultiTenant, ISoftDelete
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
        /// 体育项目Id
        /// </summary>
        public Guid SportId { get; internal set; }

        /// <summary>
        /// 玩法类型
        /// </summary>
        public PlayType Type { get; private set; }

        /// <summary>
        /// 标题
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Title { get; private set; }

        /// <summary>
        /// 代号
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Code { get; internal set; } = string.Empty;

        /// <summary>
        /// ICO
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
        public Status Status { get; private set; } = Status.Enabled;

        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; private set; } = 0;

        /// <summary>
        /// 收藏
        /// </summary>
        public bool IsCollect { get; private set; } = false;


        /// <summary>
        /// Soft-delete flag required by ISoftDelete. It starts false, and no Set method in this
        /// class changes it.
        /// </summary>
        public bool IsDeleted { get; set; }

        #region 构造方法

        /// <summary>
        /// Protected parameterless constructor that runs none of the Set checks. Title and Synopsis
        /// stay null, and the other members keep their initializers until values are assigned.
        /// </summary>
        protected Companies()
        {

        }

        internal Companies(
            Guid id,
            Guid sportId,
            PlayType type,
            string title,
            string code,
            string iCO,
            string thumb,
            string synopsis,
            Status status,
            int sort,
            bool isCollect
            ) : base(id)
        {
            // SportId and Code are stored without checks. A null code replaces the string.Empty
            // initializer.
            this.SportId = sportId;
            this.Code = code;

            // Construction stops at the first bad argument. SetType and SetStatus throw
            // ParameterTypeErrorException for enum values with no declared member, such as an
            // integer cast to PlayType that matches none. SetTitle throws for a blank or overlong
            // title.
            SetType(type);
            SetTitle(title);
            SetICO(iCO);
            SetThumb(thumb);
            SetSynopsis(synopsis);
            SetStatus(status);
            SetSort(sort);
            SetIsCollect(isCollect);
        }

        #endregion

        #region 设置属性方法

        /// <summary>
        /// Check.NotNullOrWhiteSpace throws for null, empty or whitespace-only titles and for
        /// titles longer than 200 characters, matching the MaxLength(200) annotation. Otherwise it
        /// returns the same string, which is then stored.
        /// </summary>
        internal Companies SetTitle([NotNull] string title)
        {
            Title = Check.NotNullOrWhiteSpace(title, nameof(title), maxLength: 200);
            return this;
        }

        /// <summary>
        /// ICO, Thumb and Synopsis setters store the value unchanged. They do no length check
        /// against the MaxLength annotations and put nothing in place of null.
        /// </summary>
        internal Companies SetICO(string ico)
        {
            ICO = ico;
            return this;
        }

        internal Companies SetThumb(string thumb)
        {
            Thumb = thumb;
            return this;
        }

        internal Companies SetSynopsis(string synopsis)
        {
            Synopsis = synopsis;
            return this;
        }

        internal Companies SetStatus(Status status)
        {
            // Enum.IsDefined fails for any value that matches no declared Status member, so such a
            // value is refused before the property changes.
            var x = System.Enum.IsDefined(typeof(Status), status);
            if (!x)
            {
                throw new ParameterTypeErrorException(nameof(status));
            }
            this.Status = status;
            return this;
        }

        internal Companies SetType(PlayType type)
        {
            var x = System.Enum.IsDefined(typeof(PlayType), type);
            if (!x)
            {
                throw new ParameterTypeErrorException(nameof(type));
            }
            this.Type = type;
            return this;
        }

        /// <summary>
        /// Sort accepts any int, including negatives. The Status and Sort initializers hold only
        /// until the constructor overrides them.
        /// </summary>
        internal Companies SetSort(int sort)
        {
            Sort = sort;
            return this;
        }

        internal Companies SetIsCollect(bool isCollect)
        {
            this.IsCollect = isCollect;
            return this;
        }

        #endregion
    }
}
