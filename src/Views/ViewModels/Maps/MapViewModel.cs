/*
 * Shows emergency departments as map pins filtered by type, and fits the visible region around
 * them and a reference coordinate. Coordinates come from the navigation query, or otherwise from
 * the shared store. On appearing, the pins come from a query-supplied list or the store's items,
 * and a later filter change reloads them from the repository. The last filter is restored from
 * preferences without going through the FilterValue setter, so pins load once. A pin tap finds the
 * record id by the pin label and opens its details page. GoToStructureListView picks stored
 * coordinates, then the device's last known location, then none.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls.Maps;
using Microsoft.Maui.Devices;
using SyroRa.Data.Entities;
using SyroRa.Helpers;
using SyroRa.Models.AttributesModels;
using SyroRa.Models.Object;
using SyroRa.Resources.AppResources;
using SyroRa.Services.DataSyncService;
using SyroRa.Services.GeographicService;
using SyroRa.Services.LocationService;
using SyroRa.Services.NavigationService;
using SyroRa.Services.RepositoryService.UnitOfWorks;
using SyroRa.Services.SettingsService;
using SyroRa.Services.StoreService;
using SyroRa.Views.ViewModels.Base;
using System.Collections.ObjectModel;
using System.Windows.Input;
using MapSpan = Microsoft.Maui.Maps.MapSpan;

namespace SyroRa.Views.ViewModels.Maps;
public partial class MapViewModel : BaseViewModel
{
    private readonly IDataSyncService _dataSyncService;
    private readonly IUnitOfWork _unitOfWork;
    private readonly INavigationService _navigationService;
    private readonly ISettingsService _settingsService;
    private readonly IGeographicService _geographicService;

    /// <summary>
    /// Coordinates from the query; when null, the store's values exposed by lat and lng are used.
    /// </summary>
    public string? _lat;
    public string? _lng;
    public string? _fromPage;
    public readonly IProntoSoccorsoStore _store;
    /// <summary>
    /// Null or Constants.TIPO_PS_TUTTI shows every entry; any other value must equal an entry's
    /// Tipologia exactly.
    /// </summary>
    private string? _filterValue;
    private MapSpan _mapSpan;
    private ObservableCollection<Distance>? _psList;
    [ObservableProperty] private string fromPage;
    /// <summary>
    /// Static, so the message is shared by every instance of this view model.
    /// </summary>
    private static string? _errorMessage;
    [ObservableProperty] string? customMessage;
    [ObservableProperty] bool filterIsVisible;

    public bool IsIOS => DeviceInfo.Platform == DevicePlatform.iOS;
    public ObservableCollection<Pin> Pins { get; set; }
    /// <summary>
    /// Not a copy: it exposes the store's collection, so changes here are seen wherever the store
    /// is used.
    /// </summary>
    public ObservableCollection<Distance> ProntoSoccorsoList => _store.Items;

    public string lat => _store.Lat;
    public string lng => _store.Lng;

    public LocationServiceDroid locationServiceDroid = new LocationServiceDroid();

    public MapViewModel(INavigationService navigationService,
                        ISettingsService settingsService,
                        IDataSyncService dataSyncService,
                        IUnitOfWork unitOfWork,
                        IGeographicService geographicService,
                        IProntoSoccorsoStore store) : base(dataSyncService, navigationService, settingsService)
    {
        _dataSyncService = dataSyncService;
        _unitOfWork = unitOfWork;
        _navigationService = navigationService;
        _settingsService = settingsService;
        _unitOfWork = unitOfWork;
        _geographicService = geographicService;

        Pins = new ObservableCollection<Pin>();
        _store = store;
    }
    public string FilterValue
    {
        get => _filterValue!;
        // Only a real change to a non-null value reloads. The load is not awaited and passes a
        // null list, so entries are read from the repository; errors are caught inside
        // LoadPinsAsync.
        set
        {
            // I pin seguono il filtro scelto sui PS sincronizzati, come la lista
            if (SetProperty(ref _filterValue, value) && value != null)
                _ = LoadPinsAsync(null, _lat ?? lat, _lng ?? lng);
        }
    }

    public override async Task OnAppearing()
    {
        await base.OnAppearing();
        // The field is set and the change raised by hand to skip the setter's reload, because the
        // next line loads the pins itself.
        _filterValue = AppPreferences.GetLastFilter();
        OnPropertyChanged(nameof(FilterValue));
        await LoadPinsAsync(_psList ?? ProntoSoccorsoList, _lat ?? lat, _lng ?? lng);
    }

    public override Task InitializeAttributesAsync(IDictionary<string, object> query)
    {
        // Missing keys give null, and psList is kept only when the value really is an
        // ObservableCollection<Distance>.
        _lat = query.TryGetValue("lat", out var queryLat) ? Convert.ToString(queryLat) : null;
        _lng = query.TryGetValue("lng", out var queryLng) ? Convert.ToString(queryLng) : null;
        _psList = query.TryGetValue("psList", out var queryPsList) ? queryPsList as ObservableCollection<Distance> : null;
        return Task.CompletedTask;
    }

    public MapSpan MapSpan
    {
        get { return _mapSpan; }
        set { _mapSpan = value; OnPropertyChanged(nameof(MapSpan)); }
    }

    public string ErrorMessage
    {
        get => _errorMessage!;
        set => SetProperty(ref _errorMessage, value);
    }

    public ICommand PinClickedCommand { get; set; }
    public ICommand MarkerClickedCommand { get; set; }

    [RelayCommand]
    public async Task GoToStructureListView()
    {
        // The device location is fetched before the stored coordinates are checked, but it is used
        // only when they don't parse.
        var location = await GetCachedLocation();
        if (TryParseCoordinate(lat, out double listLat) && TryParseCoordinate(lng, out double listLng))
        {
            await _navigationService.OpenStructureListView(listLat, listLng);
        }
        else if (location != null)
        {
            await _navigationService.OpenStructureListView(location.Latitude, location.Longitude);
        }
        else
        {
            await _navigationService.OpenStructureListView();
        }
    }

    [RelayCommand]
    public async Task GoToGeolocalizationDeviceSettings()
    {
        await OpenLocationSettings();
    }

    [RelayCommand]
    public async Task OpenFilterMenu()
    {
        // Each call flips the flag, so two calls restore the original state.
        if (FilterIsVisible)
        {
            FilterIsVisible = false;
        }
        else
        {
            FilterIsVisible = true;
        }
    }
    /// <summary>
    /// Rebuilds the pins and computes a bounding box where X is latitude and Y is longitude. The
    /// bounds start at opposite extremes so the first coordinate replaces them.
    /// </summary>
    public async Task LoadPinsAsync(ObservableCollection<Distance>? psList, string lat, string lng)
    {
        try
        {
            Pins.Clear();
            List<Distance> prontoSoccorsoList;
            prontoSoccorsoList = psList != null
                ? psList.ToList()
                : await _unitOfWork.ProntoSoccorsoRepository.GetAllAsync();

            double minX = double.MaxValue, maxX = double.MinValue;
            double minY = double.MaxValue, maxY = double.MinValue;

            // Applies the same type filter as FilterValue; pins are added in list order.
            foreach (var item in prontoSoccorsoList.Where(item => FilterValue is null or Constants.TIPO_PS_TUTTI || item.Tipologia == FilterValue))
            {
                Pins.Add(new Pin
                {
                    Label = item.Nome,
                    Address = item.PresidioOspedaliero,
                    Location = new Location(item.CoordLat, item.CoordLng)
                });

                minX = Math.Min(minX, item.CoordLat);
                maxX = Math.Max(maxX, item.CoordLat);
                minY = Math.Min(minY, item.CoordLng);
                maxY = Math.Max(maxY, item.CoordLng);
            }

            // The reference point is included in the bounds, so it stays visible together with the
            // pins.
            if (TryParseCoordinate(lat, out double boundLat) && TryParseCoordinate(lng, out double boundLng))
            {
                minX = Math.Min(minX, boundLat);
                maxX = Math.Max(maxX, boundLat);
                minY = Math.Min(minY, boundLng);
                maxY = Math.Max(maxY, boundLng);
            }

            // With no pins and no valid reference the bounds keep their starting values, and
            // MapSpan is left unchanged.
            if (minX == double.MaxValue || minY == double.MaxValue) return;

            double centerLat = (minX + maxX) / 2;
            double centerLng = (minY + maxY) / 2;

            double latDelta = maxX - minX;
            double lngDelta = maxY - minY;

            // A floor of 0.01 degrees keeps a single point, or one reference point, from producing
            // a zero-sized span.
            latDelta = Math.Max(latDelta, 0.01);
            lngDelta = Math.Max(lngDelta, 0.01);

            // For pins at latitudes 41.80 and 42.00 and longitudes 12.40 and 12.60, the centre is
            // 41.90, 12.50 and each span is 0.2 × 1.5 = 0.3 degrees.
            MapSpan = new MapSpan(
                new Location(centerLat, centerLng),
                latDelta * 1.5,
                lngDelta * 1.5
            );
        }
        catch (Exception ex)
        {
            // The error is only written to the console; Pins may hold the items added before the
            // failure.
            Console.WriteLine($"Errore: {ex.Message}");
        }
    }
    /// <summary>
    /// Tries invariant culture, then current culture, then invariant again after turning commas
    /// into dots. NumberStyles.Float allows no thousands separator, so "41,9" fails the first
    /// attempt. It parses second under a comma-decimal culture, otherwise third as 41.9.
    /// </summary>
    private static bool TryParseCoordinate(string? value, out double result)
    {
        result = 0;

        if (string.IsNullOrWhiteSpace(value))
            return false;

        if (double.TryParse(value, System.Globalization.NumberStyles.Float,
            System.Globalization.CultureInfo.InvariantCulture, out result))
            return true;

        if (double.TryParse(value, System.Globalization.NumberStyles.Float,
            System.Globalization.CultureInfo.CurrentCulture, out result))
            return true;

        value = value.Replace(',', '.');

        return double.TryParse(value, System.Globalization.NumberStyles.Float,
            System.Globalization.CultureInfo.InvariantCulture, out result);
    }

    public async Task OnPinClicked(Pin pin)
    {
        IsBusy = true;
        string? name = pin.Label;
        // The id is looked up by the pin label, which LoadPinsAsync sets from item.Nome, because
        // the pin stores no id.
        long id = await _unitOfWork.ProntoSoccorsoRepository.GetItemIdByNameAsync(name);
        await _navigationService.OpenStructureDetailsView(id);
    }

    public async Task OnMarkerClicked(Pin pin)
    {
        // Marker taps open details only on iOS; elsewhere OnPinClicked handles navigation.
        if (IsIOS)
        {
            IsBusy = true;
            string? name = pin.Label;
            long id = await _unitOfWork.ProntoSoccorsoRepository.GetItemIdByNameAsync(name);
            await _navigationService.OpenStructureDetailsView(id);
        }
    }

    public async Task<ObservableCollection<Distance>>
        GetAllProntoSoccorsoItems()
    {
        List<Distance> prontoSoccorsoList = await _unitOfWork.ProntoSoccorsoRepository.GetAllAsync();
        // BeginInvokeOnMainThread does not wait, so the collection returned below can still hold
        // the previous items when the method returns.
        MainThread.BeginInvokeOnMainThread(() =>
        {
            ProntoSoccorsoList.Clear();
            foreach (var item in prontoSoccorsoList)
            {
                ProntoSoccorsoList.Add(item);
            }
        });
        return ProntoSoccorsoList;
    }

    /// <summary>
    /// Returns the cached last known position only; it is null without granted permission, with no
    /// cached fix or on any exception.
    /// </summary>
    public async Task<Location?>
        GetCachedLocation()
    {
        try
        {
            var deviceStatus = await _geographicService.CheckLocationPermissions();
            if (deviceStatus == PermissionStatus.Granted)
            {
                var userLocation = await Geolocation.Default.GetLastKnownLocationAsync();
                if (userLocation is not null)
                {
                    return userLocation;
                }
            }
        }
        catch (Microsoft.Maui.ApplicationModel.FeatureNotSupportedException) { }
        catch (Microsoft.Maui.ApplicationModel.FeatureNotEnabledException) { }
        catch (Microsoft.Maui.ApplicationModel.PermissionException) { }
        catch (Exception) { }
        return null;
    }

    private async Task OpenLocationSettings()
    {
        // The Android helper reports whether settings could be opened; a false result shows an
        // error alert instead.
        if (!SyroRa.Platforms.Android.AndroidLocationService.OpenLocationSettings())
        {
            await Application.Current.MainPage.DisplayAlert(
                AppResources.Stringa_Errore,
                AppResources.ImpossibleToOpenSettings,
                AppResources.OK);
        }
    }
}
