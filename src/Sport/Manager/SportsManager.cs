/*
 * Domain service that creates and updates Sports entities under a channel from the Site module.
 * Creation fills in the code and channel after construction. SetCodeAsync applies a unique code
 * regardless of case, and SetChannelIdAsync copies the channel, site and tenant ids from the
 * channel. Updates change the code and display fields but leave the channel as it is.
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
    public class SportsManager : DomainService
    {
        private readonly ISectionsRepository _sectionsRepository;

        private readonly ISportsRepository _sportsRepository;

        private readonly IRegionsRepository _regionsRepository;

        private readonly QuaviNia.XTime.Site.Site.IChannelsRepository _channelsRepository;

        public SportsManager(ISectionsRepository sectionsRepository, ISportsRepository sportsRepository, IRegionsRepository regionsRepository, QuaviNia.XTime.Site.Site.IChannelsRepository channelsRepository)
        {
            _sectionsRepository = sectionsRepository;
            _sportsRepository = sportsRepository;
            _regionsRepository = regionsRepository;
            _channelsRepository = channelsRepository;
        }

        [UnitOfWork]
        public async Task<Sports> CreateAsync(Guid channelId, string title, string code, string ico, string thumb, string synopsis, Status status, int sort)
        {
            var sports = new Sports(
                GuidGenerator.Create(),
                Guid.Empty,
                title,
                string.Empty,
                ico,
                thumb,
                synopsis,
                status,
                sort
            );

            await SetCodeAsync(sports, code).ConfigureAwait(false);

            await SetChannelIdAsync(sports, channelId).ConfigureAwait(false);

            return sports;
        }

        /// <summary>
        /// Validates the new code first: renaming to 'ABC' fails if another sport holds 'abc',
        /// while the sport's own current code passes. The channel and the site and tenant derived
        /// from it are left unchanged.
        /// </summary>
        public async Task<Sports> UpdateAsync(Sports sports, string title, string code, string ico, string thumb, string synopsis, Status status, int sort)
        {
            Check.NotNull(sports, nameof(sports));

            await SetCodeAsync(sports, code).ConfigureAwait(false);

            sports.ChangeTitle(title);
            sports.ChangeICO(ico);
            sports.ChangeThumb(thumb);
            sports.ChangeSynopsis(synopsis);
            sports.ChangeStatus(status);
            sports.ChangeSort(sort);

            return sports;
        }

        [UnitOfWork]
        public async Task SetChannelIdAsync(Sports sport, Guid channelId)
        {
            Check.NotNull(sport, nameof(sport));

            var checkResult = Equals(channelId, Guid.Empty);

            if (checkResult)
            {
                throw new ParameterValueErrorException(nameof(channelId));
            }

            var channel = await _channelsRepository.FirstOrDefaultAsync(x => x.Id == channelId).ConfigureAwait(false);

            if (channel == null)
            {
                throw new DataNotExistsErrorException(nameof(channel));
            }

            // Site and tenant are read from the channel rather than taken from the caller, which
            // keeps the three ids consistent with each other.
            sport.ChannelId = channel.Id;
            sport.SiteId = channel.SiteId;
            sport.TenantId = channel.TenantId;
        }

        public async Task SetCodeAsync(Sports sport, string code)
        {
            Check.NotNull(sport, nameof(sport));
            Check.NotNullOrWhiteSpace(code, nameof(code));

            var existing = await _sportsRepository.FirstOrDefaultAsync(x => x.Code.ToLower() == code.ToLower()).ConfigureAwait(false);

            // Only a different sport with the same code, ignoring case, is a conflict; a match
            // with the sport itself is allowed.
            if (existing != null && existing.Id != sport.Id)
            {
                throw new CodeAlreadyExistsErrorException(code);
            }

            sport.Code = code;
        }
    }
}
