using CommunityToolkit.Mvvm.ComponentModel;
using SyroRa.Data.Entities;
using System.Collections.ObjectModel;

namespace SyroRa.Services.StoreService;

/// <summary>
/// The PS list shown and the position it was found for, shared by the list and the map.
/// </summary>
public class ProntoSoccorsoStore : ObservableObject, IProntoSoccorsoStore
{
    private ObservableCollection<Distance> _items = new();
    private string _lat;
    private string _lng;

    public ObservableCollection<Distance> Items
    {
        get => _items;
        set => SetProperty(ref _items, value);
    }

    public string Lat
    {
        get => _lat;
        set => SetProperty(ref _lat, value);
    }

    public string Lng
    {
        get => _lng;
        set => SetProperty(ref _lng, value);
    }

    public void UpdateCoordinates(string lat, string lng)
    {
        _lat = lat;
        _lng = lng;
        OnPropertyChanged(nameof(Lat));
        OnPropertyChanged(nameof(Lng));
    }
}
