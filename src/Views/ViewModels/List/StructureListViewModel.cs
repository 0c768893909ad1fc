using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using SyroRa.Data.Entities;
using SyroRa.Helpers;
using SyroRa.Resources.AppResources;
using SyroRa.Services.DataSyncService;
using SyroRa.Services.NavigationService;
using SyroRa.Services.RepositoryService.UnitOfWorks;
using SyroRa.Services.SettingsService;
using SyroRa.Services.StoreService;
using SyroRa.Views.ViewModels.Base;
using System.Collections.ObjectModel;
using System.Globalization;

namespace SyroRa.Views.ViewModels.List;

/// <summary>
/// The nearest PS: the synced rows of the local database, filtered by type, ordered as chosen and
/// shared through the store with the map, together with the position they were found for.
/// </summary>
public partial class StructureListViewModel : BaseViewModel
{
    private readonly IDataSyncService _dataSyncService;
    private readonly INavigationService _navigationService;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IProntoSoccorsoStore _store;
    private List<Distance> _synced = new();

    // Bound two-way to CustomFilterControl, CustomOrderByControl and TransportTypeControl.
    [ObservableProperty]
    private string filterValue = AppPreferences.GetLastFilter();
    [ObservableProperty]
    private string orderByValue = Constants.SOLO_PERCORRENZA;
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(TempoAutoIsVisible), nameof(TempoPiediIsVisible))]
    private string transportTypeValue = Constants.TEMPO_AUTO;
    [ObservableProperty]
    private Distance selectedProntoSoccorso;

    public StructureListViewModel(IDataSyncService dataSyncService, INavigationService navigationService,
        ISettingsService settingsService, IUnitOfWork unitOfWork, IProntoSoccorsoStore store) : base(dataSyncService, navigationService, settingsService)
    {
        _dataSyncService = dataSyncService;
        _navigationService = navigationService;
        _unitOfWork = unitOfWork;
        _store = store;
    }

    public ObservableCollection<Distance> ProntoSoccorsoList => _store.Items;
    public bool TempoAutoIsVisible => TransportTypeValue != Constants.TEMPO_PIEDI;
    public bool TempoPiediIsVisible => TransportTypeValue == Constants.TEMPO_PIEDI;

    public override async Task OnAppearing()
    {
        // While a sync runs it reloads the list itself when done.
        if (!IsBusy)
            await RefreshList();
    }

    /// <summary>
    /// Opened with "lat" and "lng" (from the map or a chosen position): the list is synced for
    /// that position.
    /// </summary>
    public override async Task InitializeAttributesAsync(IDictionary<string, object> query)
    {
        if (query.TryGetValue("lat", out var lat) && query.TryGetValue("lng", out var lng))
            await SyncAndShow(Convert.ToString(lat, CultureInfo.InvariantCulture), Convert.ToString(lng, CultureInfo.InvariantCulture));
    }

    [RelayCommand]
    private async Task RefreshMyPositionList()
    {
        await SyncAndShow(null, null);
    }

    [RelayCommand]
    private async Task RefreshList()
    {
        _synced = await _unitOfWork.ProntoSoccorsoRepository.GetAllAsync();
        // First showing: with nothing synced yet (back from the settings) it is synced for the
        // device's position now; else after the start-up sync, which was made for it.
        if (_store.Lat == null && _synced.Count == 0)
        {
            await SyncAndShow(null, null);
            return;
        }
        if (_store.Lat == null)
            await StoreDevicePosition();
        Show();
    }

    [RelayCommand]
    private async Task OpenMap()
    {
        await _navigationService.OpenMapView(_store.Lat, _store.Lng, _navigationService.CurrentPageName, _store.Items);
    }

    partial void OnFilterValueChanged(string value) => ShowChoice(value);
    partial void OnOrderByValueChanged(string value) => ShowChoice(value);
    partial void OnTransportTypeValueChanged(string value) => ShowChoice(value);

    partial void OnSelectedProntoSoccorsoChanged(Distance value)
    {
        // The page clears the selection when it appears again, which opens nothing.
        if (value == null)
            return;
        var onFoot = TransportTypeValue == Constants.TEMPO_PIEDI;
        _navigationService.OpenStructureDetailsView(value.Id,
            (onFoot ? value.TempoArrivoPiedi : value.TempoArrivo) ?? string.Empty,
            onFoot ? Constants.TIPO_PERCORSO_PIEDI : Constants.TIPO_PERCORSO_AUTO);
    }

    /// <summary>
    /// Syncs the PS for a position (null: the device's) and shows them, or tells why there are none.
    /// </summary>
    private async Task SyncAndShow(string lat, string lng)
    {
        IsBusy = true;
        InputTrasparent = true;
        var (isSuccess, _, error) = await _dataSyncService.SyncProntoSoccorsoAsync(lat, lng);
        if (isSuccess && lat == null)
            await StoreDevicePosition();
        else if (isSuccess)
            _store.UpdateCoordinates(lat, lng);
        _synced = await _unitOfWork.ProntoSoccorsoRepository.GetAllAsync();
        IsBusy = false;
        InputTrasparent = false;

        var warning = error?.Status switch
        {
            Constants.GPS_DISABLED_STATUS => AppResources.StructureListView_AvvisoGelocalizzazioneOff,
            Constants.API_ERROR_MAX_LENGTH_EXCEEDED => AppResources.StructureListView_AvvisoNessunRisultatoTrovatoSardegna,
            _ => isSuccess ? null : AppResources.StructureListView_AvvisoNessunRisultatoTrovato
        };
        if (!Show() || warning != null)
            await Alert(warning ?? AppResources.StructureListView_AvvisoNessunRisultatoTrovato);
    }

    /// <summary>A choice of a control; null is the control clearing itself before a repeat.</summary>
    private async void ShowChoice(string value)
    {
        if (value != null && !Show())
            await Alert(AppResources.StructureListView_AvvisoNessunRisultatoTrovato);
    }

    private async Task StoreDevicePosition()
    {
        var location = await Geolocation.Default.GetLastKnownLocationAsync();
        if (location != null)
            _store.UpdateCoordinates(location.Latitude.ToString(CultureInfo.InvariantCulture), location.Longitude.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Filters the synced PS by type (TUTTI: all), orders them by the chosen waiting time and then
    /// the travel time of the chosen transport (SoloPercorrenza: travel time only) and hands them
    /// to the store. Returns whether any is shown.
    /// </summary>
    private bool Show()
    {
        var filter = FilterValue ?? Constants.TIPO_PS_GENERALE;
        var shown = _synced.Where(ps => filter == Constants.TIPO_PS_TUTTI || ps.Tipologia == filter);
        Func<Distance, int> travel = TransportTypeValue == Constants.TEMPO_PIEDI
            ? ps => Minutes(ps.TempoArrivoPiedi)
            : ps => Minutes(ps.TempoArrivo);
        shown = OrderByValue switch
        {
            Constants.ATTESA_BIANCO => shown.OrderBy(ps => Minutes(ps.TempoBianco)).ThenBy(travel),
            Constants.ATTESA_VERDE => shown.OrderBy(ps => Minutes(ps.TempoVerde)).ThenBy(travel),
            _ => shown.OrderBy(travel)
        };
        _store.Items = new ObservableCollection<Distance>(shown);
        OnPropertyChanged(nameof(ProntoSoccorsoList));
        return _store.Items.Count > 0;
    }

    /// <summary>Minutes of a time sent as "35" or "35 min"; a missing time goes last.</summary>
    private static int Minutes(string time)
        => int.TryParse(time?.Replace("min", "").Trim(), out var minutes) ? minutes : int.MaxValue;

    private static Task Alert(string message)
        => Application.Current.MainPage.DisplayAlert(AppResources.StructureListView_Title, message, AppResources.OK);
}
