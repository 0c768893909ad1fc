/*
 * Sets up a details page whose code-behind builds a table of named property entries, each tying a
 * name to a value read from and, in most cases, written back to the page's data object. Most value
 * entries reach into a nested ProntoSoccorsoItems object holding patient counts and times, while
 * the IsVisible entries toggle colour frame flags held directly on the data object. The
 * constructor builds the markup-defined controls first, then registers the whole entry list in one
 * call to the base class, and only then asks the base class to set the initial values.
 */
using CommunityToolkit.Mvvm.Messaging;
using SyroRa.Data.Entities;
using SyroRa.Resources.AppResources;
using SyroRa.Tools;
using SyroRa.Views.ViewModels.Details;
using Newtonsoft.Json;

namespace SyroRa.Views.ViewPages.Details;

public partial class StructureDetailsView : ContentPageBase
{
    /// <summary>
    /// All setup happens here, once per page instance, with no arguments, so the entry list is
    /// fixed for the page's lifetime. The order inside is load markup, register entries, then set
    /// initial values; moving InitializePropertyValues ahead of RegisterPropertyEntries would run
    /// it against an incomplete entry list. Nothing in this constructor reads or writes the data
    /// object itself; every access goes through the lambdas handed to the base class, which decides
    /// when they run.
    /// </summary>
    public StructureDetailsView()
    {
        // Builds the controls declared in this page's XAML, as is usual for a XAML page's partial
        // class. Calling it first means those controls exist before any property entry is
        // registered or any value is pushed into them.
        InitializeComponent();
        // Entries come in three shapes. A value entry pairs a getter returning a tuple (value,
        // available) with a setter. If the data object exists but its ProntoSoccorsoItems is null,
        // the getter yields (null, false) and the setter writes nothing; once it exists with
        // PazientiAttesaRosso equal to 5, the getter yields (5, true). A Background entry instead
        // passes two selectors, the data object itself and its ProntoSoccorsoItems. An IsVisible
        // entry reads a frame flag, falling back to false when the object is null, and writes that
        // flag only if the object is present. UltimoAggiornamento gets a getter but no setter.
        RegisterPropertyEntries(new() { 
            
            // PazientiArrivo118 
            new ("PazientiArrivo118Verde", 
                x => (
                    x?.ProntoSoccorsoItems?.PazientiArrivo118Verde, 
                    x?.ProntoSoccorsoItems is not null), 
                (x, value) => {if (x?.ProntoSoccorsoItems is not null) x.ProntoSoccorsoItems.PazientiArrivo118Verde = value; }), 
            new ("PazientiArrivo118VerdeBackground", 
                x => x, 
                x => x.ProntoSoccorsoItems), 
            new ("PazientiArrivo118VerdeBackgroundIsVisible", 
                x => (
                    x?.WhiteFrameIsVisible ?? false, 
                    x is not null), 
                (x, value) => {if (x is not null) x.WhiteFrameIsVisible = value; }), 
            new ("PazientiArrivo118Bianco", 
                x => (
                    x?.ProntoSoccorsoItems?.PazientiArrivo118Bianco, 
                    x?.ProntoSoccorsoItems is not null), 
                (x, value) => {if (x?.ProntoSoccorsoItems is not null) x.ProntoSoccorsoItems.PazientiArrivo118Bianco = value; }), 
            new ("PazientiArrivo118BiancoBackground", 
                x => x, 
                x => x.ProntoSoccorsoItems), 
            new ("PazientiArrivo118BiancoBackgroundIsVisible", 
                x => (
                    x?.RedFrameIsVisible ?? false, 
                    x is not null), 
                (x, value) => {if (x is not null) x.RedFrameIsVisible = value; }), 
            new ("PazientiAttesaRosso", 
                x => (
                    x?.ProntoSoccorsoItems?.PazientiAttesaRosso, 
                    x?.ProntoSoccorsoItems is not null), 
                (x, value) => {if (x?.ProntoSoccorsoItems is not null) x.ProntoSoccorsoItems.PazientiAttesaRosso = value; }), 
            new ("PazientiAttesaRossoBackground", 
                x => x, 
                x => x.ProntoSoccorsoItems), 
            new ("PazientiAttesaRossoBackgroundIsVisible", 
                x => (
                    x?.YellowFrameIsVisible ?? false, 
                    x is not null), 
                (x, value) => {if (x is not null) x.YellowFrameIsVisible = value; }), 
            new ("PazientiAttesaGiallo", 
                x => (
                    x?.ProntoSoccorsoItems?.PazientiAttesaGiallo, 
                    x?.ProntoSoccorsoItems is not null), 
                (x, value) => {if (x?.ProntoSoccorsoItems is not null) x.ProntoSoccorsoItems.PazientiAttesaGiallo = value; }), 
            new ("PazientiAttesaGialloBackground", 
                x => x, 
                x => x.ProntoSoccorsoItems), 
            new ("PazientiAttesaGialloBackgroundIsVisible", 
                x => (
                    x?.OrangeFrameIsVisible ?? false, 
                    x is not null), 
                (x, value) => {if (x is not null) x.OrangeFrameIsVisible = value; }), 
            new ("PazientiAttesaArancione", 
                x => (
                    x?.ProntoSoccorsoItems?.PazientiAttesaArancione, 
                    x?.ProntoSoccorsoItems is not null), 
                (x, value) => {if (x?.ProntoSoccorsoItems is not null) x.ProntoSoccorsoItems.PazientiAttesaArancione = value; }), 
            new ("PazientiAttesaArancioneBackground", 
                x => x, 
                x => x.ProntoSoccorsoItems), 
            new ("PazientiAttesaArancioneBackgroundIsVisible", 
                x => (
                    x?.AzureFrameIsVisible ?? false, 
                    x is not null), 
                (x, value) => {if (x is not null) x.AzureFrameIsVisible = value; }), 
            new ("PazientiAttesaAzzurro", 
                x => (
                    x?.ProntoSoccorsoItems?.PazientiAttesaAzzurro, 
                    x?.ProntoSoccorsoItems is not null), 
                (x, value) => {if (x?.ProntoSoccorsoItems is not null) x.ProntoSoccorsoItems.PazientiAttesaAzzurro = value; }), 
            new ("PazientiAttesaAzzurroBackground", 
                x => x, 
                x => x.ProntoSoccorsoItems), 
            new ("PazientiAttesaAzzurroBackgroundIsVisible", 
                x => (
                    x?.GreenFrameIsVisible ?? false, 
                    x is not null), 
                (x, value) => {if (x is not null) x.GreenFrameIsVisible = value; }), 
            new ("PazientiAttesaVerde", 
                x => (
                    x?.ProntoSoccorsoItems?.PazientiAttesaVerde, 
                    x?.ProntoSoccorsoItems is not null), 
                (x, value) => {if (x?.ProntoSoccorsoItems is not null) x.ProntoSoccorsoItems.PazientiAttesaVerde = value; }), 
            new ("PazientiAttesaVerdeBackground", 
                x => x, 
                x => x.ProntoSoccorsoItems), 
            new ("PazientiAttesaVerdeBackgroundIsVisible", 
                x => (
                    x?.WhiteFrameIsVisible ?? false, 
                    x is not null), 
                (x, value) => {if (x is not null) x.WhiteFrameIsVisible = value; }), 
            new ("PazientiAttesaBianco", 
                x => (
                    x?.ProntoSoccorsoItems?.PazientiAttesaBianco, 
                    x?.ProntoSoccorsoItems is not null), 
                (x, value) => {if (x?.ProntoSoccorsoItems is not null) x.ProntoSoccorsoItems.PazientiAttesaBianco = value; }), 
            new ("PazientiAttesaBiancoBackground", 
                x => x, 
                x => x.ProntoSoccorsoItems), 
            new ("PazientiAttesaBiancoBackgroundIsVisible", 
                x => (
                    x?.RedFrameIsVisible ?? false, 
                    x is not null), 
                (x, value) => {if (x is not null) x.RedFrameIsVisible = value; }), 
            new ("PazientiAttesaBiancoBackgroundIsVisible", 
                x => (
                    x?.YellowFrameIsVisible ?? false, 
                    x is not null), 
                (x, value) => {if (x is not null) x.YellowFrameIsVisible = value; }), 
            new ("PazientiAttesaBiancoBackgroundIsVisible", 
                x => (
                    x?.OrangeFrameIsVisible ?? false, 
                    x is not null), 
                (x, value) => {if (x is not null) x.OrangeFrameIsVisible = value; }), 
            new ("PazientiAttesaBiancoBackgroundIsVisible", 
                x => (
                    x?.AzureFrameIsVisible ?? false, 
                    x is not null), 
                (x, value) => {if (x is not null) x.AzureFrameIsVisible = value; }), 
            new ("TempoAzzurro", 
                x => (
                    x?.ProntoSoccorsoItems?.TempoAzzurro, 
                    x?.ProntoSoccorsoItems is not null), 
                (x, value) => {if (x?.ProntoSoccorsoItems is not null) x.ProntoSoccorsoItems.TempoAzzurro = value; }), 
            new ("TempoAzzurroBackground", 
                x => x, 
                x => x.ProntoSoccorsoItems), 
            new ("TempoAzzurroBackgroundIsVisible", 
                x => (
                    x?.GreenFrameIsVisible ?? false, 
                    x is not null), 
                (x, value) => {if (x is not null) x.GreenFrameIsVisible = value; }), 
            new ("TempoVerde", 
                x => (
                    x?.ProntoSoccorsoItems?.TempoVerde, 
                    x?.ProntoSoccorsoItems is not null), 
                (x, value) => {if (x?.ProntoSoccorsoItems is not null) x.ProntoSoccorsoItems.TempoVerde = value; }), 
            new ("TempoVerdeBackground", 
                x => x, 
                x => x.ProntoSoccorsoItems), 
            new ("TempoVerdeBackgroundIsVisible", 
                x => (
                    x?.WhiteFrameIsVisible ?? false, 
                    x is not null), 
                (x, value) => {if (x is not null) x.WhiteFrameIsVisible = value; }), 
            new ("TempoBianco", 
                x => (
                    x?.ProntoSoccorsoItems?.TempoBianco, 
                    x?.ProntoSoccorsoItems is not null), 
                (x, value) => {if (x?.ProntoSoccorsoItems is not null) x.ProntoSoccorsoItems.TempoBianco = value; }), 
            new ("TempoBiancoBackground", 
                x => x, 
                x => x.ProntoSoccorsoItems), 
            // PercorsoSelezionato 
            new ("TipoPercorsoSelezionato", 
                x => (
                    x?.TipoPercorsoSelezionato, 
                    x is not null), 
                (x, value) => {if (x is not null) x.TipoPercorsoSelezionato = value; }), 
            new ("TempoPercorsoSelezionato", 
                x => (
                    x?.TempoPercorsoSelezionato, 
                    x is not null), 
                (x, value) => {if (x is not null) x.TempoPercorsoSelezionato = value; }), 
            new ("UltimoAggiornamento", 
                x => (
                    x?.ProntoSoccorsoItems?.UltimoAggiornamento, 
                    x?.ProntoSoccorsoItems is not null))});
        // Runs only after RegisterPropertyEntries, so initial values are set with the full list of
        // entries in place.
        InitializePropertyValues();
    }
}
