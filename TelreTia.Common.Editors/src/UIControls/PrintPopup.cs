/*
 * Builds, entirely in code, a modal dialog for the printer name, the copy count and the template
 * path. The constructor keeps the three AppSetting objects, fills each control from its Value and
 * wires the buttons; the caller then runs ShowDialog and checks DialogResult. Only btnOK_Click
 * writes back, so leaving by Cancel or Escape assigns nothing.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.UIControls
{
    /// <summary>
    /// Asks, before a ticket is printed, which printer, how many copies and which ticket template to
    /// use. The three settings passed in are shown and, on OK, given the values chosen; Cancel leaves
    /// them as they were.
    /// </summary>
    public class PrintPopup : Form
    {
        /// <summary>
        /// Public so the caller can read the settings after the dialog closes. Each may be null:
        /// its control then starts empty (or at one copy) and its Value is never assigned.
        /// </summary>
        public AppSetting printerName;
        public AppSetting ticketCopies;
        public AppSetting templateFileName;

        /// <summary>
        /// Kept as fields because the click handlers read them; the labels and buttons are only
        /// needed inside the constructor.
        /// </summary>
        private readonly ComboBox cmbPrinter;
        private readonly NumericUpDown nudCopies;
        private readonly TextBox txtTemplate;

        public PrintPopup(AppSetting printerName, AppSetting ticketCopies, AppSetting templateFileName)
        {
            this.printerName = printerName;
            this.ticketCopies = ticketCopies;
            this.templateFileName = templateFileName;

            Text = Editors.Properties.Resources.Print;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(430, 140);

            Label lblPrinter = new Label();
            lblPrinter.Text = "Printer";
            lblPrinter.SetBounds(12, 15, 90, 20);
            cmbPrinter = new ComboBox();
            cmbPrinter.SetBounds(110, 12, 308, 21);
            foreach (string printer in PrinterSettings.InstalledPrinters)
                cmbPrinter.Items.Add(printer);
            // The combo keeps its default editable style, so a saved name that is not an installed
            // printer still shows, and OK stores whatever name is typed.
            cmbPrinter.Text = printerName == null ? string.Empty : printerName.Value;

            Label lblCopies = new Label();
            lblCopies.Text = "Copies";
            lblCopies.SetBounds(12, 43, 90, 20);
            nudCopies = new NumericUpDown();
            nudCopies.SetBounds(110, 40, 60, 20);
            nudCopies.Minimum = 1;
            // The upper bound matches the short parse below, so any stored count that parses and
            // is positive fits the range.
            nudCopies.Maximum = short.MaxValue;
            short copies;
            // Falls back to 1 when the setting is null, is not a short or is not positive: "3"
            // gives 3, while "0", "abc" and "40000" (beyond short) all give 1.
            nudCopies.Value = ticketCopies != null && short.TryParse(ticketCopies.Value, out copies) && copies > 0 ? copies : 1;

            Label lblTemplate = new Label();
            lblTemplate.Text = "Template";
            lblTemplate.SetBounds(12, 71, 90, 20);
            txtTemplate = new TextBox();
            txtTemplate.SetBounds(110, 68, 276, 20);
            txtTemplate.Text = templateFileName == null ? string.Empty : templateFileName.Value;
            Button btnBrowse = new Button();
            btnBrowse.Text = "...";
            btnBrowse.SetBounds(392, 67, 26, 22);
            btnBrowse.Click += new EventHandler(btnBrowse_Click);

            Button btnOK = new Button();
            btnOK.Text = Editors.Properties.Resources.OK;
            btnOK.SetBounds(262, 105, 75, 23);
            btnOK.Click += new EventHandler(btnOK_Click);
            Button btnCancel = new Button();
            btnCancel.Text = Editors.Properties.Resources.Cancel;
            btnCancel.SetBounds(343, 105, 75, 23);
            btnCancel.DialogResult = DialogResult.Cancel;

            // Enter runs btnOK_Click; Escape presses Cancel, whose DialogResult closes the modal
            // form without writing.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblPrinter, cmbPrinter, lblCopies, nudCopies, lblTemplate, txtTemplate, btnBrowse, btnOK, btnCancel });
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Ticket templates (*.mrt)|*.mrt|All files (*.*)|*.*";
                // Opens at the current template path; the text box changes only if the user
                // confirms a file.
                dlg.FileName = txtTemplate.Text;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    txtTemplate.Text = dlg.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (printerName != null) printerName.Value = cmbPrinter.Text;
            // The cast drops any fraction from the decimal Value, so the setting holds a plain
            // integer string such as "3".
            if (ticketCopies != null) ticketCopies.Value = ((int)nudCopies.Value).ToString();
            if (templateFileName != null) templateFileName.Value = txtTemplate.Text;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
