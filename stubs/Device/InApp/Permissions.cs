// Stand-in for MAUI's Permissions and Platform on the phone: compiled into the app's assembly so
// that it takes the place of MAUI's (which have no device here). Answers from the phone's setting.
using SyroRa.Stubs.Device;

namespace Microsoft.Maui.ApplicationModel;

public static class Permissions
{
    public sealed class LocationWhenInUse { }

    public static Task<PermissionStatus> CheckStatusAsync<T>() => Task.FromResult(Phone.LocationPermission switch
    {
        PermissionSetting.Granted => PermissionStatus.Granted,
        PermissionSetting.Denied => PermissionStatus.Denied,
        _ => PermissionStatus.Unknown,
    });

    /// <summary>The phone asks the user while the permission is undecided, and keeps the answer.</summary>
    public static async Task<PermissionStatus> RequestAsync<T>()
    {
        if (Phone.LocationPermission == PermissionSetting.Ask && Phone.PermissionPrompt is { } ask)
            Phone.LocationPermission = await ask() ? PermissionSetting.Granted : PermissionSetting.Denied;
        return await CheckStatusAsync<T>();
    }

    public static bool ShouldShowRationale<T>() => Phone.LocationPermission == PermissionSetting.Denied;
}

public static class Platform
{
    public static Android.App.Activity? CurrentActivity => Android.App.Activity.Current;
}
