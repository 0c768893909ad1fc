/*
 * Stores app settings in MAUI Preferences under fixed keys and returns completed tasks, since
 * Preferences works synchronously.
 */
namespace SyroRa.Services.SettingsService;

/// <summary>
/// The app's settings, kept in the phone's Preferences.
/// </summary>
public class SettingsService : ISettingsService
{
    private const string LastBackgroundTimeKey = "Settings_LastBackgroundTime";
    private const string ScreenLockedKey = "Settings_ScreenLocked";

    public void CleanData()
    {
        // Removes every stored preference of the app, not just the keys of this class.
        Preferences.Default.Clear();
    }

    public Task SetLastBackgroundTime(DateTime value)
    {
        Preferences.Default.Set(LastBackgroundTimeKey, value);
        return Task.CompletedTask;
    }

    public Task<DateTime> GetLastBackgroundTime()
    {
        // Gives DateTime.MinValue when the time was never stored.
        return Task.FromResult(Preferences.Default.Get(LastBackgroundTimeKey, DateTime.MinValue));
    }

    public Task SetScreenLocked(bool value)
    {
        Preferences.Default.Set(ScreenLockedKey, value);
        return Task.CompletedTask;
    }
}
