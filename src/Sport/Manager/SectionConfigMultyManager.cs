/*
 * Creates and edits multi-type section configuration entities. CreateAsync builds the entity with
 * Guid.Empty as its section Id. SetSectionIdAsync then validates the section and copies its
 * section, tenant, site and channel Ids onto the entity. UpdateAsync only replaces the config
 * text, and the entities are returned unsaved for the caller to persist.
 */
using System.Diagnostics.CodeAnalysis;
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
using QuaviNia.XTime.SportAnalyse.Enum;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Site.Exceptions;
using QuaviNia.XTime.Common;
namespace QuaviNia.XTime.SportAnalyse.Sport.Manager
{
    public class SectionConfigMultyManager : DomainService
    {
        /// <summary>
        /// Read to validate the section and to copy its ownership Ids.
        /// </summary>
        private readonly ISectionsRepository _sectionsRepository;
        private readonly IRegionsRepository _regionsRepository;
        public SectionConfigMultyManager(ISectionsRepository sectionsRepository, IRegionsRepository regionsRepository)
        {
            _sectionsRepository = sectionsRepository;
            _regionsRepository = regionsRepository;
        }
        /// <summary>
        /// 创建一个<see cref="SectionConfigMulty"/>
        /// </summary>
        /// <param name="tenantId">TenantId</param>
        /// <param name="sectionId">sectionId</param>
        /// <param name="type">type</param>
        /// <param name="companyId">companyId</param>
        /// <param name="config">config</param>
        /// <returns>返回<see cref="SectionConfigMulty"/></returns>
        [UnitOfWork]
        public async Task<SectionConfigMulty> CreateAsync(Guid? tenantId, Guid sectionId, PlayType type, Guid companyId, string config)
        {
            // The entity starts with Guid.Empty as its section Id. The next call sets it from
            // sectionId and replaces the tenantId passed here with the section's tenant.
            var sectionConfig = new SectionConfigMulty(GuidGenerator.Create(), tenantId, Guid.Empty, type, companyId, config);
            // Throws ParameterValueErrorException for an empty sectionId and
            // DataNotExistsErrorException for an unknown one.
            await SetSectionIdAsync(sectionConfig, sectionId).ConfigureAwait(false);

            return sectionConfig;
        }
        
        /// <summary>
        /// Contains no await, so the returned task is already complete, and type and company are
        /// left untouched.
        /// </summary>
        public async Task<SectionConfigMulty> UpdateAsync(SectionConfigMulty sectionConfig,  string config)
        {
            Check.NotNull(sectionConfig, nameof(sectionConfig));          
            // Config is stored as given, including null or empty text.
            sectionConfig.Config = config;
            return sectionConfig;
        }

        /// <summary>
        /// 设置<see cref="SectionConfigMulty"/>的赛事
        /// </summary>
        /// <param name="sectionConfigs"><see cref="SectionConfigMulty"/></param>
        /// <param name="sectionId">sectionId</param>
        /// <exception cref="DataNotExistsErrorException">DataNotExistsErrorException</exception>
        /// <exception cref="ParameterValueErrorException">ParameterValueErrorException</exception>
        [UnitOfWork]
        public async Task SetSectionIdAsync([NotNull] SectionConfigMulty sectionConfigs, Guid sectionId)
        {
            Check.NotNull(sectionConfigs, nameof(sectionConfigs));
            // Rejected before querying, so an empty Id never reaches the repository.
            if (sectionId.Equals(Guid.Empty))
            {
                throw new ParameterValueErrorException(nameof(sectionId));
            }
            var existing = await _sectionsRepository.FirstOrDefaultAsync(x => x.Id == sectionId).ConfigureAwait(false);
            if (existing is null)
            {
                throw new DataNotExistsErrorException(nameof(sectionId));
            }
            sectionConfigs.SectionId = sectionId;
            // Tenant, site and channel always follow the section, overriding whatever the
            // constructor received.
            sectionConfigs.TenantId = existing.TenantId;
            sectionConfigs.SiteId = existing.SiteId;
            sectionConfigs.ChannelId = existing.ChannelId;
        }
    }
}
