/*
 * Shows a fixed list of ASL entries and opens the Pronto Soccorso list for the entry the user
 * taps. OnAppearing fills the list on first load and refreshes it, together with the ASL sync,
 * when more than three minutes have passed since the last request. While it works it hides the
 * list and blocks input, and resuming the app always runs the same refresh. Selecting an entry
 * turns its name into a code through AslNameToCodeConverter and navigates, then clears the
 * selection so that the same entry can be tapped again.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.ApplicationModel;
using SyroRa.Models.AttributesModels;
using SyroRa.Models.Object;
using SyroRa.Services.DataSyncService;
using SyroRa.Services.NavigationService;
using SyroRa.Services.RepositoryService.UnitOfWorks;
using SyroRa.Services.SettingsService;
using SyroRa.Views.Converters;
using SyroRa.Views.ViewModels.Base;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Threading.Tasks;

namespace SyroRa.Views.ViewModels.Search;

public partial class ResearchForAslViewModel : BaseViewModel
{
    #region Variabili e proprietà ViewModels
    private string url;
    private string signature;
    private string signedUrl;
    private readonly IDataSyncService _dataSyncService;
    private readonly IUnitOfWork _unitOfWork;
    private readonly INavigationService _navigationService;
    private readonly ISettingsService _settingsService;
    private ObservableCollection<AslModel> _aslList;
    private AslModel _aslItem;
    private AslNameToCodeConverter aslNameToCodeConverter = new AslNameToCodeConverter();
    private string secretKey = "YOUR_SECRET_KEY";
    private static readonly HttpClient client = new HttpClient();
    /// <summary>
    /// InputTrasparent and ListIsVisible are toggled together with IsBusy to hide the list and
    /// block input while data loads.
    /// </summary>
    [ObservableProperty]
    private bool _inputTrasparent;

    [ObservableProperty]
    private bool _listIsVisible;
    #endregion

    #region Constructor
    public ResearchForAslViewModel(INavigationService navigationService, ISettingsService settingsService, IDataSyncService dataSyncService, IUnitOfWork unitOfWork) : base(dataSyncService, navigationService, settingsService)
    {
        _dataSyncService = dataSyncService;
        _unitOfWork = unitOfWork;
        // Variabili Constructor
        _navigationService = navigationService;
        _settingsService = settingsService;
        // Inizializzazioni
        _unitOfWork = unitOfWork;
        // The collection is created once; SetAllAslListAsync clears and refills this same
        // instance, so bindings keep pointing at it.
        AslList = new ObservableCollection<AslModel>();
    }
    #endregion

    #region Proprietà Pubbliche
    public ObservableCollection<AslModel> AslList
    {
        get => _aslList;
        set => SetProperty(ref _aslList, value);
    }



    public AslModel AslItem
    {
        get => _aslItem;
        set
        {
            // Tapping the item that is still selected skips SetProperty, which would raise no
            // change anyway, but still navigates.
            if (value != null && value == _aslItem)
            {
                ExecuteAslSelection(value);
                return;
            }
            SetProperty(ref _aslItem, value);
            if (value != null)
            {
                ExecuteAslSelection(value);
                // This task is not awaited, so the setter returns at once; about 100 ms later the
                // backing field is cleared and a change is raised, so the list shows no selection.
                MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    await Task.Delay(100);
                    _aslItem = null;
                    OnPropertyChanged();
                });
            }
        }
    }
    private bool _isFirstLoad = true;
    /// <summary>
    /// Starts at construction time and is reset after the first fill and after each RefreshData, as
    /// the reference for the three-minute check.
    /// </summary>
    private DateTime _apiRequestDate = DateTime.Now;
    private DateTime _currentDate = DateTime.Now;
    #endregion

    #region Gestione Base View
    public override async Task OnAppearing()
    {
        await base.OnAppearing();
        ListIsVisible = false;
        InputTrasparent = true;
        IsBusy = true;
        

        // Example: appearing four minutes after the last request gives 4 > 3 and refreshes;
        // exactly three minutes does not.
        _currentDate = DateTime.Now;

        App.AppResumedEvent += OnAppResumed;
        // The first load only fills the list, with no ASL sync; the sync runs only inside
        // RefreshData.
        if (_isFirstLoad == true)
        {
            await SetAllAslListAsync();
            _apiRequestDate = DateTime.Now;
            _isFirstLoad = false;
        }

        if((_currentDate - _apiRequestDate).TotalMinutes > 3)
        {
                await RefreshData();
        }
        
        IsBusy = false;
        InputTrasparent = false;
        ListIsVisible = true;
    }

    public override async Task OnDisappearing()
    {
        await base.OnDisappearing();
        Dispose();
    }
    #endregion

    #region Event Handlers
    // Evento Ripristino App
    private async void OnAppResumed(object sender, EventArgs e)
    {
        // The same busy sequence as in OnAppearing, but the refresh here runs on every resume,
        // regardless of elapsed time.
        ListIsVisible = false;
        InputTrasparent = true;
        IsBusy = true;
        await RefreshData();
        IsBusy = false;
        InputTrasparent = false;
        ListIsVisible = true;
    }

    // Aggiorna dati
    public async Task RefreshData()
    {
        // The list is refilled before the sync, and the timestamp is updated only after both have
        // completed.
        await SetAllAslListAsync();
        await SyncAslAsync();
        _apiRequestDate = DateTime.Now;
    }
    #endregion

    #region Metodi ViewModel
    /// <summary>
    /// The list is always rebuilt with the same eleven names in the same order, and the method
    /// returns the existing AslList instance.
    /// </summary>
    private async Task<ObservableCollection<AslModel>> SetAllAslListAsync()
    {
        AslList.Clear();
        AslList.Add(new AslModel { AslName = "ASL 1 - Sassari" });
        AslList.Add(new AslModel { AslName = "ASL 2 - Gallura" });
        AslList.Add(new AslModel { AslName = "ASL 3 - Nuoro" });
        AslList.Add(new AslModel { AslName = "ASL 4 - Ogliastra" });
        AslList.Add(new AslModel { AslName = "ASL 5 - Oristano" });
        AslList.Add(new AslModel { AslName = "ASL 6 - Medio Campidano" });
        AslList.Add(new AslModel { AslName = "ASL 7 - Sulcis" });
        AslList.Add(new AslModel { AslName = "ASL 8 - Cagliari" });
        AslList.Add(new AslModel { AslName = "ARNAS G. Brotzu" });
        AslList.Add(new AslModel { AslName = "AOU Sassari" });
        AslList.Add(new AslModel { AslName = "AOU Cagliari" });
        return AslList;
    }

    public async Task SyncAslAsync()
    {
        await _dataSyncService.SyncAslAsync();
    }

    public void Dispose()
    {
        App.AppResumedEvent -= OnAppResumed;
    }
    #endregion

    #region Eventhandlers

    private void ExecuteAslSelection(AslModel aslItem)
    {

        // The converter runs with the current culture, and the as-cast gives a null code when its
        // result is not a string; the navigation call below is not awaited.
        var aslCode = aslNameToCodeConverter.Convert(aslItem.AslName, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture) as string;
        _navigationService.OpenProntoSoccorsoListView(aslCode, aslItem.AslName);

    }
    #endregion
}
