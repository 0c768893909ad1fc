/*
 * Stores the last background time and a screen-locked flag, and can wipe data.
 */
namespace SyroRa.Services.SettingsService;

public interface ISettingsService
{
    void CleanData();
    Task SetLastBackgroundTime(DateTime value);
    Task<DateTime> GetLastBackgroundTime();
    Task SetScreenLocked(bool value);
}
