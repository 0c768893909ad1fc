/*
 * SyncProntoSoccorsoAsync takes coordinates as strings and returns its success flag, result and
 * error together in one tuple.
 */
using SyroRa.Models.Object;

namespace SyroRa.Services.DataSyncService;

public interface IDataSyncService
{
    Task<(bool IsSuccess, DistanceContainer Result, ApiError Error)> SyncProntoSoccorsoAsync(string Lat, string Lng);
    Task<bool> SyncAslAsync();
    Task<GeolocationContainer> SyncGeocodePositionAsync(string addressText);
}
