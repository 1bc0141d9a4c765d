// Stand-in storage for the maker's Site and Module modules: their channels and module rows, on
// the connection string named "Default".
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Module.Module;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.EntityFrameworkCore
{
    /// <summary>
    /// The channels and module rows.
    /// </summary>
    public class XTimeStubsDbContext : DbContext
    {
        public const string ConnectionStringName = "Default";

        public DbSet<Channels> Channels { get; set; }

        public DbSet<Modules> Modules { get; set; }

        public XTimeStubsDbContext(DbContextOptions<XTimeStubsDbContext> options) : base(options)
        {
        }
    }
}
