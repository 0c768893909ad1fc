/*
 * Backs the credits page in the same way as its sibling view model: constructor-injected services
 * are stored in read-only fields and three of them go to BaseViewModel, while the lifecycle
 * overrides simply await the base implementations, so the page behaves as a plain BaseViewModel
 * page.
 */
using SyroRa.Services.DataSyncService;
using SyroRa.Services.NavigationService;
using SyroRa.Services.RepositoryService.UnitOfWorks;
using SyroRa.Services.SettingsService;
using SyroRa.Views.ViewModels.Base;

namespace SyroRa.Views.ViewModels.CreditsAndUseConditions
{
    public class UseConditionsViewModel : BaseViewModel
    {
        #region Services

        private readonly IDataSyncService _dataSyncService;
        /// <summary>
        /// This class's own field is its only reference to the unit of work, since the base
        /// constructor does not receive it.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly INavigationService _navigationService;
        private readonly ISettingsService _settingsService;

        #endregion

        /// <summary>
        /// The base call lists dataSyncService first, while this signature lists navigationService
        /// first.
        /// </summary>
        public UseConditionsViewModel(INavigationService navigationService,
                               ISettingsService settingsService,
                               IDataSyncService dataSyncService,
                               IUnitOfWork unitOfWork) : base(dataSyncService,
                                                              navigationService,
                                                              settingsService)
        {
            #region Services

            _dataSyncService = dataSyncService;
            _unitOfWork = unitOfWork;
            _navigationService = navigationService;
            _settingsService = settingsService;

            #endregion
        }

        #region Event Overrides

        public override async Task OnAppearing()
        {
            await base.OnAppearing();
        }

        /// <summary>
        /// Awaiting the base handler keeps BaseViewModel's disappearing behaviour.
        /// </summary>
        public override async Task OnDisappearing()
        {
            await base.OnDisappearing();
        }

        #endregion
    }
}
