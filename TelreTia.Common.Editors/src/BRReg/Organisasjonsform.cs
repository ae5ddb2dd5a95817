/*
 * Holds the kode and beskrivelse strings plus a nested Links object.
 */
namespace BRReg
{
    public class Organisasjonsform
    {
        public string kode { get; set; }
        public string beskrivelse { get; set; }
        public Links _links { get; set; }
    }
}
