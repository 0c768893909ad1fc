/*
 * Shows one record loaded by the id from the navigation query, hides each colour frame whose three
 * patient values are all null, and can open driving directions to the record's address.
 * InitializeAttributesAsync stores the id. OnAppearing then calls RefreshData, which fetches the
 * record from SearchProntoSoccorsoRepository. Assigning the record through ProntoSoccorsoItems
 * reruns ColorFrameIsVisible, which sets the six observable frame flags. InitializeAttributesAsync
 * must run before OnAppearing; otherwise the fetch uses the default id 0.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices.Sensors;
using SyroRa.Data.Entities;
using SyroRa.Services.DataSyncService;
using SyroRa.Services.NavigationService;
using SyroRa.Services.RepositoryService.UnitOfWorks;
using SyroRa.Services.SettingsService;
using SyroRa.Views.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SyroRa.Views.ViewModels.Details
{
    public partial class SearchStructureDetailsViewModel : BaseViewModel
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IDataSyncService _dataSyncService;
        private readonly INavigationService _navigationService;
        private readonly ISettingsService _settingsService;
        private long _prontoSoccorsoItemId;
        private string _prontoSoccorsoTableName;
        private EntitySearch _prontoSoccorsoItems;
        /// <summary>
        /// Each of the six frame flags starts true, so every frame shows until the first record is
        /// assigned and ColorFrameIsVisible recomputes them.
        /// </summary>
        [ObservableProperty]
        private bool whiteFrameIsVisible = true;
        [ObservableProperty]
        private bool greenFrameIsVisible = true;
        [ObservableProperty]
        private bool redFrameIsVisible = true;
        [ObservableProperty]
        private bool yellowFrameIsVisible = true;
        [ObservableProperty]
        private bool azureFrameIsVisible = true;
        [ObservableProperty]
        private bool orangeFrameIsVisible = true;
        public SearchStructureDetailsViewModel(IDataSyncService dataSyncService,
             INavigationService navigationService, ISettingsService settingsService, IUnitOfWork unitOfWork) : base(dataSyncService, navigationService, settingsService)
        {
            _dataSyncService = dataSyncService;
            _navigationService = navigationService;
            _settingsService = settingsService;
            _unitOfWork = unitOfWork;

        }
        /// <summary>
        /// The setter always reruns ColorFrameIsVisible, even when SetProperty sees the same value
        /// and raises no change, so the six frame flags always follow the record assigned last.
        /// </summary>
        public EntitySearch ProntoSoccorsoItems
        {
            get => _prontoSoccorsoItems;
            set
            {
                SetProperty(ref _prontoSoccorsoItems, value);
                ColorFrameIsVisible();
            }
        }
        public override async Task OnAppearing()
        {
            await base.OnAppearing();
            // The record is reloaded on every appearance, so coming back to the page shows the
            // repository's current data for the stored id.
            await RefreshData();
        }

        public override async Task OnDisappearing()
        {
            await base.OnDisappearing();
        }

        public override async Task InitializeAttributesAsync(IDictionary<string, object> query)
        {
            // The id key is read without first checking that it exists; Convert.ToInt64 accepts a
            // numeric string or a number, so "42" becomes 42.
            _prontoSoccorsoItemId = Convert.ToInt64(query["id"]);
        }
        [RelayCommand]
        private async Task OpenRouteNavigation()
        {
            var address = ProntoSoccorsoItems.Indirizzo;
            if (!string.IsNullOrWhiteSpace(address))
            {
                try
                {
                    // Ottieni le coordinate dall'indirizzo tramite Geocoding API
                    var locations = await Geocoding.GetLocationsAsync(address);
                    // Only the first geocoding match is used; a null or empty result leaves the
                    // map unopened.
                    var location = locations?.FirstOrDefault();
                    if (location != null)
                    {
                        // The maps app is opened at that point, labelled with the address text and
                        // set to driving mode.
                        var options = new MapLaunchOptions { Name = address, NavigationMode = NavigationMode.Driving };
                        await Microsoft.Maui.ApplicationModel.Map.OpenAsync(location, options);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        public async Task RefreshData()
        {
            ProntoSoccorsoItems = await _unitOfWork.SearchProntoSoccorsoRepository.GetById(_prontoSoccorsoItemId);
        }
        public void ColorFrameIsVisible()
        {
            var orangeList = new[] { _prontoSoccorsoItems.PazientiArrivo118Arancione, _prontoSoccorsoItems.PazientiVisitaArancione, _prontoSoccorsoItems.PazientiAttesaArancione };
            var azureList = new[] { _prontoSoccorsoItems.PazientiArrivo118Azzurro, _prontoSoccorsoItems.PazientiVisitaAzzurro, _prontoSoccorsoItems.PazientiAttesaAzzurro };
            var yellowList = new[] { _prontoSoccorsoItems.PazientiArrivo118Giallo, _prontoSoccorsoItems.PazientiVisitaGiallo, _prontoSoccorsoItems.PazientiAttesaGiallo };
            var whiteList = new[] { _prontoSoccorsoItems.PazientiArrivo118Bianco, _prontoSoccorsoItems.PazientiVisitaBianco, _prontoSoccorsoItems.PazientiAttesaBianco };
            var greenList = new[] { _prontoSoccorsoItems.PazientiArrivo118Verde, _prontoSoccorsoItems.PazientiVisitaVerde, _prontoSoccorsoItems.PazientiAttesaVerde };
            var redList = new[] { _prontoSoccorsoItems.PazientiArrivo118Rosso, _prontoSoccorsoItems.PazientiVisitaRosso, _prontoSoccorsoItems.PazientiAttesaRosso };
            // A frame is hidden only when its PazientiArrivo118, PazientiVisita and PazientiAttesa
            // values are all null; for example, {value, null, null} makes All return false, so the
            // flag becomes true and the frame shows.
            YellowFrameIsVisible = !yellowList.All(condition => condition == null);
            AzureFrameIsVisible = !azureList.All(condition => condition == null);
            OrangeFrameIsVisible = !orangeList.All(condition => condition == null);
            WhiteFrameIsVisible = !whiteList.All(condition => condition == null);
            GreenFrameIsVisible = !greenList.All(condition => condition == null);
            RedFrameIsVisible = !redList.All(condition => condition == null);
        }

    }
}
