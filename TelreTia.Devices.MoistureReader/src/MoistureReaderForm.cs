/*
 * Edits and runs one moisture reader device. Load wires the device's DeviceEvent, fills the class
 * and mode lists, then copies the device's name, class and connection settings into the controls;
 * FormClosing removes that handler again. Device events reach SetStartStop, which sets the
 * toolbar, enables or disables the editors through DisableControls, and then calls RefreshUI to
 * redraw the display and status bar on the UI thread. Save and Start/Stop both write the controls
 * back through SaveMoistureReader, which builds a new HardwareCommunicator when the selected mode
 * is serial or TCP/IP. The Dump, Details and Product Updater commands all go through the shared
 * m_MoistureReader.
 */
using System;
using System.Threading;
using System.IO.Ports;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

using TelreTia.Devices.Common;
using TelreTia.Common.UIControls;
using TelreTia.Common.Editors;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AppManagement;

namespace TelreTia.Devices
{
	/// <summary>
	/// Acts both as a dockable content window and as the device editor for this reader: it exposes
	/// the edited reader through Device and relabels itself through UpdateLanguage.
	/// </summary>
	public class MoistureReaderForm : Content, IDeviceEditor, IUICustomize
	{
		/// <summary>
		/// Every handler reads and writes this single device object, and nothing in the form
		/// replaces it after the constructor.
		/// </summary>
		private MoistureReader m_MoistureReader;

		private System.Windows.Forms.Label lblMoistureReaderDisplay1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private System.Windows.Forms.StatusStrip sStatus;
		private System.Windows.Forms.ToolStrip tsMenu;
		private System.Windows.Forms.ToolStripButton tsbReset;
		private System.Windows.Forms.ToolStripButton tsbStartStop;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton tsbZero;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton tsbSave;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton tsbClose;
		private System.Windows.Forms.ToolStripStatusLabel sslDeviceStatus;
		private System.Windows.Forms.ToolStripStatusLabel sslMoistureReaderStatus;
		private System.Windows.Forms.ToolStripStatusLabel sslCommunicationType;
		private System.Windows.Forms.ToolStripButton tsbAquire;
		private System.Windows.Forms.ToolTip ttInfo;
		private System.Windows.Forms.Label lblAxels;
		private System.Windows.Forms.TabControl tabDetails;
		private System.Windows.Forms.TabPage tpGeneral;
		private InputTextBox txtMoistureReaderDescription;
		private InputTextBox txtMoistureReaderName;
		private ACComboBox cmbMoistureReaderClasses;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TabPage tpRead;
		private ACComboBox cmbReadModes;
		private System.Windows.Forms.Label label4;
		private TCPIPCommunicationControl tcpipCommunicationControl;
		private SerialCommunicationControl serialCommunicationControl;
		private System.Windows.Forms.ComboBox cmbCOMPort;
		private System.Windows.Forms.CheckBox chkRemoteControl;
		private System.Windows.Forms.Label lblCOMPort;
		private System.Windows.Forms.TabPage tpDetails;
		private System.Windows.Forms.Button btnGetDetails;
		private System.Windows.Forms.Label lblSerialNumber;
		private System.Windows.Forms.Label lblSoftwareVersion;
		private InputTextBox txtSerialNumber;
		private InputTextBox txtSoftwareVersion;
		private InputTextBox txtModel;
		private System.Windows.Forms.Label lblModel;
		private InputTextBox txtMake;
		private System.Windows.Forms.Label lblMake;
		private System.Windows.Forms.Button btnProductUpdater;

        /// <summary>
        /// Captures the number format of the thread that builds the form.
        /// </summary>
        private System.Globalization.NumberFormatInfo nfi = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat;
		private System.Windows.Forms.Timer m_TestTimer = new System.Windows.Forms.Timer();
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Matches the no-argument, no-result shape of both RefreshUI and SetStartStop, so either
		/// can be posted through BeginInvoke.
		/// </summary>
		private delegate void RefreshUICallback();

		/// <summary>
		/// Only stores the device; nothing is read from it until Load, so its HardwareCommunicator
		/// may still be null here and is filled in by LoadMoistureReader.
		/// </summary>
		public MoistureReaderForm(MoistureReader MoistureReader)
		{
			InitializeComponent();
            m_MoistureReader = MoistureReader;
		}

		/// <summary>
		/// components holds the image list and tooltip created in InitializeComponent; they are
		/// disposed only on an explicit dispose, and the base class then releases the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Called from SetStartStop, from Load and from the weight handler; it ends by refreshing
		/// the status bar, so the big display and the status text are updated together.
		/// </summary>
		private void RefreshUI()
		{
			RefreshUICallback callbacks;
            // Device events can arrive on a non-UI thread, so the call is posted back to the UI
            // thread with BeginInvoke. Failures while posting, such as when the form's handle is
            // gone during close, are swallowed so a late event cannot crash the caller.
            if (this.lblMoistureReaderDisplay1.InvokeRequired)
            {
                try
                {
					// The delegate points back at this method, so the posted call runs it again on
					// the UI thread, where InvokeRequired is false and the update goes ahead.
					callbacks = new RefreshUICallback(RefreshUI);
                    this.BeginInvoke(callbacks);
                }
                catch
				{
				}
                // Returning right after posting keeps the calling thread from touching any
                // control; the real update happens later on the UI thread.
                return;
            }

            // The display shows the reader's name while there is any connection and the literal
            // text "Disconnected" otherwise. Red marks the Error status; every other status is
            // shown in cyan.
            if (this.m_MoistureReader.HardwareCommunicator.Status != DeviceStatus.Disconnected)
                this.lblMoistureReaderDisplay1.Text = m_MoistureReader.Name.ToString();
            else
                this.lblMoistureReaderDisplay1.Text = "Disconnected";
            this.lblMoistureReaderDisplay1.ForeColor = m_MoistureReader.MoistureReaderStatus == MoistureReaderStatuses.Error ? System.Drawing.Color.Red : System.Drawing.Color.Cyan;
            // Keeps the check state of the start/stop button tied to the device after each
            // refresh, undoing any flip that CheckOnClick made.
            this.tsbStartStop.Checked = m_MoistureReader.IsStarted;
            // Saving is blocked while the device runs, matching the rule in tsbStartStop_Click
            // that settings are written only when stopped.
            this.tsbSave.Enabled = !m_MoistureReader.IsStarted;

			UpdateStatusBar();
		}

		/// <summary>
		/// The floating window is locked to 465×362, which is the 457×333 client area plus the
		/// frame.
		/// </summary>
		public void SetSize()
		{
			// ContentWindow is null until the form is hosted, so calling this earlier does
			// nothing.
			if (this.ContentWindow != null)
            {
                this.ContentWindow.FloatWindow.EnableFixedSize = true;
				this.ContentWindow.FloatWindow.FixedWindowSize = new Size(465, 362);
			}
		}

		/// <summary>
		/// Configuration inputs and the product updater are enabled in opposite states: settings
		/// can be edited only while stopped, and the product import works only against a started
		/// device.
		/// </summary>
		private void DisableControls(bool disabled)
		{
            // The chained assignment gives every configuration control the same enabled value in
            // one statement.
            this.cmbMoistureReaderClasses.Enabled =
            this.txtMoistureReaderName.Enabled = 
            this.txtMoistureReaderDescription.Enabled =
            this.cmbCOMPort.Enabled = 
            this.cmbReadModes.Enabled = 
            this.tcpipCommunicationControl.Enabled = 
            this.chkRemoteControl.Enabled = !disabled;

            // Example: a started device gives disabled = true, so the editors turn off and the
            // product updater turns on; a stopped device gives the reverse.
            this.btnProductUpdater.Enabled = disabled;
        }

		private void LoadUnits()
		{
		}

		private void LoadMoistureReaderClasses()
		{
            // The three fixed class names are compared as exact strings in
            // ApplySerialSettingsForClass and LoadMoistureReader, so renaming an entry here
            // changes which baud rate and which detail buttons a class gets.
            ArrayList deviceClass = new ArrayList();
            DirectoryInfo dirInfo = null;
            dirInfo = new DirectoryInfo(DevicesLibrary.GetDeviceClassPath(DeviceType.MoistureReader));
            // The device class folder is created when missing, as a side effect of loading this
            // list.
            if (!dirInfo.Exists)
                dirInfo.Create();
            FileInfo[] FileNames = dirInfo.GetFiles("*" + DevicesLibrary.GetDeviceClassExtension());

            deviceClass.Add("DICKEY-john GAC2500");
            deviceClass.Add("DICKEY-john GAC2100");
            deviceClass.Add("Perten AM 5200-A");
            this.cmbMoistureReaderClasses.DisplayMember = "Name";
            this.cmbMoistureReaderClasses.DataSource = deviceClass;
            // SelectedIndex -1 leaves no class chosen until LoadMoistureReader selects the stored
            // one.
            this.cmbMoistureReaderClasses.SelectedIndex = -1;
        }
		
		private void LoadMoistureReader()
		{
            // The Dump button is hidden in the designer and shown here once a device has been
            // loaded.
            this.tsbAquire.Visible = true;
            this.txtMoistureReaderName.Text = m_MoistureReader.Name;
            this.txtMoistureReaderDescription.Text = m_MoistureReader.Description;
            // FindStringExact returns -1 when the stored class is not in the list, as for a new
            // device with no class, which leaves the combo empty so validation fails until a class
            // is picked.
            this.cmbMoistureReaderClasses.SelectedIndex = this.cmbMoistureReaderClasses.FindStringExact(m_MoistureReader.Class);

            // A device without a communicator gets a serial one, so the code below can rely on
            // HardwareCommunicator being set.
            if(m_MoistureReader.HardwareCommunicator == null)
                m_MoistureReader.HardwareCommunicator = new MoistureReaderHardwareSerialCommunicator();

            // When this changes the selection, cmbReadModes_SelectedValueChanged runs and shows
            // either the TCP/IP panel or the COM port picker.
            this.cmbReadModes.SelectedValue = (int)m_MoistureReader.HardwareCommunicator.CommunicationType;

            // The list holds the serial ports present on this machine now; the saved port is still
            // put into the combo's text below.
            this.cmbCOMPort.DataSource = SerialPort.GetPortNames();

            if (m_MoistureReader.HardwareCommunicator.CommunicationType == Common.CommunicationType.Serial)
            {
                MoistureReaderHardwareSerialCommunicator s = (MoistureReaderHardwareSerialCommunicator)m_MoistureReader.HardwareCommunicator;
                // The chained assignment copies the saved port name into both the hidden serial
                // control and the visible combo.
                this.serialCommunicationControl.PortName = this.cmbCOMPort.Text = s.PortName;
                // Baud rate is fixed by class and not taken from the saved communicator: GAC2100
                // uses 9600, Perten uses 19200, GAC2500 uses 115200, and any other class falls
                // back to 9600. The framing is always 8 data bits, no parity, one stop bit and no
                // handshake, with DTR and RTS on.
                ApplySerialSettingsForClass(m_MoistureReader.Class);
            }
            else if (m_MoistureReader.HardwareCommunicator.CommunicationType == Common.CommunicationType.TCPIP)
            {
                // The cast relies on CommunicationType matching the communicator's real type; if
                // they disagree it throws InvalidCastException.
                MoistureReaderTCPIPCommunication s = (MoistureReaderTCPIPCommunication)m_MoistureReader.HardwareCommunicator;
                this.tcpipCommunicationControl.IPAddress = s.IPAddress.ToString();
                this.tcpipCommunicationControl.TCPPort = s.TCPPort;
            }

            // Identification and product import are offered only for the GAC2500. This runs after
            // DisableControls from Load, so it overrides the enabled state that DisableControls
            // set.
            if (m_MoistureReader.Class == "DICKEY-john GAC2100" ||
                m_MoistureReader.Class == "Perten AM 5200-A")
            {
                this.btnGetDetails.Enabled = false;
                this.btnProductUpdater.Enabled = false;
            }
        }

		/// <summary>
		/// The communicator is always replaced with a new instance that matches the selected mode,
		/// so settings the old object held but this form does not copy are lost.
		/// </summary>
		private void SaveMoistureReader()
		{
            // Fields are copied in a fixed order and Save runs last, so the device is persisted
            // only after every field, including the new communicator, has been set.
            m_MoistureReader.Name = this.txtMoistureReaderName.Text;
            // SelectedItem must not be null here; ValidateMoistureReader checks the class combo
            // before any save.
            m_MoistureReader.Class = this.cmbMoistureReaderClasses.SelectedItem.ToString();
            // The window title and tab text are refreshed right away so the window shows the new
            // name.
            this.TabText = this.Text = TelreTia.Devices.Properties.Resources.MoistureReader + ": " + m_MoistureReader.Name;
            // The class list is bound to plain strings, so this 'as' cast gives null unless the
            // items are DeviceClass objects.
            m_MoistureReader.DeviceClass = this.cmbMoistureReaderClasses.SelectedValue as DeviceClass;

            // A fresh communicator is built from the combo's mode and then filled from the
            // controls below; for any other mode the existing object is kept.
            if ((CommunicationType)cmbReadModes.SelectedValue == Common.CommunicationType.Serial)
                m_MoistureReader.HardwareCommunicator = new MoistureReaderHardwareSerialCommunicator();
            else if ((CommunicationType)cmbReadModes.SelectedValue == Common.CommunicationType.TCPIP)
                m_MoistureReader.HardwareCommunicator = new MoistureReaderTCPIPCommunication();

            // This branches on the communicator just built, so the settings copied below follow
            // the mode chosen in the combo.
            if (m_MoistureReader.HardwareCommunicator.CommunicationType == Common.CommunicationType.Serial)
            {
                MoistureReaderHardwareSerialCommunicator s = (MoistureReaderHardwareSerialCommunicator)m_MoistureReader.HardwareCommunicator;
                ((MoistureReaderHardwareSerialCommunicator)m_MoistureReader.HardwareCommunicator).PortName = this.serialCommunicationControl.PortName = this.cmbCOMPort.Text;
                // This has to run before the copy lines below, so the copied baud rate and framing
                // come from the class and not from whatever the hidden serial control held.
                // Example: class "Perten AM 5200-A" sets Br19200, which then lands in s.BaudRates.
                ApplySerialSettingsForClass(m_MoistureReader.Class);
                s.BaudRates = this.serialCommunicationControl.BaudRates;
                s.DataBits = this.serialCommunicationControl.DataBits;
                s.Parity = this.serialCommunicationControl.Parity;
                s.StopBits = this.serialCommunicationControl.StopBits;
                s.Handshake = this.serialCommunicationControl.Handshake;
                s.ReadTimeout = this.serialCommunicationControl.ReadTimeout;
                s.WriteTimeout = this.serialCommunicationControl.WriteTimeout;
                s.DTREnabled = this.serialCommunicationControl.DTREnabled;
                s.RTSEnabled = this.serialCommunicationControl.RTSEnabled;
            }
            else if (m_MoistureReader.HardwareCommunicator.CommunicationType == Common.CommunicationType.TCPIP)
            {
                MoistureReaderTCPIPCommunication s = (MoistureReaderTCPIPCommunication)m_MoistureReader.HardwareCommunicator;
                s.IPAddress = this.tcpipCommunicationControl.IPAddress;
                s.TCPPort = this.tcpipCommunicationControl.TCPPort;
            }
			// If Save throws while tsbStartStop_Click is running, its catch shows the message and
			// neither Start nor Stop is called.
			m_MoistureReader.Save();
		}
		
		/// <summary>
		/// Writes only into serialCommunicationControl; callers copy the values to the communicator
		/// afterwards. The comparisons are exact and case-sensitive, so "dickey-john gac2100" gets
		/// the 9600 default rather than the GAC2100 branch.
		/// </summary>
		private void ApplySerialSettingsForClass(string deviceClass)
		{
            if (deviceClass == "DICKEY-john GAC2100")
                this.serialCommunicationControl.BaudRates = BaudRates.Br9600;
            else if (deviceClass == "Perten AM 5200-A")
                this.serialCommunicationControl.BaudRates = BaudRates.Br19200;
            else if (deviceClass == "DICKEY-john GAC2500")
                this.serialCommunicationControl.BaudRates = BaudRates.Br115200;
            else
                this.serialCommunicationControl.BaudRates = BaudRates.Br9600;

            this.serialCommunicationControl.DataBits = DataBits.Db8;
            this.serialCommunicationControl.Parity = System.IO.Ports.Parity.None;
            this.serialCommunicationControl.StopBits = System.IO.Ports.StopBits.One;
            this.serialCommunicationControl.Handshake = System.IO.Ports.Handshake.None;
            this.serialCommunicationControl.ReadTimeout = 0;
            this.serialCommunicationControl.WriteTimeout = 0;
            this.serialCommunicationControl.DTREnabled = true;
            this.serialCommunicationControl.RTSEnabled = true;
		}

		/// <summary>
		/// Returns false and switches to the tab that holds the first bad input, so the user lands
		/// on the highlighted field; both Save and Start/Stop call it before anything is written.
		/// </summary>
		private bool ValidateMoistureReader()
		{
            // The non-short-circuit '|' evaluates both checks, so both controls get their
            // validation display even when the first one fails.
            if (!this.cmbMoistureReaderClasses.HasValidSelection |
                !this.txtMoistureReaderName.HasValidInput)
            {
                // The General tab takes priority, so a bad class or name is shown before any
                // TCP/IP problem.
                this.tabDetails.SelectedTab = this.tpGeneral;
                return false;
            }

            // This check looks at the communicator saved last time, not the mode now selected in
            // the combo box.
            if (m_MoistureReader.HardwareCommunicator is MoistureReaderTCPIPCommunication)
                if (!this.tcpipCommunicationControl.HasValidInput)
                {
                    this.tabDetails.SelectedTab = this.tpRead;
                    return false;
                }
            return true;
		}
		
		/// <summary>
		/// Each status text is looked up with ResourceManager.GetString, using the enum name as the
		/// key; a missing key returns null, and concatenating null leaves just the prefix.
		/// </summary>
		private void UpdateStatusBar()
		{
            this.sslCommunicationType.Text = TelreTia.Devices.Properties.Resources.CommunicationType + " " +
                m_MoistureReader.HardwareCommunicator.CommunicationType.ToString();
            this.sslDeviceStatus.Text = TelreTia.Devices.Properties.Resources.DeviceStatus + " " +
                TelreTia.Devices.Properties.Resources.ResourceManager.GetString(m_MoistureReader.HardwareCommunicator.Status.ToString());
            this.sslMoistureReaderStatus.Text = TelreTia.Devices.Properties.Resources.MoistureReaderStatus + " " +
                (m_MoistureReader.HardwareCommunicator.Status == DeviceStatus.Disconnected ? "-" :
				TelreTia.Devices.Properties.Resources.ResourceManager.GetString(m_MoistureReader.MoistureReaderStatus.ToString()));
		}

		/// <summary>
		/// RefreshUI handles the thread switch itself, so this handler can be raised from any
		/// thread.
		/// </summary>
		private void MoistureReader_WeightChanged(MoistureReader sender, MoistureReaderEventArgs e)
		{
			RefreshUI();
		}
		
		/// <summary>
		/// Posts SetStartStop rather than RefreshUI, because a device event can change IsStarted
		/// and therefore the toolbar and the enabled state of the editors, not just the display.
		/// </summary>
		private void MoistureReader_DeviceEvent(Device sender, DeviceEventArgs e)
		{
			if (this.InvokeRequired)
			{
				try
				{
					this.BeginInvoke(new RefreshUICallback(SetStartStop));
				}
				catch
				{
				}
				return;
			}
			SetStartStop();
		}
		
		#region Menu functions

		private void tsbClose_Click(object sender, EventArgs e)
		{
			Close();
		}
		
		/// <summary>
		/// Only reapplies the fixed float-window size.
		/// </summary>
		private void tsbDetails_Click(object sender, EventArgs e)
		{
			this.SetSize();
		}
		
		private void MoistureReaderForm_Load(object sender, EventArgs e)
		{
            // Subscribing first means device events raised while the rest of Load runs already
            // reach this form.
            m_MoistureReader.DeviceEvent += new DeviceEventHandler(MoistureReader_DeviceEvent);

            // An all-default Guid marks a device that has not been saved yet.
            this.Text = ((m_MoistureReader.Guid == new Guid()) ? TelreTia.Devices.Properties.Resources.NewMoistureReader : TelreTia.Devices.Properties.Resources.MoistureReader + ": " + m_MoistureReader.Name);
            SetStartStop();
            // Classes must be loaded before LoadMoistureReader so that FindStringExact can select
            // the stored class, and read modes must be loaded before the mode value is set.
            LoadMoistureReaderClasses();
            // UDP and Simulator are passed as the modes to leave out of the list.
            DevicesLibrary.LoadComboFromEnum(ref this.cmbReadModes, typeof(CommunicationType), CommunicationType.UDPCommunicator, CommunicationType.Simulator);
            LoadUnits();
            LoadMoistureReader();
            SetSize();
            this.UpdateLanguage();
            // The final refresh draws the display and status bar from the device as loaded.
            RefreshUI();
        }
		
		private void MoistureReaderForm_FormClosing(object sender, FormClosingEventArgs e)
		{
            // Unhooks the handler added in Load so the device does not keep this closed form alive
            // or call into it.
            m_MoistureReader.DeviceEvent -= new DeviceEventHandler(MoistureReader_DeviceEvent);
            try
            {
                // Brings the main window forward after the floating window closes; errors are
                // ignored because the dock manager's form may already be gone during shutdown.
                DevicesLibrary.MainDockManager.FindForm().BringToFront();
            }
            catch
            {
            }
		}
		
		/// <summary>
		/// Order: validate, save while stopped, confirm a stop, toggle the device, then resync the
		/// toolbar.
		/// </summary>
		private void tsbStartStop_Click(object sender, EventArgs e)
		{
			try
			{
                if (!ValidateMoistureReader())
                {
                    // The button has CheckOnClick set, so the click has already flipped its check
                    // state; flipping it back keeps the button showing the device's real started
                    // state when validation fails.
                    this.tsbStartStop.Checked = !this.tsbStartStop.Checked;
                    return;
                }

				// Settings are saved only while the device is stopped, so a running device is
				// never reconfigured under it; the save also replaces the communicator object
				// before Start uses it.
				if (!m_MoistureReader.IsStarted)
					SaveMoistureReader();

                // The confirmation is skipped when a debugger is attached; answering No leaves the
                // device running and the buttons unchanged.
                if (m_MoistureReader.IsStarted &&
                    !Debugger.IsAttached &&
                    MessageBox.Show(TelreTia.Devices.Properties.Resources.DoYouWantToStopDevice,
                                    TelreTia.Devices.Properties.Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
					return;

				// IsStarted is read again here instead of being cached, because the save step
				// above runs first and Start or Stop flips the value that SetStartStop then shows.
				if (m_MoistureReader.IsStarted)
                    m_MoistureReader.Stop();
                else
                    m_MoistureReader.Start();

        	    // Stop or Start may throw; the catch below shows the message, and the button then
        	    // stays out of step until the next device event calls SetStartStop.
        	    SetStartStop();
				
			}
			catch (Exception ex)
			{
				// Any exception from validation, saving, starting or stopping ends up here and is
				// shown in a message box; the form stays open.
				MessageBox.Show(ex.Message, TelreTia.Devices.Properties.Resources.MoistureReader, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// Single place where the toolbar follows IsStarted: the button text and image switch
		/// between Start and Stop, Reset is usable only while started, and the editors are locked
		/// through DisableControls before the display is redrawn.
		/// </summary>
		private void SetStartStop()
		{
            this.tsbStartStop.Text = m_MoistureReader.IsStarted ? TelreTia.Devices.Properties.Resources.Stop1 : TelreTia.Devices.Properties.Resources.Start1;
			this.tsbStartStop.Image = m_MoistureReader.IsStarted ? TelreTia.Devices.Properties.Resources.Stop : TelreTia.Devices.Properties.Resources.Start;
			this.tsbReset.Enabled = m_MoistureReader.IsStarted;

			DisableControls(m_MoistureReader.IsStarted);
			RefreshUI();
		}
		
		/// <summary>
		/// Saves without starting. RefreshUI disables this button while the device runs, so a click
		/// reaches a stopped device.
		/// </summary>
		private void tsbSave_Click(object sender, EventArgs e)
		{
			if (!ValidateMoistureReader())
				return;
			SaveMoistureReader();
		}

		#endregion
		
		#region Control events
		
		/// <summary>
		/// Fills an empty name from the chosen class when the user leaves the combo; a name that
		/// was already typed is kept. Example: an empty name plus class "DICKEY-john GAC2500" gives
		/// the name "DICKEY-john GAC2500".
		/// </summary>
		private void cmbMoistureReaderClasses_Leave(object sender, EventArgs e)
		{
            if (txtMoistureReaderName.Text.Length == 0)
                txtMoistureReaderName.Text = this.cmbMoistureReaderClasses.Text;
		}
		
		/// <summary>
		/// Example: choosing TCP/IP shows the TCP/IP panel and hides the COM port label and combo;
		/// any other mode does the reverse.
		/// </summary>
		private void cmbReadModes_SelectedValueChanged(object sender, EventArgs e)
		{
            // The TCP/IP panel and the COM port picker sit in the same place, so exactly one of
            // them is visible at a time.
            this.tcpipCommunicationControl.Visible =
                (CommunicationType)this.cmbReadModes.SelectedValue == Common.CommunicationType.TCPIP;
            if (this.tcpipCommunicationControl.Visible)
            {
                this.lblCOMPort.Visible = false;
                this.cmbCOMPort.Visible = false; 
            }
            else
            {
                this.lblCOMPort.Visible = true;
                this.cmbCOMPort.Visible = true; 
            }
        }

		#endregion
		
		#region DeviceEditor Members

		/// <summary>
		/// Hands the edited reader to callers of the editor interface as its base Device type.
		/// </summary>
		public Device Device
        {
            get { return m_MoistureReader; }
        }

		#endregion


		/// <summary>
		/// Hovering over the toolbar activates the floating window; when the form is not hosted in
		/// a content window, nothing happens.
		/// </summary>
		private void ControlMouseEnter(object sender, EventArgs e)
		{
			if (this.ContentWindow != null)
				this.ContentWindow.FloatWindow.Activate();
		}

        public event MessageEventHandler ShowMessage;


        #region IUICustomize Members

        /// <summary>
        /// Relabels the controls from resources. Tab pages are reached by index, so in the
        /// designer's order 0 is General and 1 is Setup; the Details tab keeps its designer text.
        /// It finishes with the status bar so that is relabeled as well.
        /// </summary>
        public void UpdateLanguage()
        {
            this.tsbReset.Text = TelreTia.Devices.Properties.Resources.Reset1;
            this.tsbSave.Text = TelreTia.Devices.Properties.Resources.Save1;
            this.tsbAquire.Text = TelreTia.Devices.Properties.Resources.Dump;
            this.tsbClose.Text = TelreTia.Devices.Properties.Resources.Close1;
            tabDetails.TabPages[0].Text = TelreTia.Devices.Properties.Resources.General;
            this.label1.Text = TelreTia.Devices.Properties.Resources.Class;
            this.label2.Text = TelreTia.Devices.Properties.Resources.Name;
            this.label3.Text = TelreTia.Devices.Properties.Resources.Description;
            this.lblCOMPort.Text = TelreTia.Devices.Properties.Resources.CommPort;
            tabDetails.TabPages[1].Text = TelreTia.Devices.Properties.Resources.Setup;
            this.label4.Text = TelreTia.Devices.Properties.Resources.CommType;
            this.lblMake.Text = TelreTia.Devices.Properties.Resources.Make;
            this.lblModel.Text = TelreTia.Devices.Properties.Resources.Model;
            this.lblSerialNumber.Text = TelreTia.Devices.Properties.Resources.SerialNumber;
            this.lblSoftwareVersion.Text = TelreTia.Devices.Properties.Resources.SoftwareVersion;

            // Overwrites the window title and tab text each time the language is updated.
            this.Text = this.TabText = TelreTia.Devices.Properties.Resources.MoistureReader + ": " + m_MoistureReader.Name;

            // The two communication controls relabel their own inner fields.
            this.serialCommunicationControl.UpdateLanguage();
            this.tcpipCommunicationControl.UpdateLanguage();

			UpdateStatusBar();
        }

        #endregion

        #region IUICustomize Members


        public void UpdateMU()
        {
        }

        #endregion

        #region IUICustomize Members


        public void UpdatePrices()
        {
        }

        #endregion

        #region IUICustomize Members


        public void UpdateSecurity()
        {
        }

        #endregion

        /// <summary>
        /// Goes through the device's WriteCommand whether or not the device is started.
        /// </summary>
        private void tsbAquire_Click(object sender, EventArgs e)
        {
            // The command is terminated with CR LF (13, 10).
            this.m_MoistureReader.WriteCommand("DUMP" + (char)13 + (char)10);
        }

        /// <summary>
        /// SetStartStop enables Reset only while the device is started, so Stop here acts on a
        /// running device.
        /// </summary>
        private void tsbReset_Click(object sender, EventArgs e)
        {
            // The 100 ms pause between Stop and Start gives the port or socket time to close
            // before it is opened again.
            m_MoistureReader.Stop();
            Thread.Sleep(100);
            m_MoistureReader.Start();

            // The log entry is written only after Start returns; if Stop or Start throws, nothing
            // here catches it and no entry is made.
            ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, this.Name, "MoistureReader reseted", string.Empty, null, null, string.Empty);
        }

        /// <summary>
        /// The text boxes are filled right after the write returns, so they show whatever Make,
        /// Model and other fields the reader holds at that moment.
        /// </summary>
        private void btnGetDetails_Click(object sender, EventArgs e)
        {
            // The status stays Reading only while WriteCommand runs and is set back to Connected
            // once it returns.
            m_MoistureReader.MoistureReaderStatus = MoistureReaderStatuses.Reading;
            m_MoistureReader.WriteCommand("*IDN?");
            m_MoistureReader.MoistureReaderStatus = MoistureReaderStatuses.Connected;
            this.txtMake.Text = m_MoistureReader.Make;
            this.txtModel.Text = m_MoistureReader.Model;
            this.txtSoftwareVersion.Text = m_MoistureReader.SoftwareVersion;
            this.txtSerialNumber.Text = m_MoistureReader.SerialNumber;
        }

        /// <summary>
        /// DisableControls enables this button only while the device is started, and
        /// LoadMoistureReader turns it off for the GAC2100 and Perten classes.
        /// </summary>
        private void btnProductUpdater_Click(object sender, EventArgs e)
        {
            m_MoistureReader.MoistureReaderStatus = MoistureReaderStatuses.Reading;
            // The wait cursor covers the blocked interval and is reset before the message box
            // appears.
            Cursor = Cursors.WaitCursor;
            // The UI thread is blocked for 2 seconds so the reply can arrive before CommandResults
            // is shown; the window does not respond during that time.
            m_MoistureReader.WriteCommand("PRODUCTS?");
            System.Threading.Thread.Sleep(2000);
            m_MoistureReader.MoistureReaderStatus = MoistureReaderStatuses.Connected;
            Cursor = Cursors.Default;
            // Shows whatever text CommandResults holds once the wait ends.
            MessageBox.Show(m_MoistureReader.CommandResults, "Products Inserted", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds the layout in the designer's form. tsbStartStop has CheckOnClick set, Reset and
		/// Zero start disabled, Aquire starts hidden, the serial control and remote-control check
		/// box are hidden, and the form allows only the Float state. The Load and FormClosing
		/// handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MoistureReaderForm));
			this.lblMoistureReaderDisplay1 = new System.Windows.Forms.Label();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.sStatus = new System.Windows.Forms.StatusStrip();
			this.sslCommunicationType = new System.Windows.Forms.ToolStripStatusLabel();
			this.sslDeviceStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.sslMoistureReaderStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblAxels = new System.Windows.Forms.Label();
			this.tabDetails = new System.Windows.Forms.TabControl();
			this.tpGeneral = new System.Windows.Forms.TabPage();
			this.txtMoistureReaderDescription = new InputTextBox();
			this.txtMoistureReaderName = new InputTextBox();
			this.cmbMoistureReaderClasses = new ACComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tpRead = new System.Windows.Forms.TabPage();
			this.btnProductUpdater = new System.Windows.Forms.Button();
			this.lblCOMPort = new System.Windows.Forms.Label();
			this.cmbCOMPort = new System.Windows.Forms.ComboBox();
			this.chkRemoteControl = new System.Windows.Forms.CheckBox();
			this.serialCommunicationControl = new SerialCommunicationControl();
			this.cmbReadModes = new ACComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.tcpipCommunicationControl = new TCPIPCommunicationControl();
			this.tpDetails = new System.Windows.Forms.TabPage();
			this.btnGetDetails = new System.Windows.Forms.Button();
			this.lblSerialNumber = new System.Windows.Forms.Label();
			this.lblSoftwareVersion = new System.Windows.Forms.Label();
			this.txtSerialNumber = new InputTextBox();
			this.txtSoftwareVersion = new InputTextBox();
			this.txtModel = new InputTextBox();
			this.lblModel = new System.Windows.Forms.Label();
			this.txtMake = new InputTextBox();
			this.lblMake = new System.Windows.Forms.Label();
			this.tsMenu = new System.Windows.Forms.ToolStrip();
			this.tsbReset = new System.Windows.Forms.ToolStripButton();
			this.tsbStartStop = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbZero = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbAquire = new System.Windows.Forms.ToolStripButton();
			this.tsbClose = new System.Windows.Forms.ToolStripButton();
			this.ttInfo = new System.Windows.Forms.ToolTip(this.components);
			this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.sStatus.SuspendLayout();
			this.tabDetails.SuspendLayout();
			this.tpGeneral.SuspendLayout();
			this.tpRead.SuspendLayout();
			this.tpDetails.SuspendLayout();
			this.tsMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblMoistureReaderDisplay1
			// 
			this.lblMoistureReaderDisplay1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblMoistureReaderDisplay1.BackColor = System.Drawing.Color.Black;
			this.lblMoistureReaderDisplay1.Font = new System.Drawing.Font("DS-Digital", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMoistureReaderDisplay1.ForeColor = System.Drawing.Color.Cyan;
			this.lblMoistureReaderDisplay1.Location = new System.Drawing.Point(-101, 0);
			this.lblMoistureReaderDisplay1.Name = "lblMoistureReaderDisplay1";
			this.lblMoistureReaderDisplay1.Size = new System.Drawing.Size(558, 64);
			this.lblMoistureReaderDisplay1.TabIndex = 0;
			this.lblMoistureReaderDisplay1.Text = "Disconnected";
			this.lblMoistureReaderDisplay1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Tara.ico");
			// 
			// toolStripContainer1
			// 
			this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.sStatus);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.lblAxels);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.tabDetails);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.lblMoistureReaderDisplay1);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(457, 280);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.Size = new System.Drawing.Size(457, 333);
			this.toolStripContainer1.TabIndex = 8;
			this.toolStripContainer1.Text = "toolStripContainer1";
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tsMenu);
			// 
			// sStatus
			// 
			this.sStatus.Dock = System.Windows.Forms.DockStyle.None;
			this.sStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.sslCommunicationType,
				this.sslDeviceStatus,
				this.sslMoistureReaderStatus});
			this.sStatus.Location = new System.Drawing.Point(0, 0);
			this.sStatus.Name = "sStatus";
			this.sStatus.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.sStatus.Size = new System.Drawing.Size(457, 22);
			this.sStatus.TabIndex = 0;
			// 
			// sslCommunicationType
			// 
			this.sslCommunicationType.Name = "sslCommunicationType";
			this.sslCommunicationType.Size = new System.Drawing.Size(123, 17);
			this.sslCommunicationType.Text = TelreTia.Devices.Properties.Resources.CommunicationType;
			// 
			// sslDeviceStatus
			// 
			this.sslDeviceStatus.Name = "sslDeviceStatus";
			this.sslDeviceStatus.Size = new System.Drawing.Size(79, 17);
			this.sslDeviceStatus.Text = TelreTia.Devices.Properties.Resources.DeviceStatus;
			// 
			// sslMoistureReaderStatus
			// 
			this.sslMoistureReaderStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.sslMoistureReaderStatus.Name = "sslMoistureReaderStatus";
			this.sslMoistureReaderStatus.Size = new System.Drawing.Size(127, 17);
			this.sslMoistureReaderStatus.Text = "Moisture reader status:";
			this.sslMoistureReaderStatus.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			// 
			// lblAxels
			// 
			this.lblAxels.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblAxels.BackColor = System.Drawing.Color.Black;
			this.lblAxels.Font = new System.Drawing.Font("DS-Digital", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAxels.ForeColor = System.Drawing.Color.White;
			this.lblAxels.Location = new System.Drawing.Point(67, 2);
			this.lblAxels.Name = "lblAxels";
			this.lblAxels.Size = new System.Drawing.Size(378, 12);
			this.lblAxels.TabIndex = 9;
			this.lblAxels.Text = "0";
			this.lblAxels.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblAxels.Visible = false;
			// 
			// tabDetails
			// 
			this.tabDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.tabDetails.Controls.Add(this.tpGeneral);
			this.tabDetails.Controls.Add(this.tpRead);
			this.tabDetails.Controls.Add(this.tpDetails);
			this.tabDetails.Location = new System.Drawing.Point(0, 66);
			this.tabDetails.Name = "tabDetails";
			this.tabDetails.SelectedIndex = 0;
			this.tabDetails.Size = new System.Drawing.Size(457, 224);
			this.tabDetails.TabIndex = 0;
			// 
			// tpGeneral
			// 
			this.tpGeneral.Controls.Add(this.txtMoistureReaderDescription);
			this.tpGeneral.Controls.Add(this.txtMoistureReaderName);
			this.tpGeneral.Controls.Add(this.cmbMoistureReaderClasses);
			this.tpGeneral.Controls.Add(this.label3);
			this.tpGeneral.Controls.Add(this.label2);
			this.tpGeneral.Controls.Add(this.label1);
			this.tpGeneral.Location = new System.Drawing.Point(4, 22);
			this.tpGeneral.Name = "tpGeneral";
			this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
			this.tpGeneral.Size = new System.Drawing.Size(449, 198);
			this.tpGeneral.TabIndex = 0;
			this.tpGeneral.Text = "General";
			this.tpGeneral.UseVisualStyleBackColor = true;
			// 
			// txtMoistureReaderDescription
			// 
			this.txtMoistureReaderDescription.BackColor = System.Drawing.SystemColors.Window;
			this.txtMoistureReaderDescription.DisplayMask = null;
			this.txtMoistureReaderDescription.ErrorIconOnLeft = false;
			this.txtMoistureReaderDescription.Location = new System.Drawing.Point(114, 59);
			this.txtMoistureReaderDescription.MaskColor = System.Drawing.Color.Yellow;
			this.txtMoistureReaderDescription.Masked = Mask.None;
			this.txtMoistureReaderDescription.MaskedDecimalDigits = 0;
			this.txtMoistureReaderDescription.Multiline = true;
			this.txtMoistureReaderDescription.Name = "txtMoistureReaderDescription";
			this.txtMoistureReaderDescription.Required = false;
			this.txtMoistureReaderDescription.Size = new System.Drawing.Size(313, 80);
			this.txtMoistureReaderDescription.TabIndex = 2;
			// 
			// txtMoistureReaderName
			// 
			this.txtMoistureReaderName.BackColor = System.Drawing.Color.LightPink;
			this.txtMoistureReaderName.DisplayMask = null;
			this.txtMoistureReaderName.ErrorIconOnLeft = false;
			this.txtMoistureReaderName.Location = new System.Drawing.Point(114, 33);
			this.txtMoistureReaderName.MaskColor = System.Drawing.Color.Yellow;
			this.txtMoistureReaderName.Masked = Mask.None;
			this.txtMoistureReaderName.MaskedDecimalDigits = 0;
			this.txtMoistureReaderName.Name = "txtMoistureReaderName";
			this.txtMoistureReaderName.Required = true;
			this.txtMoistureReaderName.Size = new System.Drawing.Size(313, 20);
			this.txtMoistureReaderName.TabIndex = 1;
			// 
			// cmbMoistureReaderClasses
			// 
			this.cmbMoistureReaderClasses.AutoComplete = true;
			this.cmbMoistureReaderClasses.BackColor = System.Drawing.Color.LightPink;
			this.cmbMoistureReaderClasses.DisplayMember = "ItemText";
			this.cmbMoistureReaderClasses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMoistureReaderClasses.FormattingEnabled = true;
			this.cmbMoistureReaderClasses.GroupMember = "";
			this.cmbMoistureReaderClasses.Location = new System.Drawing.Point(114, 6);
			this.cmbMoistureReaderClasses.MaskColor = System.Drawing.Color.Yellow;
			this.cmbMoistureReaderClasses.MaxDropDownItems = 20;
			this.cmbMoistureReaderClasses.Name = "cmbMoistureReaderClasses";
			this.cmbMoistureReaderClasses.Required = true;
			this.cmbMoistureReaderClasses.Size = new System.Drawing.Size(313, 21);
			this.cmbMoistureReaderClasses.TabIndex = 0;
			this.cmbMoistureReaderClasses.ValueMember = "ItemValue";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(15, 62);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Description";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(15, 36);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(35, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Name";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(15, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Class";
			// 
			// tpRead
			// 
			this.tpRead.Controls.Add(this.btnProductUpdater);
			this.tpRead.Controls.Add(this.lblCOMPort);
			this.tpRead.Controls.Add(this.cmbCOMPort);
			this.tpRead.Controls.Add(this.chkRemoteControl);
			this.tpRead.Controls.Add(this.serialCommunicationControl);
			this.tpRead.Controls.Add(this.cmbReadModes);
			this.tpRead.Controls.Add(this.label4);
			this.tpRead.Controls.Add(this.tcpipCommunicationControl);
			this.tpRead.Location = new System.Drawing.Point(4, 22);
			this.tpRead.Name = "tpRead";
			this.tpRead.Padding = new System.Windows.Forms.Padding(3);
			this.tpRead.Size = new System.Drawing.Size(449, 198);
			this.tpRead.TabIndex = 1;
			this.tpRead.Text = "Setup";
			this.tpRead.UseVisualStyleBackColor = true;
			// 
			// btnProductUpdater
			// 
			this.btnProductUpdater.Location = new System.Drawing.Point(20, 144);
			this.btnProductUpdater.Name = "btnProductUpdater";
			this.btnProductUpdater.Size = new System.Drawing.Size(125, 23);
			this.btnProductUpdater.TabIndex = 12;
			this.btnProductUpdater.Text = "Run Product Updater";
			this.ttInfo.SetToolTip(this.btnProductUpdater, "By pressing this button the software will import all products from the moisture reader to the Weighing System.\r\n");
			this.btnProductUpdater.UseVisualStyleBackColor = true;
			this.btnProductUpdater.Click += new System.EventHandler(this.btnProductUpdater_Click);
			// 
			// lblCOMPort
			// 
			this.lblCOMPort.AutoSize = true;
			this.lblCOMPort.Location = new System.Drawing.Point(17, 36);
			this.lblCOMPort.Name = "lblCOMPort";
			this.lblCOMPort.Size = new System.Drawing.Size(53, 13);
			this.lblCOMPort.TabIndex = 11;
			this.lblCOMPort.Text = "COM Port";
			// 
			// cmbCOMPort
			// 
			this.cmbCOMPort.FormattingEnabled = true;
			this.cmbCOMPort.Location = new System.Drawing.Point(117, 33);
			this.cmbCOMPort.Name = "cmbCOMPort";
			this.cmbCOMPort.Size = new System.Drawing.Size(121, 21);
			this.cmbCOMPort.TabIndex = 10;
			// 
			// chkRemoteControl
			// 
			this.chkRemoteControl.AutoSize = true;
			this.chkRemoteControl.Checked = true;
			this.chkRemoteControl.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkRemoteControl.Location = new System.Drawing.Point(20, 120);
			this.chkRemoteControl.Name = "chkRemoteControl";
			this.chkRemoteControl.Size = new System.Drawing.Size(228, 17);
			this.chkRemoteControl.TabIndex = 9;
			this.chkRemoteControl.Text = "Enable Remote Control of Moisture Reader";
			this.chkRemoteControl.UseVisualStyleBackColor = true;
			this.chkRemoteControl.Visible = false;
			// 
			// serialCommunicationControl
			// 
			this.serialCommunicationControl.BaudRates = BaudRates.Br300;
			this.serialCommunicationControl.DataBits = DataBits.Db5;
			this.serialCommunicationControl.DTREnabled = false;
			this.serialCommunicationControl.Handshake = System.IO.Ports.Handshake.None;
			this.serialCommunicationControl.Location = new System.Drawing.Point(9, 173);
			this.serialCommunicationControl.Name = "serialCommunicationControl";
			this.serialCommunicationControl.Parity = System.IO.Ports.Parity.None;
			this.serialCommunicationControl.PortName = "COM3";
			this.serialCommunicationControl.ReadTimeout = 0;
			this.serialCommunicationControl.RTSEnabled = false;
			this.serialCommunicationControl.Size = new System.Drawing.Size(432, 16);
			this.serialCommunicationControl.StopBits = System.IO.Ports.StopBits.None;
			this.serialCommunicationControl.TabIndex = 1;
			this.serialCommunicationControl.Visible = false;
			this.serialCommunicationControl.WriteTimeout = 0;
			// 
			// cmbReadModes
			// 
			this.cmbReadModes.AutoComplete = true;
			this.cmbReadModes.BackColor = System.Drawing.Color.Yellow;
			this.cmbReadModes.DisplayMember = "ItemText";
			this.cmbReadModes.FormattingEnabled = true;
			this.cmbReadModes.GroupMember = "";
			this.cmbReadModes.Location = new System.Drawing.Point(117, 6);
			this.cmbReadModes.MaskColor = System.Drawing.Color.Yellow;
			this.cmbReadModes.MaxDropDownItems = 20;
			this.cmbReadModes.Name = "cmbReadModes";
			this.cmbReadModes.Required = true;
			this.cmbReadModes.Size = new System.Drawing.Size(308, 21);
			this.cmbReadModes.TabIndex = 0;
			this.cmbReadModes.ValueMember = "ItemValue";
			this.cmbReadModes.SelectedValueChanged += new System.EventHandler(this.cmbReadModes_SelectedValueChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(17, 9);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(62, 13);
			this.label4.TabIndex = 7;
			this.label4.Text = "Comm. type";
			// 
			// tcpipCommunicationControl
			// 
			this.tcpipCommunicationControl.IPAddress = "";
			this.tcpipCommunicationControl.Location = new System.Drawing.Point(6, 33);
			this.tcpipCommunicationControl.Name = "tcpipCommunicationControl";
			this.tcpipCommunicationControl.Size = new System.Drawing.Size(432, 81);
			this.tcpipCommunicationControl.TabIndex = 8;
			this.tcpipCommunicationControl.TCPPort = 0;
			// 
			// tpDetails
			// 
			this.tpDetails.Controls.Add(this.btnGetDetails);
			this.tpDetails.Controls.Add(this.lblSerialNumber);
			this.tpDetails.Controls.Add(this.lblSoftwareVersion);
			this.tpDetails.Controls.Add(this.txtSerialNumber);
			this.tpDetails.Controls.Add(this.txtSoftwareVersion);
			this.tpDetails.Controls.Add(this.txtModel);
			this.tpDetails.Controls.Add(this.lblModel);
			this.tpDetails.Controls.Add(this.txtMake);
			this.tpDetails.Controls.Add(this.lblMake);
			this.tpDetails.Location = new System.Drawing.Point(4, 22);
			this.tpDetails.Name = "tpDetails";
			this.tpDetails.Size = new System.Drawing.Size(449, 198);
			this.tpDetails.TabIndex = 2;
			this.tpDetails.Text = "Details";
			this.tpDetails.UseVisualStyleBackColor = true;
			// 
			// btnGetDetails
			// 
			this.btnGetDetails.Location = new System.Drawing.Point(345, 115);
			this.btnGetDetails.Name = "btnGetDetails";
			this.btnGetDetails.Size = new System.Drawing.Size(75, 23);
			this.btnGetDetails.TabIndex = 13;
			this.btnGetDetails.Text = "Get Details";
			this.btnGetDetails.UseVisualStyleBackColor = true;
			this.btnGetDetails.Click += new System.EventHandler(this.btnGetDetails_Click);
			// 
			// lblSerialNumber
			// 
			this.lblSerialNumber.AutoSize = true;
			this.lblSerialNumber.Location = new System.Drawing.Point(8, 92);
			this.lblSerialNumber.Name = "lblSerialNumber";
			this.lblSerialNumber.Size = new System.Drawing.Size(73, 13);
			this.lblSerialNumber.TabIndex = 12;
			this.lblSerialNumber.Text = "Serial Number";
			// 
			// lblSoftwareVersion
			// 
			this.lblSoftwareVersion.AutoSize = true;
			this.lblSoftwareVersion.Location = new System.Drawing.Point(8, 66);
			this.lblSoftwareVersion.Name = "lblSoftwareVersion";
			this.lblSoftwareVersion.Size = new System.Drawing.Size(84, 13);
			this.lblSoftwareVersion.TabIndex = 11;
			this.lblSoftwareVersion.Text = "SoftwareVersion";
			// 
			// txtSerialNumber
			// 
			this.txtSerialNumber.BackColor = System.Drawing.SystemColors.Window;
			this.txtSerialNumber.DisplayMask = null;
			this.txtSerialNumber.ErrorIconOnLeft = false;
			this.txtSerialNumber.Location = new System.Drawing.Point(107, 89);
			this.txtSerialNumber.MaskColor = System.Drawing.Color.Yellow;
			this.txtSerialNumber.Masked = Mask.None;
			this.txtSerialNumber.MaskedDecimalDigits = 0;
			this.txtSerialNumber.Name = "txtSerialNumber";
			this.txtSerialNumber.ReadOnly = true;
			this.txtSerialNumber.Required = false;
			this.txtSerialNumber.Size = new System.Drawing.Size(313, 20);
			this.txtSerialNumber.TabIndex = 10;
			// 
			// txtSoftwareVersion
			// 
			this.txtSoftwareVersion.BackColor = System.Drawing.SystemColors.Window;
			this.txtSoftwareVersion.DisplayMask = null;
			this.txtSoftwareVersion.ErrorIconOnLeft = false;
			this.txtSoftwareVersion.Location = new System.Drawing.Point(107, 63);
			this.txtSoftwareVersion.MaskColor = System.Drawing.Color.Yellow;
			this.txtSoftwareVersion.Masked = Mask.None;
			this.txtSoftwareVersion.MaskedDecimalDigits = 0;
			this.txtSoftwareVersion.Name = "txtSoftwareVersion";
			this.txtSoftwareVersion.ReadOnly = true;
			this.txtSoftwareVersion.Required = false;
			this.txtSoftwareVersion.Size = new System.Drawing.Size(313, 20);
			this.txtSoftwareVersion.TabIndex = 9;
			// 
			// txtModel
			// 
			this.txtModel.BackColor = System.Drawing.SystemColors.Window;
			this.txtModel.DisplayMask = null;
			this.txtModel.ErrorIconOnLeft = false;
			this.txtModel.Location = new System.Drawing.Point(107, 37);
			this.txtModel.MaskColor = System.Drawing.Color.Yellow;
			this.txtModel.Masked = Mask.None;
			this.txtModel.MaskedDecimalDigits = 0;
			this.txtModel.Name = "txtModel";
			this.txtModel.ReadOnly = true;
			this.txtModel.Required = false;
			this.txtModel.Size = new System.Drawing.Size(313, 20);
			this.txtModel.TabIndex = 8;
			// 
			// lblModel
			// 
			this.lblModel.AutoSize = true;
			this.lblModel.Location = new System.Drawing.Point(8, 40);
			this.lblModel.Name = "lblModel";
			this.lblModel.Size = new System.Drawing.Size(36, 13);
			this.lblModel.TabIndex = 7;
			this.lblModel.Text = "Model";
			// 
			// txtMake
			// 
			this.txtMake.BackColor = System.Drawing.SystemColors.Window;
			this.txtMake.DisplayMask = null;
			this.txtMake.ErrorIconOnLeft = false;
			this.txtMake.Location = new System.Drawing.Point(107, 11);
			this.txtMake.MaskColor = System.Drawing.Color.Yellow;
			this.txtMake.Masked = Mask.None;
			this.txtMake.MaskedDecimalDigits = 0;
			this.txtMake.Name = "txtMake";
			this.txtMake.ReadOnly = true;
			this.txtMake.Required = false;
			this.txtMake.Size = new System.Drawing.Size(313, 20);
			this.txtMake.TabIndex = 5;
			// 
			// lblMake
			// 
			this.lblMake.AutoSize = true;
			this.lblMake.Location = new System.Drawing.Point(8, 14);
			this.lblMake.Name = "lblMake";
			this.lblMake.Size = new System.Drawing.Size(34, 13);
			this.lblMake.TabIndex = 6;
			this.lblMake.Text = "Make";
			// 
			// tsMenu
			// 
			this.tsMenu.Dock = System.Windows.Forms.DockStyle.None;
			this.tsMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
			this.tsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tsbReset,
				this.tsbStartStop,
				this.toolStripSeparator1,
				this.tsbZero,
				this.toolStripSeparator2,
				this.tsbSave,
				this.toolStripSeparator3,
				this.tsbAquire,
				this.tsbClose});
			this.tsMenu.Location = new System.Drawing.Point(3, 0);
			this.tsMenu.Name = "tsMenu";
			this.tsMenu.Size = new System.Drawing.Size(334, 31);
			this.tsMenu.TabIndex = 0;
			this.tsMenu.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			// 
			// tsbReset
			// 
			this.tsbReset.Enabled = false;
			this.tsbReset.Image = TelreTia.Devices.Properties.Resources.Reset;
			this.tsbReset.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbReset.Name = "tsbReset";
			this.tsbReset.Size = new System.Drawing.Size(63, 28);
			this.tsbReset.Text = "Reset";
			this.tsbReset.Click += new System.EventHandler(this.tsbReset_Click);
			// 
			// tsbStartStop
			// 
			this.tsbStartStop.CheckOnClick = true;
			this.tsbStartStop.Image = TelreTia.Devices.Properties.Resources.Start;
			this.tsbStartStop.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbStartStop.Name = "tsbStartStop";
			this.tsbStartStop.Size = new System.Drawing.Size(59, 28);
			this.tsbStartStop.Text = "Start";
			this.tsbStartStop.Click += new System.EventHandler(this.tsbStartStop_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
			// 
			// tsbZero
			// 
			this.tsbZero.Enabled = false;
			this.tsbZero.Image = TelreTia.Devices.Properties.Resources.Zero;
			this.tsbZero.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbZero.Name = "tsbZero";
			this.tsbZero.Size = new System.Drawing.Size(59, 28);
			this.tsbZero.Text = "Zero";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
			// 
			// tsbSave
			// 
			this.tsbSave.Image = TelreTia.Devices.Properties.Resources.Save;
			this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSave.Name = "tsbSave";
			this.tsbSave.Size = new System.Drawing.Size(59, 28);
			this.tsbSave.Text = "Save";
			this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 31);
			// 
			// tsbAquire
			// 
			this.tsbAquire.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbAquire.Image = ((System.Drawing.Image)(resources.GetObject("tsbAquire.Image")));
			this.tsbAquire.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbAquire.Name = "tsbAquire";
			this.tsbAquire.Size = new System.Drawing.Size(46, 28);
			this.tsbAquire.Text = "Aquire";
			this.tsbAquire.Visible = false;
			this.tsbAquire.Click += new System.EventHandler(this.tsbAquire_Click);
			// 
			// tsbClose
			// 
			this.tsbClose.Image = TelreTia.Devices.Properties.Resources.Close;
			this.tsbClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbClose.Name = "tsbClose";
			this.tsbClose.Size = new System.Drawing.Size(64, 28);
			this.tsbClose.Text = "Close";
			this.tsbClose.Click += new System.EventHandler(this.tsbClose_Click);
			// 
			// MoistureReaderForm
			// 
			this.AllowedStates = ContentStates.Float;
			this.AllowRedocking = false;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(457, 333);
			this.Controls.Add(this.toolStripContainer1);
			this.Name = "MoistureReaderForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TabText = "Moisture Reader";
			this.Text = "Moisture Reader";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MoistureReaderForm_FormClosing);
			this.Load += new System.EventHandler(this.MoistureReaderForm_Load);
			this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.sStatus.ResumeLayout(false);
			this.sStatus.PerformLayout();
			this.tabDetails.ResumeLayout(false);
			this.tpGeneral.ResumeLayout(false);
			this.tpGeneral.PerformLayout();
			this.tpRead.ResumeLayout(false);
			this.tpRead.PerformLayout();
			this.tpDetails.ResumeLayout(false);
			this.tpDetails.PerformLayout();
			this.tsMenu.ResumeLayout(false);
			this.tsMenu.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
