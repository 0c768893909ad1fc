using CommunityToolkit.Mvvm.Input;
using SyroRa.Services.DataSyncService;
using SyroRa.Services.NavigationService;
using SyroRa.Services.RepositoryService.UnitOfWorks;
using SyroRa.Services.SettingsService;
using SyroRa.Services.StoreService;
using SyroRa.Views.ViewModels.Base;

namespace SyroRa.Views.ViewModels.List;

public partial class StructureListViewModel : BaseViewModel
{
    private readonly IDataSyncService _dataSyncService;
    private readonly INavigationService _navigationService;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IProntoSoccorsoStore _store;

    public StructureListViewModel(IDataSyncService dataSyncService, INavigationService navigationService,
        ISettingsService settingsService, IUnitOfWork unitOfWork, IProntoSoccorsoStore store) : base(dataSyncService, navigationService, settingsService)
    {
        _dataSyncService = dataSyncService;
        _navigationService = navigationService;
        _unitOfWork = unitOfWork;
        _store = store;
    }

    [RelayCommand]
    private async Task RefreshMyPositionList()
    {
    }

    [RelayCommand]
    private async Task RefreshList()
    {
    }
}
