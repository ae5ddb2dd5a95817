/*
 * A Windows Forms user control collects an IP address and a TCP port in two required input boxes
 * inside a group box. HasValidInput combines the validity reported by both boxes. IPAddress passes
 * the text through as it is, while TCPPort converts between the port text and an int.
 * UpdateLanguage replaces the designer's default captions with resource strings, and the other
 * customization hooks do nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using TelreTia.Common.Editors;
using TelreTia.Common.UIControls;

namespace TelreTia.Devices.Common
{
    /// <summary>
    /// Summary description for TCPIPCommunicationControl.
    /// </summary>
    public class TCPIPCommunicationControl : System.Windows.Forms.UserControl, IUICustomize
    {
        /// <summary>
        /// The group box fills the control and holds all four child controls; UpdateLanguage
        /// overwrites its designer caption.
        /// </summary>
        private System.Windows.Forms.GroupBox grp;
        private InputTextBox txtReadIPAddress;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.Label lblTCPPort;
        private InputTextBox txtReadPort;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The properties dereference the text boxes, so they work only after InitializeComponent
        /// has created them here.
        /// </summary>
        public TCPIPCommunicationControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        // properties

        public bool HasValidInput
        {
            // The non-short-circuit & always queries both boxes and is true only when both report
            // valid input.
            get { return (this.txtReadIPAddress.HasValidInput & this.txtReadPort.HasValidInput); }
        }

        public string IPAddress
        {
            get { return this.txtReadIPAddress.Text; }
            set
            {
                this.txtReadIPAddress.Text = value;
            }
        }

        public int TCPPort
        {
            get
            {
                // Any conversion failure returns 0 instead of throwing. For example, "502" gives
                // 502, while "" or "abc" gives 0.
                try { return Convert.ToInt32(this.txtReadPort.Text); }
                catch { return 0; }
            }
            set
            {
                // Any int is stored as its decimal text; no port range is applied here.
                this.txtReadPort.Text = value.ToString();
            }
        }
        #region IUICustomize Members
        public event MessageEventHandler ShowMessage;

        public void UpdateLanguage()
        {
            // Each caption is read from the resources on every call, so calling this again
            // refreshes the text after a language change.
            this.grp.Text = Properties.Resources.CommunicationDetails;
            this.lblIPAddress.Text = Properties.Resources.IPaddress;
            this.lblTCPPort.Text = Properties.Resources.TCPPort;
        }

        public void UpdateMU()
        {

        }

        public void UpdatePrices()
        {

        }

        public void UpdateSecurity()
        {

        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose and not from the finalizer path,
            // where disposing is false.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region Windows.Forms Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grp = new System.Windows.Forms.GroupBox();
            this.txtReadIPAddress = new TelreTia.Common.UIControls.InputTextBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.lblTCPPort = new System.Windows.Forms.Label();
            this.txtReadPort = new TelreTia.Common.UIControls.InputTextBox();

            this.grp.SuspendLayout();
            this.SuspendLayout();
            // 
            // grp
            // 
            this.grp.Controls.Add(this.txtReadIPAddress);
            this.grp.Controls.Add(this.lblIPAddress);
            this.grp.Controls.Add(this.lblTCPPort);
            this.grp.Controls.Add(this.txtReadPort);

            this.grp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grp.Location = new System.Drawing.Point(0, 0);
            this.grp.Name = "grp";
            this.grp.Size = new System.Drawing.Size(440, 81);
            this.grp.TabIndex = 28;
            this.grp.TabStop = false;
            this.grp.Text = "Communication details";
            // 
            // txtReadIPAddress
            // 
            this.txtReadIPAddress.BackColor = System.Drawing.Color.LightPink;
            this.txtReadIPAddress.ErrorIconOnLeft = false;
            this.txtReadIPAddress.Location = new System.Drawing.Point(106, 19);
            this.txtReadIPAddress.MaskColor = System.Drawing.Color.Yellow;
            this.txtReadIPAddress.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtReadIPAddress.MaskedDecimalDigits = 0;
            this.txtReadIPAddress.Name = "txtReadIPAddress";
            this.txtReadIPAddress.Required = true;
            this.txtReadIPAddress.Size = new System.Drawing.Size(310, 20);
            this.txtReadIPAddress.TabIndex = 22;
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.Location = new System.Drawing.Point(8, 22);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(57, 13);
            this.lblIPAddress.TabIndex = 21;
            this.lblIPAddress.Text = "IP address";
            // 
            // lblTCPPort
            // 
            this.lblTCPPort.AutoSize = true;
            this.lblTCPPort.Location = new System.Drawing.Point(8, 48);
            this.lblTCPPort.Name = "lblTCPPort";
            this.lblTCPPort.Size = new System.Drawing.Size(49, 13);
            this.lblTCPPort.TabIndex = 23;
            this.lblTCPPort.Text = "TCP port";

            // 
            // txtReadPort
            // 
            this.txtReadPort.BackColor = System.Drawing.Color.LightPink;
            this.txtReadPort.ErrorIconOnLeft = false;
            this.txtReadPort.Location = new System.Drawing.Point(106, 45);
            this.txtReadPort.MaskColor = System.Drawing.Color.Yellow;
            this.txtReadPort.Masked = TelreTia.Common.UIControls.Mask.Number;
            this.txtReadPort.MaskedDecimalDigits = 0;
            this.txtReadPort.Name = "txtReadPort";
            this.txtReadPort.Required = true;
            this.txtReadPort.Size = new System.Drawing.Size(125, 20);
            this.txtReadPort.TabIndex = 24;
            this.txtReadPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TCPIPCommunicationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grp);
            this.Name = "TCPIPCommunicationControl";
            this.Size = new System.Drawing.Size(440, 81);
            this.grp.ResumeLayout(false);
            this.grp.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
