/*
 * Page for the use conditions, bound to the UseConditionsViewModel that dependency injection
 * passes in.
 */
using SyroRa.Views.ViewModels.CreditsAndUseConditions;

namespace SyroRa.Views.ViewPages.CreditsAndUseCondition;

public partial class UseConditionsView : ContentPageBase
{
    public UseConditionsView(UseConditionsViewModel model)
    {
        InitializeComponent();
        BindingContext = model;
    }
}
