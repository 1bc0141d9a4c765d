/*
 * Creates MatchDatas records for an existing match. CreateAsync refuses a second record with the
 * same match, company, play type and source site. It then constructs the record with three
 * Guid.Empty arguments and calls SetMatchIdAsync. SetMatchIdAsync loads the match and copies
 * MatchId, SiteId, ChannelId and SectionId from it onto the record. The record is returned without
 * being inserted.
 */
using JetBrains.Annotations;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Services;
using Volo.Abp.Uow;
using QuaviNia.XTime.SportAnalyse.Enum;
using QuaviNia.XTime.Site.Exceptions;

namespace QuaviNia.XTime.SportAnalyse.Sport.Manager;

[UnitOfWork]
public class MatchDatasManager : DomainService
{
    private readonly ISectionsRepository _sectionsRepository;
    private readonly ISportsRepository _sportsRepository;
    private readonly IRegionsRepository _regionsRepository;
    private readonly ITeamsRepository _teamsRepository;
    private readonly IMatchDatasRepository _matchDatasRepository;
    private readonly IMatchesRepository _matchesRepository;

    public MatchDatasManager(ISectionsRepository sectionsRepository,
        ISportsRepository sportsRepository,
        IRegionsRepository regionsRepository,
        ITeamsRepository teamsRepository,
        IMatchDatasRepository matchDatasRepository,
        IMatchesRepository matchesRepository)
    {
        _sectionsRepository = sectionsRepository;
        _sportsRepository = sportsRepository;
        _regionsRepository = regionsRepository;
        _teamsRepository = teamsRepository;
        _matchDatasRepository = matchDatasRepository;
        _matchesRepository = matchesRepository;
    }

    [UnitOfWork]
    public async Task<MatchDatas> CreateAsync(
        Guid matchId,
        Guid companyId,
        Guid sourceSiteId,
        PlayType type,
        string data)
    {

        // The duplicate check covers all four fields together, and Type is compared as its integer
        // value. The same match and company under a different play type or source site is allowed.
        var existing = await _matchDatasRepository.FirstOrDefaultAsync(x => x.MatchId == matchId && x.CompanyId == companyId && (int)x.Type == (int)type && x.SourceSiteId == sourceSiteId).ConfigureAwait(false);
        if (existing != null)
        {
            // The exception names matchId, even though the conflict is on the four-field
            // combination.
            throw new CodeAlreadyExistsErrorException(nameof(matchId));
        }

        var matchDate = new MatchDatas(
           Guid.Empty,
           Guid.Empty,
           Guid.Empty,
           companyId,
           sourceSiteId,
           type,
           data
        );

        // An empty or unknown matchId fails here, after the duplicate check has already passed.
        await SetMatchIdAsync(matchDate, matchId).ConfigureAwait(false);
        return matchDate;
    }

    [UnitOfWork]
    public async Task SetMatchIdAsync([NotNull] MatchDatas matchDate, [NotNull] Guid matchId)
    {

        Check.NotNull(matchDate, nameof(matchDate));
        // Guid.Empty is rejected before the lookup, with ParameterValueErrorException.
        var checkResult = object.Equals(matchId, Guid.Empty);
        if (checkResult)
        {
            throw new ParameterValueErrorException(nameof(matchId));
        }

        var existing = await _matchesRepository.FirstOrDefaultAsync(x => x.Id == matchId).ConfigureAwait(false);
        if (existing == null)
        {
            throw new DataNotExistsErrorException(nameof(matchId));
        }
        // SiteId, ChannelId and SectionId are copied from the match row. The caller cannot supply
        // them.
        matchDate.MatchId = existing.Id;
        matchDate.SiteId = existing.SiteId;
        matchDate.ChannelId = existing.ChannelId;
        matchDate.SectionId = existing.SectionId;
    }
}
