/*
 * Shows the emergency-department search entries whose Url contains an ASL code taken from the
 * navigation query. InitializeAttributesAsync stores the code and the decoded display name, and
 * OnAppearing then reloads the list through RefreshData while input is blocked and the busy flag
 * is set. Entries are read from the repository and filtered in memory. Selecting an entry opens
 * its details page and clears the selection shortly after, so the same row can be tapped again.
 * The code must be set before RefreshData runs, because an empty or null code makes the lookup
 * throw.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using SyroRa.Data.Entities;
using SyroRa.Resources.AppResources;
using SyroRa.Services.DataSyncService;
using SyroRa.Services.NavigationService;
using SyroRa.Services.RepositoryService.UnitOfWorks;
using SyroRa.Services.SettingsService;
using SyroRa.Views.ViewModels.Base;
using System.Collections.ObjectModel;
using System.Text.Json;

namespace SyroRa.Views.ViewModels.List;
public partial class ProntoSoccorsoListViewModel : BaseViewModel
{
    private readonly IDataSyncService _dataSyncService;
    private readonly IUnitOfWork _unitOfWork;
    private readonly INavigationService _navigationService;
    private readonly ISettingsService _settingsService;

    /// <summary>
    /// Used as a plain substring filter against each entry's Url in GetMonitorsByUrlPart.
    /// </summary>
    private string? _searchProntoSoccorsoAslCode;

    private ObservableCollection<EntitySearch>? _searchProntoSoccorsoList;
    private EntitySearch? _searchProntoSoccorsoItem;

    private string? _searchProntoSoccorsoAslName;
    /// <summary>
    /// Set true only while OnAppearing loads, and reset in its finally block.
    /// </summary>
    [ObservableProperty]
    private bool _inputTrasparent;

    public ProntoSoccorsoListViewModel(INavigationService navigationService,
                                       ISettingsService settingsService,
                                       IDataSyncService dataSyncService,
                                       IUnitOfWork unitOfWork
                                       ) : base(dataSyncService, navigationService, settingsService)
    {
        _navigationService = navigationService;
        _settingsService = settingsService;
        _unitOfWork = unitOfWork;

        SearchProntoSoccorsoList = new ObservableCollection<EntitySearch>();
    }

    public ObservableCollection<EntitySearch>? SearchProntoSoccorsoList
    {
        get => _searchProntoSoccorsoList;
        set => SetProperty(ref _searchProntoSoccorsoList, value);
    }
    public EntitySearch? SearchProntoSoccorsoItem
    {
        get => _searchProntoSoccorsoItem;
        set
        {
            // While the previous selection is still held (during the 100 ms before it is cleared),
            // SetProperty would see no change, so navigation is started here directly.
            if (value != null && _searchProntoSoccorsoItem == value)
            {
                _navigationService.OpenSearchStructureDetailsView(value.Id);
                return;
            }
            SetProperty(ref _searchProntoSoccorsoItem, value);
            // Se il valore non è null, apri la pagina
            if (value != null)
            {
                _navigationService.OpenSearchStructureDetailsView(value.Id);
                // Not awaited: after 100 ms the backing field is cleared and the change raised by
                // hand, which skips this setter and so avoids a second navigation with a null
                // value.
                MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    await Task.Delay(100);
                    _searchProntoSoccorsoItem = null;
                    OnPropertyChanged(nameof(SearchProntoSoccorsoItem));
                });
            }
        }
    }

    public string? SearchProntoSoccorsoAslName
    {
        get => _searchProntoSoccorsoAslName;
        set
        {
            if (_searchProntoSoccorsoAslName != value)
            {
                _searchProntoSoccorsoAslName = value;
                OnPropertyChanged(nameof(SearchProntoSoccorsoAslName));
            }
        }
    }

    public override async Task OnAppearing()
    {
        // The finally block resets both flags even when RefreshData throws, for example on an
        // empty ASL code.
        InputTrasparent = true;
        IsBusy = true;
        try
        {
            await base.OnAppearing();
            await RefreshData();
        }
        finally
        {
            IsBusy = false;
            InputTrasparent = false;
        }
    }

    public override async Task OnDisappearing()
    {
        await base.OnDisappearing();
    }

    public async override Task
        InitializeAttributesAsync(IDictionary<string, object?> query)
    {
        // The indexer requires both keys; a missing key throws. The name is percent-decoded, so
        // "ASL%20Uno" becomes "ASL Uno".
        _searchProntoSoccorsoAslCode = Convert.ToString(query["aslCode"]);
        SearchProntoSoccorsoAslName = Uri.UnescapeDataString(Convert.ToString(query["aslName"]));
    }
    public async Task RefreshData()
    {
        await GetAllProntoSoccorsoListAsync();
    }
    private async Task GetAllProntoSoccorsoListAsync()
    {
        // The old rows are cleared before the await, so the list shows empty while loading.
        SearchProntoSoccorsoList.Clear();
        var aslItems = await GetMonitorsByUrlPart(_searchProntoSoccorsoAslCode);
        foreach (var item in aslItems)
        {
            SearchProntoSoccorsoList.Add(item);
        }
    }
    public async Task<List<EntitySearch>> GetMonitorsByUrlPart(string urlPart)
    {
        // Convert.ToString turns a null query value into an empty string, which is rejected here.
        if (string.IsNullOrEmpty(urlPart))
        {
            throw new ArgumentException(AppResources.ExceptionMessageNullString, nameof(urlPart));
        }
        var monitors = await _unitOfWork.SearchProntoSoccorsoRepository.GetAllAsync();
        // Every entry is loaded and then filtered with an ordinal, case-sensitive substring match,
        // so "12" matches Urls containing "12" or "120".
        return monitors.Where(m => m.Url.Contains(urlPart)).ToList();
    }
}
