using SyroRa.Views.ViewModels.Details;
using Microsoft.Maui.Controls.Xaml;

namespace SyroRa.Views.ViewPages.Details;

public partial class SearchStructureDetailsView : ContentPageBase
{
}
