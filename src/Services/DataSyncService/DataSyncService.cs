/*
 * Fetches emergency-room data from a remote server through signed GET requests and stores it
 * through the unit of work in local repositories. Distances are requested for one coordinate pair,
 * taken either from the caller or from the device's last known location. Search results are
 * requested once for each health authority in a fixed list. A geocoding call returns a parsed JSON
 * container without storing it. Each request URL is built through ServerUrl and signed by
 * GetSignature, all requests share one static HttpClient, and a static semaphore lets only one
 * authority sync run at a time.
 */
namespace SyroRa.Services.DataSyncService;

using SyroRa.Data.Entities;
using SyroRa.Models.Object;
using System.Linq;
using System.Xml.Serialization;
using SyroRa.Models.AttributesModels;
using SyroRa.Services.LocationService;
using SyroRa.Services.GeographicService;
using SyroRa.Services.NavigationService;
using SyroRa.Services.RepositoryService.UnitOfWorks;
using SyroRa.Services.SettingsService;
using Constants = SyroRa.Constants;
using System.IO;
using SyroRa.Views.Converters;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Colors = Microsoft.Maui.Graphics.Colors;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

public class DataSyncService : IDataSyncService
{
    /// <summary>
    /// One HttpClient is shared by every instance and every call, so Accept headers cleared by one
    /// method are cleared for all the others too.
    /// </summary>
    private static readonly HttpClient client = new HttpClient();

    /// <summary>
    /// Static with a count of one, so across all instances at most one SyncAslAsync runs at a time;
    /// it is taken without waiting and released in that method's finally block.
    /// </summary>
    private static readonly SemaphoreSlim _syncSemaphore = new SemaphoreSlim(1, 1);


    // Proprieta'
    private bool syncResult;
    /// <summary>
    /// Refilled by SetAllAslListAsync on each authority sync; SyncAslAsync loops over a copy of it
    /// rather than over the field itself.
    /// </summary>
    private List<AslModel> AslList;
    private readonly ISettingsService _settingsService;
    private readonly IUnitOfWork _unitOfWork;
    private readonly INavigationService _navigationService;
    private readonly IGeographicService _geographicService;
    public bool IsAndroid => DeviceInfo.Platform == DevicePlatform.Android;
    public bool IsIOS => DeviceInfo.Platform == DevicePlatform.iOS;
    private readonly AslNameToCodeConverter aslNameToCodeConverter = new();

    private const string WOOSMAP = "WOOSMAP";
    private const string GOOGLE = "GOOGLE";

    /// <summary>
    /// Created here rather than injected; SyncProntoSoccorsoAsync asks it whether GPS is on before
    /// any other step.
    /// </summary>
    public LocationServiceDroid locationServiceDroid = new LocationServiceDroid();

    // Indirizzo del server (schema, host e porta) da SYRORA_SERVER_URL; se non impostato restano
    // gli indirizzi fissi.
    private static string ServerUrl(string url)
    {
        var server = Environment.GetEnvironmentVariable("SYRORA_SERVER_URL");
        // Only the fixed host prefix is replaced, and a trailing slash on the variable is trimmed
        // so the joined URL has a single slash before the path; an unset or empty variable leaves
        // the URL unchanged.
        return string.IsNullOrEmpty(server) ? url : url.Replace("https://syrora.health.example", server.TrimEnd('/'));
    }

    public DataSyncService(
    ISettingsService settingsService,
        IUnitOfWork unitOfWork,
        INavigationService navigationService,
        IGeographicService geographicService)
    {
        //Assegnazioni
        _settingsService = settingsService;
        _unitOfWork = unitOfWork;
        _navigationService = navigationService;
        _geographicService = geographicService;
        AslList = new List<AslModel>();

    }

    /// <summary>
    /// On success the tuple's Result is null and the distances must be read from
    /// ProntoSoccorsoRepository; on failure Error carries a Status such as INVALID_COORDINATES,
    /// GPS_DISABLED, PERMISSION_DENIED, TIMEOUT, HTTP_REQUEST_ERROR or GENERAL_ERROR, or the
    /// server's own XML error.
    /// </summary>
    public async Task<(bool IsSuccess, DistanceContainer? Result, ApiError? Error)> SyncProntoSoccorsoAsync(
      string? Lat, string? Lng)
    {
        bool isGpsEnabled = false;
        
        // The GPS check runs before the coordinates are looked at, but its result only matters
        // when Lat or Lng is missing.
        isGpsEnabled = await locationServiceDroid.IsGpsEnabledAsync();
        
        // Stored distances are removed before any validation, so every early error return below
        // still leaves the table empty.
        await DeleteProntoSoccorsoItemsAsync();


        string latitude, longitude;

        // Caso 1: Lat e Lng forniti direttamente
        if (!string.IsNullOrWhiteSpace(Lat) && !string.IsNullOrWhiteSpace(Lng))
        {
            // Converti virgole in punti per compatibilità con l'API
            var latClean = Lat.Replace(",", ".");
            // Decimal commas are accepted: "39,22" becomes "39.22", parses with the invariant
            // culture to 39.22 and is written back as "39.22", so the query does not depend on the
            // device culture.
            var lngClean = Lng.Replace(",", ".");

            // Valida che le coordinate siano numeri validi
            if (!double.TryParse(latClean, NumberStyles.Float, CultureInfo.InvariantCulture, out var latValue) ||
                !double.TryParse(lngClean, NumberStyles.Float, CultureInfo.InvariantCulture, out var lngValue))
            {
                return (false, null, new ApiError
                {
                    Message = "Coordinate non valide",
                    Status = "INVALID_COORDINATES"
                });
            }

            latitude = latValue.ToString(CultureInfo.InvariantCulture);
            longitude = lngValue.ToString(CultureInfo.InvariantCulture);
        }
        // Caso 2: Lat e Lng NULL - Richiedi GPS
        else
        {
            // Without caller coordinates the device location is required, so a disabled GPS ends
            // the call here.
            if (!isGpsEnabled)
            {
                var gpsError = new ApiError
                {
                    Message = "GPS non abilitato",
                    Status = "GPS_DISABLED"
                };
                return (false, null, gpsError); // ✅ Ritorna subito l'errore GPS
            }

            // Verifica e richiedi permesso
            var status = await _geographicService.CheckStatusPermissions();

            if (status == PermissionStatus.Granted)
            {
                // Ottieni la posizione corrente
                var currentLocation = await Geolocation.Default.GetLastKnownLocationAsync();

               
                // Only the last known fix is used and no new reading is requested, so a device
                // with no cached fix gets GPS_DISABLED even when GPS is on.
                if (currentLocation != null)
                {
                    latitude = currentLocation.Latitude.ToString(CultureInfo.InvariantCulture) ?? throw new InvalidOperationException("Latitude cannot be formatted.");
                    longitude = currentLocation.Longitude.ToString(CultureInfo.InvariantCulture) ?? throw new InvalidOperationException("Longitude cannot be formatted.");
                }
                else
                {
                    return (false, null, new ApiError
                    {
                        Message = "GPS non abilitato",
                        Status = "GPS_DISABLED"
                    }); ;
                }
            }
            else
            {
                return (false, null, new ApiError
                {
                    Message = "Permessi di localizzazione non concessi",
                    Status = "PERMISSION_DENIED"
                });
            }
        }

        // Fase 2: Esegui la chiamata API con i dati raccolti
        var endpoint = ServerUrl("https://syrora.health.example/syrora/app/v3/distance?");
        // The client value is the same on every platform; the order of the parameters matters
        // because the signature is computed over this exact path and query.
        var pathWithParams = endpoint + $"client=android.appclient" + $"&lat={latitude}" + $"&lng={longitude}";
        var sKey = "YOUR_SIGNING_KEY";
        // The signature covers the path and query up to lng and is appended last, outside the text
        // it signs.
        var signature = GetSignature(pathWithParams, sKey);
       
        var restUrl = pathWithParams + $"&signature={signature}";
        var uri = new Uri(string.Format(restUrl, string.Empty));

        try
        {
            await _unitOfWork.ProntoSoccorsoRepository.ClearAsync();
            client.DefaultRequestHeaders.Accept.Clear();
            HttpResponseMessage response = await client.GetAsync(uri);

            if (response.IsSuccessStatusCode)
            {
                var results = response.Content.ReadAsStringAsync().Result;
                
                DistanceContainer? container;
                var serializer = new XmlSerializer(typeof(DistanceContainer));
                using (StringReader textReader = new StringReader(results))
                {
                    // The body is read as XML into DistanceContainer, whose Results are inserted
                    // one by one and then stored with a single Save call.
                    container = (DistanceContainer?)serializer.Deserialize(textReader);
                }

                // salva nel db locale
                foreach (var item in container.Results)
                {
                    await _unitOfWork.ProntoSoccorsoRepository.InsertAsync(item);
                }
                // Salvataggio 
                await _unitOfWork.Save();
                return (true, null, null);
            }

            // Only status codes of 400 and above are parsed as an XML ApiError body; any other
            // non-success code falls through to the generic error below, which carries the status
            // code name.
            if ((int)response.StatusCode >= 400)
            {
                var errorResult = response.Content.ReadAsStringAsync().Result;
                ApiError? error;
                var errorSerializer = new XmlSerializer(typeof(ApiError));
                using (StringReader textReaderError = new StringReader(errorResult))
                {
                    error = (ApiError)errorSerializer.Deserialize(textReaderError);
                }

                return (false, null, error);
            }

            return (false, null, new ApiError
            {
                Message = $"Errore HTTP: {response.StatusCode}",
                Status = response.StatusCode.ToString()
            });
        }
        catch (HttpRequestException httpEx)
        {
            System.Console.WriteLine("Errore nella richiesta HTTP: " + httpEx.Message);
            return (false, null, new ApiError
            {
                Message = $"Errore nella richiesta HTTP: {httpEx.Message}",
                Status = "HTTP_REQUEST_ERROR"
            });
        }
        catch (TaskCanceledException tce)
        {
            // HttpClient reports a timeout as TaskCanceledException, so this case gets its own
            // TIMEOUT status instead of GENERAL_ERROR.
            System.Console.WriteLine("Timeout o operazione annullata" + tce.Message);
            return (false, null, new ApiError
            {
                Message = $"Timeout o operazione annullata",
                Status = "TIMEOUT"
            });
        }
        catch (Exception ex)
        {
            System.Console.WriteLine("Eccezione generale: " + ex.Message);
            return (false, null, new ApiError
            {
                Message = $"Eccezione generale: {ex.Message}",
                Status = "GENERAL_ERROR"
            });
        }
    }

    public async Task<bool> SyncAslAsync()
    {
        // WaitAsync(0) does not wait: if another sync holds the semaphore the call returns false
        // at once, the same value as a run in which no authority answered.
        if (!await _syncSemaphore.WaitAsync(0))
        {
            return false; // Un sync è già in esecuzione
        }

        try
        {
            // syncResult is a field, so it has to be reset for each run.
            syncResult = false;

            // Existing search rows are deleted before new ones are fetched.
            await DeleteAslItemsAsync();
            List<AslModel> aslListCopy = await SetAllAslListAsync();

            // Looping over a new list keeps the loop independent of AslList, which
            // SetAllAslListAsync clears and refills.
            var aslList = new List<AslModel>(aslListCopy);

            await _unitOfWork.SearchProntoSoccorsoRepository.ClearAsync();
            client.DefaultRequestHeaders.Accept.Clear();

            string restUrl = ServerUrl("https://syrora.health.example/syrora/app/v2/search?");

            foreach (var asl in aslList) {

                // Each display name is turned into an authority code by the converter, and that
                // code becomes the asl parameter; each authority gets its own signed request.
                var codeAsl = aslNameToCodeConverter.Convert(asl.AslName, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture) as string;

                var pathWithParams = restUrl + $"client=android.appclient" + $"&asl={codeAsl}";
                var sKey = "YOUR_SIGNING_KEY";
                var signature = GetSignature(pathWithParams, sKey);

                var finalUrl = pathWithParams + $"&signature={signature}";
                var uri = new Uri(finalUrl);

                // The try sits inside the loop, so a failing authority is logged and skipped while
                // the remaining ones are still requested.
                try
                {
                    HttpResponseMessage response = await client.GetAsync(uri);
                    if (response.IsSuccessStatusCode)
                    {
                        var results = await response.Content.ReadAsStringAsync();

                        SearchContainer? container;
                        var serializer = new XmlSerializer(typeof(SearchContainer));
                        using (StringReader textReader = new StringReader(results))
                        {
                            container = (SearchContainer?)serializer.Deserialize(textReader);
                        }

                        // salva nel db locale
                        if (container?.Results != null)
                        {
                            var items = container.Results.ToList();
                            // salva nel db locale
                            foreach (var item in items)
                            {
                                await _unitOfWork.SearchProntoSoccorsoRepository.InsertAsync(item);

                            }
                        }

                        // Reset at the start of each run: it is true if at least one authority
                        // responded successfully.
                        syncResult = true;
                        // Save runs after each successful authority rather than once at the end of
                        // the loop.
                        await _unitOfWork.Save();
                    }

                }
                catch (HttpRequestException httpEx)
                {
                    System.Console.WriteLine("Errore nella richiesta HTTP: " + httpEx.Message);
                }
                catch (TaskCanceledException tce)
                {
                    System.Console.WriteLine("Timeout o operazione annullata" + tce.Message);
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine("Eccezione generale: " + ex.Message);
                }
            }

            // One successful authority out of eleven is enough to return true.
            return syncResult;
        }
        finally
        {
            _syncSemaphore.Release();
        }
    }

    public async Task<GeolocationContainer> SyncGeocodePositionAsync(string addressText)
    {
        GeolocationContainer? result = null;
        var endpoint = ServerUrl("https://syrora.health.example/syrora/app/v3/geocode?");
        var pathWithParams = endpoint + $"client=android.appclient";

        var sKey = "YOUR_SIGNING_KEY";
        // The signature is computed over the path with only the client parameter; signature and
        // address are appended afterwards, so the address is not part of the signed text.
        var signature = GetSignature(pathWithParams, sKey);

        // Commas are removed before escaping: "Via Roma, 10, Cagliari" becomes "Via Roma 10
        // Cagliari", and Uri.EscapeDataString then turns the spaces into %20.
        var addressCleaned = System.Text.RegularExpressions.Regex.Replace(addressText, "[,]+", "");
        var restUrl = pathWithParams + $"&signature={signature}" + $"&address={Uri.EscapeDataString(addressCleaned)}";
        var uri = new Uri(restUrl);

        try{
            client.DefaultRequestHeaders.Accept.Clear();
            HttpResponseMessage response = await client.GetAsync(uri);

            if (response.IsSuccessStatusCode)
            {        
                var responseString = response.Content.ReadAsStringAsync().Result;

                // Unlike the other endpoints the geocode response is JSON, read with Newtonsoft; a
                // non-success status leaves result null.
                result = JsonConvert.DeserializeObject<GeolocationContainer>(responseString);
            }

            // Callers get null both for a non-success status and for any exception caught below.
            return result;
        }
        catch (HttpRequestException httpEx)
        {
            System.Console.WriteLine("Errore nella richiesta HTTP: " + httpEx.Message);
            return null;
        }
        catch (TaskCanceledException tce)
        {
            System.Console.WriteLine("Timeout o operazione annullata" + tce.Message);
            return null;
        }
        catch (Exception ex)
        {
            System.Console.WriteLine("Eccezione generale: " + ex.Message);
            return null;
        }
    }

    public async Task<Location?> GetCachedLocation()
    {
        try
        {
            // Unlike SyncProntoSoccorsoAsync, this path may show a permission prompt through
            // CheckAndRequestLocationPermission.
            var hasPermission = await CheckAndRequestLocationPermission();

            if (hasPermission == PermissionStatus.Granted)
            {
                var location = await Geolocation.Default.GetLastKnownLocationAsync();
                if (location != null)
                    return location;
            }
        }
        catch (FeatureNotSupportedException fnsEx)
        {

        }
        catch (FeatureNotEnabledException fneEx)
        {

        }
        catch (PermissionException pEx)
        {

        }
        catch (Exception ex)
        {

        }

        // Every exception type is caught without action, so null stands for a denied permission, a
        // missing fix, or location that is unsupported or turned off.
        return null;
    }

    public static string GetSignature(string urlString, string key)
    {
        // retrieve the path and query from the request
        var uri = new Uri(urlString);
        // Only the path and query are signed and the scheme and host are dropped, so moving the
        // server through ServerUrl does not change the signature.
        var pathAndQuery = uri.PathAndQuery;

        // Try decode base64 key or treat it as a normal string if decoding fails
        byte[] binarySecretKey;
        try
        {
            // The key is first tried as Base64; a string that is not valid Base64 is used as its
            // UTF-8 bytes instead.
            binarySecretKey = System.Convert.FromBase64String(key);
        }
        catch (FormatException)
        {
            // If secret key is not base64 encoded, use it as UTF-8 binary data
            binarySecretKey = System.Text.Encoding.UTF8.GetBytes(key);
        }

        // initialize the Keyed Hashing Algorithm
        using var hmac = new HMACSHA1(binarySecretKey);

        // compute HMAC of the URI path and query parameters
        var encoding = new UTF8Encoding();
        var encodedPathAndQueryBytes = encoding.GetBytes(pathAndQuery);
        // HMAC-SHA1 yields 20 bytes, which Base64 encodes as 28 characters ending in one '='.
        var hashBytes = hmac.ComputeHash(encodedPathAndQueryBytes);

        // Modifica i caratteri che non sono sicuri per URL
        var hashString = System.Convert.ToBase64String(hashBytes)
            .Replace("+", "-")
            .Replace("/", "_")
            .Replace("=", "%3D");

        // After the replacements '+' and '/' have become '-' and '_', and the single '=' has
        // become "%3D", so the 30-character result can go into a query string as it is.
        return hashString;

    }

    public async Task DeleteProntoSoccorsoItemsAsync()
    {
        // Rows are loaded and then deleted one at a time by Id; this method does not call Save.
        List<Distance> distances = await _unitOfWork.ProntoSoccorsoRepository.GetAllAsync();
        foreach (var item in distances)
        {
            await _unitOfWork.ProntoSoccorsoRepository.DeleteAsync(item.Id);
        }
    }

    public async Task DeleteAslItemsAsync()
    {
        // Search rows are cleared in the same way, each deleted by Id, with no Save here.
        List<EntitySearch> searches = await _unitOfWork.SearchProntoSoccorsoRepository.GetAllAsync();

        foreach (var item in searches)
        {
            await _unitOfWork.SearchProntoSoccorsoRepository.DeleteAsync(item.Id);
        }

    }

    public async Task<PermissionStatus> CheckAndRequestLocationPermission()
    {
        //controllo i permessi
        var status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();

        // A permission that is already granted returns without a prompt.
        if (status == PermissionStatus.Granted)
            return status;

        // On iOS a denied permission is returned as it is, without asking again.
        if (status == PermissionStatus.Denied && DeviceInfo.Platform == DevicePlatform.iOS)
        {
            // On iOS once a permission has been denied it may not be requested again from the application
            return status;
        }

        if (Permissions.ShouldShowRationale<Permissions.LocationWhenInUse>())
        {
        }

        // Request the permission
        status = await Permissions.RequestAsync<Permissions.LocationWhenInUse>();

        // Any other status, including Denied on other platforms, leads to a system prompt whose
        // answer is returned.
        return status;
    }

    //Metodi privati
    private async Task<List<AslModel>> SetAllAslListAsync()
    {
        // The field is cleared first so that repeated calls do not add the eleven names twice.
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

        // Returns the field itself, not a copy; SyncAslAsync makes its own copy.
        return AslList;
    }
}
