/*
 * Shared database settings for this module: table name prefix, schema and connection string name.
 */
namespace QuaviNia.XTime.SportAnalyse
{
    public static class SportAnalyseDbProperties
    {
        public static string DbTablePrefix { get; set; } = "SportAnalyse";

        public static string DbSchema { get; set; } = null;

        public const string ConnectionStringName = "SportAnalyse";
    }
}
