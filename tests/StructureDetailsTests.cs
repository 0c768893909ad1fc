/*
 * Opens PS details by selecting an entry of the list's collection, as a tap does, then reads the
 * detail page's labels and frames on the main looper. One test checks the shown values, a hidden
 * frame and the navigation launched by the page's only button. The other goes back, opens a second
 * PS and checks that the page shows its values.
 */
using Microsoft.Maui.ApplicationModel;
using SyroRa.Stubs.Device;
using SyroRa.Stubs.Phone;
using SyroRa.Views.ViewModels.List;
using SyroRa.Views.ViewPages.Details;
using SyroRa.Views.ViewPages.List;
using Xunit;

namespace SyroRa.Tests;

public class StructureDetailsTests
{
    /// <summary>
    /// Setting SelectedItem to the first entry whose name contains the given text navigates to the
    /// details page, which is returned.
    /// </summary>
    private static StructureDetailsView Open(Handset handset, string name)
    {
        var list = (StructureListView)handset.CurrentPage;
        var ps = ((StructureListViewModel)list.BindingContext).ProntoSoccorsoList.First(p => p.Nome.Contains(name));
        handset.Do(() => list.FindByName<CollectionView>("myCollection").SelectedItem = ps);
        return Assert.IsType<StructureDetailsView>(handset.CurrentPage);
    }

    /// <summary>
    /// Label text and frame visibility are read through MainLooper.Run, like the other UI reads.
    /// </summary>
    private static string Text(Page page, string name) => MainLooper.Run(() => page.FindByName<Label>(name).Text);

    private static bool Shown(Page page, string frame) => MainLooper.Run(() => page.FindByName<VisualElement>(frame).IsVisible);

    [Fact]
    public void Details_show_the_PS_values_and_route_hide_a_colour_without_data_and_start_navigation()
    {
        var handset = StructureListTests.BootInCagliari();

        var page = Open(handset, "San Michele");

        Assert.Equal(("14/12/2026 01:40", "Auto", "3 min"),
            (Text(page, "UltimoAggiornamento"), Text(page, "TipoPercorsoSelezionato"), Text(page, "TempoPercorsoSelezionato")));
        Assert.Equal(("8", "1", "170"), (Text(page, "PazientiArrivo118Verde"), Text(page, "PazientiAttesaGiallo"), Text(page, "TempoBianco")));
        // San Michele has no red-code patients: the red frame hides, the yellow one stays.
        Assert.False(Shown(page, "PazientiArrivo118BiancoBackground"));
        Assert.True(Shown(page, "PazientiAttesaRossoBackground"));

        // The details page must have exactly one button; Single fails otherwise.
        handset.Do(() => ((IButtonController)page.GetVisualTreeDescendants().OfType<Button>().Single()).SendClicked());

        // Phone records each map launch. Exactly one is expected, carrying the PS coordinates and
        // the driving mode that matches "Auto".
        var (location, options) = Assert.Single(Phone.MapLaunches);
        Assert.Equal((39.2153, 9.11, NavigationMode.Driving), (location.Latitude, location.Longitude, options.NavigationMode));
    }

    [Fact]
    public void Another_PS_replaces_the_values_and_shows_a_frame_again()
    {
        var handset = StructureListTests.BootInCagliari();
        Open(handset, "San Michele");
        handset.Back();

        var page = Open(handset, "Olbia");

        Assert.Equal("104", Text(page, "TempoBianco"));
        // The frame hidden for San Michele shows again for Olbia, so the page does not keep the
        // earlier PS's visibility.
        Assert.True(Shown(page, "PazientiArrivo118BiancoBackground"));
    }
}
