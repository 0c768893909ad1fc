/*
 * Entity that is both stored in the SQLite table Distance and filled by XmlSerializer from ps
 * elements, as DistanceContainer shows. Each property pairs a SQLite column with the XML element
 * named in its attribute. Renaming a property therefore changes the column but leaves the XML
 * mapping alone. Only Id, the two coordinates and Psid are numeric; every other value, counts and
 * times included, stays the raw text the XML carried.
 */
using SQLite;
using System.Xml.Serialization;

namespace SyroRa.Data.Entities
{
    [Table("Distance")]
    public class Distance
    {
        /// <summary>
        /// With no XmlElement attribute, the serializer matches an element named Id, and when the
        /// feed has no such element Id stays 0.
        /// </summary>
        [PrimaryKey]
        public long Id { get; set; }

        /// <summary>
        /// XmlSerializer parses this as an xs:double, which needs a dot as decimal separator. A
        /// value it cannot parse makes the whole deserialization throw.
        /// </summary>
        [XmlElement(ElementName = "coordLat")]
        public double CoordLat { get; set; }

        [XmlElement(ElementName = "coordLng")]
        public double CoordLng { get; set; }

        /// <summary>
        /// This value is kept as a string, so it must be parsed before any numeric comparison;
        /// compared as text, "9" sorts after "10".
        /// </summary>
        [XmlElement(ElementName = "distanza")]
        public string Distanza { get; set; }

        [XmlElement(ElementName = "psid")]
        public long Psid { get; set; }

        [XmlElement(ElementName = "indirizzo")]
        public string Indirizzo { get; set; }

        [XmlElement(ElementName = "nome")]
        public string Nome { get; set; }

        [XmlElement(ElementName = "note")]
        public string Note { get; set; }
        /// <summary>
        /// The eighteen properties from here on form three groups, PazientiArrivo118,
        /// PazientiAttesa and PazientiVisita, with one string per colour in each group. A missing
        /// element leaves its property null.
        /// </summary>
        [XmlElement(ElementName = "pazienti__arrivo118__arancione")]
        public string PazientiArrivo118Arancione { get; set; }

        [XmlElement(ElementName = "pazienti__arrivo118__azzurro")]
        public string PazientiArrivo118Azzurro { get; set; }

        [XmlElement(ElementName = "pazienti__arrivo118__bianco")]
        public string PazientiArrivo118Bianco { get; set; }

        [XmlElement(ElementName = "pazienti__arrivo118__giallo")]
        public string PazientiArrivo118Giallo { get; set; }

        [XmlElement(ElementName = "pazienti__arrivo118__rosso")]
        public string PazientiArrivo118Rosso { get; set; }

        [XmlElement(ElementName = "pazienti__arrivo118__verde")]
        public string PazientiArrivo118Verde { get; set; }

        [XmlElement(ElementName = "pazienti__attesa__arancione")]
        public string PazientiAttesaArancione { get; set; }

        [XmlElement(ElementName = "pazienti__attesa__azzurro")]
        public string PazientiAttesaAzzurro { get; set; }

        [XmlElement(ElementName = "pazienti__attesa__bianco")]
        public string PazientiAttesaBianco { get; set; }

        [XmlElement(ElementName = "pazienti__attesa__giallo")]
        public string PazientiAttesaGiallo { get; set; }

        [XmlElement(ElementName = "pazienti__attesa__rosso")]
        public string PazientiAttesaRosso { get; set; }

        [XmlElement(ElementName = "pazienti__attesa__verde")]
        public string PazientiAttesaVerde { get; set; }

        [XmlElement(ElementName = "pazienti__visita__arancione")]
        public string PazientiVisitaArancione { get; set; }

        [XmlElement(ElementName = "pazienti__visita__azzurro")]
        public string PazientiVisitaAzzurro { get; set; }

        [XmlElement(ElementName = "pazienti__visita__bianco")]
        public string PazientiVisitaBianco { get; set; }

        [XmlElement(ElementName = "pazienti__visita__giallo")]
        public string PazientiVisitaGiallo { get; set; }

        [XmlElement(ElementName = "pazienti__visita__rosso")]
        public string PazientiVisitaRosso { get; set; }

        [XmlElement(ElementName = "pazienti__visita__verde")]
        public string PazientiVisitaVerde { get; set; }

        [XmlElement(ElementName = "presidio__ospedaliero")]
        public string PresidioOspedaliero { get; set; }

        /// <summary>
        /// The Tempo properties are strings too: an empty element yields an empty string and a
        /// missing one yields null, so readers must handle both before parsing.
        /// </summary>
        [XmlElement(ElementName = "tempo__giallo")]
        public string TempoGiallo { get; set; }

        [XmlElement(ElementName = "tempo__arrivo")]
        public string TempoArrivo { get; set; }

        [XmlElement(ElementName = "tempo__arrivo__piedi")]
        public string TempoArrivoPiedi { get; set; }

        [XmlElement(ElementName = "tempo__azzurro")]
        public string TempoAzzurro { get; set; }

        [XmlElement(ElementName = "tempo__bianco")]
        public string TempoBianco { get; set; }

        [XmlElement(ElementName = "tempo__max__attesa__azzurro")]
        public string TempoMaxAttesaAzzurro { get; set; }

        [XmlElement(ElementName = "tempo__max__attesa__bianco")]
        public string TempoMaxAttesaBianco { get; set; }

        [XmlElement(ElementName = "tempo__max__attesa__verde")]
        public string TempoMaxAttesaVerde { get; set; }

        [XmlElement(ElementName = "tempo__rosso")]
        public string TempoRosso { get; set; }

        [XmlElement(ElementName = "tempo__verde")]
        public string TempoVerde { get; set; }

        [XmlElement(ElementName = "tipologia")]
        public string Tipologia { get; set; }

        /// <summary>
        /// This is stored verbatim as text, and no date parsing happens here.
        /// </summary>
        [XmlElement(ElementName = "ultimo__aggiornamento")]
        public string UltimoAggiornamento { get; set; }

        [XmlElement(ElementName = "url")]
        public string Url { get; set; }
    }
}
