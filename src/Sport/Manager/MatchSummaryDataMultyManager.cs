/*
 * Creates and updates MatchSummaryDataMulty records for an existing match. CreateAsync loads the
 * match and copies its TenantId, SiteId, ChannelId and StartDate into the new record, together
 * with the caller's summary values. There is no duplicate check, so repeated calls yield separate
 * records. UpdateAsync overwrites the summary fields and stamps CreateDate with the current local
 * time. Nothing is saved here.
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
public class MatchSummaryDataMultyManager : DomainService
{
    private readonly ISectionsRepository _sectionsRepository;
    private readonly ISportsRepository _sportsRepository;
    private readonly IRegionsRepository _regionsRepository;
    private readonly ITeamsRepository _teamsRepository;
    private readonly IMatchDatasRepository _matchDatasRepository;
    private readonly IMatchSummaryDataMultyRepository _matchSummaryDatasRepository;
    private readonly IMatchesRepository _matchesRepository;

    public MatchSummaryDataMultyManager(ISectionsRepository sectionsRepository,
        ISportsRepository sportsRepository,
        IRegionsRepository regionsRepository,
        ITeamsRepository teamsRepository,
        IMatchDatasRepository matchDatasRepository,
        IMatchSummaryDataMultyRepository matchSummaryDatasRepository,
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
    public async Task<MatchSummaryDataMulty> CreateAsync(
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
            // An unknown matchId raises DataNotExistsErrorException, and no record is built.
            throw new DataNotExistsErrorException(nameof(match));
        }

        var matchSummaryDatas = new MatchSummaryDataMulty(
           match.TenantId,
           match.SiteId,
           match.ChannelId,
           matchId,
           match.StartDate,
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
    public async Task<MatchSummaryDataMulty> UpdateAsync(
        MatchSummaryDataMulty matchSummaryDatas,
        string data,
        SummarySource source,
        decimal confidenceIndex,
        int result)
    {
        // Properties are assigned directly, with no null check on the record and no validation of
        // the values.
        matchSummaryDatas.Data = data;
        matchSummaryDatas.Source = source;
        matchSummaryDatas.ConfidenceIndex = confidenceIndex;
        matchSummaryDatas.Result = result;
        // CreateDate is replaced with DateTime.Now, which is local time, on every update.
        // CreateAsync, by contrast, uses the createDate the caller passes in.
        matchSummaryDatas.CreateDate = DateTime.Now;
        return matchSummaryDatas;
    }
}
