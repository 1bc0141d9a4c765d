/*
 * xUnit tests that drive the catalogue managers for sports, regions, sections, teams, companies,
 * source sites and source-site companies through the service provider of SportAnalyseTestBase.
 * Each test builds its parent rows with the base-class helpers (AddChannelAsync, AddSportAsync,
 * AddRegionAsync, AddSectionAsync), then checks that the owner ids are copied down from the
 * parent, that codes are unique without regard to case, and that a bad parent id raises the
 * expected business exception. Where a created row must be found by a later duplicate-code check,
 * the test saves it first with InsertAsync.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Site.Exceptions;
using QuaviNia.XTime.SportAnalyse.Enum;
using QuaviNia.XTime.SportAnalyse.Sport;
using QuaviNia.XTime.SportAnalyse.Sport.Manager;
using Xunit;

namespace QuaviNia.XTime.SportAnalyse
{
    /// <summary>
    /// Every test creates its own channel or sport, so tests do not share rows through ids.
    /// </summary>
    public class CatalogueTests : SportAnalyseTestBase
    {
        [Fact]
        public async Task Sports_take_site_and_tenant_from_the_channel_and_keep_their_code_on_update()
        {
            // Managers are resolved per test from the container rather than constructed, so their
            // repositories and current tenant come from the test module.
            var manager = GetRequiredService<SportsManager>();
            var channel = await AddChannelAsync();

            // The created sport is saved here so that the later duplicate-code check at the end of
            // this test can find it.
            var sport = await InsertAsync<ISportsRepository, Sports>(await manager.CreateAsync(channel.Id, "篮球", "Basketball", "ico", "thumb", "synopsis", Status.Nomarl, 1));
            // Code is changed to the upper-case form of its own value, which must not count as a
            // clash with itself.
            await manager.UpdateAsync(sport, "篮球2", "BASKETBALL", "ico2", "thumb2", "synopsis2", Status.Enabled, 2);

            // Site and tenant are never passed to CreateAsync; they must be read off the channel
            // row found by its id.
            Assert.Equal((channel.Id, channel.SiteId, channel.TenantId), (sport.ChannelId, sport.SiteId, sport.TenantId));
            Assert.Equal(("篮球2", "BASKETBALL", Status.Enabled, 2), (sport.Title, sport.Code, sport.Status, sport.Sort));
            // The error order is checked: an empty id gives ParameterValueErrorException, an
            // unknown id gives DataNotExistsErrorException.
            await Assert.ThrowsAsync<ParameterValueErrorException>(() => manager.CreateAsync(Guid.Empty, "t", "a", "", "", "", Status.Nomarl, 1));
            await Assert.ThrowsAsync<DataNotExistsErrorException>(() => manager.CreateAsync(Guid.NewGuid(), "t", "a", "", "", "", Status.Nomarl, 1));
            // "basketBALL" must clash with the stored "BASKETBALL", so the code check ignores
            // case.
            await Assert.ThrowsAsync<CodeAlreadyExistsErrorException>(() => manager.CreateAsync(channel.Id, "t", "basketBALL", "", "", "", Status.Nomarl, 1));
            // A whitespace-only title is expected to fail with ArgumentException, not with a
            // business exception.
            await Assert.ThrowsAsync<ArgumentException>(() => manager.CreateAsync(channel.Id, " ", "a", "", "", "", Status.Nomarl, 1));
        }

        [Fact]
        public async Task Regions_take_site_and_channel_from_the_sport_and_check_code_and_parent()
        {
            var manager = GetRequiredService<RegionsManager>();
            var sport = await AddSportAsync();
            var parent = await AddRegionAsync(sport.Id);

            // Unlike sports, the test does not insert this region, and its owner ids are still
            // expected to come from the sport.
            var region = await manager.CreateAsync(sport.Id, parent.Id, 2, "广东", "GD", "ico", "thumb", "synopsis", Status.Nomarl, 1);

            Assert.Equal((sport.Id, sport.SiteId, sport.ChannelId, parent.Id), (region.SportId, region.SiteId, region.ChannelId, region.ParentId));
            // Guid.Empty as a parent clears ParentId to null instead of looking up a region.
            await manager.SetParentIdAsync(region, Guid.Empty);
            Assert.Null(region.ParentId);
            // An unknown parent id is an error for regions, in contrast with sections further
            // down, where it only clears the parent.
            await Assert.ThrowsAsync<DataNotExistsErrorException>(() => manager.SetParentIdAsync(region, Guid.NewGuid()));
            await Assert.ThrowsAsync<ParameterValueErrorException>(() => manager.CreateAsync(Guid.Empty, null, 1, "t", "a", "", "", "", Status.Nomarl, 1));
            await Assert.ThrowsAsync<DataNotExistsErrorException>(() => manager.CreateAsync(Guid.NewGuid(), null, 1, "t", "a", "", "", "", Status.Nomarl, 1));
            await Assert.ThrowsAsync<ArgumentException>(() => manager.CreateAsync(sport.Id, null, 1, "t", " ", "", "", "", Status.Nomarl, 1));
            // The parent's code upper-cased must still clash, so region codes are compared without
            // case.
            await Assert.ThrowsAsync<CodeAlreadyExistsErrorException>(() => manager.CreateAsync(sport.Id, null, 1, "t", parent.Code.ToUpper(), "", "", "", Status.Nomarl, 1));
        }

        [Fact]
        public async Task Sections_keep_level_and_sort_and_take_the_owner_of_the_region()
        {
            var region = await AddRegionAsync();

            var section = await AddSectionAsync(region.Id);

            // The section is read back through the repository so the values are checked as stored,
            // not as held in memory.
            var saved = await GetRequiredService<ISectionsRepository>().FirstOrDefaultAsync(x => x.Id == section.Id);
            // Level 3 and sort 10 must survive saving, and a section without a parent must sit on
            // layer 1.
            Assert.Equal((3, 10, 1, null), (saved.Level, saved.Sort, saved.Layer, saved.ParentId));
            Assert.Equal((region.SportId, region.SiteId, region.ChannelId), (saved.SportId, saved.SiteId, saved.ChannelId));
        }

        [Fact]
        public async Task Sections_take_the_layer_under_their_parent_cut_the_synopsis_and_keep_codes_unique()
        {
            var manager = GetRequiredService<SectionsManager>();
            var parent = await AddSectionAsync();
            var child = await AddSectionAsync(parent.RegionId, parent.Id);

            // The 620-character synopsis is expected back as 500 characters, and the upper-cased
            // own code must not clash with itself.
            await manager.UpdateAsync(child, parent.RegionId, parent.Id, "中甲", "sub", child.Code.ToUpper(), "ico", "thumb", SectionType.DefaultValue, new string('x', 620), Status.Enabled, true, 5, 6, true, "blue");
            // A child placed under a layer-1 parent must land on layer 2.
            Assert.Equal((parent.Id, 2, 500, 5, 6), (child.ParentId, child.Layer, child.Synopsis.Length, child.Level, child.Sort));

            // An unknown parent id here does not throw: the child drops back to no parent and
            // layer 1.
            await manager.SetParentId(child, Guid.NewGuid());
            Assert.Equal((null, 1), (child.ParentId, child.Layer));
            // Taking the parent's code must clash even though the child is the one being changed.
            await Assert.ThrowsAsync<CodeAlreadyExistsErrorException>(() => manager.ChangeCodeAsync(child, parent.Code));
            // Moving to an unknown region must fail, while an unknown parent above did not.
            await Assert.ThrowsAsync<DataNotExistsErrorException>(() => manager.SetRegionIdAsync(child, Guid.NewGuid()));
        }

        [Fact]
        public async Task Teams_take_site_and_channel_from_the_sport_and_cut_a_long_synopsis()
        {
            var manager = GetRequiredService<TeamsManager>();
            var sport = await AddSportAsync();

            // Team synopses are cut shorter than sections: 501 characters are expected to come
            // back as 490.
            var team = await InsertAsync<ITeamsRepository, Teams>(await manager.CreateAsync(sport.Id, "广州", "sub", "Guangzhou", "GZ", "廣州", "sub", "GZFC", "ico", "thumb", "web", new string('x', 501), "广州", null, Status.Nomarl, 1));

            Assert.Equal((sport.Id, sport.SiteId, sport.ChannelId, 490), (team.SportId, team.SiteId, team.ChannelId, team.Synopsis.Length));
            // "gzfc" clashes with the stored "GZFC", so the last code-like argument is the one
            // checked for uniqueness.
            await Assert.ThrowsAsync<CodeAlreadyExistsErrorException>(() => manager.CreateAsync(sport.Id, "t", "", "", "", "", "", "gzfc", "", "", "", "", "", null, Status.Nomarl, 1));
            await Assert.ThrowsAsync<DataNotExistsErrorException>(() => manager.CreateAsync(Guid.NewGuid(), "t", "", "", "", "", "", "a", "", "", "", "", "", null, Status.Nomarl, 1));
        }

        [Fact]
        public async Task Companies_take_site_and_channel_from_the_sport_and_reject_undefined_types()
        {
            var manager = GetRequiredService<CompaniesManager>();
            var sport = await AddSportAsync();

            var company = await InsertAsync<ICompaniesRepository, Companies>(await manager.CreateAsync(sport.Id, PlayType.单选, "威廉", "WH", "ico", "thumb", "synopsis", Status.Enabled, 1, false));
            // After this update the stored code is "wh", which is what the clash check below runs
            // against.
            await manager.UpdateAsync(company, PlayType.排序, "威廉希尔", "wh", "ico", "thumb", "synopsis", Status.Nomarl, 2, true);

            Assert.Equal((sport.SiteId, sport.ChannelId, PlayType.排序, "wh", true), (company.SiteId, company.ChannelId, company.Type, company.Code, company.IsCollect));
            // "Wh" clashes with the updated "wh", so the check uses the current code, not the one
            // given at creation.
            await Assert.ThrowsAsync<CodeAlreadyExistsErrorException>(() => manager.CreateAsync(sport.Id, PlayType.单选, "t", "Wh", "", "", "", Status.Enabled, 1, false));
            // An enum value outside the defined PlayType members must be refused as a type error
            // before anything is stored.
            await Assert.ThrowsAsync<ParameterTypeErrorException>(() => manager.CreateAsync(sport.Id, (PlayType)99, "t", "a", "", "", "", Status.Enabled, 1, false));
            // The same holds for an undefined Status on update, even with a code equal to the
            // company's own.
            await Assert.ThrowsAsync<ParameterTypeErrorException>(() => manager.UpdateAsync(company, PlayType.单选, "t", "wh", "", "", "", (Status)99, 1, false));
            await Assert.ThrowsAsync<ParameterValueErrorException>(() => manager.CreateAsync(Guid.Empty, PlayType.单选, "t", "b", "", "", "", Status.Enabled, 1, false));
        }

        [Fact]
        public async Task SourceSites_take_site_and_tenant_from_the_channel_and_store_an_empty_config_as_braces()
        {
            var manager = GetRequiredService<SourceSitesManager>();
            var channel = await AddChannelAsync();

            // An empty config string is expected to be stored as "{}" rather than as empty text.
            var site = await InsertAsync<ISourceSitesRepository, SourceSites>(await manager.CreateAsync(channel.Id, "球探", "QT", "synopsis", "", Status.Nomarl, 1));

            Assert.Equal((channel.SiteId, channel.TenantId, "{}"), (site.SiteId, site.TenantId, site.Config));
            await manager.UpdateAsync(site, "球探网", "qt", "synopsis", "{\"a\":1}", Status.Enabled, 2);
            Assert.Equal(("球探网", "qt", "{\"a\":1}"), (site.Title, site.Code, site.Config));
            // A null config is passed here, yet the code clash with "QT" is what must be reported.
            await Assert.ThrowsAsync<CodeAlreadyExistsErrorException>(() => manager.CreateAsync(channel.Id, "t", "Qt", "", null, Status.Nomarl, 1));
            await Assert.ThrowsAsync<DataNotExistsErrorException>(() => manager.CreateAsync(Guid.NewGuid(), "t", "a", "", null, Status.Nomarl, 1));
        }

        [Fact]
        public async Task SourceSiteCompanies_take_the_owner_of_the_source_site_and_check_the_company()
        {
            var manager = GetRequiredService<SourceSiteCompaniesManager>();
            var channel = await AddChannelAsync();
            // The source site and the company are saved so that CreateAsync can find them by id.
            var site = await InsertAsync<ISourceSitesRepository, SourceSites>(await GetRequiredService<SourceSitesManager>().CreateAsync(channel.Id, "球探", "QT", "", "", Status.Nomarl, 1));
            var sport = await AddSportAsync();
            var company = await InsertAsync<ICompaniesRepository, Companies>(await GetRequiredService<CompaniesManager>().CreateAsync(sport.Id, PlayType.单选, "威廉", "WH", "", "", "", Status.Enabled, 1, false));

            // Tenant, site and channel are not passed; they must come from the source site's
            // channel.
            var sourceCompany = await InsertAsync<ISourceSiteCompaniesRepository, SourceSiteCompanies>(await manager.CreateAsync(site.Id, sport.Id, PlayType.单选, "威廉", "QT-WH", "", "", "", company.Id, Status.Nomarl, 1, false));

            Assert.Equal((site.Id, channel.TenantId, channel.SiteId, channel.Id, company.Id), (sourceCompany.SourceSiteId, sourceCompany.TenantId, sourceCompany.SiteId, sourceCompany.ChannelId, sourceCompany.CompanyId));
            // Guid.Empty as the company id clears CompanyId to null instead of failing.
            await manager.UpdateAsync(sourceCompany, PlayType.多选, "威廉2", "qt-wh", "", "", "", Guid.Empty, Status.Enabled, 2, true);
            Assert.Equal((null, "qt-wh", PlayType.多选), (sourceCompany.CompanyId, sourceCompany.Code, sourceCompany.Type));
            // An unknown, non-empty company id must fail, unlike Guid.Empty above.
            await Assert.ThrowsAsync<DataNotExistsErrorException>(() => manager.SetCompanyIdAsync(sourceCompany, Guid.NewGuid()));
            // "QT-wh" clashes with the updated "qt-wh", so codes are compared without case.
            await Assert.ThrowsAsync<CodeAlreadyExistsErrorException>(() => manager.CreateAsync(site.Id, sport.Id, PlayType.单选, "t", "QT-wh", "", "", "", null, Status.Nomarl, 1, false));
            await Assert.ThrowsAsync<DataNotExistsErrorException>(() => manager.CreateAsync(Guid.NewGuid(), sport.Id, PlayType.单选, "t", "a", "", "", "", null, Status.Nomarl, 1, false));
        }
    }
}
