/*
 * Backs the use-conditions page with a view model that adds no behaviour of its own: it receives
 * four services through its constructor, passes three of them to BaseViewModel, keeps all four in
 * read-only fields, and forwards the appearing and disappearing events to the base class.
 */
using SyroRa.Services.DataSyncService;
using SyroRa.Services.NavigationService;
using SyroRa.Services.RepositoryService.UnitOfWorks;
using SyroRa.Services.SettingsService;
using SyroRa.Views.ViewModels.Base;

namespace SyroRa.Views.ViewModels.CreditsAndUseConditions
{
    public class CreditsViewModel : BaseViewModel
    {
        #region Services

        private readonly IDataSyncService _dataSyncService;
        /// <summary>
        /// The unit of work is the only service not passed to the base constructor.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly INavigationService _navigationService;
        private readonly ISettingsService _settingsService;

        #endregion

        /// <summary>
        /// The base call takes the arguments in a different order than this constructor declares
        /// them.
        /// </summary>
        public CreditsViewModel(INavigationService navigationService,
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

        /// <summary>
        /// Awaiting the base handler keeps BaseViewModel's appearing behaviour.
        /// </summary>
        public override async Task OnAppearing()
        {
            await base.OnAppearing();
        }

        public override async Task OnDisappearing()
        {
            await base.OnDisappearing();
        }

        #endregion
    }
}
