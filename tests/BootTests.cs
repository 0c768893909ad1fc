/*
 * Checks that booting with the GPS off shows the loading page first, along with the GPS alert;
 * parallel runs are off because tests share static phone state.
 */
using SyroRa.Stubs.Phone;
using SyroRa.Stubs.Device;
using SyroRa.Views.ViewPages.PreLoad;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyroRa.Tests;

public class BootTests
{
    [Fact]
    public void Boot_through_MainApplication_and_MainActivity_shows_the_loading_page_first()
    {
        Phone.Reset();
        Phone.GpsOn = false;

        var handset = Handset.Boot();

        Assert.IsType<PreLoadView>(handset.CurrentPage);
        Assert.Equal("Il GPS è disattivato. L'app funzionerà in modo limitato.\n", handset.Alert?.Message);
    }
}
