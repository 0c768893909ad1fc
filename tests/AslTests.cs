using Microsoft.Extensions.DependencyInjection;
using SyroRa.Data.Entities;
using SyroRa.Services.RepositoryService.UnitOfWorks;
using SyroRa.Stubs.Device;
using SyroRa.Stubs.Phone;
using SyroRa.Views.ViewPages.Details;
using SyroRa.Views.ViewPages.List;
using SyroRa.Views.ViewPages.Search;
using Xunit;

namespace SyroRa.Tests;

public class AslTests
{
    /// <summary>Boots at Cagliari (the start-up syncs every ASL) and opens the ASL search from the menu.</summary>
    private static Handset OpenAslSearch()
    {
        var handset = StructureListTests.BootInCagliari();
        handset.Do(() => handset.Shell.GoToAsync("//researchForAsl"));
        Assert.IsType<ResearchForAslView>(handset.CurrentPage);
        return handset;
    }

    private static void Choose(Handset handset, Func<object, bool> which) => handset.Do(() =>
    {
        // Single requires exactly one CollectionView on the page. First throws when no item
        // matches, which fails the test.
        var list = handset.CurrentPage.GetVisualTreeDescendants().OfType<CollectionView>().Single();
        list.SelectedItem = list.ItemsSource.Cast<object>().First(which);
    });

    private static string[] Shown(Handset handset) => MainLooper.Run(() =>
        ((ProntoSoccorsoListView)handset.CurrentPage).GetVisualTreeDescendants().OfType<CollectionView>().Single()
            .ItemsSource.Cast<EntitySearch>().Select(ps => ps.Nome).ToArray());

    [Fact]
    public void An_ASL_lists_only_its_PS_whose_details_show_the_last_update_and_launch_the_route()
    {
        var handset = OpenAslSearch();

        Choose(handset, asl => ((SyroRa.Models.AttributesModels.AslModel)asl).AslName == "ASL 2 - Gallura");
        Assert.Equal("ASL 2 - Gallura", handset.CurrentPage.Title);
        Assert.Equal(new[] { "PS Ospedale Giovanni Paolo II Olbia", "PS Ospedale Paolo Dettori Tempio", "PS Ospedale Paolo Merlo La Maddalena" }, Shown(handset));

        Choose(handset, ps => ((EntitySearch)ps).Nome == "PS Ospedale Paolo Dettori Tempio");
        var details = Assert.IsType<SearchStructureDetailsView>(handset.CurrentPage);
        var labels = MainLooper.Run(() => details.GetVisualTreeDescendants().OfType<Label>().Select(l => l.Text).ToList());
        Assert.Contains("14/12/2026 01:40", labels);

        // Single requires the details page to have exactly one Button; clicking it is what should
        // record the one map launch checked next.
        handset.Do(() => ((IButtonController)details.GetVisualTreeDescendants().OfType<Button>().Single()).SendClicked());
        Assert.Equal("Via Grazia Deledda, 07029 Tempio Pausania", Phone.MapLaunches.Single().Options.Name);
    }

    [Fact]
    public void Coming_back_to_the_app_syncs_the_ASL_data_again()
    {
        var handset = OpenAslSearch();
        var unitOfWork = MauiApplication.Current.Services.GetRequiredService<IUnitOfWork>();
        // The async lambda runs as a fire-and-forget Action, so the test counts on Do's wait for
        // the app to settle to let the clear and save finish before it goes on.
        handset.Do(async () =>
        {
            await unitOfWork.SearchProntoSoccorsoRepository.ClearAsync();
            await unitOfWork.Save();
        });

        handset.Background();
        handset.Foreground();

        Choose(handset, asl => ((SyroRa.Models.AttributesModels.AslModel)asl).AslName == "AOU Cagliari");
        // The table was emptied above, so these two PS can only come from the sync that returning
        // to the foreground starts.
        Assert.Equal(2, Shown(handset).Length);
    }
}
