/*
 * Decides at startup which screen to open, based on whether GPS is on, whether location permission
 * is granted and what the location-based sync returns. OnAppearing subscribes to the app-resumed
 * event and runs LoadingPage. LoadingPage checks GPS, requests permission, reads the last known
 * position, syncs Pronto Soccorso data with those coordinates, then syncs ASL data. It then opens
 * either the structure list or the ASL search, with an alert when functionality is limited. If the
 * user chooses to open the location settings, _waitingForLocationSettings is set, so that
 * OnAppResumed re-checks GPS and permission on return and navigates, while OnDisappearing
 * unsubscribes through Dispose.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Storage;
using SyroRa.Models.Object;
using SyroRa.Platforms.Android;
using SyroRa.Services.DataSyncService;
using SyroRa.Services.GeographicService;
using SyroRa.Services.LocationService;
using SyroRa.Services.NavigationService;
using SyroRa.Services.RepositoryService.UnitOfWorks;
using SyroRa.Services.SettingsService;
using SyroRa.Views.ViewModels.Base;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace SyroRa.Views.ViewModels.PreLoad;

public partial class PreLoadViewModel : BaseViewModel
{
    #region Variabili e proprietà ViewModels
    private readonly IDataSyncService _dataSyncService;
    private readonly IUnitOfWork _unitOfWork;
    private readonly INavigationService _navigationService;
    private readonly ISettingsService _settingsService;
    private readonly IGeographicService _geographicService;


    /// <summary>
    /// Coordinates are kept as strings with a dot as decimal separator, or null when no position is
    /// known, and are passed to the Pronto Soccorso sync.
    /// </summary>
    private string _lat;
    private string _lng;
    /// <summary>
    /// Set only when the user picks the settings button, so that only the next resume after leaving
    /// for the settings triggers navigation.
    /// </summary>
    private bool _waitingForLocationSettings;

    /// <summary>
    /// Shared instance used for the GPS-enabled check both in LoadingPage and in OnAppResumed.
    /// </summary>
    public LocationServiceDroid locationServiceDroid = new LocationServiceDroid();

    #endregion

    #region Constructor
    public PreLoadViewModel(IDataSyncService dataSyncService, INavigationService navigationService,
        ISettingsService settingsService, IUnitOfWork unitOfWork, IGeographicService geographicService) : base(dataSyncService, navigationService, settingsService)
    {
        _dataSyncService = dataSyncService;
        _navigationService = navigationService;
        _settingsService = settingsService;
        _unitOfWork = unitOfWork;
        _geographicService = geographicService;
    }
    #endregion

    #region Gestione Base View
    public override async Task OnAppearing()
    {
        // Each subscription made here is removed by Dispose in OnDisappearing, keeping one handler
        // while the page is shown.
        App.AppResumedEvent += OnAppResumed;
        await LoadingPage();
    }

    public override async Task OnDisappearing()
    {
        Dispose();
    }
    #endregion

    #region Event Handlers
    // Evento Ripristino App
    private async void OnAppResumed(object sender, EventArgs e)
    {
        if (_waitingForLocationSettings)
        {
            // Cleared before any await, so a second resume arriving during the checks below finds
            // it false and does not navigate again.
            _waitingForLocationSettings = false;

            // Controlla se ora GPS è attivo e permessi concessi
            if (await locationServiceDroid.IsGpsEnabledAsync())
            {
                // The status is only read here, not requested again, so a permission still denied
                // after returning from settings leads to the ASL search.
                var locationStatus = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();

                if (locationStatus == PermissionStatus.Granted)
                {
                    await _navigationService.OpenStructureListView();
                }
                else
                {
                    await _navigationService.OpenResearchForAslView();
                }
            }
            else
            {
                await _navigationService.OpenResearchForAslView();
            }
        }
    }
    #endregion

    #region Metodi ViewModel
    /// <summary>
    /// Every path ends by returning true, including those where the user goes to the settings and
    /// no navigation happens until OnAppResumed runs.
    /// </summary>
    public async Task<bool> LoadingPage()
    {
        // ✅ 1. CONTROLLA GPS
        if (await locationServiceDroid.IsGpsEnabledAsync())
        {
            // ✅ 2. CONTROLLA E RICHIEDE PERMESSI
            var permissionStatus = await _geographicService.CheckAndRequestLocationPermission();

            if (permissionStatus == PermissionStatus.Granted)
            {
                // ✅ 3. TUTTO OK: GPS + PERMESSI CONCESSI
                var location = await GetCachedLocation();

                // ToString uses the current culture, so on a comma-decimal locale a latitude
                // printed as 40,5 becomes "40.5"; a null location leaves both strings null.
                _lat = location?.Latitude.ToString().Replace(",", ".");
                _lng = location?.Longitude.ToString().Replace(",", ".");

                // The sync's success flag and the error returned by the API are read; its result
                // is not.
                var syncResult = await _dataSyncService.SyncProntoSoccorsoAsync(_lat, _lng);
                bool isSuccess = syncResult.IsSuccess;
                var apiError = syncResult.Error;

                // The ASL sync runs whatever the Pronto Soccorso result was, and it completes
                // before any navigation.
                await _dataSyncService.SyncAslAsync();

                // ✅ CONTROLLA STATUS NELLO STESSO PUNTO
                if (isSuccess && apiError?.Status != "MAX_ROUTE_LENGTH_EXCEEDED")
                {
                    await _navigationService.OpenStructureListView();
                }
                else
                {
                    await App.Current.MainPage.DisplayAlert(
                        "Funzionalità limitate",
                        "Questa funzionalità è disponibile solo all'interno del territorio regionale della Sardegna. Puoi consultare la sezione \"Ricerca per ASL\" per conoscere i tempi di attesa dei Pronto Soccorso dell'area desiderata. L'app funzionerà in modo limitato.\n",
                        "Continua");
                    await _navigationService.OpenResearchForAslView();
                }
            }
            else
            {
                // ❌ PERMESSI NEGATI
                var syncResult = await _dataSyncService.SyncProntoSoccorsoAsync(_lat, _lng);
                bool isSuccess = syncResult.IsSuccess;
                var apiError = syncResult.Error;

                await _dataSyncService.SyncAslAsync();

                if (!isSuccess && apiError?.Status != "MAX_ROUTE_LENGTH_EXCEEDED")
                {
                    bool goToSettings = await App.Current.MainPage.DisplayAlert(
                        "Funzionalità limitate",
                        "Non hai concesso i permessi di localizzazione. L'app funzionerà in modo limitato.\n",
                        "Vai alle Impostazioni",
                        "Continua senza");

                    if (goToSettings)
                    {
                        // Set before opening the settings so that OnAppResumed handles the return;
                        // the page stays where it is until then.
                        _waitingForLocationSettings = true;

                        // A false result only shows an error alert; the flag stays set, so the
                        // next resume still performs the checks.
                        if (!AndroidLocationService.OpenLocationSettings())
                        {
                            await App.Current.MainPage.DisplayAlert("Errore", "Impossibile aprire le impostazioni", "OK");
                        }
                    }
                    else
                    {
                        await _navigationService.OpenResearchForAslView();
                    }
                }
                else
                {
                    await App.Current.MainPage.DisplayAlert(
                        "Funzionalità limitate",
                        "Non ti trovi all'interno della Regione Autonoma della Sardegna. L'app funzionerà in modo limitato.\n",
                        "Continua");
                    await Shell.Current.GoToAsync("//researchForAsl");
                }
            }
        }
        else
        {
            // ✅ GPS DISATTIVATO
            bool goToSettings = await App.Current.MainPage.DisplayAlert(
                "Funzionalità limitate",
                "Il GPS è disattivato. L'app funzionerà in modo limitato.\n",
                "Vai alle Impostazioni",
                "Continua senza");

            if (goToSettings)
            {
                // Same hand-off to OnAppResumed as on the permission branch: no navigation happens
                // here after choosing the settings.
                _waitingForLocationSettings = true;

                if (!AndroidLocationService.OpenLocationSettings())
                {
                    await App.Current.MainPage.DisplayAlert("Errore", "Impossibile aprire le impostazioni", "OK");
                }
            }
            else
            {
                await _navigationService.OpenResearchForAslView();
            }
        }
        return true;
    }

    /// <summary>
    /// Returns the cached last known position only when permission is granted, and requests no
    /// fresh fix. No cached position, denied permission or any exception, each swallowed by its
    /// catch, all end in null.
    /// </summary>
    public async Task<Location> GetCachedLocation()
    {
        try
        {
            if (await _geographicService.CheckLocationPermissions() == PermissionStatus.Granted)
            {
                Location lastLocation = await Geolocation.Default.GetLastKnownLocationAsync();
                if (lastLocation != null)
                {
                    return lastLocation;
                }
            }
        }
        catch (FeatureNotSupportedException)
        {
            // Non supportato sul dispositivo
        }
        catch (FeatureNotEnabledException)
        {
            // Non abilitato sul dispositivo
        }
        catch (PermissionException)
        {
            // Permessi non concessi
        }
        catch (Exception)
        {
            // Posizione non disponibile
        }
        return null;
    }

    /// <summary>
    /// Removing a handler that is not subscribed has no effect on a C# event, so calling this more
    /// than once is harmless.
    /// </summary>
    public void Dispose()
    {
        App.AppResumedEvent -= OnAppResumed;
    }
    #endregion

}
