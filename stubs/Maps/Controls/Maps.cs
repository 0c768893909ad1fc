// Stand-in for Microsoft.Maui.Controls.Maps: the Map control and its pins. Pins are made from
// ItemsSource and ItemTemplate as MAUI's Map makes them; the phone raises the pins' taps. The map
// gets its registered handler (MapHandler or the app's own) when it enters a window, as the
// Android renderer gives it one when the page is drawn.
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Maps;
using Microsoft.Maui.Platform;

namespace Microsoft.Maui.Controls.Maps
{
    public enum PinType { Generic, Place, SavedPin, SearchResult }

    public sealed class PinClickedEventArgs : EventArgs
    {
        public bool HideInfoWindow { get; set; }
    }

    public class Pin : Element
    {
        public static readonly BindableProperty LabelProperty = BindableProperty.Create(nameof(Label), typeof(string), typeof(Pin), default(string));
        public static readonly BindableProperty AddressProperty = BindableProperty.Create(nameof(Address), typeof(string), typeof(Pin), default(string));
        public static readonly BindableProperty LocationProperty = BindableProperty.Create(nameof(Location), typeof(Location), typeof(Pin), default(Location));
        public static readonly BindableProperty TypeProperty = BindableProperty.Create(nameof(Type), typeof(PinType), typeof(Pin), PinType.Generic);

        public string Label { get => (string)GetValue(LabelProperty); set => SetValue(LabelProperty, value); }
        public string Address { get => (string)GetValue(AddressProperty); set => SetValue(AddressProperty, value); }
        public Location Location { get => (Location)GetValue(LocationProperty); set => SetValue(LocationProperty, value); }
        public PinType Type { get => (PinType)GetValue(TypeProperty); set => SetValue(TypeProperty, value); }

        public event EventHandler<PinClickedEventArgs>? MarkerClicked;
        public event EventHandler<PinClickedEventArgs>? InfoWindowClicked;

        /// <summary>Whether the pin's info window is open: a touch on the marker opens it, closing the others.</summary>
        public bool InfoWindowShown { get; private set; }

        /// <summary>A touch on the marker; true when the info window is to stay hidden.</summary>
        public bool SendMarkerClick()
        {
            var args = new PinClickedEventArgs();
            MarkerClicked?.Invoke(this, args);
            foreach (var pin in (Parent as Map)?.Pins ?? new())
                pin.InfoWindowShown = false;
            InfoWindowShown = !args.HideInfoWindow;
            return args.HideInfoWindow;
        }

        public bool SendInfoWindowClick()
        {
            var args = new PinClickedEventArgs();
            InfoWindowClicked?.Invoke(this, args);
            return args.HideInfoWindow;
        }
    }

    public class Map : View, Microsoft.Maui.Maps.IMap
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(Map), null,
            propertyChanged: (b, o, n) => ((Map)b).OnItemsSourceChanged((IEnumerable?)o, (IEnumerable?)n));
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(Map), null,
            propertyChanged: (b, _, _) => ((Map)b).MakePins());

        public Map() : this(new MapSpan(new Location(41.890202, 12.492049), 0.1, 0.1)) { }

        public Map(MapSpan region)
        {
            MoveToRegion(region);
            Pins.CollectionChanged += (_, e) =>
            {
                foreach (Pin pin in e.NewItems ?? Array.Empty<Pin>())
                    pin.Parent = this;
            };
        }

        public IEnumerable? ItemsSource { get => (IEnumerable?)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate? ItemTemplate { get => (DataTemplate?)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public ObservableCollection<Pin> Pins { get; } = new();

        /// <summary>The region the map shows.</summary>
        public MapSpan? VisibleRegion { get; private set; }

        public void MoveToRegion(MapSpan mapSpan)
        {
            VisibleRegion = mapSpan;
            OnPropertyChanged(nameof(VisibleRegion));
        }

        protected override void OnPropertyChanged(string? propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(Window) && Handler == null && Window?.Handler?.MauiContext is { } context)
                this.ToHandler(context);
        }

        private void OnItemsSourceChanged(IEnumerable? oldSource, IEnumerable? newSource)
        {
            if (oldSource is INotifyCollectionChanged oldObservable)
                oldObservable.CollectionChanged -= OnItemsChanged;
            if (newSource is INotifyCollectionChanged newObservable)
                newObservable.CollectionChanged += OnItemsChanged;
            MakePins();
        }

        /// <summary>
        /// Any change to the items rebuilds every pin from the template, where MAUI's Map adds or
        /// removes only the pins of the changed items.
        /// </summary>
        private void OnItemsChanged(object? sender, NotifyCollectionChangedEventArgs e) => MakePins();

        private void MakePins()
        {
            if (ItemsSource == null || ItemTemplate == null)
                return;
            Pins.Clear();
            foreach (var item in ItemsSource)
            {
                var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
                var pin = (Pin)template.CreateContent();
                pin.BindingContext = item;
                Pins.Add(pin);
            }
        }
    }
}
