/*
 * Creates and updates MatchSummaryDatas records for an existing match. CreateAsync loads the match
 * and copies TenantId, SiteId and ChannelId into the new record along with the caller's summary
 * values. Unlike MatchSummaryDataMultyManager, it does not copy the match's StartDate. UpdateAsync
 * overwrites data, source, confidence index and result, and resets CreateDate to local time.
 * Neither method checks for duplicates or saves.
 */
using JetBrains.Annotations;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Services;
using Volo.Abp.Uow;
using QuaviNia.XTime.SportAnalyse.Enum;
using QuaviNia.XTime.Site.Exceptions;

namespace QuaviNia.XTime.SportAnalyse.Sport.Manager;

[UnitOfWork]
public class MatchSummaryDatasManager : DomainService
{
    private readonly ISectionsRepository _sectionsRepository;
    private readonly ISportsRepository _sportsRepository;
    private readonly IRegionsRepository _regionsRepository;
    private readonly ITeamsRepository _teamsRepository;
    private readonly IMatchDatasRepository _matchDatasRepository;
    private readonly IMatchSummaryDatasRepository _matchSummaryDatasRepository;
    private readonly IMatchesRepository _matchesRepository;

    public MatchSummaryDatasManager(ISectionsRepository sectionsRepository,
        ISportsRepository sportsRepository,
        IRegionsRepository regionsRepository,
        ITeamsRepository teamsRepository,
        IMatchDatasRepository matchDatasRepository,
        IMatchSummaryDatasRepository matchSummaryDatasRepository,
        IMatchesRepository matchesRepository)
    {
        _sectionsRepository = sectionsRepository;
        _sportsRepository = sportsRepository;
        _regionsRepository = regionsRepository;
        _teamsRepository = teamsRepository;
        _matchDatasRepository = matchDatasRepository;
        _matchSummaryDatasRepository = matchSummaryDatasRepository;
        _matchesRepository = matchesRepository;
    }

    [UnitOfWork]
    public async Task<MatchSummaryDatas> CreateAsync(
        Guid matchId,
        PlayType type,
        string data,
        SummarySource source,
        decimal confidenceIndex,
        int result,
        DateTime createDate)
    {

        var match = await _matchesRepository.FirstOrDefaultAsync(x => x.Id == matchId).ConfigureAwait(false);
        if (match == null)
        {
            // A missing match raises DataNotExistsErrorException with the name "match".
            throw new DataNotExistsErrorException(nameof(match));
        }

        // The tenant, site and channel come from the match row, not from the caller.
        var matchSummaryDatas = new MatchSummaryDatas(
           match.TenantId,
           match.SiteId,
           match.ChannelId,
           matchId,
           type,
           data,
           source,
           confidenceIndex,
           result,
           createDate
        );
        return matchSummaryDatas;
    }

    [UnitOfWork]
    public async Task<MatchSummaryDatas> UpdateAsync(
        MatchSummaryDatas matchSummaryDatas,
        string data,
        SummarySource source,
        decimal confidenceIndex,
        int result)
    {
        // There is no null check, so a null record throws on this first assignment.
        matchSummaryDatas.Data = data;
        matchSummaryDatas.Source = source;
        matchSummaryDatas.ConfidenceIndex = confidenceIndex;
        matchSummaryDatas.Result = result;
        // Each update sets CreateDate to the local clock, which replaces the creation time first
        // given to CreateAsync.
        matchSummaryDatas.CreateDate = DateTime.Now;
        return matchSummaryDatas;
    }
}
