/*
 * Domain service that creates and updates Sections entities, working out their location from a
 * region and their place in a tree of sections. Create and update run the same three steps in this
 * order. SetRegionIdAsync copies the sport, site and channel ids from the region, ChangeCodeAsync
 * enforces a unique code regardless of case, and SetParentId links the parent and computes the
 * depth in Layer. Neither method inserts or saves the entity; it is only returned to the caller.
 */
using Volo.Abp;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Services;
using Volo.Abp.Uow;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.SportAnalyse.Enum;
using QuaviNia.XTime.Site.Exceptions;

namespace QuaviNia.XTime.SportAnalyse.Sport.Manager
{
    [UnitOfWork]
    public class SectionsManager : DomainService
    {
        private readonly ISectionsRepository _sectionsRepository;
        private readonly ISportsRepository _sportsRepository;
        private readonly IRegionsRepository _regionsRepository;

        public SectionsManager(ISectionsRepository sectionsRepository, ISportsRepository sportsRepository, IRegionsRepository regionsRepository)
        {
            _sectionsRepository = sectionsRepository;
            _sportsRepository = sportsRepository;
            _regionsRepository = regionsRepository;
        }

        /// <summary>
        /// Rejects a code already used by any section, compared without regard to case, so 'ABC'
        /// clashes with an existing 'abc'. The entity is built with a null parent, and then the
        /// region, code and parent steps fill in the derived fields. A Guid.Empty or unknown region
        /// throws before any section is returned.
        /// </summary>
        [UnitOfWork]
        public async Task<Sections> CreateAsync(Guid regionId, Guid? parentId, string title, string subTitle, string code, string iCO, string thumb, SectionType type, string synopsis, Status status, bool isHot, int level, int sort, bool isCollect, string color)
        {
            Check.NotNullOrWhiteSpace(code, nameof(code));

            var existing = await _sectionsRepository.FirstOrDefaultAsync(x => x.Code.ToLower() == code.ToLower()).ConfigureAwait(false);

            if (existing != null)
            {
                throw new CodeAlreadyExistsErrorException(code);
            }

            var section = new Sections(
                GuidGenerator.Create(),
                regionId,
                null,
                title,
                subTitle,
                code,
                iCO,
                thumb,
                type,
                synopsis,
                status,
                isHot,
                level,
                sort,
                isCollect,
                color
            );

            await SetRegionIdAsync(section, regionId).ConfigureAwait(false);

            await ChangeCodeAsync(section, code).ConfigureAwait(false);

            await SetParentId(section, parentId).ConfigureAwait(false);

            return section;
        }

        /// <summary>
        /// Applies all fields to an existing section. Changing regionId also replaces SportId,
        /// SiteId and ChannelId with the new region's values. The region, code and parent steps run
        /// before the plain fields are assigned. If the code check throws, the region-derived
        /// fields have already been changed on the entity, but the plain fields have not.
        /// </summary>
        public async Task<Sections> UpdateAsync(Sections section, Guid regionId, Guid? parentId, string title, string subTitle, string code, string iCO, string thumb, SectionType type, string synopsis, Status status, bool isHot, int level, int sort, bool isCollect, string color)
        {
            Check.NotNull(section, nameof(section));

            await SetRegionIdAsync(section, regionId).ConfigureAwait(false);

            await ChangeCodeAsync(section, code).ConfigureAwait(false);

            await SetParentId(section, parentId).ConfigureAwait(false);

            section.ChangeTitle(title);
            section.ChangeSubTitle(subTitle);
            section.ChangeICO(iCO);
            section.ChangeThumb(thumb);
            section.ChangeType(type);
            section.ChangeSynopsis(synopsis);
            section.ChangeStatus(status);
            section.IsHot = isHot;
            section.Level = level;
            section.Sort = sort;
            section.IsCollect = isCollect;
            section.Color = color;

            return section;
        }
        
        [UnitOfWork]
        public async Task SetRegionIdAsync(Sections section, Guid regionId)
        {
            Check.NotNull(section, nameof(section));

            // Guid.Empty is rejected straight away with a parameter error instead of being looked
            // up.
            var checkResult = Equals(regionId, Guid.Empty);

            if (checkResult)
            {
                throw new ParameterValueErrorException(nameof(regionId));
            }

            var existing = await _regionsRepository.FirstOrDefaultAsync(x => x.Id == regionId).ConfigureAwait(false);

            if (existing == null)
            {
                throw new DataNotExistsErrorException("Region");
            }

            // The section takes its sport, site and channel from the region, so these three ids
            // stay consistent with RegionId.
            section.RegionId = regionId;
            section.SportId = existing.SportId;
            section.SiteId = existing.SiteId;
            section.ChannelId = existing.ChannelId;
        }

        public async Task ChangeCodeAsync(Sections section, string code)
        {
            Check.NotNull(section, nameof(section));
            Check.NotNullOrWhiteSpace(code, nameof(code));

            // The match may be the section itself, as when an update keeps its own code. Only a
            // different section with the same code, ignoring case, counts as a conflict.
            var existing = await _sectionsRepository.FirstOrDefaultAsync(x => x.Code.ToLower() == code.ToLower()).ConfigureAwait(false);

            if (existing != null && existing.Id != section.Id)
            {
                throw new CodeAlreadyExistsErrorException(code);
            }

            section.Code = code;
        }

        public async Task SetParentId([Required(ErrorMessage = "{0}不能为空。")] Sections section, Guid? parentId)
        {
            Check.NotNull(section, nameof(section));

            // A null or empty parentId makes the section top level at Layer 1.
            if (parentId == Guid.Empty || !parentId.HasValue)
            {
                parentId = null;

                section.ParentId = parentId;
                section.Layer = 1;

                return;
            }

            var parent = await _sectionsRepository.FirstOrDefaultAsync(x => x.Id == parentId).ConfigureAwait(false);

            // An unknown parent id does not throw: ParentId is cleared and the section is top level.
            if (parent == null)
            {
                section.ParentId = null;
                section.Layer = 1;
            }
            else
            {
                section.ParentId = parent.Id;
                // Layer is one deeper than the parent's: a parent at Layer 2 gives 3, while a
                // top-level section is at Layer 1.
                section.Layer = parent.Layer + 1;
            }
        }
    }
}
