using SyroRa.Tools;
using SyroRa.Views.ViewModels.Details;

namespace SyroRa.Views.ViewPages.Details;

public partial class StructureDetailsView
{
    private List<PropertyEntry<StructureDetailsViewModel>> _entries;

    private void RegisterService(List<PropertyEntry<StructureDetailsViewModel>> entries)
    {
        _entries = entries;
    }

    private void InitializePropertyValues()
    {
    }
}
