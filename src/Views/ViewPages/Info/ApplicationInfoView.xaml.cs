/*
 * Application info page, bound to the ApplicationInfoViewModel that its constructor receives.
 */
using SyroRa.Views.ViewModels.Info;

namespace SyroRa.Views.ViewPages.Info;

public partial class ApplicationInfoView : ContentPageBase
{
    public ApplicationInfoView(ApplicationInfoViewModel model)
    {
        InitializeComponent();
        BindingContext = model;
    }
}
