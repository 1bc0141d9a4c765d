/*
 * Holds one payment record for an order as a multi-tenant entity keyed by a Guid. It stores the
 * order, site and channel the payment belongs to, along with a trade number, an amount, a status
 * and a creation date. Every value except TenantId is set once through the public constructor.
 * Their setters are internal, so only code in the same assembly can change them afterwards.
 */
using System;
using System.ComponentModel.DataAnnotations;
using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.SportAnalyse.Enum;

namespace QuaviNia.XTime.SportAnalyse.Order
{
    /// <summary>
    /// The database index on OrderId speeds up looking up the payments that belong to one order.
    /// </summary>
    [Index(nameof(OrderId))]
    public class OrderPayments : Entity<Guid>, IMultiTenant
    {        
        /// <summary>
        /// 租户ID
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// Id
        /// </summary>
        public Guid OrderId { get; internal set; }

        /// <summary>
        /// Id
        /// </summary>
        public Guid SiteId { get; internal set; }

        /// <summary>
        /// Id
        /// </summary>
        public Guid ChannelId { get; internal set; }
        
        /// <summary>
        /// 流水号
        /// </summary>
        [MaxLength(32)]
        public string TradeNo { get; internal set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal Amount { get; internal set; }

        /// <summary>
        /// 状态
        /// </summary>
        public PaymentStatus Status { get; internal set; }

        /// <summary>
        /// 日期
        /// </summary>
        public DateTime CreateDate { get; internal set; }

        protected OrderPayments()
        {
            /* This constructor is for deserialization / ORM purpose */
        }

        /// <summary>
        /// Copies each argument into its property without validation; a null tenantId marks the
        /// record as host-level rather than belonging to a tenant.
        /// </summary>
        public OrderPayments(Guid id, [CanBeNull] Guid? tenantId, Guid orderId, Guid siteId, Guid channelId, string tradeNo, decimal amount, PaymentStatus status, DateTime createDate)
            : base(id)
        {
            TenantId = tenantId;
            OrderId = orderId;
            SiteId = siteId;
            ChannelId = channelId;
            TradeNo = tradeNo;
            Amount = amount;
            Status = status;
            CreateDate = createDate;
        }
    }
}
