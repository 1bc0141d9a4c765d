/*
 * Creates season team entries and attaches them to a season. CreateAsync constructs the entry from
 * Guid.Empty and the team Id. SetSeasonIdAsync then validates the season and copies its section,
 * tenant and Id onto the entry. The entry is returned unsaved for the caller to persist.
 */
using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Services;
using Volo.Abp.Uow;
using QuaviNia.XTime.Site.Exceptions;
namespace QuaviNia.XTime.SportAnalyse.Sport.Manager
{
    [UnitOfWork]
    public class SectionSeasonTeamsManager : DomainService
    {
        /// <summary>
        /// The only repository here: the season supplies section and tenant.
        /// </summary>
        private readonly ISectionSeasonsRepository _sectionSeasonsRepository;
        public SectionSeasonTeamsManager(ISectionSeasonsRepository sectionSeasonsRepository)
        {
            _sectionSeasonsRepository = sectionSeasonsRepository;
        }
        /// <summary>
        /// 创建一个<see cref="SectionSeasonTeams"/>
        /// </summary>
        /// <param name="seasonId">seasonId</param>
        /// <param name="teamId">teamId</param>
        /// <returns>返回<see cref="SectionSeasonTeams"/></returns>
        [UnitOfWork]
        public async Task<SectionSeasonTeams> CreateAsync(Guid seasonId, Guid teamId)
        {
            // The season-derived fields are filled by the next call, which throws if the season Id
            // is empty or unknown.
            var sectionSeasonTeams = new SectionSeasonTeams(Guid.Empty, teamId);
            await SetSeasonIdAsync(sectionSeasonTeams, seasonId).ConfigureAwait(false);
            return sectionSeasonTeams;
        }
        /// <summary>
        /// 设置<see cref="SectionSeasonTeams"/>的赛季
        /// </summary>
        /// <param name="sectionSeasonTeams"><see cref="SectionSeasonTeams"/></param>
        /// <param name="seasonId">seasonId</param>
        [UnitOfWork]
        public async Task SetSeasonIdAsync(SectionSeasonTeams sectionSeasonTeams, Guid seasonId)
        {
            Check.NotNull(sectionSeasonTeams, nameof(sectionSeasonTeams));
            // Guid.Empty is rejected before querying.
            if (seasonId.Equals(Guid.Empty))
            {
                throw new ParameterValueErrorException(nameof(seasonId));
            }
            var season = await _sectionSeasonsRepository.FirstOrDefaultAsync(x => x.Id == seasonId).ConfigureAwait(false);
            if (season is null)
            {
                throw new DataNotExistsErrorException("season");
            }
            // Section and tenant always follow the season; no site or channel is set here.
            sectionSeasonTeams.SectionId = season.SectionId;
            sectionSeasonTeams.TenantId = season.TenantId;
            sectionSeasonTeams.SeasonId = season.Id;
        }
    }
}
