/*
 * Creates and updates MatchEvents entries that belong to an existing match. CreateAsync requires
 * the match to exist and stamps the new event with the match's TenantId. UpdateAsync replaces only
 * the event's data through ChangeData. Neither method persists the entity.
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
public class MatchEventsManager : DomainService
{
    private readonly IMatchesRepository _matchesRepository;


    public MatchEventsManager(IMatchesRepository matchesRepository)
    {
        _matchesRepository = matchesRepository;
    }

    [UnitOfWork]
    public async Task<MatchEvents> CreateAsync(
        Guid? tenantId,
        Guid matchId,
        MatchEventDataType type,
        string data)
    {
        var match = await _matchesRepository.FirstOrDefaultAsync(x => x.Id == matchId).ConfigureAwait(false);
        if (match == null)
        {
            // An unknown matchId raises DataNotExistsErrorException before any event is built.
            throw new DataNotExistsErrorException(nameof(match));
        }

        var matchEvents = new MatchEvents(
           match.TenantId,
           matchId,
           type,
           data
        );
        return matchEvents;
    }

    [UnitOfWork]
    public async Task<MatchEvents> UpdateAsync(
        MatchEvents matchEvents,
        string data)
    {
        // There is no null check here, so a null matchEvents fails on this call.
        matchEvents.ChangeData(data);
        return matchEvents;
    }
}
