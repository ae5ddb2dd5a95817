/*
 * Shows a modal box with a message, an optional input box for each named field and a set of
 * buttons picked by TelretiaMessageBoxType. When the box closes with OK or Yes, every input is
 * converted to its field's type and stored in Data. If a value cannot be converted, a warning is
 * shown and the box stays open. The caller reads Data after ShowDialog returns OK or Yes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// A message box that can also ask for values: each named field gets an input box, and on
    /// OK the entered values, converted to the field's type, are in Data. OkSkip offers OK and
    /// Skip (Cancel), YesNo offers Yes and No.
    /// </summary>
    public class TelretiaMessageBox : Form
    {
        /// <summary>
        /// Field names with their target types; the inputs appear in the order in which this
        /// dictionary is enumerated.
        /// </summary>
        private readonly Dictionary<string, Type> m_Fields;
        private readonly Dictionary<string, TextBox> m_Inputs = new Dictionary<string, TextBox>();

        public TelretiaMessageBox(string title, string message, TelretiaMessageBoxType type)
            : this(title, message, new Dictionary<string, Type>(), type)
        {
        }

        public TelretiaMessageBox(string title, string message, Dictionary<string, Type> fields, TelretiaMessageBoxType type)
        {
            // A null dictionary is treated as having no fields, so only the message and the
            // buttons are shown.
            m_Fields = fields ?? new Dictionary<string, Type>();
            Data = new Dictionary<string, object>();

            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;

            FlowLayoutPanel body = new FlowLayoutPanel();
            body.FlowDirection = FlowDirection.TopDown;
            body.Dock = DockStyle.Fill;
            body.AutoSize = true;
            body.Padding = new Padding(10);
            body.Controls.Add(new Label { Text = message, AutoSize = true, MaximumSize = new Size(360, 0) });
            foreach (KeyValuePair<string, Type> field in m_Fields)
            {
                body.Controls.Add(new Label { Text = field.Key, AutoSize = true });
                TextBox input = new TextBox { Width = 240, Name = field.Key };
                // The inputs are keyed by field name, so OnFormClosing finds the box for each
                // entry of m_Fields.
                m_Inputs[field.Key] = input;
                body.Controls.Add(input);
            }

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Dock = DockStyle.Bottom;
            buttons.AutoSize = true;
            // Any other type shows only OK.
            switch (type)
            {
                case TelretiaMessageBoxType.YesNo:
                    buttons.Controls.Add(NewButton("No", DialogResult.No));
                    // The button panel lays out right to left, so Yes, added last, appears to the
                    // left of No.
                    buttons.Controls.Add(AcceptButtonOf(NewButton("Yes", DialogResult.Yes)));
                    break;
                case TelretiaMessageBoxType.OkSkip:
                    buttons.Controls.Add(NewButton("Skip", DialogResult.Cancel));
                    buttons.Controls.Add(AcceptButtonOf(NewButton("OK", DialogResult.OK)));
                    break;
                default:
                    buttons.Controls.Add(AcceptButtonOf(NewButton("OK", DialogResult.OK)));
                    break;
            }

            Controls.Add(body);
            Controls.Add(buttons);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        /// <summary>The entered values by field name, converted to the field's type.</summary>
        public Dictionary<string, object> Data { get; private set; }

        private static Button NewButton(string text, DialogResult result)
        {
            return new Button { Text = text, DialogResult = result, AutoSize = true };
        }

        private Button AcceptButtonOf(Button button)
        {
            // The button becomes the form's AcceptButton, so Enter presses it.
            AcceptButton = button;
            return button;
        }

        /// <summary>On OK every field must hold a value of its type; otherwise the box stays open.</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Skip, No or closing the window leaves Data as it was, which is empty if the box has
            // never been accepted.
            if (DialogResult != DialogResult.OK && DialogResult != DialogResult.Yes)
                return;
            Data.Clear();
            foreach (KeyValuePair<string, Type> field in m_Fields)
            {
                string text = m_Inputs[field.Key].Text.Trim();
                try
                {
                    // Uses the current culture: for an int field, "12" becomes 12 and "" throws a
                    // FormatException; for a string field, empty text is kept.
                    Data[field.Key] = Convert.ChangeType(text, field.Value, CultureInfo.CurrentCulture);
                }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
                {
                    MessageBox.Show(this, field.Key + ": " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    m_Inputs[field.Key].Focus();
                    // Cancelling the close keeps the box open with the faulty input focused; Data
                    // may still hold the fields converted before it until the next try clears it.
                    e.Cancel = true;
                    return;
                }
            }
        }
    }
}
