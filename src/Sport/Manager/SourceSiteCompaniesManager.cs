/*
 * Domain service that creates and updates SourceSiteCompanies records, each tied to a source site
 * and optionally mapped to a company. Creation copies the tenant, site and channel from the source
 * site, then enforces a unique code regardless of case and validates the company link. Updates
 * repeat only the code and company steps. As a result, the source site, the sport, and the tenant,
 * site and channel taken from the source site stay fixed after creation. The entity is returned
 * without being saved.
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
using QuaviNia.XTime.SportAnalyse.Enum;
using QuaviNia.XTime.Site.Exceptions;

namespace QuaviNia.XTime.SportAnalyse.Sport.Manager
{
    [UnitOfWork]
    public class SourceSiteCompaniesManager : DomainService
    {
        private readonly ICompaniesRepository _companiesRepository;
        private readonly ISourceSiteCompaniesRepository _sourceSiteCompaniesRepository;
        private readonly ISourceSitesRepository _sourceSitesRepository;

        public SourceSiteCompaniesManager(ICompaniesRepository companiesRepository, ISourceSiteCompaniesRepository sourceSiteCompaniesRepository, ISourceSitesRepository sourceSitesRepository)
        {
            _companiesRepository = companiesRepository;
            _sourceSiteCompaniesRepository = sourceSiteCompaniesRepository;
            _sourceSitesRepository = sourceSitesRepository;
        }

        /// <summary>
        /// Fails early with CodeAlreadyExistsErrorException when any record already has the code,
        /// ignoring case. CompanyId goes to the constructor as Guid.Empty and is then replaced by
        /// SetCompanyIdAsync, which stores null when there is no company. sportId is passed
        /// straight to the constructor with no lookup.
        /// </summary>
        public async Task<SourceSiteCompanies> CreateAsync(Guid sourceSiteId, Guid sportId, PlayType type, string title, string code, string iCO, string thumb, string synopsis, Guid? companyId, Status status, int sort, bool isCollect)
        {
            Check.NotNullOrWhiteSpace(code, nameof(code));

            var existing = await _sourceSiteCompaniesRepository.FirstOrDefaultAsync(x => x.Code.ToLower() == code.ToLower()).ConfigureAwait(false);

            if (existing != null)
            {
                throw new CodeAlreadyExistsErrorException(code);
            }

            var company = new SourceSiteCompanies(
                GuidGenerator.Create(),
                sourceSiteId,
                sportId,
                type,
                title,
                code,
                iCO,
                thumb,
                synopsis,
                Guid.Empty,
                status,
                sort,
                isCollect
            );

            await SetSourceSiteIdAsync(company, sourceSiteId).ConfigureAwait(false);

            await ChangeCodeAsync(company, code).ConfigureAwait(false);

            await SetCompanyIdAsync(company, companyId).ConfigureAwait(false);

            return company;
        }

        /// <summary>
        /// The two checked steps run first. If SetCompanyIdAsync throws, the new code has already
        /// been assigned to the entity, but the remaining fields are still unchanged.
        /// </summary>
        public async Task<SourceSiteCompanies> UpdateAsync(SourceSiteCompanies company, PlayType type, string title, string code, string iCO, string thumb, string synopsis, Guid? companyId, Status status, int sort, bool isCollect)
        {
            Check.NotNull(company, nameof(company));

            await ChangeCodeAsync(company, code).ConfigureAwait(false);

            await SetCompanyIdAsync(company, companyId).ConfigureAwait(false);

            company.SetICO(iCO);
            company.SetIsCollect(isCollect);
            company.SetSort(sort);
            company.SetStatus(status);
            company.SetSynopsis(synopsis);
            company.SetThumb(thumb);
            company.SetTitle(title);
            company.SetType(type);
            
            return company;
        }

        private async Task SetSourceSiteIdAsync(SourceSiteCompanies company, Guid sourceSiteId)
        {
            Check.NotNull(company, nameof(company));
            // NotDefaultOrNull rejects Guid.Empty with an argument exception before any lookup
            // takes place.
            Check.NotDefaultOrNull<Guid>(sourceSiteId, nameof(sourceSiteId));

            var sourceSite = await _sourceSitesRepository.FirstOrDefaultAsync(x => x.Id == sourceSiteId).ConfigureAwait(false);

            if (sourceSite == null)
            {
                throw new DataNotExistsErrorException("SourceSite");
            }

            // All four values come from the loaded source site, so the record carries its source
            // site's tenant, site and channel rather than values supplied by the caller.
            company.TenantId = sourceSite.TenantId;
            company.SiteId = sourceSite.SiteId;
            company.ChannelId = sourceSite.ChannelId;
            company.SourceSiteId = sourceSite.Id;
        }

        private async Task ChangeCodeAsync(SourceSiteCompanies company, string code)
        {
            Check.NotNull(company, nameof(company));
            Check.NotNullOrWhiteSpace(code, nameof(code));

            var existing = await _sourceSiteCompaniesRepository.FirstOrDefaultAsync(x => x.Code.ToLower() == code.ToLower()).ConfigureAwait(false);

            // A match with the same Id is the record keeping its own code, and that is allowed.
            if (existing != null && existing.Id != company.Id)
            {
                throw new CodeAlreadyExistsErrorException(code);
            }

            company.Code = code;
        }

        public async Task SetCompanyIdAsync(SourceSiteCompanies company, Guid? companyId)
        {
            // Null and Guid.Empty both mean no company and clear the link. Any other id must
            // exist, or DataNotExistsErrorException is thrown.
            if (companyId == null || companyId == Guid.Empty)
            {
                company.CompanyId = null;

                return;
            }

            var existing = await _companiesRepository.FirstOrDefaultAsync(x => x.Id == companyId).ConfigureAwait(false);

            if (existing == null)
            {
                throw new DataNotExistsErrorException("Company");
            }

            company.CompanyId = companyId;
        }
    }
}
