/*
 * Shows four filter buttons, highlights the chosen one and exposes the choice through the two-way
 * bindable FilterValue. The constructor maps each key to its button, then restores the filter
 * stored in AppPreferences. Each click passes the button's CommandParameter to UpdateButtonColors,
 * which recolors the buttons, sets FilterValue and saves the choice.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using SyroRa.Helpers;

namespace SyroRa.Views.Controls;

public partial class CustomFilterControl : ContentView
{
    /// <summary>
    /// Filled once when the type is initialized, so these colors reflect the theme at that moment
    /// only.
    /// </summary>
    private static readonly Dictionary<string, string> ButtonColors = new Dictionary<string, string>
    {
        { "GENERALE", GetButtonColor() },
        { "PEDIATRICO", GetButtonColor() },
        { "SPECIALISTICO", GetButtonColor() },
        { "TUTTI", GetButtonColor() }
    };

    /// <summary>
    /// Two-way binding lets a bound view model receive the selection made here.
    /// </summary>
    public static readonly BindableProperty FilterValueProperty =
        BindableProperty.Create(
            nameof(FilterValue),
            typeof(string),
            typeof(CustomFilterControl),
            defaultValue: "GENERALE",
            defaultBindingMode: BindingMode.TwoWay
    );

    private const string PrefKey = "CustomFilterControl.LastFilter";

    private readonly Dictionary<string, Button> filterButtons;

    public CustomFilterControl()
    {
        InitializeComponent();

        filterButtons = new Dictionary<string, Button>
        {
            { "GENERALE", GeneraleButton },
            { "PEDIATRICO", PediatricoButton },
            { "SPECIALISTICO", SpecialisticoButton },
            { "TUTTI", TuttiButton }
        };

        // Applica il colore in base al tema corrente
        // Carica l'ultimo filtro salvato e seleziona il bottone corrispondente
        var lastFilter = AppPreferences.GetLastFilter();
        UpdateButtonColors(lastFilter);
    }

    public string FilterValue
    {
        get => (string)GetValue(FilterValueProperty);
        set => SetValue(FilterValueProperty, value);
    }

    private void Button_Clicked(object sender, EventArgs e)
    {
        if (sender is Button button)
        {
            var filterValue = button.CommandParameter as string;
            UpdateButtonColors(filterValue);
        }
    }

    private void UpdateButtonColors(string filterValue)
    {
        foreach (var button in filterButtons.Values)
        {
            button.BackgroundColor = Color.FromRgba(GetButtonColor());
        }
        // A value matching no key leaves every button in the base color but still becomes
        // FilterValue and is saved.
        if (filterButtons.ContainsKey(filterValue))
        {
            filterButtons[filterValue].BackgroundColor = Color.FromRgba(GetButtonClickedColor());
        }

        // Assigning an equal value raises no change, so the detour through null makes bound
        // listeners see a repeated click on the same button.
        if (FilterValue == filterValue)
        {
            FilterValue = null;
            FilterValue = filterValue;
        }
        else
        {
            FilterValue = filterValue;
        }

        // Salva l'ultimo filtro selezionato
        AppPreferences.SetLastFilter(filterValue);
    }

    /// <summary>
    /// The theme is read on each call, so later recolors follow a theme switch.
    /// </summary>
    private static string GetButtonColor() =>
        Application.Current.RequestedTheme == AppTheme.Dark ? "#212121" : "#0e2c50";


    private static string GetButtonClickedColor() =>
       Application.Current.RequestedTheme == AppTheme.Dark ? "#595757" : "#5aa8fc";
}
