/*
 * Entity Framework Core context over one SQLite file named SyroRa.db, with three tables each keyed
 * by its Id property. Each new instance starts the native SQLite bundle and then creates the
 * schema if the file is missing, so it can be queried right after construction. Destroy deletes
 * the file, and the next instance creates it again.
 */
using Microsoft.EntityFrameworkCore;
using SyroRa.Data.Entities;

namespace SyroRa.Data.DataBase;

public class DataBaseContext : DbContext
{
    public DbSet<DataBaseInformation>? _DataBaseInformation { get; set; }
    public DbSet<Distance>? _Distance { get; set; }
    public DbSet<EntitySearch>? _Search { get; set; }

    public DataBaseContext()
    {
        // Has to run before EnsureCreated, because that call is the first database access.
        SQLitePCL.Batteries_V2.Init();
        Database.EnsureCreated();
    }

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        var databasePath = string.Empty;

        if (DeviceInfo.Current.Platform == DevicePlatform.Android)
        {
            databasePath = Path.Combine(FileSystem.AppDataDirectory, "SyroRa.db");
        }
        else
        {
            // On platforms other than Android, the path goes up one level from the Documents
            // folder into a sibling Library folder.
            databasePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                                        "..", "Library", "SyroRa.db");
        }

        optionsBuilder.EnableSensitiveDataLogging(true);
        optionsBuilder.UseSqlite($"Filename={databasePath}");

    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<DataBaseInformation>().HasKey("Id");
        modelBuilder.Entity<Distance>().HasKey("Id");
        modelBuilder.Entity<EntitySearch>().HasKey("Id");
    }

    public void Destroy()
        => Database.EnsureDeleted();
}
