// Stand-in for Microsoft.Maui.Maps: the map's region, distances and the map handler over the
// Android map view stand-in. Called members only.
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Handlers;

namespace Microsoft.Maui.Maps
{
    public readonly struct Distance
    {
        private const double MetersPerKilometer = 1000;

        private Distance(double meters) => Meters = meters;

        public double Meters { get; }
        public double Kilometers => Meters / MetersPerKilometer;

        public static Distance FromMeters(double meters) => new(meters);
        public static Distance FromKilometers(double kilometers) => new(kilometers * MetersPerKilometer);
    }

    /// <summary>A region of the map: its centre and the degrees of latitude and longitude it spans.</summary>
    public sealed class MapSpan
    {
        private const double EarthRadiusKm = 6371;

        public MapSpan(Location center, double latitudeDegrees, double longitudeDegrees)
        {
            Center = center;
            LatitudeDegrees = Math.Min(Math.Max(latitudeDegrees, 8.99322E-05), 90);
            LongitudeDegrees = Math.Min(Math.Max(longitudeDegrees, 8.99322E-05), 180);
        }

        public Location Center { get; }
        public double LatitudeDegrees { get; }
        public double LongitudeDegrees { get; }

        /// <summary>Half the smaller side of the region.</summary>
        public Distance Radius => Distance.FromKilometers(Math.Min(
            LatitudeDegrees * Math.PI / 180 * EarthRadiusKm,
            LongitudeDegrees * Math.PI / 180 * EarthRadiusKm * Math.Cos(Center.Latitude * Math.PI / 180)) / 2);

        public static MapSpan FromCenterAndRadius(Location center, Distance radius)
        {
            var latDegrees = 2 * radius.Kilometers / EarthRadiusKm * 180 / Math.PI;
            var lngDegrees = latDegrees / Math.Cos(center.Latitude * Math.PI / 180);
            return new MapSpan(center, latDegrees, lngDegrees);
        }
    }

    public interface IMap : IView
    {
        MapSpan? VisibleRegion { get; }
    }
}

namespace Microsoft.Maui.Maps.Handlers
{
    /// <summary>Connects a map to the Android map view stand-in, as MAUI's Android map handler does.</summary>
    public class MapHandler : ViewHandler<IMap, Android.Gms.Maps.MapView>
    {
        public static readonly IPropertyMapper<IMap, MapHandler> Mapper = new PropertyMapper<IMap, MapHandler>(ViewMapper);

        public MapHandler() : base(Mapper) { }

        protected override Android.Gms.Maps.MapView CreatePlatformView() => new();
    }
}
