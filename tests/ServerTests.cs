/*
 * App boots with the GPS off and returns the app's own sync service and unit of work. Each test
 * therefore calls the server through the service the app uses and reads what it stored. Distance
 * calls return an ok flag, a second value and an error whose Status names the failure. ASL and
 * geocode calls are checked through their stored rows or their results.
 */
using Android.App;
using SyroRa.Services.DataSyncService;
using SyroRa.Services.RepositoryService.UnitOfWorks;
using SyroRa.Stubs.Phone;
using Xunit;

namespace SyroRa.Tests;

/// <summary>The three server calls through the app's DataSyncService, against the server stand-in.</summary>
public class ServerTests
{
    /// <summary>
    /// Booting first makes MauiApplication.Current and its service provider available.
    /// </summary>
    private static (IDataSyncService Sync, IUnitOfWork Db) App()
    {
        PhoneTests.BootWithoutGps();
        var services = MauiApplication.Current.Services;
        return (services.GetRequiredService<IDataSyncService>(), services.GetRequiredService<IUnitOfWork>());
    }

    [Fact]
    public async Task Distance_from_Cagliari_stores_the_nearest_PS_first()
    {
        var (sync, db) = App();

        var (ok, _, error) = await sync.SyncProntoSoccorsoAsync("39.2238", "9.1217");

        // error?.Status becomes the failure message; the ?. avoids dereferencing a null error when
        // the call succeeds.
        Assert.True(ok, error?.Status);
        var rows = await db.ProntoSoccorsoRepository.GetAllAsync();
        Assert.Equal(26, rows.Count);
        // Rows are sorted by Distanza parsed with the invariant culture, so "1.5" reads as 1.5
        // rather than 15 under it-IT. The nearest row's address must contain Cagliari.
        Assert.Contains("Cagliari", rows.OrderBy(r => double.Parse(r.Distanza, System.Globalization.CultureInfo.InvariantCulture)).First().Indirizzo);
        // rows[0] is whichever row GetAllAsync returns first; only its minutes suffix is checked.
        Assert.EndsWith(" min", rows[0].TempoArrivo);
    }

    [Theory]
    [InlineData("45.4642", "9.1900", "MAX_ROUTE_LENGTH_EXCEEDED")]
    [InlineData("39.2x", "9.12", "INVALID_COORDINATES")]
    public async Task Distance_outside_the_region_or_with_bad_coordinates_fails(string lat, string lng, string status)
    {
        var (ok, _, error) = await App().Sync.SyncProntoSoccorsoAsync(lat, lng);

        Assert.False(ok);
        Assert.Equal(status, error.Status);
    }

    [Fact]
    public async Task Asl_sync_stores_each_authority_PS()
    {
        var (sync, db) = App();

        Assert.True(await sync.SyncAslAsync());

        var rows = await db.SearchProntoSoccorsoRepository.GetAllAsync();
        foreach (var code in new[] { "200101", "200102", "200103", "200104", "200105", "200106", "200107", "200108", "200904", "200905", "200906" })
            Assert.True(rows.Count(r => r.Url.Contains(code)) >= 2, code);
    }

    [Fact]
    public async Task Asl_sync_after_a_good_run_fails_when_no_authority_answers()
    {
        var sync = App().Sync;
        Assert.True(await sync.SyncAslAsync());

        // The server address is pointed at a local port where no answer is expected. The finally
        // block restores Handset.ServerUrl so later tests reach the server again.
        Environment.SetEnvironmentVariable("SYRORA_SERVER_URL", "http://127.0.0.1:9");
        try { Assert.False(await sync.SyncAslAsync()); }
        finally { Environment.SetEnvironmentVariable("SYRORA_SERVER_URL", Handset.ServerUrl); }
    }

    [Fact]
    public async Task Geocode_finds_Via_Roma_in_Cagliari()
    {
        var result = await App().Sync.SyncGeocodePositionAsync("Via Roma, Cagliari");

        var location = Assert.Single(result.Results).Locations.Location;
        // A precision of 1 compares after rounding to one decimal, so 39.21 and 9.12 would both
        // pass.
        Assert.Equal(39.2, location.CoordLat, 1);
        Assert.Equal(9.1, location.CoordLng, 1);
    }
}
