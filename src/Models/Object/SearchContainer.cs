/*
 * Maps the same ListaPS/ps XML shape as DistanceContainer, but into EntitySearch items.
 */
using SyroRa.Data.Entities;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SyroRa.Models.Object
{
    [XmlRoot(ElementName = "ListaPS")]
    public class SearchContainer
    {
        [XmlElement(ElementName = "ps")]
        public List<EntitySearch> Results { get; set; }
    }
}
