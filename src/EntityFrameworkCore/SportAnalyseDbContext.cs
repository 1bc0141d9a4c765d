/*
 * Builds the EF Core model that every repository in this module queries through the scope's
 * instance. OnModelCreating first declares keys for the entities that have no single Id, because
 * EF rejects an entity type without a key when it builds the model. It then gives every entity
 * type in the model a table named as the prefix plus its class name, in the module schema. The
 * renaming loop runs last, so it covers every type present by then, including any type EF reached
 * only through a navigation. As a result, renaming a class renames its table, and a database that
 * already exists is not updated to match.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.SportAnalyse.Order;
using QuaviNia.XTime.SportAnalyse.Sport;
using QuaviNia.XTime.SportAnalyse.VipCard;

namespace QuaviNia.XTime.SportAnalyse.EntityFrameworkCore
{
    /// <summary>
    /// The module's tables: <see cref="SportAnalyseDbProperties.DbTablePrefix"/> and the class name,
    /// in the schema <see cref="SportAnalyseDbProperties.DbSchema"/>. The host registers it with the
    /// connection string named <see cref="SportAnalyseDbProperties.ConnectionStringName"/>.
    /// </summary>
    public class SportAnalyseDbContext : DbContext
    {
        public DbSet<OrderPayments> OrderPayments { get; set; }

        public DbSet<Orders> Orders { get; set; }

        public DbSet<CollectMatches> CollectMatches { get; set; }

        public DbSet<Companies> Companies { get; set; }

        public DbSet<MatchDatas> MatchDatas { get; set; }

        public DbSet<MatchEvents> MatchEvents { get; set; }

        public DbSet<MatchSummaryDataMulty> MatchSummaryDataMulty { get; set; }

        public DbSet<MatchSummaryDatas> MatchSummaryDatas { get; set; }

        public DbSet<Matches> Matches { get; set; }

        public DbSet<Regions> Regions { get; set; }

        public DbSet<SectionConfigMulty> SectionConfigMulty { get; set; }

        public DbSet<SectionConfigs> SectionConfigs { get; set; }

        public DbSet<SectionProbabilityStatistics> SectionProbabilityStatistics { get; set; }

        public DbSet<SectionSeasonRounds> SectionSeasonRounds { get; set; }

        public DbSet<SectionSeasonTeams> SectionSeasonTeams { get; set; }

        public DbSet<SectionSeasons> SectionSeasons { get; set; }

        public DbSet<Sections> Sections { get; set; }

        public DbSet<SourceSiteCompanies> SourceSiteCompanies { get; set; }

        public DbSet<SourceSites> SourceSites { get; set; }

        public DbSet<SportMatchs> SportMatchs { get; set; }

        public DbSet<Sports> Sports { get; set; }

        public DbSet<TeamCities> TeamCities { get; set; }

        public DbSet<TeamHomeInfos> TeamHomeInfos { get; set; }

        public DbSet<TeamHomes> TeamHomes { get; set; }

        public DbSet<TeamInfos> TeamInfos { get; set; }

        public DbSet<Teams> Teams { get; set; }

        public DbSet<UserVipCards> UserVipCards { get; set; }

        public DbSet<UserVipMatches> UserVipMatches { get; set; }

        public DbSet<VipCardGroups> VipCardGroups { get; set; }

        public DbSet<VipCards> VipCards { get; set; }

        /// <summary>
        /// The options come from the host's AddDbContext call, which chooses the provider and
        /// connection string.
        /// </summary>
        public SportAnalyseDbContext(DbContextOptions<SportAnalyseDbContext> options) : base(options)
        {
        }

        protected override void OnModelCreating(ModelBuilder builder)
        {
            base.OnModelCreating(builder);

            // The classes without Id are keyed as their GetKeys() lists.
            builder.Entity<MatchDatas>().HasKey(x => new { x.MatchId, x.CompanyId, x.Type, x.SourceSiteId });
            // The property order in each anonymous type sets the column order of the composite
            // primary key.
            builder.Entity<MatchEvents>().HasKey(x => new { x.MatchId, x.Type });
            builder.Entity<MatchSummaryDatas>().HasKey(x => new { x.MatchId, x.Type });
            builder.Entity<MatchSummaryDataMulty>().HasKey(x => new { x.MatchId, x.Type });
            // Keying on UserId and MatchId lets each user collect a given match only once; a
            // second insert of the same pair fails when it is saved.
            builder.Entity<CollectMatches>().HasKey(x => new { x.UserId, x.MatchId });
            builder.Entity<SectionSeasonTeams>().HasKey(x => new { x.SeasonId, x.TeamId });
            // A one-property anonymous type still sets a single key. It is needed because TeamId
            // is not named Id, so EF's key convention would not find it.
            builder.Entity<TeamInfos>().HasKey(x => new { x.TeamId });
            builder.Entity<TeamHomeInfos>().HasKey(x => new { x.HomeId });

            // GetEntityTypes returns every type in the model, not only those with a DbSet, so each
            // mapped class gets the prefix.
            foreach (var entityType in builder.Model.GetEntityTypes())
            {
                // This overrides the default name taken from the DbSet property. For example,
                // Matches maps to DbTablePrefix followed by "Matches".
                entityType.SetTableName(SportAnalyseDbProperties.DbTablePrefix + entityType.ClrType.Name);
                entityType.SetSchema(SportAnalyseDbProperties.DbSchema);
            }
        }
    }
}
