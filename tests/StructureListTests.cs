/*
 * Checks the PS list after a start-up in Cagliari: its first entry and type filter, the order and
 * transport panels, the selection that opens details, and the refresh and outside-region warnings.
 * Choose presses buttons as a user would, and Shown snapshots the view model's list. Expected
 * orders are computed from the list taken after choosing all types, then compared with what the
 * page shows.
 */
using SyroRa.Data.Entities;
using SyroRa.Services.NavigationService;
using SyroRa.Stubs.Device;
using SyroRa.Stubs.Phone;
using SyroRa.Views.ViewModels.Details;
using SyroRa.Views.ViewModels.List;
using SyroRa.Views.ViewPages.Details;
using SyroRa.Views.ViewPages.List;
using Xunit;

namespace SyroRa.Tests;

public class StructureListTests
{
    internal static Handset BootInCagliari() => StartupTests.Boot(true, PermissionSetting.Granted);

    /// <summary>
    /// ToList copies the list, so a snapshot keeps its order after later choices change the view
    /// model.
    /// </summary>
    private static List<Distance> Shown(Handset handset)
        => ((StructureListViewModel)handset.CurrentPage.BindingContext).ProntoSoccorsoList.ToList();

    /// <summary>
    /// Strips "min" and parses the rest. int.Parse allows the leftover space, so "3 min" gives 3.
    /// </summary>
    private static int Minutes(string time) => int.Parse(time.Replace("min", ""));

    /// <summary>A touch on a button of one of the page's option panels, as the user makes it.</summary>
    private static void Choose(Handset handset, string panel, string button)
        => handset.Do(() =>
        {
            // The panel is looked up by name on the page, and the button by name inside that
            // panel.
            var control = (View)((StructureListView)handset.CurrentPage).FindByName(panel);
            ((IButtonController)control.FindByName(button)).SendClicked();
        });

    [Fact]
    public void After_start_up_the_list_shows_the_nearest_general_PS_and_a_tap_opens_its_details()
    {
        var handset = BootInCagliari();

        Assert.IsType<StructureListView>(handset.CurrentPage);
        var shown = Shown(handset);
        Assert.Equal("PS Ospedale San Michele Cagliari", shown[0].Nome);
        // Before any filter choice, every shown PS is GENERALE.
        Assert.All(shown, ps => Assert.Equal("GENERALE", ps.Tipologia));

        handset.Do(() => ((StructureListView)handset.CurrentPage).FindByName<CollectionView>("myCollection").SelectedItem = shown[0]);

        var details = Assert.IsType<StructureDetailsView>(handset.CurrentPage);
        var model = (StructureDetailsViewModel)details.BindingContext;
        Assert.Equal(shown[0].Id, model.ProntoSoccorsoItems.Id);
        // The details receive the transport "Auto" and the entry's car arrival time.
        Assert.Equal(("Auto", shown[0].TempoArrivo), (model.TipoPercorsoSelezionato, model.TempoPercorsoSelezionato));
    }

    [Fact]
    public void Filter_order_and_transport_choices_change_the_list()
    {
        var handset = BootInCagliari();

        Choose(handset, "customFilterControl", "PediatricoButton");
        Assert.All(Shown(handset), ps => Assert.Equal("PEDIATRICO", ps.Tipologia));
        Choose(handset, "customFilterControl", "TuttiButton");
        // This list, taken after Tutti, is the base for every later expected order. At this point
        // it is sorted by car arrival minutes.
        var all = Shown(handset);
        Assert.Contains(all, ps => ps.Tipologia == "SPECIALISTICO");
        Assert.Equal(all.OrderBy(ps => Minutes(ps.TempoArrivo)).Select(ps => ps.Id), all.Select(ps => ps.Id));

        Choose(handset, "customOrderByControl", "AttesaBiancoButton");
        // Ordering by white-code waiting breaks ties with the arrival time of the current
        // transport, which is still the car here.
        Assert.Equal(all.OrderBy(ps => Minutes(ps.TempoBianco)).ThenBy(ps => Minutes(ps.TempoArrivo)).Select(ps => ps.Id),
            Shown(handset).Select(ps => ps.Id));
        // Walking is chosen before the green order, which makes TempoArrivoPiedi the tie-breaker.
        Choose(handset, "customTransportTypeControl", "TempoPiediButton");
        Choose(handset, "customOrderByControl", "AttesaVerdeButton");
        Assert.Equal(all.OrderBy(ps => Minutes(ps.TempoVerde)).ThenBy(ps => Minutes(ps.TempoArrivoPiedi)).Select(ps => ps.Id),
            Shown(handset).Select(ps => ps.Id));

        handset.Do(() => ((StructureListView)handset.CurrentPage).FindByName<CollectionView>("myCollection").SelectedItem = Shown(handset)[0]);
        var details = (StructureDetailsViewModel)handset.CurrentPage.BindingContext;
        // Details opened after choosing walking show "A piedi" as the transport.
        Assert.Equal("A piedi", details.TipoPercorsoSelezionato);
    }

    [Fact]
    public void Refreshing_my_position_with_the_GPS_off_warns_and_a_position_outside_Sardinia_gets_its_own_warning()
    {
        var handset = BootInCagliari();
        var model = (StructureListViewModel)handset.CurrentPage.BindingContext;

        // The GPS is turned off only after start-up, so only the refresh meets it.
        Phone.GpsOn = false;
        handset.Do(() => model.RefreshMyPositionListCommand.Execute(null));
        Assert.Equal("La geolocalizzazione risulta non attivata", handset.Alert?.Message);
        handset.Answer("OK");

        var navigation = IPlatformApplication.Current.Services.GetRequiredService<INavigationService>();
        // Coordinates outside the region go straight to the navigation service without the GPS,
        // and the alert is checked by how its text starts.
        handset.Do(() => navigation.OpenStructureListView(45.46, 9.19));
        Assert.StartsWith("Non ci sono strutture in Sardegna", handset.Alert?.Message);
    }
}
