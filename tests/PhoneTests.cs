/*
 * Tests start-up and shell behaviour on a phone with the GPS off. BootWithoutGps resets the Phone,
 * boots with an optional link and answers the GPS alert with "Continua senza", which leaves the
 * app on the ASL search page. The tests then press the info button, open links at start or while
 * running, and press back at the root.
 */
using SyroRa.Stubs.Device;
using SyroRa.Stubs.Phone;
using SyroRa.Views.ViewPages.Info;
using SyroRa.Views.ViewPages.Maps;
using SyroRa.Views.ViewPages.Search;
using Xunit;

namespace SyroRa.Tests;

public class PhoneTests
{
    /// <summary>
    /// A page's route name appended to this base forms the link that selects that page.
    /// </summary>
    private const string Link = "https://syrora.example/syrora/app-mobile/";

    /// <summary>A fresh phone with the GPS off: the start-up ends on the ASL search once the user goes on.</summary>
    internal static Handset BootWithoutGps(string link = null)
    {
        Phone.Reset();
        Phone.GpsOn = false;
        var handset = Handset.Boot(link);
        handset.Answer("Continua senza");
        return handset;
    }

    /// <summary>
    /// Visibility is read through MainLooper.Run so the shell element is accessed on the main
    /// looper.
    /// </summary>
    private static bool InfoButtonVisible(Handset handset)
        => MainLooper.Run(() => ((ImageButton)handset.Shell.FindByName("infoButton")).IsVisible);

    [Fact]
    public void Info_button_opens_the_information_page_hidden_there_and_shows_again_after_back()
    {
        var handset = BootWithoutGps();

        handset.Do(() => ((IButtonController)handset.Shell.FindByName("infoButton")).SendClicked());
        Assert.IsType<ApplicationInfoView>(handset.CurrentPage);
        // The shell's info button is hidden while the information page is shown.
        Assert.False(InfoButtonVisible(handset));

        handset.Back();
        Assert.IsType<ResearchForAslView>(handset.CurrentPage);
        Assert.True(InfoButtonVisible(handset));
    }

    [Fact]
    public void A_link_at_start_opens_its_page_once_the_start_up_is_done()
    {
        var handset = BootWithoutGps(Link + "choosePositionView");

        Assert.IsType<ChoosePositionView>(handset.CurrentPage);
    }

    [Fact]
    public void A_link_while_running_switches_to_its_page_and_an_unknown_one_to_the_list()
    {
        var handset = BootWithoutGps();

        Assert.True(handset.Open(Link + "mapView"));
        Assert.IsType<MapView>(handset.CurrentPage);
        // An unknown page name falls back to the list route, which is read from the shell's
        // current location.
        handset.Open(Link + "altro");
        Assert.Equal("//structureList", MainLooper.Run(() => handset.Shell.CurrentState.Location.ToString()));
    }

    [Fact]
    public void Back_at_the_root_sends_the_app_to_the_background_and_it_resumes_on_the_same_page()
    {
        var handset = BootWithoutGps();

        // Back at the ASL search root does not close the app: the activity goes to the background,
        // and Foreground brings back the same page.
        handset.Back();
        Assert.True(handset.Activity.InBackground);
        handset.Foreground();
        Assert.False(handset.Activity.InBackground);
        Assert.IsType<ResearchForAslView>(handset.CurrentPage);
    }
}
