using Microsoft.Maui.ApplicationModel;

namespace SyroRa.Views.Controls;

public partial class TransportTypeControl : ContentView
{
    private readonly Dictionary<string, ImageButton> filterButtons;
    private static readonly Dictionary<string, string> ButtonColors = new()
    {
        { "TempoAuto", GetButtonColor() },
        { "TempoPiedi", GetButtonColor() }
    };

    public static readonly BindableProperty OrderByValueProperty =
        BindableProperty.Create(nameof(OrderByValue), typeof(string), typeof(TransportTypeControl), "TempoAuto", BindingMode.TwoWay);


    public TransportTypeControl()
    {
        InitializeComponent();
        // Must follow InitializeComponent, which assigns the named buttons; before it, they are
        // null.
        filterButtons = new Dictionary<string, ImageButton>
        {
            { "TempoAuto", TempoAutoButton },
            { "TempoPiedi", TempoPiediButton }
        };
    }
    public string OrderByValue
    {
        get => (string)GetValue(OrderByValueProperty);
        set => SetValue(OrderByValueProperty, value);
    }

    void ImageButton_Clicked(object sender, EventArgs e)
    {
        if (sender is ImageButton button)
        {
            var filterValue = button.CommandParameter as string;
            UpdateButtonColors(filterValue);
        }
    }

    /// <summary>
    /// Every button is reset first, so exactly one ends highlighted. The colors are fixed values
    /// taken from the theme at click time.
    /// </summary>
    private void UpdateButtonColors(string filterValue)
    {
        foreach (var button in filterButtons.Values)
        {
            button.BackgroundColor = Color.FromRgba(GetButtonColor());
        }

        // Keys must match the CommandParameter values set in XAML.
        if (filterButtons.ContainsKey(filterValue))
        {
            filterButtons[filterValue].BackgroundColor = Color.FromRgba(GetButtonClickedColor());
        }
        // TwoWay default pushes the choice back to the bound source.
        OrderByValue = filterValue;
    }

    private static string GetButtonColor()
    {
        var theme = Application.Current.RequestedTheme;
        return theme == AppTheme.Dark ? "#212121" : "#0e2c50";
    }

    private static string GetButtonClickedColor()
    {
        var theme = Application.Current.RequestedTheme;
        return theme == AppTheme.Dark ? "#595757" : "#5aa8fc";
    }

}
