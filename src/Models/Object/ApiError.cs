/*
 * Maps an error XML root's message and status children, keeping both as strings.
 */
using System.Xml.Serialization;

namespace SyroRa.Models.Object
{
    [XmlRoot(ElementName = "error")]
    public class ApiError
    {
        [XmlElement(ElementName = "message")]
        public string Message { get; set; }

        [XmlElement(ElementName = "status")]
        public string Status { get; set; }
    }
}
