/*
 * Page that loads its XAML layout, then binds it to the supplied view model.
 */
using SyroRa.Views.ViewModels.PreLoad;

namespace SyroRa.Views.ViewPages.PreLoad;

public partial class PreLoadView : ContentPageBase
{
	PreLoadViewModel _model;

	public PreLoadView(PreLoadViewModel model)
	{
		InitializeComponent();
		BindingContext = model;
		_model = model;
	}
}
