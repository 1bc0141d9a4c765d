using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Site.Exceptions;
using QuaviNia.XTime.SportAnalyse.Enum;
using QuaviNia.XTime.SportAnalyse.Exceptions;
using QuaviNia.XTime.SportAnalyse.Order;
using QuaviNia.XTime.SportAnalyse.Order.Manager;
using QuaviNia.XTime.SportAnalyse.VipCard.Config;
using Xunit;

namespace QuaviNia.XTime.SportAnalyse
{
    public class OrderTests : SportAnalyseTestBase
    {
        private OrdersManager Manager => GetRequiredService<OrdersManager>();

        private static VipCardConfigPromotion Promotion(string code, decimal price, int sort, int limitBuyCount, int startDays = -1)
        {
            return new VipCardConfigPromotion { Code = code, Price = price, Sort = sort, LimitBuyCount = limitBuyCount, StartDate = DateTime.Now.AddDays(startDays), EndDate = DateTime.Now.AddDays(startDays + 2) };
        }

        [Fact]
        public async Task CreateAsync_prices_a_vip_card_order_for_the_channel_of_the_order()
        {
            var card = await AddVipCardAsync();
            var channel = await AddChannelAsync();

            var order = await Manager.CreateAsync(channel.Id, OrderCategory.VipCard, card.Id, "info", 2, 0, Guid.NewGuid(), "invite");
            await InsertAsync<IOrdersRepository, Orders>(order);

            var saved = await GetRequiredService<IOrdersRepository>().FirstOrDefaultAsync(x => x.Id == order.Id);
            Assert.Equal(channel.SiteId, saved.SiteId);
            Assert.Equal(channel.TenantId, saved.TenantId);
            Assert.InRange(saved.No.Length, 1, 32);
            Assert.Equal((2, 200m, 200m, 0m, card.Id), (saved.Count, saved.TotalAmount, saved.TotalPayMoney, saved.PromotionMoney, saved.GoodsId));
            Assert.Equal(OrderDistributionStatus.DefaultValue, saved.DistributionStatus);
            Assert.NotEqual(saved.No, (await Manager.CreateAsync(channel.Id, OrderCategory.VipCard, card.Id, "info", 1, 0, null, "")).No);
        }

        [Fact]
        public async Task CreateAsync_rejects_an_empty_or_unknown_channel_card_and_a_count_under_one()
        {
            var card = await AddVipCardAsync();

            await Assert.ThrowsAsync<ParameterValueErrorException>(() => Manager.CreateAsync(Guid.Empty, OrderCategory.VipCard, card.Id, null, 1, 0, null, ""));
            await Assert.ThrowsAsync<DataNotExistsErrorException>(() => Manager.CreateAsync(Guid.NewGuid(), OrderCategory.VipCard, card.Id, null, 1, 0, null, ""));
            await Assert.ThrowsAsync<ParameterValueErrorException>(() => Manager.CreateAsync(card.ChannelId, OrderCategory.VipCard, Guid.Empty, null, 1, 0, null, ""));
            await Assert.ThrowsAsync<ParameterValueErrorException>(() => Manager.CreateAsync(card.ChannelId, OrderCategory.VipCard, card.Id, null, 0, 0, null, ""));
            await Assert.ThrowsAsync<DataNotExistsErrorException>(() => Manager.CreateAsync(card.ChannelId, OrderCategory.VipCard, Guid.NewGuid(), null, 1, 0, null, ""));
        }

        [Fact]
        public async Task CreateAsync_rejects_a_card_whose_orders_reach_its_limit()
        {
            var card = await AddVipCardAsync(limitBuyCount: 3);
            await BuyVipCardAsync(card, Guid.NewGuid(), 2);

            await Assert.ThrowsAsync<OrderBuyLimitErrorException>(() => BuyVipCardAsync(card, Guid.NewGuid(), 2));
            await BuyVipCardAsync(card, Guid.NewGuid());

            await Assert.ThrowsAsync<OrderBuyLimitErrorException>(() => BuyVipCardAsync(card, Guid.NewGuid()));
        }

        [Fact]
        public async Task CreateAsync_takes_the_highest_active_promotion_whose_user_limit_is_not_used_up()
        {
            var config = new VipCardConfig { Promotions = [Promotion("B", 90, 1, 0), Promotion("A", 80, 2, 1), Promotion("OLD", 10, 3, 0, -5)] };
            var card = await AddVipCardAsync(config);
            var user = Guid.NewGuid();

            var first = await BuyVipCardAsync(card, user, 2);
            var second = await BuyVipCardAsync(card, user);
            var otherUser = await BuyVipCardAsync(card, Guid.NewGuid());

            Assert.Equal(("A", 200m, 160m, 40m), (first.PromotionCode, first.TotalAmount, first.TotalPayMoney, first.PromotionMoney));
            Assert.Equal(("B", 100m, 90m, 10m), (second.PromotionCode, second.TotalAmount, second.TotalPayMoney, second.PromotionMoney));
            Assert.Equal("A", otherUser.PromotionCode);
        }

        [Fact]
        public async Task CreateAsync_leaves_a_cancelled_order_out_of_the_user_promotion_limit()
        {
            var card = await AddVipCardAsync(new VipCardConfig { Promotions = [Promotion("A", 80, 1, 1)] });
            var user = Guid.NewGuid();
            var cancelled = await BuyVipCardAsync(card, user);
            await Manager.ChangeStatus(cancelled, OrderStatus.Cancel);
            await GetRequiredService<EntityFrameworkCore.SportAnalyseDbContext>().SaveChangesAsync();

            var order = await BuyVipCardAsync(card, user);
            var fullPrice = await BuyVipCardAsync(card, user);

            Assert.Equal(("A", 80m), (order.PromotionCode, order.TotalPayMoney));
            Assert.Equal((100m, 0m), (fullPrice.TotalPayMoney, fullPrice.PromotionMoney));
        }

        [Theory]
        [InlineData(-1, OrderDistributionStatus.None)]
        [InlineData(1, OrderDistributionStatus.DefaultValue)]
        public async Task CreateAsync_marks_an_order_for_distribution_inside_the_card_window(int startDays, OrderDistributionStatus expected)
        {
            var distribution = new VipCardConfigDistribution { IsDistribution = true, StartDate = DateTime.Now.AddDays(startDays), EndDate = DateTime.Now.AddDays(2) };
            var card = await AddVipCardAsync(new VipCardConfig { Distribution = distribution });

            var order = await BuyVipCardAsync(card, Guid.NewGuid());

            Assert.Equal(expected, order.DistributionStatus);
        }

        [Fact]
        public async Task CreateAsync_sells_other_categories_as_one_item_at_full_price()
        {
            var channel = await AddChannelAsync();

            var order = await Manager.CreateAsync(channel.Id, OrderCategory.DefaultValue, Guid.NewGuid(), null, 5, 30m, null, "");

            Assert.Equal((1, 30m, 30m, 0m, Guid.Empty), (order.Count, order.TotalAmount, order.TotalPayMoney, order.PromotionMoney, order.GoodsId));
            await Assert.ThrowsAsync<ParameterValueErrorException>(() => Manager.CreateAsync(channel.Id, OrderCategory.DefaultValue, Guid.Empty, null, 1, 0.5m, null, ""));
        }

        [Fact]
        public async Task Change_methods_set_the_order_and_reject_an_undefined_status_leaving_it_untouched()
        {
            var order = await Manager.CreateAsync((await AddChannelAsync()).Id, OrderCategory.DefaultValue, Guid.Empty, null, 1, 30m, null, "");
            var payDate = DateTime.Now;
            var paymentId = Guid.NewGuid();

            await Manager.ChangeStatus(order, OrderStatus.Cancel);
            await Manager.ChangeDistributionStatus(order, OrderDistributionStatus.None);
            await Manager.ChangePaymentStatus(order, PaymentStatus.DefaultValue);
            await Manager.ChangePayDate(order, payDate);
            await Manager.ChangeFinishTime(order, payDate.AddDays(1));
            await Manager.ChangePaymentId(order, paymentId);
            await Manager.ChangeTransactionId(order, "T1");

            Assert.Equal((OrderStatus.Cancel, OrderDistributionStatus.None, PaymentStatus.DefaultValue), (order.Status, order.DistributionStatus, order.PaymentStatus));
            Assert.Equal((payDate, payDate.AddDays(1), paymentId, "T1"), (order.PayDate.Value, order.FinishTime.Value, order.PaymentId.Value, order.TransactionId));
            await Assert.ThrowsAsync<ParameterTypeErrorException>(() => Manager.ChangeStatus(order, (OrderStatus)99));
            await Assert.ThrowsAsync<ParameterTypeErrorException>(() => Manager.ChangePaymentStatus(order, (PaymentStatus)99));
            await Assert.ThrowsAsync<ParameterTypeErrorException>(() => Manager.ChangeDistributionStatus(order, (OrderDistributionStatus)99));
            Assert.Equal((OrderStatus.Cancel, OrderDistributionStatus.None, PaymentStatus.DefaultValue), (order.Status, order.DistributionStatus, order.PaymentStatus));
        }
    }
}
