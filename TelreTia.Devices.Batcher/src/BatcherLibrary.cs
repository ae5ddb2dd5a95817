using System.Collections;

namespace TelreTia.Devices
{
    public class BatcherLibrary
    {
        public BatcherLibrary()
        {

        }
        /// <summary>
        /// Static, so every caller shares one table of each kind; each starts empty, holding
        /// untyped keys and values.
        /// </summary>
        public static Hashtable Scales = new Hashtable();
        public static Hashtable DigitalIOs = new Hashtable();
        public static Hashtable Displays = new Hashtable();
    }
}
