/*
 * Tests the input controls' validation: the Required flag, numeric masks on InputTextBox, and a
 * required ACComboBox. KeyedBox feeds single keys through OnKeyPress and reports whether the box
 * let them through, so key filtering is tested apart from typed text.
 */
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using TelreTia.Common.UIControls;
using Xunit;

namespace Tests.UIControls
{
    [Collection("WinForms")]
    public class InputControlsTests
    {
        private class KeyedBox : InputTextBox
        {
            // true when the box lets the key through
            public bool Press(char c)
            {
                var e = new KeyPressEventArgs(c);
                OnKeyPress(this, e);
                return !e.Handled;
            }
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so every test runs with the invariant culture
        /// and '.' as the decimal separator.
        /// </summary>
        public InputControlsTests()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        [Fact]
        public void RequiredBox_WithNoText_HasNoValidInput()
        {
            // Whitespace alone counts as empty for a required box; an empty box that is not
            // required is valid.
            var box = new InputTextBox { Required = true, Text = "  " };
            Assert.False(box.HasValidInput);
            box.Text = "ABC 123";
            Assert.True(box.HasValidInput);
            Assert.True(new InputTextBox { Text = "" }.HasValidInput);
        }

        [Fact]
        public void DecimalMask_AcceptsOnlyNumbersWithTheSetDigits()
        {
            var box = new KeyedBox { Masked = Mask.Decimal, MaskedDecimalDigits = 2, Text = "12.34" };
            Assert.True(box.HasValidInput);
            box.Text = "12.345";
            Assert.False(box.HasValidInput);
            box.Text = "12a";
            Assert.False(box.HasValidInput);
            box.Text = "-5";
            Assert.False(box.HasValidInput);
            // Extra trailing zeros are cut down to the two set digits, giving 15.00, while 12.345
            // above stays invalid.
            box.Text = "15.00000000";
            Assert.Equal("15.00", box.Text);
            Assert.True(box.HasValidInput);

            box.Text = "12.3";
            // The caret is at the end so each key is appended: 12.3 takes a fourth digit, while
            // 12.34 refuses another digit, a letter or a second point.
            box.SelectionStart = box.Text.Length;
            Assert.True(box.Press('4'));
            box.Text = "12.34";
            box.SelectionStart = box.Text.Length;
            Assert.False(box.Press('5'));
            Assert.False(box.Press('x'));
            Assert.False(box.Press('.'));
        }

        [Fact]
        public void IntegerMasks_KeepSignRules()
        {
            var box = new KeyedBox { Masked = Mask.PositiveInteger, Text = "" };
            Assert.False(box.Press('-'));
            Assert.False(box.Press('.'));
            Assert.True(box.Press('7'));

            // The signed mask accepts a leading minus but still rejects fractions.
            var signed = new KeyedBox { Masked = Mask.Integer, Text = "" };
            Assert.True(signed.Press('-'));
            signed.Text = "-3";
            Assert.True(signed.HasValidInput);
            signed.Text = "3.5";
            Assert.False(signed.HasValidInput);
        }

        [Fact]
        public void RequiredComboBox_NeedsASelection()
        {
            var combo = new ACComboBox { Required = true };
            combo.Items.Add(new ACComboBoxItem(1, "In"));
            combo.Items.Add(new ACComboBoxItem(2, "Out"));
            Assert.False(combo.HasValidSelection);
            combo.SelectedIndex = 1;
            Assert.True(combo.HasValidSelection);
            Assert.Equal("Out", combo.Text);
            // Tag holds the first constructor argument, the item's value beside its shown text.
            Assert.Equal(2, ((ACComboBoxItem)combo.SelectedItem).Tag);
        }
    }
}
