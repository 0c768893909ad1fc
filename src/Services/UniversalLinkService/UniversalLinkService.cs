using SyroRa.Services.NavigationService;

namespace SyroRa.Services.UniversalLinkService;

/// <summary>
/// Opens the page that an app link names: https://syrora.example/syrora/app-mobile/&lt;rotta&gt;,
/// among the shell's routes; any other link of that address opens the structure list.
/// </summary>
public class UniversalLinkService : IUniversalLinkService
{
    private const string AppAddress = "https://syrora.example/syrora/app-mobile";

    private readonly INavigationService _navigationService;
    private readonly Dictionary<string, Func<INavigationService, Task>> _routes = new(StringComparer.OrdinalIgnoreCase)
    {
        ["structureList"] = n => n.OpenStructureListView(),
        ["mapView"] = n => n.OpenMapView(),
        ["choosePositionView"] = n => n.OpenChoosePositionView(),
        ["researchForAsl"] = n => n.OpenResearchForAslView(),
    };

    public UniversalLinkService(INavigationService navigationService)
    {
        _navigationService = navigationService;
    }

    public async Task HandleAsync(string url)
    {
        if (url == null || !url.StartsWith(AppAddress, StringComparison.OrdinalIgnoreCase))
            return;
        var route = new Uri(url).AbsolutePath.Substring(new Uri(AppAddress).AbsolutePath.Length).Trim('/');

        // All'avvio la pagina di caricamento sceglie da sola dove andare: il link si apre dopo.
        if (_navigationService.CurrentPageName == "PreLoadView")
        {
            var left = new TaskCompletionSource();
            EventHandler<ShellNavigatedEventArgs> navigated = (_, _) => left.TrySetResult();
            Shell.Current.Navigated += navigated;
            await left.Task;
            Shell.Current.Navigated -= navigated;
        }

        await (_routes.TryGetValue(route, out var open) ? open : n => n.OpenStructureListView())(_navigationService);
    }
}
