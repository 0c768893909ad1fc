/*
 * Builds the MAUI application: it sets App as the root, maps the NoPoiMap control to its handler,
 * then fills the dependency injection container through four extension methods that each return
 * the builder so the calls chain. Lifetimes decide sharing: a singleton keeps one instance for the
 * app's life, and a transient gives a new instance on each resolution. Pages are transient while
 * view models are singletons, so every resolution of a view model returns the same instance even
 * though each page resolution creates a new page.
 */
using SQLitePCL;
using SyroRa.Data.DataBase;
using SyroRa.Services.StoreService;
using SyroRa.Services.LocationService;
using SyroRa.Services.DataSyncService;
using SyroRa.Services.SettingsService;
using SyroRa.Services.RepositoryService;
using SyroRa.Services.NavigationService;
using SyroRa.Services.GeographicService;
using SyroRa.Services.RepositoryService.IRepository;
using SyroRa.Services.RepositoryService.UnitOfWorks;
using SyroRa.Views.ViewModels.Base;
using SyroRa.Views.ViewModels.List;
using SyroRa.Views.ViewModels.CreditsAndUseConditions;
using SyroRa.Views.ViewModels.Maps;
using SyroRa.Views.ViewModels.Search;
using SyroRa.Views.ViewModels.Info;
using SyroRa.Views.ViewModels.Details;
using SyroRa.Views.ViewModels.PreLoad;
using SyroRa.Views.ViewPages.List;
using SyroRa.Views.ViewPages.Maps;
using SyroRa.Views.ViewPages.PreLoad;
using SyroRa.Views.ViewPages.Details;
using SyroRa.Views.ViewPages.CreditsAndUseCondition;
using SyroRa.Views.ViewPages.Search;
using SyroRa.Views.ViewPages.Info;
using SyroRa.Services.UniversalLinkService;
using SyroRa.Views.Controls;
using SyroRa.Platforms.Android.Handlers;


namespace SyroRa;

public static class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder();
        builder
            .UseMauiApp<App>()
            .ConfigureMauiHandlers(handlers => handlers.AddHandler<NoPoiMap, NoPoiMapHandler>())
            .RegisterAppServices()
            .RegisterViewModels()
            .RegisterRepository()
            .RegisterViews();

        // Build creates the service provider, so all services must be registered before this
        // point.
        return builder.Build();
    }

    public static MauiAppBuilder RegisterAppServices(this MauiAppBuilder mauiAppBuilder)
    {
        mauiAppBuilder.Services.AddSingleton<IUnitOfWork, UnitOfWork>();
        mauiAppBuilder.Services.AddTransient<ISettingsService, SettingsService>();
        mauiAppBuilder.Services.AddTransient<INavigationService, NavigationService>();
        mauiAppBuilder.Services.AddSingleton<IDataSyncService, DataSyncService>();
        // AddDbContext uses Entity Framework Core's default scoped lifetime rather than the
        // explicit singleton or transient lifetimes of its neighbours.
        mauiAppBuilder.Services.AddDbContext<DataBaseContext>();
        // The Android implementation is bound to the interface directly, with no platform check in
        // this method.
        mauiAppBuilder.Services.AddSingleton<ILocationService, LocationServiceDroid>();
        mauiAppBuilder.Services.AddTransient<IGeographicService, GeographicService>();
        mauiAppBuilder.Services.AddSingleton<IUniversalLinkService, UniversalLinkService>();
        mauiAppBuilder.Services.AddSingleton<IProntoSoccorsoStore, ProntoSoccorsoStore>();

        return mauiAppBuilder;
    }

    public static MauiAppBuilder RegisterViewModels(this MauiAppBuilder mauiAppBuilder)
    {
        // BaseViewModel is registered by its concrete type, so it is injected only where a
        // constructor asks for BaseViewModel itself, not for a derived view model.
        mauiAppBuilder.Services.AddSingleton<BaseViewModel>();
        mauiAppBuilder.Services.AddSingleton<StructureListViewModel>();
        mauiAppBuilder.Services.AddSingleton<CreditsViewModel>();
        mauiAppBuilder.Services.AddSingleton<UseConditionsViewModel>();
        mauiAppBuilder.Services.AddSingleton<ChoosePositionViewModel>();
        mauiAppBuilder.Services.AddSingleton<MapViewModel>();
        mauiAppBuilder.Services.AddSingleton<ResearchForAslViewModel>();
        mauiAppBuilder.Services.AddSingleton<ApplicationInfoViewModel>();
        mauiAppBuilder.Services.AddSingleton<StructureDetailsViewModel>();
        mauiAppBuilder.Services.AddSingleton<ProntoSoccorsoListViewModel>();
        mauiAppBuilder.Services.AddSingleton<SearchStructureDetailsViewModel>();
        mauiAppBuilder.Services.AddSingleton<PreLoadViewModel>();

        return mauiAppBuilder;
    }

    public static MauiAppBuilder RegisterRepository(this MauiAppBuilder mauiAppBuilder)
    {
        // Repositories are singletons, so any that depend on the scoped database context keep the
        // instance they were first given.
        mauiAppBuilder.Services.AddSingleton<IDataBaseInformationsRepository, DataBaseInformationsRepository>();
        mauiAppBuilder.Services.AddSingleton<IProntoSoccorsoRepository, ProntoSoccorsoRepository>();
        mauiAppBuilder.Services.AddSingleton<ISearchProntoSoccorsoRepository, SearchProntoSoccorsoRepository>();


        return mauiAppBuilder;
    }

    public static MauiAppBuilder RegisterViews(this MauiAppBuilder mauiAppBuilder)
    {
        // Transient, so each resolution builds a new page.
        mauiAppBuilder.Services.AddTransient<PreLoadView>();
        mauiAppBuilder.Services.AddTransient<StructureListView>();
        mauiAppBuilder.Services.AddTransient<CreditsView>();
        mauiAppBuilder.Services.AddTransient<UseConditionsView>();
        mauiAppBuilder.Services.AddTransient<ChoosePositionView>();
        mauiAppBuilder.Services.AddTransient<MapView>();
        mauiAppBuilder.Services.AddTransient<ResearchForAslView>();
        mauiAppBuilder.Services.AddTransient<ApplicationInfoView>();
        mauiAppBuilder.Services.AddTransient<StructureDetailsView>();
        mauiAppBuilder.Services.AddTransient<ProntoSoccorsoListView>();
        mauiAppBuilder.Services.AddTransient<SearchStructureDetailsView>();

        return mauiAppBuilder;
    }
}
