/*
 * List page bound to the ProntoSoccorsoListViewModel that its constructor receives.
 */
using SyroRa.Views.ViewModels.List;

namespace SyroRa.Views.ViewPages.List;

public partial class ProntoSoccorsoListView : ContentPageBase
{
    public ProntoSoccorsoListView(ProntoSoccorsoListViewModel model)
    {
        InitializeComponent();
        BindingContext = model;
    }
}
