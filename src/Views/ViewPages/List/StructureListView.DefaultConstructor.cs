using Microsoft.Maui.Platform;
using SyroRa.Views.ViewModels.List;

namespace SyroRa.Views.ViewPages.List;

public partial class StructureListView : ContentPageBase
{
	public StructureListView()
	{
		// The view model is the one the app's services hold; the casts below read it, and the
		// position refresh starts before the list refresh.
		InitializeComponent();
		this.BindingContext = this._model = IPlatformApplication.Current.Services.GetRequiredService<StructureListViewModel>();
		((StructureListViewModel?)this.BindingContext).InputTrasparent = true;
		((StructureListViewModel?)this.BindingContext).RefreshMyPositionListCommand?.Execute(null);
		((StructureListViewModel?)this.BindingContext).RefreshListCommand?.Execute(null);
	}
}
