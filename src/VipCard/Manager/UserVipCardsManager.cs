/*
 * Turns a paid order into a user membership and works out its validity window. CreateAsync builds
 * a placeholder membership for the order's tenant and passes it to SetCardIdAsync. SetCardIdAsync
 * loads the purchased card and copies its site, channel and sport. It then chains the new term
 * onto the user's latest unexpired membership in the same card group. The term length comes from a
 * promotion whose code matches the order, or else from the card's default period; both are read
 * from the card's JSON rights config. Neither method saves the membership, so the caller must
 * persist it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Services;
using Volo.Abp.Uow;
using QuaviNia.XTime.Helper;
using QuaviNia.XTime.Site.Exceptions;
using QuaviNia.XTime.SportAnalyse.Enum;
using QuaviNia.XTime.SportAnalyse.Order;
using QuaviNia.XTime.SportAnalyse.VipCard.Config;

namespace QuaviNia.XTime.SportAnalyse.VipCard.Manager
{
    public class UserVipCardsManager : DomainService
    {
        private readonly IVipCardsRepository _vipCardsRepository;
        private readonly IUserVipCardsRepository _userVipCardsRepository;

        public UserVipCardsManager(IVipCardsRepository vipCardsRepository, IUserVipCardsRepository userVipCardsRepository)
        {
            _userVipCardsRepository = userVipCardsRepository;
            _vipCardsRepository = vipCardsRepository;
        }

        /// <summary>
        /// 更新用户会员
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        [UnitOfWork]
        public async Task<UserVipCards> CreateAsync(Orders order)
        {
            Check.NotNull(order, nameof(order));
            // The empty ids and DateTime.MinValue dates are placeholders for SetCardIdAsync. If no
            // period is applied there, EndDate keeps the value given here.
            var userVipCard = new UserVipCards(
                GuidGenerator.Create(),
                order.TenantId,
                Guid.Empty,//SetCardId
                Guid.Empty,
                Guid.Empty,
                DateTime.MinValue,
                DateTime.MinValue);
            await SetCardIdAsync(userVipCard, order).ConfigureAwait(false);
            return userVipCard;
        }

        /// <summary>
        /// 会员生效时间设置
        /// </summary>
        /// <param name="userVipCards"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        [UnitOfWork]
        public async Task SetCardIdAsync([NotNull] UserVipCards userVipCards, Orders order)
        {
            Check.NotNull(userVipCards, nameof(userVipCards));
            Check.NotNull(order, nameof(order));
            // 先获取当前要购买的会员信息，检查会员的时长配置及有没有促销活动
            var existing = await _vipCardsRepository.FirstOrDefaultAsync(x => x.Id == order.GoodsId).ConfigureAwait(false);
            // The purchase is rejected before any field of the membership is changed.
            if (existing == null) throw new DataNotExistsErrorException("Channel");
            // 再检查用户购买的会员，看是否过期，
            userVipCards.CardId = order.GoodsId;//会员ID
            userVipCards.SiteId = existing.SiteId;
            userVipCards.ChannelId = existing.ChannelId;
            userVipCards.SportId = existing.SportId;
            // The order must have a creator, because a null CreatorId makes .Value throw
            // InvalidOperationException.
            userVipCards.UserId = order.CreatorId.Value;//用户
            userVipCards.OrderId = order.Id;//订单id
            var vipCardsQueryable = await _vipCardsRepository.GetQueryableAsync().ConfigureAwait(false);
            // Finds the user's unexpired memberships in the same card group, latest end date
            // first. This makes buying any card of a group extend the running membership rather
            // than overlap it.
            var query = from vipCards in vipCardsQueryable
                        join userVipCard in await _userVipCardsRepository.GetQueryableAsync().ConfigureAwait(false)
                        on vipCards.Id equals userVipCard.CardId
                        where vipCards.GroupId == existing.GroupId
                        && userVipCard.UserId == (Guid)order.CreatorId && userVipCard.EndDate > DateTime.Now
                        orderby userVipCard.EndDate descending
                        select userVipCard;
            //会员到期时间
            var userVipCard2 = query.FirstOrDefault();
            // Example: if the current membership ends on 10 March, the new term starts on 10
            // March. With no active membership, it starts now.
            if (userVipCard2 != null)
            {
                userVipCards.StartDate = userVipCard2.EndDate;
            }
            else
            {
                userVipCards.StartDate = DateTime.Now;
            }
            // 计算会员到期时间（考虑促销、默认设置）
            var config = JsonHelper.Deserialize<VipCardConfig>(existing.RightsConfig);
            // A config that deserializes to null leaves StartDate set but EndDate unchanged.
            if (config == null) return;

            VipCardConfigPromotion? promotion = null;
            // 1. 判断是否有促销代码
            if (!string.IsNullOrEmpty(order.PromotionCode))
            {
                // Codes are compared case-insensitively by lowercasing both sides. The first
                // matching promotion in list order wins.
                promotion = config.Promotions?.FirstOrDefault(x => x.Code.ToLower() == order.PromotionCode.ToLower());
                if (promotion != null)
                {
                    // 命中促销活动，使用促销有效期
                    switch (promotion.ValidityPeriodType)
                    {
                        // The promotion's own period replaces the card default. A
                        // ValidityPeriodType outside these four cases sets no EndDate.
                        case VipCardValidityPeriodType.Year:
                            userVipCards.EndDate = userVipCards.StartDate.AddYears(promotion.ValidityPeriodValue);
                            break;
                        case VipCardValidityPeriodType.Month:
                            // AddMonths clamps to the last day of the month: 31 January plus 1
                            // month ends on 28 or 29 February.
                            userVipCards.EndDate = userVipCards.StartDate.AddMonths(promotion.ValidityPeriodValue);
                            break;
                        case VipCardValidityPeriodType.Day:
                            userVipCards.EndDate = userVipCards.StartDate.AddDays(promotion.ValidityPeriodValue);
                            break;
                        case VipCardValidityPeriodType.Week:
                            // Weeks become days: a value of 2 adds 14 days.
                            userVipCards.EndDate = userVipCards.StartDate.AddDays(promotion.ValidityPeriodValue * 7);
                            break;
                    }
                }
            }
            // A code that matches no promotion falls back to the default term as well.
            if (promotion == null)
            {
                // 2. 没有促销代码，判断是否有默认有效期配置
                if (config.ValidityPeriod != null)
                {
                    // Uses the same arithmetic as the promotion branch, with the card's default
                    // period. For example, Year with Value 1 from 10 March ends on the following
                    // 10 March. An unknown type again leaves EndDate unchanged.
                    switch (config.ValidityPeriod.Type)
                    {
                        case VipCardValidityPeriodType.Year:
                            userVipCards.EndDate = userVipCards.StartDate.AddYears(config.ValidityPeriod.Value);
                            break;
                        case VipCardValidityPeriodType.Month:
                            userVipCards.EndDate = userVipCards.StartDate.AddMonths(config.ValidityPeriod.Value);
                            break;
                        case VipCardValidityPeriodType.Day:
                            userVipCards.EndDate = userVipCards.StartDate.AddDays(config.ValidityPeriod.Value);
                            break;
                        case VipCardValidityPeriodType.Week:
                            userVipCards.EndDate = userVipCards.StartDate.AddDays(config.ValidityPeriod.Value * 7);
                            break;
                    }
                }
            }
        }
    }
}
