/*
 * A two-button picker for the transport type. A click takes the button's CommandParameter as the
 * key, repaints every button in the theme's base color and highlights the button that matches the
 * key. The key is then written to the two-way bindable TransportTypeValue, so a bound source
 * receives the selection.
 */
using Microsoft.Maui.ApplicationModel;

namespace SyroRa.Views.Controls;

public partial class TransportTypeControl : ContentView
{
    private readonly Dictionary<string, ImageButton> transportTypeButtons;
    private static readonly Dictionary<string, string> ButtonColors = new()
    {
        { "TempoAuto", GetButtonColor() },
        { "TempoPiedi", GetButtonColor() }
    };

    public static readonly BindableProperty TransportTypeValueProperty =
        BindableProperty.Create(nameof(TransportTypeValue), typeof(string), typeof(TransportTypeControl), "TempoAuto", BindingMode.TwoWay);


    public TransportTypeControl()
    {
        InitializeComponent();
        // Keys must equal the buttons' CommandParameter strings. If a key has no match, every
        // button keeps the base color, but TransportTypeValue is still set.
        transportTypeButtons = new Dictionary<string, ImageButton>
        {
            { "TempoAuto", TempoAutoButton },
            { "TempoPiedi", TempoPiediButton }
        };
    }
    public string TransportTypeValue
    {
        get => (string)GetValue(TransportTypeValueProperty);
        set => SetValue(TransportTypeValueProperty, value);
    }

    void ImageButton_Clicked(object sender, EventArgs e)
    {
        if (sender is ImageButton button)
        {
            var transportTypeValue = button.CommandParameter as string;
            UpdateButtonColors(transportTypeValue);
        }
    }

    private void UpdateButtonColors(string transportTypeValue)
    {
        // Resetting every button first leaves at most one button highlighted.
        foreach (var button in transportTypeButtons.Values)
        {
            button.BackgroundColor = Color.FromRgba(GetButtonColor());
        }

        if (transportTypeButtons.ContainsKey(transportTypeValue))
        {
            transportTypeButtons[transportTypeValue].BackgroundColor = Color.FromRgba(GetButtonClickedColor());
        }
        TransportTypeValue = transportTypeValue;
    }

    private static string GetButtonColor()
    {
        // The theme is read on each call, so colors follow the theme in effect at the time of the
        // click.
        var theme = Application.Current.RequestedTheme;
        return theme == AppTheme.Dark ? "#212121" : "#0e2c50";
    }

    private static string GetButtonClickedColor()
    {
        var theme = Application.Current.RequestedTheme;
        return theme == AppTheme.Dark ? "#595757" : "#5aa8fc";
    }

}
