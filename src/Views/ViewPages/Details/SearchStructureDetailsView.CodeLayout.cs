/*
 * Builds the page in code as a label, list and button stacked vertically, each bound by path to
 * the view model passed to the constructor.
 */
using Microsoft.Maui.Controls;
using SyroRa.Views.ViewModels.Details;

namespace SyroRa.Views.ViewPages.Details;

public partial class SearchStructureDetailsView : ContentPageBase
{
    private readonly Label UltimoAggiornamentoLabel = new();
    private readonly ListView StructureListView = new();
    private readonly Button ShowRouteButton = new();

    public SearchStructureDetailsView(SearchStructureDetailsViewModel vm)
    {
        // The controls inherit this context once they are placed in Content, so the binding paths
        // below resolve against vm.
        BindingContext = vm;

        UltimoAggiornamentoLabel.SetBinding(BindingContextProperty, ".");
        UltimoAggiornamentoLabel.SetBinding(Label.TextProperty, "ProntoSoccorsoItems.UltimoAggiornamento");

        StructureListView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, "ProntoSoccorsoItems");

        ShowRouteButton.SetBinding(Button.CommandProperty, "OpenRouteNavigationCommand");
        // The "." path passes the button's own binding context, the view model, as the command
        // argument.
        ShowRouteButton.SetBinding(Button.CommandParameterProperty, ".");

        Content = new VerticalStackLayout
        {
            Children =
            {
                UltimoAggiornamentoLabel,
                StructureListView,
                ShowRouteButton
            }
        };
    }
}
