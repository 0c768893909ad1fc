using System.ComponentModel;
using Microsoft.Maui.Controls.Maps;
using SyroRa.Views.ViewModels.Maps;

namespace SyroRa.Views.ViewPages.Maps;

public partial class MapView : ContentPageBase
{
    private readonly MapViewModel _model;

    public MapView(MapViewModel model)
    {
        InitializeComponent();
        BindingContext = model;
        _model = model;
    }

    // Carica i pin della lista e della posizione correnti; la mappa segue la regione calcolata
    protected override void OnAppearing()
    {
        _model.PropertyChanged += OnModelPropertyChanged;
        base.OnAppearing();
    }

    protected override void OnDisappearing()
    {
        _model.PropertyChanged -= OnModelPropertyChanged;
        base.OnDisappearing();
    }

    private void OnModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(MapViewModel.MapSpan) && _model.MapSpan != null)
            Map.MoveToRegion(_model.MapSpan);
    }

    // Gestione evento click sulla finestra informazioni del pin
    private async void OnPinClicked(object sender, PinClickedEventArgs e)
        => await _model.OnPinClicked((Pin)sender);

    // Gestione evento pressione sul marker
    private async void OnMarkerClicked(object sender, PinClickedEventArgs e)
        => await _model.OnMarkerClicked((Pin)sender);
}
