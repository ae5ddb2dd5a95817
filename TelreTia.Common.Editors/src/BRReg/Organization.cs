/*
 * Property-only class with no behavior. Its settable properties are mostly strings and booleans,
 * plus one int and nested Organisasjonsform, Naeringskode1, Forretningsadresse,
 * InstitusjonellSektorkode and Links objects. No property is initialized, so until they are
 * assigned the nested objects are null, the flags are false and strings are null.
 */
namespace BRReg
{
    public class Organization
    {
        public string organisasjonsnummer { get; set; }
        public string navn { get; set; }
        public Organisasjonsform organisasjonsform { get; set; }
        public string hjemmeside { get; set; }
        public string registreringsdatoEnhetsregisteret { get; set; }
        public bool registrertIMvaregisteret { get; set; }
        public Naeringskode1 naeringskode1 { get; set; }
        /// <summary>
        /// antallAnsatte is the only numeric property and stays 0 when never set.
        /// </summary>
        public int antallAnsatte { get; set; }
        public Forretningsadresse forretningsadresse { get; set; }
        public string stiftelsesdato { get; set; }
        public InstitusjonellSektorkode institusjonellSektorkode { get; set; }
        public bool registrertIForetaksregisteret { get; set; }
        public bool registrertIStiftelsesregisteret { get; set; }
        public bool registrertIFrivillighetsregisteret { get; set; }
        public string sisteInnsendteAarsregnskap { get; set; }
        public bool konkurs { get; set; }
        public bool underAvvikling { get; set; }
        public bool underTvangsavviklingEllerTvangsopplosning { get; set; }
        public string maalform { get; set; }
        public Links _links { get; set; }
    }
}
