/*
 * Holds one serialized event payload per match and event type for a tenant, identified by a
 * composite key instead of a generated Id. The payload is set at construction and replaced through
 * ChangeData, and both paths go through the private SetData.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.SportAnalyse.Enum;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    public class MatchEvents : Entity, IMultiTenant
    {
        /// <summary>
        /// 租户Id
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 赛事Id
        /// </summary>
        public Guid MatchId { get; private set; }

        /// <summary>
        /// 类型
        /// </summary>
        public MatchEventDataType Type { get; private set; }

        /// <summary>
        /// 数据
        /// </summary>
        public string Data { get; private set; }

        #region
        /// <summary>
        /// The key pairs MatchId with Type, so each event type of a match is addressed by its own
        /// key.
        /// </summary>
        public override object[] GetKeys()
        {
            return new object[] { MatchId, Type };
        }


        protected MatchEvents() { }

        internal MatchEvents(
            Guid? tenantId,
            Guid matchId,
            MatchEventDataType type,
            string data)
        {
            this.TenantId = tenantId;
            this.MatchId = matchId;
            this.Type = type;

            SetData(data);
        }
        #endregion

        /// <summary>
        /// Stores the new payload as given, null included, and returns the instance for chaining.
        /// </summary>
        internal MatchEvents ChangeData([NotNull] string data)
        {
            SetData(data);
            return this;
        }

        private void SetData([NotNull] string data)
        {
            this.Data = data;
        }
    }
}
