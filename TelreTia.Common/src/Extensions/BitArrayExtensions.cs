using System.Collections;
using System.Text;

namespace TelreTia.Common.Extensions
{
    public static class BitArrayExtensions
    {
        public static string ToBinaryString(this BitArray ba)
        {
            var result = new StringBuilder();
            // Bit 0 is written first, so a BitArray built from bytes shows each byte low bit
            // first.
            for (int i = 0; i < ba.Count; i++)
            {
                char c = ba[i] ? '1' : '0';
                result.Append(c);
            }
            return result.ToString();
        }
    }
}
