using Microsoft.Maui.Platform;
using SyroRa.Views.ViewModels.List;

namespace SyroRa.Views.ViewPages.List;

public partial class StructureListView : ContentPageBase
{
	public StructureListView()
	{
		// The view model is the one the app's services hold; the position refresh starts before
		// the list refresh.
		InitializeComponent();
		this.BindingContext = this._model = IPlatformApplication.Current.Services.GetRequiredService<StructureListViewModel>();
		this._model.InputTrasparent = true;
		this._model.RefreshMyPositionListCommand?.Execute(null);
		this._model.RefreshListCommand?.Execute(null);
	}
}
