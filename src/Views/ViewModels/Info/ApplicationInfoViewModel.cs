/*
 * Hides the info button while this page is shown and restores it when the page is left. It does
 * this by broadcasting InfoButtonVisibilityMessage on the default WeakReferenceMessenger to
 * whatever recipients are registered for it.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Input;
using SyroRa.Services.DataSyncService;
using SyroRa.Services.NavigationService;
using SyroRa.Services.RepositoryService.UnitOfWorks;
using SyroRa.Services.SettingsService;
using SyroRa.Utils.Messages;
using SyroRa.Views.ViewModels.Base;
using System;
using System.Threading.Tasks;

namespace SyroRa.Views.ViewModels.Info
{
    public class ApplicationInfoViewModel : BaseViewModel
    {
        private readonly IDataSyncService _dataSyncService;
        private readonly IUnitOfWork _unitOfWork;
        private readonly INavigationService _navigationService;
        private readonly ISettingsService _settingsService;

        public ApplicationInfoViewModel(INavigationService navigationService, ISettingsService settingsService,
   IDataSyncService dataSyncService, IUnitOfWork unitOfWork) : base(dataSyncService, navigationService, settingsService)
        {
            _dataSyncService = dataSyncService;
            _unitOfWork = unitOfWork;
            _navigationService = navigationService;
            _settingsService = settingsService;
            _unitOfWork = unitOfWork;
            // Sending false here hides the button as soon as the view model is built, before the
            // first OnAppearing.
            WeakReferenceMessenger.Default.Send(new InfoButtonVisibilityMessage(false));

        }
        public override async Task OnAppearing()
        {
            await base.OnAppearing();
            // Hiding again on each appearance keeps the button hidden when the page is revisited
            // after OnDisappearing has shown it.
            HideInfoButton();
        }
        public override async Task OnDisappearing()
        {
            await base.OnDisappearing();
            // This pairs with the hide in OnAppearing, so the button comes back when the page is
            // left.
            ShowInfoButton();
        }
        public void ShowInfoButton()
        {
            WeakReferenceMessenger.Default.Send(new InfoButtonVisibilityMessage(true));
        }
        public void HideInfoButton()
        {
            WeakReferenceMessenger.Default.Send(new InfoButtonVisibilityMessage(false));
        }

    }
}
