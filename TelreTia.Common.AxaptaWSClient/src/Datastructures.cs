/*
 * Classes that XmlSerializer maps to and from XML, from the full Deklarasjon element with its
 * nested children to answer, error, code-table and number-series shapes. Each public property has
 * an XmlElement attribute naming the element it reads or writes. A List property marked that way
 * maps repeated sibling elements that have no wrapper element around them. Several classes share
 * one root name, such as Deklarasjon, Deklarasjoner or Feil, so the type passed to the serializer
 * decides the shape, not the XML. StringWriterUtf8 lets such XML be written to a string while
 * declaring UTF-8.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace TelreTia.Common.AxaptaWSClient
{
    /// <summary>
    /// Full record for one Deklarasjon element. Nested elements map to their own classes, while
    /// scalar values such as Nummer and Mengde stay strings, so any text in the XML deserializes
    /// without a format error.
    /// </summary>
    [XmlRoot(ElementName = "Deklarasjon")]
    public class Deklarasjon
    {
        /// <summary>
        /// Inside this element, each Deklarasjon child deserializes as the smaller SamDeklarasjon,
        /// not as the full Deklarasjon class.
        /// </summary>
        [XmlElement(ElementName = "SamdeklarasjonsKandidater")]
        public SamdeklarasjonsKandidater SamdeklarasjonsKandidater { get; set; }
        [XmlElement(ElementName = "StatusHistorikk")]
        public StatusHistorikk StatusHistorikk { get; set; }
        [XmlElement(ElementName = "TransportoerNavn")]
        public string TransportoerNavn { get; set; }
        [XmlElement(ElementName = "Transportoer")]
        public string Transportoer { get; set; }
        [XmlElement(ElementName = "Avfall")]
        public Avfall Avfall { get; set; }
        [XmlElement(ElementName = "AvfallsHistorikk")]
        public AvfallsHistorikk AvfallsHistorikk { get; set; }
        [XmlElement(ElementName = "Dokumenter")]
        public string Dokumenter { get; set; }
        [XmlElement(ElementName = "Nummer")]
        public string Nummer { get; set; }
        [XmlElement(ElementName = "ErSamdeklarasjon")]
        public string ErSamdeklarasjon { get; set; }
        [XmlElement(ElementName = "Prosjektnummer")]
        public string Prosjektnummer { get; set; }
        [XmlElement(ElementName = "AvfallsMottak")]
        public AvfallsMottak AvfallsMottak { get; set; }
        [XmlElement(ElementName = "AvfallsProdusent")]
        public AvfallsProdusent AvfallsProdusent { get; set; }
        [XmlElement(ElementName = "Kommunenr")]
        public string Kommunenr { get; set; }
        [XmlElement(ElementName = "KommuneNavn")]
        public string KommuneNavn { get; set; }
        [XmlElement(ElementName = "Opprinnelse")]
        public string Opprinnelse { get; set; }
        [XmlElement(ElementName = "Status")]
        public Status Status { get; set; }
        [XmlElement(ElementName = "ProdusentOrgnr")]
        public string ProdusentOrgnr { get; set; }
        [XmlElement(ElementName = "ProdusentNavn")]
        public string ProdusentNavn { get; set; }
        [XmlElement(ElementName = "Avfallsstoffnummer")]
        public string Avfallsstoffnummer { get; set; }
        [XmlElement(ElementName = "EalKode")]
        public string EalKode { get; set; }
        [XmlElement(ElementName = "Mengde")]
        public string Mengde { get; set; }
    }

    [XmlRoot(ElementName = "ADRKlasse")]
    public class ADRKlasse
    {
        [XmlElement(ElementName = "Kode")]
        public string Kode { get; set; }
    }

    [XmlRoot(ElementName = "ADRKlasser")]
    public class ADRKlasser
    {
        /// <summary>
        /// Each ADRKlasse element sits directly under ADRKlasser, and each one adds one item to
        /// this list in document order.
        /// </summary>
        [XmlElement(ElementName = "ADRKlasse")]
        public List<ADRKlasse> ADRKlasse { get; set; }
    }

    [XmlRoot(ElementName = "Emballasjetype")]
    public class Emballasjetype
    {
        [XmlElement(ElementName = "Tekst")]
        public string Tekst { get; set; }
    }

    [XmlRoot(ElementName = "Emballasjetyper")]
    public class Emballasjetyper
    {
        [XmlElement(ElementName = "Emballasjetype")]
        public List<Emballasjetype> Emballasjetype { get; set; }
    }

    [XmlRoot(ElementName = "FysiskEgenskap")]
    public class FysiskEgenskap
    {
        [XmlElement(ElementName = "Tekst")]
        public string Tekst { get; set; }
    }

    [XmlRoot(ElementName = "FysiskeEgenskaper")]
    public class FysiskeEgenskaper
    {
        [XmlElement(ElementName = "FysiskEgenskap")]
        public List<FysiskEgenskap> FysiskEgenskap { get; set; }
    }

    [XmlRoot(ElementName = "Nuklide")]
    public class Nuklide
    {
        [XmlElement(ElementName = "Kode")]
        public string Kode { get; set; }
        [XmlElement(ElementName = "Navn")]
        public string Navn { get; set; }
        [XmlElement(ElementName = "SpesifikkAktivitet")]
        public string SpesifikkAktivitet { get; set; }
    }

    [XmlRoot(ElementName = "Nuklider")]
    public class Nuklider
    {
        /// <summary>
        /// Holds a single Nuklide object rather than a list, unlike the other plural wrappers here.
        /// </summary>
        [XmlElement(ElementName = "Nuklide")]
        public Nuklide Nuklide { get; set; }
    }

    [XmlRoot(ElementName = "SamdeklarasjonsKandidater")]
    public class SamdeklarasjonsKandidater
    {
        [XmlElement(ElementName = "Deklarasjon")]
        public List<SamDeklarasjon> Deklarasjon { get; set; }
    }

    [XmlRoot(ElementName = "Deklarasjoner")]
    public class Deklarasjoner
    {
        [XmlElement(ElementName = "Deklarasjon")]
        public List<Deklarasjon> Deklarasjon { get; set; }
    }

    /// <summary>
    /// Has the same root name as Deklarasjon but only the six candidate fields. Serializing it
    /// alone writes a Deklarasjon element containing just these fields.
    /// </summary>
    [XmlRoot(ElementName = "Deklarasjon")]
    public class SamDeklarasjon
    {
        [XmlElement(ElementName = "Nummer")]
        public string Nummer { get; set; }
        [XmlElement(ElementName = "ProdusentOrgnr")]
        public string ProdusentOrgnr { get; set; }
        [XmlElement(ElementName = "ProdusentNavn")]
        public string ProdusentNavn { get; set; }
        [XmlElement(ElementName = "Avfallsstoffnummer")]
        public string Avfallsstoffnummer { get; set; }
        [XmlElement(ElementName = "EalKode")]
        public string EalKode { get; set; }
        [XmlElement(ElementName = "Mengde")]
        public string Mengde { get; set; }
    }


    /// <summary>
    /// Nummer is an int here. If the reply's Nummer text is empty or not a whole number,
    /// deserialization throws an InvalidOperationException.
    /// </summary>
    [XmlRoot(ElementName = "Deklarasjon")]
    public class DeklarasjonDelete
    {
        [XmlElement(ElementName = "Nummer")]
        public int Nummer { get; set; }
        [XmlElement(ElementName = "Melding")]
        public string Melding { get; set; }
    }

    /// <summary>
    /// Error reply with a Kode and a Melding. It has the same layout as NyNummerserieFeil, so
    /// either type can read a Feil element.
    /// </summary>
    [XmlRoot(ElementName = "Feil")]
    public class DeklarasjonFeil
    {
        [XmlElement(ElementName = "Kode")]
        public string Kode { get; set; }
        [XmlElement(ElementName = "Melding")]
        public string Melding { get; set; }
    }

    [XmlRoot(ElementName = "Deklarasjoner")]
    public class DeklarasjonerAnswer
    {
        [XmlElement(ElementName = "Deklarasjon")]
        public List<DeklarasjonAnswer> Deklarasjon { get; set; }
    }

    [XmlRoot(ElementName = "Deklarasjon")]
    public class DeklarasjonAnswer
    {
        [XmlElement(ElementName = "Nummer")]
        public string Nummer { get; set; }
        [XmlElement(ElementName = "Statuser")]
        public StatusAnswers Statuser { get; set; }
    }

    /// <summary>
    /// Element layout is identical to DeklarasjonerAnswer. The two differ only in the names of
    /// their item classes.
    /// </summary>
    [XmlRoot(ElementName = "Deklarasjoner")]
    public class DeklarasjonerAnswerEx
    {
        [XmlElement(ElementName = "Deklarasjon")]
        public List<DeklarasjonAnswerEx> Deklarasjon { get; set; }
    }

    [XmlRoot(ElementName = "Deklarasjon")]
    public class DeklarasjonAnswerEx
    {
        [XmlElement(ElementName = "Nummer")]
        public string Nummer { get; set; }
        [XmlElement(ElementName = "Statuser")]
        public StatusAnswers Statuser { get; set; }
    }

    [XmlRoot(ElementName = "Deklarasjoner")]
    public class DeklarasjonerAnswerEx2
    {
        [XmlElement(ElementName = "Deklarasjon")]
        public List<DeklarasjonAnswerEx2> Deklarasjon { get; set; }
    }

    /// <summary>
    /// Flat answer item: the child Deklarasjon element is read as a string next to Kode and
    /// Melding, instead of the Nummer and Statuser pair used by the other answer items.
    /// </summary>
    [XmlRoot(ElementName = "Deklarasjon")]
    public class DeklarasjonAnswerEx2
    {
        [XmlElement(ElementName = "Deklarasjon")]
        public string Deklarasjon { get; set; }
        [XmlElement(ElementName = "Kode")]
        public string Kode { get; set; }
        [XmlElement(ElementName = "Melding")]
        public string Melding { get; set; }
    }

    [XmlRoot(ElementName = "Statuser")]
    public class StatusAnswers
    {
        /// <summary>
        /// Each Status element under Statuser becomes one StatusAnswer, kept in document order.
        /// </summary>
        [XmlElement(ElementName = "Status")]
        public List<StatusAnswer> Status { get; set; }
    }

    [XmlRoot(ElementName = "Status")]
    public class StatusAnswer
    {
        [XmlElement(ElementName = "Kode")]
        public string Kode { get; set; }
        [XmlElement(ElementName = "Melding")]
        public string Melding { get; set; }
        [XmlElement(ElementName = "Info")]
        public string Info { get; set; }
    }








    [XmlRoot(ElementName = "EU")]
    public class EU
    {
        [XmlElement(ElementName = "Code")]
        public string Code { get; set; }
        [XmlElement(ElementName = "UN")]
        public string UN { get; set; }
        [XmlElement(ElementName = "ADR")]
        public string ADR { get; set; }
        [XmlElement(ElementName = "Packing")]
        public string Packing { get; set; }
    }

    [XmlRoot(ElementName = "NO")]
    public class NO
    {
        [XmlElement(ElementName = "Code")]
        public string Code { get; set; }
        [XmlElement(ElementName = "EU")]
        public List<EU> EU { get; set; }
    }

    /// <summary>
    /// Two-level code table: each NO entry has its own Code and any number of EU children, and each
    /// EU child carries Code, UN, ADR and Packing as plain strings.
    /// </summary>
    [XmlRoot(ElementName = "CODES")]
    public class Codes
    {
        [XmlElement(ElementName = "NO")]
        public List<NO> NO { get; set; }
    }

    [XmlRoot(ElementName = "Nummerserie")]
    public class NyNummerserie
    {
        [XmlElement(ElementName = "ID")]
        public string ID { get; set; }
        /// <summary>
        /// Startnummer, Sluttnummer and Serielengde are ints, so non-numeric or empty text in these
        /// elements makes deserialization throw.
        /// </summary>
        [XmlElement(ElementName = "Startnummer")]
        public int Startnummer { get; set; }
        [XmlElement(ElementName = "Sluttnummer")]
        public int Sluttnummer { get; set; }
        [XmlElement(ElementName = "Serielengde")]
        public int Serielengde { get; set; }
        /// <summary>
        /// Hidden from XmlSerializer; the Created property below carries its value to and from the
        /// Opprettet element.
        /// </summary>
        [XmlIgnore]
        public DateTime Opprettet { get; set; }
        /// <summary>
        /// Reading removes every "Z" character and then parses with the exact format yyyy-MM-dd
        /// HH:mm:ss. Text like "2000-01-31 08:05:00Z" therefore parses, but a "T" separator or
        /// fractional seconds throw FormatException. The parsed DateTime has Kind Unspecified, and
        /// writing it back never adds the Z.
        /// </summary>
        [XmlElement(ElementName = "Opprettet")]
        public string Created { get { return Opprettet.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); } set { Opprettet = DateTime.ParseExact(value.Replace("Z", string.Empty), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); } }

        private string m_Created = string.Empty;
    }

    [XmlRoot(ElementName = "Feil")]
    public class NyNummerserieFeil
    {
        [XmlElement(ElementName = "Kode")]
        public string Kode { get; set; }
        [XmlElement(ElementName = "Melding")]
        public string Melding { get; set; }
    }


    public class StringWriterUtf8 : StringWriter
    {
        /// <summary>
        /// StringWriter otherwise reports UTF-16. XmlWriter and XmlSerializer copy the writer's
        /// Encoding into the XML declaration, so this override makes the declaration say utf-8,
        /// although the text is still a .NET string.
        /// </summary>
        public override Encoding Encoding { get { return Encoding.UTF8; } }
    }
}
