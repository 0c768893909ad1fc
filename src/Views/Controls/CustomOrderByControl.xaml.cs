/*
 * A bindable sort-choice selector with three buttons. Clicking one repaints every button in the
 * theme's default color, highlights the button whose key matches the clicked button's
 * CommandParameter, then stores that string in OrderByValue, which binds two-way by default.
 * Colors are re-read from the current app theme on each click.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using SyroRa.Resources.AppResources;

namespace SyroRa.Views.Controls;

public partial class CustomOrderByControl : ContentView
{
    public static readonly BindableProperty OrderByValueProperty = BindableProperty.Create(
        propertyName: "OrderByValue",
        returnType: typeof(string),
        declaringType: typeof(CustomOrderByControl),
        defaultValue: "AttesaBianco",
        defaultBindingMode: BindingMode.TwoWay);

    /// <summary>
    /// Values are computed once, when the type is first initialized, so they reflect the theme
    /// active at that moment.
    /// </summary>
    private static readonly Dictionary<string, string> ButtonColors = new Dictionary<string, string>
    {
        { "AttesaBianco", GetButtonColor() },
        { "AttesaVerde", GetButtonColor() },
        { "SoloPercorrenza", GetButtonColor() }
    };

    private readonly Dictionary<string, Button> orderByButtons;

    public CustomOrderByControl()
    {
        InitializeComponent();

        // Built after InitializeComponent, which creates the named buttons. Keys are matched
        // against each button's CommandParameter string.
        orderByButtons = new Dictionary<string, Button>
        {
            { "AttesaBianco", AttesaBiancoButton },
            { "AttesaVerde", AttesaVerdeButton },
            { "SoloPercorrenza", SoloPercorrenzaButton }
        };
    }

    public string OrderByValue
    {
        get => (string)GetValue(OrderByValueProperty);
        set => SetValue(OrderByValueProperty, value);
    }

    private void Button_Clicked(object sender, EventArgs e)
    {
        if (sender is Button button)
        {
            var orderByValue = button.CommandParameter as string;
            UpdateButtonColors(orderByValue);
        }
    }

    private void UpdateButtonColors(string orderByValue)
    {
        foreach (var btn in orderByButtons.Values)
        {
            btn.BackgroundColor = Color.FromRgba(GetButtonColor());
        }

        // A parameter matching no key leaves all buttons in the default color, yet OrderByValue is
        // still set below.
        if (orderByButtons.ContainsKey(orderByValue))
        {
            orderByButtons[orderByValue].BackgroundColor = Color.FromRgba(GetButtonClickedColor());
        }

        OrderByValue = orderByValue;
    }

    private static string GetButtonColor() => Application.Current.RequestedTheme == AppTheme.Dark ? "#212121" : "#0e2c50";
    private static string GetButtonClickedColor() => Application.Current.RequestedTheme == AppTheme.Dark ? "#595757" : "#5aa8fc";
}
