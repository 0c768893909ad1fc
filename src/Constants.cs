/*
 * Holds compile-time constants shared across the app: category strings, pairs of user-facing
 * messages and status codes for location and network failures, service endpoints and credentials,
 * health authority codes with their display names, route keys and labels, and iOS settings links.
 * Because these are const, each value is copied into the code that uses it at compile time, so a
 * change takes effect only in code that is rebuilt.
 */
namespace SyroRa;

public class Constants
{

    public const string SSP_OAUTH_PIN = "Settings_AuthPin";
    public const int VERSION = 4;

    #region SERVICE PARAMS - Part 1 - SERVICE TYPE, TYPE OF PS AND ASL NAME

    //Type of PS struct
    public const string TIPO_PS_GENERALE = "GENERALE";
    public const string TIPO_PS_PEDIATRICO = "PEDIATRICO";
    public const string TIPO_PS_SPECIALISTICO = "SPECIALISTICO";
    /// <summary>
    /// TUTTI is a fourth value alongside the three specific types, so code that switches on these
    /// strings has four cases to handle.
    /// </summary>
    public const string TIPO_PS_TUTTI = "TUTTI";

    /// <summary>
    /// Unlike the constants that follow, this one has no matching message constant.
    /// </summary>
    public const string API_ERROR_MAX_LENGTH_EXCEEDED = "MAX_ROUTE_LENGTH_EXCEEDED";
    /// <summary>
    /// From here the _MESSAGE and _STATUS constants come in pairs, each message followed by the
    /// status code for the same condition.
    /// </summary>
    public const string NO_CONNECTION_MESSAGE = "Nessuna connessione internet";
    public const string NO_CONNECTION_STATUS = "NO_INTERNET";
    public const string INVALID_COORDINATES_MESSAGE = "Coordinate non valide";
    public const string INVALID_COORDINATES_STATUS = "INVALID_COORDINATES";
    public const string GPS_DISABLED_MESSAGE = "GPS non abilitato";
    public const string GPS_DISABLED_STATUS = "GPS_DISABLED";
    public const string PERMISSION_DENIED_MESSAGE = "Permessi di localizzazione non concessi";
    public const string PERMISSION_DENIED_STATUS = "PERMISSION_DENIED";
    /// <summary>
    /// This message and GENERAL_ERROR_MESSAGE end in a colon and a space, unlike the other
    /// messages, so detail can be appended straight after them.
    /// </summary>
    public const string HTTP_REQUEST_ERROR_MESSAGE = "Errore nella richiesta HTTP: ";
    public const string HTTP_REQUEST_ERROR_STATUS = "HTTP_REQUEST_ERROR";
    public const string TIMEOUT_MESSAGE = "Timeout o operazione annullata";
    public const string TIMEOUT_STATUS = "TIMEOUT";
    public const string GENERAL_ERROR_MESSAGE = "Eccezione generale: ";
    public const string GENERAL_ERROR_STATUS = "GENERAL_ERROR";
    /// <summary>
    /// Matches the WOOSMAP name used by the geocode, distance and search URL constants below.
    /// </summary>
    public const string API_TYPE_SERVICE = "WOOSMAP";

    #endregion

    #region SERVICE PARAMS - Part 2 - URL, CLIENT, SECRET KEY

    //REST URL GEOCODE
    public const string REST_URL_SYRORA_GEOCODE = $"https://syrora.example/syrora/app/v3/geocode?";

    //REST URL GEOCODE: https://api.woosmap.com/localities/geocode?
    public const string REST_URL_WOOSMAP_GEOCODE = $"https://api.woosmap.com/localities/geocode?";

    //REST API WOOSMAP
    public const string REST_URL_DISTANCE_WOOSMAP = $"https://syrora.example/syrora/app/v3/distance?";

    //REST URL SEARCH
    public const string REST_URL_SEARCH_WOOSMAP = $"https://syrora.example/syrora/app/v2/search?";

    //REST URL GOOGLE
    public const string REST_URL_DISTANCE_GOOGLE = $"https://syrora.example/syrora/app/v2/distance?";

    //REST URL GOOGLE
    public const string REST_URL_SEARCH_GOOGLE = $"https://syrora.example/syrora/app/v2/search?";

    //REST URL WOOSMAP_TEST
    public const string REST_URL_W3_TEST_DISTANCE = $"http://203.0.113.10:8282/syrora/app/v3/distance?";

    //REST URL SEARCH
    public const string REST_URL_W3_TEST_SEARCH = $"http://203.0.113.10:8282/syrora/app/v2/search?";

    //CLIENT
    public const string CLIENT_PARAM = "client=<CLIENT_ID>";

    //SECRET KEY
    public const string SECRET_KEY = "<SECRET_KEY>";

    //GEOCODE PRIVATE KEY
    public const string GEOCODE_PRIVATE_KEY = $"private_key=<GEOCODE_PRIVATE_KEY>";

    #endregion

    #region SERVICE PARAMS - Part 3 - CODICE ASL

    /// <summary>
    /// Each code has a display name below, declared in the same order and matched by constant name,
    /// e.g. ASL1_SASSARI and ASL1_SASSARI_NAME.
    /// </summary>
    public const string ASL1_SASSARI = $"200101";
    public const string ASL2_GALLURA = $"200102";
    public const string ASL3_NUORO = $"200103";
    public const string ASL4_OGLIASTRA = $"200104";
    public const string ASL5_ORISTANO = $"200105";
    public const string ASL6_MEDIOCAMPIDANO = $"200106";
    public const string ASL7_SULCIS = $"200107";
    public const string ASL8_CAGLIARI = $"200108";
    public const string ARNAS_BROTZU = $"200904";
    public const string AOU_SASSARI = $"200905";
    public const string AOU_CAGLIARI = $"200906";

    //----------------------------------------------
    public const string ASL1_SASSARI_NAME = $"ASL 1 - Sassari";
    /// <summary>
    /// As with the codes, the $ prefix has no interpolation holes, which is what lets these stay
    /// const; a hole with a non-constant value would not compile.
    /// </summary>
    public const string ASL2_GALLURA_NAME = $"ASL 2 - Gallura";
    public const string ASL3_NUORO_NAME = $"ASL 3 - Nuoro";
    public const string ASL4_OGLIASTRA_NAME = $"ASL 4 - Ogliastra";
    public const string ASL5_ORISTANO_NAME = $"ASL 5 - Oristano";
    public const string ASL6_MEDIOCAMPIDANO_NAME = $"ASL 6 - Medio Campidano";
    public const string ASL7_SULCIS_NAME = $"ASL 7 - Sulcis";
    public const string ASL8_CAGLIARI_NAME = $"ASL 8 - Cagliari";
    public const string ARNAS_BROTZU_NAME = $"ARNAS G. Brotzu";
    public const string AOU_SASSARI_NAME = $"AOU Sassari";
    public const string AOU_CAGLIARI_NAME = $"AOU Cagliari";

    #endregion

    #region PERCORSO - MAP

    //PERCORSO PIEDI
    public const string ATTESA_BIANCO = "AttesaBianco";
    /// <summary>
    /// These are identifier-style strings with no spaces, unlike the display labels further down
    /// such as TIPO_PERCORSO_PIEDI.
    /// </summary>
    public const string ATTESA_VERDE = "AttesaVerde";
    public const string SOLO_PERCORRENZA = "SoloPercorrenza";
    public const string TEMPO_PIEDI = "TempoPiedi";

    //PERCORSO AUTO
    public const string TEMPO_AUTO = "TempoAuto";
    public const string TEMPO_BIANCO = "TempoBianco";

    /// <summary>
    /// These labels, with spaces and lower-case unit words, are meant for display in route text.
    /// </summary>
    public const string TIPO_PERCORSO_PIEDI = $"A piedi";
    public const string TIPO_PERCORSO_AUTO = $"Auto";
    public const string STRINGA_ORA = $"ora";
    public const string STRINGA_ORE = $"ore";
    public const string STRINGA_MIN = $"min";

    #endregion

    #region LINK

    // Costanti
    public const string APRI_IMPOSTAZIONI_IOS = "app-settings:com.example.syrora";
    /// <summary>
    /// This is the bare app-settings: scheme with nothing after it, kept beside the fuller link
    /// above as a second option; on iOS this scheme opens the app's own page in the Settings app.
    /// </summary>
    public const string APRI_IMPOSTAZIONI_IOS_ALTERNATIVA = "app-settings:";

    #endregion
}
