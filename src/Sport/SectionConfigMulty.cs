/*
 * Stores a configuration string for one section, play type and odds company under a tenant, with a
 * Guid id and a creation time. It has no soft-delete flag and no setter methods. Its public
 * properties and its constructor take values straight in.
 */
using QuaviNia.XTime.SportAnalyse.Enum;
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 分组走势中的赔率配置，前端重点分组
    /// </summary>
    public class SectionConfigMulty : Entity<Guid>, IMultiTenant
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
        /// 板块Id
        /// </summary>
        public Guid SectionId { get; set; }

        /// <summary>
        /// 玩法类型
        /// </summary>
        public PlayType Type { get; set; }

        /// <summary>
        /// 赔率公司
        /// </summary>
        public Guid CompanyId { get; set; }

        /// <summary>
        /// 配置
        /// </summary>
        public string Config { get; set; }

        /// <summary>
        /// Set from the local clock, not UTC, when the instance is created; the constructor does
        /// not change it.
        /// </summary>
        public DateTime CreateDate { get; set; } = DateTime.Now;

        #region
        protected SectionConfigMulty()
        {

        }

        /// <summary>
        /// SiteId and ChannelId are not parameters and stay Guid.Empty unless assigned later.
        /// config is stored without parsing.
        /// </summary>
        public SectionConfigMulty(
            Guid id,
            Guid? tenantId,
            Guid sectionId,
            PlayType type,
            Guid companyId,
            string config
        ) : base(id)
        {
            TenantId = tenantId;
            SectionId = sectionId;
            Type = type;
            CompanyId = companyId;
            Config = config;
        }
        #endregion
    }
}
