/*
 * Navigation contract that exposes the current page and route and has one method per destination.
 * Overloads of the same destination carry more context, such as coordinates, the name of the page
 * being left, or an existing Distance list.
 */
using SyroRa.Data.Entities;
using System.Collections.ObjectModel;

namespace SyroRa.Services.NavigationService;

public interface INavigationService
{
    string CurrentPageName { get; }
    Page? CurrentPage { get; }
    string? CurrentRoute { get; }

    Task NavigateBackAsync(bool animated = true);

    Task OpenStructureListView();
    Task OpenStructureListView(double lat, double lng);
    Task OpenStructureListView(double lat, double lng, string currentPage);

    Task OpenCreditsView();

    Task OpenUseConditionsView();

    Task OpenChoosePositionView();
    Task OpenMapView();
    Task OpenMapView(string lat, string lng);
    Task OpenMapView(string lat, string lng, string fromPage);
    /// <summary>
    /// Map coordinates are strings here but doubles for OpenStructureListView, so callers convert
    /// according to the destination.
    /// </summary>
    Task OpenMapView(string lat, string lng, string fromPage, ObservableCollection<Distance> psList);
    Task OpenApplicationInfoView();
    Task OpenResearchForAslView();
    Task OpenStructureDetailsView();
    Task OpenStructureDetailsView(long id);
    Task OpenStructureDetailsView(long id, string tableName, string routeType);
    Task OpenSearchStructureDetailsView(long id);
    Task OpenPreLoadView();
    Task OpenProntoSoccorsoListView();
    Task OpenProntoSoccorsoListView(string aslCode, string aslName);
    Task OpenCustomFilterControl();
    Task OpenTransportTypeControl();
}
