/*
 * Property-only pair of strings, beskrivelse and kode, with no behavior.
 */
namespace BRReg
{
    public class Naeringskode1
    {
        public string beskrivelse { get; set; }
        public string kode { get; set; }
    }
}
