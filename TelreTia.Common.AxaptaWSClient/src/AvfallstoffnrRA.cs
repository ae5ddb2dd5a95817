/*
 * Holds a code and its text, mapped to an AvfallstoffnrRA element with Kode and Tekst children.
 */
using System.Xml.Serialization;

namespace TelreTia.Common.AxaptaWSClient {
    [XmlRoot(ElementName="AvfallstoffnrRA")]
    public class AvfallstoffnrRA {
        /// <summary>
        /// XmlSerializer leaves out a null value rather than writing an empty element.
        /// </summary>
        [XmlElement(ElementName="Kode")]
        public string Kode { get; set; }
        [XmlElement(ElementName="Tekst")]
        public string Tekst { get; set; }
    }
}
