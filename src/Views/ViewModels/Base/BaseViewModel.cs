/*
 * Base class for the view models, built on the CommunityToolkit ObservableObject so that property
 * setters raise change notification. The constructor subscribes to the static
 * Connectivity.ConnectivityChanged event to keep IsOffline current. When Shell navigation delivers
 * query parameters, ApplyQueryAttributes passes them to InitializeAttributesAsync and then calls
 * InitializeAsync, but only once per instance. The map coordinates and a few flags are static, so
 * every instance shares them.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Networking;
using SyroRa.Services.DataSyncService;
using SyroRa.Services.NavigationService;
using SyroRa.Services.SettingsService;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SyroRa.Views.ViewModels.Base
{
    public partial class BaseViewModel : ObservableObject, IQueryAttributable
    {
        //serivizi
        private readonly IDataSyncService _dataSyncService;
        private readonly INavigationService _navigationService;
        private readonly ISettingsService _settingsService;

        // Property
        private bool _isOffline;
        private bool _isInitialized;
        private bool _isBusy;
        private bool _isBusyOnDestroyDatabase;
        private bool _mapIsVisible = false;

        /// <summary>
        /// The toolkit generator turns each [ObservableProperty] field into a public notifying
        /// property, so _informationsIsVisible becomes InformationsIsVisible.
        /// </summary>
        [ObservableProperty]
        private bool _informationsIsVisible = false;

        [ObservableProperty]
        private bool _localizationOffImageIsVisible = false;

        [ObservableProperty]
        private bool _inputTrasparent = false;

        [ObservableProperty]
        private int _localizationImageOpacityLevel;

        [ObservableProperty]
        private int _mapOpacityLevel;

        [ObservableProperty]
        private bool _hasResult;


        // Per rendere accessibile la variabile
        public static bool IsBusyOnDestroyDatabaseStatic { get; set; }
        /// <summary>
        /// These static members hold one value for the whole app. Changing them raises no
        /// PropertyChanged.
        /// </summary>
        public static string CurrentDate { get; set; }
        public bool ChangeCurrentDate { get; set; }

        //variabile di stato
        public bool IsOffline { get { return _isOffline; } set { SetProperty(ref _isOffline, value); } }
        public bool IsInitialized { get { return _isInitialized; } set { SetProperty(ref _isInitialized, value); } }
        public bool IsBusy { get { return _isBusy; } set { SetProperty(ref _isBusy, value); } }
        public bool IsBusyOnDestroyDatabase { get { return _isBusyOnDestroyDatabase; } set { SetProperty(ref _isBusyOnDestroyDatabase, value); } }
        public bool MapIsVisible {     get {  return _mapIsVisible; } set { SetProperty(ref _mapIsVisible, value); } }


        #region Coordinate dalla mappa
        /// <summary>
        /// Because the backing fields are static, every instance shares Lati and Longi. SetProperty
        /// notifies only the instance whose setter ran.
        /// </summary>
        private static string _lati;
        private static string _longi;
        public string Lati
        {
            get => _lati;
            set => SetProperty(ref _lati, value);
        }

        public string Longi
        {
            get => _longi;
            set => SetProperty(ref _longi, value);
        }
        #endregion

        public BaseViewModel(IDataSyncService dataSyncService, INavigationService navigationService, ISettingsService settingsService)
        {
            _dataSyncService = dataSyncService;
            _navigationService = navigationService;
            _settingsService= settingsService;


            // Connectivity.NetworkAccess = 4 -> internet
            Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
        }

        // Distruttore per rimuovere l'evento
        ~BaseViewModel()
        {
            Connectivity.ConnectivityChanged -= Connectivity_ConnectivityChanged;
        }
        public virtual Task OnAppearing()
        {
            return Task.FromResult(false);
        }

        public virtual Task OnDisappearing()
        {
            return Task.FromResult(false);
        }

        public virtual void Connectivity_ConnectivityChanged(object? sender, ConnectivityChangedEventArgs e)
        {
            // IsOffline starts false and is set only here, so it reflects the network state after
            // the first change event, not at construction.
            IsOffline = (Connectivity.NetworkAccess != NetworkAccess.Internet);
        }

        public virtual void InitializeAsync()
        {

        }
        public virtual Task InitializeAttributesAsync(IDictionary<string, object> query)
        {
            return Task.CompletedTask;
        }

        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            // The returned task is not awaited, so an override's work after its first await may
            // still be running when InitializeAsync is called.
            InitializeAttributesAsync(query);
            // On a later navigation to the same instance, the attributes are applied again but
            // initialization is not repeated.
            if (!IsInitialized)
            {
                IsInitialized = true;
                InitializeAsync();
            }
        }
    }
}
