/*
 * Holds one app-wide URL string in a static property with no synchronization.
 */
namespace SyroRa.Helpers
{
    public static class LaunchData
    {
        public static string PendingUrl { get; set; }
    }
}
