// Stand-ins for the phone's services behind MAUI Essentials, over the state in Phone.
using System.Text.Json;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Networking;
using Microsoft.Maui.Storage;

namespace SyroRa.Stubs.Device;

/// <summary>Preferences kept for the phone's session, one store per shared name.</summary>
internal sealed class PhonePreferences : IPreferences
{
    public bool ContainsKey(string key, string? sharedName = null) => Phone.Stored.ContainsKey((sharedName ?? "", key));

    public void Remove(string key, string? sharedName = null) => Phone.Stored.Remove((sharedName ?? "", key));

    public void Clear(string? sharedName = null)
    {
        foreach (var k in Phone.Stored.Keys.Where(k => k.Shared == (sharedName ?? "")).ToList())
            Phone.Stored.Remove(k);
    }

    /// <summary>
    /// Any value is kept in memory under the shared name and key, where MAUI's Preferences writes
    /// only its supported types and throws on others.
    /// </summary>
    public void Set<T>(string key, T value, string? sharedName = null) => Phone.Stored[(sharedName ?? "", key)] = value;

    public T Get<T>(string key, T defaultValue, string? sharedName = null)
        => Phone.Stored.TryGetValue((sharedName ?? "", key), out var v) && v is T t ? t : defaultValue;
}

internal sealed class PhoneAppInfo : IAppInfo
{
    public string PackageName => "com.example.syrora";
    public string Name => "SyroRa";
    public string VersionString => "1.0";
    public Version Version => new(1, 0);
    public string BuildString => "1";
    /// <summary>
    /// Does nothing, where MAUI opens the app's settings page.
    /// </summary>
    public void ShowSettingsUI() { }
    public AppTheme RequestedTheme => AppTheme.Light;
    public AppPackagingModel PackagingModel => AppPackagingModel.Packaged;
    public LayoutDirection RequestedLayoutDirection => LayoutDirection.LeftToRight;
}

/// <summary>Version history kept apart from the app's own preferences, as on Android.</summary>
internal sealed class PhoneVersionTracking : IVersionTracking
{
    private const string Shared = "versiontracking";
    private readonly bool _firstLaunchEver;

    public PhoneVersionTracking()
    {
        _firstLaunchEver = !Phone.Stored.ContainsKey((Shared, "installed"));
        Phone.Stored[(Shared, "installed")] = CurrentVersion;
    }

    /// <summary>
    /// Track does nothing; every first-launch answer is the one worked out at construction, and the
    /// history holds only the current version and build.
    /// </summary>
    public void Track() { }
    public bool IsFirstLaunchEver => _firstLaunchEver;
    public bool IsFirstLaunchForCurrentVersion => _firstLaunchEver;
    public bool IsFirstLaunchForCurrentBuild => _firstLaunchEver;
    public string CurrentVersion => "1.0";
    public string CurrentBuild => "1";
    public string? PreviousVersion => null;
    public string? PreviousBuild => null;
    public string? FirstInstalledVersion => CurrentVersion;
    public string? FirstInstalledBuild => CurrentBuild;
    public IReadOnlyList<string> VersionHistory => new[] { CurrentVersion };
    public IReadOnlyList<string> BuildHistory => new[] { CurrentBuild };
    public bool IsFirstLaunchForVersion(string version) => _firstLaunchEver;
    public bool IsFirstLaunchForBuild(string build) => _firstLaunchEver;
}

internal sealed class PhoneDeviceInfo : IDeviceInfo
{
    public string Model => "Phone stand-in";
    public string Manufacturer => "SyroRa";
    public string Name => "phone";
    public string VersionString => "14";
    public Version Version => new(14, 0);
    public DevicePlatform Platform => DevicePlatform.Android;
    public DeviceIdiom Idiom => DeviceIdiom.Phone;
    public DeviceType DeviceType => DeviceType.Virtual;
}

internal sealed class PhoneFileSystem : IFileSystem
{
    public string CacheDirectory => Directory.CreateDirectory(Path.Combine(Phone.DataDirectory, "cache")).FullName;
    public string AppDataDirectory => Directory.CreateDirectory(Path.Combine(Phone.DataDirectory, "files")).FullName;
    /// <summary>
    /// Opens the name as a path on disk, where MAUI reads it from the app package's assets.
    /// </summary>
    public Task<Stream> OpenAppPackageFileAsync(string filename) => Task.FromResult<Stream>(File.OpenRead(filename));
    public Task<bool> AppPackageFileExistsAsync(string filename) => Task.FromResult(File.Exists(filename));
}

internal sealed class PhoneConnectivity : IConnectivity
{
    public IEnumerable<ConnectionProfile> ConnectionProfiles => new[] { ConnectionProfile.WiFi };
    public NetworkAccess NetworkAccess => NetworkAccess.Internet;
    public event EventHandler<ConnectivityChangedEventArgs>? ConnectivityChanged { add { } remove { } }
}

/// <summary>The last known position, none while the GPS is off.</summary>
internal sealed class PhoneGeolocation : IGeolocation
{
    public Task<Location?> GetLastKnownLocationAsync() => Task.FromResult(Phone.GpsOn ? Phone.LastKnownLocation : null);
    /// <summary>
    /// The request and token are ignored, so this gives the last known position at once.
    /// </summary>
    public Task<Location?> GetLocationAsync(GeolocationRequest request, CancellationToken cancelToken) => GetLastKnownLocationAsync();
    public bool IsListeningForeground => false;
    public bool IsEnabled => Phone.GpsOn;
    public event EventHandler<GeolocationLocationChangedEventArgs>? LocationChanged { add { } remove { } }
    public event EventHandler<GeolocationListeningFailedEventArgs>? ListeningFailed { add { } remove { } }
    public Task<bool> StartListeningForegroundAsync(GeolocationListeningRequest request) => Task.FromResult(false);
    public void StopListeningForeground() { }
}

/// <summary>Finds an address by the Sardinian place it names, from the places file the server stand-in also uses.</summary>
internal sealed class PhoneGeocoding : IGeocoding
{
    private sealed record Place(string Name, string Address, double Lat, double Lng);

    private static readonly Lazy<List<Place>> Places = new(() =>
        JsonSerializer.Deserialize<List<Place>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "places.json")),
            new JsonSerializerOptions { PropertyNameCaseInsensitive = true })!);

    /// <summary>
    /// No placemark is ever found from coordinates here.
    /// </summary>
    public Task<IEnumerable<Placemark>> GetPlacemarksAsync(double latitude, double longitude)
        => Task.FromResult(Enumerable.Empty<Placemark>());

    public Task<IEnumerable<Location>> GetLocationsAsync(string address)
        => Task.FromResult(Places.Value
            .Where(p => address.Contains(p.Name, StringComparison.OrdinalIgnoreCase))
            .OrderByDescending(p => p.Name.Length)
            .Select(p => new Location(p.Lat, p.Lng))
            .Take(1));
}

/// <summary>Records the navigations it is asked to open.</summary>
internal sealed class PhoneMapLauncher : IMap
{
    public Task OpenAsync(double latitude, double longitude, MapLaunchOptions options) => OpenAsync(new Location(latitude, longitude), options);
    public Task OpenAsync(Placemark placemark, MapLaunchOptions options) => OpenAsync(placemark.Location!, options);
    public Task<bool> TryOpenAsync(double latitude, double longitude, MapLaunchOptions options) => Launch(new Location(latitude, longitude), options);
    public Task<bool> TryOpenAsync(Placemark placemark, MapLaunchOptions options) => Launch(placemark.Location!, options);

    private Task OpenAsync(Location location, MapLaunchOptions options) => Launch(location, options);

    private static Task<bool> Launch(Location location, MapLaunchOptions options)
    {
        Phone.MapLaunches.Add((location, options));
        return Task.FromResult(true);
    }
}
