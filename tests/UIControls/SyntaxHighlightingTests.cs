/*
 * Registers keyword, quoted-string and parameter descriptors on a SyntaxHighlightingTextBox, sets
 * one SQL line and reads back the colour of single characters.
 */
using System.Drawing;
using TelreTia.Common.UIControls;
using Xunit;

namespace Tests.UIControls
{
    [Collection("WinForms")]
    public class SyntaxHighlightingTests
    {
        [Fact]
        public void Keywords_Strings_AndParameters_AreColoured()
        {
            using (var box = new SyntaxHighlightingTextBox())
            {
                // Separators bound words and parameters: '=' lets @id start right after a=, and
                // ',' ends it before b.
                box.Seperators.AddRange(new[] { ' ', '\n', ',', '=' });
                box.AddHighlightDescriptor(DescriptorRecognition.Word, "SELECT", DescriptorType.SameLineOnly, Color.Blue, null, true);
                box.AddHighlightDescriptor(DescriptorRecognition.Word, "FROM", DescriptorType.SameLineOnly, Color.Blue, null, true);
                box.AddHighlightDescriptor(DescriptorRecognition.Regular, "'", DescriptorType.StartEndMultiline, "'", Color.Red, null, true);
                box.AddHighlightDescriptor(DescriptorRecognition.Regular, "@", DescriptorType.DelimiterTillTerminatorSymbol, Color.Firebrick, null, true);

                // Indexes used below: select starts at 0, the quoted from at 8, the bare from at
                // 16, T at 21, @ at 31 and b at 35.
                box.Text = "select 'from x' from T where a=@id,b";

                Assert.Equal(Color.Blue.ToArgb(), ColourAt(box, 0));       // select (any case)
                Assert.Equal(Color.Red.ToArgb(), ColourAt(box, 9));        // from inside the string
                Assert.Equal(Color.Blue.ToArgb(), ColourAt(box, 16));      // from
                Assert.Equal(box.ForeColor.ToArgb(), ColourAt(box, 21));   // T
                Assert.Equal(Color.Firebrick.ToArgb(), ColourAt(box, 32)); // @id
                Assert.Equal(box.ForeColor.ToArgb(), ColourAt(box, 35));   // b after the separator
            }
        }

        /// <summary>
        /// Reads the colour of one character by selecting it, which changes the box's selection as
        /// a side effect.
        /// </summary>
        private static int ColourAt(SyntaxHighlightingTextBox box, int index)
        {
            box.Select(index, 1);
            return box.SelectionColor.ToArgb();
        }
    }
}
