/*
 * Drives the map pages through a booted handset. OpenMapOfListed seeds the database and the store
 * with two PS and opens the map the way the list does, while SearchAddress reaches the address
 * page through the shell and presses search. Each test then reads pins, region and buttons from
 * the page and checks where taps lead. UI actions run inside handset.Do, and the store resolved
 * from the app's services is shared state that both the seeding and the assertions read.
 */
using System.Globalization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls.Maps;
using SyroRa.Data.Entities;
using SyroRa.Services.NavigationService;
using SyroRa.Services.RepositoryService.UnitOfWorks;
using SyroRa.Services.StoreService;
using SyroRa.Stubs.Device;
using SyroRa.Stubs.Phone;
using SyroRa.Views.Controls;
using SyroRa.Views.ViewModels.Details;
using SyroRa.Views.ViewModels.Maps;
using SyroRa.Views.ViewPages.Details;
using SyroRa.Views.ViewPages.List;
using SyroRa.Views.ViewPages.Maps;
using Xunit;
using GoogleMapView = Android.Gms.Maps.MapView;

namespace SyroRa.Tests;

public class MapTests
{
    /// <summary>Boots at Cagliari, stores two PS as the list does and opens the map as the list's map button does.</summary>
    private static (Handset, NoPoiMap) OpenMapOfListed()
    {
        var handset = StartupTests.Boot(true, PermissionSetting.Granted, 39.20, 9.16);
        var services = MauiApplication.Current.Services;
        var store = services.GetRequiredService<IProntoSoccorsoStore>();
        var unitOfWork = services.GetRequiredService<IUnitOfWork>();
        Distance[] listed =
        {
            new() { Id = 11, Nome = "PS Brotzu", Tipologia = "GENERALE", CoordLat = 39.25, CoordLng = 9.10 },
            new() { Id = 12, Nome = "PS Microcitemico", Tipologia = "PEDIATRICO", CoordLat = 39.22, CoordLng = 9.12 },
        };
        // Clearing first leaves only the two PS in the table. The store gets the same rows and the
        // position, and OpenMapView receives store.Lat, store.Lng and store.Items, so the map sees
        // exactly what a list showing these two would hand it.
        handset.Do(async () =>
        {
            await unitOfWork.ProntoSoccorsoRepository.ClearAsync();
            foreach (var item in listed)
                await unitOfWork.ProntoSoccorsoRepository.InsertAsync(item);
            await unitOfWork.Save();
            store.Items = new(listed);
            store.UpdateCoordinates("39.2", "9.16");
            await services.GetRequiredService<INavigationService>().OpenMapView(store.Lat, store.Lng, "StructureListView", store.Items);
        });
        // The current page must be a MapView; its control named "Map" is returned together with
        // the handset.
        return (handset, Assert.IsType<MapView>(handset.CurrentPage).FindByName<NoPoiMap>("Map"));
    }

    [Fact]
    public void Map_pins_the_listed_PS_of_the_filter_in_a_region_around_them_and_the_position_without_points_of_interest()
    {
        var (handset, map) = OpenMapOfListed();

        // Before the filter changes, only the GENERALE entry is pinned; the PEDIATRICO one appears
        // after Tutti is pressed.
        Assert.Equal(new[] { "PS Brotzu" }, map.Pins.Select(p => p.Label));
        // Worked region: Brotzu at 39.25, 9.10 and the position 39.2, 9.16 give a centre of
        // (39.25+39.2)/2 = 39.225 and (9.10+9.16)/2 = 9.13, and a latitude span of 0.05 widened by
        // 1.5 to 0.075.
        Assert.Equal(39.225, map.VisibleRegion.Center.Latitude, 6);
        Assert.Equal(9.13, map.VisibleRegion.Center.Longitude, 6);
        Assert.Equal(0.05 * 1.5, map.VisibleRegion.LatitudeDegrees, 6);
        // The native map is reached through the handler's PlatformView, and its style JSON must
        // name the "poi" feature type.
        Assert.Contains("\"poi\"", ((GoogleMapView)map.Handler.PlatformView).Map.Style.Json);

        var filter = handset.CurrentPage.GetVisualTreeDescendants().OfType<CustomFilterControl>().Single();
        // Clicking Tutti on the page's single filter control widens the pins to both seeded PS.
        handset.Do(() => ((IButtonController)filter.FindByName<Button>("TuttiButton")).SendClicked());
        Assert.Equal(2, map.Pins.Count);
    }

    [Fact]
    public void The_list_button_opens_the_nearest_PS_of_the_maps_position_also_on_a_phone_with_a_decimal_dot()
    {
        var (handset, _) = OpenMapOfListed();
        var map = (MapViewModel)handset.CurrentPage.BindingContext;

        // The culture is switched inside handset.Do so the command runs under en-US, where the
        // decimal separator is a dot. The next call sets it back to it-IT so later steps use the
        // Italian comma.
        handset.Do(() =>
        {
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            map.GoToStructureListViewCommand.Execute(null);
        });
        handset.Do(() => CultureInfo.CurrentCulture = new CultureInfo("it-IT"));

        Assert.Null(handset.Alert);
        Assert.IsType<StructureListView>(handset.CurrentPage);
        // The nearest PS comes from the server for the map's position, because neither seeded row
        // carries this name.
        Assert.Equal("PS Ospedale San Michele Cagliari", MauiApplication.Current.Services.GetRequiredService<IProntoSoccorsoStore>().Items.First().Nome);
    }

    [Fact]
    public void Touching_a_pins_info_window_opens_the_details_of_its_PS()
    {
        var (handset, map) = OpenMapOfListed();

        // Brotzu is the single pin, so its Id 11 must reach the details view model.
        handset.Do(() => map.Pins.Single().SendInfoWindowClick());

        Assert.IsType<StructureDetailsView>(handset.CurrentPage);
        Assert.Equal(11, MauiApplication.Current.Services.GetRequiredService<StructureDetailsViewModel>().ProntoSoccorsoItems.Id);
    }

    /// <summary>Boots at Cagliari and searches an address on the page the menu's "Scegli un indirizzo" opens.</summary>
    private static (Handset, ChoosePositionView) SearchAddress(string address)
    {
        var handset = StructureListTests.BootInCagliari();
        // The absolute "//" route replaces the shell's navigation stack with the address page.
        handset.Do(() => handset.Shell.GoToAsync("//choosePositionView"));
        var page = Assert.IsType<ChoosePositionView>(handset.CurrentPage);
        handset.Do(() =>
        {
            var bar = page.FindByName<SearchBar>("AddressSearchBar");
            // Text is set before OnSearchButtonPressed so that the search reads the address; both
            // steps run inside one Do.
            bar.Text = address;
            ((ISearchBarController)bar).OnSearchButtonPressed();
        });
        return (handset, page);
    }

    [Fact]
    public void A_found_address_gets_a_pin_whose_button_opens_the_nearest_PS_of_that_position()
    {
        var (handset, page) = SearchAddress("Corso Umberto Olbia");

        // After the search, the bar's text is replaced with the formatted address of the place
        // that was found.
        Assert.Equal("Corso Umberto I, 07026 Olbia SS, Italia", page.FindByName<SearchBar>("AddressSearchBar").Text);
        var pin = page.FindByName<NoPoiMap>("Map").Pins.Single();
        Assert.Equal((40.9236, 9.499), (pin.Location.Latitude, pin.Location.Longitude));

        // Only a visible button whose text contains "Vai ai PS" qualifies, so the search must have
        // shown it.
        var button = page.GetVisualTreeDescendants().OfType<Button>().Single(b => b.IsVisible && b.Text.Contains("Vai ai PS"));
        handset.Do(() => ((IButtonController)button).SendClicked());

        Assert.IsType<StructureListView>(handset.CurrentPage);
        var store = MauiApplication.Current.Services.GetRequiredService<IProntoSoccorsoStore>();
        Assert.Equal("PS Ospedale Giovanni Paolo II Olbia", store.Items.First().Nome);
    }

    [Fact]
    public void An_empty_address_is_refused_with_an_alert_and_no_button()
    {
        // A single space counts as empty. The alert is answered with "OK" to dismiss it before the
        // button's visibility flag is read.
        var (handset, page) = SearchAddress(" ");

        Assert.Equal("Inserisci un indirizzo valido.", handset.Alert.Message);
        handset.Answer("OK");
        Assert.False(((ChoosePositionViewModel)page.BindingContext).GoToPsButtonIsVisible);
    }
}
