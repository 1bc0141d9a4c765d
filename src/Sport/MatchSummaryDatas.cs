/*
 * Keeps a per-match summary for one play type, scoped by tenant and soft-deletable: serialized
 * data, source, confidence index, result code and creation time. It matches MatchSummaryDataMulty
 * apart from having no StartDate field. It uses the same MatchId plus Type key, and its
 * constructor likewise copies every argument without checks.
 */
using QuaviNia.XTime.SportAnalyse.Enum;
using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    public class MatchSummaryDatas : Entity, IMultiTenant, ISoftDelete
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
        /// 赛事Id
        /// </summary>
        public Guid MatchId { get; set; }

        /// <summary>
        /// 玩法类型
        /// </summary>
        public PlayType Type { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// 来源
        /// </summary>
        public SummarySource Source { get; set; }

        /// <summary>
        /// 可信指数
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal ConfidenceIndex { get; set; }

        /// <summary>
        /// 赛果类型 0：胜平负 1: 盘口 -1：无
        /// </summary>
        public int Result { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// ISoftDelete flag; it starts false and the constructor does not touch it.
        /// </summary>
        public bool IsDeleted { get; set; }

        #region 构造方法

        /// <summary>
        /// Composite key of MatchId and Type. Source is not part of it, so summaries that differ
        /// only by source share one key.
        /// </summary>
        public override object[] GetKeys()
        {
            return new object[] { MatchId, Type };
        }

        protected MatchSummaryDatas() { }

        /// <summary>
        /// Every argument, tenantId included, is copied straight in. createDate comes from the
        /// caller rather than the clock, so the caller decides its time zone.
        /// </summary>
        internal MatchSummaryDatas(
            Guid? tenantId,
             Guid siteId,
             Guid channelId,
             Guid matchId,
             PlayType type,
             string data,
             SummarySource source,
            decimal confidenceIndex,
            int result,
            DateTime createDate)
        {
            TenantId = tenantId;
            SiteId = siteId;
            ChannelId = channelId;
            MatchId = matchId;
            Type = type;
            Data = data;
            Source = source;
            ConfidenceIndex = confidenceIndex;
            Result = result;
            CreateDate = createDate;
        }
        #endregion
    }
}
