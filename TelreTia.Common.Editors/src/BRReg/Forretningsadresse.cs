/*
 * Property-only class of strings, plus adresse, a list of strings that stays null until assigned.
 */
using System.Collections.Generic;

namespace BRReg
{
    public class Forretningsadresse
    {
        public string land { get; set; }
        public string landkode { get; set; }
        public string postnummer { get; set; }
        public string poststed { get; set; }
        public List<string> adresse { get; set; }
        public string kommune { get; set; }
        public string kommunenummer { get; set; }
    }
}
