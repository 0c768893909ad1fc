/*
 * Sets up the application at startup. It keeps the injected services, resets a saved filter
 * preference, creates the shell, and passes any link captured before startup to the link service
 * on the main thread. Each window's lifecycle events are forwarded to async handler methods. On
 * the very first launch, settings data is cleared. Resume, start and sleep are re-broadcast
 * through static events, so other code can react without a reference to the app.
 */
using System.Net.Http.Json;
using SyroRa.Helpers;
using SyroRa.Services.DataSyncService;
using SyroRa.Services.NavigationService;
using SyroRa.Services.RepositoryService.UnitOfWorks;
using SyroRa.Services.SettingsService;
using SyroRa.Services.UniversalLinkService;
using Newtonsoft.Json;
using static Microsoft.Maui.ApplicationModel.Permissions;

namespace SyroRa;

public partial class App : Application
{
    private string name;
    private readonly INavigationService _navigationService;
    private readonly IUnitOfWork _unitOfWork;
    private readonly ISettingsService _settingsService;
    private readonly IDataSyncService _dataSyncService;
    private readonly IUniversalLinkService _universalLinkService;

    public static event EventHandler AppResumedEvent;
    public static event EventHandler AppSleepingEvent;
    public static event EventHandler AppStartEvent;

    public App(INavigationService navigationService, IUnitOfWork unitOfWork, ISettingsService settingsService, IDataSyncService dataSyncService,IUniversalLinkService universalLinkService)
    {
        name = AppInfo.Current.Name;
        InitializeComponent();

        // This overwrites the stored filter on every construction, so each run starts on
        // "GENERALE" whatever was last selected.
        Preferences.Set("CustomFilterControl.LastFilter", "GENERALE");

        _navigationService = navigationService;
        _unitOfWork = unitOfWork;
        _settingsService = settingsService;
        _dataSyncService = dataSyncService;
        _universalLinkService = universalLinkService;
        MainPage = new AppShell();
        // Gestisci link in arrivo dopo che la shell è pronta
        if (!string.IsNullOrEmpty(LaunchData.PendingUrl))
        {
            var url = LaunchData.PendingUrl;
            // The shared value is cleared before dispatching, so the same link is not handled
            // again if the app is constructed again.
            LaunchData.PendingUrl = null;

            // The call is queued rather than awaited because a constructor cannot await. The link
            // is handled later on the UI thread.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await _universalLinkService.HandleAsync(url);
            });
        }
    }

    protected override Window CreateWindow(IActivationState? activationState)
    {
        Window window = base.CreateWindow(activationState);

        // Every handler is an async lambda attached to a void-returning event, so the window does
        // not wait for these tasks to finish.
        window.Created += async (s, e) =>
        {
            await Created(s,e);
        };

        window.Activated += async (s, e) =>
        {
            await Activated(s,e);
        };

        window.Deactivated += async (s, e) =>
        {
            await Deactivated(s,e);
        };

        window.Stopped += async (s, e) =>
        {
            await Stopped(s,e);
        };

        window.Resumed += async (s, e) =>
        {
            await Resumed(s,e);
        };

        window.Destroying += async (s, e) =>
        {
            await Destroying(s,e);
        };

        return window;
    }
    public async Task Created(object sender, EventArgs e)
    {
        // This is true only on the first run after install, so CleanData does not repeat on later
        // launches.
        if (VersionTracking.IsFirstLaunchEver)
        {
            _settingsService.CleanData();
        }
    }
    public async Task Activated(object sender, EventArgs e)
    {
    }
    public async Task Deactivated(object sender, EventArgs e)
    {

    }
    public async Task Stopped(object sender, EventArgs e)
    {

    }
    public async Task Resumed(object sender, EventArgs e)
    {                           
        // The event is static, so subscribers need no reference to the app instance. The app
        // itself is passed as the sender.
        AppResumedEvent?.Invoke(this, EventArgs.Empty);                               
    }
    public async Task Destroying(object sender, EventArgs e)
    {

    }

    protected override void OnStart()
    {
        AppStartEvent?.Invoke(this, EventArgs.Empty);
    }

    protected override async void OnSleep()
    {
        AppSleepingEvent?.Invoke(this, EventArgs.Empty);
    }
}
