/*
 * Stores a serialized data string for one match from one company, play type and source site,
 * scoped by tenant and soft-deletable. It derives from the keyless Entity base and supplies its
 * own composite key, so each row is identified by that four-part combination rather than by a
 * generated Id.
 */
using QuaviNia.XTime.SportAnalyse.Enum;
using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    public class MatchDatas : Entity, IMultiTenant, ISoftDelete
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
        /// 赛事Id
        /// </summary>
        public Guid MatchId { get; set; }

        /// <summary>
        /// 赔率公司Id
        /// </summary>
        public Guid CompanyId { get; set; }

        /// <summary>
        /// 来源站点Id
        /// </summary>
        public Guid SourceSiteId { get; set; }

        /// <summary>
        /// 玩法类型
        /// </summary>
        public PlayType Type { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        public string Data { get; set; }

        public bool IsDeleted { get; set; }

        #region 构造方法

        /// <summary>
        /// The key order is MatchId, CompanyId, Type, SourceSiteId. Two instances equal on all four
        /// share a key even if their SiteId, ChannelId or Data differ.
        /// </summary>
        public override object[] GetKeys()
        {
            return new object[] { MatchId, CompanyId, Type, SourceSiteId };
        }

        protected MatchDatas() { }

        /// <summary>
        /// Every argument is copied as given, with no check of the PlayType value or the data
        /// string. TenantId and SectionId are not assigned here and keep null and Guid.Empty until
        /// set through their public setters.
        /// </summary>
        internal MatchDatas(
            Guid siteId,
            Guid channelId,
            Guid matchId,
            Guid companyId,
            Guid sourceSiteId,
            PlayType type,
            string data)
        {
            SiteId = siteId;
            ChannelId = channelId;
            MatchId = matchId;
            CompanyId = companyId;
            SourceSiteId = sourceSiteId;
            Type = type;
            Data = data;
        }
        #endregion
    }
}
