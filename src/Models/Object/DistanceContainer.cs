/*
 * The ListaPS root's repeated ps children, which sit directly under the root, deserialize into
 * Distance entities.
 */
using SyroRa.Data.Entities;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SyroRa.Models.Object
{
    [XmlRoot(ElementName = "ListaPS")]
    public class DistanceContainer
    {
        [XmlElement(ElementName = "ps")]
        public List<Distance> Results { get; set; }
    }
}
