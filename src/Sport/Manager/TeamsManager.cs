/*
 * Domain service that creates Teams entities and keeps their code and sport assignment valid.
 * CreateAsync checks the code, builds the team from every supplied field, then runs
 * ChangeCodeAsync and SetSportIdAsync. Those two methods can also be called on their own for an
 * existing team. The sport lookup supplies SiteId and ChannelId, so a team follows the site and
 * channel of its sport.
 */
using Volo.Abp;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Services;
using Volo.Abp.Uow;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Site.Exceptions;

namespace QuaviNia.XTime.SportAnalyse.Sport.Manager
{
    [UnitOfWork]
    public class TeamsManager : DomainService
    {
        private readonly ISectionsRepository _sectionsRepository;

        private readonly ISportsRepository _sportsRepository;

        private readonly IRegionsRepository _regionsRepository;

        private readonly ITeamsRepository _teamsRepository;

        public TeamsManager(ISectionsRepository sectionsRepository, ISportsRepository sportsRepository, IRegionsRepository regionsRepository, ITeamsRepository teamsRepository)
        {
            _sectionsRepository = sectionsRepository;
            _sportsRepository = sportsRepository;
            _regionsRepository = regionsRepository;
            _teamsRepository = teamsRepository;
        }

        /// <summary>
        /// Throws CodeAlreadyExistsErrorException before the entity is built if any team already
        /// has the code, ignoring case; the later ChangeCodeAsync call repeats this check. homeId
        /// is stored as given, without a lookup. A Guid.Empty or unknown sportId throws after
        /// construction, in which case no team is returned.
        /// </summary>
        [UnitOfWork]
        public async Task<Teams> CreateAsync(Guid sportId, string title, string subTitle, string englishTitle, string englishSubTitle, string cantoneseTitle, string cantoneseSubTitle, string code, string iCO, string thumb, string webSite, string synopsis, string city, Guid? homeId, Status status, int sort)
        {
            Check.NotNullOrWhiteSpace(code, nameof(code));

            var existing = await _teamsRepository.FirstOrDefaultAsync(x => x.Code.ToLower() == code.ToLower()).ConfigureAwait(false);

            if (existing != null)
            {
                throw new CodeAlreadyExistsErrorException(code);
            }

            var team = new Teams(
                GuidGenerator.Create(),
                sportId,
                title,
                subTitle,
                englishTitle,
                englishSubTitle,
                cantoneseTitle,
                cantoneseSubTitle,
                code,
                iCO,
                thumb,
                webSite,
                synopsis,
                city,
                homeId,
                status,
                sort
            );

            await ChangeCodeAsync(team, code).ConfigureAwait(false);

            await SetSportIdAsync(team, sportId).ConfigureAwait(false);

            return team;
        }

        public async Task ChangeCodeAsync(Teams teams, string code)
        {
            Check.NotNull(teams, nameof(teams));
            Check.NotNullOrWhiteSpace(code, nameof(code));

            var existing = await _teamsRepository.FirstOrDefaultAsync(x=>x.Code.ToLower() == code.ToLower()).ConfigureAwait(false);

            // A match with the team's own record is allowed, so saving an unchanged code again
            // passes, whereas 'ABC' clashes with another team's 'abc'.
            if (existing != null && existing.Id != teams.Id)
            {
                throw new CodeAlreadyExistsErrorException(code);
            }

            teams.Code = code;
        }

        public async Task SetSportIdAsync(Teams teams, Guid sportId)
        {
            Check.NotNull(teams, nameof(teams));

            // Guid.Empty is rejected as a parameter error before the repository is queried.
            var checkResult = Equals(sportId, Guid.Empty);

            if (checkResult)
            {
                throw new ParameterValueErrorException(nameof(sportId));
            }

            var existing = await _sportsRepository.FirstOrDefaultAsync(x => x.Id == sportId).ConfigureAwait(false);

            if (existing == null)
            {
                throw new DataNotExistsErrorException("Sport");
            }

            // SiteId and ChannelId are taken from the sport and overwrite whatever the team held
            // before; TenantId is not touched here.
            teams.SportId = existing.Id;
            teams.SiteId = existing.SiteId;
            teams.ChannelId = existing.ChannelId;
        }
    }
}
