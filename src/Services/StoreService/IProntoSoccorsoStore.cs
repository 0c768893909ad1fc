/*
 * Shared state that views can bind to through INotifyPropertyChanged: a Distance collection plus
 * latitude and longitude held as strings.
 */
using SyroRa.Data.Entities;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace SyroRa.Services.StoreService;

public interface IProntoSoccorsoStore : INotifyPropertyChanged
{
    ObservableCollection<Distance> Items { get; set; }

    string Lat { get; set; }
    string Lng { get; set; }

    /// <summary>
    /// Takes both coordinates in one call, where the Lat and Lng setters each take one.
    /// </summary>
    void UpdateCoordinates(string lat, string lng);
}
