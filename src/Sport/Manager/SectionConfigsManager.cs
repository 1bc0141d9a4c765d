/*
 * Creates and edits section configuration entities that also carry a test result and a right-total
 * proportion. CreateAsync constructs the entity with Guid.Empty as its section Id.
 * SetSectionIdAsync then fills the section, tenant, site and channel from the section. UpdateAsync
 * replaces the config text, and UpdateTestResult passes the proportion and the result to the
 * entity's own change methods. No method here saves the entity.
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
    public class SectionConfigsManager : DomainService
    {
        /// <summary>
        /// Read to validate the section and to inherit its tenant, site and channel.
        /// </summary>
        private readonly ISectionsRepository _sectionsRepository;
        private readonly IRegionsRepository _regionsRepository;
        public SectionConfigsManager(ISectionsRepository sectionsRepository, IRegionsRepository regionsRepository)
        {
            _sectionsRepository = sectionsRepository;
            _regionsRepository = regionsRepository;
        }
        /// <summary>
        /// 创建一个<see cref="SectionConfigs"/>
        /// </summary>
        /// <param name="tenantId">TenantId</param>
        /// <param name="sectionId">sectionId</param>
        /// <param name="type">type</param>
        /// <param name="companyId">companyId</param>
        /// <param name="config">config</param>
        /// <param name="testResult">testResult</param>
        /// <returns>返回<see cref="SectionConfigs"/></returns>
        [UnitOfWork]
        public async Task<SectionConfigs> CreateAsync(Guid? tenantId, Guid sectionId, PlayType type, Guid companyId, string config,string testResult)
        {
            // The testResult is passed straight to the constructor, while the section Id starts as
            // Guid.Empty and is set by the next call.
            var sectionConfig = new SectionConfigs(GuidGenerator.Create(), tenantId, Guid.Empty, type, companyId, config, testResult);
            // Throws ParameterValueErrorException for an empty sectionId and
            // DataNotExistsErrorException for an unknown one, in which case nothing is returned.
            await SetSectionIdAsync(sectionConfig, sectionId).ConfigureAwait(false);

            return sectionConfig;
        }
        
        /// <summary>
        /// Contains no await, so the task is already complete when returned, and only Config
        /// changes.
        /// </summary>
        public async Task<SectionConfigs> UpdateAsync(SectionConfigs sectionConfig,  string config)
        {
            Check.NotNull(sectionConfig, nameof(sectionConfig));          
            sectionConfig.Config = config;
            return sectionConfig;
        }

        /// <summary>
        /// 设置<see cref="SectionConfigs"/>的赛事
        /// </summary>
        /// <param name="sectionConfigs"><see cref="SectionConfigs"/></param>
        /// <param name="sectionId">sectionId</param>
        /// <exception cref="DataNotExistsErrorException">DataNotExistsErrorException</exception>
        /// <exception cref="ParameterValueErrorException">ParameterValueErrorException</exception>
        [UnitOfWork]
        public async Task SetSectionIdAsync([NotNull] SectionConfigs sectionConfigs, Guid sectionId)
        {
            Check.NotNull(sectionConfigs, nameof(sectionConfigs));
            // An empty sectionId throws before any query.
            if (sectionId.Equals(Guid.Empty))
            {
                throw new ParameterValueErrorException(nameof(sectionId));
            }
            var existing = await _sectionsRepository.FirstOrDefaultAsync(x => x.Id == sectionId).ConfigureAwait(false);
            if (existing is null)
            {
                // The exception here is raised with the label "Region".
                throw new DataNotExistsErrorException("Region");
            }
            sectionConfigs.SectionId = sectionId;
            // Tenant, site and channel always come from the section, so any values set earlier are
            // overwritten.
            sectionConfigs.TenantId = existing.TenantId;
            sectionConfigs.SiteId = existing.SiteId;
            sectionConfigs.ChannelId = existing.ChannelId;
        }

        /// <summary>
        /// 修改<see cref="SectionConfigs"/>的正确率和测试结果
        /// </summary>
        /// <param name="sectionConfig"><see cref="SectionConfigs"/></param>
        /// <param name="rightTotalProportion">rightTotalProportion</param>
        /// <param name="testResult">testResult</param>
        public async Task<SectionConfigs> UpdateTestResult(SectionConfigs sectionConfig, decimal rightTotalProportion, string testResult)
        {
            // The proportion is changed before the result, and neither call touches the
            // repositories.
            sectionConfig.ChangeRightTotalProportion(rightTotalProportion);
            sectionConfig.ChangeTestResult(testResult);
            return sectionConfig;
        }
    }
}
