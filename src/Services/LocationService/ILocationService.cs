/*
 * Answers GPS, network and permission questions as plain booleans, and can request permission.
 */
namespace SyroRa.Services.LocationService;

public interface ILocationService
{
    Task<bool> IsGpsEnabledAsync();
    Task<bool> IsNetworkEnabledAsync();
    Task<bool> HasLocationPermissionAsync();
    Task<bool> RequestLocationPermissionAsync();
}
