/*
 * Builds a record linking a user's order and membership card to one match, stamped with the
 * current local time. CreateAsync only constructs the object and does not store it, so the caller
 * must persist it.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Services;
using Volo.Abp.Uow;


namespace QuaviNia.XTime.SportAnalyse.VipCard.Manager
{
    public class UserVipMatchesManager : DomainService
    {
        public UserVipMatchesManager() { }

        [UnitOfWork]
        public async Task<UserVipMatches> CreateAsync(Guid? tenantId, Guid siteId, Guid channelId, Guid orderId, Guid userId, Guid cardId, Guid matchId)
        {
            var userMatch = new UserVipMatches(
                GuidGenerator.Create(),
                tenantId,
                siteId,
                channelId,
                orderId,
                userId,
                cardId,
                matchId,
                DateTime.Now);
            return userMatch;
        }
    }
}
