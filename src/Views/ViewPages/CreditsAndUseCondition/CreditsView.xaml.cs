/*
 * Builds this page's XAML-defined content, then binds it to the given view model.
 */
using SyroRa.Resources.AppResources;
using SyroRa.Views.ViewModels.CreditsAndUseConditions;

namespace SyroRa.Views.ViewPages.CreditsAndUseCondition;

public partial class CreditsView : ContentPageBase
{
    public CreditsView(CreditsViewModel model)
    {
        InitializeComponent();

        // Bindings declared in this page's XAML resolve against this model.
        BindingContext = model;
    }
}
