/*
 * Stores one order as an ABP full-audited aggregate root with a nullable TenantId for
 * multi-tenancy. Identity, money, count and status properties have internal setters, so only code
 * in the same assembly, such as OrdersManager, can change them. Category, Status, PaymentStatus
 * and DistributionStatus are checked with Enum.IsDefined when set through their Set methods,
 * throwing ParameterTypeErrorException on an undefined value. Dates, payment id and transaction id
 * are stored as given, and each Set and Change method returns the same instance for chaining.
 */
namespace QuaviNia.XTime.SportAnalyse.Order;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Site.Exceptions;
using QuaviNia.XTime.SportAnalyse.Enum;

/// <summary>
/// 订单
/// </summary>
public class Orders : FullAuditedAggregateRoot<Guid>,IMultiTenant
{
    /// <summary>
    /// 租户Id
    /// </summary>
    public Guid? TenantId{get;set;}
    /// <summary>
    /// 站点编号
    /// </summary>
    public Guid SiteId{ get; internal set; }
    /// <summary>
    /// 应用编号
    /// </summary>
    public Guid ChannelId{ get; internal set; }
    /// <summary>
    /// 订单单号
    /// </summary>
    [MaxLength(32)]
    public string No{ get; internal set; }
    /// <summary>
    /// 订单类别
    /// </summary>
    public OrderCategory Category { get; internal set; }
    /// <summary>
    /// 订单状态
    /// </summary>
    public OrderStatus Status { get; internal set; }
    /// <summary>
    /// 支付状态
    /// </summary>
    public PaymentStatus PaymentStatus { get; internal set; }
    /// <summary>
    /// 备注
    /// </summary>
    [MaxLength(200)]
    public string Remark { get; internal set; }
    /// <summary>
    /// 商品编号
    /// </summary>
    public Guid GoodsId{ get; set; }
    /// <summary>
    /// 附加信息
    /// </summary>
    public string AdditionalInfo { get; set; }
    /// <summary>
    /// 购买数量
    /// </summary>
    [Range(0, Int32.MaxValue)]
    public int Count{ get; internal set; }
    /// <summary>
    /// 订单总价
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal TotalAmount{ get; internal set; }
    /// <summary>
    /// 优惠金额
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal PromotionMoney{ get; internal set; }
    /// <summary>
    /// 实际支付金额
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal TotalPayMoney{ get; internal set; }
    /// <summary>
    /// 支付单号
    /// </summary>
    public Guid? PaymentId{ get; set; }
    /// <summary>
    /// 支付时间
    /// </summary>
    public DateTime? PayDate{ get; internal set; }
    /// <summary>
    /// 客户确认时间
    /// </summary>
    public DateTime? FinishTime{ get; internal set; }
    /// <summary>
    /// 第三方交易单号
    /// </summary>
    [MaxLength(200)]
    public string TransactionId{ get; set; }
    /// <summary>
    /// 优惠码
    /// </summary>
    public string PromotionCode { get; set; }
    /// <summary>
    /// 邀请码
    /// </summary>
    public string InviterCode { get; set; }
    /// <summary>
    /// 分销结算
    /// </summary>
    public OrderDistributionStatus DistributionStatus { get; set; }
    
    /// <summary>
    /// Parameterless constructor for materialization by the ORM; it runs none of the enum checks,
    /// so loaded values are taken as stored.
    /// </summary>
    protected Orders(){}
    
    /// <summary>
    /// Internal, so orders are created by code in this assembly such as OrdersManager.CreateAsync.
    /// SiteId and TenantId are not assigned here; OrdersManager.SetChannelIdAsync copies them from
    /// the channel. Count and amounts are stored unchecked, and this constructor does not enforce
    /// the Range and MaxLength attributes.
    /// </summary>
    internal Orders(Guid id,Guid channelId 
        ,string no 
        ,OrderCategory category 
        ,OrderStatus status 
        ,PaymentStatus paymentStatus 
        ,string remark 
        ,Guid goodsId 
        ,string additionalInfo 
        ,int count 
        ,decimal totalAmount 
        ,decimal promotionMoney 
        ,decimal totalPayMoney 
        ,DateTime? payDate 
        ,DateTime? finishTime 
        ,string promotionCode 
        ,string inviterCode 
        ,OrderDistributionStatus distributionStatus 
        ):base(id)
    {
        ChannelId = channelId;
        No = no;
        SetCategory(category);
        SetStatus(status);
        SetPaymentStatus(paymentStatus);
        Remark = remark;
        GoodsId = goodsId;
        AdditionalInfo = additionalInfo;
        Count = count;
        TotalAmount = totalAmount;
        PromotionMoney = promotionMoney;
        TotalPayMoney = totalPayMoney;
        PayDate = payDate;
        FinishTime = finishTime;
        PromotionCode = promotionCode;
        SetDistributionStatus(distributionStatus);
        InviterCode = inviterCode;
    }
    private Orders SetCategory(OrderCategory category)
    {
        // Enum.IsDefined accepts only declared members, so a cast value such as (OrderCategory)99
        // is rejected unless 99 is declared. There is no Change method for category, so this check
        // runs only from the constructor.
        bool checkResult = System.Enum.IsDefined(typeof(OrderCategory),category);
        if (!checkResult)
        {
            throw new ParameterTypeErrorException("category");
        }
        
        Category = category;
        return this;
    }
    
    /// <summary>
    /// The internal Change methods are the entry points OrdersManager uses; each delegates to its
    /// private Set method, so the constructor and later changes share the same validation.
    /// </summary>
    internal Orders ChangeStatus(OrderStatus status)
    {
        SetStatus(status);
        return this;
    }
    
    private Orders SetStatus(OrderStatus status)
    {
        // Uses the same declared-member check as SetCategory. No transition rule is enforced, so
        // any defined status may replace any other, including a return to an earlier one.
        bool checkResult = System.Enum.IsDefined(typeof(OrderStatus),status);
        if (!checkResult)
        {
            throw new ParameterTypeErrorException("status");
        }
        
        Status = status;
        return this;
    }
    
    internal Orders ChangePaymentStatus(PaymentStatus paymentStatus)
    {
        SetPaymentStatus(paymentStatus);
        return this;
    }
    
    private Orders SetPaymentStatus(PaymentStatus paymentStatus)
    {
        // Any defined PaymentStatus is accepted, whatever the current one is and whether or not
        // PayDate is set.
        bool checkResult = System.Enum.IsDefined(typeof(PaymentStatus),paymentStatus);
        if (!checkResult)
        {
            throw new ParameterTypeErrorException("paymentStatus");
        }
        
        PaymentStatus = paymentStatus;
        return this;
    }
    
    internal Orders ChangePayDate(DateTime? payDate)
    {
        SetPayDate(payDate);
        return this;
    }
    
    /// <summary>
    /// No validation: null clears the pay date, and the value is stored with whatever DateTimeKind
    /// the caller supplied.
    /// </summary>
    private Orders SetPayDate(DateTime? payDate)
    {
        PayDate = payDate;
        return this;
    }
    
    private Orders SetPaymentId(Guid? paymentId)
    {
        PaymentId = paymentId;
        return this;
    }
    
    /// <summary>
    /// Null clears the payment id; PaymentId also has a public setter, so this is not the only way
    /// it changes.
    /// </summary>
    internal Orders ChangePaymentId(Guid? paymentId)
    {
        SetPaymentId(paymentId);
        return this;
    }
    
    internal Orders ChangeFinishTime(DateTime? finishTime)
    {
        SetFinishTime(finishTime);
        return this;
    }
    
    /// <summary>
    /// Stored as given; null clears the confirmation time, and nothing ties it to PayDate or
    /// Status.
    /// </summary>
    private Orders SetFinishTime(DateTime? finishTime)
    {
        FinishTime = finishTime;
        return this;
    }
    
    internal Orders ChangeTransactionId(string transactionId)
    {
        SetTransactionId(transactionId);
        return this;
    }
    
    /// <summary>
    /// This setter does not check the property's 200-character MaxLength.
    /// </summary>
    private Orders SetTransactionId(string transactionId)
    {
        TransactionId = transactionId;
        return this;
    }
    
    internal Orders ChangeDistributionStatus(OrderDistributionStatus distributionStatus)
    {
        SetDistributionStatus(distributionStatus);
        return this;
    }
    
    private Orders SetDistributionStatus(OrderDistributionStatus distributionStatus)
    {
        // DistributionStatus also has a public setter, so this check applies only on the
        // constructor and ChangeDistributionStatus paths.
        bool checkResult = System.Enum.IsDefined(typeof(OrderDistributionStatus),distributionStatus);
        if (!checkResult)
        {
            throw new ParameterTypeErrorException("distributionStatus");
        }
        
        DistributionStatus = distributionStatus;
        return this;
    }
}
