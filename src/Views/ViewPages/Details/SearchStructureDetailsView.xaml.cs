using SyroRa.Views.ViewModels.Details;
using Microsoft.Maui.Controls.Xaml;

namespace SyroRa.Views.ViewPages.Details;

[XamlFilePath("Views\\ViewPages\\Details\\SearchStructureDetailsView.xaml")]
public partial class SearchStructureDetailsView : ContentPageBase
{
}
