/*
 * Builds and maintains Matches entities. Hierarchy fields are resolved from referenced rows rather
 * than taken from the caller. CreateAsync constructs a match and then calls SetSportIdAsync,
 * SetCodeAsync and SetRoundIdAsync in that order. Because the round step runs last, its SiteId and
 * ChannelId replace the ones copied from the sport. UpdateAsync checks the code again, applies
 * field setters and resolves the round again. The narrower Update methods each change one field
 * with only a null check, and nothing in this class inserts or saves the match.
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
public class MatchesManager : DomainService
{
    private readonly ISectionsRepository _sectionsRepository;
    private readonly ISportsRepository _sportsRepository;
    private readonly IRegionsRepository _regionsRepository;
    private readonly IMatchesRepository _matchesRepository;
    private readonly ITeamsRepository _teamsRepository;
    private readonly ISectionSeasonRoundsRepository _sectionSeasonRoundsRepository;

    public MatchesManager(ISectionsRepository sectionsRepository,
        ISportsRepository sportsRepository,
        IRegionsRepository regionsRepository,
        IMatchesRepository matchesRepository,
        ITeamsRepository teamsRepository,
        ISectionSeasonRoundsRepository sectionSeasonRoundsRepository)
    {
        _sectionsRepository = sectionsRepository;
        _sportsRepository = sportsRepository;
        _regionsRepository = regionsRepository;
        _matchesRepository = matchesRepository;
        _teamsRepository = teamsRepository;
        _sectionSeasonRoundsRepository = sectionSeasonRoundsRepository;
    }

    [UnitOfWork]
    public async Task<Matches> CreateAsync(
        Guid sportId,
        Guid? venueId,
        Guid homeTeamId,
        Guid visitingTeamId,
        string code,
        long startDate,
        decimal homeTeamScore,
        decimal visitingTeamScore,
        decimal homeTeamHalfScore,
        decimal visitingTeamHalfScore,
        decimal homeTeamOvertimeScore,
        decimal visitingTeamOvertimeScore,
        int homeTeamRedCard,
        int visitingTeamRedCard,
        int homeTeamYellowCard,
        int visitingTeamYellowCard,
        string homeTeamRank,
        string visitingTeamRank,
        bool isWalking,
        decimal initialIndex,
        int kickOff,
        int homeTeamCornerKick,
        int guestTeamCornerKick,
        int penalty,
        int winningTeam,
        string duration,
        decimal sizesBalls,
        MatcheStatus status,
        Guid roundId,
        string result,
        string moreInfo
    )
    {
        // The code is validated before construction, so a blank code fails before the entity or
        // its new Id is created.
        Check.NotNullOrWhiteSpace(code, nameof(code));
        // Several constructor arguments are fixed values, not parameters: the "[]" string, a
        // Guid.Empty, decimal.Zero and three false flags. The other Guid.Empty arguments are
        // replaced by the Set calls below.
        var match = new Matches(
            GuidGenerator.Create(),
            Guid.Empty,
            Guid.Empty,
            Guid.Empty,
            venueId,
            homeTeamId,
            visitingTeamId,
            code,
            startDate,
            homeTeamScore,
            visitingTeamScore,
            homeTeamHalfScore,
            visitingTeamHalfScore,
            homeTeamOvertimeScore,
            visitingTeamOvertimeScore,
            homeTeamRedCard,
            visitingTeamRedCard,
            homeTeamYellowCard,
            visitingTeamYellowCard,
            homeTeamRank,
            visitingTeamRank,
            isWalking,
            initialIndex,
            kickOff,
            homeTeamCornerKick,
            guestTeamCornerKick,
            penalty,
            winningTeam,
            duration,
            sizesBalls,
            status,
            "[]",
            Guid.Empty,
            result,
            decimal.Zero,
            false,
            false,
            false,
            moreInfo);
        // The order matters. The sport sets SiteId and ChannelId, and SetRoundIdAsync later
        // overwrites both from the round. Any failed lookup throws, and no match is returned.
        await SetSportIdAsync(match, sportId).ConfigureAwait(false);
        await SetCodeAsync(match, code).ConfigureAwait(false);
        await SetRoundIdAsync(match, roundId).ConfigureAwait(false);
        return match;
    }

    /// <summary>
    /// UpdateAsync cannot change the sport or the teams. Teams change only through UpdateTeamAsync.
    /// </summary>
    public async Task<Matches> UpdateAsync(
        Matches match,
        Guid? venueId,
        string code,
        long startDate,
        decimal homeTeamScore,
        decimal visitingTeamScore,
        decimal homeTeamHalfScore,
        decimal visitingTeamHalfScore,
        decimal homeTeamOvertimeScore,
        decimal visitingTeamOvertimeScore,
        int homeTeamRedCard,
        int visitingTeamRedCard,
        int homeTeamYellowCard,
        int visitingTeamYellowCard,
        string homeTeamRank,
        string visitingTeamRank,
        bool isWalking,
        decimal initialIndex,
        int kickOff,
        int homeTeamCornerKick,
        int guestTeamCornerKick,
        int penalty,
        int winningTeam,
        string duration,
        decimal sizesBalls,
        MatcheStatus status,
        Guid roundId,
        string moreInfo)
    {
        Check.NotNull(match, nameof(match));
        // The code is checked first. A conflict throws before any setter runs, so the match is
        // left as it was.
        await SetCodeAsync(match, code).ConfigureAwait(false);
        match.SetVenueId(venueId);
        match.SetStartDate(startDate);
        match.SetHomeTeamScore(homeTeamScore);
        match.SetVisitingTeamScore(visitingTeamScore);
        match.SetHomeTeamHalfScore(homeTeamHalfScore);
        match.SetVisitingTeamHalfScore(visitingTeamHalfScore);
        match.SetHomeTeamOvertimeScore(homeTeamOvertimeScore);
        match.SetVisitingTeamOvertimeScore(visitingTeamOvertimeScore);
        match.SetHomeTeamRedCard(homeTeamRedCard);
        match.SetVisitingTeamRedCard(visitingTeamRedCard);
        match.SetHomeTeamYellowCard(homeTeamYellowCard);
        match.SetVisitingTeamYellowCard(visitingTeamYellowCard);
        match.SetHomeTeamRank(homeTeamRank);
        match.SetVisitingTeamRank(visitingTeamRank);
        match.SetIsWalking(isWalking);
        match.SetInitialIndex(initialIndex);
        match.SetKickOff(kickOff);
        match.SetHomeTeamCornerKick(homeTeamCornerKick);
        match.SetGuestTeamCornerKick(guestTeamCornerKick);
        match.SetPenalty(penalty);
        match.SetWinningTeam(winningTeam);
        match.SetDuration(duration);
        match.SetSizesBalls(sizesBalls);
        match.SetStatus(status);
        match.SetMoreInfo(moreInfo);

        // The round is resolved again even when roundId is unchanged. This refreshes SectionId,
        // SubSectionId, SeasonId, SiteId and ChannelId from the current round and section rows.
        await SetRoundIdAsync(match, roundId).ConfigureAwait(false);
        return match;
    }

    public async Task<Matches> UpdateTeamAsync(
        Matches match,
        Guid homeTeamId,
        Guid visitingTeamId)
    {
        Check.NotNull(match, nameof(match));

        // The team ids are assigned with no existence check and no check that home and visiting
        // differ.
        match.SetHomeTeamId(homeTeamId);
        match.SetVisitingTeamId(visitingTeamId);
        return match;
    }

    [UnitOfWork]
    public async Task SetSportIdAsync([NotNull] Matches matche, [NotNull] Guid sportId)
    {
        Check.NotNull(matche, nameof(matche));

        // Guid.Empty is rejected here, before the sport lookup.
        var checkResult = object.Equals(sportId, Guid.Empty);
        if (checkResult)
        {
            throw new ParameterValueErrorException(nameof(sportId));
        }

        var existing = await _sportsRepository.FirstOrDefaultAsync(x => x.Id == sportId).ConfigureAwait(false);
        if (existing == null)
        {
            throw new DataNotExistsErrorException(nameof(sportId));
        }

        // SportId, SiteId and ChannelId come from the stored sport.
        matche.SportId = existing.Id;
        matche.SiteId = existing.SiteId;
        matche.ChannelId = existing.ChannelId;
    }

    [UnitOfWork]
    public async Task SetRoundIdAsync([NotNull] Matches match, [NotNull] Guid roundId)
    {
        Check.NotNull(match, nameof(match));
        // An empty roundId is rejected before any of the three lookups.
        var checkResult = object.Equals(roundId, Guid.Empty);
        if (checkResult)
        {
            throw new ParameterValueErrorException(nameof(roundId));
        }

        var round = await _sectionSeasonRoundsRepository.FirstOrDefaultAsync(x => x.Id == roundId).ConfigureAwait(false);
        if (round == null)
        {
            throw new DataNotExistsErrorException(nameof(roundId));
        }

        // The section comes from the round's SectionId. A round that points to a missing section
        // fails here.
        var section = await _sectionsRepository.FirstOrDefaultAsync(x => x.Id == round.SectionId).ConfigureAwait(false);
        if (section == null)
        {
            throw new DataNotExistsErrorException(nameof(section));
        }
        // A section with a non-empty ParentId is treated as a subsection. For example, a round in
        // S2 whose ParentId is S1 gives SectionId = S1 and SubSectionId = S2. A round in S1 with
        // no parent gives SectionId = S1 and SubSectionId = null. Only one level of parent is
        // followed.
        if (section.ParentId != null && section.ParentId != Guid.Empty)
        {
            var parentSection = await _sectionsRepository.FirstOrDefaultAsync(x => x.Id == section.ParentId).ConfigureAwait(false);
            if (parentSection == null)
            {
                throw new DataNotExistsErrorException(nameof(parentSection));
            }
            match.SectionId = parentSection.Id;
            match.SubSectionId = section.Id;
        }
        else
        {
            match.SectionId = section.Id;
            match.SubSectionId = null;
        }
        // The site, channel and season come from the round, which overrides whatever
        // SetSportIdAsync set.
        match.SiteId = round.SiteId;
        match.ChannelId = round.ChannelId;
        match.SeasonId = round.SeasonId;

        match.RoundId = round.Id;
    }

    /// <summary>
    /// UpdateResultAsync contains no await, so it completes synchronously. The result string is
    /// passed to the entity's setter unchecked.
    /// </summary>
    public async Task<Matches> UpdateResultAsync(Matches match, string result)
    {
        Check.NotNull(match, nameof(match));

        match.SetResult(result);

        return match;
    }

    /// <summary>
    /// UpdatePlayNoAsync also completes synchronously. The only check is that the match is not
    /// null.
    /// </summary>
    public async Task<Matches> UpdatePlayNoAsync(Matches match, string playNo)
    {
        Check.NotNull(match, nameof(match));

        match.SetPlayNo(playNo);

        return match;
    }

    public async Task SetCodeAsync([NotNull] Matches match, [NotNull] string code)
    {
        Check.NotNull(match, nameof(match));
        Check.NotNullOrWhiteSpace(code, nameof(code));

        // The lookup lower-cases both sides, so codes are unique regardless of case, and only the
        // first hit is examined.
        Matches existing = await _matchesRepository.FirstOrDefaultAsync(x => x.Code.ToLower() == code.ToLower()).ConfigureAwait(false);
        // A hit with the same Id is this match, so keeping its own code passes.
        if (existing != null && existing.Id != match.Id)
        {
            throw new CodeAlreadyExistsErrorException(code);
        }

        match.Code = code;
    }

    /// <summary>
    /// UpdateStartDateAsync takes the start date as a long and sets it without range checks.
    /// </summary>
    public async Task<Matches> UpdateStartDateAsync(
        Matches match,
        long startDate)
    {
        Check.NotNull(match, nameof(match));
        match.SetStartDate(startDate);
        return match;
    }

    /// <summary>
    /// UpdateStatusAsync changes only the status. No other field, and no round or sport, is
    /// touched.
    /// </summary>
    public async Task<Matches> UpdateStatusAsync(
        Matches match,
        MatcheStatus status)
    {
        Check.NotNull(match, nameof(match));
        match.SetStatus(status);
        return match;
    }
}
