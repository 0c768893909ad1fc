/*
 * Backs a map page that shows a single chosen position and sends the user from it to the structure
 * list. LoadPinsAsync replaces Pins with one pin at the given location. OnPinClick takes that pin,
 * writes its coordinates into the shared store as text and then navigates with the current page
 * name. OnPinClicked and OnMarkerClicked navigate directly, the marker only on iOS.
 * GetGeocodeAsync passes address lookups through to the data sync service.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls.Maps;
using SyroRa.Data.Entities;
using SyroRa.Models.AttributesModels;
using SyroRa.Models.Object;
using SyroRa.Resources.AppResources;
using SyroRa.Services.DataSyncService;
using SyroRa.Services.NavigationService;
using SyroRa.Services.RepositoryService.UnitOfWorks;
using SyroRa.Services.SettingsService;
using SyroRa.Services.StoreService;
using SyroRa.Views.ViewModels.Base;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace SyroRa.Views.ViewModels.Maps;
public partial class ChoosePositionViewModel : BaseViewModel
{
    private readonly IDataSyncService _dataSyncService;
    private readonly IUnitOfWork _unitOfWork;
    private readonly INavigationService _navigationService;
    private readonly ISettingsService _settingsService;
    /// <summary>
    /// Shared store whose coordinates MapViewModel reads back through its lat and lng properties.
    /// </summary>
    protected readonly IProntoSoccorsoStore _store;

    [ObservableProperty]
    private bool goToPsButtonIsVisible;

    public bool IsIOS => DeviceInfo.Platform == DevicePlatform.iOS;
    public ObservableCollection<Pin> Pins { get; set; }

    public ChoosePositionViewModel(INavigationService navigationService,
                                   ISettingsService settingsService,
                                   IDataSyncService dataSyncService,
                                   IUnitOfWork unitOfWork,
                                   IProntoSoccorsoStore store
                                    ) : base(dataSyncService, navigationService, settingsService)
    {
        _dataSyncService = dataSyncService;
        _unitOfWork = unitOfWork;
        _navigationService = navigationService;
        _settingsService = settingsService;
        _unitOfWork = unitOfWork;
        _store = store;

        Pins = new ObservableCollection<Pin>();
    }

    public override async Task OnAppearing()
    {
        // OnPinClick and OnPinClicked set IsBusy and never reset it, so returning to the page
        // clears it here.
        IsBusy = false;
        await base.OnAppearing();
    }

    public override async Task OnDisappearing()
    {
        await base.OnDisappearing();
    }

    [RelayCommand]
    public async Task OnPinClick()
    {
        IsBusy = true;
        string fromPage = _navigationService.CurrentPageName;
        // LoadPinsAsync keeps at most one pin, so the first pin is the chosen position.
        var pin = Pins.FirstOrDefault();

        // Runs even without a pin, storing nulls. The values use current-culture formatting, so
        // 41.9 can be stored as "41,9"; MapViewModel's TryParseCoordinate accepts both forms.
        _store.UpdateCoordinates(pin?.Location.Latitude.ToString(), pin?.Location.Longitude.ToString());

        if(pin != null)
        {
            // The page name is read before navigating, so it names the page the click came from.
            await _navigationService.OpenStructureListView(pin.Location.Latitude, pin.Location.Longitude, fromPage);
        }
    }

    [RelayCommand]
    async Task OnSearchButtonPressed()
    {
    }

    public ICommand PinClickedCommand { get; set; }
    public ICommand MarkerClickedCommand { get; set; }

    public async Task LoadPinsAsync(LocationModel chooseLocation)
    {
        // If building the pin throws, for example when chooseLocation is null, the exception is
        // swallowed and Pins stays empty.
        Pins.Clear();
        try
        {
            Pins.Add(new Pin()
            {
                Label = AppResources.LabelGoToPs,
                Type = PinType.Generic,
                Location = new Location(chooseLocation.CoordLat, chooseLocation.CoordLng)
            });
        }
        catch (Exception) { }
    }

    public async Task OnPinClicked(Pin pin)
    {
        IsBusy = true;
        var fromPage = _navigationService.CurrentPageName;
        await _navigationService.OpenStructureListView(pin.Location.Latitude, pin.Location.Longitude, fromPage);
    }

    public async Task OnMarkerClicked(Pin pin)
    {
        // On other platforms a marker tap does nothing; the call also omits the origin page name
        // that the other navigations pass.
        if (IsIOS)
        {
            await _navigationService.OpenStructureListView(pin.Location.Latitude, pin.Location.Longitude);
        }
    }

    public async Task<GeolocationContainer?> GetGeocodeAsync(string address)
    {
        // The result may be null, so callers must check it before use.
        return await _dataSyncService.SyncGeocodePositionAsync(address);
    }
}
