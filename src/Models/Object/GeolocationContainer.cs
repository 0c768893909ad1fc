/*
 * JSON wrapper whose results array deserializes into GeolocationModel entries.
 */
using SyroRa.Models.AttributesModels;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SyroRa.Models.Object
{
    public class GeolocationContainer
    {
        [JsonProperty("results")]
        public List<GeolocationModel> Results { get; set; }
    }
}
