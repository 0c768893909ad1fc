/*
 * Extends the MAUI Map with a boolean HidePoi flag stored in a BindableProperty, so XAML or data
 * bindings can set it.
 */
using Microsoft.Maui.Controls.Maps;

namespace SyroRa.Views.Controls;

public class NoPoiMap : Map
{
    public NoPoiMap() : base() { }

    public NoPoiMap(Microsoft.Maui.Maps.MapSpan region) : base(region) { }

    public bool HidePoi
    {
        get => (bool)GetValue(HidePoiProperty);
        set => SetValue(HidePoiProperty, value);
    }

    /// <summary>
    /// The default is true, so any map that never sets HidePoi reads it as true.
    /// </summary>
    public static readonly BindableProperty HidePoiProperty =
        BindableProperty.Create(nameof(HidePoi), typeof(bool),
            typeof(NoPoiMap), true);
}
