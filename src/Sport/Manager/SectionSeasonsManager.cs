/*
 * Creates section seasons and ties them to a section. CreateAsync rejects a season label already
 * used in the same section, ignoring case. It gives the new season a sort value one above the
 * section's highest. SetSectionIdAsync then validates the section and copies its site and channel.
 * The entity is returned unsaved.
 */
using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Data;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Services;
using Volo.Abp.Guids;
using Volo.Abp.Uow;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Site.Exceptions;
namespace QuaviNia.XTime.SportAnalyse.Sport.Manager
{
    [UnitOfWork]
    public class SectionSeasonsManager : DomainService
    {
        /// <summary>
        /// Read to validate the section and copy its site and channel.
        /// </summary>
        private readonly ISectionsRepository _sectionsRepository;
        private readonly ISportsRepository _sportsRepository;
        private readonly IRegionsRepository _regionsRepository;
        private readonly ISectionSeasonsRepository _sectionSeasonsRepository;
        public SectionSeasonsManager(ISectionsRepository sectionsRepository, ISportsRepository sportsRepository, IRegionsRepository regionsRepository, ISectionSeasonsRepository sectionSeasonsRepository)
        {
            _sectionsRepository = sectionsRepository;
            _sportsRepository = sportsRepository;
            _regionsRepository = regionsRepository;
            _sectionSeasonsRepository = sectionSeasonsRepository;
        }
        /// <summary>
        /// 创建一个<see cref="SectionSeasons"/>
        /// </summary>
        /// <param name="sectionId">sectionId</param>
        /// <param name="season">season</param>
        /// <param name="status">status</param>
        /// <returns>返回<see cref="SectionSeasons"/></returns>
        [UnitOfWork]
        public async Task<SectionSeasons> CreateAsync(Guid sectionId, string season, Status status)
        {
            Check.NotNullOrWhiteSpace(season, nameof(season));
            // Uniqueness is per section: 'Spring' may exist once in each section, and 'spring' in
            // the same section counts as a duplicate.
            var existing = await _sectionSeasonsRepository.FirstOrDefaultAsync(x => x.SectionId == sectionId && x.Season.ToLower() == season.ToLower()).ConfigureAwait(false);
            if (existing is not null)
            {
                throw new CodeAlreadyExistsErrorException(season);
            }
            // Default sort for a section with no seasons yet.
            int currentSort = 1000;
            // Runs synchronously on the queryable and yields the section's season with the highest
            // Sort, or null.
            var top = (await _sectionSeasonsRepository.GetQueryableAsync().ConfigureAwait(false)).Where(x => x.SectionId == sectionId).OrderByDescending(x => x.Sort).FirstOrDefault();
            if (top is not null)
            {
                // With existing sorts 1000 and 1003, the new season gets 1004.
                currentSort = top.Sort + 1;
            }
            var sectionSeasons = new SectionSeasons(GuidGenerator.Create(), sectionId, season, status, currentSort);
            // The duplicate check and the sort lookup run before the section is validated, so an
            // empty or unknown sectionId throws only here.
            await SetSectionIdAsync(sectionSeasons, sectionId).ConfigureAwait(false);
            return sectionSeasons;
        }
        /// <summary>
        /// 设置<see cref="SectionSeasons"/>分组
        /// </summary>
        /// <param name="sectionSeasons"><see cref="SectionSeasons"/></param>
        /// <param name="sectionId">sectionId</param>
        [UnitOfWork]
        public async Task SetSectionIdAsync([NotNull] SectionSeasons sectionSeasons, Guid sectionId)
        {
            Check.NotNull(sectionSeasons, nameof(sectionSeasons));
            if (sectionId.Equals(Guid.Empty))
            {
                // An empty Id throws without querying.
                throw new ParameterValueErrorException(nameof(sectionId));
            }
            var existing = await _sectionsRepository.FirstOrDefaultAsync(x => x.Id == sectionId).ConfigureAwait(false);
            if (existing is null)
            {
                throw new DataNotExistsErrorException("Section");
            }
            // Site and channel always follow the section.
            sectionSeasons.SectionId = sectionId;
            sectionSeasons.SiteId = existing.SiteId;
            sectionSeasons.ChannelId = existing.ChannelId;
        }        
    }
}
