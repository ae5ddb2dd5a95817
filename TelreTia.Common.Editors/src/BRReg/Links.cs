/*
 * Self wraps a single href string, and Links nests one Self object.
 */
namespace BRReg
{
    public class Self
    {
        public string href { get; set; }
    }

    public class Links
    {
        public Self self { get; set; }
    }   
}
