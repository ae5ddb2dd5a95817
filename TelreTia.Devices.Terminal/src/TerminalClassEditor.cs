/*
 * Edits one TerminalClass in a tabbed dialog and writes it back through the object's own
 * SaveDeviceClass. The constructor keeps the caller's instance and sets control captions from
 * resources. The Load event then copies into the boxes the object's name fields, seven rectangle
 * entries of its Stream, and its string entries. Save and OK run ValidateInput, then UIToObject
 * copies every box back into the same instance, then the file is written; OK closes afterwards,
 * while Save leaves the dialog open. Cancel closes without copying, and every close tries to bring
 * the main window forward.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TelreTia.Common.Editors;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
	/// <summary>
	/// Dialog that edits a TerminalClass in place: the instance passed in is the one that is
	/// changed and saved.
	/// </summary>
	public class TerminalClassEditor : System.Windows.Forms.Form, IUICustomize
	{   
        /// <summary>
        /// The only link to the data: ObjectToUI reads it, UIToObject and Save write through it,
        /// and nothing reassigns it after the constructor. If the constructor gets null, the first
        /// read in ObjectToUI throws and the Load handler shows that exception's message.
        /// </summary>
        private TerminalClass m_TerminalClass = null;

		private TelreTia.Common.UIControls.InputTextBox txtWeightAreaX1;
		private System.Windows.Forms.Label label8;
		private TelreTia.Common.UIControls.InputTextBox txtPrintControlCopyY1;
		private TelreTia.Common.UIControls.InputTextBox txtPrintControlCopyX1;
		private TelreTia.Common.UIControls.InputTextBox txtPrintControlY1;
		private TelreTia.Common.UIControls.InputTextBox txtPrintControlX1;
		private TelreTia.Common.UIControls.InputTextBox txtPrintErrorY1;
		private TelreTia.Common.UIControls.InputTextBox txtPrintErrorX1;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnOK;
		/// <summary>
		/// ValidateInput puts one message on each failing box and clears it with an empty string
		/// when the box passes; InitializeComponent adds this provider to components.
		/// </summary>
		private System.Windows.Forms.ErrorProvider err;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TabControl tab;
		/// <summary>
		/// Holds the three name fields, the 28 coordinate boxes in seven rows of four, and the
		/// print interval control.
		/// </summary>
		private System.Windows.Forms.TabPage tpGeneral;
        private TelreTia.Common.UIControls.InputTextBox txtTerminalAreaY1;
        private TelreTia.Common.UIControls.InputTextBox txtTerminalAreaX1;
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// Copied to FileName; ValidateInput rejects it when it is empty or whitespace only.
        /// </summary>
        private TelreTia.Common.UIControls.InputTextBox txtTerminalClassFileName;
        private System.Windows.Forms.Label label12;
        private TelreTia.Common.UIControls.InputTextBox txtTerminalClassDescription;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// Copied to Name and, like the file name box, must hold more than whitespace to pass
        /// validation.
        /// </summary>
        private TelreTia.Common.UIControls.InputTextBox txtTerminalClassName;
        private System.Windows.Forms.Label label10;
        private TelreTia.Common.UIControls.InputTextBox txtReceiptAreaY1;
        private TelreTia.Common.UIControls.InputTextBox txtReceiptAreaX1;
        private System.Windows.Forms.Label label9;
        private TelreTia.Common.UIControls.InputTextBox txtWeightAreaY1;
		private System.Windows.Forms.Label label2;
		private TelreTia.Common.UIControls.InputTextBox txtDisplayAreaY1;
		private System.Windows.Forms.Label label1;
		private TelreTia.Common.UIControls.InputTextBox txtDisplayAreaX1;
		private System.Windows.Forms.Label lblSymbol;
		private System.Windows.Forms.Label lblRemarks;
		private System.Windows.Forms.Label lblFactor;
		private System.Windows.Forms.Label lblName;
        private TelreTia.Common.UIControls.InputTextBox txtTerminalAreaY2;
        private TelreTia.Common.UIControls.InputTextBox txtTerminalAreaX2;
        private TelreTia.Common.UIControls.InputTextBox txtReceiptAreaY2;
        private TelreTia.Common.UIControls.InputTextBox txtReceiptAreaX2;
        private TelreTia.Common.UIControls.InputTextBox txtWeightAreaY2;
        private TelreTia.Common.UIControls.InputTextBox txtWeightAreaX2;
        private TelreTia.Common.UIControls.InputTextBox txtPrintControlCopyY2;
        private TelreTia.Common.UIControls.InputTextBox txtPrintControlCopyX2;
        private TelreTia.Common.UIControls.InputTextBox txtPrintControlY2;
        private TelreTia.Common.UIControls.InputTextBox txtPrintControlX2;
        private TelreTia.Common.UIControls.InputTextBox txtPrintErrorY2;
        private TelreTia.Common.UIControls.InputTextBox txtPrintErrorX2;
        private System.Windows.Forms.Label label4;
        private TelreTia.Common.UIControls.InputTextBox txtDisplayAreaY2;
        private System.Windows.Forms.Label label15;
        private TelreTia.Common.UIControls.InputTextBox txtDisplayAreaX2;
        /// <summary>
        /// Holds the ten char-code boxes in two rows of five: RST, ESC, ETX, CR and LF on top, then
        /// FF, BS, ALPHA, F1 and F2.
        /// </summary>
        private System.Windows.Forms.TabPage tpCharCodes;
        private Label label21;
        private TelreTia.Common.UIControls.InputTextBox txtF2;
        private TelreTia.Common.UIControls.InputTextBox txtF1;
        private Label label22;
        private Label label6;
        private Label label7;
        private Label label17;
        private TelreTia.Common.UIControls.InputTextBox txtAlpha;
        private TelreTia.Common.UIControls.InputTextBox txtBS;
        private TelreTia.Common.UIControls.InputTextBox txtFF;
        private TelreTia.Common.UIControls.InputTextBox txtLF;
        private Label label18;
        private Label label16;
        private Label label14;
        private Label label3;
        private TelreTia.Common.UIControls.InputTextBox txtCR;
        private TelreTia.Common.UIControls.InputTextBox txtETX;
        private TelreTia.Common.UIControls.InputTextBox txtESC;
        private TelreTia.Common.UIControls.InputTextBox txtRST;
        private Label label5;
        /// <summary>
        /// Holds the 19 command boxes, one per string entry, from QueryCursorPosition down to the
        /// shared print error and busy row.
        /// </summary>
        private System.Windows.Forms.TabPage tpCommands;
        private TelreTia.Common.UIControls.InputTextBox txtQueryCursorPosition;
        private Label label19;
        private TelreTia.Common.UIControls.InputTextBox txtKeyboardUnlock;
        private Label label27;
        private TelreTia.Common.UIControls.InputTextBox txtKeyboardLock;
        private Label label26;
        private TelreTia.Common.UIControls.InputTextBox txtKeyboardNumeric;
        private Label label25;
        private TelreTia.Common.UIControls.InputTextBox txtKeyboardAlphanumeric;
        private Label label24;
        private TelreTia.Common.UIControls.InputTextBox txtGoToHome;
        private Label label23;
        private TelreTia.Common.UIControls.InputTextBox txtCursorPositioning;
        private Label lblCursorPositioning;
        private TelreTia.Common.UIControls.InputTextBox txtReceiptPrint;
        private Label label20;
        private TelreTia.Common.UIControls.InputTextBox txtReceiptCopy;
        private Label label28;
        private TelreTia.Common.UIControls.InputTextBox txtReceiptClear;
        private Label label29;
        private TelreTia.Common.UIControls.InputTextBox txtResetPrinter;
        private Label label30;
        private TelreTia.Common.UIControls.InputTextBox txtCardReaderUnlock;
        private Label label31;
        private TelreTia.Common.UIControls.InputTextBox txtCardReaderLock;
        private Label label32;
        private TelreTia.Common.UIControls.InputTextBox txtPrintError;
        private Label label33;
        private TelreTia.Common.UIControls.InputTextBox txtWeightDisplay;
        private Label label34;
        private TelreTia.Common.UIControls.InputTextBox txtReceiptPrintTest;
        private Label label35;
        private TelreTia.Common.UIControls.InputTextBox txtCurrentCharacter;
        private Label label36;
        private TelreTia.Common.UIControls.InputTextBox txtReset;
        private Label label37;
        private TelreTia.Common.UIControls.InputTextBox txtPrintBusy;
        private Label lblPrintInterval;
        /// <summary>
        /// Limited by the designer to 1 through 10, with a default of 7. Its value travels as text
        /// in the PrintInterval entry's Samples, not as a number.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nupPrintInterval;
        /// <summary>
        /// Holds the ErrorProvider created in InitializeComponent, so Dispose releases it together
        /// with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The form does not copy terminalClass, so the caller sees saved edits on its own
        /// reference without reading anything back from the dialog.
        /// </summary>
        public TerminalClassEditor(TerminalClass terminalClass)
		{
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();
            // The reference is kept, so Save writes the edits into the caller's object.
            // UpdateLanguage sets text on controls, so it must run after InitializeComponent has
            // created them.
            m_TerminalClass = terminalClass;
            UpdateLanguage();
		}

		/// <summary>
		/// Wired to the form's Load event, so it runs after the constructor and before the form is
		/// first shown. Until then the boxes hold only what the designer set.
		/// </summary>
		private void StreamConfigurator_Load(object sender, System.EventArgs e)
		{
			try
			{
                // ObjectToUI fills the boxes one at a time. If a stream lookup throws, the boxes
                // filled before it show loaded values and the rest keep their designer values. The
                // message is then shown and the form stays open.
                ObjectToUI();
            }
			catch(Exception ex)
			{
				// Only the exception's Message text is shown, without its type or stack trace.
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Fills the boxes from the terminal class. Numbers are turned into text with ToString in
		/// the current culture, and UIToObject reads them back with int.Parse in the same culture.
		/// </summary>
		private void ObjectToUI()
		{
            // The three plain string properties. Of these, only file name and name are checked
            // later, so the description may be left empty.
            this.txtTerminalClassFileName.Text = m_TerminalClass.FileName;
            this.txtTerminalClassName.Text = m_TerminalClass.Name;
            this.txtTerminalClassDescription.Text = m_TerminalClass.Description;

            // Each area entry of Stream holds two corner points, X1/Y1 and X2/Y2, which are shown
            // as four boxes in one row.
            this.txtTerminalAreaX1.Text = m_TerminalClass.Stream[TerminalStreamProperties.Terminal_Area].X1.ToString();
            // Each line repeats the Stream lookup with the same key, so all four boxes of a row
            // read the same entry. A stored X1 of 40 shows as "40", and int.Parse in UIToObject
            // turns it back into 40.
            this.txtTerminalAreaY1.Text = m_TerminalClass.Stream[TerminalStreamProperties.Terminal_Area].Y1.ToString();
            this.txtTerminalAreaX2.Text = m_TerminalClass.Stream[TerminalStreamProperties.Terminal_Area].X2.ToString();
            this.txtTerminalAreaY2.Text = m_TerminalClass.Stream[TerminalStreamProperties.Terminal_Area].Y2.ToString();
            this.txtDisplayAreaX1.Text = m_TerminalClass.Stream[TerminalStreamProperties.Display_Area].X1.ToString();
            this.txtDisplayAreaY1.Text = m_TerminalClass.Stream[TerminalStreamProperties.Display_Area].Y1.ToString();
            this.txtDisplayAreaX2.Text = m_TerminalClass.Stream[TerminalStreamProperties.Display_Area].X2.ToString();
            this.txtDisplayAreaY2.Text = m_TerminalClass.Stream[TerminalStreamProperties.Display_Area].Y2.ToString();
            // These four boxes hold the Print_Error_Area rectangle on the General tab. The
            // separately named txtPrintError box on the commands tab holds the PrinterError string
            // instead.
            this.txtPrintErrorX1.Text = m_TerminalClass.Stream[TerminalStreamProperties.Print_Error_Area].X1.ToString();
            this.txtPrintErrorY1.Text = m_TerminalClass.Stream[TerminalStreamProperties.Print_Error_Area].Y1.ToString();
            this.txtPrintErrorX2.Text = m_TerminalClass.Stream[TerminalStreamProperties.Print_Error_Area].X2.ToString();
            this.txtPrintErrorY2.Text = m_TerminalClass.Stream[TerminalStreamProperties.Print_Error_Area].Y2.ToString();
            this.txtPrintControlX1.Text = m_TerminalClass.Stream[TerminalStreamProperties.Print_Control].X1.ToString();
            this.txtPrintControlY1.Text = m_TerminalClass.Stream[TerminalStreamProperties.Print_Control].Y1.ToString();
            this.txtPrintControlX2.Text = m_TerminalClass.Stream[TerminalStreamProperties.Print_Control].X2.ToString();
            this.txtPrintControlY2.Text = m_TerminalClass.Stream[TerminalStreamProperties.Print_Control].Y2.ToString();
            // Print_Control_Copy is its own Stream entry with its own rectangle, kept apart from
            // Print_Control above.
            this.txtPrintControlCopyX1.Text = m_TerminalClass.Stream[TerminalStreamProperties.Print_Control_Copy].X1.ToString();
            this.txtPrintControlCopyY1.Text = m_TerminalClass.Stream[TerminalStreamProperties.Print_Control_Copy].Y1.ToString();
            this.txtPrintControlCopyX2.Text = m_TerminalClass.Stream[TerminalStreamProperties.Print_Control_Copy].X2.ToString();
            this.txtPrintControlCopyY2.Text = m_TerminalClass.Stream[TerminalStreamProperties.Print_Control_Copy].Y2.ToString();
            // Receipt_Area is a rectangle; the receipt command strings ReceiptClear, ReceiptCopy
            // and ReceiptPrint are separate entries further down.
            this.txtReceiptAreaX1.Text = m_TerminalClass.Stream[TerminalStreamProperties.Receipt_Area].X1.ToString();
            this.txtReceiptAreaY1.Text = m_TerminalClass.Stream[TerminalStreamProperties.Receipt_Area].Y1.ToString();
            this.txtReceiptAreaX2.Text = m_TerminalClass.Stream[TerminalStreamProperties.Receipt_Area].X2.ToString();
            this.txtReceiptAreaY2.Text = m_TerminalClass.Stream[TerminalStreamProperties.Receipt_Area].Y2.ToString();
            // Weight_Area is a rectangle, while the WeightDisplay entry below is a command string.
            this.txtWeightAreaX1.Text = m_TerminalClass.Stream[TerminalStreamProperties.Weight_Area].X1.ToString();
            this.txtWeightAreaY1.Text = m_TerminalClass.Stream[TerminalStreamProperties.Weight_Area].Y1.ToString();
            this.txtWeightAreaX2.Text = m_TerminalClass.Stream[TerminalStreamProperties.Weight_Area].X2.ToString();
            this.txtWeightAreaY2.Text = m_TerminalClass.Stream[TerminalStreamProperties.Weight_Area].Y2.ToString();

            // Character codes and commands are held as strings in Samples and are shown and
            // written back without conversion.
            this.txtRST.Text = m_TerminalClass.Stream[TerminalStreamProperties.RST].Samples;
            this.txtESC.Text = m_TerminalClass.Stream[TerminalStreamProperties.ESC].Samples;
            this.txtETX.Text = m_TerminalClass.Stream[TerminalStreamProperties.ETX].Samples;
            this.txtCR.Text = m_TerminalClass.Stream[TerminalStreamProperties.CR].Samples;
            this.txtLF.Text = m_TerminalClass.Stream[TerminalStreamProperties.LF].Samples;
            this.txtFF.Text = m_TerminalClass.Stream[TerminalStreamProperties.FF].Samples;
            this.txtBS.Text = m_TerminalClass.Stream[TerminalStreamProperties.BS].Samples;
            this.txtAlpha.Text = m_TerminalClass.Stream[TerminalStreamProperties.ALPHA].Samples;
            // F1 and F2 are the last char-code entries. From QueryCursorPosition on, the boxes
            // belong to the commands tab.
            this.txtF1.Text = m_TerminalClass.Stream[TerminalStreamProperties.F1].Samples;
            this.txtF2.Text = m_TerminalClass.Stream[TerminalStreamProperties.F2].Samples;
            // Unlike the coordinate boxes, none of the string boxes is checked, so whatever the
            // entry holds is shown as it is.
            this.txtQueryCursorPosition.Text = m_TerminalClass.Stream[TerminalStreamProperties.QueryCursorPosition].Samples;
            this.txtCursorPositioning.Text = m_TerminalClass.Stream[TerminalStreamProperties.CursorPositioning].Samples;
            this.txtCurrentCharacter.Text = m_TerminalClass.Stream[TerminalStreamProperties.CurrentCharacter].Samples;
            this.txtGoToHome.Text = m_TerminalClass.Stream[TerminalStreamProperties.GoToHome].Samples;
            this.txtKeyboardAlphanumeric.Text = m_TerminalClass.Stream[TerminalStreamProperties.KeyboardAlphanumeric].Samples;
            this.txtKeyboardNumeric.Text = m_TerminalClass.Stream[TerminalStreamProperties.KeyboardNumeric].Samples;
            this.txtKeyboardLock.Text = m_TerminalClass.Stream[TerminalStreamProperties.KeyboardLock].Samples;
            this.txtKeyboardUnlock.Text = m_TerminalClass.Stream[TerminalStreamProperties.KeyboardUnlock].Samples;
            this.txtCardReaderLock.Text = m_TerminalClass.Stream[TerminalStreamProperties.CardReaderLock].Samples;
            this.txtCardReaderUnlock.Text = m_TerminalClass.Stream[TerminalStreamProperties.CardReaderUnlock].Samples;
            this.txtReset.Text = m_TerminalClass.Stream[TerminalStreamProperties.Reset].Samples;
            this.txtResetPrinter.Text = m_TerminalClass.Stream[TerminalStreamProperties.ResetPrinter].Samples;
            this.txtReceiptClear.Text = m_TerminalClass.Stream[TerminalStreamProperties.ReceiptClear].Samples;
            this.txtReceiptCopy.Text = m_TerminalClass.Stream[TerminalStreamProperties.ReceiptCopy].Samples;
            this.txtReceiptPrint.Text = m_TerminalClass.Stream[TerminalStreamProperties.ReceiptPrint].Samples;
            this.txtReceiptPrintTest.Text = m_TerminalClass.Stream[TerminalStreamProperties.ReceiptPrintTest].Samples;
            this.txtWeightDisplay.Text = m_TerminalClass.Stream[TerminalStreamProperties.WeightDisplay].Samples;
            this.txtPrintError.Text = m_TerminalClass.Stream[TerminalStreamProperties.PrinterError].Samples;
            this.txtPrintBusy.Text = m_TerminalClass.Stream[TerminalStreamProperties.PrinterBusy].Samples;
            try
            {
                // decimal.Parse uses the current culture and throws on null or non-numeric text.
                // NumericUpDown.Value throws ArgumentOutOfRangeException outside the designer
                // range of 1 to 10. Either way the catch leaves the box at its previous value,
                // which on first load is the designer default of 7.
                nupPrintInterval.Value = decimal.Parse(m_TerminalClass.Stream[TerminalStreamProperties.PrintInterval].Samples);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies every box into the terminal class. Coordinates go through int.Parse, which throws
        /// FormatException on empty or non-numeric text and OverflowException beyond the int range.
        /// Fields assigned before the failing line keep their new values, and nothing after it is
        /// written.
        /// </summary>
        private void UIToObject()
		{
            // The strings are copied first, so they are stored before any coordinate is parsed.
            m_TerminalClass.FileName = txtTerminalClassFileName.Text;
            m_TerminalClass.Name = txtTerminalClassName.Text;
            m_TerminalClass.Description = txtTerminalClassDescription.Text;

            // These 28 coordinate boxes are the ones ValidateInput checks with int.TryParse, which
            // uses the same integer style and current culture as int.Parse. When reached through
            // Save, these parses therefore succeed. For example, " 12 " becomes 12, while "1,000"
            // or "2147483648" would already have failed validation.
            m_TerminalClass.Stream[TerminalStreamProperties.Terminal_Area].X1 = int.Parse(txtTerminalAreaX1.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Terminal_Area].Y1 = int.Parse(txtTerminalAreaY1.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Terminal_Area].X2 = int.Parse(txtTerminalAreaX2.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Terminal_Area].Y2 = int.Parse(txtTerminalAreaY2.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Display_Area].X1 = int.Parse(txtDisplayAreaX1.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Display_Area].Y1 = int.Parse(txtDisplayAreaY1.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Display_Area].X2 = int.Parse(txtDisplayAreaX2.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Display_Area].Y2 = int.Parse(txtDisplayAreaY2.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Print_Error_Area].X1 = int.Parse(txtPrintErrorX1.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Print_Error_Area].Y1 = int.Parse(txtPrintErrorY1.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Print_Error_Area].X2 = int.Parse(txtPrintErrorX2.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Print_Error_Area].Y2 = int.Parse(txtPrintErrorY2.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Print_Control].X1 = int.Parse(txtPrintControlX1.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Print_Control].Y1 = int.Parse(txtPrintControlY1.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Print_Control].X2 = int.Parse(txtPrintControlX2.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Print_Control].Y2 = int.Parse(txtPrintControlY2.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Print_Control_Copy].X1 = int.Parse(txtPrintControlCopyX1.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Print_Control_Copy].Y1 = int.Parse(txtPrintControlCopyY1.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Print_Control_Copy].X2 = int.Parse(txtPrintControlCopyX2.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Print_Control_Copy].Y2 = int.Parse(txtPrintControlCopyY2.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Receipt_Area].X1 = int.Parse(txtReceiptAreaX1.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Receipt_Area].Y1 = int.Parse(txtReceiptAreaY1.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Receipt_Area].X2 = int.Parse(txtReceiptAreaX2.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Receipt_Area].Y2 = int.Parse(txtReceiptAreaY2.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Weight_Area].X1 = int.Parse(txtWeightAreaX1.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Weight_Area].Y1 = int.Parse(txtWeightAreaY1.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Weight_Area].X2 = int.Parse(txtWeightAreaX2.Text);
            m_TerminalClass.Stream[TerminalStreamProperties.Weight_Area].Y2 = int.Parse(txtWeightAreaY2.Text);

            // The ten char-code entries get the box text unchanged. None of these boxes is in
            // ValidateInput's list, so an empty box stores an empty string.
            m_TerminalClass.Stream[TerminalStreamProperties.RST].Samples = txtRST.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.ESC].Samples = txtESC.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.ETX].Samples = txtETX.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.CR].Samples = txtCR.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.LF].Samples = txtLF.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.FF].Samples = txtFF.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.BS].Samples = txtBS.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.ALPHA].Samples = txtAlpha.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.F1].Samples = txtF1.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.F2].Samples = txtF2.Text;
            // Command strings are copied the same way, without any check or trimming.
            m_TerminalClass.Stream[TerminalStreamProperties.QueryCursorPosition].Samples = txtQueryCursorPosition.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.CursorPositioning].Samples = txtCursorPositioning.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.CurrentCharacter].Samples = txtCurrentCharacter.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.GoToHome].Samples = txtGoToHome.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.KeyboardAlphanumeric].Samples = txtKeyboardAlphanumeric.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.KeyboardNumeric].Samples = txtKeyboardNumeric.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.KeyboardLock].Samples = txtKeyboardLock.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.KeyboardUnlock].Samples = txtKeyboardUnlock.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.CardReaderLock].Samples = txtCardReaderLock.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.CardReaderUnlock].Samples = txtCardReaderUnlock.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.Reset].Samples = txtReset.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.ResetPrinter].Samples = txtResetPrinter.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.ReceiptClear].Samples = txtReceiptClear.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.ReceiptCopy].Samples = txtReceiptCopy.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.ReceiptPrint].Samples = txtReceiptPrint.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.ReceiptPrintTest].Samples = txtReceiptPrintTest.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.WeightDisplay].Samples = txtWeightDisplay.Text;
            m_TerminalClass.Stream[TerminalStreamProperties.PrinterError].Samples = txtPrintError.Text;
            // PrinterBusy is the last string box. The print interval, read from the up-down
            // control, follows it.
            m_TerminalClass.Stream[TerminalStreamProperties.PrinterBusy].Samples = txtPrintBusy.Text;
            // Stored as text, so a value of 7 becomes "7". ObjectToUI parses it back into the box
            // on the next load.
            m_TerminalClass.Stream[TerminalStreamProperties.PrintInterval].Samples = nupPrintInterval.Value.ToString();
        }

        /// <summary>
        /// Saves and keeps the dialog open for further edits.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
		{
			// Save returns quietly when validation fails, so the error icons are the only
			// feedback; the dialog stays open either way.
			Save();
		}

		/// <summary>
		/// Close also raises FormClosing, which brings the main window forward.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// This check decides whether to close. Save then checks the same unchanged text again
			// and gets the same result.
			if(!ValidateInput())
				return;
			// If SaveDeviceClass throws inside Save, the exception leaves this handler and Close
			// is not reached, so the dialog stays open.
			Save();
			Close();
		}
		
		/// <summary>
		/// Validation runs before any field is copied, so a missing name or file name leaves both
		/// the object and its file untouched. UIToObject has to come before SaveDeviceClass, or the
		/// file would receive the old values.
		/// </summary>
		private void Save()
		{
			// A bad coordinate box stops the save here just as an empty name does, before any
			// field is copied.
			if(!ValidateInput())
				return;
			UIToObject();
            // If writing the file throws, the object already holds the edited values.
            m_TerminalClass.SaveDeviceClass();
        }
		
		/// <summary>
		/// All checks always run, so several error icons can show at once. Trim makes whitespace-only
		/// text count as empty, but UIToObject stores the untrimmed text. Each passing check clears
		/// its own icon, so a corrected field does not keep a stale one.
		/// </summary>
		private bool ValidateInput()
		{
			// Starts true and is only ever set to false, so one failing check is enough to return
			// false, whatever later checks find.
			bool valid = true;
            if (txtTerminalClassFileName.Text.Trim() == String.Empty)
            {
                // The messages are fixed English literals, unlike the labels, which UpdateLanguage
                // takes from resources.
                err.SetError(txtTerminalClassFileName, "Must enter file name!");
                valid = false;
            }
            else
                err.SetError(txtTerminalClassFileName, string.Empty);
            if (txtTerminalClassName.Text.Trim() == String.Empty)
            {
                err.SetError(txtTerminalClassName, "Must enter terminal class name!");
                valid = false;
            }
            else
                err.SetError(txtTerminalClassName, string.Empty);
            // The array is built on each call and lists the 28 boxes in the same order UIToObject
            // parses them. The char-code and command boxes are not in it.
            foreach (TelreTia.Common.UIControls.InputTextBox box in new TelreTia.Common.UIControls.InputTextBox[] {
                txtTerminalAreaX1, txtTerminalAreaY1, txtTerminalAreaX2, txtTerminalAreaY2,
                txtDisplayAreaX1, txtDisplayAreaY1, txtDisplayAreaX2, txtDisplayAreaY2,
                txtPrintErrorX1, txtPrintErrorY1, txtPrintErrorX2, txtPrintErrorY2,
                txtPrintControlX1, txtPrintControlY1, txtPrintControlX2, txtPrintControlY2,
                txtPrintControlCopyX1, txtPrintControlCopyY1, txtPrintControlCopyX2, txtPrintControlCopyY2,
                txtReceiptAreaX1, txtReceiptAreaY1, txtReceiptAreaX2, txtReceiptAreaY2,
                txtWeightAreaX1, txtWeightAreaY1, txtWeightAreaX2, txtWeightAreaY2 })
            {
                // Needed only as the out target; the parsed number is discarded, and UIToObject
                // parses the text again.
                int value;
                // int.TryParse fails on "", on "12.5" and on "2147483648", which is beyond the int
                // range, while "0", "7" or " 7 " pass.
                if (!int.TryParse(box.Text, out value))
                {
                    err.SetError(box, "Must enter a whole number!");
                    valid = false;
                }
                else
                    err.SetError(box, string.Empty);
            }
            // True only when both names hold more than whitespace and all 28 coordinates parse.
            return valid;
		}

		/// <summary>
		/// The form's CancelButton is this button, so pressing Esc also ends here.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Closes without copying anything. The object keeps only what the last Save wrote, and
			// edits saved earlier in this session are already in the object and its file.
			Close();
		}

        #region IUICustomize

        public event MessageEventHandler ShowMessage;

        /// <summary>
        /// Tab pages are addressed by index, matching the order they are added in
        /// InitializeComponent: 0 is General, 1 is the char codes and 2 is the commands. If the
        /// pages are reordered, these indices must change with them. The char-code labels are not
        /// set here and keep their designer text.
        /// </summary>
        public void UpdateLanguage()
        {
            // Only captions change here and box contents are untouched, so the method can run
            // again on an open dialog without losing edits.
            Text = TelreTia.Devices.Properties.Resources.TerminalClass;
            tab.TabPages[0].Text = TelreTia.Devices.Properties.Resources.General;
            label12.Text = TelreTia.Devices.Properties.Resources.FileName;
            label10.Text = TelreTia.Devices.Properties.Resources.TerminalClassName;
            label11.Text = TelreTia.Devices.Properties.Resources.TerminalClassDescription;
            label13.Text = TelreTia.Devices.Properties.Resources.TerminalArea;
            lblName.Text = TelreTia.Devices.Properties.Resources.DisplayArea;
            lblSymbol.Text = TelreTia.Devices.Properties.Resources.PrintError;
            lblFactor.Text = TelreTia.Devices.Properties.Resources.PrintControl;
            lblRemarks.Text = TelreTia.Devices.Properties.Resources.PrintControlCopy;
            label9.Text = TelreTia.Devices.Properties.Resources.ReceiptArea;
            label8.Text = TelreTia.Devices.Properties.Resources.WeightArea;

            tab.TabPages[1].Text = TelreTia.Devices.Properties.Resources.CharCodes;

            tab.TabPages[2].Text = TelreTia.Devices.Properties.Resources.Commands;
            // Each label here heads the command box whose resource key it takes; label36, for
            // example, sits beside the current character box and label37 beside the reset box.
            label19.Text = TelreTia.Devices.Properties.Resources.QueryForCursorPosition;
            lblCursorPositioning.Text = TelreTia.Devices.Properties.Resources.CursorPositioning;
            label36.Text = TelreTia.Devices.Properties.Resources.CurrentCharacter;
            label23.Text = TelreTia.Devices.Properties.Resources.GoToHome;
            label24.Text = TelreTia.Devices.Properties.Resources.KeyboardAlphanumericMode;
            label25.Text = TelreTia.Devices.Properties.Resources.KeyboardNumericMode;
            label26.Text = TelreTia.Devices.Properties.Resources.KeyboardLock;
            label27.Text = TelreTia.Devices.Properties.Resources.KeyboardUnlock;
            label32.Text = TelreTia.Devices.Properties.Resources.CardReaderLock;
            label31.Text = TelreTia.Devices.Properties.Resources.CardReaderUnlock;
            label37.Text = TelreTia.Devices.Properties.Resources.Reset1;
            label30.Text = TelreTia.Devices.Properties.Resources.ResetPrinter;
            label29.Text = TelreTia.Devices.Properties.Resources.ReceiptClear;
            label28.Text = TelreTia.Devices.Properties.Resources.ReceiptCopy;
            label20.Text = TelreTia.Devices.Properties.Resources.ReceiptPrint;
            label35.Text = TelreTia.Devices.Properties.Resources.ReceiptPrintTest;
            label34.Text = TelreTia.Devices.Properties.Resources.WeightDisplay;
            // This one label serves both the print error box and the print busy box, which share a
            // row.
            label33.Text = TelreTia.Devices.Properties.Resources.PrintErrorBusy;

            // btnOK is not set here and keeps its designer caption.
            btnCancel.Text = TelreTia.Devices.Properties.Resources.Cancel;
            btnSave.Text = TelreTia.Devices.Properties.Resources.Save1;
            Text = TelreTia.Devices.Properties.Resources.TerminalClass;
            // The print interval label is on the General tab but is set at the end of this method.
            lblPrintInterval.Text = TelreTia.Devices.Properties.Resources.PrintInterval;
        }

        /// <summary>
        /// Required by IUICustomize. On this form the method does nothing.
        /// </summary>
        public void UpdateMU()
        {
        }

        /// <summary>
        /// Empty like UpdateMU; it fulfils IUICustomize and has no effect on this form.
        /// </summary>
        public void UpdatePrices()
        {
        }

        /// <summary>
        /// Also empty, so calling it changes nothing on this form.
        /// </summary>
        public void UpdateSecurity()
        {
        }
        #endregion

        /// <summary>
        /// Any exception while bringing the main window forward is swallowed, so it does not escape
        /// the close. This handler runs for OK, for Cancel and for the window's close box alike.
        /// </summary>
        private void TerminalClassEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The handler never sets e.Cancel, so the form closes whatever happens in here.
            try
            {
                // If MainDockManager is null or FindForm returns null, the resulting
                // NullReferenceException lands in the empty catch below.
                DevicesLibrary.MainDockManager.FindForm().BringToFront();
            }
            catch
            {
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds only the ErrorProvider. The form's controls are disposed by
			// base.Dispose through the Controls collection.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// Runs on both the disposing and the finalizer path, which is why it stays outside the
			// if.
			base.Dispose(disposing);
		}

        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.txtWeightAreaX1 = new TelreTia.Common.UIControls.InputTextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtPrintControlCopyY1 = new TelreTia.Common.UIControls.InputTextBox();
			this.txtPrintControlCopyX1 = new TelreTia.Common.UIControls.InputTextBox();
			this.txtPrintControlY1 = new TelreTia.Common.UIControls.InputTextBox();
			this.txtPrintControlX1 = new TelreTia.Common.UIControls.InputTextBox();
			this.txtPrintErrorY1 = new TelreTia.Common.UIControls.InputTextBox();
			this.txtPrintErrorX1 = new TelreTia.Common.UIControls.InputTextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.err = new System.Windows.Forms.ErrorProvider(this.components);
			this.btnCancel = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.txtDisplayAreaY1 = new TelreTia.Common.UIControls.InputTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtDisplayAreaX1 = new TelreTia.Common.UIControls.InputTextBox();
			this.lblSymbol = new System.Windows.Forms.Label();
			this.lblRemarks = new System.Windows.Forms.Label();
			this.lblFactor = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.txtTerminalAreaY1 = new TelreTia.Common.UIControls.InputTextBox();
			this.txtTerminalAreaX1 = new TelreTia.Common.UIControls.InputTextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.txtTerminalClassFileName = new TelreTia.Common.UIControls.InputTextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.txtTerminalClassDescription = new TelreTia.Common.UIControls.InputTextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.txtTerminalClassName = new TelreTia.Common.UIControls.InputTextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtReceiptAreaY1 = new TelreTia.Common.UIControls.InputTextBox();
			this.tab = new System.Windows.Forms.TabControl();
			this.tpGeneral = new System.Windows.Forms.TabPage();
			this.nupPrintInterval = new System.Windows.Forms.NumericUpDown();
			this.lblPrintInterval = new System.Windows.Forms.Label();
			this.txtTerminalAreaY2 = new TelreTia.Common.UIControls.InputTextBox();
			this.txtTerminalAreaX2 = new TelreTia.Common.UIControls.InputTextBox();
			this.txtReceiptAreaY2 = new TelreTia.Common.UIControls.InputTextBox();
			this.txtReceiptAreaX2 = new TelreTia.Common.UIControls.InputTextBox();
			this.txtWeightAreaY2 = new TelreTia.Common.UIControls.InputTextBox();
			this.txtWeightAreaX2 = new TelreTia.Common.UIControls.InputTextBox();
			this.txtPrintControlCopyY2 = new TelreTia.Common.UIControls.InputTextBox();
			this.txtPrintControlCopyX2 = new TelreTia.Common.UIControls.InputTextBox();
			this.txtPrintControlY2 = new TelreTia.Common.UIControls.InputTextBox();
			this.txtPrintControlX2 = new TelreTia.Common.UIControls.InputTextBox();
			this.txtPrintErrorY2 = new TelreTia.Common.UIControls.InputTextBox();
			this.txtPrintErrorX2 = new TelreTia.Common.UIControls.InputTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtDisplayAreaY2 = new TelreTia.Common.UIControls.InputTextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.txtDisplayAreaX2 = new TelreTia.Common.UIControls.InputTextBox();
			this.txtReceiptAreaX1 = new TelreTia.Common.UIControls.InputTextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtWeightAreaY1 = new TelreTia.Common.UIControls.InputTextBox();
			this.tpCharCodes = new System.Windows.Forms.TabPage();
			this.label21 = new System.Windows.Forms.Label();
			this.txtF2 = new TelreTia.Common.UIControls.InputTextBox();
			this.txtF1 = new TelreTia.Common.UIControls.InputTextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.txtAlpha = new TelreTia.Common.UIControls.InputTextBox();
			this.txtBS = new TelreTia.Common.UIControls.InputTextBox();
			this.txtFF = new TelreTia.Common.UIControls.InputTextBox();
			this.txtLF = new TelreTia.Common.UIControls.InputTextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.txtCR = new TelreTia.Common.UIControls.InputTextBox();
			this.txtETX = new TelreTia.Common.UIControls.InputTextBox();
			this.txtESC = new TelreTia.Common.UIControls.InputTextBox();
			this.txtRST = new TelreTia.Common.UIControls.InputTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.tpCommands = new System.Windows.Forms.TabPage();
			this.txtPrintBusy = new TelreTia.Common.UIControls.InputTextBox();
			this.txtReset = new TelreTia.Common.UIControls.InputTextBox();
			this.label37 = new System.Windows.Forms.Label();
			this.txtCurrentCharacter = new TelreTia.Common.UIControls.InputTextBox();
			this.label36 = new System.Windows.Forms.Label();
			this.txtPrintError = new TelreTia.Common.UIControls.InputTextBox();
			this.label33 = new System.Windows.Forms.Label();
			this.txtWeightDisplay = new TelreTia.Common.UIControls.InputTextBox();
			this.label34 = new System.Windows.Forms.Label();
			this.txtReceiptPrintTest = new TelreTia.Common.UIControls.InputTextBox();
			this.label35 = new System.Windows.Forms.Label();
			this.txtReceiptPrint = new TelreTia.Common.UIControls.InputTextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.txtReceiptCopy = new TelreTia.Common.UIControls.InputTextBox();
			this.label28 = new System.Windows.Forms.Label();
			this.txtReceiptClear = new TelreTia.Common.UIControls.InputTextBox();
			this.label29 = new System.Windows.Forms.Label();
			this.txtResetPrinter = new TelreTia.Common.UIControls.InputTextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.txtCardReaderUnlock = new TelreTia.Common.UIControls.InputTextBox();
			this.label31 = new System.Windows.Forms.Label();
			this.txtCardReaderLock = new TelreTia.Common.UIControls.InputTextBox();
			this.label32 = new System.Windows.Forms.Label();
			this.txtKeyboardUnlock = new TelreTia.Common.UIControls.InputTextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.txtKeyboardLock = new TelreTia.Common.UIControls.InputTextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.txtKeyboardNumeric = new TelreTia.Common.UIControls.InputTextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.txtKeyboardAlphanumeric = new TelreTia.Common.UIControls.InputTextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.txtGoToHome = new TelreTia.Common.UIControls.InputTextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.txtCursorPositioning = new TelreTia.Common.UIControls.InputTextBox();
			this.lblCursorPositioning = new System.Windows.Forms.Label();
			this.txtQueryCursorPosition = new TelreTia.Common.UIControls.InputTextBox();
			this.label19 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
			this.tab.SuspendLayout();
			this.tpGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nupPrintInterval)).BeginInit();
			this.tpCharCodes.SuspendLayout();
			this.tpCommands.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtWeightAreaX1
			// 
			this.txtWeightAreaX1.BackColor = System.Drawing.SystemColors.Window;
			this.txtWeightAreaX1.DisplayMask = null;
			this.txtWeightAreaX1.ErrorIconOnLeft = false;
			this.txtWeightAreaX1.Location = new System.Drawing.Point(146, 242);
			this.txtWeightAreaX1.MaskColor = System.Drawing.Color.Yellow;
			this.txtWeightAreaX1.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtWeightAreaX1.MaskedDecimalDigits = 0;
			this.txtWeightAreaX1.Name = "txtWeightAreaX1";
			this.txtWeightAreaX1.Required = false;
			this.txtWeightAreaX1.Size = new System.Drawing.Size(49, 20);
			this.txtWeightAreaX1.TabIndex = 27;
			this.txtWeightAreaX1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(7, 245);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(65, 13);
			this.label8.TabIndex = 27;
			this.label8.Text = "Weight area";
			// 
			// txtPrintControlCopyY1
			// 
			this.txtPrintControlCopyY1.BackColor = System.Drawing.SystemColors.Window;
			this.txtPrintControlCopyY1.DisplayMask = null;
			this.txtPrintControlCopyY1.ErrorIconOnLeft = false;
			this.txtPrintControlCopyY1.Location = new System.Drawing.Point(201, 196);
			this.txtPrintControlCopyY1.MaskColor = System.Drawing.Color.Yellow;
			this.txtPrintControlCopyY1.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtPrintControlCopyY1.MaskedDecimalDigits = 0;
			this.txtPrintControlCopyY1.Name = "txtPrintControlCopyY1";
			this.txtPrintControlCopyY1.Required = false;
			this.txtPrintControlCopyY1.Size = new System.Drawing.Size(49, 20);
			this.txtPrintControlCopyY1.TabIndex = 20;
			this.txtPrintControlCopyY1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtPrintControlCopyX1
			// 
			this.txtPrintControlCopyX1.BackColor = System.Drawing.SystemColors.Window;
			this.txtPrintControlCopyX1.DisplayMask = null;
			this.txtPrintControlCopyX1.ErrorIconOnLeft = false;
			this.txtPrintControlCopyX1.Location = new System.Drawing.Point(146, 196);
			this.txtPrintControlCopyX1.MaskColor = System.Drawing.Color.Yellow;
			this.txtPrintControlCopyX1.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtPrintControlCopyX1.MaskedDecimalDigits = 0;
			this.txtPrintControlCopyX1.Name = "txtPrintControlCopyX1";
			this.txtPrintControlCopyX1.Required = false;
			this.txtPrintControlCopyX1.Size = new System.Drawing.Size(49, 20);
			this.txtPrintControlCopyX1.TabIndex = 19;
			this.txtPrintControlCopyX1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtPrintControlY1
			// 
			this.txtPrintControlY1.BackColor = System.Drawing.SystemColors.Window;
			this.txtPrintControlY1.DisplayMask = null;
			this.txtPrintControlY1.ErrorIconOnLeft = false;
			this.txtPrintControlY1.Location = new System.Drawing.Point(201, 173);
			this.txtPrintControlY1.MaskColor = System.Drawing.Color.Yellow;
			this.txtPrintControlY1.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtPrintControlY1.MaskedDecimalDigits = 0;
			this.txtPrintControlY1.Name = "txtPrintControlY1";
			this.txtPrintControlY1.Required = false;
			this.txtPrintControlY1.Size = new System.Drawing.Size(49, 20);
			this.txtPrintControlY1.TabIndex = 16;
			this.txtPrintControlY1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtPrintControlX1
			// 
			this.txtPrintControlX1.BackColor = System.Drawing.SystemColors.Window;
			this.txtPrintControlX1.DisplayMask = null;
			this.txtPrintControlX1.ErrorIconOnLeft = false;
			this.txtPrintControlX1.Location = new System.Drawing.Point(146, 173);
			this.txtPrintControlX1.MaskColor = System.Drawing.Color.Yellow;
			this.txtPrintControlX1.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtPrintControlX1.MaskedDecimalDigits = 0;
			this.txtPrintControlX1.Name = "txtPrintControlX1";
			this.txtPrintControlX1.Required = false;
			this.txtPrintControlX1.Size = new System.Drawing.Size(49, 20);
			this.txtPrintControlX1.TabIndex = 15;
			this.txtPrintControlX1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtPrintErrorY1
			// 
			this.txtPrintErrorY1.BackColor = System.Drawing.SystemColors.Window;
			this.txtPrintErrorY1.DisplayMask = null;
			this.txtPrintErrorY1.ErrorIconOnLeft = false;
			this.txtPrintErrorY1.Location = new System.Drawing.Point(201, 150);
			this.txtPrintErrorY1.MaskColor = System.Drawing.Color.Yellow;
			this.txtPrintErrorY1.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtPrintErrorY1.MaskedDecimalDigits = 0;
			this.txtPrintErrorY1.Name = "txtPrintErrorY1";
			this.txtPrintErrorY1.Required = false;
			this.txtPrintErrorY1.Size = new System.Drawing.Size(49, 20);
			this.txtPrintErrorY1.TabIndex = 12;
			this.txtPrintErrorY1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtPrintErrorX1
			// 
			this.txtPrintErrorX1.BackColor = System.Drawing.SystemColors.Window;
			this.txtPrintErrorX1.DisplayMask = null;
			this.txtPrintErrorX1.ErrorIconOnLeft = false;
			this.txtPrintErrorX1.Location = new System.Drawing.Point(146, 150);
			this.txtPrintErrorX1.MaskColor = System.Drawing.Color.Yellow;
			this.txtPrintErrorX1.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtPrintErrorX1.MaskedDecimalDigits = 0;
			this.txtPrintErrorX1.Name = "txtPrintErrorX1";
			this.txtPrintErrorX1.Required = false;
			this.txtPrintErrorX1.Size = new System.Drawing.Size(49, 20);
			this.txtPrintErrorX1.TabIndex = 11;
			this.txtPrintErrorX1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.Location = new System.Drawing.Point(294, 462);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 3;
			this.btnSave.Text = "&Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(124, 462);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "O&K";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// err
			// 
			this.err.ContainerControl = this;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(205, 462);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label2.Location = new System.Drawing.Point(198, 84);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 14);
			this.label2.TabIndex = 16;
			this.label2.Text = "Y1";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtDisplayAreaY1
			// 
			this.txtDisplayAreaY1.BackColor = System.Drawing.SystemColors.Window;
			this.txtDisplayAreaY1.DisplayMask = null;
			this.txtDisplayAreaY1.ErrorIconOnLeft = false;
			this.txtDisplayAreaY1.Location = new System.Drawing.Point(201, 127);
			this.txtDisplayAreaY1.MaskColor = System.Drawing.Color.Yellow;
			this.txtDisplayAreaY1.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtDisplayAreaY1.MaskedDecimalDigits = 0;
			this.txtDisplayAreaY1.Name = "txtDisplayAreaY1";
			this.txtDisplayAreaY1.Required = false;
			this.txtDisplayAreaY1.Size = new System.Drawing.Size(49, 20);
			this.txtDisplayAreaY1.TabIndex = 8;
			this.txtDisplayAreaY1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label1.Location = new System.Drawing.Point(145, 84);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(57, 14);
			this.label1.TabIndex = 14;
			this.label1.Text = "X1";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtDisplayAreaX1
			// 
			this.txtDisplayAreaX1.BackColor = System.Drawing.SystemColors.Window;
			this.txtDisplayAreaX1.DisplayMask = null;
			this.txtDisplayAreaX1.ErrorIconOnLeft = false;
			this.txtDisplayAreaX1.Location = new System.Drawing.Point(146, 127);
			this.txtDisplayAreaX1.MaskColor = System.Drawing.Color.Yellow;
			this.txtDisplayAreaX1.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtDisplayAreaX1.MaskedDecimalDigits = 0;
			this.txtDisplayAreaX1.Name = "txtDisplayAreaX1";
			this.txtDisplayAreaX1.Required = false;
			this.txtDisplayAreaX1.Size = new System.Drawing.Size(49, 20);
			this.txtDisplayAreaX1.TabIndex = 7;
			this.txtDisplayAreaX1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblSymbol
			// 
			this.lblSymbol.AutoSize = true;
			this.lblSymbol.Location = new System.Drawing.Point(7, 153);
			this.lblSymbol.Name = "lblSymbol";
			this.lblSymbol.Size = new System.Drawing.Size(52, 13);
			this.lblSymbol.TabIndex = 12;
			this.lblSymbol.Text = "Print error";
			// 
			// lblRemarks
			// 
			this.lblRemarks.AutoSize = true;
			this.lblRemarks.Location = new System.Drawing.Point(7, 199);
			this.lblRemarks.Name = "lblRemarks";
			this.lblRemarks.Size = new System.Drawing.Size(89, 13);
			this.lblRemarks.TabIndex = 10;
			this.lblRemarks.Text = "Print control copy";
			// 
			// lblFactor
			// 
			this.lblFactor.AutoSize = true;
			this.lblFactor.Location = new System.Drawing.Point(7, 176);
			this.lblFactor.Name = "lblFactor";
			this.lblFactor.Size = new System.Drawing.Size(63, 13);
			this.lblFactor.TabIndex = 9;
			this.lblFactor.Text = "Print control";
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(7, 130);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(65, 13);
			this.lblName.TabIndex = 6;
			this.lblName.Text = "Display area";
			// 
			// txtTerminalAreaY1
			// 
			this.txtTerminalAreaY1.BackColor = System.Drawing.SystemColors.Window;
			this.txtTerminalAreaY1.DisplayMask = null;
			this.txtTerminalAreaY1.ErrorIconOnLeft = false;
			this.txtTerminalAreaY1.Location = new System.Drawing.Point(201, 104);
			this.txtTerminalAreaY1.MaskColor = System.Drawing.Color.Yellow;
			this.txtTerminalAreaY1.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtTerminalAreaY1.MaskedDecimalDigits = 0;
			this.txtTerminalAreaY1.Name = "txtTerminalAreaY1";
			this.txtTerminalAreaY1.Required = false;
			this.txtTerminalAreaY1.Size = new System.Drawing.Size(49, 20);
			this.txtTerminalAreaY1.TabIndex = 4;
			this.txtTerminalAreaY1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtTerminalAreaX1
			// 
			this.txtTerminalAreaX1.BackColor = System.Drawing.SystemColors.Window;
			this.txtTerminalAreaX1.DisplayMask = null;
			this.txtTerminalAreaX1.ErrorIconOnLeft = false;
			this.txtTerminalAreaX1.Location = new System.Drawing.Point(146, 104);
			this.txtTerminalAreaX1.MaskColor = System.Drawing.Color.Yellow;
			this.txtTerminalAreaX1.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtTerminalAreaX1.MaskedDecimalDigits = 0;
			this.txtTerminalAreaX1.Name = "txtTerminalAreaX1";
			this.txtTerminalAreaX1.Required = false;
			this.txtTerminalAreaX1.Size = new System.Drawing.Size(49, 20);
			this.txtTerminalAreaX1.TabIndex = 3;
			this.txtTerminalAreaX1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(7, 107);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(71, 13);
			this.label13.TabIndex = 43;
			this.label13.Text = "Terminal area";
			// 
			// txtTerminalClassFileName
			// 
			this.txtTerminalClassFileName.BackColor = System.Drawing.SystemColors.Window;
			this.txtTerminalClassFileName.DisplayMask = null;
			this.txtTerminalClassFileName.ErrorIconOnLeft = false;
			this.txtTerminalClassFileName.Location = new System.Drawing.Point(145, 6);
			this.txtTerminalClassFileName.MaskColor = System.Drawing.Color.Yellow;
			this.txtTerminalClassFileName.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtTerminalClassFileName.MaskedDecimalDigits = 0;
			this.txtTerminalClassFileName.Name = "txtTerminalClassFileName";
			this.txtTerminalClassFileName.Required = false;
			this.txtTerminalClassFileName.Size = new System.Drawing.Size(216, 20);
			this.txtTerminalClassFileName.TabIndex = 0;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(6, 9);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(52, 13);
			this.label12.TabIndex = 40;
			this.label12.Text = "File name";
			// 
			// txtTerminalClassDescription
			// 
			this.txtTerminalClassDescription.BackColor = System.Drawing.SystemColors.Window;
			this.txtTerminalClassDescription.DisplayMask = null;
			this.txtTerminalClassDescription.ErrorIconOnLeft = false;
			this.txtTerminalClassDescription.Location = new System.Drawing.Point(145, 52);
			this.txtTerminalClassDescription.MaskColor = System.Drawing.Color.Yellow;
			this.txtTerminalClassDescription.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtTerminalClassDescription.MaskedDecimalDigits = 0;
			this.txtTerminalClassDescription.Name = "txtTerminalClassDescription";
			this.txtTerminalClassDescription.Required = false;
			this.txtTerminalClassDescription.Size = new System.Drawing.Size(216, 20);
			this.txtTerminalClassDescription.TabIndex = 2;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(6, 55);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(128, 13);
			this.label11.TabIndex = 38;
			this.label11.Text = "Terminal class description";
			// 
			// txtTerminalClassName
			// 
			this.txtTerminalClassName.BackColor = System.Drawing.SystemColors.Window;
			this.txtTerminalClassName.DisplayMask = null;
			this.txtTerminalClassName.ErrorIconOnLeft = false;
			this.txtTerminalClassName.Location = new System.Drawing.Point(145, 29);
			this.txtTerminalClassName.MaskColor = System.Drawing.Color.Yellow;
			this.txtTerminalClassName.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtTerminalClassName.MaskedDecimalDigits = 0;
			this.txtTerminalClassName.Name = "txtTerminalClassName";
			this.txtTerminalClassName.Required = false;
			this.txtTerminalClassName.Size = new System.Drawing.Size(216, 20);
			this.txtTerminalClassName.TabIndex = 1;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(6, 32);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(103, 13);
			this.label10.TabIndex = 36;
			this.label10.Text = "Terminal class name";
			// 
			// txtReceiptAreaY1
			// 
			this.txtReceiptAreaY1.BackColor = System.Drawing.SystemColors.Window;
			this.txtReceiptAreaY1.DisplayMask = null;
			this.txtReceiptAreaY1.ErrorIconOnLeft = false;
			this.txtReceiptAreaY1.Location = new System.Drawing.Point(201, 219);
			this.txtReceiptAreaY1.MaskColor = System.Drawing.Color.Yellow;
			this.txtReceiptAreaY1.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtReceiptAreaY1.MaskedDecimalDigits = 0;
			this.txtReceiptAreaY1.Name = "txtReceiptAreaY1";
			this.txtReceiptAreaY1.Required = false;
			this.txtReceiptAreaY1.Size = new System.Drawing.Size(49, 20);
			this.txtReceiptAreaY1.TabIndex = 24;
			this.txtReceiptAreaY1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tab
			// 
			this.tab.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)));
			this.tab.Controls.Add(this.tpGeneral);
			this.tab.Controls.Add(this.tpCharCodes);
			this.tab.Controls.Add(this.tpCommands);
			this.tab.Location = new System.Drawing.Point(0, 6);
			this.tab.Name = "tab";
			this.tab.SelectedIndex = 0;
			this.tab.Size = new System.Drawing.Size(382, 450);
			this.tab.TabIndex = 0;
			this.tab.TabStop = false;
			// 
			// tpGeneral
			// 
			this.tpGeneral.Controls.Add(this.nupPrintInterval);
			this.tpGeneral.Controls.Add(this.lblPrintInterval);
			this.tpGeneral.Controls.Add(this.txtTerminalAreaY2);
			this.tpGeneral.Controls.Add(this.txtTerminalAreaX2);
			this.tpGeneral.Controls.Add(this.txtReceiptAreaY2);
			this.tpGeneral.Controls.Add(this.txtReceiptAreaX2);
			this.tpGeneral.Controls.Add(this.txtWeightAreaY2);
			this.tpGeneral.Controls.Add(this.txtWeightAreaX2);
			this.tpGeneral.Controls.Add(this.txtPrintControlCopyY2);
			this.tpGeneral.Controls.Add(this.txtPrintControlCopyX2);
			this.tpGeneral.Controls.Add(this.txtPrintControlY2);
			this.tpGeneral.Controls.Add(this.txtPrintControlX2);
			this.tpGeneral.Controls.Add(this.txtPrintErrorY2);
			this.tpGeneral.Controls.Add(this.txtPrintErrorX2);
			this.tpGeneral.Controls.Add(this.label4);
			this.tpGeneral.Controls.Add(this.txtDisplayAreaY2);
			this.tpGeneral.Controls.Add(this.label15);
			this.tpGeneral.Controls.Add(this.txtDisplayAreaX2);
			this.tpGeneral.Controls.Add(this.txtTerminalAreaY1);
			this.tpGeneral.Controls.Add(this.txtTerminalAreaX1);
			this.tpGeneral.Controls.Add(this.label13);
			this.tpGeneral.Controls.Add(this.txtTerminalClassFileName);
			this.tpGeneral.Controls.Add(this.label12);
			this.tpGeneral.Controls.Add(this.txtTerminalClassDescription);
			this.tpGeneral.Controls.Add(this.label11);
			this.tpGeneral.Controls.Add(this.txtTerminalClassName);
			this.tpGeneral.Controls.Add(this.label10);
			this.tpGeneral.Controls.Add(this.txtReceiptAreaY1);
			this.tpGeneral.Controls.Add(this.txtReceiptAreaX1);
			this.tpGeneral.Controls.Add(this.label9);
			this.tpGeneral.Controls.Add(this.txtWeightAreaY1);
			this.tpGeneral.Controls.Add(this.txtWeightAreaX1);
			this.tpGeneral.Controls.Add(this.label8);
			this.tpGeneral.Controls.Add(this.txtPrintControlCopyY1);
			this.tpGeneral.Controls.Add(this.txtPrintControlCopyX1);
			this.tpGeneral.Controls.Add(this.txtPrintControlY1);
			this.tpGeneral.Controls.Add(this.txtPrintControlX1);
			this.tpGeneral.Controls.Add(this.txtPrintErrorY1);
			this.tpGeneral.Controls.Add(this.txtPrintErrorX1);
			this.tpGeneral.Controls.Add(this.label2);
			this.tpGeneral.Controls.Add(this.txtDisplayAreaY1);
			this.tpGeneral.Controls.Add(this.label1);
			this.tpGeneral.Controls.Add(this.txtDisplayAreaX1);
			this.tpGeneral.Controls.Add(this.lblSymbol);
			this.tpGeneral.Controls.Add(this.lblRemarks);
			this.tpGeneral.Controls.Add(this.lblFactor);
			this.tpGeneral.Controls.Add(this.lblName);
			this.tpGeneral.Location = new System.Drawing.Point(4, 22);
			this.tpGeneral.Name = "tpGeneral";
			this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
			this.tpGeneral.Size = new System.Drawing.Size(374, 424);
			this.tpGeneral.TabIndex = 0;
			this.tpGeneral.Text = "General";
			this.tpGeneral.UseVisualStyleBackColor = true;
			// 
			// nupPrintInterval
			// 
			this.nupPrintInterval.Location = new System.Drawing.Point(145, 281);
			this.nupPrintInterval.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.nupPrintInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nupPrintInterval.Name = "nupPrintInterval";
			this.nupPrintInterval.Size = new System.Drawing.Size(50, 20);
			this.nupPrintInterval.TabIndex = 61;
			this.nupPrintInterval.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
			// 
			// lblPrintInterval
			// 
			this.lblPrintInterval.AutoSize = true;
			this.lblPrintInterval.Location = new System.Drawing.Point(7, 288);
			this.lblPrintInterval.Name = "lblPrintInterval";
			this.lblPrintInterval.Size = new System.Drawing.Size(79, 13);
			this.lblPrintInterval.TabIndex = 60;
			this.lblPrintInterval.Text = "Print interval [s]";
			// 
			// txtTerminalAreaY2
			// 
			this.txtTerminalAreaY2.BackColor = System.Drawing.SystemColors.Window;
			this.txtTerminalAreaY2.DisplayMask = null;
			this.txtTerminalAreaY2.ErrorIconOnLeft = false;
			this.txtTerminalAreaY2.Location = new System.Drawing.Point(311, 104);
			this.txtTerminalAreaY2.MaskColor = System.Drawing.Color.Yellow;
			this.txtTerminalAreaY2.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtTerminalAreaY2.MaskedDecimalDigits = 0;
			this.txtTerminalAreaY2.Name = "txtTerminalAreaY2";
			this.txtTerminalAreaY2.Required = false;
			this.txtTerminalAreaY2.Size = new System.Drawing.Size(49, 20);
			this.txtTerminalAreaY2.TabIndex = 6;
			this.txtTerminalAreaY2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtTerminalAreaX2
			// 
			this.txtTerminalAreaX2.BackColor = System.Drawing.SystemColors.Window;
			this.txtTerminalAreaX2.DisplayMask = null;
			this.txtTerminalAreaX2.ErrorIconOnLeft = false;
			this.txtTerminalAreaX2.Location = new System.Drawing.Point(256, 104);
			this.txtTerminalAreaX2.MaskColor = System.Drawing.Color.Yellow;
			this.txtTerminalAreaX2.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtTerminalAreaX2.MaskedDecimalDigits = 0;
			this.txtTerminalAreaX2.Name = "txtTerminalAreaX2";
			this.txtTerminalAreaX2.Required = false;
			this.txtTerminalAreaX2.Size = new System.Drawing.Size(49, 20);
			this.txtTerminalAreaX2.TabIndex = 5;
			this.txtTerminalAreaX2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtReceiptAreaY2
			// 
			this.txtReceiptAreaY2.BackColor = System.Drawing.SystemColors.Window;
			this.txtReceiptAreaY2.DisplayMask = null;
			this.txtReceiptAreaY2.ErrorIconOnLeft = false;
			this.txtReceiptAreaY2.Location = new System.Drawing.Point(311, 219);
			this.txtReceiptAreaY2.MaskColor = System.Drawing.Color.Yellow;
			this.txtReceiptAreaY2.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtReceiptAreaY2.MaskedDecimalDigits = 0;
			this.txtReceiptAreaY2.Name = "txtReceiptAreaY2";
			this.txtReceiptAreaY2.Required = false;
			this.txtReceiptAreaY2.Size = new System.Drawing.Size(49, 20);
			this.txtReceiptAreaY2.TabIndex = 26;
			this.txtReceiptAreaY2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtReceiptAreaX2
			// 
			this.txtReceiptAreaX2.BackColor = System.Drawing.SystemColors.Window;
			this.txtReceiptAreaX2.DisplayMask = null;
			this.txtReceiptAreaX2.ErrorIconOnLeft = false;
			this.txtReceiptAreaX2.Location = new System.Drawing.Point(256, 219);
			this.txtReceiptAreaX2.MaskColor = System.Drawing.Color.Yellow;
			this.txtReceiptAreaX2.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtReceiptAreaX2.MaskedDecimalDigits = 0;
			this.txtReceiptAreaX2.Name = "txtReceiptAreaX2";
			this.txtReceiptAreaX2.Required = false;
			this.txtReceiptAreaX2.Size = new System.Drawing.Size(49, 20);
			this.txtReceiptAreaX2.TabIndex = 25;
			this.txtReceiptAreaX2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtWeightAreaY2
			// 
			this.txtWeightAreaY2.BackColor = System.Drawing.SystemColors.Window;
			this.txtWeightAreaY2.DisplayMask = null;
			this.txtWeightAreaY2.ErrorIconOnLeft = false;
			this.txtWeightAreaY2.Location = new System.Drawing.Point(311, 242);
			this.txtWeightAreaY2.MaskColor = System.Drawing.Color.Yellow;
			this.txtWeightAreaY2.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtWeightAreaY2.MaskedDecimalDigits = 0;
			this.txtWeightAreaY2.Name = "txtWeightAreaY2";
			this.txtWeightAreaY2.Required = false;
			this.txtWeightAreaY2.Size = new System.Drawing.Size(49, 20);
			this.txtWeightAreaY2.TabIndex = 30;
			this.txtWeightAreaY2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtWeightAreaX2
			// 
			this.txtWeightAreaX2.BackColor = System.Drawing.SystemColors.Window;
			this.txtWeightAreaX2.DisplayMask = null;
			this.txtWeightAreaX2.ErrorIconOnLeft = false;
			this.txtWeightAreaX2.Location = new System.Drawing.Point(256, 242);
			this.txtWeightAreaX2.MaskColor = System.Drawing.Color.Yellow;
			this.txtWeightAreaX2.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtWeightAreaX2.MaskedDecimalDigits = 0;
			this.txtWeightAreaX2.Name = "txtWeightAreaX2";
			this.txtWeightAreaX2.Required = false;
			this.txtWeightAreaX2.Size = new System.Drawing.Size(49, 20);
			this.txtWeightAreaX2.TabIndex = 29;
			this.txtWeightAreaX2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtPrintControlCopyY2
			// 
			this.txtPrintControlCopyY2.BackColor = System.Drawing.SystemColors.Window;
			this.txtPrintControlCopyY2.DisplayMask = null;
			this.txtPrintControlCopyY2.ErrorIconOnLeft = false;
			this.txtPrintControlCopyY2.Location = new System.Drawing.Point(311, 196);
			this.txtPrintControlCopyY2.MaskColor = System.Drawing.Color.Yellow;
			this.txtPrintControlCopyY2.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtPrintControlCopyY2.MaskedDecimalDigits = 0;
			this.txtPrintControlCopyY2.Name = "txtPrintControlCopyY2";
			this.txtPrintControlCopyY2.Required = false;
			this.txtPrintControlCopyY2.Size = new System.Drawing.Size(49, 20);
			this.txtPrintControlCopyY2.TabIndex = 22;
			this.txtPrintControlCopyY2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtPrintControlCopyX2
			// 
			this.txtPrintControlCopyX2.BackColor = System.Drawing.SystemColors.Window;
			this.txtPrintControlCopyX2.DisplayMask = null;
			this.txtPrintControlCopyX2.ErrorIconOnLeft = false;
			this.txtPrintControlCopyX2.Location = new System.Drawing.Point(256, 196);
			this.txtPrintControlCopyX2.MaskColor = System.Drawing.Color.Yellow;
			this.txtPrintControlCopyX2.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtPrintControlCopyX2.MaskedDecimalDigits = 0;
			this.txtPrintControlCopyX2.Name = "txtPrintControlCopyX2";
			this.txtPrintControlCopyX2.Required = false;
			this.txtPrintControlCopyX2.Size = new System.Drawing.Size(49, 20);
			this.txtPrintControlCopyX2.TabIndex = 21;
			this.txtPrintControlCopyX2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtPrintControlY2
			// 
			this.txtPrintControlY2.BackColor = System.Drawing.SystemColors.Window;
			this.txtPrintControlY2.DisplayMask = null;
			this.txtPrintControlY2.ErrorIconOnLeft = false;
			this.txtPrintControlY2.Location = new System.Drawing.Point(311, 173);
			this.txtPrintControlY2.MaskColor = System.Drawing.Color.Yellow;
			this.txtPrintControlY2.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtPrintControlY2.MaskedDecimalDigits = 0;
			this.txtPrintControlY2.Name = "txtPrintControlY2";
			this.txtPrintControlY2.Required = false;
			this.txtPrintControlY2.Size = new System.Drawing.Size(49, 20);
			this.txtPrintControlY2.TabIndex = 18;
			this.txtPrintControlY2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtPrintControlX2
			// 
			this.txtPrintControlX2.BackColor = System.Drawing.SystemColors.Window;
			this.txtPrintControlX2.DisplayMask = null;
			this.txtPrintControlX2.ErrorIconOnLeft = false;
			this.txtPrintControlX2.Location = new System.Drawing.Point(256, 173);
			this.txtPrintControlX2.MaskColor = System.Drawing.Color.Yellow;
			this.txtPrintControlX2.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtPrintControlX2.MaskedDecimalDigits = 0;
			this.txtPrintControlX2.Name = "txtPrintControlX2";
			this.txtPrintControlX2.Required = false;
			this.txtPrintControlX2.Size = new System.Drawing.Size(49, 20);
			this.txtPrintControlX2.TabIndex = 17;
			this.txtPrintControlX2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtPrintErrorY2
			// 
			this.txtPrintErrorY2.BackColor = System.Drawing.SystemColors.Window;
			this.txtPrintErrorY2.DisplayMask = null;
			this.txtPrintErrorY2.ErrorIconOnLeft = false;
			this.txtPrintErrorY2.Location = new System.Drawing.Point(311, 150);
			this.txtPrintErrorY2.MaskColor = System.Drawing.Color.Yellow;
			this.txtPrintErrorY2.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtPrintErrorY2.MaskedDecimalDigits = 0;
			this.txtPrintErrorY2.Name = "txtPrintErrorY2";
			this.txtPrintErrorY2.Required = false;
			this.txtPrintErrorY2.Size = new System.Drawing.Size(49, 20);
			this.txtPrintErrorY2.TabIndex = 14;
			this.txtPrintErrorY2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtPrintErrorX2
			// 
			this.txtPrintErrorX2.BackColor = System.Drawing.SystemColors.Window;
			this.txtPrintErrorX2.DisplayMask = null;
			this.txtPrintErrorX2.ErrorIconOnLeft = false;
			this.txtPrintErrorX2.Location = new System.Drawing.Point(256, 150);
			this.txtPrintErrorX2.MaskColor = System.Drawing.Color.Yellow;
			this.txtPrintErrorX2.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtPrintErrorX2.MaskedDecimalDigits = 0;
			this.txtPrintErrorX2.Name = "txtPrintErrorX2";
			this.txtPrintErrorX2.Required = false;
			this.txtPrintErrorX2.Size = new System.Drawing.Size(49, 20);
			this.txtPrintErrorX2.TabIndex = 13;
			this.txtPrintErrorX2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label4.Location = new System.Drawing.Point(308, 84);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(52, 14);
			this.label4.TabIndex = 59;
			this.label4.Text = "Y2";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtDisplayAreaY2
			// 
			this.txtDisplayAreaY2.BackColor = System.Drawing.SystemColors.Window;
			this.txtDisplayAreaY2.DisplayMask = null;
			this.txtDisplayAreaY2.ErrorIconOnLeft = false;
			this.txtDisplayAreaY2.Location = new System.Drawing.Point(311, 127);
			this.txtDisplayAreaY2.MaskColor = System.Drawing.Color.Yellow;
			this.txtDisplayAreaY2.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtDisplayAreaY2.MaskedDecimalDigits = 0;
			this.txtDisplayAreaY2.Name = "txtDisplayAreaY2";
			this.txtDisplayAreaY2.Required = false;
			this.txtDisplayAreaY2.Size = new System.Drawing.Size(49, 20);
			this.txtDisplayAreaY2.TabIndex = 10;
			this.txtDisplayAreaY2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label15
			// 
			this.label15.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label15.Location = new System.Drawing.Point(255, 84);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(57, 14);
			this.label15.TabIndex = 56;
			this.label15.Text = "X2";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtDisplayAreaX2
			// 
			this.txtDisplayAreaX2.BackColor = System.Drawing.SystemColors.Window;
			this.txtDisplayAreaX2.DisplayMask = null;
			this.txtDisplayAreaX2.ErrorIconOnLeft = false;
			this.txtDisplayAreaX2.Location = new System.Drawing.Point(256, 127);
			this.txtDisplayAreaX2.MaskColor = System.Drawing.Color.Yellow;
			this.txtDisplayAreaX2.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtDisplayAreaX2.MaskedDecimalDigits = 0;
			this.txtDisplayAreaX2.Name = "txtDisplayAreaX2";
			this.txtDisplayAreaX2.Required = false;
			this.txtDisplayAreaX2.Size = new System.Drawing.Size(49, 20);
			this.txtDisplayAreaX2.TabIndex = 9;
			this.txtDisplayAreaX2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtReceiptAreaX1
			// 
			this.txtReceiptAreaX1.BackColor = System.Drawing.SystemColors.Window;
			this.txtReceiptAreaX1.DisplayMask = null;
			this.txtReceiptAreaX1.ErrorIconOnLeft = false;
			this.txtReceiptAreaX1.Location = new System.Drawing.Point(146, 219);
			this.txtReceiptAreaX1.MaskColor = System.Drawing.Color.Yellow;
			this.txtReceiptAreaX1.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtReceiptAreaX1.MaskedDecimalDigits = 0;
			this.txtReceiptAreaX1.Name = "txtReceiptAreaX1";
			this.txtReceiptAreaX1.Required = false;
			this.txtReceiptAreaX1.Size = new System.Drawing.Size(49, 20);
			this.txtReceiptAreaX1.TabIndex = 23;
			this.txtReceiptAreaX1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(7, 222);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(68, 13);
			this.label9.TabIndex = 34;
			this.label9.Text = "Receipt area";
			// 
			// txtWeightAreaY1
			// 
			this.txtWeightAreaY1.BackColor = System.Drawing.SystemColors.Window;
			this.txtWeightAreaY1.DisplayMask = null;
			this.txtWeightAreaY1.ErrorIconOnLeft = false;
			this.txtWeightAreaY1.Location = new System.Drawing.Point(201, 242);
			this.txtWeightAreaY1.MaskColor = System.Drawing.Color.Yellow;
			this.txtWeightAreaY1.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtWeightAreaY1.MaskedDecimalDigits = 0;
			this.txtWeightAreaY1.Name = "txtWeightAreaY1";
			this.txtWeightAreaY1.Required = false;
			this.txtWeightAreaY1.Size = new System.Drawing.Size(49, 20);
			this.txtWeightAreaY1.TabIndex = 28;
			this.txtWeightAreaY1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tpCharCodes
			// 
			this.tpCharCodes.Controls.Add(this.label21);
			this.tpCharCodes.Controls.Add(this.txtF2);
			this.tpCharCodes.Controls.Add(this.txtF1);
			this.tpCharCodes.Controls.Add(this.label22);
			this.tpCharCodes.Controls.Add(this.label6);
			this.tpCharCodes.Controls.Add(this.label7);
			this.tpCharCodes.Controls.Add(this.label17);
			this.tpCharCodes.Controls.Add(this.txtAlpha);
			this.tpCharCodes.Controls.Add(this.txtBS);
			this.tpCharCodes.Controls.Add(this.txtFF);
			this.tpCharCodes.Controls.Add(this.txtLF);
			this.tpCharCodes.Controls.Add(this.label18);
			this.tpCharCodes.Controls.Add(this.label16);
			this.tpCharCodes.Controls.Add(this.label14);
			this.tpCharCodes.Controls.Add(this.label3);
			this.tpCharCodes.Controls.Add(this.txtCR);
			this.tpCharCodes.Controls.Add(this.txtETX);
			this.tpCharCodes.Controls.Add(this.txtESC);
			this.tpCharCodes.Controls.Add(this.txtRST);
			this.tpCharCodes.Controls.Add(this.label5);
			this.tpCharCodes.Location = new System.Drawing.Point(4, 22);
			this.tpCharCodes.Name = "tpCharCodes";
			this.tpCharCodes.Size = new System.Drawing.Size(374, 424);
			this.tpCharCodes.TabIndex = 1;
			this.tpCharCodes.Text = "Char codes";
			this.tpCharCodes.UseVisualStyleBackColor = true;
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(235, 51);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(50, 13);
			this.label21.TabIndex = 105;
			this.label21.Text = "F2";
			this.label21.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// txtF2
			// 
			this.txtF2.BackColor = System.Drawing.SystemColors.Window;
			this.txtF2.DisplayMask = null;
			this.txtF2.ErrorIconOnLeft = false;
			this.txtF2.Location = new System.Drawing.Point(235, 67);
			this.txtF2.MaskColor = System.Drawing.Color.Yellow;
			this.txtF2.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtF2.MaskedDecimalDigits = 0;
			this.txtF2.Name = "txtF2";
			this.txtF2.Required = false;
			this.txtF2.Size = new System.Drawing.Size(49, 20);
			this.txtF2.TabIndex = 96;
			this.txtF2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtF1
			// 
			this.txtF1.BackColor = System.Drawing.SystemColors.Window;
			this.txtF1.DisplayMask = null;
			this.txtF1.ErrorIconOnLeft = false;
			this.txtF1.Location = new System.Drawing.Point(180, 67);
			this.txtF1.MaskColor = System.Drawing.Color.Yellow;
			this.txtF1.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtF1.MaskedDecimalDigits = 0;
			this.txtF1.Name = "txtF1";
			this.txtF1.Required = false;
			this.txtF1.Size = new System.Drawing.Size(49, 20);
			this.txtF1.TabIndex = 95;
			this.txtF1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(179, 51);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(50, 13);
			this.label22.TabIndex = 104;
			this.label22.Text = "F1";
			this.label22.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(125, 51);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(50, 13);
			this.label6.TabIndex = 103;
			this.label6.Text = "ALPHA";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(69, 51);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(50, 13);
			this.label7.TabIndex = 102;
			this.label7.Text = "BS";
			this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(15, 51);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(50, 13);
			this.label17.TabIndex = 101;
			this.label17.Text = "FF";
			this.label17.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// txtAlpha
			// 
			this.txtAlpha.BackColor = System.Drawing.SystemColors.Window;
			this.txtAlpha.DisplayMask = null;
			this.txtAlpha.ErrorIconOnLeft = false;
			this.txtAlpha.Location = new System.Drawing.Point(125, 67);
			this.txtAlpha.MaskColor = System.Drawing.Color.Yellow;
			this.txtAlpha.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtAlpha.MaskedDecimalDigits = 0;
			this.txtAlpha.Name = "txtAlpha";
			this.txtAlpha.Required = false;
			this.txtAlpha.Size = new System.Drawing.Size(49, 20);
			this.txtAlpha.TabIndex = 94;
			this.txtAlpha.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtBS
			// 
			this.txtBS.BackColor = System.Drawing.SystemColors.Window;
			this.txtBS.DisplayMask = null;
			this.txtBS.ErrorIconOnLeft = false;
			this.txtBS.Location = new System.Drawing.Point(70, 67);
			this.txtBS.MaskColor = System.Drawing.Color.Yellow;
			this.txtBS.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtBS.MaskedDecimalDigits = 0;
			this.txtBS.Name = "txtBS";
			this.txtBS.Required = false;
			this.txtBS.Size = new System.Drawing.Size(49, 20);
			this.txtBS.TabIndex = 93;
			this.txtBS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtFF
			// 
			this.txtFF.BackColor = System.Drawing.SystemColors.Window;
			this.txtFF.DisplayMask = null;
			this.txtFF.ErrorIconOnLeft = false;
			this.txtFF.Location = new System.Drawing.Point(15, 67);
			this.txtFF.MaskColor = System.Drawing.Color.Yellow;
			this.txtFF.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtFF.MaskedDecimalDigits = 0;
			this.txtFF.Name = "txtFF";
			this.txtFF.Required = false;
			this.txtFF.Size = new System.Drawing.Size(49, 20);
			this.txtFF.TabIndex = 92;
			this.txtFF.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtLF
			// 
			this.txtLF.BackColor = System.Drawing.SystemColors.Window;
			this.txtLF.DisplayMask = null;
			this.txtLF.ErrorIconOnLeft = false;
			this.txtLF.Location = new System.Drawing.Point(235, 28);
			this.txtLF.MaskColor = System.Drawing.Color.Yellow;
			this.txtLF.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtLF.MaskedDecimalDigits = 0;
			this.txtLF.Name = "txtLF";
			this.txtLF.Required = false;
			this.txtLF.Size = new System.Drawing.Size(49, 20);
			this.txtLF.TabIndex = 91;
			this.txtLF.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(234, 12);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(50, 13);
			this.label18.TabIndex = 100;
			this.label18.Text = "LF";
			this.label18.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(180, 12);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(50, 13);
			this.label16.TabIndex = 99;
			this.label16.Text = "CR";
			this.label16.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(124, 12);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(50, 13);
			this.label14.TabIndex = 98;
			this.label14.Text = "ETX";
			this.label14.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(70, 12);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(50, 13);
			this.label3.TabIndex = 97;
			this.label3.Text = "ESC";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// txtCR
			// 
			this.txtCR.BackColor = System.Drawing.SystemColors.Window;
			this.txtCR.DisplayMask = null;
			this.txtCR.ErrorIconOnLeft = false;
			this.txtCR.Location = new System.Drawing.Point(180, 28);
			this.txtCR.MaskColor = System.Drawing.Color.Yellow;
			this.txtCR.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtCR.MaskedDecimalDigits = 0;
			this.txtCR.Name = "txtCR";
			this.txtCR.Required = false;
			this.txtCR.Size = new System.Drawing.Size(49, 20);
			this.txtCR.TabIndex = 90;
			this.txtCR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtETX
			// 
			this.txtETX.BackColor = System.Drawing.SystemColors.Window;
			this.txtETX.DisplayMask = null;
			this.txtETX.ErrorIconOnLeft = false;
			this.txtETX.Location = new System.Drawing.Point(125, 28);
			this.txtETX.MaskColor = System.Drawing.Color.Yellow;
			this.txtETX.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtETX.MaskedDecimalDigits = 0;
			this.txtETX.Name = "txtETX";
			this.txtETX.Required = false;
			this.txtETX.Size = new System.Drawing.Size(49, 20);
			this.txtETX.TabIndex = 89;
			this.txtETX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtESC
			// 
			this.txtESC.BackColor = System.Drawing.SystemColors.Window;
			this.txtESC.DisplayMask = null;
			this.txtESC.ErrorIconOnLeft = false;
			this.txtESC.Location = new System.Drawing.Point(70, 28);
			this.txtESC.MaskColor = System.Drawing.Color.Yellow;
			this.txtESC.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtESC.MaskedDecimalDigits = 0;
			this.txtESC.Name = "txtESC";
			this.txtESC.Required = false;
			this.txtESC.Size = new System.Drawing.Size(49, 20);
			this.txtESC.TabIndex = 88;
			this.txtESC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtRST
			// 
			this.txtRST.BackColor = System.Drawing.SystemColors.Window;
			this.txtRST.DisplayMask = null;
			this.txtRST.ErrorIconOnLeft = false;
			this.txtRST.Location = new System.Drawing.Point(15, 28);
			this.txtRST.MaskColor = System.Drawing.Color.Yellow;
			this.txtRST.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtRST.MaskedDecimalDigits = 0;
			this.txtRST.Name = "txtRST";
			this.txtRST.Required = false;
			this.txtRST.Size = new System.Drawing.Size(49, 20);
			this.txtRST.TabIndex = 87;
			this.txtRST.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(14, 12);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(50, 13);
			this.label5.TabIndex = 86;
			this.label5.Text = "RST";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// tpCommands
			// 
			this.tpCommands.Controls.Add(this.txtPrintBusy);
			this.tpCommands.Controls.Add(this.txtReset);
			this.tpCommands.Controls.Add(this.label37);
			this.tpCommands.Controls.Add(this.txtCurrentCharacter);
			this.tpCommands.Controls.Add(this.label36);
			this.tpCommands.Controls.Add(this.txtPrintError);
			this.tpCommands.Controls.Add(this.label33);
			this.tpCommands.Controls.Add(this.txtWeightDisplay);
			this.tpCommands.Controls.Add(this.label34);
			this.tpCommands.Controls.Add(this.txtReceiptPrintTest);
			this.tpCommands.Controls.Add(this.label35);
			this.tpCommands.Controls.Add(this.txtReceiptPrint);
			this.tpCommands.Controls.Add(this.label20);
			this.tpCommands.Controls.Add(this.txtReceiptCopy);
			this.tpCommands.Controls.Add(this.label28);
			this.tpCommands.Controls.Add(this.txtReceiptClear);
			this.tpCommands.Controls.Add(this.label29);
			this.tpCommands.Controls.Add(this.txtResetPrinter);
			this.tpCommands.Controls.Add(this.label30);
			this.tpCommands.Controls.Add(this.txtCardReaderUnlock);
			this.tpCommands.Controls.Add(this.label31);
			this.tpCommands.Controls.Add(this.txtCardReaderLock);
			this.tpCommands.Controls.Add(this.label32);
			this.tpCommands.Controls.Add(this.txtKeyboardUnlock);
			this.tpCommands.Controls.Add(this.label27);
			this.tpCommands.Controls.Add(this.txtKeyboardLock);
			this.tpCommands.Controls.Add(this.label26);
			this.tpCommands.Controls.Add(this.txtKeyboardNumeric);
			this.tpCommands.Controls.Add(this.label25);
			this.tpCommands.Controls.Add(this.txtKeyboardAlphanumeric);
			this.tpCommands.Controls.Add(this.label24);
			this.tpCommands.Controls.Add(this.txtGoToHome);
			this.tpCommands.Controls.Add(this.label23);
			this.tpCommands.Controls.Add(this.txtCursorPositioning);
			this.tpCommands.Controls.Add(this.lblCursorPositioning);
			this.tpCommands.Controls.Add(this.txtQueryCursorPosition);
			this.tpCommands.Controls.Add(this.label19);
			this.tpCommands.Location = new System.Drawing.Point(4, 22);
			this.tpCommands.Name = "tpCommands";
			this.tpCommands.Size = new System.Drawing.Size(374, 424);
			this.tpCommands.TabIndex = 2;
			this.tpCommands.Text = "Commands";
			this.tpCommands.UseVisualStyleBackColor = true;
			// 
			// txtPrintBusy
			// 
			this.txtPrintBusy.BackColor = System.Drawing.SystemColors.Window;
			this.txtPrintBusy.DisplayMask = null;
			this.txtPrintBusy.ErrorIconOnLeft = false;
			this.txtPrintBusy.Location = new System.Drawing.Point(271, 397);
			this.txtPrintBusy.MaskColor = System.Drawing.Color.Yellow;
			this.txtPrintBusy.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtPrintBusy.MaskedDecimalDigits = 0;
			this.txtPrintBusy.Name = "txtPrintBusy";
			this.txtPrintBusy.Required = false;
			this.txtPrintBusy.Size = new System.Drawing.Size(82, 20);
			this.txtPrintBusy.TabIndex = 80;
			// 
			// txtReset
			// 
			this.txtReset.BackColor = System.Drawing.SystemColors.Window;
			this.txtReset.DisplayMask = null;
			this.txtReset.ErrorIconOnLeft = false;
			this.txtReset.Location = new System.Drawing.Point(176, 236);
			this.txtReset.MaskColor = System.Drawing.Color.Yellow;
			this.txtReset.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtReset.MaskedDecimalDigits = 0;
			this.txtReset.Name = "txtReset";
			this.txtReset.Required = false;
			this.txtReset.Size = new System.Drawing.Size(177, 20);
			this.txtReset.TabIndex = 10;
			// 
			// label37
			// 
			this.label37.AutoSize = true;
			this.label37.Location = new System.Drawing.Point(21, 239);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(35, 13);
			this.label37.TabIndex = 79;
			this.label37.Text = "Reset";
			// 
			// txtCurrentCharacter
			// 
			this.txtCurrentCharacter.BackColor = System.Drawing.SystemColors.Window;
			this.txtCurrentCharacter.DisplayMask = null;
			this.txtCurrentCharacter.ErrorIconOnLeft = false;
			this.txtCurrentCharacter.Location = new System.Drawing.Point(176, 52);
			this.txtCurrentCharacter.MaskColor = System.Drawing.Color.Yellow;
			this.txtCurrentCharacter.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtCurrentCharacter.MaskedDecimalDigits = 0;
			this.txtCurrentCharacter.Name = "txtCurrentCharacter";
			this.txtCurrentCharacter.Required = false;
			this.txtCurrentCharacter.Size = new System.Drawing.Size(177, 20);
			this.txtCurrentCharacter.TabIndex = 2;
			// 
			// label36
			// 
			this.label36.AutoSize = true;
			this.label36.Location = new System.Drawing.Point(21, 55);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(89, 13);
			this.label36.TabIndex = 77;
			this.label36.Text = "Current character";
			// 
			// txtPrintError
			// 
			this.txtPrintError.BackColor = System.Drawing.SystemColors.Window;
			this.txtPrintError.DisplayMask = null;
			this.txtPrintError.ErrorIconOnLeft = false;
			this.txtPrintError.Location = new System.Drawing.Point(176, 397);
			this.txtPrintError.MaskColor = System.Drawing.Color.Yellow;
			this.txtPrintError.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtPrintError.MaskedDecimalDigits = 0;
			this.txtPrintError.Name = "txtPrintError";
			this.txtPrintError.Required = false;
			this.txtPrintError.Size = new System.Drawing.Size(82, 20);
			this.txtPrintError.TabIndex = 17;
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(21, 400);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(85, 13);
			this.label33.TabIndex = 75;
			this.label33.Text = "Print error / busy";
			// 
			// txtWeightDisplay
			// 
			this.txtWeightDisplay.BackColor = System.Drawing.SystemColors.Window;
			this.txtWeightDisplay.DisplayMask = null;
			this.txtWeightDisplay.ErrorIconOnLeft = false;
			this.txtWeightDisplay.Location = new System.Drawing.Point(176, 374);
			this.txtWeightDisplay.MaskColor = System.Drawing.Color.Yellow;
			this.txtWeightDisplay.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtWeightDisplay.MaskedDecimalDigits = 0;
			this.txtWeightDisplay.Name = "txtWeightDisplay";
			this.txtWeightDisplay.Required = false;
			this.txtWeightDisplay.Size = new System.Drawing.Size(177, 20);
			this.txtWeightDisplay.TabIndex = 16;
			// 
			// label34
			// 
			this.label34.AutoSize = true;
			this.label34.Location = new System.Drawing.Point(21, 377);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(76, 13);
			this.label34.TabIndex = 73;
			this.label34.Text = "Weight display";
			// 
			// txtReceiptPrintTest
			// 
			this.txtReceiptPrintTest.BackColor = System.Drawing.SystemColors.Window;
			this.txtReceiptPrintTest.DisplayMask = null;
			this.txtReceiptPrintTest.ErrorIconOnLeft = false;
			this.txtReceiptPrintTest.Location = new System.Drawing.Point(176, 351);
			this.txtReceiptPrintTest.MaskColor = System.Drawing.Color.Yellow;
			this.txtReceiptPrintTest.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtReceiptPrintTest.MaskedDecimalDigits = 0;
			this.txtReceiptPrintTest.Name = "txtReceiptPrintTest";
			this.txtReceiptPrintTest.Required = false;
			this.txtReceiptPrintTest.Size = new System.Drawing.Size(177, 20);
			this.txtReceiptPrintTest.TabIndex = 15;
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.Location = new System.Drawing.Point(21, 354);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(87, 13);
			this.label35.TabIndex = 71;
			this.label35.Text = "Receipt print test";
			// 
			// txtReceiptPrint
			// 
			this.txtReceiptPrint.BackColor = System.Drawing.SystemColors.Window;
			this.txtReceiptPrint.DisplayMask = null;
			this.txtReceiptPrint.ErrorIconOnLeft = false;
			this.txtReceiptPrint.Location = new System.Drawing.Point(176, 328);
			this.txtReceiptPrint.MaskColor = System.Drawing.Color.Yellow;
			this.txtReceiptPrint.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtReceiptPrint.MaskedDecimalDigits = 0;
			this.txtReceiptPrint.Name = "txtReceiptPrint";
			this.txtReceiptPrint.Required = false;
			this.txtReceiptPrint.Size = new System.Drawing.Size(177, 20);
			this.txtReceiptPrint.TabIndex = 14;
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(21, 331);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(67, 13);
			this.label20.TabIndex = 69;
			this.label20.Text = "Receipt print";
			// 
			// txtReceiptCopy
			// 
			this.txtReceiptCopy.BackColor = System.Drawing.SystemColors.Window;
			this.txtReceiptCopy.DisplayMask = null;
			this.txtReceiptCopy.ErrorIconOnLeft = false;
			this.txtReceiptCopy.Location = new System.Drawing.Point(176, 305);
			this.txtReceiptCopy.MaskColor = System.Drawing.Color.Yellow;
			this.txtReceiptCopy.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtReceiptCopy.MaskedDecimalDigits = 0;
			this.txtReceiptCopy.Name = "txtReceiptCopy";
			this.txtReceiptCopy.Required = false;
			this.txtReceiptCopy.Size = new System.Drawing.Size(177, 20);
			this.txtReceiptCopy.TabIndex = 13;
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(21, 308);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(70, 13);
			this.label28.TabIndex = 67;
			this.label28.Text = "Receipt copy";
			// 
			// txtReceiptClear
			// 
			this.txtReceiptClear.BackColor = System.Drawing.SystemColors.Window;
			this.txtReceiptClear.DisplayMask = null;
			this.txtReceiptClear.ErrorIconOnLeft = false;
			this.txtReceiptClear.Location = new System.Drawing.Point(176, 282);
			this.txtReceiptClear.MaskColor = System.Drawing.Color.Yellow;
			this.txtReceiptClear.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtReceiptClear.MaskedDecimalDigits = 0;
			this.txtReceiptClear.Name = "txtReceiptClear";
			this.txtReceiptClear.Required = false;
			this.txtReceiptClear.Size = new System.Drawing.Size(177, 20);
			this.txtReceiptClear.TabIndex = 12;
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(21, 285);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(70, 13);
			this.label29.TabIndex = 65;
			this.label29.Text = "Receipt clear";
			// 
			// txtResetPrinter
			// 
			this.txtResetPrinter.BackColor = System.Drawing.SystemColors.Window;
			this.txtResetPrinter.DisplayMask = null;
			this.txtResetPrinter.ErrorIconOnLeft = false;
			this.txtResetPrinter.Location = new System.Drawing.Point(176, 259);
			this.txtResetPrinter.MaskColor = System.Drawing.Color.Yellow;
			this.txtResetPrinter.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtResetPrinter.MaskedDecimalDigits = 0;
			this.txtResetPrinter.Name = "txtResetPrinter";
			this.txtResetPrinter.Required = false;
			this.txtResetPrinter.Size = new System.Drawing.Size(177, 20);
			this.txtResetPrinter.TabIndex = 11;
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(21, 262);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(67, 13);
			this.label30.TabIndex = 63;
			this.label30.Text = "Reset printer";
			// 
			// txtCardReaderUnlock
			// 
			this.txtCardReaderUnlock.BackColor = System.Drawing.SystemColors.Window;
			this.txtCardReaderUnlock.DisplayMask = null;
			this.txtCardReaderUnlock.ErrorIconOnLeft = false;
			this.txtCardReaderUnlock.Location = new System.Drawing.Point(176, 213);
			this.txtCardReaderUnlock.MaskColor = System.Drawing.Color.Yellow;
			this.txtCardReaderUnlock.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtCardReaderUnlock.MaskedDecimalDigits = 0;
			this.txtCardReaderUnlock.Name = "txtCardReaderUnlock";
			this.txtCardReaderUnlock.Required = false;
			this.txtCardReaderUnlock.Size = new System.Drawing.Size(177, 20);
			this.txtCardReaderUnlock.TabIndex = 9;
			// 
			// label31
			// 
			this.label31.AutoSize = true;
			this.label31.Location = new System.Drawing.Point(21, 216);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(97, 13);
			this.label31.TabIndex = 61;
			this.label31.Text = "Card reader unlock";
			// 
			// txtCardReaderLock
			// 
			this.txtCardReaderLock.BackColor = System.Drawing.SystemColors.Window;
			this.txtCardReaderLock.DisplayMask = null;
			this.txtCardReaderLock.ErrorIconOnLeft = false;
			this.txtCardReaderLock.Location = new System.Drawing.Point(176, 190);
			this.txtCardReaderLock.MaskColor = System.Drawing.Color.Yellow;
			this.txtCardReaderLock.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtCardReaderLock.MaskedDecimalDigits = 0;
			this.txtCardReaderLock.Name = "txtCardReaderLock";
			this.txtCardReaderLock.Required = false;
			this.txtCardReaderLock.Size = new System.Drawing.Size(177, 20);
			this.txtCardReaderLock.TabIndex = 8;
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(21, 193);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(85, 13);
			this.label32.TabIndex = 59;
			this.label32.Text = "Card reader lock";
			// 
			// txtKeyboardUnlock
			// 
			this.txtKeyboardUnlock.BackColor = System.Drawing.SystemColors.Window;
			this.txtKeyboardUnlock.DisplayMask = null;
			this.txtKeyboardUnlock.ErrorIconOnLeft = false;
			this.txtKeyboardUnlock.Location = new System.Drawing.Point(176, 167);
			this.txtKeyboardUnlock.MaskColor = System.Drawing.Color.Yellow;
			this.txtKeyboardUnlock.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtKeyboardUnlock.MaskedDecimalDigits = 0;
			this.txtKeyboardUnlock.Name = "txtKeyboardUnlock";
			this.txtKeyboardUnlock.Required = false;
			this.txtKeyboardUnlock.Size = new System.Drawing.Size(177, 20);
			this.txtKeyboardUnlock.TabIndex = 7;
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(21, 170);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(87, 13);
			this.label27.TabIndex = 57;
			this.label27.Text = "Keyboard unlock";
			// 
			// txtKeyboardLock
			// 
			this.txtKeyboardLock.BackColor = System.Drawing.SystemColors.Window;
			this.txtKeyboardLock.DisplayMask = null;
			this.txtKeyboardLock.ErrorIconOnLeft = false;
			this.txtKeyboardLock.Location = new System.Drawing.Point(176, 144);
			this.txtKeyboardLock.MaskColor = System.Drawing.Color.Yellow;
			this.txtKeyboardLock.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtKeyboardLock.MaskedDecimalDigits = 0;
			this.txtKeyboardLock.Name = "txtKeyboardLock";
			this.txtKeyboardLock.Required = false;
			this.txtKeyboardLock.Size = new System.Drawing.Size(177, 20);
			this.txtKeyboardLock.TabIndex = 6;
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(21, 147);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(75, 13);
			this.label26.TabIndex = 55;
			this.label26.Text = "Keyboard lock";
			// 
			// txtKeyboardNumeric
			// 
			this.txtKeyboardNumeric.BackColor = System.Drawing.SystemColors.Window;
			this.txtKeyboardNumeric.DisplayMask = null;
			this.txtKeyboardNumeric.ErrorIconOnLeft = false;
			this.txtKeyboardNumeric.Location = new System.Drawing.Point(176, 121);
			this.txtKeyboardNumeric.MaskColor = System.Drawing.Color.Yellow;
			this.txtKeyboardNumeric.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtKeyboardNumeric.MaskedDecimalDigits = 0;
			this.txtKeyboardNumeric.Name = "txtKeyboardNumeric";
			this.txtKeyboardNumeric.Required = false;
			this.txtKeyboardNumeric.Size = new System.Drawing.Size(177, 20);
			this.txtKeyboardNumeric.TabIndex = 5;
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(21, 124);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(121, 13);
			this.label25.TabIndex = 53;
			this.label25.Text = "Keyboard numeric mode";
			// 
			// txtKeyboardAlphanumeric
			// 
			this.txtKeyboardAlphanumeric.BackColor = System.Drawing.SystemColors.Window;
			this.txtKeyboardAlphanumeric.DisplayMask = null;
			this.txtKeyboardAlphanumeric.ErrorIconOnLeft = false;
			this.txtKeyboardAlphanumeric.Location = new System.Drawing.Point(176, 98);
			this.txtKeyboardAlphanumeric.MaskColor = System.Drawing.Color.Yellow;
			this.txtKeyboardAlphanumeric.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtKeyboardAlphanumeric.MaskedDecimalDigits = 0;
			this.txtKeyboardAlphanumeric.Name = "txtKeyboardAlphanumeric";
			this.txtKeyboardAlphanumeric.Required = false;
			this.txtKeyboardAlphanumeric.Size = new System.Drawing.Size(177, 20);
			this.txtKeyboardAlphanumeric.TabIndex = 4;
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(21, 101);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(147, 13);
			this.label24.TabIndex = 51;
			this.label24.Text = "Keyboard alphanumeric mode";
			// 
			// txtGoToHome
			// 
			this.txtGoToHome.BackColor = System.Drawing.SystemColors.Window;
			this.txtGoToHome.DisplayMask = null;
			this.txtGoToHome.ErrorIconOnLeft = false;
			this.txtGoToHome.Location = new System.Drawing.Point(176, 75);
			this.txtGoToHome.MaskColor = System.Drawing.Color.Yellow;
			this.txtGoToHome.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtGoToHome.MaskedDecimalDigits = 0;
			this.txtGoToHome.Name = "txtGoToHome";
			this.txtGoToHome.Required = false;
			this.txtGoToHome.Size = new System.Drawing.Size(177, 20);
			this.txtGoToHome.TabIndex = 3;
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(21, 78);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(62, 13);
			this.label23.TabIndex = 49;
			this.label23.Text = "Go to home";
			// 
			// txtCursorPositioning
			// 
			this.txtCursorPositioning.BackColor = System.Drawing.SystemColors.Window;
			this.txtCursorPositioning.DisplayMask = null;
			this.txtCursorPositioning.ErrorIconOnLeft = false;
			this.txtCursorPositioning.Location = new System.Drawing.Point(176, 29);
			this.txtCursorPositioning.MaskColor = System.Drawing.Color.Yellow;
			this.txtCursorPositioning.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtCursorPositioning.MaskedDecimalDigits = 0;
			this.txtCursorPositioning.Name = "txtCursorPositioning";
			this.txtCursorPositioning.Required = false;
			this.txtCursorPositioning.Size = new System.Drawing.Size(177, 20);
			this.txtCursorPositioning.TabIndex = 1;
			// 
			// lblCursorPositioning
			// 
			this.lblCursorPositioning.AutoSize = true;
			this.lblCursorPositioning.Location = new System.Drawing.Point(21, 32);
			this.lblCursorPositioning.Name = "lblCursorPositioning";
			this.lblCursorPositioning.Size = new System.Drawing.Size(90, 13);
			this.lblCursorPositioning.TabIndex = 47;
			this.lblCursorPositioning.Text = "Cursor positioning";
			// 
			// txtQueryCursorPosition
			// 
			this.txtQueryCursorPosition.BackColor = System.Drawing.SystemColors.Window;
			this.txtQueryCursorPosition.DisplayMask = null;
			this.txtQueryCursorPosition.ErrorIconOnLeft = false;
			this.txtQueryCursorPosition.Location = new System.Drawing.Point(176, 6);
			this.txtQueryCursorPosition.MaskColor = System.Drawing.Color.Yellow;
			this.txtQueryCursorPosition.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtQueryCursorPosition.MaskedDecimalDigits = 0;
			this.txtQueryCursorPosition.Name = "txtQueryCursorPosition";
			this.txtQueryCursorPosition.Required = false;
			this.txtQueryCursorPosition.Size = new System.Drawing.Size(177, 20);
			this.txtQueryCursorPosition.TabIndex = 0;
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(21, 9);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(121, 13);
			this.label19.TabIndex = 45;
			this.label19.Text = "Query for cursor position";
			// 
			// TerminalClassEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(381, 491);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.tab);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "TerminalClassEditor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Terminal class";
			this.Load += new System.EventHandler(this.StreamConfigurator_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TerminalClassEditor_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
			this.tab.ResumeLayout(false);
			this.tpGeneral.ResumeLayout(false);
			this.tpGeneral.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nupPrintInterval)).EndInit();
			this.tpCharCodes.ResumeLayout(false);
			this.tpCharCodes.PerformLayout();
			this.tpCommands.ResumeLayout(false);
			this.tpCommands.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
