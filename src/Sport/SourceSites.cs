/*
 * A tenant-scoped, soft-deletable resource-site record tied to a site and a channel. Title,
 * synopsis, status, sort and config change only through internal setters. These setters check the
 * title's length, reject undefined status values and turn an empty config into "{}". ChannelId,
 * SiteId and Code have internal setters that the manager assigns after its channel lookup and
 * code-uniqueness check.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using Volo.Abp;
using Volo.Abp.Data;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 资源站表
    /// </summary>
    public class SourceSites : Entity<Guid>, IMultiTenant, ISoftDelete
    {
        /// <summary>
        /// 租户ID
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 站点的ID
        /// </summary>
        public Guid SiteId { get; internal set; }

        /// <summary>
        /// 频道的ID
        /// </summary>
        public Guid ChannelId { get; internal set; }

        /// <summary>
        /// 资源站类型的标题
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Title { get; private set; }

        /// <summary>
        /// 资源站的简介
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Synopsis { get; private set; }

        /// <summary>
        /// 站点的资源类型编码
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Code { get; internal set; } = string.Empty;

        /// <summary>
        /// 栏目配置的JSON对象
        /// </summary>
        public string Config { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public Status Status { get; private set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; private set; } = 0;

        /// <summary>
        /// 是否逻辑删除
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Builds an instance without running any of the setter checks.
        /// </summary>
        protected SourceSites() { }

        public SourceSites(Guid id, Guid channelId, string title, string code, string synopsis, string config, Status status, int sort)
            : base(id)
        {
            ChannelId = channelId;
            SetTitle(title);
            // Stored without any uniqueness check; SetCodeAsync in the manager is where duplicates
            // are rejected.
            Code = code;
            SetSynopsis(synopsis);
            SetConfig(config);
            SetStatus(status);
            SetSort(sort);
        }

        internal SourceSites SetTitle([NotNull] string title)
        {
            // Throws on null, empty, whitespace-only or longer than 200 characters, matching the
            // MaxLength limit on Title.
            Title = Check.NotNullOrWhiteSpace(title, nameof(title), 200);
            return this;
        }

        internal SourceSites SetSynopsis(string synopsis)
        {
            Synopsis = synopsis;
            return this;
        }

        internal void SetStatus(Status status)
        {
            // Rejects numbers cast to Status that name no member, such as (Status)999. Unlike the
            // other setters, this one returns nothing, so it cannot be chained.
            var checkResult = System.Enum.IsDefined(typeof(Status), status);
            if (!checkResult)
            {
                throw new Site.Exceptions.ParameterTypeErrorException(nameof(status));
            }

            Status = status;
        }

        internal SourceSites SetSort(int sort)
        {
            Sort = sort;
            return this;
        }

        internal SourceSites SetConfig(string config)
        {
            // Null and "" both become "{}", but a whitespace-only string is kept unchanged.
            if (string.IsNullOrEmpty(config))
            {
                config = "{}";
            }
            Config = config;
            return this;
        }
    }
}
