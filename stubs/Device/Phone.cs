// Stand-in for the phone itself: its switches, its stored data and what it was asked to show.
// The console phone (stubs/Phone) and the tests set these; the Essentials stand-ins read them.
using System.Globalization;
using System.Reflection;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Networking;
using Microsoft.Maui.Storage;

namespace SyroRa.Stubs.Device;

public enum PermissionSetting { Ask, Granted, Denied }

/// <summary>An alert on screen, waiting for the user to pick one of its buttons.</summary>
public sealed class Alert
{
    private readonly TaskCompletionSource<string?> _answer = new(TaskCreationOptions.RunContinuationsAsynchronously);

    public Alert(string title, string message, IReadOnlyList<string> buttons)
    {
        Title = title;
        Message = message;
        Buttons = buttons;
    }

    public string Title { get; }
    public string Message { get; }
    public IReadOnlyList<string> Buttons { get; }
    public Task<string?> Answer => _answer.Task;

    public void Choose(string? button) => _answer.TrySetResult(button);
}

public static class Phone
{
    public static bool GpsOn { get; set; } = true;
    public static bool NetworkLocationOn { get; set; } = true;
    public static PermissionSetting LocationPermission { get; set; } = PermissionSetting.Ask;
    public static Location? LastKnownLocation { get; set; }
    public static string DataDirectory { get; set; } = NewDataDirectory();
    private static int _phones;

    /// <summary>A folder of this phone's own: other processes, and the app of an earlier Reset, may still hold theirs open.</summary>
    private static string NewDataDirectory() => Path.Combine(Path.GetTempPath(), $"syrora-phone-{Environment.ProcessId}-{_phones++}");

    /// <summary>Asked when the app requests the location permission and the user has not decided.</summary>
    public static Func<Task<bool>>? PermissionPrompt { get; set; }

    /// <summary>Alerts waiting for an answer, the newest last.</summary>
    public static List<Alert> Alerts { get; } = new();

    /// <summary>Navigations the maps launcher was asked to start.</summary>
    public static List<(Location Location, MapLaunchOptions Options)> MapLaunches { get; } = new();

    internal static Dictionary<(string Shared, string Key), object?> Stored { get; } = new();

    /// <summary>A phone fresh from the shop: nothing stored, no app data, first launch ahead.</summary>
    public static void Reset()
    {
        Stored.Clear();
        Alerts.Clear();
        MapLaunches.Clear();
        if (Directory.Exists(DataDirectory))
            Directory.Delete(DataDirectory, true);
        DataDirectory = NewDataDirectory();
    }

    public static Task<string?> ShowAlert(string title, string message, params string?[] buttons)
    {
        var alert = new Alert(title, message, buttons.OfType<string>().ToList());
        lock (Alerts)
            Alerts.Add(alert);
        alert.Answer.ContinueWith(_ => { lock (Alerts) Alerts.Remove(alert); });
        return alert.Answer;
    }

    /// <summary>Plugs the phone's services into MAUI's static Essentials APIs (after MauiApp.Build).</summary>
    public static void Install()
    {
        var italian = new CultureInfo("it-IT");
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = italian;
        CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = italian;
        Directory.CreateDirectory(DataDirectory);

        Plug(typeof(Preferences), "SetDefault", new PhonePreferences());
        Plug(typeof(AppInfo), "SetCurrent", new PhoneAppInfo());
        Plug(typeof(VersionTracking), "SetDefault", new PhoneVersionTracking());
        Plug(typeof(DeviceInfo), "SetCurrent", new PhoneDeviceInfo());
        Plug(typeof(FileSystem), "SetCurrent", new PhoneFileSystem());
        Plug(typeof(Connectivity), "SetCurrent", new PhoneConnectivity());
        Plug(typeof(Geolocation), "SetDefault", new PhoneGeolocation());
        Plug(typeof(Geocoding), "SetCurrent", new PhoneGeocoding());
        Plug(typeof(Microsoft.Maui.ApplicationModel.Map), "SetDefault", new PhoneMapLauncher());
    }

    private static void Plug(Type api, string setter, object implementation)
        => api.GetMethod(setter, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)!
              .Invoke(null, new[] { implementation });
}
