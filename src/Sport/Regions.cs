/*
 * Represents a region node for a sport within a tenant. Regions form a tree through ParentId, and
 * Layer records each node's depth. Each region has a title, code, images, synopsis, status and
 * sort order. The public constructor assigns SportId, ParentId, Layer, Code and Sort directly and
 * sends title, images, synopsis and status through the internal setters. Of those setters, only
 * SetTitle and SetStatus check their input.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using QuaviNia.XTime.Enum;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Site.Exceptions;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 地区
    /// </summary>
    public class Regions : Entity<Guid>, IMultiTenant, ISoftDelete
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
        /// 所属地区
        /// </summary>
        public Guid? ParentId { get; internal set; }

        /// <summary>
        /// 地区层级(从0开始)
        /// </summary>
        public int Layer { get; private set; }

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
        public Status Status { get; private set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; private set; } = 0;

        /// <summary>
        /// Soft-delete flag from ISoftDelete; no method in Regions changes it.
        /// </summary>
        public bool IsDeleted { get; set; }

        #region 构造方法

        /// <summary>
        /// Protected parameterless constructor. Status has no initializer here, unlike in
        /// Companies, so instances made this way hold the default Status value until it is
        /// assigned.
        /// </summary>
        protected Regions() { }

        /// <summary>
        /// This constructor is public. ParentId and Layer are not checked against each other, so a
        /// null ParentId with Layer 2, or a negative Layer, is accepted and consistency is left to
        /// the caller. TenantId, SiteId and ChannelId are not assigned.
        /// </summary>
        public Regions(
            Guid id,
            Guid sportId,
            Guid? parentId,
            int layer,
            string title,
            string code,
            string iCO,
            string thumb,
            string synopsis,
            Status status,
            int sort
            ) : base(id)
        {
            this.SportId = sportId;
            this.ParentId = parentId;
            this.Layer = layer;
            this.Code = code;

            SetTitle(title);
            SetICO(iCO);
            SetThumb(thumb);
            SetSynopsis(synopsis);
            SetStatus(status);
            // Sort is assigned directly because Regions has no SetSort method. It runs only if
            // SetStatus did not throw.
            this.Sort = sort;
        }

        #endregion

        #region 设置属性方法

        /// <summary>
        /// Uses ABP's Check helper to throw for null, whitespace-only or over-200-character titles;
        /// any other title is stored.
        /// </summary>
        internal Regions SetTitle([NotNull] string title)
        {
            Title = Check.NotNullOrWhiteSpace(title, nameof(title), maxLength: 200);
            return this;
        }

        /// <summary>
        /// The ICO, Thumb and Synopsis setters copy the value without length checks. Null replaces
        /// the string.Empty initializers.
        /// </summary>
        internal Regions SetICO(string ico)
        {
            ICO = ico;
            return this;
        }

        internal Regions SetThumb(string thumb)
        {
            Thumb = thumb;
            return this;
        }

        internal Regions SetSynopsis(string synopsis)
        {
            Synopsis = synopsis;
            return this;
        }

        internal Regions SetStatus(Status status)
        {
            // Undefined Status values throw ParameterTypeErrorException before the property
            // changes.
            var x = System.Enum.IsDefined(typeof(Status), status);
            if (!x)
            {
                throw new ParameterTypeErrorException(nameof(status));
            }
            this.Status = status;
            return this;
        }
        #endregion
    }
}
