/*
 * Tests of VIP card creation and of what a purchase grants, run against services resolved from the
 * test base. Card tests create cards through VipCardsManager and check the fields copied from the
 * card's group and the inputs that are refused. Term tests give a card a validity config, buy it
 * through the base helper, and check the dates that UserVipCardsManager produces from the
 * resulting order. The last test checks that a match access record keeps every id it is given.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Site.Exceptions;
using QuaviNia.XTime.SportAnalyse.Enum;
using QuaviNia.XTime.SportAnalyse.VipCard;
using QuaviNia.XTime.SportAnalyse.VipCard.Config;
using QuaviNia.XTime.SportAnalyse.VipCard.Manager;
using Xunit;

namespace QuaviNia.XTime.SportAnalyse
{
    public class VipCardTests : SportAnalyseTestBase
    {
        /// <summary>
        /// Resolved from the container on every read rather than stored in a field.
        /// </summary>
        private VipCardsManager Manager => GetRequiredService<VipCardsManager>();

        /// <summary>
        /// Every argument except group, code, title and price is fixed, so each test varies only
        /// the value it is probing.
        /// </summary>
        private Task<VipCards> CreateCardAsync(Guid groupId, string code, string title = "月卡", decimal price = 100m)
        {
            return Manager.CreateAsync(null, groupId, title, code, "ico", "synopsis", false, "#fff", "bg", 120m, price, null, 1, 1, VipCardCategory.DefaultValue, Status.Nomarl, 0);
        }

        /// <summary>
        /// Builds a config that holds only a validity period. For example, Lasting(Month, 1)
        /// expects a term whose end is exactly one calendar month after its start.
        /// </summary>
        private static VipCardConfig Lasting(VipCardValidityPeriodType type, int value)
        {
            return new VipCardConfig { ValidityPeriod = new VipCardConfigValidityPeriod { Type = type, Value = value } };
        }

        [Fact]
        public async Task CreateAsync_and_UpdateAsync_take_the_card_owner_from_its_group()
        {
            var group = await AddVipCardGroupAsync();
            var other = await AddVipCardGroupAsync();

            // The tenant, site, channel and sport are expected to come from the group, not from
            // the caller, and the code is kept exactly as given.
            var card = await InsertAsync<IVipCardsRepository, VipCards>(await CreateCardAsync(group.Id, "Gold"));
            Assert.Equal((group.TenantId, group.SiteId, group.ChannelId, group.SportId, "Gold"), (card.TenantId, card.SiteId, card.ChannelId, card.SportId, card.Code));

            // Moving the card to another group must also move its site and sport to that group's
            // values, while code, price and buy limit take the new arguments.
            await Manager.UpdateAsync(card, null, other.Id, "年卡", "GOLD", "ico", "synopsis", true, "#000", "bg", 300m, 250m, "{}", 2, 2, VipCardCategory.DefaultValue, Status.Enabled, 5);

            Assert.Equal((other.Id, other.SiteId, other.SportId, "GOLD", 250m, 5), (card.GroupId, card.SiteId, card.SportId, card.Code, card.Price, card.LimitBuyCount));
        }

        [Fact]
        public async Task CreateAsync_rejects_a_missing_group_a_taken_code_an_empty_title_and_a_negative_price()
        {
            var group = await AddVipCardGroupAsync();
            await InsertAsync<IVipCardsRepository, VipCards>(await CreateCardAsync(group.Id, "Gold"));

            // An empty group id is refused as a bad parameter, which is a different exception from
            // the one for a random id that matches no stored group.
            await Assert.ThrowsAsync<ParameterValueErrorException>(() => CreateCardAsync(Guid.Empty, "a"));
            await Assert.ThrowsAsync<DataNotExistsErrorException>(() => CreateCardAsync(Guid.NewGuid(), "a"));
            // "gOLD" clashes with the stored "Gold", so the code check is expected to ignore
            // letter case.
            await Assert.ThrowsAsync<CodeAlreadyExistsErrorException>(() => CreateCardAsync(group.Id, "gOLD"));
            await Assert.ThrowsAsync<ParameterValueErrorException>(() => CreateCardAsync(group.Id, "a", title: ""));
            await Assert.ThrowsAsync<ParameterValueErrorException>(() => CreateCardAsync(group.Id, "a", price: -1m));
        }

        [Fact]
        public async Task UserVipCards_CreateAsync_grants_the_card_term_to_the_buyer()
        {
            var card = await AddVipCardAsync(Lasting(VipCardValidityPeriodType.Month, 1));
            var user = Guid.NewGuid();
            var order = await BuyVipCardAsync(card, user);

            var term = await GetRequiredService<UserVipCardsManager>().CreateAsync(order);
            await InsertAsync<IUserVipCardsRepository, UserVipCards>(term);

            Assert.Equal((card.Id, user, order.Id, card.SiteId, card.ChannelId, card.SportId), (term.CardId, term.UserId, term.OrderId, term.SiteId, term.ChannelId, term.SportId));
            // The start is compared with local DateTime.Now, which gives a one-minute margin for
            // the time the test takes.
            Assert.InRange(term.StartDate, DateTime.Now.AddMinutes(-1), DateTime.Now);
            Assert.Equal(term.StartDate.AddMonths(1), term.EndDate);
        }

        /// <summary>
        /// Two years span 730 days, or 731 days when a leap day falls inside them. Day and week
        /// units give exact lengths.
        /// </summary>
        [Theory]
        [InlineData(VipCardValidityPeriodType.Year, 2, 730, 731)]
        [InlineData(VipCardValidityPeriodType.Day, 3, 3, 3)]
        [InlineData(VipCardValidityPeriodType.Week, 2, 14, 14)]
        public async Task UserVipCards_CreateAsync_measures_the_term_in_the_card_unit(VipCardValidityPeriodType type, int value, int minDays, int maxDays)
        {
            var card = await AddVipCardAsync(Lasting(type, value));

            var term = await GetRequiredService<UserVipCardsManager>().CreateAsync(await BuyVipCardAsync(card, Guid.NewGuid()));

            Assert.InRange((term.EndDate - term.StartDate).TotalDays, minDays, maxDays);
        }

        [Fact]
        public async Task UserVipCards_CreateAsync_starts_after_the_buyer_latest_unexpired_term_in_the_group()
        {
            var card = await AddVipCardAsync(Lasting(VipCardValidityPeriodType.Day, 1));
            var sameGroup = await AddVipCardAsync(groupId: card.GroupId);
            var otherGroup = await AddVipCardAsync();
            var user = Guid.NewGuid();
            var ends = DateTime.Now.AddDays(10);
            // The same user has two terms in the card's group, ending in 10 and 5 days. Only the
            // later end, "ends", should set the new start. The other group's 30-day term and the
            // other user's 60-day term must be ignored.
            await InsertAsync<IUserVipCardsRepository, UserVipCards>(new UserVipCards(Guid.NewGuid(), null, Guid.NewGuid(), user, sameGroup.Id, DateTime.Now, ends));
            await InsertAsync<IUserVipCardsRepository, UserVipCards>(new UserVipCards(Guid.NewGuid(), null, Guid.NewGuid(), user, sameGroup.Id, DateTime.Now.AddDays(-9), DateTime.Now.AddDays(5)));
            await InsertAsync<IUserVipCardsRepository, UserVipCards>(new UserVipCards(Guid.NewGuid(), null, Guid.NewGuid(), user, otherGroup.Id, DateTime.Now, DateTime.Now.AddDays(30)));
            await InsertAsync<IUserVipCardsRepository, UserVipCards>(new UserVipCards(Guid.NewGuid(), null, Guid.NewGuid(), Guid.NewGuid(), sameGroup.Id, DateTime.Now, DateTime.Now.AddDays(60)));

            var term = await GetRequiredService<UserVipCardsManager>().CreateAsync(await BuyVipCardAsync(card, user));

            // The new term starts at the existing end and adds the card's one day.
            Assert.Equal((ends, ends.AddDays(1)), (term.StartDate, term.EndDate));
        }

        [Fact]
        public async Task UserVipCards_CreateAsync_takes_the_term_of_the_order_promotion_in_any_case()
        {
            var config = Lasting(VipCardValidityPeriodType.Year, 1);
            config.Promotions = [new VipCardConfigPromotion { Code = "Spring", Price = 80, StartDate = DateTime.Now.AddDays(-1), EndDate = DateTime.Now.AddDays(1), ValidityPeriodType = VipCardValidityPeriodType.Week, ValidityPeriodValue = 1 }];
            var card = await AddVipCardAsync(config);
            var order = await BuyVipCardAsync(card, Guid.NewGuid());
            // Differs from "Spring" only in case, so promotion codes are expected to match
            // regardless of case. The promotion's one week replaces the card's one year.
            order.PromotionCode = "SPRING";

            var term = await GetRequiredService<UserVipCardsManager>().CreateAsync(order);

            Assert.Equal(term.StartDate.AddDays(7), term.EndDate);
            // The first term was never inserted, so the second one starts from now. "Autumn"
            // matches no promotion, so the card's own year applies.
            order.PromotionCode = "Autumn";
            term = await GetRequiredService<UserVipCardsManager>().CreateAsync(order);
            Assert.Equal(term.StartDate.AddYears(1), term.EndDate);
        }

        [Fact]
        public async Task UserVipMatches_CreateAsync_records_the_access()
        {
            // All seven ids are random, so each asserted field can only equal its input if the
            // manager copies it unchanged.
            var (tenant, site, channel, order, user, card, match) = (Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());

            var access = await GetRequiredService<UserVipMatchesManager>().CreateAsync(tenant, site, channel, order, user, card, match);

            // TenantId is nullable, so it is read through Value.
            Assert.Equal((tenant, site, channel, order, user, card, match), (access.TenantId.Value, access.SiteId, access.ChannelId, access.OrderId, access.UserId, access.CardId, access.MatchId));
            Assert.NotEqual(Guid.Empty, access.Id);
        }
    }
}
