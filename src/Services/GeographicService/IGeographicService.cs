/*
 * Location permission checks, each returning the platform PermissionStatus rather than a bool.
 */
namespace SyroRa.Services.GeographicService;

public interface IGeographicService
{
    Task<PermissionStatus> CheckAndRequestLocationPermission();
    Task<PermissionStatus> CheckStatusPermissions();
    Task<PermissionStatus> CheckLocationPermissions();
}
