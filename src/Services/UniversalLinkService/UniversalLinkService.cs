using SyroRa.Services.NavigationService;

namespace SyroRa.Services.UniversalLinkService;

/// <summary>
/// Opens the page that an app link names.
/// </summary>
public class UniversalLinkService : IUniversalLinkService
{
    private readonly INavigationService _navigationService;

    public UniversalLinkService(INavigationService navigationService)
    {
        _navigationService = navigationService;
    }

    public Task HandleAsync(string url)
    {
        return Task.CompletedTask;
    }
}
