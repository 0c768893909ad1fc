/*
 * Lets the user search an address on a map page and then pick a position from the pins around it.
 * The search handler asks the view model to geocode the text, shows the first result's address,
 * centres the map on it and loads nearby pins through the view model. It also sets the view
 * model's GoToPsButtonIsVisible flag to show whether the search succeeded. Pin and marker taps go
 * straight to the view model. A separate method geocodes over HTTP with a static client and
 * returns null on any failure.
 */
using Microsoft.Maui.Controls.Maps;
using Microsoft.Maui.Maps;
using SyroRa.Models.AttributesModels;
using SyroRa.Models.Object;
using SyroRa.Resources.AppResources;
using SyroRa.Services.DataSyncService;
using SyroRa.Views.ViewModels.Maps;
using AppResources = SyroRa.Resources.AppResources.AppResources;

namespace SyroRa.Views.ViewPages.Maps;

public partial class ChoosePositionView : ContentPageBase
{
    private readonly IDataSyncService _dataSyncService;
    private ChoosePositionViewModel _model;
    /// <summary>
    /// Static, so one client and its headers are shared by every instance of this page.
    /// </summary>
    private static readonly HttpClient client = new HttpClient();

    public ChoosePositionView(ChoosePositionViewModel model)
    {
        InitializeComponent();

        // The same view model serves as the binding source and as the target of the forwarded
        // events.
        BindingContext = model;
        _model = model;
    }

    private async void LoadData(LocationModel chooseLocation)
    {
        if (_model != null)
            await _model.LoadPinsAsync(chooseLocation);
    }

    // Gestione evento click sulla finestra informazioni del pin
    private async void OnPinClicked(object sender, EventArgs e)
    {
        // The handler expects a Pin as sender; any other sender throws an InvalidCastException.
        var pin = (Pin)sender;

        if (_model != null)
            await _model.OnPinClicked(pin);
    }

    // Gestione evento bottone "Cerca" sulla tastiera
    private async void OnSearchButtonPressed(object sender, EventArgs e)
    {
        var text = AddressSearchBar.Text;
        // Unfocusing the search bar closes the keyboard before any alert or map move.
        AddressSearchBar.Unfocus();

        if (string.IsNullOrWhiteSpace(text))
        {
            await DisplayAlert("Errore", "Inserisci un indirizzo valido.", "OK");
           _model.GoToPsButtonIsVisible = false;
            return;
        }

        try
        {
            var result = await _model.GetGeocodeAsync(text);

            // This is true only when the container and its Results are non-null and hold at least
            // one item.
            if (result?.Results?.Any() == true)
            {
                // If the first result has no address, the user's own text stays in the search bar.
                if (!string.IsNullOrEmpty(result.Results[0].Address))
                {
                    AddressSearchBar.Text = result.Results[0].Address;
                }

                MoveMapToLocation(result);
                
                _model.GoToPsButtonIsVisible = true;
            }
            else
            {
                await DisplayAlert("Errore", "Destinazione non trovata.", "OK");
                _model.GoToPsButtonIsVisible = false;
            }
        }
        catch (Exception ex)
        {
            await DisplayAlert("Error", "Unable to get location: " + ex.Message, "OK");
            _model.GoToPsButtonIsVisible = false;
        }
    }

    private void MoveMapToLocation(GeolocationContainer chooseLocation)
    {
        // FirstOrDefault cannot return null here because the caller has already checked that
        // Results is not empty.
        LocationModel position = chooseLocation.Results.FirstOrDefault().Locations.Location;

        var latitude = position.CoordLat;
        var longitude = position.CoordLng;

        // Muove la mappa per centrarla sulla posizione
        Map.MoveToRegion(MapSpan.FromCenterAndRadius(new Location(latitude, longitude), Distance.FromKilometers(1)));
            
        // Carica i dati
        LoadData(position);
    }

    public async Task<GeolocationContainer> GetGeocodeWoosmapAsync(string addressText)
    {
        GeolocationContainer result = null;
        
        // The address is escaped, so "Via Roma 1" is sent as "Via%20Roma%201", and a null address
        // is sent as empty.
        var uri = new Uri(string.Format("https://api.woosmap.com/localities/geocode?" +
            "private_key=YOUR_WOOSMAP_PRIVATE_KEY&address=" +
            Uri.EscapeDataString(addressText ?? string.Empty), string.Empty));

        try
        {
            // This clears Accept on the shared client, so the change reaches every later request.
            client.DefaultRequestHeaders.Accept.Clear();
            HttpResponseMessage response = await client.GetAsync(uri);

            // A non-success status leaves result null.
            if (response.IsSuccessStatusCode)
            {
                string json = response.Content.ReadAsStringAsync().Result;
                result = Newtonsoft.Json.JsonConvert.DeserializeObject<GeolocationContainer>(json);
            }

            return result;
        }
        catch (HttpRequestException ex)
        {
            Console.WriteLine("Errore nella richiesta HTTP: " + ex.Message);
            return null;
        }
        catch (TaskCanceledException ex)
        {
            Console.WriteLine("Timeout o operazione annullata: " + ex.Message);
            return null;
        }
        catch (Exception ex)
        {
            Console.WriteLine("Eccezione generale: " + ex.Message);
            return null;
        }
    }

    // Gestione evento evento dopo la pressione del pin (pressione sul marker o label)
    private async void Pin_MarkerClicked(object sender, PinClickedEventArgs e)
    {
        var pin = (Pin)sender;

        if (_model != null)
            await _model.OnMarkerClicked(pin);
    }
}
