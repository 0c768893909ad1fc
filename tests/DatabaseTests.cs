/*
 * Checks the app's local database through the unit of work, which is resolved from the running
 * app's services. Rows synced at one boot must still be in SyroRa.db and be read back after a new
 * boot, and a PS found by name must be removable by its id.
 */
using Android.App;
using SyroRa.Services.RepositoryService.UnitOfWorks;
using SyroRa.Stubs.Device;
using SyroRa.Stubs.Phone;
using Xunit;

namespace SyroRa.Tests;

/// <summary>The local database through the app's own registrations.</summary>
public class DatabaseTests
{
    private static IUnitOfWork Db => MauiApplication.Current.Services.GetRequiredService<IUnitOfWork>();

    [Fact]
    public async Task Synced_rows_are_in_the_file_and_a_fresh_start_reads_them_back()
    {
        StructureListTests.BootInCagliari();
        var synced = (await Db.ProntoSoccorsoRepository.GetAllAsync()).Count;
        Assert.True(File.Exists(Path.Combine(FileSystem.AppDataDirectory, "SyroRa.db")));

        // With the GPS off, this boot does no sync, so the count compared below must come from the
        // file the first boot wrote.
        Phone.GpsOn = false; // no sync at this start
        Handset.Boot();

        Assert.Equal(synced, (await Db.ProntoSoccorsoRepository.GetAllAsync()).Count);
        Assert.NotEmpty(await Db.SearchProntoSoccorsoRepository.GetAllAsync());
    }

    [Fact]
    public async Task A_PS_is_found_by_name_and_deleted_by_id()
    {
        StructureListTests.BootInCagliari();
        var repository = Db.ProntoSoccorsoRepository;

        var id = await repository.GetItemIdByNameAsync("PS Ospedale Marino Cagliari");
        Assert.Equal("PS Ospedale Marino Cagliari", (await repository.GetById(id)).Nome);

        await repository.DeleteAsync(id);
        // The test expects Save to report exactly one change, the deleted row, before the lookup
        // by id returns null.
        Assert.Equal(1, await Db.Save());
        Assert.Null(await repository.GetById(id));
    }
}
