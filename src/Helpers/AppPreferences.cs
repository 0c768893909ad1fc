/*
 * Persists the last chosen filter in MAUI Preferences under one fixed key. Reading returns
 * "GENERALE" whenever nothing is stored, including after ClearLastFilter removes the entry.
 */
namespace SyroRa.Helpers
{
    public static class AppPreferences
    {
        public const string LastFilterKey = "CustomFilterControl.LastFilter";
        public const string DefaultFilter = "GENERALE";

        public static string GetLastFilter()
            => Microsoft.Maui.Storage.Preferences.Get(LastFilterKey, DefaultFilter);

        public static void SetLastFilter(string value)
            => Microsoft.Maui.Storage.Preferences.Set(LastFilterKey, value);

        public static void ClearLastFilter()
            => Microsoft.Maui.Storage.Preferences.Remove(LastFilterKey);
    }
}
