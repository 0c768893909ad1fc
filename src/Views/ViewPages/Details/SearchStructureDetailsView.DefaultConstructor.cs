/*
 * Gives the page a parameterless constructor that only runs InitializeComponent to build its
 * layout.
 */
using SyroRa.Views.ViewModels.Details;

namespace SyroRa.Views.ViewPages.Details;

public partial class SearchStructureDetailsView : ContentPageBase
{
	public SearchStructureDetailsView()
	{

        InitializeComponent();
	}

}
