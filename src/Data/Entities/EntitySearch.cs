/*
 * Row shape for stored search results, with attributes for two mappers: XmlSerializer fills the
 * properties from the elements named in XmlElement, and the sqlite-net Table and PrimaryKey
 * attributes name the table and its key. Apart from the two coordinates, Psid and Id, every value
 * is kept as a string, so any number or time parsing is left to the reader. Element names join
 * words with a double underscore, so pazienti__attesa__rosso fills PazientiAttesaRosso.
 */
using System.Xml.Serialization;
using SQLite;

namespace SyroRa.Data.Entities;

[Table("EntitySearch")]
public class EntitySearch
{
    /// <summary>
    /// Has no XmlElement name, so XmlSerializer reads it from an element called Id if there is one
    /// and otherwise leaves it 0. The Entity Framework context sets this same property as the key,
    /// by its name.
    /// </summary>
    [PrimaryKey]
    public long Id { get; set; }

    /// <summary>
    /// XmlSerializer parses this text in XML number format, so a value like 41.9 works, but an
    /// empty element or one with a comma decimal makes deserialization fail.
    /// </summary>
    [XmlElement(ElementName = "coordLat")]
    public double CoordLat { get; set; }

    [XmlElement(ElementName = "coordLng")]
    public double CoordLng { get; set; }

    /// <summary>
    /// Kept as text even though the coordinates are numeric, so whatever the XML holds here passes
    /// through unparsed.
    /// </summary>
    [XmlElement(ElementName = "distanza")]
    public string? Distanza { get; set; }

    /// <summary>
    /// Numeric like the coordinates, so non-numeric text here also makes deserialization fail, and
    /// a missing element leaves it 0.
    /// </summary>
    [XmlElement(ElementName = "psid")]
    public long Psid { get; set; }

    [XmlElement(ElementName = "indirizzo")]
    public string? Indirizzo { get; set; }

    [XmlElement(ElementName = "nome")]
    public string? Nome { get; set; }

    [XmlElement(ElementName = "note")]
    public string? Note { get; set; }

    /// <summary>
    /// These eighteen properties follow one grid: three groups (arrivo118, attesa, visita) times
    /// six colour suffixes, each filled from the matching double-underscore element.
    /// </summary>
    [XmlElement(ElementName = "pazienti__arrivo118__arancione")]
    public string? PazientiArrivo118Arancione { get; set; }

    [XmlElement(ElementName = "pazienti__arrivo118__azzurro")]
    public string? PazientiArrivo118Azzurro { get; set; }

    [XmlElement(ElementName = "pazienti__arrivo118__bianco")]
    public string? PazientiArrivo118Bianco { get; set; }

    [XmlElement(ElementName = "pazienti__arrivo118__giallo")]
    public string? PazientiArrivo118Giallo { get; set; }

    [XmlElement(ElementName = "pazienti__arrivo118__rosso")]
    public string? PazientiArrivo118Rosso { get; set; }

    [XmlElement(ElementName = "pazienti__arrivo118__verde")]
    public string? PazientiArrivo118Verde { get; set; }

    [XmlElement(ElementName = "pazienti__attesa__arancione")]
    public string? PazientiAttesaArancione { get; set; }

    [XmlElement(ElementName = "pazienti__attesa__azzurro")]
    public string? PazientiAttesaAzzurro { get; set; }

    [XmlElement(ElementName = "pazienti__attesa__bianco")]
    public string? PazientiAttesaBianco { get; set; }

    [XmlElement(ElementName = "pazienti__attesa__giallo")]
    public string? PazientiAttesaGiallo { get; set; }

    [XmlElement(ElementName = "pazienti__attesa__rosso")]
    public string? PazientiAttesaRosso { get; set; }

    [XmlElement(ElementName = "pazienti__attesa__verde")]
    public string? PazientiAttesaVerde { get; set; }

    [XmlElement(ElementName = "pazienti__visita__arancione")]
    public string? PazientiVisitaArancione { get; set; }

    [XmlElement(ElementName = "pazienti__visita__azzurro")]
    public string? PazientiVisitaAzzurro { get; set; }

    [XmlElement(ElementName = "pazienti__visita__bianco")]
    public string? PazientiVisitaBianco { get; set; }

    [XmlElement(ElementName = "pazienti__visita__giallo")]
    public string? PazientiVisitaGiallo { get; set; }

    [XmlElement(ElementName = "pazienti__visita__rosso")]
    public string? PazientiVisitaRosso { get; set; }

    [XmlElement(ElementName = "pazienti__visita__verde")]
    public string? PazientiVisitaVerde { get; set; }

    [XmlElement(ElementName = "presidio__ospedaliero")]
    public string? PresidioOspedaliero { get; set; }

    /// <summary>
    /// The tempo elements are strings too, and a tempo element missing from the XML leaves its
    /// property null.
    /// </summary>
    [XmlElement(ElementName = "tempo__giallo")]
    public string? TempoGiallo { get; set; }

    [XmlElement(ElementName = "tempo__arrivo")]
    public string? TempoArrivo { get; set; }

    [XmlElement(ElementName = "tempo__arrivo__piedi")]
    public string? TempoArrivoPiedi { get; set; }

    [XmlElement(ElementName = "tempo__azzurro")]
    public string? TempoAzzurro { get; set; }

    [XmlElement(ElementName = "tempo__bianco")]
    public string? TempoBianco { get; set; }

    [XmlElement(ElementName = "tempo__max__attesa__azzurro")]
    public string? TempoMaxAttesaAzzurro { get; set; }

    [XmlElement(ElementName = "tempo__max__attesa__bianco")]
    public string? TempoMaxAttesaBianco { get; set; }

    [XmlElement(ElementName = "tempo__max__attesa__verde")]
    public string? TempoMaxAttesaVerde { get; set; }

    [XmlElement(ElementName = "tempo__rosso")]
    public string? TempoRosso { get; set; }

    [XmlElement(ElementName = "tempo__verde")]
    public string? TempoVerde { get; set; }

    [XmlElement(ElementName = "tipologia")]
    public string? Tipologia { get; set; }

    [XmlElement(ElementName = "ultimo__aggiornamento")]
    public string? UltimoAggiornamento { get; set; }

    [XmlElement(ElementName = "url")]
    public string? Url { get; set; }
}
