/*
 * Boot resets the Phone, sets the GPS, the location permission and the last known location, then
 * boots the handset, so each test picks one start-up branch through those inputs. The tests check
 * three branches. A position inside the region with permission opens the list after both syncs. A
 * position outside it shows the limited alert, which leads to the ASL search. With the GPS off,
 * the settings are asked for and the start-up rechecks on return.
 */
using Android.App;
using Microsoft.Maui.Devices.Sensors;
using SyroRa.Services.RepositoryService.UnitOfWorks;
using SyroRa.Services.StoreService;
using SyroRa.Stubs.Device;
using SyroRa.Stubs.Phone;
using SyroRa.Views.ViewPages.List;
using SyroRa.Views.ViewPages.Search;
using Xunit;

namespace SyroRa.Tests;

/// <summary>PreLoadViewModel.LoadingPage's branches from the phone's start.</summary>
public class StartupTests
{
    /// <summary>
    /// The defaults are the Cagliari position used by most tests. The Phone settings are assigned
    /// before Handset.Boot so the start-up sees them.
    /// </summary>
    internal static Handset Boot(bool gps, PermissionSetting permission, double lat = 39.2238, double lng = 9.1217)
    {
        Phone.Reset();
        Phone.GpsOn = gps;
        Phone.LocationPermission = permission;
        Phone.LastKnownLocation = new Location(lat, lng);
        return Handset.Boot();
    }

    [Fact]
    public async Task In_Sardinia_with_permission_both_syncs_run_and_the_list_opens()
    {
        var handset = Boot(true, PermissionSetting.Granted);

        Assert.IsType<StructureListView>(handset.CurrentPage);
        var db = MauiApplication.Current.Services.GetRequiredService<IUnitOfWork>();
        // Both tables being non-empty shows that both syncs ran during start-up.
        Assert.NotEmpty(await db.ProntoSoccorsoRepository.GetAllAsync());
        Assert.NotEmpty(await db.SearchProntoSoccorsoRepository.GetAllAsync());
    }

    [Fact]
    public void Outside_the_region_the_limited_alert_leads_to_the_Asl_search()
    {
        var handset = Boot(true, PermissionSetting.Granted, 45.4642, 9.19);

        // The ?. turns a missing alert into a failed comparison instead of a
        // NullReferenceException.
        Assert.Equal("Funzionalità limitate", handset.Alert?.Title);
        handset.Answer("Continua");
        Assert.IsType<ResearchForAslView>(handset.CurrentPage);
    }

    [Fact]
    public void With_GPS_off_settings_are_asked_and_the_return_rechecks()
    {
        var handset = Boot(false, PermissionSetting.Granted);

        handset.Answer("Vai alle Impostazioni");
        // The last activity started must be the location settings screen.
        Assert.Equal(Android.Provider.Settings.ActionLocationSourceSettings, Android.App.Activity.StartedActivities.Last().Action);
        Phone.GpsOn = true;
        // ReturnToApp runs after the GPS is turned on, so the recheck finds it active and opens
        // the list.
        handset.Do(handset.Activity.ReturnToApp);
        Assert.IsType<StructureListView>(handset.CurrentPage);
        var list = MauiApplication.Current.Services.GetRequiredService<IProntoSoccorsoStore>().Items;
        Assert.NotEmpty(list);
        Assert.Equal("PS Ospedale San Michele Cagliari", list[0].Nome);
    }
}
