/*
 * Creates and edits season rounds and keeps their section, site, channel, season and code
 * consistent with a season. CreateAsync builds a round with Guid.Empty as season and an empty
 * code, then SetSeasonIdAsync validates the season and assigns everything. UpdateAsync sets title
 * and sort through the entity and then reruns SetSeasonIdAsync with the round's current season.
 * The season therefore stays the same on update, but section and code can change. Codes are unique
 * per season and section, ignoring case.
 */
using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Data;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Services;
using Volo.Abp.Uow;
using QuaviNia.XTime.Site.Exceptions;
namespace QuaviNia.XTime.SportAnalyse.Sport.Manager
{
    [UnitOfWork]
    public class SectionSeasonRoundsManager : DomainService
    {
        /// <summary>
        /// Source of the season whose site, channel and section the round takes.
        /// </summary>
        private readonly ISectionSeasonsRepository _sectionSeasonsRepository;
        /// <summary>
        /// Searched for another round in the same season and section with the same code.
        /// </summary>
        private readonly ISectionSeasonRoundsRepository _sectionSeasonRoundsRepository;
        /// <summary>
        /// Used only when a sub-section Id is supplied.
        /// </summary>
        private readonly ISectionsRepository _sectionsRepository;
        public SectionSeasonRoundsManager(ISectionSeasonsRepository sectionSeasonsRepository, ISectionSeasonRoundsRepository sectionSeasonRoundsRepository, ISectionsRepository sectionsRepository)
        {
            _sectionSeasonsRepository = sectionSeasonsRepository;
            _sectionSeasonRoundsRepository = sectionSeasonRoundsRepository;
            _sectionsRepository = sectionsRepository;
        }
        /// <summary>
        /// 创建一个<see cref="SectionSeasonRounds"/>
        /// </summary>
        /// <param name="seasonId">seasonId</param>
        /// <param name="subSectionId">subSectionId</param>
        /// <param name="title">title</param>
        /// <param name="code">code</param>
        /// <param name="sort">sort</param>
        /// <returns>返回<see cref="SectionSeasonRounds"/></returns>
        [UnitOfWork]
        public async Task<SectionSeasonRounds> CreateAsync(Guid seasonId, Guid? subSectionId, string title, string code, int sort)
        {
            // The code starts empty and the season as Guid.Empty. Both are set by the next call,
            // which also performs the duplicate-code check.
            var sectionSeasonRounds = new SectionSeasonRounds(GuidGenerator.Create(), Guid.Empty, title, string.Empty, sort);
            await SetSeasonIdAsync(sectionSeasonRounds, seasonId, subSectionId, code).ConfigureAwait(false);
            return sectionSeasonRounds;
        }
        /// <summary>
        /// 修改<see cref="SectionSeasonRounds"/>
        /// </summary>
        /// <param name="sectionSeasonRounds"><see cref="SectionSeasonRounds"/></param>
        /// <param name="subSectionId">subSectionId</param>
        /// <param name="title">title</param>
        /// <param name="code">code</param>
        /// <param name="sort">sort</param>
        /// <returns>返回<see cref="SectionSeasonRounds"/></returns>
        [UnitOfWork]
        public async Task<SectionSeasonRounds> UpdateAsync(SectionSeasonRounds sectionSeasonRounds, Guid? subSectionId, string title, string code, int sort)
        {
            Check.NotNull(sectionSeasonRounds, nameof(sectionSeasonRounds));
            // Title and sort change on the entity before the season lookup, so if that lookup
            // throws, the in-memory round already holds the new title and sort.
            sectionSeasonRounds.SetTitle(title);
            sectionSeasonRounds.SetSort(sort);
            // Passing the round's own SeasonId keeps it in its season, and a null subSectionId
            // moves it to the season's own section.
            await SetSeasonIdAsync(sectionSeasonRounds, sectionSeasonRounds.SeasonId, subSectionId, code).ConfigureAwait(false);

            return sectionSeasonRounds;
        }
        /// <summary>
        /// 设置<see cref="SectionSeasonRounds"/>
        /// </summary>
        /// <param name="sectionSeasonRounds"><see cref="SectionSeasonRounds"/></param>
        /// <param name="seasonId">seasonId</param>
        /// <param name="subSectionId">subSectionId</param>
        /// <param name="code">code</param>
        [UnitOfWork]
        public async Task SetSeasonIdAsync(SectionSeasonRounds sectionSeasonRounds, Guid seasonId, Guid? subSectionId, string code)
        {
            Check.NotNull(sectionSeasonRounds, nameof(sectionSeasonRounds));
            // An empty seasonId throws before any query. On update this also fires if the stored
            // SeasonId is empty.
            if (seasonId.Equals(Guid.Empty))
            {
                throw new ParameterValueErrorException(nameof(seasonId));
            }
            var season = await _sectionSeasonsRepository.FirstOrDefaultAsync(x => x.Id == seasonId).ConfigureAwait(false);
            if (season is null)
            {
                throw new DataNotExistsErrorException("season");
            }
            // With a sub-section the round belongs to that section; without one it belongs to the
            // season's own section.
            if (subSectionId.HasValue)
            {
                var subSection = await _sectionsRepository.FirstOrDefaultAsync(x => x.Id == subSectionId.Value).ConfigureAwait(false);
                if (subSection is null)
                {
                    throw new DataNotExistsErrorException("subSection");
                }
                // Duplicates are looked up in the same season and chosen section with a
                // lower-cased comparison, so 'R1' and 'r1' collide.
                var existing = await _sectionSeasonRoundsRepository.FirstOrDefaultAsync(x => x.SeasonId == season.Id && x.SectionId == subSection.Id && x.Code.ToLower() == code.ToLower()).ConfigureAwait(false);
                // A match that is this round itself passes, so updating a round without changing
                // its code works.
                if (existing is not null && existing.Id != sectionSeasonRounds.Id)
                {
                    throw new CodeAlreadyExistsErrorException(code);
                }
                sectionSeasonRounds.SectionId = subSection.Id;
                sectionSeasonRounds.SiteId = season.SiteId;
                sectionSeasonRounds.ChannelId = season.ChannelId;
                sectionSeasonRounds.SeasonId = season.Id;
                sectionSeasonRounds.Code = code;
                return;
            }	
            // Same duplicate check, against the season's own section.
            var regionsExisting = await _sectionSeasonRoundsRepository.FirstOrDefaultAsync(x => x.SeasonId == season.Id && x.SectionId == season.SectionId && x.Code.ToLower() == code.ToLower()).ConfigureAwait(false);
            if (regionsExisting is not null && regionsExisting.Id != sectionSeasonRounds.Id)
            {
                throw new CodeAlreadyExistsErrorException(code);
            }
            // Site and channel always come from the season, in both branches.
            sectionSeasonRounds.SectionId = season.SectionId;
            sectionSeasonRounds.SiteId = season.SiteId;
            sectionSeasonRounds.ChannelId = season.ChannelId;
            sectionSeasonRounds.SeasonId = season.Id;
            sectionSeasonRounds.Code = code;
        }
    }
}
