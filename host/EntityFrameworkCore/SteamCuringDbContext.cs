/*
 * EF Core context exposing the station, reading and beam-record tables, with soft-deleted stations
 * hidden from queries.
 */
using Zalvotia.Ics.SteamCuring.Clients;
using Zalvotia.Ics.SteamCuring.Records;
using Microsoft.EntityFrameworkCore;

namespace Zalvotia.Ics.SteamCuring.EntityFrameworkCore
{
    public class SteamCuringDbContext(DbContextOptions<SteamCuringDbContext> options) : DbContext(options)
    {
        public DbSet<SteamCuringClient> Clients => Set<SteamCuringClient>();
        public DbSet<SteamCuringRecord> Records => Set<SteamCuringRecord>();
        public DbSet<SteamCuringBeamRecord> BeamRecords => Set<SteamCuringBeamRecord>();

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Applies to every LINQ query on stations, so FindAsync on a deleted id finds nothing
            // and ends in a 404.
            modelBuilder.Entity<SteamCuringClient>().HasQueryFilter(c => !c.IsDeleted);
        }
    }
}
