/*
 * Reports on Android whether the GPS and network location providers are switched on and whether
 * when-in-use location permission is granted, and can request that permission. The constructor
 * fetches the system LocationManager once, and both provider checks read that field and return
 * false while it is null. Each public method catches exceptions and returns false instead of
 * throwing.
 */
using Android.App;
using Android.Content;
using Android.Locations;
using Location = Android.Locations.Location;

namespace SyroRa.Services.LocationService
{
    public class LocationServiceDroid : ILocationService
    {
        private LocationManager _locationManager;
        public LocationServiceDroid()
        {
            InitializeLocationManager();
        }

        private void InitializeLocationManager()
        {
            try
            {
                var context = Android.App.Application.Context;
                // The as cast yields null for a non-LocationManager result, and the empty catch
                // also leaves the field null, so both cases later read as providers disabled.
                _locationManager = context.GetSystemService(Context.LocationService) as LocationManager;
            }
            catch (Exception)
            {
            }
        }

        public async Task<bool> IsGpsEnabledAsync()
        {
            try
            {
                if (_locationManager == null)
                    return false;

                // Task.FromResult wraps the synchronous provider check so it fits the async
                // interface.
                return await Task.FromResult(_locationManager.IsProviderEnabled(LocationManager.GpsProvider));
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<bool> IsNetworkEnabledAsync()
        {
            try
            {
                if (_locationManager == null)
                    return false;

                return await Task.FromResult(_locationManager.IsProviderEnabled(LocationManager.NetworkProvider));
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<bool> HasLocationPermissionAsync()
        {
            try
            {
                var status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();
                return status == PermissionStatus.Granted;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<bool> RequestLocationPermissionAsync()
        {
            try
            {
                var status = await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
                // Any status other than Granted maps to false.
                return status == PermissionStatus.Granted;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
