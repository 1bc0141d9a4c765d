/*
 * Stores, for one section of a sport under a tenant, a total match count and three groups of
 * figures labelled PlayType1 to PlayType3. Each group has a percentage, a right count and a total
 * count. The public constructor copies every figure as given and checks only that the total count
 * is positive. The percentages are not computed from the counts. TotalCount can change only inside
 * the class, while the group properties have internal setters.
 */
using JetBrains.Annotations;
using QuaviNia.XTime.SportAnalyse.Enum;
using System;
using Volo.Abp.Domain.Entities;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Site.Exceptions;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 分组胜平负进球数统计
    /// </summary>
    public class SectionProbabilityStatistics : Entity<Guid>, IMultiTenant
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
        /// 板块Id
        /// </summary>
        public Guid SectionId { get; internal set; }


        /// <summary>
        /// 统计总赛事
        /// </summary>
        public int TotalCount { get; private set; }


        /// <summary>
        /// 胜最多进球数的正确率
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal PlayType1Percentage { get; internal set; }

        /// <summary>
        /// 胜最多进球数正确次数
        /// </summary>
        public int PlayType1RightCount { get; internal set; }

        /// <summary>
        /// 胜最多进球数总赛事
        /// </summary>
        public int PlayType1Count { get; internal set; }


        /// <summary>
        /// 胜最少进球数的正确率
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal PlayType2Percentage { get; internal set; }

        /// <summary>
        /// 胜最少进球数正确次数
        /// </summary>
        public int PlayType2RightCount { get; internal set; }

        /// <summary>
        /// 胜最少进球数总赛事
        /// </summary>
        public int PlayType2Count { get; internal set; }



        /// <summary>
        /// 平最少进球数的正确率
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal PlayType3Percentage { get; internal set; }

        /// <summary>
        /// 平最少进球数正确次数
        /// </summary>
        public int PlayType3RightCount { get; internal set; }

        /// <summary>
        /// 平最少进球数总赛事
        /// </summary>
        public int PlayType3Count { get; internal set; }

        #region 构造方法

        /// <summary>
        /// Protected constructor that skips SetTotalCount, so TotalCount can be 0 in instances made
        /// this way.
        /// </summary>
        protected SectionProbabilityStatistics() { }

        public SectionProbabilityStatistics(
            Guid id,
            Guid? tenantId,
            Guid siteId,
            Guid channelId,
            Guid sportId,
            Guid sectionId,
            int totalCount,
            decimal playType1Percentage,
            int playType1RightCount,
            int playType1Count,
            decimal playType2Percentage,
            int playType2RightCount,
            int playType2Count,
            decimal playType3Percentage,
            int playType3RightCount,
            int playType3Count
            ) : base(id)
        {
            // Every id, tenantId included, is accepted without a Guid.Empty check.
            TenantId = tenantId;
            SiteId = siteId;
            ChannelId = channelId;
            SportId = sportId;
            SectionId = sectionId;

            // SetTotalCount runs before the group figures are stored. It throws
            // ParameterValueErrorException for a zero or negative total, so construction ends
            // before any of them are assigned.
            SetTotalCount(totalCount);
            // The percentages are taken as passed, not derived. For example, 7 right out of 10
            // does not produce 70 here; the caller supplies the percentage. No check ties the
            // per-group counts to TotalCount or to each other.
            this.PlayType1Percentage = playType1Percentage;
            this.PlayType1RightCount = playType1RightCount;
            this.PlayType1Count = playType1Count;
            this.PlayType2Percentage = playType2Percentage;
            this.PlayType2RightCount = playType2RightCount;
            this.PlayType2Count = playType2Count;
            this.PlayType3Percentage = playType3Percentage;
            this.PlayType3RightCount = playType3RightCount;
            this.PlayType3Count = playType3Count;
        }

        #endregion

        #region 设置属性方法

        /// <summary>
        /// Rejects zero as well as negatives, so 1 is the smallest accepted total and a section
        /// with no matches cannot be recorded through the public constructor.
        /// </summary>
        private void SetTotalCount(int totalCount)
        {
            if (totalCount <= 0)
            {
                throw new ParameterValueErrorException(nameof(totalCount));
            }
            TotalCount = totalCount;
        }

        #endregion
    }
}
