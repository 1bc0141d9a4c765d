/*
 * Builds and prices new orders and applies state changes to existing ones. CreateAsync constructs
 * an Orders entity with zeroed amounts and default statuses, then fills it in three steps.
 * SetChannelIdAsync resolves the channel and copies its site and tenant, SetNoAsync assigns the
 * order number, and SetGoodsIdAsync validates the goods and computes count, list price, discount
 * and payable amount. The returned order is not inserted into any repository here, so the caller
 * must persist it. The Change methods reject a null order and delegate to the entity's internal
 * mutators.
 */
namespace QuaviNia.XTime.SportAnalyse.Order.Manager;
using System;
using Volo.Abp.Domain.Services;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Guids;
using System.Threading.Tasks;
using System.Linq;
using Volo.Abp.Uow;
using Volo.Abp;
using QuaviNia.XTime.Site.Exceptions;
using QuaviNia.XTime.SportAnalyse.Enum;
using QuaviNia.XTime.Site.Site;
using QuaviNia.XTime.Common.Helper.IdHelp;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using QuaviNia.XTime.SportAnalyse.VipCard;
using QuaviNia.XTime.SportAnalyse.Exceptions;
using QuaviNia.XTime.Helper;
using QuaviNia.XTime.SportAnalyse.VipCard.Config;

/// <summary>
/// 订单  管理器
/// </summary>
[UnitOfWork]
public class OrdersManager:DomainService
{
    private readonly IChannelsRepository _channelsRepository;
    private readonly IVipCardsRepository _vipCardsRepository;
    private readonly ILogger<OrdersManager> _logger;
    /// <summary>
    /// Read in SetGoodsIdAsync to count earlier orders, both for a card's total purchase limit and
    /// for per-user promotion limits.
    /// </summary>
    private readonly IOrdersRepository _ordersRepository;

    public OrdersManager(IChannelsRepository channelsRepository, 
        IVipCardsRepository vipCardsRepository, 
        ILogger<OrdersManager> logger, 
        IOrdersRepository ordersRepository)
    {
        _channelsRepository = channelsRepository;
        _vipCardsRepository = vipCardsRepository;
        _logger = logger;
        _ordersRepository = ordersRepository;
    }

    /// <summary>
    /// 创建
    /// </summary>
    /// <param name="channelId">应用编号</param>
    /// <param name="category">订单类别</param>
    /// <param name="goodsId">商品编号</param>
    /// <param name="additionalInfo">附加信息</param>
    /// <param name="count">购买数量</param>
    /// <param name="totalAmount">订单总价</param>
    [UnitOfWork]
    public async Task<Orders> CreateAsync(Guid  channelId, 
        OrderCategory category, 
        Guid  goodsId, 
        string? additionalInfo, 
        int count, 
        decimal totalAmount,
        Guid? userId, 
        string inviterCode)
    {
        _logger.LogInformation($"CreateAsync start");
        // Amounts start at zero and No starts empty; the three calls below fill them in, and any
        // exception they throw propagates before the order is returned.
        var order = new Orders(GuidGenerator.Create(),channelId,
            string.Empty,
            category,
            OrderStatus.DefaultValue,
            PaymentStatus.DefaultValue,
            string.Empty,
            goodsId,
            additionalInfo,
            count,
            decimal.Zero,
            decimal.Zero,
            decimal.Zero,
            default(DateTime?),
            default(DateTime?),
            string.Empty,
            inviterCode,
            OrderDistributionStatus.DefaultValue);
        _logger.LogInformation($"CreateAsync start order");
            await SetChannelIdAsync(order,  channelId).ConfigureAwait(false);
        _logger.LogInformation($"CreateAsync SetChannelIdAsync");

            await SetNoAsync(order).ConfigureAwait(false);
        _logger.LogInformation($"CreateAsync SetNoAsync");

        await SetGoodsIdAsync(order, category, goodsId, count, totalAmount, userId).ConfigureAwait(false);
        
        return order;
    }
    
      /// <summary>
    /// 设置SetChannelIdAsync
    /// </summary>
    [UnitOfWork]
    public async Task SetChannelIdAsync(Orders order,  Guid channelId)
    {
        Check.NotNull(order,nameof(order));
        // Guid.Empty is rejected before the lookup, so an unset id fails with a parameter error
        // rather than a not-found error.
        bool checkResult = Equals(channelId,Guid.Empty);
        if (checkResult)  
        {
            throw new ParameterValueErrorException("channelId");
        }
        
        var existing = await _channelsRepository.FirstOrDefaultAsync(x => 
            x.Id == channelId 
        ).ConfigureAwait(false);
        if (existing is null) 
        {
            throw new DataNotExistsErrorException("Channel");
        }
        // The order takes SiteId and TenantId from the channel record, not from the caller; the
        // Orders constructor leaves both unassigned.
        order.ChannelId = channelId;
        order.SiteId=existing.SiteId;
        order.TenantId=existing.TenantId;
    }
    /// <summary>
    /// Has no await; the number comes from IdWorkHelper's generator, is converted to a string and
    /// is passed through CreateBusinessNo. Orders.No is limited to 32 characters.
    /// </summary>
    private async Task SetNoAsync(Orders order)
    {
        Check.NotNull(order, nameof(order));
        
        var orderNo = IdWorkHelper.CreateBusinessNo(IdWorkHelper.Create().NextId().ToString());
        order.No=orderNo;
    }
    
    /// <summary>
    /// 设置SetGoodsIdAsync
    /// </summary>
    /// <param name="totalAmount">订单总价</param>
    [UnitOfWork]
    public async Task SetGoodsIdAsync(Orders order,  OrderCategory category,  Guid goodsId, int count, decimal totalAmount, Guid? userId)
    {
        Check.NotNull(order,nameof(order));
        // Only VipCard orders require a non-empty goods id and a count of at least 1; other
        // categories ignore both and are priced from totalAmount instead.
        if (category == OrderCategory.VipCard) 
        {
            bool checkResult = Equals(goodsId,Guid.Empty);
            if (checkResult)  
            {
                throw new ParameterValueErrorException(nameof(goodsId));
            }
            if (count < 1)
            {
                throw new ParameterValueErrorException(nameof(count));
            }
        }

        switch (category)
        {
           case OrderCategory.VipCard:
               var vipCard = await _vipCardsRepository.FirstOrDefaultAsync(x => 
                   x.Id == goodsId
               ).ConfigureAwait(false);
               if (vipCard is null) 
               {
                   throw new DataNotExistsErrorException("VipCard");
               }

               var alreadyBuy = new List<Orders>();
               // A LimitBuyCount of 0 or less means unlimited. The total counts every order for
               // this card from every user and status, and this order's count is added to it, so
               // with a limit of 10 and 9 sold, a purchase of 1 passes and one of 2 is rejected.
               if(vipCard.LimitBuyCount>0)
               {
                   alreadyBuy = await _ordersRepository.GetListAsync(x => x.GoodsId == goodsId).ConfigureAwait(false);
                   var alreadyBuyCount = alreadyBuy.Sum(x => x.Count);
                   if (alreadyBuyCount + count > vipCard.LimitBuyCount)
                   {
                       throw new OrderBuyLimitErrorException("VipCard");
                   }
               }

               // RightsConfig may deserialize to null, and each use of config below checks for
               // that, so a card without a config is sold at list price with DistributionStatus
               // set to DefaultValue.
               var config = JsonHelper.Deserialize<VipCardConfig>(vipCard.RightsConfig);
               var userPromotion = false;
               if (config != null &&
                   config.Promotions != null &&
                   config.Promotions.Any())
               {
                   // A promotion is active while StartDate <= DateTime.Now < EndDate, in local
                   // time. Active promotions are tried from the highest Sort value down, and the
                   // first one the user may still use wins.
                   var promotionConfigs = config.Promotions
                       .Where( x => x.StartDate<=DateTime.Now && x.EndDate>DateTime.Now) 
                       .OrderByDescending(x => x.Sort);
                   if (promotionConfigs.Any())
                   {
                       // Loads the user's earlier orders for this card that are not cancelled,
                       // once, then filters them by promotion code for each candidate. They are
                       // matched on CreatorId, so the limit applies per order creator.
                       var orders = await _ordersRepository.GetListAsync(x => 
                           x.CreatorId == userId && 
                           x.GoodsId == goodsId && 
                           x.Status != OrderStatus.Cancel
                       ).ConfigureAwait(false);
                       foreach (var promotion in promotionConfigs)
                       {
                           // A LimitBuyCount of 0 makes the promotion unlimited per user; a
                           // negative limit can never pass the check below. Example: list price
                           // 100, promotion price 80 and count 2 give TotalAmount 200,
                           // TotalPayMoney 160 and PromotionMoney 40.
                           if (promotion.LimitBuyCount == 0)
                           {
                               order.PromotionMoney = vipCard.Price * count - promotion.Price * count;
                               order.TotalAmount = vipCard.Price * count;
                               order.TotalPayMoney = promotion .Price * count;
                               order.PromotionCode = promotion.Code;
                               userPromotion = true;
                               break;
                           }

                           // The limit counts orders, not their quantities. With LimitBuyCount 1,
                           // a single earlier non-cancelled order carrying this code, even one of
                           // count 5, makes the loop move on to the next active promotion.
                           var orderCount = orders
                               .Where(x => x.PromotionCode == promotion.Code)
                               .Count();
                           if (orderCount < promotion.LimitBuyCount)
                           {
                               order.PromotionMoney = vipCard.Price * count - promotion.Price * count;
                               order.TotalAmount = vipCard.Price * count;
                               order.TotalPayMoney = promotion.Price * count;
                               order.PromotionCode = promotion.Code;
                               userPromotion = true;
                               break;
                           }
                       }
                   }
               }

               // Without an applicable promotion the card is sold at list price, so TotalAmount
               // equals TotalPayMoney, and PromotionCode is left unchanged.
               if (!userPromotion)
               {
                   order.PromotionMoney = decimal.Zero;
                   order.TotalAmount = vipCard.Price * count;
                   order.TotalPayMoney = vipCard.Price * count - order.PromotionMoney;
               }

               //分销
               if(config!=null&&config.Distribution!=null&&config.Distribution.IsDistribution&&config.Distribution.StartDate<=DateTime.Now&&config.Distribution.EndDate>DateTime.Now)
               {
                   // Marked None only while the card's distribution setting is enabled and
                   // StartDate <= now < EndDate; otherwise the status is reset to DefaultValue.
                   order.DistributionStatus = OrderDistributionStatus.None;
               }
               else{
                   order.DistributionStatus = OrderDistributionStatus.DefaultValue;
               }


                order.Count = count;
                order.GoodsId = vipCard.Id;
               break;
           default:
               // Non-VipCard orders take the caller's totalAmount as the price. Anything below 1
               // (for example 0.5) is rejected, the count is forced to 1, no discount applies and
               // GoodsId is set to Guid.Empty.
               if (totalAmount < 1)
               {
                   throw new ParameterValueErrorException("TotalAmount");
               }
               order.Count = 1;
               order.PromotionMoney = decimal.Zero;
               order.TotalAmount = totalAmount;
               order.TotalPayMoney = totalAmount;
               order.GoodsId = Guid.Empty;
               break;
        }
        // Category is assigned last, after every check has passed, directly through the internal
        // setter rather than through Orders.SetCategory.
        order.Category = category;
    }
    
    /// <summary>
    /// Each Change method checks only for a null order and forwards to the matching internal Orders
    /// method; none awaits anything, and any validation of the new value happens in the entity.
    /// </summary>
    public async Task ChangePayDate(Orders order,  DateTime? payDate)
    {
        Check.NotNull(order,nameof(order));
        
        order.ChangePayDate(payDate);
    }
    public async Task ChangeFinishTime(Orders order,  DateTime? finishTime)
    {
        Check.NotNull(order,nameof(order));
        
        order.ChangeFinishTime(finishTime);
    }
    
    public async Task ChangePaymentStatus(Orders order,  PaymentStatus paymentStatus)
    {
        Check.NotNull(order,nameof(order));
        
        order.ChangePaymentStatus(paymentStatus);
    }
    
    public async Task ChangeStatus(Orders order,  OrderStatus status)
    {
        Check.NotNull(order,nameof(order));
        
        order.ChangeStatus(status);
    }
    
    /// <summary>
    /// Passes the Guid on to Orders.ChangePaymentId, which accepts a nullable id; through this
    /// wrapper the id can be replaced but never cleared to null.
    /// </summary>
    public async Task ChangePaymentId(Orders order,  Guid paymentId)
    {
        Check.NotNull(order,nameof(order));
        
        order.ChangePaymentId(paymentId);
    }
    
    public async Task ChangeTransactionId(Orders order,  string?  transactionId)
    {
        Check.NotNull(order,nameof(order));
        
        order.ChangeTransactionId(transactionId);
    }
    
    public async Task ChangeDistributionStatus(Orders order,  OrderDistributionStatus distributionStatus)
    {
        Check.NotNull(order,nameof(order));
        
        order.ChangeDistributionStatus(distributionStatus);
    }
}
