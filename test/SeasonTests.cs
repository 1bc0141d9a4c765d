using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Site.Exceptions;
using QuaviNia.XTime.SportAnalyse.Enum;
using QuaviNia.XTime.SportAnalyse.Sport;
using QuaviNia.XTime.SportAnalyse.Sport.Manager;
using Xunit;

namespace QuaviNia.XTime.SportAnalyse
{
    public class SeasonTests : SportAnalyseTestBase
    {
        [Fact]
        public async Task Seasons_sort_after_the_top_one_and_keep_names_unique_within_a_section()
        {
            var section = await AddSectionAsync();
            var other = await AddSectionAsync();

            var first = await AddSeasonAsync(section.Id, "2025");
            var second = await AddSeasonAsync(section.Id, "2026");
            var elsewhere = await AddSeasonAsync(other.Id, "2025");

            Assert.Equal((1000, 1001, 1000), (first.Sort, second.Sort, elsewhere.Sort));
            Assert.Equal((section.SiteId, section.ChannelId), (first.SiteId, first.ChannelId));
            var manager = GetRequiredService<SectionSeasonsManager>();
            await Assert.ThrowsAsync<CodeAlreadyExistsErrorException>(() => manager.CreateAsync(section.Id, "2026", QuaviNia.XTime.Enum.Status.Nomarl));
            await Assert.ThrowsAsync<ParameterValueErrorException>(() => manager.CreateAsync(Guid.Empty, "2027", QuaviNia.XTime.Enum.Status.Nomarl));
            await Assert.ThrowsAsync<DataNotExistsErrorException>(() => manager.CreateAsync(Guid.NewGuid(), "2027", QuaviNia.XTime.Enum.Status.Nomarl));
        }

        [Fact]
        public async Task Rounds_take_the_section_of_the_season_or_sub_section_with_codes_unique_in_each()
        {
            var manager = GetRequiredService<SectionSeasonRoundsManager>();
            var season = await AddSeasonAsync();
            var subSection = await AddSectionAsync(parentId: season.SectionId);

            var round = await AddRoundAsync(season.Id, code: "R1");
            var subRound = await AddRoundAsync(season.Id, subSection.Id, "r1");

            Assert.Equal((season.SectionId, season.SiteId, season.ChannelId, season.Id), (round.SectionId, round.SiteId, round.ChannelId, round.SeasonId));
            Assert.Equal(subSection.Id, subRound.SectionId);
            await Assert.ThrowsAsync<CodeAlreadyExistsErrorException>(() => manager.CreateAsync(season.Id, null, "t", "r1", 1));
            await Assert.ThrowsAsync<CodeAlreadyExistsErrorException>(() => manager.UpdateAsync(round, subSection.Id, "t", "R1", 1));
            await manager.UpdateAsync(round, null, "第2轮", "R2", 2);
            Assert.Equal(("第2轮", "R2", 2), (round.Title, round.Code, round.Sort));
            await Assert.ThrowsAsync<DataNotExistsErrorException>(() => manager.CreateAsync(Guid.NewGuid(), null, "t", "x", 1));
            await Assert.ThrowsAsync<DataNotExistsErrorException>(() => manager.CreateAsync(season.Id, Guid.NewGuid(), "t", "x", 1));
        }

        [Fact]
        public async Task SeasonTeams_take_section_and_tenant_from_the_season()
        {
            var season = await AddSeasonAsync();
            var team = Guid.NewGuid();

            var seasonTeam = await GetRequiredService<SectionSeasonTeamsManager>().CreateAsync(season.Id, team);

            Assert.Equal((season.Id, season.SectionId, season.TenantId, team), (seasonTeam.SeasonId, seasonTeam.SectionId, seasonTeam.TenantId, seasonTeam.TeamId));
            await Assert.ThrowsAsync<ParameterValueErrorException>(() => GetRequiredService<SectionSeasonTeamsManager>().CreateAsync(Guid.Empty, team));
        }

        [Fact]
        public async Task SectionConfigs_take_the_section_owner_and_hold_the_proportion_to_0_100()
        {
            var manager = GetRequiredService<SectionConfigsManager>();
            var section = await AddSectionAsync();
            var company = Guid.NewGuid();

            var config = await manager.CreateAsync(Guid.NewGuid(), section.Id, PlayType.多选, company, "{}", "none");
            await manager.UpdateAsync(config, "{\"a\":1}");
            await manager.UpdateTestResult(config, 150m, "ok");

            Assert.Equal((section.Id, section.TenantId, section.SiteId, section.ChannelId, company), (config.SectionId, config.TenantId, config.SiteId, config.ChannelId, config.CompanyId));
            Assert.Equal(("{\"a\":1}", 100m, "ok"), (config.Config, config.RightTotalProportion, config.TestResult));
            await manager.UpdateTestResult(config, -5m, "low");
            Assert.Equal(0m, config.RightTotalProportion);
            await Assert.ThrowsAsync<DataNotExistsErrorException>(() => manager.CreateAsync(null, Guid.NewGuid(), PlayType.多选, company, "{}", ""));
        }

        [Fact]
        public async Task SectionConfigMulty_takes_the_section_owner_and_updates_its_config()
        {
            var manager = GetRequiredService<SectionConfigMultyManager>();
            var section = await AddSectionAsync();

            var config = await manager.CreateAsync(null, section.Id, PlayType.排序, Guid.NewGuid(), "{}");
            await manager.UpdateAsync(config, "[1]");

            Assert.Equal((section.Id, section.SiteId, section.ChannelId, "[1]"), (config.SectionId, config.SiteId, config.ChannelId, config.Config));
            await Assert.ThrowsAsync<ParameterValueErrorException>(() => manager.CreateAsync(null, Guid.Empty, PlayType.排序, Guid.NewGuid(), "{}"));
        }

        [Fact]
        public async Task ProbabilityStatistics_work_out_each_play_type_percentage()
        {
            var manager = GetRequiredService<SectionProbabilityStatisticsManager>();
            var section = await AddSectionAsync();

            var statistics = await manager.CreateAsync(section.Id, 20, 7, 9, 0, 0, 3, 3);

            Assert.Equal((77.78m, 0m, 100m), (statistics.PlayType1Percentage, statistics.PlayType2Percentage, statistics.PlayType3Percentage));
            Assert.Equal((7, 9, 20, section.SportId), (statistics.PlayType1RightCount, statistics.PlayType1Count, statistics.TotalCount, statistics.SportId));
            await Assert.ThrowsAsync<ParameterValueErrorException>(() => manager.CreateAsync(section.Id, 0, 1, 1, 1, 1, 1, 1));
        }
    }
}
