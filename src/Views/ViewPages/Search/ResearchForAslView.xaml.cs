namespace SyroRa.Views.ViewPages.Search;

#region Using

using Models.AttributesModels;
using ViewModels.Search;

#endregion

/// <summary>
/// La pagina ricerca ASL
/// </summary>
public partial class ResearchForAslView
{
    /// <summary>
    /// Costruttore
    /// chiamo inizializza componente
    /// </summary>
    public ResearchForAslView(ResearchForAslViewModel model)
    {
        // InitializeComponent must run first so the XAML bindings exist before the view model is
        // assigned.
        InitializeComponent();
        // All XAML bindings, including the selected ASL item, resolve against this view model.
        BindingContext = model;
    }
}
