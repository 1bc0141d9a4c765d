/*
 * Builds a user's favourite-match record without saving it. It checks both ids, rejects a user and
 * match pair that is already stored, and loads the match to copy its site, channel and sport ids
 * into a new CollectMatches. Persisting the returned entity is left to the caller.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using Volo.Abp;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.SportAnalyse.Sport;
using Volo.Abp.Guids;
using QuaviNia.XTime.Site.Exceptions;

namespace QuaviNia.XTime.SportAnalyse.Sport.Manager
{
    /// <summary>
    /// 已收藏赛事管理
    /// </summary>
    public class CollectMatchesManager : DomainService
    {
        /// <summary>
        /// Looked up by user and match pair to detect an existing favourite.
        /// </summary>
        private ICollectMatchesRepository _collectMatchesRepository;
        /// <summary>
        /// Supplies the match whose site, channel and sport ids are copied into the new record.
        /// </summary>
        private IMatchesRepository _matchesRepository;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="collectMatchesRepository"></param>
        /// <param name="matchesRepository"></param>
        public CollectMatchesManager(ICollectMatchesRepository collectMatchesRepository, IMatchesRepository matchesRepository)
        {
            _collectMatchesRepository = collectMatchesRepository;
            _matchesRepository = matchesRepository;
        }
        /// <summary>
        /// 创建
        /// </summary> 
        /// <param name="userId"></param> 
        /// <param name="matchId"></param> 
        /// <returns></returns>
        public async Task<CollectMatches> CreateAsync(Guid userId, Guid matchId)
        {
            // ABP's Check throws when the id is Guid.Empty, so an empty user id never reaches the
            // queries below.
            Check.NotDefaultOrNull<Guid>(userId, nameof(userId));
            Check.NotDefaultOrNull<Guid>(matchId, nameof(matchId)); 
            // Any stored row with the same UserId and MatchId counts as a duplicate, however it
            // was created.
            var existing = await _collectMatchesRepository.FirstOrDefaultAsync(x => x.UserId == userId && x.MatchId == matchId).ConfigureAwait(false);
            if (existing != null)
            {
                // The exception carries the two names joined as "userIdmatchId".
                throw new DataAlreadyExistsErrorException(nameof(userId) + nameof(matchId));
            }
            // Runs after the duplicate check, so a duplicate pair is reported even when the match
            // no longer exists.
            var match = await _matchesRepository.FirstOrDefaultAsync(x => x.Id == matchId).ConfigureAwait(false);
            if (match == null)
            {
                throw new DataNotExistsErrorException(nameof(matchId));
            }
            // CurrentTenant.Id is null on the host side. The timestamp is the server's local time
            // from DateTime.Now, not UTC.
            var collectMatche = new CollectMatches(CurrentTenant.Id, match.SiteId, match.ChannelId, match.SportId, userId, match.Id, System.DateTime.Now);
            return collectMatche;
        }
    }
}
