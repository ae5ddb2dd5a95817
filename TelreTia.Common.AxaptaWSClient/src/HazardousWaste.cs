/*
 * Plain data classes that XmlSerializer maps to and from the declaration XML. They cover an
 * address block shared by the receiving site and the producer, a producer contact, coded status
 * entries with their history, three code-plus-text pairs, and a waste item that draws these
 * together, plus a history list of such items. Every leaf value is a string, including dates,
 * quantities and yes/no style flags, so the serializer never fails on their format and any parsing
 * or checking falls to the code that reads them. An element absent from the XML leaves its
 * property null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TelreTia.Common.AxaptaWSClient
{
  /// <summary>
  /// XmlRoot only sets the element name when Adresse is the document root; when it is nested, the
  /// XmlElement name on the owning property is used, which here is also "Adresse".
  /// </summary>
  [XmlRoot(ElementName = "Adresse")]
  public class Adresse
  {
    [XmlElement(ElementName = "Adresse1")]
    public string Adresse1 { get; set; }
    [XmlElement(ElementName = "Adresse2")]
    public string Adresse2 { get; set; }
    [XmlElement(ElementName = "Adresse3")]
    public string Adresse3 { get; set; }
    [XmlElement(ElementName = "Postnr")]
    public string Postnr { get; set; }
    [XmlElement(ElementName = "Poststed")]
    public string Poststed { get; set; }
    [XmlElement(ElementName = "Kommunenr")]
    public string Kommunenr { get; set; }
    [XmlElement(ElementName = "Kommunenavn")]
    public string Kommunenavn { get; set; }
  }

  [XmlRoot(ElementName = "AvfallsMottak")]
  public class AvfallsMottak
  {
    [XmlElement(ElementName = "Navn")]
    public string Navn { get; set; }
    [XmlElement(ElementName = "Orgnr")]
    public string Orgnr { get; set; }
    [XmlElement(ElementName = "HovedOrgnr")]
    public string HovedOrgnr { get; set; }
    [XmlElement(ElementName = "ForurensningId")]
    public string ForurensningId { get; set; }
    [XmlElement(ElementName = "Anleggsnummer")]
    public string Anleggsnummer { get; set; }
    /// <summary>
    /// Same Adresse type as in AvfallsProdusent, so adding or renaming a field here changes the
    /// address shape of both parties.
    /// </summary>
    [XmlElement(ElementName = "Adresse")]
    public Adresse Adresse { get; set; }
  }


  /// <summary>
  /// Kontaktperson is referenced only from AvfallsProdusent in these classes.
  /// </summary>
  [XmlRoot(ElementName = "Kontaktperson")]
  public class Kontaktperson
  {
    [XmlElement(ElementName = "Navn")]
    public string Navn { get; set; }
    [XmlElement(ElementName = "Telefon")]
    public string Telefon { get; set; }
    [XmlElement(ElementName = "Epost")]
    public string Epost { get; set; }
  }


  /// <summary>
  /// Mirrors AvfallsMottak except that it has no Anleggsnummer and adds a Kontaktperson element.
  /// </summary>
  [XmlRoot(ElementName = "AvfallsProdusent")]
  public class AvfallsProdusent
  {
    [XmlElement(ElementName = "Navn")]
    public string Navn { get; set; }
    [XmlElement(ElementName = "Orgnr")]
    public string Orgnr { get; set; }
    [XmlElement(ElementName = "HovedOrgnr")]
    public string HovedOrgnr { get; set; }
    [XmlElement(ElementName = "ForurensningId")]
    public string ForurensningId { get; set; }
    [XmlElement(ElementName = "Adresse")]
    public Adresse Adresse { get; set; }
    [XmlElement(ElementName = "Kontaktperson")]
    public Kontaktperson Kontaktperson { get; set; }
  }

  [XmlRoot(ElementName = "Status")]
  public class Status
  {
    [XmlElement(ElementName = "Kode")]
    public string Kode { get; set; }
    /// <summary>
    /// Dato is kept as raw text, so no date parsing happens during deserialization and a malformed
    /// value still loads.
    /// </summary>
    [XmlElement(ElementName = "Dato")]
    public string Dato { get; set; }
    [XmlElement(ElementName = "Tekst")]
    public string Tekst { get; set; }
  }

  [XmlRoot(ElementName = "StatusHistorikk")]
  public class StatusHistorikk
  {
    /// <summary>
    /// XmlElement on a list makes each Status a direct child of StatusHistorikk with no wrapper
    /// element, so two Status children become a list of two entries in document order.
    /// </summary>
    [XmlElement(ElementName = "Status")]
    public List<Status> Status { get; set; }
  }

  /// <summary>
  /// AvfallsstoffnrFA, AvfallsstoffnrRA and EALKode have the same Kode and Tekst shape but stay
  /// separate types, each bound to its own element name.
  /// </summary>
  [XmlRoot(ElementName = "AvfallsstoffnrFA")]
  public class AvfallsstoffnrFA
  {
    [XmlElement(ElementName = "Kode")]
    public string Kode { get; set; }
    [XmlElement(ElementName = "Tekst")]
    public string Tekst { get; set; }
  }


  [XmlRoot(ElementName = "AvfallsstoffnrRA")]
  public class AvfallsstoffnrRA
  {
    [XmlElement(ElementName = "Kode")]
    public string Kode { get; set; }
    [XmlElement(ElementName = "Tekst")]
    public string Tekst { get; set; }
  }

  [XmlRoot(ElementName = "EALKode")]
  public class EALKode
  {
    [XmlElement(ElementName = "Kode")]
    public string Kode { get; set; }
    [XmlElement(ElementName = "Tekst")]
    public string Tekst { get; set; }
  }

  [XmlRoot(ElementName = "Avfall")]
  public class Avfall
  {
    [XmlElement(ElementName = "Nuklider")]
    public Nuklider Nuklider { get; set; }
    [XmlElement(ElementName = "Emballasjetyper")]
    public Emballasjetyper Emballasjetyper { get; set; }
    [XmlElement(ElementName = "FysiskeEgenskaper")]
    public FysiskeEgenskaper FysiskeEgenskaper { get; set; }
    [XmlElement(ElementName = "Avfallstype")]
    public string Avfallstype { get; set; }
    [XmlElement(ElementName = "AvfallsstoffnrFA")]
    public AvfallsstoffnrFA AvfallsstoffnrFA { get; set; }
    [XmlElement(ElementName = "AvfallsstoffnrRA")]
    public AvfallsstoffnrRA AvfallsstoffnrRA { get; set; }
    [XmlElement(ElementName = "EALKode")]
    public EALKode EALKode { get; set; }
    /// <summary>
    /// Flags such as Deponeringspliktig, TaalerFrost and the EmballasjeGruppe fields are strings,
    /// so whatever text the XML holds is kept as is rather than converted to bool.
    /// </summary>
    [XmlElement(ElementName = "Deponeringspliktig")]
    public string Deponeringspliktig { get; set; }
    [XmlElement(ElementName = "TaalerFrost")]
    public string TaalerFrost { get; set; }
    [XmlElement(ElementName = "TaalerVarme")]
    public string TaalerVarme { get; set; }
    [XmlElement(ElementName = "InneholderTungmetaller")]
    public string InneholderTungmetaller { get; set; }
    [XmlElement(ElementName = "InneholderHalogener")]
    public string InneholderHalogener { get; set; }
    [XmlElement(ElementName = "Flammepunkt")]
    public string Flammepunkt { get; set; }
    /// <summary>
    /// Mengde and Maleenhet are separate strings; the quantity is not parsed, so its decimal
    /// separator and formatting are kept exactly as received.
    /// </summary>
    [XmlElement(ElementName = "Mengde")]
    public string Mengde { get; set; }
    [XmlElement(ElementName = "Maleenhet")]
    public string Maleenhet { get; set; }
    [XmlElement(ElementName = "AntallKolli")]
    public string AntallKolli { get; set; }
    [XmlElement(ElementName = "Tilleggsopplysninger")]
    public string Tilleggsopplysninger { get; set; }
    [XmlElement(ElementName = "ADR")]
    public string ADR { get; set; }
    [XmlElement(ElementName = "RID")]
    public string RID { get; set; }
    [XmlElement(ElementName = "IMDG")]
    public string IMDG { get; set; }
    [XmlElement(ElementName = "IkkeKlassifiseringspliktig")]
    public string IkkeKlassifiseringspliktig { get; set; }
    [XmlElement(ElementName = "UNnr")]
    public string UNnr { get; set; }
    [XmlElement(ElementName = "EmballasjeGruppeI")]
    public string EmballasjeGruppeI { get; set; }
    [XmlElement(ElementName = "EmballasjeGruppeII")]
    public string EmballasjeGruppeII { get; set; }
    [XmlElement(ElementName = "EmballasjeGruppeIII")]
    public string EmballasjeGruppeIII { get; set; }
    [XmlElement(ElementName = "EmballasjeGruppeIngen")]
    public string EmballasjeGruppeIngen { get; set; }
    [XmlElement(ElementName = "TranspKlassifiseringsBeskrivelse")]
    public string TranspKlassifiseringsBeskrivelse { get; set; }
    [XmlElement(ElementName = "ADRHovedklasse")]
    public string ADRHovedklasse { get; set; }
    [XmlElement(ElementName = "ADRKlasser")]
    public ADRKlasser ADRKlasser { get; set; }
    [XmlElement(ElementName = "NuklideTotalAktivitet")]
    public string NuklideTotalAktivitet { get; set; }
    [XmlElement(ElementName = "NuklideSpesifikkAktivitet")]
    public string NuklideSpesifikkAktivitet { get; set; }
  }

  [XmlRoot(ElementName = "AvfallsHistorikk")]
  public class AvfallsHistorikk
  {
    /// <summary>
    /// As with StatusHistorikk, each Avfall is a direct child element without a wrapper, read into
    /// the list in document order.
    /// </summary>
    [XmlElement(ElementName = "Avfall")]
    public List<Avfall> Avfall { get; set; }
  }
}
