using SyroRa.Data.Entities;
using SyroRa.Services.SettingsService;
using System.Collections.ObjectModel;
using System.Text;

namespace SyroRa.Services.NavigationService;

/// <summary>
/// Provides navigation services within the application.
/// </summary>
public class NavigationService : INavigationService
{
    private ISettingsService _settingsService;

    // Nome della rotta per la lista delle strutture
    private const string StructureListRoute = "structureList";
    // Nome della rotta per il map view
    private const string MapViewRoute = "mapView";
    // Nome della rotta per la ricerca asl
    private const string ResearchForAslRoute = "researchForAsl";

    public string CurrentPageName
    {
        // Falls back to "Unknown" when no page is shown, so callers comparing page type names
        // never receive null.
        get { return Shell.Current.CurrentPage?.GetType().Name ?? "Unknown"; }
    }

    public Page CurrentPage
    {
        get { return Shell.Current.CurrentPage; }
    }

    public string CurrentRoute
    {
        // Shell location as a URI string, for example "//structureList"; absolute routes start
        // with a double slash.
        get { return Shell.Current.CurrentState.Location.ToString(); }
    }

    public NavigationService(ISettingsService settingsService)
    {
        _settingsService = settingsService;
    }

    #region Generic

    /// <summary
    /// Naviga verso una rotta specifica con parametri opzionali.
    /// <param name="route">La rotta verso cui navigare.</param>
    /// <param name="routeParameters">I parametri da passare attraverso la rotta.</param>
    /// <param name="animation">Indica se deve essere utilizzata l'animazione durante la navigazione.</param>
    /// <returns>Un task che rappresenta l'operazione dia vigazione.</returns>
    /// </summary>
    private Task NavigateToAsync(string route, IDictionary<string, string>? routeParameters = null, bool animation = false)
    {
        // Builds "route?key=value&key=value"; only values are URI-escaped, so keys must already be
        // query-safe.
        var navigationBuilder = new StringBuilder(route);

        if (routeParameters != null)
        {
            // The '?' is appended even for an empty dictionary, giving "route?" with nothing after
            // it.
            navigationBuilder.Append('?');
            foreach (var parameter in routeParameters)
            {
                navigationBuilder.Append($"{parameter.Key}={Uri.EscapeDataString(parameter.Value)}&");
            }
            // Drops the trailing '&' left by the loop; with an empty dictionary this removes the
            // '?' instead, so the route stays intact.
            navigationBuilder.Remove(navigationBuilder.Length - 1, 1);
        }

        // Relative route pushed onto the current stack; animation is off unless a caller asks for
        // it.
        return Shell.Current.GoToAsync(navigationBuilder.ToString(), animation);
    }

    /// <summary
    /// Torna indietro nella stack di navigazione.
    /// <param name="animated">Indica se deve essere utilizzata l'animazione durante la navigazione.</param>
    /// <returns>Un task che rappresenta l'operazione dia vigazione.</returns>
    /// </summary>
    public async Task NavigateBackAsync(bool animated = true)
    {
        // Shell navigation must run on the UI thread, so every public method marshals through
        // MainThread.
        await MainThread.InvokeOnMainThreadAsync(
            async () =>
            {
                // With a single page on the stack ".." has nowhere to go, so the call is skipped
                // and the method completes quietly.
                if (Shell.Current.Navigation != null
                    &&
                    Shell.Current.Navigation.NavigationStack.Count > 1)
                {
                    // Attendi che l'animazione venga completata
                    await Task.Delay(250);
                    // The animated argument is ignored here; the pop always runs without animation
                    // after the fixed 250 ms wait.
                    await Shell.Current.GoToAsync("..", false);
                }
            });
    }

    /// <summary
    /// Open Page.
    /// <param name="page"></param>
    /// <returns>true se la pagina è diversa da quella corrente, false altrimenti.</returns>
    /// </summary>
    private bool OpenPage(string page)
    {
        // Compares the current page's type name with the given name, so a view renamed without
        // updating its string here can be pushed twice.
        if (Shell.Current.CurrentPage == null)
        { return true; }
        // Returns true whenever another page type is on top, which blocks only a repeat push of
        // the page already shown.
        if (Shell.Current.CurrentPage.GetType().Name != page)
        { return true; }
        return false;        
    }

    #endregion

    /// <summary>
    /// Open ResearchForAslView.
    /// </summary>
    public async Task OpenResearchForAslView()
    {
        await MainThread.InvokeOnMainThreadAsync(
            async () =>
            {
                if (OpenPage("ResearchForAslView"))
                {
                    // Absolute "//" route: Shell replaces the navigation stack instead of pushing
                    // onto it.
                    await Shell.Current.GoToAsync($"//{ResearchForAslRoute}");
                }
            });
    }

    /// <summary>
    /// Open StructureListView.
    /// </summary>
    public async Task OpenStructureListView()
    {
        await MainThread.InvokeOnMainThreadAsync(
            async () =>
            {
                // No OpenPage check, so this re-navigates even when the structure list is already
                // showing.
                await Shell.Current.GoToAsync($"//{StructureListRoute}");
            });
    }

    /// <summary>
    /// Open StructureListView.
    /// <param name="lat">Latitudine</param>
    /// <param name="lng">Longitudine</param>
    /// </summary>
    public async Task OpenStructureListView(double lat, double lng)
    {
        // Object parameters are handed to the target page as objects rather than serialized into
        // the query string.
        await MainThread.InvokeOnMainThreadAsync(async () =>
        {
            // Crea un dictionary di parametri da passare alla pagina
            var parameters = new Dictionary<string, object>
            {
                { "lat", lat },
                { "lng", lng }
            };

            // Passa il dictionary come parametri di navigazione
            await Shell.Current.GoToAsync($"//{StructureListRoute}", parameters);
        });
    }

    /// <summary>
    /// Open StructureListView.
    /// <param name="lat">Latitudine</param>
    /// <param name="lng">Longitudine</param>
    /// <param name="currentPage">Pagina corrente</param>
    /// </summary>
    public async Task OpenStructureListView(double lat, double lng, string currentPage)
    {
        await MainThread.InvokeOnMainThreadAsync(async () =>
        {
            // Crea un dictionary di parametri da passare alla pagina
            var parameters = new Dictionary<string, object>  
            {
                { "lat", lat },
                { "lng", lng },
                { "currentPage", currentPage }
            };

            // Passa il dictionary come parametri di navigazione
            await Shell.Current.GoToAsync($"//{StructureListRoute}", parameters);
        });
    }

    /// <summary>
    /// Open CreditsView.
    /// </summary>
    public async Task OpenCreditsView()
    {
        await MainThread.InvokeOnMainThreadAsync(
            async () =>
            {
                if (OpenPage("CreditsView"))
                { await NavigateToAsync("CreditsView"); }
            });
    }

    /// <summary>
    /// Open UseConditionsView.
    /// </summary>
    public async Task OpenUseConditionsView()
    {
        await MainThread.InvokeOnMainThreadAsync(
            async () =>
            {
                if (OpenPage("UseConditionsView"))
                {
                    await NavigateToAsync("UseConditionsView");
                }
            });
    }

    /// <summary>
    /// Open ChoosePositionView.
    /// </summary>
    public async Task OpenChoosePositionView()
    {
        await MainThread.InvokeOnMainThreadAsync(
            async () =>
            {
                if (OpenPage("ChoosePositionView"))
                {
                    await NavigateToAsync("ChoosePositionView");
                }
            });
    }

    /// <summary>
    /// Open MapView.
    /// </summary>
    public async Task OpenMapView()
    {
        await MainThread.InvokeOnMainThreadAsync(
            async () =>
            {
                if (OpenPage("MapView"))
                {
                    await NavigateToAsync("MapView");
                }
            });
    }

    /// <summary>
    /// Open MapView.
    /// <param name="lat">Latitudine</param>
    /// <param name="lng">Longitudine</param>
    /// </summary>
    public async Task OpenMapView(string lat, string lng)
    {
        await MainThread.InvokeOnMainThreadAsync(async () =>
        {
            // A map already on top is not reopened, so new coordinates passed while on MapView are
            // dropped.
            if (OpenPage("MapView"))
            {
                // Coordinates travel as strings; the receiving page must parse them using the same
                // culture that formatted them.
                var navigationParameters = new Dictionary<string, string>
                {
                    { "lat", lat },
                    { "lng", lng },
                };

                await NavigateToAsync("MapView", navigationParameters);
            }
        });
    }

    /// <summary>
    /// Open MapView.
    /// <param name="lat">Latitudine</param>
    /// <param name="lng">Longitudine</param>
    /// <param name="fromPage">Pagina corrente</param>
    /// </summary>
    public async Task OpenMapView(string lat, string lng, string fromPage)
    {
        await MainThread.InvokeOnMainThreadAsync(async () =>
        {
            if (OpenPage("MapView"))
            {
                var navigationParameters = new Dictionary<string, string>
                {
                    { "lat", lat },
                    { "lng", lng },
                    { "fromPage", fromPage }
                };

                await NavigateToAsync("MapView", navigationParameters);
            }
        });
    }

    /// <summary>
    /// Open MapView.
    /// <param name="lat">Latitudine</param>
    /// <param name="lng">Longitudine</param>
    /// <param name="fromPage">Pagina corrente</param>
    /// <param name="psList">Lista di strutture sanitarie</param>
    /// </summary>
    public async Task OpenMapView(string lat, string lng, string fromPage, ObservableCollection<Distance> psList)
    {
        await MainThread.InvokeOnMainThreadAsync(async () =>
        {
            // Unlike the other MapView overloads, this one goes through the absolute route and
            // resets the stack.
            if (OpenPage("MapView"))
            {
                // Crea un dictionary di parametri da passare alla pagina
                var parameters = new Dictionary<string, object>
                {
                    { "lat", lat },
                    { "lng", lng },
                    { "fromPage", fromPage },
                    { "psList", psList }
                };

                // Passa il dictionary come parametri di navigazione
                await Shell.Current.GoToAsync($"//{MapViewRoute}", parameters);
            }
        });
    }

    /// <summary>
    /// Open ApplicationInfoView.
    /// </summary>
    public async Task OpenApplicationInfoView()
    {
        await MainThread.InvokeOnMainThreadAsync(
            async () =>
            {
                if (OpenPage("ApplicationInfoView"))
                {
                    await NavigateToAsync("ApplicationInfoView");
                }
            });
    }

    /// <summary>
    /// Open StructureDetailsView.
    /// </summary>
    public async Task OpenStructureDetailsView()
    {
        await MainThread.InvokeOnMainThreadAsync(
            async () =>
            {
                if (OpenPage("StructureDetailsView"))
                {
                    await NavigateToAsync("StructureDetailsView");
                }
            });
    }

    /// <summary>
    /// Open StructureDetailsView.
    /// <param name="id">Identificativo della struttura</param>
    /// </summary>
    public async Task OpenStructureDetailsView(long id)
    {
        await MainThread.InvokeOnMainThreadAsync(
            async () =>
            {
                if (OpenPage("StructureDetailsView"))
                {
                    // The id is sent as an invariant long string; the receiving page parses it
                    // back.
                    var navigationParameters = new Dictionary<string, string>
                    {
                        { "id", id.ToString() }
                    };

                    await NavigateToAsync("StructureDetailsView", navigationParameters);
                }
            });
    }

    /// <summary>
    /// Open StructureDetailsView.
    /// <param name="id">Identificativo della struttura</param>
    /// <param name="tableName">Nome della tabella</param>
    /// <param name="routeType">Tipo di route</param>
    /// 
    /// <para>======== routeType's LEGEND ========</para>
    /// <para>Strutture - strut</para>
    /// <para>Pronto Soccorso - pdst</para>
    /// <para>Neonatologia - neo</para>
    /// <para>Terapia Intensiva - ti</para>
    /// <para>Emodinamica - emo</para>
    /// <para>UTIC - utic</para>
    /// <para>StrokeUnit - su</para>
    /// <para>Centro Ictus - ci</para>
    /// <para>Punto di primo intervento - ppi</para>
    /// <para>Area disagiata - area</para>
    /// </summary>
    public async Task OpenStructureDetailsView(long id, string tableName, string routeType)
    {
        await MainThread.InvokeOnMainThreadAsync(
            async () =>
            {
                if (OpenPage("StructureDetailsView"))
                {
                    // routeType must be one of the short codes listed above; tableName is
                    // URI-escaped together with the other values.
                    var navigationParameters = new Dictionary<string, string>
                    {
                        { "id", id.ToString() },
                        { "tableName", tableName },
                        { "routeType", routeType }
                    };

                    await NavigateToAsync("StructureDetailsView", navigationParameters);
                }
            });
    }

    /// <summary>
    /// Open SearchStructureDetailsView.
    /// </summary>
    public async Task OpenSearchStructureDetailsView(long id)
    {
        await MainThread.InvokeOnMainThreadAsync(
            async () =>
            {
                if (OpenPage("SearchStructureDetailsView"))
                {
                    var navigationParameters = new Dictionary<string, string>
                        {
                            { "id", id.ToString() }
                        };

                    await NavigateToAsync("SearchStructureDetailsView", navigationParameters);
                }
            });
    }

    public async Task OpenPreLoadView()
    {
        await MainThread.InvokeOnMainThreadAsync(
            async () =>
            {
                if (OpenPage("PreLoadView"))
                {
                    await NavigateToAsync("PreLoadView");
                }
            });
    }

    /// <summary>
    /// Open ProntoSoccorsoListView.
    /// </summary>
    public async Task OpenProntoSoccorsoListView()
    {
        await MainThread.InvokeOnMainThreadAsync(
            async () =>
            {
                if (OpenPage("ProntoSoccorsoListView"))
                {
                    await NavigateToAsync("ProntoSoccorsoListView");
                }
            });
    }

    /// <summary>
    /// Open ProntoSoccorsoListView.
    /// </summary>
    public async Task OpenProntoSoccorsoListView(string aslCode, string aslName)
    {
        await MainThread.InvokeOnMainThreadAsync(
            async () =>
            {
                if (OpenPage("ProntoSoccorsoListView"))
                {
                    // An ASL name may contain spaces or accents; EscapeDataString in
                    // NavigateToAsync encodes them.
                    var navigationParameters = new Dictionary<string, string>
                    {
                        { "aslCode", aslCode },
                        { "aslName", aslName }
                    };

                    await NavigateToAsync("ProntoSoccorsoListView", navigationParameters);
                }
            });
    }

    /// <summary>
    /// Open CustomFilterControl.
    /// </summary>
    public async Task OpenCustomFilterControl()
    {
        await MainThread.InvokeOnMainThreadAsync(
            async () =>
            {
                if (OpenPage("CustomFilterControl"))
                {
                    await NavigateToAsync("CustomFilterControl");
                }
            });
    }

    /// <summary>
    /// Open TransportTypeControl.
    /// </summary>
    public async Task OpenTransportTypeControl()
    {
        await MainThread.InvokeOnMainThreadAsync(
            async () =>
            {
                if (OpenPage("TransportTypeControl"))
                {
                    await NavigateToAsync("TransportTypeControl");
                }
            });
    }
}
