/*
 * Opens a small window that collects a card swipe as text arriving in a zero-size text box, then
 * hands that text to a Completed handler. The constructor builds the controls and then calls the
 * device's startMSR. The first TextChanged shows "Reading..." and starts a 4-second timer. When
 * the timer fires, the text is passed in SwipeCaptureEventArgs, the result is set to OK and the
 * window closes. Escape closes with Cancel, and FormClosing turns any other close into Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using TelreTia.Common.IDTech;

namespace TelreTia.Common.Editors
{
    public class SwipeCapture : Form
    {
        private TextBox swipeData;
        private Timer timer;
        private Label infoLabel;
        private IDTDevice device;

        public EventHandler<SwipeCaptureEventArgs> Completed;

        public SwipeCapture(IDTDevice device)
        {
            InitializeComponent();
            this.device = device;
            timer = new Timer();
            // The 4000 ms run from the first change of text, and the whole swipe must arrive
            // within them. Later changes do not restart the timer, because the TextChanged handler
            // unhooks itself.
            timer.Interval = 4000;
            timer.Tick += Timer_Tick;

            SetupControl();
            // Reading starts only after the text box and its handlers exist.
            device.startMSR();
        }

        private void SetupControl()
        {
            this.SuspendLayout();

            infoLabel = new Label();
            infoLabel.Location = new Point(50, 50);
            infoLabel.Size = new Size(200, 50);
            infoLabel.Text = "Swipe card now...";
            infoLabel.TextAlign = ContentAlignment.MiddleCenter;

            infoLabel.Font = new Font(infoLabel.Font.FontFamily, 12, FontStyle.Regular);

            swipeData = new TextBox();
            // The zero-size box shows nothing; keystrokes reach it through the focus given at the
            // end of SetupControl.
            swipeData.Size = new Size(0, 0);
            swipeData.Location = new Point(0, 0);
            swipeData.TextChanged += TextBox_TextChanged;
            swipeData.KeyDown += SwipeCapture_KeyDown;

            this.Controls.Add(infoLabel);
            this.Controls.Add(swipeData);

            this.ResumeLayout();

            swipeData.Focus();
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            // Unhooking on the first character means only the first change starts the timer.
            swipeData.TextChanged -= TextBox_TextChanged;
            infoLabel.Text = "Reading...";

            if (!timer.Enabled)
                timer.Enabled = true;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            timer.Enabled = false;
            string swipeString = swipeData.Text;
            // With empty text or no Completed handler, the tick only stops the timer and the
            // window stays open.
            if (swipeString != string.Empty && Completed != null)
            {
                swipeData.TextChanged -= TextBox_TextChanged;
                swipeData.KeyDown -= SwipeCapture_KeyDown;
                infoLabel.Text = "Processing...";

                Completed(this, new SwipeCaptureEventArgs(swipeData.Text));
                // OK is set before Close, so SwipeCapture_FormClosing leaves it in place.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void SwipeCapture_Shown(object sender, EventArgs e)
        {
            this.CenterToScreen();
            this.TopMost = true;
            this.BringToFront();
        }

        private void SwipeCapture_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // The timer is stopped first so a pending tick cannot raise Completed on a
                // cancelled window.
                timer.Enabled = false;
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Every close goes through here and sets Cancel unless a result is already set, so the
        /// close that follows a successful read keeps OK.
        /// </summary>
        private void SwipeCapture_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.None)
                DialogResult = DialogResult.Cancel;
        }

        #region WindowsFormDesigner generated code

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SwipeCapture
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Silver;
            this.ClientSize = new Size(300, 150);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "SwipeCapture";
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormClosing += new FormClosingEventHandler(this.SwipeCapture_FormClosing);
            this.Shown += new EventHandler(this.SwipeCapture_Shown);
            this.ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// Carries the raw swipe text exactly as it was collected from the text box.
    /// </summary>
    public class SwipeCaptureEventArgs : EventArgs
    {
        private string info;

        public string Info
        {
            get { return info; }
            set { info = value; }
        }

        public SwipeCaptureEventArgs(string info)
        {
            Info = info;
        }
    }
}
