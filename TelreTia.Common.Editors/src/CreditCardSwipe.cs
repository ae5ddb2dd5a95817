/*
 * Modal dialog that collects the text a card reader types as keystrokes and takes track 1 out of
 * it. A zero-size text box holds the focus and gathers the input; its first change starts a
 * 4-second timer. The tick parses what has arrived, fills the public properties and closes with
 * OK, or with Cancel when no track 1 is found.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Reads a card swiped on a keyboard-type magnetic stripe reader, as SwipeCapture does: the
    /// reader types the tracks into a hidden box, and four seconds after the first character
    /// the data is taken. Track 1 ("%B number ^ LAST/FIRST ^ YYMM ...?") gives the card number,
    /// the holder's names and the expiry date; Escape cancels.
    /// </summary>
    public class CreditCardSwipe : Form
    {
        private readonly TextBox swipeData;
        private readonly Label infoLabel;
        private readonly Timer timer;

        public CreditCardSwipe(bool option)
        {
            Option = option;
            Text = "Swipe card";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 150);
            KeyPreview = true;

            infoLabel = new Label { Location = new Point(50, 50), Size = new Size(200, 50), Text = "Swipe card now...", TextAlign = ContentAlignment.MiddleCenter };
            // Zero size keeps the box out of sight while it can still hold the focus, which the
            // Shown handler gives it.
            swipeData = new TextBox { Size = new Size(0, 0), Location = new Point(0, 0) };
            swipeData.TextChanged += swipeData_TextChanged;
            Controls.Add(infoLabel);
            Controls.Add(swipeData);

            timer = new Timer { Interval = 4000 };
            timer.Tick += timer_Tick;
            Shown += (s, e) => swipeData.Focus();
        }

        /// <summary>The caller's option, kept as given.</summary>
        public bool Option { get; private set; }

        public string FullTrackData { get; private set; } = string.Empty;
        public string CreditCardNumber { get; private set; } = string.Empty;
        public string FirstName { get; private set; } = string.Empty;
        public string LastName { get; private set; } = string.Empty;
        public string ExpirationDateMonth { get; private set; } = string.Empty;
        public string ExpirationDateYear { get; private set; } = string.Empty;

        private void swipeData_TextChanged(object sender, EventArgs e)
        {
            // Unhooked on the first character so later keystrokes don't restart the wait; the 4
            // seconds run from that first character.
            swipeData.TextChanged -= swipeData_TextChanged;
            infoLabel.Text = "Reading...";
            timer.Enabled = true;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            timer.Enabled = false;
            // The raw text is kept even when no track 1 matches.
            FullTrackData = swipeData.Text;
            // Example: "%B12345678^LAST/FIRST ^2811" gives number 12345678, LastName LAST,
            // FirstName FIRST (trimmed), year 28 and month 11; with no slash the whole name goes
            // to LastName and FirstName is empty.
            Match track1 = Regex.Match(FullTrackData, @"%B(\d{1,19})\^([^/^]*)/?([^\^]*)\^(\d{2})(\d{2})");
            if (track1.Success)
            {
                CreditCardNumber = track1.Groups[1].Value;
                LastName = track1.Groups[2].Value.Trim();
                FirstName = track1.Groups[3].Value.Trim();
                ExpirationDateYear = track1.Groups[4].Value;
                ExpirationDateMonth = track1.Groups[5].Value;
                DialogResult = DialogResult.OK;
            }
            else
                DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // KeyPreview lets the form see Escape while the hidden box has the focus; the timer is
            // stopped so no tick follows the close.
            if (e.KeyCode == Keys.Escape)
            {
                timer.Enabled = false;
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }
    }
}
