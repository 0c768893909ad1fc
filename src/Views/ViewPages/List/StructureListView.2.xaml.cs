using Microsoft.Maui.Platform;
using SyroRa.Views.ViewModels.List;

namespace SyroRa.Views.ViewPages.List;

public partial class StructureListView : ContentPageBase
{
	public StructureListView()
	{
		// Runs first because the XAML sets the BindingContext; the casts below read it, and the
		// position refresh starts before the list refresh.
		InitializeComponent();
		((StructureListViewModel?)this.BindingContext).InputTrasparent = true;
		((StructureListViewModel?)this.BindingContext).RefreshMyPositionListCommand?.Execute(null);
		((StructureListViewModel?)this.BindingContext).RefreshListCommand?.Execute(null);
	}
}
