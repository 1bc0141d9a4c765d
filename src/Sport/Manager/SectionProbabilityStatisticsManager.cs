/*
 * Builds per-section statistics of how often three play types were answered correctly. CreateAsync
 * constructs the entity with zeroed counts and empty Ids and copies section, sport, site, channel
 * and tenant from the section. It then calls SetCount once per play type. SetCount stores one
 * type's count and right count and derives its percentage. The entity is returned unsaved for the
 * caller to persist.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Services;
using Volo.Abp.Guids;
using Volo.Abp.Uow;
using QuaviNia.XTime.SportAnalyse.Enum;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Site.Exceptions;

namespace QuaviNia.XTime.SportAnalyse.Sport.Manager
{
    public class SectionProbabilityStatisticsManager : DomainService
    {
        /// <summary>
        /// Used only to look up the section whose ownership Ids the statistics inherit.
        /// </summary>
        private readonly ISectionsRepository _sectionsRepository;

        public SectionProbabilityStatisticsManager(ISectionsRepository sectionsRepository)
        {
            _sectionsRepository = sectionsRepository;
        }
        /// <summary>
        /// 创建一个<see cref="SectionProbabilityStatistics"/>
        /// </summary>
        /// <param name="sectionId">sectionId</param>        
        /// <param name="totalCount">totalCount</param>        
        /// <param name="playType1RightCount">playType1RightCount</param>        
        /// <param name="playType1Count">playType1Count</param>        
        /// <param name="playType2RightCount">playType2RightCount</param>        
        /// <param name="playType2Count">playType2Count</param>        
        /// <param name="playType3RightCount">playType3RightCount</param>        
        /// <param name="playType3Count">playType3Count</param>        
        /// <returns>返回<see cref="SectionProbabilityStatistics"/></returns>
        [UnitOfWork]
        public async Task<SectionProbabilityStatistics> CreateAsync(Guid sectionId, int totalCount,  int playType1RightCount, int playType1Count, int playType2RightCount, int playType2Count, int playType3RightCount, int playType3Count)
        {
            // Only totalCount is taken from the arguments here. The per-type counts and
            // percentages start at zero and are filled by the SetCount calls below.
            var model = new SectionProbabilityStatistics(GuidGenerator.Create(), default, Guid.Empty, Guid.Empty, Guid.Empty, Guid.Empty, totalCount, decimal.Zero, 0, 0, decimal.Zero, 0, 0, decimal.Zero, 0, 0);
            // Runs first, so an empty or unknown section throws before any counts are set.
            await SetSectionIdAsync(model, sectionId).ConfigureAwait(false);
            // SetCount takes the count before the right count, the reverse of CreateAsync's
            // parameter order.
            await SetCount(model, playType1Count, playType1RightCount ,PlayType.单选).ConfigureAwait(false);
            await SetCount(model, playType2Count, playType2RightCount, PlayType.多选).ConfigureAwait(false);
            await SetCount(model, playType3Count, playType3RightCount, PlayType.排序).ConfigureAwait(false);
            return model;
        }
        /// <summary>
        /// 设置<see cref="SectionProbabilityStatistics"/>sectionId
        /// </summary>
        /// <param name="sectionProbabilityStatistics"><see cref="SectionProbabilityStatistics"/></param>
        /// <param name="sectionId">sectionId</param>
        [UnitOfWork]
        public async Task SetSectionIdAsync([NotNull] SectionProbabilityStatistics sectionProbabilityStatistics, Guid sectionId)
        {
            Check.NotNull(sectionProbabilityStatistics, nameof(sectionProbabilityStatistics));
            // An empty sectionId throws without a query.
            if (sectionId.Equals(Guid.Empty))
            {
                throw new ParameterValueErrorException(nameof(sectionId));
            }

            var section = await _sectionsRepository.FirstOrDefaultAsync(x => x.Id == sectionId).ConfigureAwait(false);
            if (section is null)
            {
                throw new DataNotExistsErrorException(nameof(sectionId));
            }
            sectionProbabilityStatistics.SectionId = sectionId;
            // Sport, site, channel and tenant all come from the section, replacing the defaults
            // passed to the constructor.
            sectionProbabilityStatistics.SportId = section.SportId;
            sectionProbabilityStatistics.SiteId = section.SiteId;
            sectionProbabilityStatistics.ChannelId = section.ChannelId;
            sectionProbabilityStatistics.TenantId = section.TenantId;
        }
        /// <summary>
        /// 设置<see cref="SectionProbabilityStatistics"/>玩法的次数和正确率
        /// </summary>
        /// <param name="sectionProbabilityStatistics"><see cref="SectionProbabilityStatistics"/></param>
        /// <param name="count">count</param>
        /// <param name="rightCount">rightCount</param>
        /// <param name="playType">playType</param>
        [UnitOfWork]
        public async Task SetCount([NotNull] SectionProbabilityStatistics sectionProbabilityStatistics, int count, int rightCount, PlayType playType)
        {
            Check.NotNull(sectionProbabilityStatistics, nameof(sectionProbabilityStatistics));
            // Only the three play types below are handled. Any other value falls to the default
            // case and changes nothing.
            switch (playType)
            {
                case PlayType.单选:
                    sectionProbabilityStatistics.PlayType1RightCount = rightCount;
                    sectionProbabilityStatistics.PlayType1Count= count;
                    // The percentage is right count times 100 divided by count, rounded to two
                    // decimals, so 7 right of 9 gives 77.78. A count of zero or below gives 0
                    // instead of dividing. Math.Round on a decimal rounds midpoints to even, so 1
                    // of 800 (0.125) gives 0.12. No bound is applied, so 12 right of 10 gives 120.
                    sectionProbabilityStatistics.PlayType1Percentage = count <= 0 ? 0 : Math.Round((((decimal)rightCount)*100) / count, 2);
                    break;
                case PlayType.多选:
                    sectionProbabilityStatistics.PlayType2RightCount = rightCount;
                    sectionProbabilityStatistics.PlayType2Count = count;
                    // Same formula for the second type: 1 right of 3 gives 33.33.
                    sectionProbabilityStatistics.PlayType2Percentage = count <=0? 0: Math.Round((((decimal)rightCount)*100) / count, 2);
                    break;
                case PlayType.排序:
                    sectionProbabilityStatistics.PlayType3RightCount = rightCount;
                    sectionProbabilityStatistics.PlayType3Count = count;
                    // Same formula for the third type; a negative count also yields 0.
                    sectionProbabilityStatistics.PlayType3Percentage = count <= 0 ? 0 : Math.Round((((decimal)rightCount) *100) / count, 2);
                    break;
                default:
                    break;
            }
       }
    }
}
