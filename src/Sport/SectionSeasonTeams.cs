/*
 * Links a season to a team and uses the pair (SeasonId, TeamId) as its composite key. SectionId is
 * not part of that key, so one team appears at most once per season, whatever the section. The
 * public constructor fills only the two key fields, so TenantId and SectionId stay at their
 * defaults until they are set afterwards.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Auditing;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 栏目赛季球队
    /// </summary>
    public class SectionSeasonTeams : Entity, IMultiTenant
    {
        /// <summary>
        /// 租户Id
        /// </summary>
        public Guid? TenantId { get; set; }
        /// <summary>
        /// 栏目Id
        /// </summary>
        public Guid SectionId { get; set; }
        /// <summary>
        /// 赛季Id
        /// </summary>
        public Guid SeasonId { get; set; }
        /// <summary>
        /// 球会Id
        /// </summary>
        public Guid TeamId { get; set; }
        /// <summary>
        /// Key order is SeasonId, then TeamId. Code that builds or compares keys for this entity
        /// must follow the same order.
        /// </summary>
        public override object[] GetKeys()
        {
            return new object[]
            {
                SeasonId,
                TeamId
            };
        }

        /// <summary>
        /// 构造函数
        /// </summary> 
        protected SectionSeasonTeams()
        {
        }
        /// <summary>
        /// Sets only the key pair. SectionId and TenantId stay Guid.Empty and null.
        /// </summary>
        public SectionSeasonTeams(Guid seasonId,  Guid teamId)
        {
            SeasonId = seasonId; 
            TeamId = teamId;
        }
    }
}
