/*
 * Newtonsoft models for a geocoding-style JSON reply, where formatted_address and
 * geometry.location.lat/lng nest through GeolocationModel, GeometryModel and LocationModel.
 */
using Newtonsoft.Json;

namespace SyroRa.Models.AttributesModels
{
    public class GeolocationModel 
    {
        [JsonProperty("formatted_address")]
        public string Address { get; set; }

        /// <summary>
        /// If the JSON has no geometry key this stays null, so Locations.Location access needs a
        /// null check.
        /// </summary>
        [JsonProperty("geometry")]
        public GeometryModel Locations { get; set; }
    }

    public class GeometryModel
    {
        [JsonProperty("location")]
        public LocationModel Location { get; set; }
    }

    public class LocationModel
    {
        /// <summary>
        /// Keys missing from the JSON leave these doubles at 0 and the bools false, so 0,0 can mean
        /// "absent" rather than a real position.
        /// </summary>
        [JsonProperty("lat")]
        public double CoordLat { get; set; }

        [JsonProperty("lng")]
        public double CoordLng { get; set; }

        [JsonProperty("accuracy")]
        public double Accuracy { get; set; }

        [JsonProperty("altitude")]
        public double Altitude { get; set; }

        [JsonProperty("verticalAccuracy")]
        public double VerticalAccuracy { get; set; }

        [JsonProperty("reducedAccuracy")]
        public bool ReducedAccuracy { get; set; }

        [JsonProperty("isFromMockProvider")]
        public bool IsFromMockProvider { get; set; }
    }
}
