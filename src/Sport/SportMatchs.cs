using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Auditing;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.SportAnalyse.Enum;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 赛事
    /// </summary>
    public class SportMatchs : Entity<Guid>, IMultiTenant, ISoftDelete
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
        public Guid SportId { get; set; }
        /// <summary>
        /// 代码
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Code { get; internal set; } = string.Empty;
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
        /// 状态
        /// </summary>
        public MatcheStatus Status { get; private set; } = MatcheStatus.NoStarted;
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
        public SportMatchs()
        {
        }
    }
}
