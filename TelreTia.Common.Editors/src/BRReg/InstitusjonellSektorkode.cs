/*
 * Property-only class holding two strings, kode and beskrivelse, with no behavior.
 */
namespace BRReg
{
    public class InstitusjonellSektorkode
    {
        public string kode { get; set; }
        public string beskrivelse { get; set; }
    }
}
