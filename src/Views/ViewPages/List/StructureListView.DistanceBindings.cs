/*
 * Supplies typed bindings from Distance properties for use in StructureListView, one static
 * property per field. Each binding is two-way, so edits in the bound control flow back to the
 * Distance object.
 */
using Microsoft.Maui.Controls;
using SyroRa.Data.Entities;

namespace SyroRa.Views.ViewPages.List;

public partial class StructureListView : ContentPageBase
{
    private sealed partial class DistanceBindings
    {
        /// <summary>
        /// Each property is expression-bodied, so every read builds a new BindingBase, and each
        /// control gets its own instance rather than one shared object.
        /// </summary>
        public static BindingBase Tipologia =>
            Binding.Create(static (Distance d) => d.Tipologia, BindingMode.TwoWay);

        public static BindingBase PresidioOspedaliero =>
            Binding.Create(static (Distance d) => d.PresidioOspedaliero, BindingMode.TwoWay);

        public static BindingBase Nome =>
            Binding.Create(static (Distance d) => d.Nome, BindingMode.TwoWay);

        public static BindingBase UltimoAggiornamento =>
            Binding.Create(static (Distance d) => d.UltimoAggiornamento, BindingMode.TwoWay);

        /// <summary>
        /// The lambda's Distance parameter fixes the source type the binding expects from the
        /// target's binding context.
        /// </summary>
        public static BindingBase TempoAzzurro =>
            Binding.Create(static (Distance d) => d.TempoAzzurro, BindingMode.TwoWay);

        public static BindingBase TempoVerde =>
            Binding.Create(static (Distance d) => d.TempoVerde, BindingMode.TwoWay);

        public static BindingBase TempoBianco =>
            Binding.Create(static (Distance d) => d.TempoBianco, BindingMode.TwoWay);

        public static BindingBase TempoArrivo =>
            Binding.Create(static (Distance d) => d.TempoArrivo, BindingMode.TwoWay);

        public static BindingBase TempoArrivoPiedi =>
            Binding.Create(static (Distance d) => d.TempoArrivoPiedi, BindingMode.TwoWay);
    }
}
