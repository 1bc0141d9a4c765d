/*
 * Records a per-match summary for one play type: a serialized data string, its source, a
 * confidence index and a result code. It also holds a start time as a long and a creation
 * timestamp. The key is MatchId plus Type. The constructor copies every argument without checks,
 * so ranges and codes are not validated here.
 */
using QuaviNia.XTime.SportAnalyse.Enum;
using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using System.ComponentModel.DataAnnotations.Schema;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    public class MatchSummaryDataMulty : Entity, IMultiTenant, ISoftDelete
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
        /// 赛事时间
        /// </summary>
        public long StartDate { get; set; }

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
        /// Soft-delete flag from ISoftDelete. The constructor leaves it false.
        /// </summary>
        public bool IsDeleted { get; set; }

        #region 构造方法


        /// <summary>
        /// Uses the same MatchId plus Type key as MatchSummaryDatas. StartDate, Source and
        /// CreateDate are not part of the key, so a summary from another source for the same match
        /// and type has the same key.
        /// </summary>
        public override object[] GetKeys()
        {
            return new object[] { MatchId, Type };
        }


        protected MatchSummaryDataMulty()
        {
        }

        /// <summary>
        /// Result is stored as given, so values other than the 0, 1 and -1 codes on the property
        /// are not rejected. ConfidenceIndex is mapped to a decimal(18,2) column, which keeps two
        /// decimal places.
        /// </summary>
        internal MatchSummaryDataMulty(
             Guid? tenantId,
             Guid siteId,
             Guid channelId,
             Guid matchId,
             long startDate,
             PlayType type,
             string data,
             SummarySource source,
             decimal confidenceIndex,
             int result,
             DateTime createDate
            )
        {
            TenantId = tenantId;
            SiteId = siteId;
            ChannelId = channelId;
            MatchId = matchId;
            StartDate = startDate;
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
