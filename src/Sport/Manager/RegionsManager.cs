/*
 * Builds and edits region entities for a sport while keeping their references consistent.
 * CreateAsync rejects a code already used by any region and constructs the entity. It then runs
 * the three setters in turn: the sport setter copies site and channel from the sport, the code
 * setter repeats the uniqueness check, and the parent setter validates the parent. Each setter can
 * also be called on its own for an existing region. Nothing here inserts or saves the entity, so
 * the caller receives it unsaved and must persist it.
 */
using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Services;
using Volo.Abp.Guids;
using Volo.Abp.Uow;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Site.Exceptions;
namespace QuaviNia.XTime.SportAnalyse.Sport.Manager
{
    /// <summary>
    /// The class-level attribute puts every public method in a unit of work, and each method also
    /// carries its own attribute.
    /// </summary>
    [UnitOfWork]
    public class RegionsManager : DomainService
    {
        /// <summary>
        /// Queried for code uniqueness and for the parent lookup. Nothing here writes to it.
        /// </summary>
        private readonly IRegionsRepository _regionsRepository;
        /// <summary>
        /// Used only to load the sport whose site and channel the region inherits.
        /// </summary>
        private readonly ISportsRepository _sportsRepository;
        public RegionsManager(IRegionsRepository regionsRepository, ISportsRepository sportsRepository)
        {
            _regionsRepository = regionsRepository;
            _sportsRepository = sportsRepository;
        }
        /// <summary>
        /// 创建一个<see cref="Regions"/>
        /// </summary>
        /// <param name="sportId">sportId</param>        
        /// <param name="parentId">parentId</param>        
        /// <param name="layer">layer</param>        
        /// <param name="title">title</param>        
        /// <param name="code">code</param>        
        /// <param name="iCO">iCO</param>        
        /// <param name="thumb">thumb</param>        
        /// <param name="synopsis">synopsis</param>        
        /// <param name="status">status</param>        
        /// <param name="sort">sort</param>        
        /// <returns>返回<see cref="Regions"/></returns>
        [UnitOfWork]
        public async Task<Regions> CreateAsync(Guid sportId, Guid? parentId, int layer, string title, string code, string iCO, string thumb, string synopsis, Status status, int sort)
        {
            // A null, empty or blank code throws here, before any database query.
            Check.NotNullOrWhiteSpace(code, nameof(code));
            // Both sides are lower-cased, so 'ENG' and 'eng' count as the same code across all
            // regions, whatever their sport.
            var existing = await _regionsRepository.FirstOrDefaultAsync(x => x.Code.ToLower()==code.ToLower()).ConfigureAwait(false);
            if (existing is not null)
            {
                throw new CodeAlreadyExistsErrorException(code);
            }
            // The constructor receives every value, yet the setters below overwrite sport, code
            // and parent after validating them.
            var region = new Regions(GuidGenerator.Create(), sportId, parentId, layer, title, code, iCO, thumb, synopsis, status, sort);
            // Throws if sportId is Guid.Empty or names no sport, in which case no region is
            // returned.
            await SetSportIdAsync(region, sportId).ConfigureAwait(false);
            await SetCodeAsync(region, code).ConfigureAwait(false);
            // A null or Guid.Empty parentId leaves the region without a parent.
            await SetParentIdAsync(region, parentId).ConfigureAwait(false);
            return region;
        }
        /// <summary>
        /// 设置<see cref="Regions"/>的大项
        /// </summary>
        /// <param name="regions"><see cref="Regions"/></param>
        /// <param name="sportId">sportId</param>
        [UnitOfWork]
        public async Task SetSportIdAsync([NotNull] Regions regions, Guid sportId)
        {
            Check.NotNull(regions, nameof(regions));
            // Guid.Empty is rejected without a query.
            if (sportId.Equals(Guid.Empty))
            {
                throw new ParameterValueErrorException(nameof(sportId));
            }
            var sport = await _sportsRepository.FirstOrDefaultAsync(x => x.Id == sportId).ConfigureAwait(false);
            if (sport is null)
            {
                throw new DataNotExistsErrorException("Sport");
            }
            // Site and channel are copied from the sport, so after this call a region sits in the
            // same site and channel as its sport.
            regions.SportId = sport.Id;
            regions.SiteId = sport.SiteId;
            regions.ChannelId = sport.ChannelId;
        }
        /// <summary>
        /// 设置<see cref="Regions"/>的code
        /// </summary>
        /// <param name="regions"><see cref="Regions"/></param>
        /// <param name="code">code</param>
        [UnitOfWork]
        public async Task SetCodeAsync([NotNull] Regions regions, string code)
        {
            Check.NotNull(regions, nameof(regions));
            Check.NotNullOrWhiteSpace(code, nameof(code));
            var existing = await _regionsRepository.FirstOrDefaultAsync(x => x.Code.ToLower()==code.ToLower()).ConfigureAwait(false);
            // A match with the same Id is the region itself, so saving its current code again,
            // even in another letter case, passes.
            if (existing!=null&&existing.Id!=regions.Id)
            {
                throw new CodeAlreadyExistsErrorException(code);
            }
            // Stored exactly as given; only the comparison ignores case.
            regions.Code= code;
        }
        /// <summary>
        /// 设置<see cref="Regions"/>的父级国家ID
        /// </summary>
        /// <param name="regions"><see cref="Regions"/></param>
        /// <param name="parentId">parentId</param>
        [UnitOfWork]
        public async Task SetParentIdAsync([NotNull] Regions regions, Guid? parentId)
        {
            Check.NotNull(regions, nameof(regions));
            // Null clears the parent without touching the database.
            if (parentId is null)
            {
                regions.ParentId = parentId;
                return;
            }
            // Guid.Empty is treated the same as null and also clears the parent rather than
            // failing.
            if (parentId == Guid.Empty)
            {
                regions.ParentId = null;
                return;
            }
            // Any other value must name an existing region, or DataNotExistsErrorException is
            // thrown.
            var parent = await _regionsRepository.FirstOrDefaultAsync(x => x.Id == parentId).ConfigureAwait(false);
            if (parent is null)
            {
                throw new DataNotExistsErrorException(nameof(parentId));
            }
            regions.ParentId = parent.Id;
        }
    }
}
