/*
 * Creates and updates Companies entities, keeping their Code unique without regard to case and
 * tying each one to an existing sport. CreateAsync builds the entity and then runs SetCodeAsync
 * and SetSportIdAsync. SetSportIdAsync overwrites SportId, SiteId and ChannelId with values read
 * from the sport. UpdateAsync checks the code again and applies the other fields through the
 * entity's own setters. It leaves the sport unchanged. Neither method inserts or saves the
 * returned entity; the caller does that.
 */
using JetBrains.Annotations;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Services;
using Volo.Abp.Uow;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.SportAnalyse.Enum;
using QuaviNia.XTime.Site.Exceptions;

namespace QuaviNia.XTime.SportAnalyse.Sport.Manager;

[UnitOfWork]
public class CompaniesManager : DomainService
{
    private readonly ISportsRepository _sportsRepository;
    private readonly ICompaniesRepository _companiesRepository;

    public CompaniesManager(ISportsRepository sportsRepository, ICompaniesRepository companiesRepository)
    {
        _sportsRepository = sportsRepository;
        _companiesRepository = companiesRepository;
    }

    [UnitOfWork]
    public async Task<Companies> CreateAsync(
        Guid sportId,
        PlayType type,
        string title,
        string code,
        string iCO,
        string thumb,
        string synopsis,
        Status status,
        int sort,
        bool isCollect)
    {
        var company = new Companies(
            GuidGenerator.Create(),
            sportId,
            type,
            title,
            code,
            iCO,
            thumb,
            synopsis,
            status,
            sort,
            isCollect
        );
        // The code check runs after construction, so the entity already has its fresh Id. Because
        // of that, any stored company with an equal code causes CodeAlreadyExistsErrorException.
        // For example, "ABC" collides with an existing "abc".
        await SetCodeAsync(company, code).ConfigureAwait(false);
        await SetSportIdAsync(company, sportId).ConfigureAwait(false);
        return company;
    }

    public async Task<Companies> UpdateAsync(
        Companies company,
        PlayType type,
        string title,
        string code,
        string iCO,
        string thumb,
        string synopsis,
        Status status,
        int sort,
        bool isCollect)
    {
        Check.NotNull(company, nameof(company));

        // This check runs before any setter. If the code is taken, the exception leaves every
        // field of the company unchanged.
        await SetCodeAsync(company, code).ConfigureAwait(false);
        company.SetType(type);
        company.SetTitle(title);
        company.SetICO(iCO);
        company.SetThumb(thumb);
        company.SetSynopsis(synopsis);
        company.SetStatus(status);
        company.SetSort(sort);
        company.SetIsCollect(isCollect);
        return company;
    }

    public async Task SetCodeAsync([NotNull] Companies company, [NotNull] string code)
    {
        Check.NotNull(company, nameof(company));
        Check.NotNullOrWhiteSpace(code, nameof(code));

        // Both sides are lower-cased, so the match ignores case. Only the first hit is examined.
        var existing = await _companiesRepository.FirstOrDefaultAsync(x => x.Code.ToLower() == code.ToLower()).ConfigureAwait(false);
        // A hit with the same Id is the company itself, so saving it again with its current code
        // passes.
        if (existing != null && existing.Id != company.Id)
        {
            throw new CodeAlreadyExistsErrorException(code);
        }

        company.Code = code;
    }

    [UnitOfWork]
    public async Task SetSportIdAsync([NotNull] Companies company, [NotNull] Guid sportId)
    {
        Check.NotNull(company, nameof(company));

        // An empty Guid is rejected before the database lookup is made.
        var checkResult = object.Equals(sportId, Guid.Empty);
        if (checkResult)
        {
            throw new ParameterValueErrorException(nameof(sportId));
        }

        var existing = await _sportsRepository.FirstOrDefaultAsync(x => x.Id == sportId).ConfigureAwait(false);
        if (existing == null)
        {
            throw new DataNotExistsErrorException(nameof(sportId));
        }

        // SiteId and ChannelId come from the sport row, not from the caller. A company therefore
        // always follows its sport's site and channel.
        company.SportId = existing.Id;
        company.SiteId = existing.SiteId;
        company.ChannelId = existing.ChannelId;
    }
}
