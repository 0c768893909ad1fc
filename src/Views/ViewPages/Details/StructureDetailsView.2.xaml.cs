using SyroRa.Data.Entities;
using SyroRa.Resources.AppResources;
using SyroRa.Views.ViewModels.Details;

namespace SyroRa.Views.ViewPages.Details;

public partial class StructureDetailsView : ContentPageBase
{
}
