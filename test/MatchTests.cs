/*
 * xUnit tests for the managers of matches and the rows hung on a match: per-company data, events,
 * summaries, multi-play summaries and a user's saved matches. Each test builds a match chain
 * through base-class helpers (AddSeasonAsync, AddSectionAsync, AddRoundAsync, AddMatchAsync) and
 * checks that site, channel, section, sport or tenant are taken from the parent row rather than
 * passed in. They also check how empty JSON text is stored, which duplicates are refused and which
 * exception a missing or empty id raises. A row is saved with InsertAsync when a later check in
 * the same test must see it.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Site.Exceptions;
using QuaviNia.XTime.SportAnalyse.Enum;
using QuaviNia.XTime.SportAnalyse.Sport;
using QuaviNia.XTime.SportAnalyse.Sport.Manager;
using Volo.Abp.MultiTenancy;
using Xunit;

namespace QuaviNia.XTime.SportAnalyse
{
    public class MatchTests : SportAnalyseTestBase
    {
        /// <summary>
        /// The manager is resolved again on each use of the property, so each call gets whatever
        /// instance the container hands out.
        /// </summary>
        private MatchesManager Manager => GetRequiredService<MatchesManager>();

        [Fact]
        public async Task Matches_take_section_season_site_and_channel_from_the_round()
        {
            var round = await AddRoundAsync();
            var section = await GetRequiredService<ISectionsRepository>().FirstOrDefaultAsync(x => x.Id == round.SectionId);

            // Only the sport, the round and a code are passed; section, season, site and channel
            // must be derived from the round.
            var match = await InsertAsync<IMatchesRepository, Matches>(await CreateMatchAsync(section.SportId, round.Id, "M1"));

            Assert.Equal((section.SportId, section.Id, null, round.SeasonId, round.Id), (match.SportId, match.SectionId, match.SubSectionId, match.SeasonId, match.RoundId));
            // Empty result, play number and extra info are expected to be stored as "[]", "[]" and
            // "{}".
            Assert.Equal((round.SiteId, round.ChannelId, "[]", "[]", "{}"), (match.SiteId, match.ChannelId, match.Result, match.PlayNo, match.MoreInfo));
            // "m1" clashes with the saved "M1", so match codes are compared without case.
            await Assert.ThrowsAsync<CodeAlreadyExistsErrorException>(() => CreateMatchAsync(section.SportId, round.Id, "m1"));
            await Assert.ThrowsAsync<DataNotExistsErrorException>(() => CreateMatchAsync(section.SportId, Guid.NewGuid(), "M2"));
            await Assert.ThrowsAsync<ParameterValueErrorException>(() => CreateMatchAsync(Guid.Empty, round.Id, "M2"));
        }

        [Fact]
        public async Task Matches_in_a_sub_section_round_take_the_parent_section()
        {
            var season = await AddSeasonAsync();
            // The new section is placed under the season's section, which makes it a sub-section.
            var subSection = await AddSectionAsync(parentId: season.SectionId);
            var round = await AddRoundAsync(season.Id, subSection.Id);

            var match = await CreateMatchAsync(subSection.SportId, round.Id, "M1", "[1]", "{\"a\":1}");

            // For a round in a sub-section, SectionId must point at the parent section and
            // SubSectionId at the sub-section itself.
            Assert.Equal((season.SectionId, subSection.Id, "[1]", "{\"a\":1}"), (match.SectionId, match.SubSectionId.Value, match.Result, match.MoreInfo));
        }

        [Fact]
        public async Task Matches_update_their_fields_teams_result_play_number_start_and_status()
        {
            var match = await AddMatchAsync();
            var otherRound = await AddRoundAsync();
            var (home, visiting) = (Guid.NewGuid(), Guid.NewGuid());

            // Moving the match to otherRound must also move its SectionId to that round's section;
            // the upper-cased own code is accepted and the empty last argument is stored as "{}".
            await Manager.UpdateAsync(match, null, match.Code.ToUpper(), 99, 2, 1, 1, 0, 0, 0, 1, 0, 2, 3, "3", "4", true, 1.5m, 1, 5, 6, 0, 1, "95", 3.5m, MatcheStatus.NoStarted, otherRound.Id, "");
            await Manager.UpdateTeamAsync(match, home, visiting);
            // An empty result string is stored as "[]", matching the default seen at creation.
            await Manager.UpdateResultAsync(match, "");
            await Manager.UpdatePlayNoAsync(match, "[7]");
            await Manager.UpdateStartDateAsync(match, 100);

            // The positional values passed above are checked here against the fields they must
            // land in.
            Assert.Equal((otherRound.Id, otherRound.SectionId, 2m, 3, "{}"), (match.RoundId, match.SectionId, match.HomeTeamScore, match.VisitingTeamYellowCard, match.MoreInfo));
            Assert.Equal((home, visiting, "[]", "[7]", 100L), (match.HomeTeamId, match.VisitingTeamId, match.Result, match.PlayNo, match.StartDate));
            // A status outside the defined MatcheStatus values must be refused as a type error.
            await Assert.ThrowsAsync<ParameterTypeErrorException>(() => Manager.UpdateStatusAsync(match, (MatcheStatus)99));
        }

        [Fact]
        public async Task MatchDatas_take_the_match_owner_once_per_company_play_type_and_source_site()
        {
            var manager = GetRequiredService<MatchDatasManager>();
            var match = await AddMatchAsync();
            var (company, sourceSite) = (Guid.NewGuid(), Guid.NewGuid());

            var data = await InsertAsync<IMatchDatasRepository, MatchDatas>(await manager.CreateAsync(match.Id, company, sourceSite, PlayType.单选, "[1.5]"));

            Assert.Equal((match.SiteId, match.ChannelId, match.SectionId, "[1.5]"), (data.SiteId, data.ChannelId, data.SectionId, data.Data));
            // A second row for the same match, company, source site and play type is refused as a
            // code clash.
            await Assert.ThrowsAsync<CodeAlreadyExistsErrorException>(() => manager.CreateAsync(match.Id, company, sourceSite, PlayType.单选, "[2]"));
            // Changing only the play type makes the row distinct, so this one is accepted.
            Assert.Equal(PlayType.多选, (await manager.CreateAsync(match.Id, company, sourceSite, PlayType.多选, "[2]")).Type);
            await Assert.ThrowsAsync<ParameterValueErrorException>(() => manager.CreateAsync(Guid.Empty, company, sourceSite, PlayType.单选, "[2]"));
        }

        [Fact]
        public async Task MatchEvents_take_the_match_tenant_and_update_their_data()
        {
            var manager = GetRequiredService<MatchEventsManager>();
            var match = await AddMatchAsync();

            // The first argument may be any id or null; the tenant must come from the match.
            var matchEvent = await manager.CreateAsync(Guid.NewGuid(), match.Id, MatchEventDataType.DefaultValue, "goal");
            await manager.UpdateAsync(matchEvent, "red card");

            Assert.Equal((match.TenantId, match.Id, "red card"), (matchEvent.TenantId, matchEvent.MatchId, matchEvent.Data));
            // A null first argument is accepted, so the failure here comes from the unknown match
            // id.
            await Assert.ThrowsAsync<DataNotExistsErrorException>(() => manager.CreateAsync(null, Guid.NewGuid(), MatchEventDataType.DefaultValue, "goal"));
        }

        [Fact]
        public async Task MatchSummaryDatas_take_the_match_owner_and_update_their_content()
        {
            var manager = GetRequiredService<MatchSummaryDatasManager>();
            var match = await AddMatchAsync();
            var created = new DateTime(2026, 1, 1);

            var summary = await InsertAsync<IMatchSummaryDatasRepository, MatchSummaryDatas>(await manager.CreateAsync(match.Id, PlayType.单选, "[1]", SummarySource.DefaultValue, 0.8m, 1, created));
            Assert.Equal((match.SiteId, match.ChannelId, created), (summary.SiteId, summary.ChannelId, summary.CreateDate));

            await manager.UpdateAsync(summary, "[2]", SummarySource.DefaultValue, 0.9m, 2);
            Assert.Equal(("[2]", 0.9m, 2), (summary.Data, summary.ConfidenceIndex, summary.Result));
            // The update is expected to move CreateDate past the value given at creation.
            Assert.True(summary.CreateDate > created);
            await Assert.ThrowsAsync<DataNotExistsErrorException>(() => manager.CreateAsync(Guid.NewGuid(), PlayType.单选, "[1]", SummarySource.DefaultValue, 0.8m, 1, created));
        }

        [Fact]
        public async Task MatchSummaryDataMulty_copies_the_match_start_date()
        {
            var manager = GetRequiredService<MatchSummaryDataMultyManager>();
            var match = await AddMatchAsync();

            // The DateTime.Now passed here is not the start date; the start date must be copied
            // from the match.
            var summary = await InsertAsync<IMatchSummaryDataMultyRepository, MatchSummaryDataMulty>(await manager.CreateAsync(match.Id, PlayType.排序, "[1]", SummarySource.DefaultValue, 0.8m, 1, DateTime.Now));
            await manager.UpdateAsync(summary, "[3]", SummarySource.DefaultValue, 0.5m, 0);

            Assert.Equal((match.StartDate, match.SiteId, "[3]", 0.5m), (summary.StartDate, summary.SiteId, summary.Data, summary.ConfidenceIndex));
            await Assert.ThrowsAsync<DataNotExistsErrorException>(() => manager.CreateAsync(Guid.NewGuid(), PlayType.排序, "[1]", SummarySource.DefaultValue, 0.8m, 1, DateTime.Now));
        }

        [Fact]
        public async Task CollectMatches_saves_a_match_once_for_the_user_under_the_current_tenant()
        {
            var manager = GetRequiredService<CollectMatchesManager>();
            var match = await AddMatchAsync();
            var (user, tenant) = (Guid.NewGuid(), Guid.NewGuid());

            CollectMatches collected;
            // The tenant change lasts only for this block; disposing it restores the previous
            // tenant.
            using (GetRequiredService<ICurrentTenant>().Change(tenant))
            {
                // The row is created and saved inside the block so that it takes the changed
                // tenant.
                collected = await InsertAsync<ICollectMatchesRepository, CollectMatches>(await manager.CreateAsync(user, match.Id));
            }

            // The tenant must come from the current tenant while site, channel and sport come from
            // the match.
            Assert.Equal((tenant, match.SiteId, match.ChannelId, match.SportId, user), (collected.TenantId.Value, collected.SiteId, collected.ChannelId, collected.SportId, collected.UserId));
            // A second save by the same user is reported as existing data, not as a code clash.
            await Assert.ThrowsAsync<DataAlreadyExistsErrorException>(() => manager.CreateAsync(user, match.Id));
            await Assert.ThrowsAsync<DataNotExistsErrorException>(() => manager.CreateAsync(user, Guid.NewGuid()));
            // An empty user id is refused with ArgumentException before any lookup of the match.
            await Assert.ThrowsAsync<ArgumentException>(() => manager.CreateAsync(Guid.Empty, match.Id));
        }
    }
}
