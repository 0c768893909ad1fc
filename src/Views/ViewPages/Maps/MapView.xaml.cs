using SyroRa.Views.ViewModels.Maps;

namespace SyroRa.Views.ViewPages.Maps;

public partial class MapView : ContentPageBase
{
    public MapView(MapViewModel model)
    {
        InitializeComponent();
        BindingContext = model;
    }
}
