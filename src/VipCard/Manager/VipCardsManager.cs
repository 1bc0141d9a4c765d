/*
 * Creates and edits membership card definitions under two rules. First, a card's tenant, site,
 * channel and sport always come from its group. Second, its code must be unique across cards,
 * ignoring case. CreateAsync and UpdateAsync first set the plain fields, then call SetGroupIdAsync
 * and then ChangeCodeAsync, so a bad group fails before the code is checked. Neither method saves
 * the card.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Services;
using Volo.Abp.Uow;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Site.Exceptions;
using QuaviNia.XTime.SportAnalyse.Enum;

namespace QuaviNia.XTime.SportAnalyse.VipCard.Manager
{
    public class VipCardsManager : DomainService
    {
        private readonly IVipCardGroupsRepository _groupRepository;
        private readonly IVipCardsRepository _cardsRepository;

        /// <summary>
        /// ChangeCodeAsync uses cardsRepository, so any caller that creates or updates cards must
        /// pass one in.
        /// </summary>
        public VipCardsManager(IVipCardGroupsRepository groupRepository, IVipCardsRepository cardsRepository = null)
        {
            _groupRepository = groupRepository;
            _cardsRepository = cardsRepository;
        }

        [UnitOfWork]
        public async Task<VipCards> CreateAsync(
            Guid? tenantId,
            Guid groupId,
            string title,
            string code,
            string iCO,
            string synopsis,
            bool isDefault,
            string backGroundColor,
            string backGroundImage,
            decimal marketPrice,
            decimal price,
            string rightsConfig,
            int sort,
            int level,
            VipCardCategory category,
            Status status,
            int limitBuyCount)
        {
            // The null tenant, empty ids and empty code are placeholders. SetGroupIdAsync and
            // ChangeCodeAsync fill them in.
            var model = new VipCards(
                GuidGenerator.Create(),
                null,
                Guid.Empty,
                Guid.Empty,
                Guid.Empty,
                Guid.Empty,
                title,
                "",
                iCO,
                synopsis,
                isDefault,
                backGroundColor,
                backGroundImage,
                marketPrice,
                price,
                rightsConfig,
                sort,
                level,
                category,
                status,
                limitBuyCount);
            // The tenant is taken from the group here.
            await SetGroupIdAsync(model, groupId).ConfigureAwait(false);

            await ChangeCodeAsync(model, code).ConfigureAwait(false);
            return model;
        }

        [UnitOfWork]
        public async Task<VipCards> UpdateAsync(
            [NotNull] VipCards vipCards,
            Guid? tenantId,
            Guid groupId,
            string title,
            string code,
            string iCO,
            string synopsis,
            bool isDefault,
            string backGroundColor,
            string backGroundImage,
            decimal marketPrice,
            decimal price,
            string rightsConfig,
            int sort,
            int level,
            VipCardCategory category,
            Status status,
            int limitBuyCount)
        {
            // Edits the card in place. Category and status go through the entity's own Change
            // methods rather than direct assignment.
            vipCards.Title = title;
            vipCards.ICO = iCO;
            vipCards.Synopsis = synopsis;
            vipCards.IsDefault = isDefault;
            vipCards.BackGroundColor = backGroundColor;
            vipCards.BackGroundImage = backGroundImage;
            vipCards.MarketPrice = marketPrice;
            vipCards.Price = price;
            vipCards.RightsConfig = rightsConfig;
            vipCards.Sort = sort;
            vipCards.Level = level;
            vipCards.LimitBuyCount = limitBuyCount;
            vipCards.ChangeCategory(category);
            vipCards.ChangeStatus(status);
            await SetGroupIdAsync(vipCards, groupId).ConfigureAwait(false);

            await ChangeCodeAsync(vipCards, code).ConfigureAwait(false);
            return vipCards;
        }

        [UnitOfWork]
        public async Task SetGroupIdAsync([NotNull] VipCards vipCards, Guid groupId)
        {
            Check.NotNull(vipCards, nameof(vipCards));
            // Guid.Empty is rejected as a parameter error. This is kept separate from a non-empty
            // id that matches no group.
            bool checkResult = Object.Equals(groupId, Guid.Empty);
            if (checkResult)
            {
                throw new ParameterValueErrorException(nameof(groupId));
            }
            var existing = await _groupRepository.FirstOrDefaultAsync(x => x.Id == groupId).ConfigureAwait(continueOnCapturedContext: false);
            if (existing == null)
                throw new DataNotExistsErrorException("Region");
            // Copying these from the group keeps the card's location fields in step with its group
            // each time the group is set.
            vipCards.GroupId = groupId;
            vipCards.TenantId = existing.TenantId;
            vipCards.SiteId = existing.SiteId;
            vipCards.ChannelId = existing.ChannelId;
            vipCards.SportId = existing.SportId;
        }

        public async Task ChangeCodeAsync(
            [NotNull] VipCards vipCards,
            [NotNull] string code)
        {

            Check.NotNull(vipCards, nameof(vipCards));
            Check.NotNullOrWhiteSpace(code, nameof(code));
            // Case-insensitive lookup, so the codes "Gold" and "gold" clash.
            var existing = await _cardsRepository.FirstOrDefaultAsync(x => x.Code.ToLower() == code.ToLower()).ConfigureAwait(false);
            // Finding the card itself is allowed, so an update can keep its unchanged code. On
            // create, the freshly generated Id matches no stored card, so any hit is a clash.
            if (existing != null && existing.Id != vipCards.Id)
            {
                throw new CodeAlreadyExistsErrorException(code);
            }
            vipCards.Code = code;
        }
    }
}
