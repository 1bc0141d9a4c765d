/*
 * Creates and updates resource-site entities and enforces two checks on them: the owning channel
 * must exist, and the code must not match any other entity's code, ignoring case. CreateAsync
 * builds the entity with an empty channel and an empty code, then fills both through
 * SetChannelIdAsync and SetCodeAsync so the checks live in one place. UpdateAsync reuses
 * SetCodeAsync but leaves the channel as it is. These methods only change the entity in memory,
 * and nothing here saves it through a repository.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Services;

namespace QuaviNia.XTime.SportAnalyse.Sport.Manager
{
    /// <summary>
    /// 资源站管理类。
    /// </summary>
    public class SourceSitesManager : DomainService
    {
        /// <summary>
        /// Used only to look up the owning channel, which supplies the site and tenant as well as
        /// the channel id.
        /// </summary>
        private readonly Site.Site.IChannelsRepository _channelsRepository;
        private readonly ISourceSitesRepository _sourceSitesRepository;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="channelsRepository"></param>
        /// <param name="sourceSitesRepository"></param>
        public SourceSitesManager(Site.Site.IChannelsRepository channelsRepository, ISourceSitesRepository sourceSitesRepository)
        {
            _channelsRepository = channelsRepository;
            _sourceSitesRepository = sourceSitesRepository;
        }

        /// <summary>
        /// 创建函数
        /// </summary>
        /// <param name="channelId"></param>
        /// <param name="title"></param>
        /// <param name="code"></param>
        /// <param name="synopsis"></param>
        /// <param name="config"></param>
        /// <param name="status"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        public async Task<SourceSites> CreateAsync(Guid channelId, string title, string code, string synopsis, string config, QuaviNia.XTime.Enum.Status status, int sort)
        {
            // The constructor already validates title and status, so a blank title or an undefined
            // status throws here, before any repository lookup.
            var sourceSites = new SourceSites(GuidGenerator.Create(), Guid.Empty, title, string.Empty, synopsis, config, status, sort);

            // The channel is resolved before the code check, so a missing or empty channel id
            // throws and the code lookup never runs.
            await SetChannelIdAsync(sourceSites, channelId).ConfigureAwait(false);
            await SetCodeAsync(sourceSites, code).ConfigureAwait(false);

            return sourceSites;
        }

        /// <summary>
        /// 更新函数
        /// </summary>
        /// <param name="sourceSites"></param>
        /// <param name="title"></param>
        /// <param name="code"></param>
        /// <param name="synopsis"></param>
        /// <param name="config"></param>
        /// <param name="status"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        public async Task<SourceSites> UpdateAsync([NotNull] SourceSites sourceSites, string title, string code, string synopsis, string config, QuaviNia.XTime.Enum.Status status, int sort)
        {
            Check.NotNull(sourceSites, nameof(sourceSites));

            // The code check runs before the other setters, so a duplicate code throws with
            // nothing changed. If a later setter throws, for example on a blank title, the new
            // code is already on the entity.
            await SetCodeAsync(sourceSites, code).ConfigureAwait(false);

            sourceSites.SetTitle(title);
            sourceSites.SetSynopsis(synopsis);
            sourceSites.SetConfig(config);
            sourceSites.SetStatus(status);
            sourceSites.SetSort(sort);

            return sourceSites;
        }

        /// <summary>
        /// 设置资源站所属的频道。
        /// </summary>
        /// <param name="sourceSites"></param>
        /// <param name="channelId"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public async Task SetChannelIdAsync([NotNull] SourceSites sourceSites, Guid channelId)
        {
            Check.NotNull(sourceSites, nameof(sourceSites));

            // Guid.Empty is rejected up front, without querying the channel repository.
            var checkResult = channelId.Equals(Guid.Empty);
            if (checkResult)
            {
                throw new Site.Exceptions.ParameterValueErrorException(nameof(channelId));
            }

            //检查所属的频道是否存在
            var channel = await _channelsRepository.FirstOrDefaultAsync(x => x.Id == channelId).ConfigureAwait(false);
            if (channel == null)
            {
                throw new Site.Exceptions.DataNotExistsErrorException(nameof(channel));
            }

            // SiteId and TenantId are always copied from the channel, so they follow it and
            // callers cannot set them apart from it here.
            sourceSites.ChannelId = channel.Id;
            sourceSites.SiteId = channel.SiteId;
            sourceSites.TenantId = channel.TenantId;
        }

        /// <summary>
        /// 编辑资源站类型编码。
        /// </summary>
        /// <param name="sourceSites"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public async Task SetCodeAsync([NotNull] SourceSites sourceSites, [NotNull] string code)
        {
            Check.NotNull(sourceSites, nameof(sourceSites));

            // Both sides are lowercased, so "Abc" and "ABC" count as the same code. Only the first
            // match is fetched, and a match with the same Id is the entity keeping its own code,
            // which is allowed.
            var existing = await _sourceSitesRepository.FirstOrDefaultAsync(x => x.Code.ToLower() == code.ToLower()).ConfigureAwait(false);
            if (existing != null && existing.Id != sourceSites.Id) //如果导入了已有的编码且不是自己当前编辑的这个
            {
                throw new Site.Exceptions.CodeAlreadyExistsErrorException(code);
            }

            sourceSites.Code = code;
        }
    }
}
