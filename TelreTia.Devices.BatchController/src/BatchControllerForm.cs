/*
 * Edits the settings of one BatchController and shows its live batch state in a dockable window.
 * The constructor subscribes to the controller's events, and the Load handler fills the scale,
 * digital I/O, class and enum combos before LoadBatchController copies the controller's values
 * into them; SaveBatchController copies them back and calls Save once ValidateBatchController
 * passes. Controller events reach RefreshUI, RefreshLog and SetStartStop, which re-post themselves
 * to the UI thread when raised elsewhere and then read every displayed value from the controller
 * again. Choosing a class switches the tab set between the integrated and non-integrated layouts,
 * and for non-integrated classes the state of each of the eight digital contacts lives in the Tag
 * of its scale lamp, from load through clicks to save.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using TelreTia.Common.UIControls;
using TelreTia.Devices.Common;
using TelreTia.Common.Editors;

namespace TelreTia.Devices
{
    /// <summary>
    /// Editor form for a batch controller device.
    /// </summary>
    public class BatchControllerForm : TelreTia.Common.UIControls.Content, IDeviceEditor, TelreTia.Common.Editors.IUICustomize
    {                
        #region Private objects

        /// <summary>
        /// The controller being edited and watched, set once by the constructor and read throughout
        /// the form. A null argument makes the first event subscription in the constructor throw
        /// NullReferenceException.
        /// </summary>
        private BatchController m_BatchController;
        /// <summary>
        /// Captured once, when the form is constructed, from the culture of the constructing
        /// thread; later culture changes on that thread are not reflected in it.
        /// </summary>
        private System.Globalization.NumberFormatInfo nfi = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat;
        /// <summary>
        /// Starts null; the closing handler touches it only when it is non-null and open.
        /// </summary>
        private System.IO.Ports.SerialPort m_SerialTest = null;

        #endregion

        #region UI Components

        /// <summary>
        /// Serial settings editor. It is shown instead of the TCP/IP editor when the read-mode
        /// combo selects Serial, and it is the only editor whose values are copied to and from the
        /// communicator.
        /// </summary>
        private TelreTia.Devices.Common.SerialCommunicationControl serialCommunicationControl;
        private TelreTia.Common.UIControls.ACComboBox cmbReadModes;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tpDetails;
        /// <summary>
        /// TCP/IP settings editor, placed at the same position as the serial one;
        /// cmbReadModes_SelectedValueChanged decides which of the two is visible.
        /// </summary>
        private TelreTia.Devices.Common.TCPIPCommunicationControl tcpipCommunicationControl;
        private System.Windows.Forms.TabPage tpLog;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Large display line. RefreshUI writes the controller message here, or the Disconnected
        /// text for an integrated class whose communicator is Disconnected.
        /// </summary>
        private System.Windows.Forms.Label lblBatchControllerDisplay1;
        private System.Windows.Forms.TabPage tpRead;
        private System.Windows.Forms.ToolTip ttInfo;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripButton tsbReset;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStrip tsMenu;
        /// <summary>
        /// CheckOnClick toggles Checked before tsbStartStop_Click runs, and RefreshUI resets
        /// Checked from IsStarted on each refresh.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsbStartStop;
        private System.Windows.Forms.ToolStripButton tsbDetails;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private TelreTia.Common.UIControls.ACComboBox cmbBatchControllerClasses;
        private TelreTia.Common.UIControls.InputTextBox txtBatchControllerDescription;
        private TelreTia.Common.UIControls.InputTextBox txtBatchControllerName;
        private System.Windows.Forms.TabControl tabDetails;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripStatusLabel sslBatchControllerStatus;
        private System.Windows.Forms.StatusStrip sStatus;
        private System.Windows.Forms.ToolStripStatusLabel sslCommunicationType;
        private System.Windows.Forms.ToolStripStatusLabel sslDeviceStatus;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ProgressBar pbBatchProgress;
        private System.Windows.Forms.NumericUpDown nupAddress;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.TabPage tpCommands;
        private System.Windows.Forms.Button btnSetOrdered;
        private System.Windows.Forms.TextBox txtOrdered;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button btnAbort;
        /// <summary>
        /// Also CheckOnClick. Its CheckedChanged handler sends pause or resume to the controller,
        /// so code that sets Checked must detach that handler first unless it wants the command
        /// sent.
        /// </summary>
        private System.Windows.Forms.ToolStripButton tsbPause;
        private System.Windows.Forms.Label lblBatchProgress;
        private System.Windows.Forms.Label txtCount;
        private System.Windows.Forms.Label txtFlow;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Label lblFlow;
        private System.Windows.Forms.Label txtRecipe;
        private System.Windows.Forms.Label txtOrdered1;
        private System.Windows.Forms.Label lblRecipe;
        private System.Windows.Forms.Label lblOrdered;
        private System.Windows.Forms.Label txtTotal;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Panel pnlLine;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button9;
        private TelreTia.Common.UIControls.ACComboBox cmbMeasurementUnit;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblAlarm;
        private System.Windows.Forms.TabPage tpDevices;
        private TelreTia.Common.UIControls.ACComboBox cmbScale;
        private System.Windows.Forms.Label lblScale;
        private TelreTia.Common.UIControls.ACComboBox cmbDigitalIO;
        private System.Windows.Forms.Label lblDigitalIO;
        private System.Windows.Forms.Label lblSiloContacts;
        private System.Windows.Forms.Label lblScaleContacts;
        /// <summary>
        /// The eight scale lamps, where picScaleN shows contact index N. Their Tags carry the
        /// contact state, starting as the string "0" set in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.PictureBox picScale7;
        private System.Windows.Forms.PictureBox picScale6;
        private System.Windows.Forms.PictureBox picScale5;
        private System.Windows.Forms.PictureBox picScale4;
        private System.Windows.Forms.PictureBox picScale3;
        private System.Windows.Forms.PictureBox picScale2;
        private System.Windows.Forms.PictureBox picScale1;
        private System.Windows.Forms.PictureBox picScale0;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// The eight silo lamps. Their Tags hold the index as text and are not changed by the
        /// contact logic, which reads and writes the paired scale lamp's Tag instead.
        /// </summary>
        private System.Windows.Forms.PictureBox picSilo7;
        private System.Windows.Forms.PictureBox picSilo6;
        private System.Windows.Forms.PictureBox picSilo5;
        private System.Windows.Forms.PictureBox picSilo4;
        private System.Windows.Forms.PictureBox picSilo3;
        private System.Windows.Forms.PictureBox picSilo2;
        private System.Windows.Forms.PictureBox picSilo1;
        private System.Windows.Forms.PictureBox picSilo0;
        private TelreTia.Common.UIControls.InputTextBox txtScaleDosage;
        private System.Windows.Forms.Label lblScaleDosage;
        private TelreTia.Common.UIControls.InputTextBox txtInflight;
        private System.Windows.Forms.Label lblInflight;
        private System.Windows.Forms.CheckBox chkAutoStart;
        private System.Windows.Forms.CheckBox chkShowDevice;
        private System.Windows.Forms.NumericUpDown nupFactor;
        private System.Windows.Forms.Label lblFactor;
        private TelreTia.Common.UIControls.InputTextBox txtMinLoad;
        private System.Windows.Forms.Label lblMinLoad;
        /// <summary>
        /// Owns the image list and tooltip created in InitializeComponent and is disposed together
        /// with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructor & Destructors

        /// <summary>
        /// Subscribes to the controller's events. The handlers may run on the controller's threads;
        /// RefreshUI, RefreshLog and SetStartStop marshal themselves to the UI thread.
        /// </summary>
        public BatchControllerForm(BatchController batch)
        {
            // Builds all controls first, so the handlers subscribed below find them in place if
            // the controller raises an event at once.
            InitializeComponent();

            // Must be set before the subscriptions, which dereference it.
            m_BatchController = batch;

            // Event handlers from BatchController

            m_BatchController.DeviceEvent += new DeviceEventHandler(BatchController_DeviceEvent);
            // All twelve status and value events share one handler, so each of them triggers the
            // same full refresh rather than an update of a single field.
            m_BatchController.StatusChanged += new BatchControllerEventHandler(BatchController_Changed);
            m_BatchController.TotalChanged += new BatchControllerEventHandler(BatchController_Changed);
            m_BatchController.OrderedChanged += new BatchControllerEventHandler(BatchController_Changed);
            m_BatchController.CountChanged += new BatchControllerEventHandler(BatchController_Changed);
            m_BatchController.RecipeChanged += new BatchControllerEventHandler(BatchController_Changed);
            m_BatchController.FlowChanged += new BatchControllerEventHandler(BatchController_Changed);
            m_BatchController.BatchStarted += new BatchControllerEventHandler(BatchController_Changed);
            m_BatchController.BatchFinished += new BatchControllerEventHandler(BatchController_Changed);
            m_BatchController.BatchAborted += new BatchControllerEventHandler(BatchController_Changed);
            m_BatchController.BatchPaused += new BatchControllerEventHandler(BatchController_Changed);
            m_BatchController.CommandCompleted += new BatchControllerEventHandler(BatchController_Changed);
            m_BatchController.CommandFailed += new BatchControllerEventHandler(BatchController_Changed);
            // The log event only rereads the log file and leaves the display area alone.
            m_BatchController.ShowLog += new BatchControllerEventHandler(BatchController_ShowLog);
        }

        /// <summary>
        /// Runs on the finalizer thread when the form is collected; Dispose(true) performs the same
        /// detaching earlier.
        /// </summary>
        ~BatchControllerForm()
        {
            DetachControllerEvents();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Must list exactly the subscriptions made in the constructor. An event added there and
        /// not removed here keeps a delegate to this form inside the controller after the form is
        /// disposed.
        /// </summary>
        private void DetachControllerEvents()
        {
            // New delegates for the same method and target compare equal to the attached ones, so
            // these removals detach them.
            m_BatchController.DeviceEvent -= new DeviceEventHandler(BatchController_DeviceEvent);
            m_BatchController.StatusChanged -= new BatchControllerEventHandler(BatchController_Changed);
            m_BatchController.TotalChanged -= new BatchControllerEventHandler(BatchController_Changed);
            m_BatchController.OrderedChanged -= new BatchControllerEventHandler(BatchController_Changed);
            m_BatchController.CountChanged -= new BatchControllerEventHandler(BatchController_Changed);
            m_BatchController.RecipeChanged -= new BatchControllerEventHandler(BatchController_Changed);
            m_BatchController.FlowChanged -= new BatchControllerEventHandler(BatchController_Changed);
            m_BatchController.BatchStarted -= new BatchControllerEventHandler(BatchController_Changed);
            m_BatchController.BatchFinished -= new BatchControllerEventHandler(BatchController_Changed);
            m_BatchController.BatchAborted -= new BatchControllerEventHandler(BatchController_Changed);
            m_BatchController.BatchPaused -= new BatchControllerEventHandler(BatchController_Changed);
            m_BatchController.CommandCompleted -= new BatchControllerEventHandler(BatchController_Changed);
            m_BatchController.CommandFailed -= new BatchControllerEventHandler(BatchController_Changed);
            m_BatchController.ShowLog -= new BatchControllerEventHandler(BatchController_ShowLog);
        }

        // RefreshUICallback 
        delegate void RefreshUICallback();        
        /// <summary>
        /// Update display region with the batch controller's message.
        /// </summary>
        private void RefreshUI()
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.lblBatchControllerDisplay1.InvokeRequired)
            {                                
                // Controller events may be raised off the UI thread, so the call is re-posted to
                // the UI thread with BeginInvoke, which does not wait. An exception from
                // BeginInvoke, such as when the window handle does not exist, is dropped and that
                // refresh is lost.
                try // ? for debugging only - watch threading errors
                {
                    // The target is RefreshUI itself, so the posted call re-enters this method on
                    // the UI thread, where InvokeRequired is false and the else branch does the
                    // work.
                    RefreshUICallback d = new RefreshUICallback(RefreshUI);
                    this.BeginInvoke(d);
                }
                catch
                {
                }
            }
            else
            {
                // Every value below is read from the controller at this moment rather than taken
                // from event arguments, so any event produces a display of the current state,
                // whichever property changed.
                lblBatchControllerDisplay1.Text = m_BatchController.Message;
                // Status bar texts and field visibility are set before the values, from the same
                // controller state.
                UpdateStatusBar();
                RefreshControls();

                // Must follow the Message assignment. An integrated device whose communicator is
                // Disconnected shows the Disconnected text instead of the controller message.
                if (m_BatchController.IntegratedDevices && m_BatchController.HardwareCommunicator.Status == DeviceStatus.Disconnected)
                {
                    // ToUpper uses the current culture, as the other upper-cased labels on this
                    // form do.
                    lblBatchControllerDisplay1.Text = global::TelreTia.Devices.Properties.Resources.Disconnected.ToUpper();
                }

                // Save stays disabled while the controller runs.
                tsbStartStop.Checked = m_BatchController.IsStarted;
                tsbSave.Enabled = !m_BatchController.IsStarted;

                // Detach the handler while syncing Checked from the controller status. Otherwise
                // this change made in code would run tsbPause_CheckedChanged, send PauseBatch or
                // ResumeBatch to the device and call RefreshUI again.
                tsbPause.CheckedChanged -= tsbPause_CheckedChanged;
                tsbPause.Checked = (m_BatchController.BatchControllerStatus == BatchControllerStatuses.Pausing);
                tsbPause.CheckedChanged += tsbPause_CheckedChanged;
                // Image and Text follow Checked: unchecked offers Pause and checked offers Play,
                // so the button names the command a click would send.
                tsbPause.Image = !tsbPause.Checked ? global::TelreTia.Devices.Properties.Resources.Pause : global::TelreTia.Devices.Properties.Resources.Play;
                tsbPause.Text = !tsbPause.Checked ? global::TelreTia.Devices.Properties.Resources.Pause1 : global::TelreTia.Devices.Properties.Resources.Play1;
                tsbPause.Enabled = m_BatchController.BatchInProgress;
             
                // Non-integrated classes show "ordered / batch dosage". The format uses the
                // current culture's separators: 1234.5 becomes "1,234.50" in en-US.
                txtOrdered1.Text = m_BatchController.Ordered.ToString("###,###,##0.00") + (m_BatchController.IntegratedDevices ? String.Empty : " / " + m_BatchController.BatchDosage.ToString("###,###,##0.00"));
                // Total, Count and Flow use the same grouped two-decimal format as Ordered: 0
                // shows as "0.00" and 1234567.891 as "1,234,567.89" in en-US.
                txtTotal.Text = m_BatchController.Total.ToString("###,###,##0.00");                
                txtCount.Text = m_BatchController.Count.ToString("###,###,##0.00");
                txtFlow.Text = m_BatchController.Flow.ToString("###,###,##0.00");
                // Writes into the editable inflight field on the Devices tab with the plain
                // default format, so each refresh replaces any unsaved text typed there with the
                // controller's value.
                txtInflight.Text = m_BatchController.Inflight.ToString();
                // Both texts are assigned on every refresh even while their labels are hidden, so
                // they are current when the labels become visible.
                lblInfo.Text = m_BatchController.Info;
                lblAlarm.Text = m_BatchController.Alarm;
                // Info appears only in Ready status; the alarm line appears only when Alarm is
                // non-empty.
                lblInfo.Visible = m_BatchController.BatchControllerStatus == BatchControllerStatuses.Ready;
                lblAlarm.Visible = !String.IsNullOrEmpty(m_BatchController.Alarm);

                // Progress is a whole percentage while Total is below Ordered: Total 250 of
                // Ordered 1000 gives 25. At or above Ordered the bar is pinned at 100, and that
                // includes Ordered 0 with Total 0.
                if (m_BatchController.Total < m_BatchController.Ordered)
                    pbBatchProgress.Value = Convert.ToInt32((m_BatchController.Total / m_BatchController.Ordered) * 100);
                else
                    pbBatchProgress.Value = 100;

                // Set ordered is available only in Ready; abort is available in every other
                // status.
                btnSetOrdered.Enabled = m_BatchController.BatchControllerStatus == BatchControllerStatuses.Ready;
                btnAbort.Enabled = !(m_BatchController.BatchControllerStatus == BatchControllerStatuses.Ready);
            }
        }
        /// <summary>
        ///  Sets size and TextBox parameter for FloatWindows.
        /// </summary>
        public void SetSize()
        {
            // Outside a float window nothing changes, including tabDetails visibility.
            if (this.ContentWindow != null && this.ContentWindow.FloatWindow != null)
            {
                this.ContentWindow.FloatWindow.EnableFixedSize = true;
                // Because + binds tighter than ?:, the Vista allowance of 10 applies only to the
                // collapsed height. Expanded is always 465x362; collapsed is 465x142, or 465x152
                // on Vista.
                this.ContentWindow.FloatWindow.FixedWindowSize =
                    new Size(465, tsbDetails.Checked ? 362 : 142 + (EDLibrary.IsVistaOS ? 10 : 0));

                // Collapsing hides the whole tab control, leaving the display area, toolbar and
                // status bar in the smaller window.
                tabDetails.Visible = tsbDetails.Checked;
            }
        }

        /// <summary>
        /// Called from SetStartStop with IsStarted, so every start or stop, and the first call
        /// during Load, sets the lock state of the configuration fields.
        /// </summary>
        private void DisableControls(bool disabled)
        {
            // While the controller is started, every configuration field is locked, and so are the
            // contact lamps below.
            cmbBatchControllerClasses.Enabled =
            txtBatchControllerName.Enabled =
            txtBatchControllerDescription.Enabled =
            cmbReadModes.Enabled =
            serialCommunicationControl.Enabled =
            tcpipCommunicationControl.Enabled =
            nupAddress.Enabled =
            cmbMeasurementUnit.Enabled =
            nupFactor.Enabled =
            txtInflight.Enabled =
            txtScaleDosage.Enabled =
            chkAutoStart.Enabled =
            chkShowDevice.Enabled =
            txtMinLoad.Enabled = !disabled;

            // The contact lamps are the only PictureBoxes on the devices tab.
            foreach (Control c in tpDevices.Controls)
            {
                if (c is PictureBox)
                    c.Enabled = !disabled;
            }
        }

        /// <summary>
        /// Called by RefreshUI on each refresh, so visibility follows BatchControllerStatus from
        /// one refresh to the next and keeps no state of its own.
        /// </summary>
        private void RefreshControls()
        {
            // The live figures show only in Working or Waiting status. Recipe and count stay
            // hidden in every status.
            lblBatchProgress.Visible =
                pbBatchProgress.Visible =
                lblOrdered.Visible =
                txtOrdered1.Visible =
                lblTotal.Visible =
                txtTotal.Visible =
                lblFlow.Visible =
                txtFlow.Visible =                
                pnlLine.Visible = (m_BatchController.BatchControllerStatus == BatchControllerStatuses.Working || m_BatchController.BatchControllerStatus == BatchControllerStatuses.Waiting);

            lblRecipe.Visible =
                txtRecipe.Visible =
                lblCount.Visible =
                txtCount.Visible = false;
        }

        /// <summary>
        /// Builds the class list from the files in the batch controller class folder, one
        /// BatchControllerClass per file. If LoadDeviceClass throws for any file, the exception
        /// leaves this method and ends the Load handler at that point.
        /// </summary>
        private void LoadBatchControllerClasses()
        {
            // Read from Folder
            System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(DevicesLibrary.GetDeviceClassPath(DeviceType.BatchController));
            // The class folder is created if absent, so an empty folder yields an empty list
            // rather than an exception.
            if (!dir.Exists)
                dir.Create();

            // GetFiles gives no ordering guarantee, so the combo lists classes in whatever order
            // the file system returns them.
            System.IO.FileInfo[] files = dir.GetFiles("*" + DevicesLibrary.GetDeviceClassExtension());

            System.Collections.ArrayList tmpList = new System.Collections.ArrayList();
            foreach (System.IO.FileInfo fi in files)
            {
                // FileName is the only property set before LoadDeviceClass runs, and the loaded
                // object is added to the list as it is.
                BatchControllerClass newBatchControllerClass = new BatchControllerClass();
                newBatchControllerClass.FileName = fi.Name;
                newBatchControllerClass.LoadDeviceClass();
                tmpList.Add(newBatchControllerClass);
            }

            // The classes are shown by their Name property, replacing the ItemText display member
            // set in InitializeComponent.
            cmbBatchControllerClasses.DisplayMember = "Name";
            cmbBatchControllerClasses.DataSource = tmpList;
            // Setting DataSource selects the first item. -1 clears it so that only
            // LoadBatchController chooses, by Guid.
            cmbBatchControllerClasses.SelectedIndex = -1;
        }

        /// <summary>
        /// Copies the controller into the controls. It depends on the Load handler having filled
        /// every combo first and on the controller having a DeviceClass, whose Guid and Name are
        /// read here.
        /// </summary>
        private void LoadBatchController()
        {
            txtBatchControllerName.Text = m_BatchController.Name;
            txtBatchControllerDescription.Text = m_BatchController.Description;
            chkAutoStart.Checked = m_BatchController.AutoStart;
            chkShowDevice.Checked = m_BatchController.ShowDevice;            
            
            // The class is matched by Guid; with no match nothing is selected and
            // ValidateBatchController rejects the form. Selecting an item raises
            // SelectedValueChanged, which rearranges the tabs.
            foreach (object o in cmbBatchControllerClasses.Items)
            {
                // The loop does not stop at a match, so if two class files share a Guid the later
                // one in the list ends up selected.
                if (((BatchControllerClass)o).Guid == m_BatchController.DeviceClass.Guid)
                    cmbBatchControllerClasses.SelectedItem = o;
            }

            // ScaleAddress must lie within 1 to 99 and Factor within -3 to 3, the ranges set on
            // these controls. Otherwise assigning Value throws ArgumentOutOfRangeException.
            nupAddress.Value = m_BatchController.ScaleAddress;
            cmbMeasurementUnit.SelectedValue = (int)m_BatchController.MeasurementUnit;
            nupFactor.Value = m_BatchController.Factor;
            // ToString uses the current culture, the same culture Convert.ToDecimal uses when
            // SaveBatchController parses the text back, so the round trip keeps the value.
            txtMinLoad.Text = m_BatchController.MinLoad.ToString();

            // A controller without a communicator gets a serial one here, so the code below always
            // has one to read.
            if (m_BatchController.HardwareCommunicator == null)
                m_BatchController.HardwareCommunicator = new BatchControllerHardwareSerialCommunicator();

            // Setting SelectedValue raises cmbReadModes_SelectedValueChanged, which shows the
            // serial or TCP/IP editor to match.
            cmbReadModes.SelectedValue = (int)m_BatchController.HardwareCommunicator.CommunicationType;
            
            // Serial
            if (m_BatchController.HardwareCommunicator.CommunicationType == CommunicationType.Serial)
            {
                // The cast holds because CommunicationType is Serial on this branch.
                BatchControllerHardwareSerialCommunicator communicator = (BatchControllerHardwareSerialCommunicator)m_BatchController.HardwareCommunicator;
                // The serial editor receives all ten settings, and SaveBatchController copies the
                // same ten back in the same order.
                serialCommunicationControl.PortName = communicator.PortName;
                serialCommunicationControl.BaudRates = communicator.BaudRates;
                serialCommunicationControl.DataBits = communicator.DataBits;
                serialCommunicationControl.Parity = communicator.Parity;
                serialCommunicationControl.StopBits = communicator.StopBits;
                serialCommunicationControl.Handshake = communicator.Handshake;

                serialCommunicationControl.ReadTimeout = communicator.ReadTimeout;
                serialCommunicationControl.WriteTimeout = communicator.WriteTimeout;

                serialCommunicationControl.DTREnabled = communicator.DTREnabled;
                serialCommunicationControl.RTSEnabled = communicator.RTSEnabled;
            }

            // The combo holds the Scale objects LoadScale put there, so the as-cast yields a
            // Scale; matching is by Guid, not by reference.
            foreach (object item in cmbScale.Items)
            {
                // A null Scale or DigitalIO leaves the combo with no selection.
                if (m_BatchController.Scale != null && (item as Scale).Guid == m_BatchController.Scale.Guid)
                {
                    cmbScale.SelectedItem = item;
                }
            }

            // Matches the digital I/O by Guid in the same way, over the objects LoadDigitalIO put
            // in the combo.
            foreach (object item in cmbDigitalIO.Items)
            {
                if (m_BatchController.DigitalIO != null && (item as DigitalIO).Guid == m_BatchController.DigitalIO.Guid)
                {
                    cmbDigitalIO.SelectedItem = item;
                }
            }

            // Only non-integrated classes use the scale, digital I/O and contact settings. A
            // contact value of 1 lights the scale lamp of that index and 2 the silo lamp; any
            // other value leaves both dark. Indexes 0 to 7 are read, so DigitalIOContacts must
            // hold at least eight entries.
            if (!m_BatchController.IntegratedDevices)
            {
                foreach (Control c in tpDevices.Controls)
                {
                    if (c is ACComboBox)
                        (c as ACComboBox).Required = true;
                }

                // The class handler sets these same Required flags whenever the class selection
                // changes; they are set again here for the loaded controller.
                txtScaleDosage.Required =
                txtInflight.Required = true;

                // Load Scale input ports contact state
                picScale0.Image = m_BatchController.DigitalIOContacts[0] == 1
                    ? global::TelreTia.Devices.Properties.Resources.LightOn
                    : global::TelreTia.Devices.Properties.Resources.LightOff;

                // Each index is tested separately for 1 and for 2, so at most one lamp of a pair
                // lights, and a value such as 0 leaves both dark.
                picScale1.Image = m_BatchController.DigitalIOContacts[1] == 1
                   ? global::TelreTia.Devices.Properties.Resources.LightOn
                   : global::TelreTia.Devices.Properties.Resources.LightOff;

                picScale2.Image = m_BatchController.DigitalIOContacts[2] == 1
                   ? global::TelreTia.Devices.Properties.Resources.LightOn
                   : global::TelreTia.Devices.Properties.Resources.LightOff;

                picScale3.Image = m_BatchController.DigitalIOContacts[3] == 1
                   ? global::TelreTia.Devices.Properties.Resources.LightOn
                   : global::TelreTia.Devices.Properties.Resources.LightOff;

                picScale4.Image = m_BatchController.DigitalIOContacts[4] == 1
                   ? global::TelreTia.Devices.Properties.Resources.LightOn
                   : global::TelreTia.Devices.Properties.Resources.LightOff;

                picScale5.Image = (m_BatchController.DigitalIOContacts[5] == 1)
                    ? global::TelreTia.Devices.Properties.Resources.LightOn
                    : global::TelreTia.Devices.Properties.Resources.LightOff;

                picScale6.Image = m_BatchController.DigitalIOContacts[6] == 1
                    ? global::TelreTia.Devices.Properties.Resources.LightOn
                    : global::TelreTia.Devices.Properties.Resources.LightOff;

                picScale7.Image = m_BatchController.DigitalIOContacts[7] == 1
                    ? global::TelreTia.Devices.Properties.Resources.LightOn
                    : global::TelreTia.Devices.Properties.Resources.LightOff;

                // Load Silo input ports contact state
                picSilo0.Image = m_BatchController.DigitalIOContacts[0] == 2
                   ? global::TelreTia.Devices.Properties.Resources.LightOn
                   : global::TelreTia.Devices.Properties.Resources.LightOff;

                // The silo row reads the same array entries as the scale row above, testing for 2
                // instead of 1.
                picSilo1.Image = m_BatchController.DigitalIOContacts[1] == 2
                   ? global::TelreTia.Devices.Properties.Resources.LightOn
                   : global::TelreTia.Devices.Properties.Resources.LightOff;

                picSilo2.Image = m_BatchController.DigitalIOContacts[2] == 2
                   ? global::TelreTia.Devices.Properties.Resources.LightOn
                   : global::TelreTia.Devices.Properties.Resources.LightOff;

                picSilo3.Image = m_BatchController.DigitalIOContacts[3] == 2
                   ? global::TelreTia.Devices.Properties.Resources.LightOn
                   : global::TelreTia.Devices.Properties.Resources.LightOff;

                picSilo4.Image = m_BatchController.DigitalIOContacts[4] == 2
                   ? global::TelreTia.Devices.Properties.Resources.LightOn
                   : global::TelreTia.Devices.Properties.Resources.LightOff;

                picSilo5.Image = (m_BatchController.DigitalIOContacts[5] == 2)
                    ? global::TelreTia.Devices.Properties.Resources.LightOn
                    : global::TelreTia.Devices.Properties.Resources.LightOff;

                picSilo6.Image = m_BatchController.DigitalIOContacts[6] == 2
                    ? global::TelreTia.Devices.Properties.Resources.LightOn
                    : global::TelreTia.Devices.Properties.Resources.LightOff;

                picSilo7.Image = m_BatchController.DigitalIOContacts[7] == 2
                    ? global::TelreTia.Devices.Properties.Resources.LightOn
                    : global::TelreTia.Devices.Properties.Resources.LightOff;

                // Save ports states as tags
                picScale0.Tag = m_BatchController.DigitalIOContacts[0];
                // Only the scale row's Tag carries the contact state. PortsClicked and
                // SaveBatchController read it back from there, not from the silo boxes, whose
                // designer tags hold their index.
                picScale1.Tag = m_BatchController.DigitalIOContacts[1];
                // These Tags now hold the array values themselves. PortsClicked compares
                // Tag.ToString(), so an array value of 1 and the int 1 it writes both read as "1".
                picScale2.Tag = m_BatchController.DigitalIOContacts[2];
                picScale3.Tag = m_BatchController.DigitalIOContacts[3];
                picScale4.Tag = m_BatchController.DigitalIOContacts[4];
                picScale5.Tag = m_BatchController.DigitalIOContacts[5];
                picScale6.Tag = m_BatchController.DigitalIOContacts[6];
                picScale7.Tag = m_BatchController.DigitalIOContacts[7];

                // Fill dosage and inflight quatities
                txtScaleDosage.Text = m_BatchController.ScaleDosage.ToString();
                // Uses the plain default format; SaveBatchController parses it back with
                // Convert.ToDecimal under the same culture.
                txtInflight.Text = m_BatchController.Inflight.ToString();
            }

            // The extra command buttons appear only for classes whose name contains "360".
            button2.Visible =
            button3.Visible =
            button7.Visible =
            button8.Visible =
            button9.Visible = m_BatchController.DeviceClass.Name.Contains("360");
        }
        /// <summary>
        /// Writes the GUI values into the batch controller and saves it.
        /// </summary>
        private void SaveBatchController()
        {
            // Name is stored first because the title on the next line is built from it.
            m_BatchController.Name = txtBatchControllerName.Text;
            // The form title and its tab text both become the resource prefix followed by the
            // name, the same rule UpdateLanguage applies.
            this.Text = base.TabText = global::TelreTia.Devices.Properties.Resources.BatchController + ": " + m_BatchController.Name;
            m_BatchController.Description = txtBatchControllerDescription.Text;
            // Null when no class is selected. Both callers run ValidateBatchController first,
            // which checks the class combo's selection, because the FileName line below would
            // otherwise throw NullReferenceException.
            m_BatchController.DeviceClass = cmbBatchControllerClasses.SelectedValue as DeviceClass;
            m_BatchController.AutoStart = chkAutoStart.Checked;
            m_BatchController.ShowDevice = chkShowDevice.Checked;
            
            // The NumericUpDowns hold whole numbers within their ranges of 1 to 99 and -3 to 3, so
            // the int casts lose nothing.
            m_BatchController.ScaleAddress = (int)nupAddress.Value;
            m_BatchController.Factor = (int)nupFactor.Value;
            // Convert.ToDecimal parses with the current culture and throws FormatException on
            // empty or non-numeric text.
            m_BatchController.MinLoad = Convert.ToDecimal(txtMinLoad.Text);

            // The unit is parsed from the combo's display text by enum name, so that text must
            // match a MeasurementUnits member. For non-integrated classes the stored unit is left
            // as it was.
            if (m_BatchController.IntegratedDevices)
                m_BatchController.MeasurementUnit = (MeasurementUnits)Enum.Parse(typeof(MeasurementUnits), cmbMeasurementUnit.Text);

            m_BatchController.DeviceClass.FileName = (cmbBatchControllerClasses.SelectedValue as BatchControllerClass).FileName;
            
            // Serial
            if (m_BatchController.HardwareCommunicator.CommunicationType == CommunicationType.Serial)
            {
                // Relies on LoadBatchController having given the controller a communicator, which
                // the Load handler ensures before any save can run.
                BatchControllerHardwareSerialCommunicator communicator = (BatchControllerHardwareSerialCommunicator)m_BatchController.HardwareCommunicator;
                communicator.PortName = serialCommunicationControl.PortName;
                communicator.BaudRates = serialCommunicationControl.BaudRates;
                communicator.DataBits = serialCommunicationControl.DataBits;
                communicator.Parity = serialCommunicationControl.Parity;
                communicator.StopBits = serialCommunicationControl.StopBits;
                communicator.Handshake = serialCommunicationControl.Handshake;

                communicator.ReadTimeout = serialCommunicationControl.ReadTimeout;
                communicator.WriteTimeout = serialCommunicationControl.WriteTimeout;

                communicator.DTREnabled = serialCommunicationControl.DTREnabled;
                communicator.RTSEnabled = serialCommunicationControl.RTSEnabled;
            }

            // With no selection the as-casts give null, which clears the controller's Scale or
            // DigitalIO.
            m_BatchController.Scale = cmbScale.SelectedValue as Scale;
            m_BatchController.DigitalIO = cmbDigitalIO.SelectedValue as DigitalIO;
            // Convert.ToByte accepts both the designer's string "0" and an integer written by
            // PortsClicked.
            m_BatchController.DigitalIOContacts[0] = Convert.ToByte(picScale0.Tag);
            // The scale Tags are the single source of the contact states here; the silo lamps are
            // not read.
            m_BatchController.DigitalIOContacts[1] = Convert.ToByte(picScale1.Tag);
            m_BatchController.DigitalIOContacts[2] = Convert.ToByte(picScale2.Tag);
            m_BatchController.DigitalIOContacts[3] = Convert.ToByte(picScale3.Tag);
            m_BatchController.DigitalIOContacts[4] = Convert.ToByte(picScale4.Tag);
            m_BatchController.DigitalIOContacts[5] = Convert.ToByte(picScale5.Tag);
            m_BatchController.DigitalIOContacts[6] = Convert.ToByte(picScale6.Tag);
            m_BatchController.DigitalIOContacts[7] = Convert.ToByte(picScale7.Tag);

            // A value that fails to parse is dropped silently and the old value stays. If only
            // Inflight fails, ScaleDosage has already been replaced.
            try
            {
                m_BatchController.ScaleDosage = Convert.ToDecimal(txtScaleDosage.Text);
                m_BatchController.Inflight = Convert.ToDecimal(txtInflight.Text);
            }
            catch { }

            // Save runs last so every field set above is stored.
            m_BatchController.Save();
        }

        /// <summary>
        /// Returns true only when both groups pass. On failure it switches to the tab holding the
        /// first failing group and leaves the controller unchanged.
        /// </summary>
        private bool ValidateBatchController()
        {
            // Single | evaluates every operand, so all properties are read even after one fails.
            // The General tab is checked first, and it is the one selected when both tabs have
            // errors.
            if (!cmbBatchControllerClasses.HasValidSelection | !txtBatchControllerName.HasValidInput)
            {
                tabDetails.SelectedTab = tpGeneral;
                return false;
            }

            // These checks run for integrated classes too; the class handler sets Required on
            // these same controls to true or false by class.
            if (!cmbScale.HasValidSelection | !cmbDigitalIO.HasValidSelection | !txtInflight.HasValidInput | !txtScaleDosage.HasValidInput)
            {
                tabDetails.SelectedTab = tpDevices;
                return false;
            }

            return true;
        }
        /// <summary>
        /// Update StatusBar per multilinguage.
        /// </summary>
        private void UpdateStatusBar()
        {
            // For non-integrated classes every part reads N/A. Status names are looked up as
            // resource keys, and a key that is not found gives null, leaving only the prefix. The
            // controller status shows "-" while the communicator is Disconnected.
            sslCommunicationType.Text = global::TelreTia.Devices.Properties.Resources.CommunicationType + " " + (!m_BatchController.IntegratedDevices ? " N/A" : m_BatchController.HardwareCommunicator.CommunicationType.ToString());
            // ResourceManager.GetString uses the current UI culture, so these texts follow the
            // language in effect at each refresh.
            sslDeviceStatus.Text = global::TelreTia.Devices.Properties.Resources.DeviceStatus + " " + (!m_BatchController.IntegratedDevices ? "N/A" : global::TelreTia.Devices.Properties.Resources.ResourceManager.GetString(m_BatchController.HardwareCommunicator.Status.ToString()));
            sslBatchControllerStatus.Text = global::TelreTia.Devices.Properties.Resources.BatchControllerStatus + " " + (!m_BatchController.IntegratedDevices ? "N/A" : (m_BatchController.HardwareCommunicator.Status == DeviceStatus.Disconnected ? "-" :  global::TelreTia.Devices.Properties.Resources.ResourceManager.GetString(m_BatchController.BatchControllerStatus.ToString())));
        }

        /// <summary>
        /// Reloads the log tab from the current month's log file. Like RefreshUI, it re-posts
        /// itself to the UI thread when called from another thread.
        /// </summary>
        private void RefreshLog()
        {
            if (this.txtLog.InvokeRequired)
            {
                try // ? for debugging only - watch threading errors
                {
                    // RefreshUICallback is reused because RefreshLog has the same parameterless
                    // void shape.
                    RefreshUICallback d = new RefreshUICallback(RefreshLog);
                    this.BeginInvoke(d);
                }
                catch
                { }
            }
            else
            {
                // Cleared first, so a missing file leaves the box empty and the text set in
                // InitializeComponent does not remain after load.
                txtLog.Text = String.Empty;

                // BaseDirectory normally ends with a directory separator, so the path can contain
                // a doubled backslash, which Windows path handling accepts.
                string path = AppDomain.CurrentDomain.BaseDirectory + @"\Logs\";
                // There is one log file per controller and month, named after the controller
                // followed by " yyyy.MM.log". The Logs folder is created if absent; with no file
                // the log stays empty.
                string fileName = path + m_BatchController.Name + " " + DateTime.Now.ToString("yyyy.MM") + ".log";

                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(path);
                if (!dir.Exists)
                    dir.Create();

                // Filled like a DataSet, through ReadXml and Tables. Only the current month's file
                // is read, so entries from earlier months do not appear here.
                BatchControllerLog batchLog = new BatchControllerLog();
                if (System.IO.File.Exists(fileName))
                {
                    // The log is read with DTD processing prohibited and no XmlResolver, so no
                    // external resources are resolved.
                    System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
                    settings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    // The using block closes the file as soon as the XML is read, before any rows
                    // are formatted.
                    using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(fileName, settings))
                    {
                        // ReadSchema applies the schema stored in the file. Entries come from its
                        // first table, which must exist.
                        batchLog.ReadXml(reader, XmlReadMode.ReadSchema);
                    }

                    // The first table must have EventDate and Message columns; the sort and the
                    // loop below read them by name.
                    DataView dvLog = batchLog.Tables[0].DefaultView; ;
                    // Newest entries first. Line breaks inside a message become spaces so each
                    // entry stays on one line.
                    dvLog.Sort = "EventDate DESC";

                    // EventDate becomes text through string concatenation, in the current
                    // culture's default format for its type; a DBNull Message becomes an empty
                    // string through Convert.ToString.
                    foreach (DataRowView row in dvLog)
                    {
                        txtLog.Text = txtLog.Text +
                            row["EventDate"] + " - " +
                            Convert.ToString(row["Message"]).Replace("\r\n", " ") + "\r\n";
                    }
                }
            }
        }
        /// <summary>
        /// Loads scale list.
        /// </summary>
        private void LoadScale()
        {
            // Lists every scale in the library, in the order its Values collection enumerates
            // them.
            System.Collections.ArrayList tmpList = new System.Collections.ArrayList();
            foreach (Scale scale in BatchControllerLibrary.Scales.Values)
            {
                tmpList.Add(scale);
            }

            cmbScale.DisplayMember = "Name";
            cmbScale.DataSource = tmpList;
            // Clearing the automatic first selection leaves the choice to LoadBatchController,
            // which selects by Guid.
            cmbScale.SelectedIndex = -1;
        }
        /// <summary>
        /// Loads DigitalIO list.
        /// </summary>
        private void LoadDigitalIO()
        {
            // Lists every digital I/O in the library, in the order its Values collection
            // enumerates them.
            System.Collections.ArrayList tmpList = new System.Collections.ArrayList();
            foreach (DigitalIO dio in BatchControllerLibrary.DigitalIOs.Values)
            {
                tmpList.Add(dio);
            }

            cmbDigitalIO.DisplayMember = "Name";
            cmbDigitalIO.DataSource = tmpList;            
            cmbDigitalIO.SelectedIndex = -1;
        }

        /// <summary>
        /// Fills each enum combo on the Devices tab whose name carries the cmbDIO prefix with the
        /// DIOContactUse values.
        /// </summary>
        private void LoadDigitalIOContacts()
        {
            foreach (Control c in tpDevices.Controls)
            {
                // Only combos whose name starts with "cmbDIO" are filled, each with the
                // DIOContactUse values and the first one preselected.
                if (c is ACComboBox && c.Name.StartsWith("cmbDIO"))
                {
                    // A local is needed because LoadComboFromEnum takes the combo by ref, and
                    // neither a foreach variable nor a cast expression can be passed by ref.
                    ACComboBox cmbDIO = (c as ACComboBox);
                    DevicesLibrary.LoadComboFromEnum(ref cmbDIO, typeof(DIOContactUse));                    
                    (c as ACComboBox).SelectedIndex = 0;
                }
            }
        }

        #endregion

        #region Form Events handlers

        /// <summary>
        /// Every status or value event from the controller triggers one full refresh.
        /// </summary>
        void BatchController_Changed(BatchController sender, BatchControllerEventArgs e)
        {
            // RefreshUI posts itself to the UI thread when needed, so on a controller thread this
            // handler returns at once without waiting for the refresh.
            RefreshUI();
        }
        
        void BatchController_ShowLog(BatchController sender, BatchControllerEventArgs e)
        {
            // The log reload is marshalled the same way, so this returns without waiting for the
            // file to be read.
            RefreshLog();
        }

        /// <summary>
        /// Device events change the started state. SetStartStop updates the start/stop controls and
        /// then calls RefreshUI.
        /// </summary>
        void BatchController_DeviceEvent(Device sender, DeviceEventArgs e)
        {
            SetStartStop();
        }
        /// <summary>
        /// Initial operation.
        /// </summary>
        private void BatchControllerForm_Load(object sender, System.EventArgs e)
        {           
            // The designer width is 1, so the alarm label is widened here.
            lblAlarm.Width = 450;
            // A default Guid marks a controller that has not been saved yet.
            this.Text = m_BatchController.Guid == default(Guid) ? TelreTia.Devices.Properties.Resources.NewBatchController : "BatchController: " + m_BatchController.Name;            
            // A new controller opens with the details button checked, so SetSize below shows the
            // expanded layout.
            tsbDetails.Checked = m_BatchController.Guid == default(Guid);

            // Runs before the combos are filled. It locks the configuration fields if the
            // controller is already started and paints the current state once through RefreshUI.
            SetStartStop();

            // Mass unit translation
            string massUnit = m_BatchController.MeasurementUnit == MeasurementUnits.Tonn ? "t" : "kg";

            // The unit labels are built once here; changing the measurement unit afterwards does
            // not relabel them while the form stays open.
            lblOrdered.Text = TelreTia.Devices.Properties.Resources.Ordered.ToUpper() + " [" + massUnit + "]";
            lblTotal.Text = TelreTia.Devices.Properties.Resources.Total.ToUpper() + " [" + massUnit + "]";
            lblFlow.Text = TelreTia.Devices.Properties.Resources.Flow.ToUpper() + "[" + massUnit + "/h]";

            // The scale, digital I/O, class and enum combos must be filled before
            // LoadBatchController selects the stored items in them.
            this.LoadScale();
            this.LoadDigitalIO();
            this.LoadDigitalIOContacts();
            this.LoadBatchControllerClasses();
            DevicesLibrary.LoadComboFromEnum(ref cmbReadModes, typeof(CommunicationType));
            DevicesLibrary.LoadComboFromEnum(ref cmbMeasurementUnit, typeof(MeasurementUnits));
            LoadBatchController();
            // Runs after tsbDetails.Checked is set above, so a controller not yet saved opens with
            // the details expanded.
            this.SetSize();
            // UpdateLanguage sets Text and TabText again from the controller name and runs
            // RefreshUI, so the title chosen above is replaced by the prefix and name.
            UpdateLanguage();
            // Fills the log tab once at load; later reloads come from the ShowLog event.
            RefreshLog();
            // The default order is 1 t or 1000 kg, the same quantity in either unit.
            txtOrdered.Text = m_BatchController.MeasurementUnit == MeasurementUnits.Tonn ? "1" : "1000"; 
        }
        /// <summary>
        /// Release serial port.
        /// </summary>
        private void BatchControllerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The test port is closed only if it was opened.
            if (m_SerialTest != null && m_SerialTest.IsOpen)
                m_SerialTest.Close();                
        }

        /// <summary>
        /// Handles both directions: starting validates and saves first, stopping asks for
        /// confirmation.
        /// </summary>
        private void tsbStartStop_Click(object sender, EventArgs e)
        {
            // Any exception from validation, saving, Start or Stop ends here as an error box; the
            // button's Checked state is set back from IsStarted at the next RefreshUI.
            try
            {
                // Validation runs only when starting. CheckOnClick has already flipped the button,
                // so a failed validation flips it back to keep it in step with IsStarted.
                if (!m_BatchController.IsStarted && !ValidateBatchController())
                {
                    tsbStartStop.Checked = !tsbStartStop.Checked;
                    return;
                }
                    
                // Saving before Start makes the device start with the edited settings.
                if (!m_BatchController.IsStarted)
                    SaveBatchController();

                // Stopping asks for confirmation, with No as the default button. Under an attached
                // debugger it stops without asking.
                if (m_BatchController.IsStarted && !System.Diagnostics.Debugger.IsAttached &&
                    MessageBox.Show(TelreTia.Devices.Properties.Resources.DoYouWantToStopDevice, TelreTia.Devices.Properties.Resources.Warning,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    return;

                if (m_BatchController.IsStarted)
                    m_BatchController.Stop();
                else
                    m_BatchController.Start();

                // Updates the buttons and field locks at once, without waiting for a device event
                // that would do the same.
                SetStartStop();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, TelreTia.Devices.Properties.Resources.BatchController, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Parameterless shape used to re-post SetStartStop to the UI thread.
        /// </summary>
        delegate void SetStartStopCallback();

        /// <summary>
        /// Sets the start/stop button, reset and pause availability and the field locks from
        /// IsStarted, then refreshes the display. From another thread it re-posts itself to the UI
        /// thread first.
        /// </summary>
        private void SetStartStop()
        {
            // The ToolStrip is a Control, so its InvokeRequired tells whether this call runs on
            // the thread that created the form's controls.
            if (tsMenu.InvokeRequired)
            {
                try // ? for debugging only - watch threading errors
                {
                    SetStartStopCallback d = new SetStartStopCallback(SetStartStop);
                    this.BeginInvoke(d);
                }
                catch
                { }
            }
            else
            {
                // Text and image both follow IsStarted: a started controller offers Stop and a
                // stopped one offers Start.
                tsbStartStop.Text = m_BatchController.IsStarted ? global::TelreTia.Devices.Properties.Resources.Stop1 : global::TelreTia.Devices.Properties.Resources.Start1;
                tsbStartStop.Image = m_BatchController.IsStarted ? global::TelreTia.Devices.Properties.Resources.Stop : global::TelreTia.Devices.Properties.Resources.Start;

                // Reset is available only while the controller is started.
                tsbReset.Enabled = m_BatchController.IsStarted;
                // This is overridden by RefreshUI below, which enables pause only while a batch is
                // in progress.
                tsbPause.Enabled = m_BatchController.IsStarted;
                DisableControls(m_BatchController.IsStarted);
                // Runs synchronously here, since this branch is already on the UI thread.
                this.RefreshUI();
            }
        }

        /// <summary>
        /// A failed validation only switches tabs and saves nothing. RefreshUI keeps this button
        /// disabled while the controller is started.
        /// </summary>
        private void tsbSave_Click(object sender, EventArgs e)
        {
            if (ValidateBatchController())
                SaveBatchController();
        }

        /// <summary>
        /// Runs when focus leaves the class combo; a name already typed is never replaced.
        /// </summary>
        private void cmbBatchControllerClasses_Leave(object sender, EventArgs e)
        {
            // Leaving the class combo while the name is empty fills in the class name.
            if (txtBatchControllerName.Text.Length == 0)
                txtBatchControllerName.Text = cmbBatchControllerClasses.Text;
        }

        private void cmbReadModes_SelectedValueChanged(object sender, EventArgs e)
        {
            // Any communication type other than Serial and TCPIP hides both editors. Only editor
            // visibility changes here; the controller's communicator is not replaced.
            serialCommunicationControl.Visible = (CommunicationType)cmbReadModes.SelectedValue == CommunicationType.Serial;
            tcpipCommunicationControl.Visible = (CommunicationType)cmbReadModes.SelectedValue == CommunicationType.TCPIP;
        }

        private void tsbReset_Click(object sender, EventArgs e)
        {
            try
            {
                // If pause was checked, unchecking it raises tsbPause_CheckedChanged, which sends
                // ResumeBatch after the reset. Any exception from either step is dropped.
                m_BatchController.Reset();
                tsbPause.Checked = false;
            }
            catch
            { }
        }

        private void tsbClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void tsbDetails_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped tsbDetails.Checked, so SetSize sees the new state.
            SetSize();
        }

        private void ControlMouseEnter(object sender, EventArgs e)
        {
            // Mouse over the toolbar brings the floating window to the front; outside a float
            // window nothing happens.
            if (this.ContentWindow != null && this.ContentWindow.FloatWindow != null)
                this.ContentWindow.FloatWindow.Activate();
        }

        #endregion

        #region Interface IDeviceEditor & IUICustomize Implementation

        public event TelreTia.Common.Editors.MessageEventHandler ShowMessage;

        /// <summary>
        /// Exposes the edited controller through its Device base type.
        /// </summary>
        public TelreTia.Devices.Common.Device Device
        {
            get { return m_BatchController; }
        }
        /// <summary>
        /// Updates multing with IUILanguage.
        /// </summary>
        public void UpdateLanguage()
        {
            // Same title rule as SaveBatchController, built from the name stored in the controller
            // rather than from the name field.
            this.Text = base.TabText = global::TelreTia.Devices.Properties.Resources.BatchController + ": " + m_BatchController.Name;

            tsbReset.Text = global::TelreTia.Devices.Properties.Resources.Reset1;            
            tsbDetails.Text = global::TelreTia.Devices.Properties.Resources.Details;
            tsbSave.Text = global::TelreTia.Devices.Properties.Resources.Save1;
            tsbClose.Text = global::TelreTia.Devices.Properties.Resources.Close1;
            // TabPages[0] is General as long as the class handler keeps inserting its pages at
            // index 1 or later.
            tabDetails.TabPages[0].Text = global::TelreTia.Devices.Properties.Resources.General;

            label1.Text = TelreTia.Devices.Properties.Resources.Class;
            label2.Text = TelreTia.Devices.Properties.Resources.Name;
            label3.Text = TelreTia.Devices.Properties.Resources.Description;
            label4.Text = global::TelreTia.Devices.Properties.Resources.CommType;
            tpGeneral.Text = global::TelreTia.Devices.Properties.Resources.General;
            tpRead.Text = global::TelreTia.Devices.Properties.Resources.HardwareSetup;
            tpDetails.Text = global::TelreTia.Devices.Properties.Resources.Details;
            tpDevices.Text = global::TelreTia.Devices.Properties.Resources.Devices;
            tpLog.Text = global::TelreTia.Devices.Properties.Resources.WeighingsLog;
            tpCommands.Text = global::TelreTia.Devices.Properties.Resources.Commands;
            lblScale.Text = global::TelreTia.Devices.Properties.Resources.Scale;
            lblDigitalIO.Text = global::TelreTia.Devices.Properties.Resources.DigitalIO;
            lblScaleContacts.Text = global::TelreTia.Devices.Properties.Resources.ScaleContacts;
            lblSiloContacts.Text = global::TelreTia.Devices.Properties.Resources.SiloContacts;
            lblScaleDosage.Text = global::TelreTia.Devices.Properties.Resources.ScaleDosage;
            lblInflight.Text = global::TelreTia.Devices.Properties.Resources.InflightQuantity;
            lblCount.Text = TelreTia.Devices.Properties.Resources.Count.ToUpper();
            lblRecipe.Text = TelreTia.Devices.Properties.Resources.Recipe.ToUpper();
            chkAutoStart.Text = global::TelreTia.Devices.Properties.Resources.AutoStart;
            chkShowDevice.Text = global::TelreTia.Devices.Properties.Resources.ShowDevice;
            lblMinLoad.Text = TelreTia.Devices.Properties.Resources.MinimumLoad;

            // Each communication editor translates its own labels.
            this.serialCommunicationControl.UpdateLanguage();
            this.tcpipCommunicationControl.UpdateLanguage();
            
            this.UpdateStatusBar();
            // The start/stop and pause texts are not set above; RefreshUI sets the pause text from
            // resources here, and SetStartStop sets the start/stop text.
            this.RefreshUI();

        }

        /// <summary>
        /// UpdateMU, UpdatePrices and UpdateSecurity change nothing on this form.
        /// </summary>
        public void UpdateMU()
        {
        }

        public void UpdatePrices()
        { }

        public void UpdateSecurity()
        { }


        #endregion

        
        private void btnSetOrdered_Click(object sender, EventArgs e)
        {
            // Disabled at once so a second click cannot start another batch before the status
            // changes. RefreshUI enables it again in Ready status.
            decimal ordered;
            // TryParse uses the current culture; text that does not parse returns at once and
            // leaves the button enabled.
            if (!decimal.TryParse(txtOrdered.Text, out ordered))
                return;
            btnSetOrdered.Enabled = false;
            // The entered quantity goes out as the first argument, and the two other arguments are
            // passed as 0.
            m_BatchController.StartBatch(ordered, 0, 0);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Disabled at once; RefreshUI enables it again in any status other than Ready.
            btnAbort.Enabled = false;
            // The command is sent after the button is disabled; an exception from AbortBatch is
            // not caught in this handler.
            m_BatchController.AbortBatch();
        }

        /// <summary>
        /// Sends the command directly without touching tsbPause; the next RefreshUI brings the
        /// toolbar button in line with the controller status.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            m_BatchController.PauseBatch();
        }

        /// <summary>
        /// Sends resume directly, and the toolbar pause button follows at the next refresh.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            m_BatchController.ResumeBatch();
        }

        private void button8_Click(object sender, EventArgs e)
        {
        }

        private void button7_Click(object sender, EventArgs e)
        {
            m_BatchController.ClearAlarms();
        }

        private void button9_Click(object sender, EventArgs e)
        {
            m_BatchController.SetZero();
        }
        
        /// <summary>
        /// Parameterless shape used to re-post SetPause to the UI thread.
        /// </summary>
        delegate void SetPauseCallback();

        /// <summary>
        /// Runs for user clicks and for Checked changes made in code, except the one RefreshUI
        /// makes with the handler detached.
        /// </summary>
        private void tsbPause_CheckedChanged(object sender, EventArgs e)
        {
            SetPause();
            // RefreshUI runs synchronously here and sets Checked back from BatchControllerStatus
            // with this handler detached, so the button stays checked only once the controller
            // reports Pausing.
            RefreshUI();
        }

        private void SetPause()
        {
            // Same marshalling pattern as SetStartStop, tested on the ToolStrip.
            if (tsMenu.InvokeRequired)
            {
                try // ? for debugging only - watch threading errors
                {
                    SetPauseCallback d = new SetPauseCallback(SetPause);
                    this.BeginInvoke(d);
                }
                catch
                { }
            }
            else
            {
                // Checked means pause; unchecked means resume.
                if (tsbPause.Checked)
                    m_BatchController.PauseBatch();
                else
                    m_BatchController.ResumeBatch();
            }
        }

        /// <summary>
        /// Also raised by LoadBatchControllerClasses while it binds and clears the list; the null
        /// check skips the cleared state, and the final layout comes from the selection
        /// LoadBatchController makes.
        /// </summary>
        private void cmbBatchControllerClasses_SelectedValueChanged(object sender, EventArgs e)
        {
            //IntegratedDevices tabs visibility
            if (cmbBatchControllerClasses.SelectedValue != null)
            {
                BatchControllerClass bclass = (BatchControllerClass)cmbBatchControllerClasses.SelectedValue;
                // The class file decides IntegratedDevices. Convert.ToBoolean treats null as false
                // and throws on text that is not a Boolean.
                bool isIntegrated = Convert.ToBoolean(bclass.Stream[BatchControllerStreamProperties.IntegratedDevices].Value);

                if (!isIntegrated)
                {
                    // Non-integrated classes show General, Devices and the log. Integrated classes
                    // show General, Hardware setup, Details, the log and Commands. The insert
                    // positions keep these pages right after General.
                    if (!tabDetails.TabPages.Contains(tpDevices))
                        tabDetails.TabPages.Insert(1, tpDevices);

                    // Each Contains test makes the step repeatable, so selecting another class of
                    // the same kind leaves the tabs unchanged.
                    if (tabDetails.TabPages.Contains(tpCommands))
                        tabDetails.TabPages.Remove(tpCommands);

                    if (tabDetails.TabPages.Contains(tpRead))
                        tabDetails.TabPages.Remove(tpRead);                    

                    if (tabDetails.TabPages.Contains(tpDetails))
                        tabDetails.TabPages.Remove(tpDetails);

                    // Marks the scale and digital I/O combos required for non-integrated classes,
                    // matching the flags LoadBatchController sets.
                    foreach (Control c in tpDevices.Controls)
                    {
                        if (c is ACComboBox)
                            (c as ACComboBox).Required = true;
                    }

                    txtScaleDosage.Required =
                    txtInflight.Required = true;

                }
                else
                {
                    // Removing the Devices page hides it; the page and its controls still exist
                    // and keep their values.
                    if (tabDetails.TabPages.Contains(tpDevices))
                        tabDetails.TabPages.Remove(tpDevices);

                    if (!tabDetails.TabPages.Contains(tpRead))
                        tabDetails.TabPages.Insert(1, tpRead);

                    // Index 2 assumes Hardware setup sits at 1, which the insert just above
                    // ensures.
                    if (!tabDetails.TabPages.Contains(tpDetails))
                        tabDetails.TabPages.Insert(2, tpDetails);

                    // Add places Commands last, after the log page.
                    if (!tabDetails.TabPages.Contains(tpCommands))
                        tabDetails.TabPages.Add(tpCommands);

                    // Integrated classes clear those flags, so the Devices controls carry no
                    // required marking while their page is removed.
                    foreach (Control c in tpDevices.Controls)
                    {
                        if (c is ACComboBox)
                            (c as ACComboBox).Required = false;
                    }

                    txtScaleDosage.Required =
                    txtInflight.Required = false;
                }
            }
        }

        /// <summary>
        /// Handles clicks on the sixteen contact lamps. The state of contact index n lives only in
        /// picScaleN.Tag, as the integer value of a DIOContactUse member. The matching box of the
        /// other row is found by swapping "Scale" and "Silo" in the name, so each pair must keep
        /// names that differ only in that word.
        /// </summary>
        private void PortsClicked(object sender, EventArgs e)
        {
            // Only the sixteen lamps are wired to this handler, so the cast yields a PictureBox.
            PictureBox picBox = sender as PictureBox;

            // Scale lamp names contain "Scale" and silo lamp names do not, which selects the
            // branch.
            if (picBox.Name.Contains("Scale"))
            {
                // A scale lamp cycles. From Inactive ("0") or Silo it becomes Scale and the silo
                // lamp goes dark; from Telretia becomes Inactive. Tag is compared as text, so the
                // designer's string "0" and the integers written here both match. Single |
                // evaluates both sides.
                if (picBox.Tag.ToString() == "0" | picBox.Tag.ToString() == DIOContactUse.Silo.GetHashCode().ToString())
                {
                    picBox.Image = global::TelreTia.Devices.Properties.Resources.LightOn;

                    (tpDevices.Controls[picBox.Name.Replace("Scale", "Silo")] as PictureBox).Image =
                        global::TelreTia.Devices.Properties.Resources.LightOff;

                    // An enum's GetHashCode returns its underlying integer value, so Tag gets the
                    // member's number as an int, a form Convert.ToByte reads in
                    // SaveBatchController.
                    picBox.Tag = DIOContactUse.Scale.GetHashCode();
                }
                else
                {
                    picBox.Image = global::TelreTia.Devices.Properties.Resources.LightOff;
                    // Stores Inactive the same way, as its integer value.
                    picBox.Tag = DIOContactUse.Inactive.GetHashCode();
                }
            }
            else
            {
                // A silo click reads the paired scale tag. If that index is in Scale use it is set
                // to Inactive; otherwise it becomes Silo and the scale lamp goes dark. The silo
                // box's own Tag is never read or written here.
                if ((tpDevices.Controls[picBox.Name.Replace("Silo", "Scale")] as PictureBox).Tag.ToString() == DIOContactUse.Scale.GetHashCode().ToString())
                {
                    picBox.Image = global::TelreTia.Devices.Properties.Resources.LightOff;
                    (tpDevices.Controls[picBox.Name.Replace("Silo", "Scale")] as PictureBox).Tag = DIOContactUse.Inactive.GetHashCode();
                }
                else
                {
                    // The silo lamp lights, the paired scale lamp goes dark and the scale Tag
                    // takes the Silo value, the mirror of what the scale branch does.
                    picBox.Image = global::TelreTia.Devices.Properties.Resources.LightOn;

                    (tpDevices.Controls[picBox.Name.Replace("Silo", "Scale")] as PictureBox).Image =
                        global::TelreTia.Devices.Properties.Resources.LightOff;

                    (tpDevices.Controls[picBox.Name.Replace("Silo", "Scale")] as PictureBox).Tag = DIOContactUse.Silo.GetHashCode();
                }
            }
        }
        
        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Detaches the controller events before the components are disposed, so no controller
            // event reaches a disposed form through these handlers.
            if (disposing && m_BatchController != null)
                DetachControllerEvents();
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base Dispose also disposes the child controls created in InitializeComponent.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchControllerForm));
            this.serialCommunicationControl = new TelreTia.Devices.Common.SerialCommunicationControl();
            this.cmbReadModes = new TelreTia.Common.UIControls.ACComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tpDetails = new System.Windows.Forms.TabPage();
            this.txtMinLoad = new TelreTia.Common.UIControls.InputTextBox();
            this.lblMinLoad = new System.Windows.Forms.Label();
            this.nupFactor = new System.Windows.Forms.NumericUpDown();
            this.lblFactor = new System.Windows.Forms.Label();
            this.cmbMeasurementUnit = new TelreTia.Common.UIControls.ACComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.nupAddress = new System.Windows.Forms.NumericUpDown();
            this.lblAddress = new System.Windows.Forms.Label();
            this.tcpipCommunicationControl = new TelreTia.Devices.Common.TCPIPCommunicationControl();
            this.tpLog = new System.Windows.Forms.TabPage();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lblBatchControllerDisplay1 = new System.Windows.Forms.Label();
            this.tpRead = new System.Windows.Forms.TabPage();
            this.ttInfo = new System.Windows.Forms.ToolTip(this.components);
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tsbReset = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsMenu = new System.Windows.Forms.ToolStrip();
            this.tsbPause = new System.Windows.Forms.ToolStripButton();
            this.tsbStartStop = new System.Windows.Forms.ToolStripButton();
            this.tsbDetails = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbBatchControllerClasses = new TelreTia.Common.UIControls.ACComboBox();
            this.txtBatchControllerDescription = new TelreTia.Common.UIControls.InputTextBox();
            this.txtBatchControllerName = new TelreTia.Common.UIControls.InputTextBox();
            this.tabDetails = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.chkAutoStart = new System.Windows.Forms.CheckBox();
            this.chkShowDevice = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tpDevices = new System.Windows.Forms.TabPage();
            this.txtInflight = new TelreTia.Common.UIControls.InputTextBox();
            this.lblInflight = new System.Windows.Forms.Label();
            this.txtScaleDosage = new TelreTia.Common.UIControls.InputTextBox();
            this.lblScaleDosage = new System.Windows.Forms.Label();
            this.lblSiloContacts = new System.Windows.Forms.Label();
            this.lblScaleContacts = new System.Windows.Forms.Label();
            this.picScale7 = new System.Windows.Forms.PictureBox();
            this.picScale6 = new System.Windows.Forms.PictureBox();
            this.picScale5 = new System.Windows.Forms.PictureBox();
            this.picScale4 = new System.Windows.Forms.PictureBox();
            this.picScale3 = new System.Windows.Forms.PictureBox();
            this.picScale2 = new System.Windows.Forms.PictureBox();
            this.picScale1 = new System.Windows.Forms.PictureBox();
            this.picScale0 = new System.Windows.Forms.PictureBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.picSilo7 = new System.Windows.Forms.PictureBox();
            this.picSilo6 = new System.Windows.Forms.PictureBox();
            this.picSilo5 = new System.Windows.Forms.PictureBox();
            this.picSilo4 = new System.Windows.Forms.PictureBox();
            this.picSilo3 = new System.Windows.Forms.PictureBox();
            this.picSilo2 = new System.Windows.Forms.PictureBox();
            this.picSilo1 = new System.Windows.Forms.PictureBox();
            this.picSilo0 = new System.Windows.Forms.PictureBox();
            this.cmbScale = new TelreTia.Common.UIControls.ACComboBox();
            this.lblScale = new System.Windows.Forms.Label();
            this.cmbDigitalIO = new TelreTia.Common.UIControls.ACComboBox();
            this.lblDigitalIO = new System.Windows.Forms.Label();
            this.tpCommands = new System.Windows.Forms.TabPage();
            this.button9 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.btnAbort = new System.Windows.Forms.Button();
            this.txtOrdered = new System.Windows.Forms.TextBox();
            this.btnSetOrdered = new System.Windows.Forms.Button();
            this.sslBatchControllerStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.sStatus = new System.Windows.Forms.StatusStrip();
            this.sslCommunicationType = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslDeviceStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.lblAlarm = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.pnlLine = new System.Windows.Forms.Panel();
            this.txtTotal = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.txtRecipe = new System.Windows.Forms.Label();
            this.txtOrdered1 = new System.Windows.Forms.Label();
            this.lblOrdered = new System.Windows.Forms.Label();
            this.txtCount = new System.Windows.Forms.Label();
            this.lblRecipe = new System.Windows.Forms.Label();
            this.txtFlow = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.lblFlow = new System.Windows.Forms.Label();
            this.lblBatchProgress = new System.Windows.Forms.Label();
            this.pbBatchProgress = new System.Windows.Forms.ProgressBar();
            this.tpDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupAddress)).BeginInit();
            this.tpLog.SuspendLayout();
            this.tpRead.SuspendLayout();
            this.tsMenu.SuspendLayout();
            this.tabDetails.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpDevices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picScale7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picScale6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picScale5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picScale4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picScale3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picScale2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picScale1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picScale0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSilo7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSilo6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSilo5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSilo4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSilo3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSilo2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSilo1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSilo0)).BeginInit();
            this.tpCommands.SuspendLayout();
            this.sStatus.SuspendLayout();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // serialCommunicationControl
            // 
            this.serialCommunicationControl.BaudRates = TelreTia.Devices.Common.BaudRates.Br300;
            this.serialCommunicationControl.DataBits = TelreTia.Devices.Common.DataBits.Db5;
            this.serialCommunicationControl.DTREnabled = false;
            this.serialCommunicationControl.Handshake = System.IO.Ports.Handshake.None;
            this.serialCommunicationControl.Location = new System.Drawing.Point(9, 33);
            this.serialCommunicationControl.Name = "serialCommunicationControl";
            this.serialCommunicationControl.Parity = System.IO.Ports.Parity.None;
            this.serialCommunicationControl.PortName = "COM3";
            this.serialCommunicationControl.ReadTimeout = 0;
            this.serialCommunicationControl.RTSEnabled = false;
            this.serialCommunicationControl.Size = new System.Drawing.Size(432, 155);
            this.serialCommunicationControl.StopBits = System.IO.Ports.StopBits.None;
            this.serialCommunicationControl.TabIndex = 1;
            this.serialCommunicationControl.WriteTimeout = 0;
            // 
            // cmbReadModes
            // 
            this.cmbReadModes.AutoComplete = true;
            this.cmbReadModes.BackColor = System.Drawing.Color.LightPink;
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
            // tpDetails
            // 
            this.tpDetails.Controls.Add(this.txtMinLoad);
            this.tpDetails.Controls.Add(this.lblMinLoad);
            this.tpDetails.Controls.Add(this.nupFactor);
            this.tpDetails.Controls.Add(this.lblFactor);
            this.tpDetails.Controls.Add(this.cmbMeasurementUnit);
            this.tpDetails.Controls.Add(this.label6);
            this.tpDetails.Controls.Add(this.nupAddress);
            this.tpDetails.Controls.Add(this.lblAddress);
            this.tpDetails.Location = new System.Drawing.Point(4, 22);
            this.tpDetails.Name = "tpDetails";
            this.tpDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tpDetails.Size = new System.Drawing.Size(449, 197);
            this.tpDetails.TabIndex = 2;
            this.tpDetails.Text = "Details";
            this.tpDetails.UseVisualStyleBackColor = true;
            // 
            // txtMinLoad
            // 
            this.txtMinLoad.BackColor = System.Drawing.SystemColors.Window;
            this.txtMinLoad.DisplayMask = null;
            this.txtMinLoad.ErrorIconOnLeft = false;
            this.txtMinLoad.Location = new System.Drawing.Point(116, 68);
            this.txtMinLoad.MaskColor = System.Drawing.Color.Yellow;
            this.txtMinLoad.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtMinLoad.MaskedDecimalDigits = 2;
            this.txtMinLoad.MaxLength = 10;
            this.txtMinLoad.Name = "txtMinLoad";
            this.txtMinLoad.Required = false;
            this.txtMinLoad.Size = new System.Drawing.Size(107, 20);
            this.txtMinLoad.TabIndex = 30;
            this.txtMinLoad.Text = "0.00";
            this.txtMinLoad.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMinLoad
            // 
            this.lblMinLoad.AutoSize = true;
            this.lblMinLoad.Location = new System.Drawing.Point(18, 70);
            this.lblMinLoad.Name = "lblMinLoad";
            this.lblMinLoad.Size = new System.Drawing.Size(71, 13);
            this.lblMinLoad.TabIndex = 31;
            this.lblMinLoad.Text = "Minimum load";
            // 
            // nupFactor
            // 
            this.nupFactor.Location = new System.Drawing.Point(116, 94);
            this.nupFactor.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nupFactor.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            -2147483648});
            this.nupFactor.Name = "nupFactor";
            this.nupFactor.Size = new System.Drawing.Size(56, 20);
            this.nupFactor.TabIndex = 25;
            this.nupFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblFactor
            // 
            this.lblFactor.AutoSize = true;
            this.lblFactor.Location = new System.Drawing.Point(18, 96);
            this.lblFactor.Name = "lblFactor";
            this.lblFactor.Size = new System.Drawing.Size(37, 13);
            this.lblFactor.TabIndex = 26;
            this.lblFactor.Text = "Factor";
            // 
            // cmbMeasurementUnit
            // 
            this.cmbMeasurementUnit.AutoComplete = true;
            this.cmbMeasurementUnit.BackColor = System.Drawing.Color.LightPink;
            this.cmbMeasurementUnit.DisplayMember = "ItemText";
            this.cmbMeasurementUnit.FormattingEnabled = true;
            this.cmbMeasurementUnit.GroupMember = "";
            this.cmbMeasurementUnit.Location = new System.Drawing.Point(116, 41);
            this.cmbMeasurementUnit.MaskColor = System.Drawing.Color.Yellow;
            this.cmbMeasurementUnit.MaxDropDownItems = 20;
            this.cmbMeasurementUnit.Name = "cmbMeasurementUnit";
            this.cmbMeasurementUnit.Required = true;
            this.cmbMeasurementUnit.Size = new System.Drawing.Size(107, 21);
            this.cmbMeasurementUnit.TabIndex = 23;
            this.cmbMeasurementUnit.ValueMember = "ItemValue";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(18, 44);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(91, 13);
            this.label6.TabIndex = 24;
            this.label6.Text = "Measurement unit";
            // 
            // nupAddress
            // 
            this.nupAddress.Location = new System.Drawing.Point(116, 15);
            this.nupAddress.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nupAddress.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nupAddress.Name = "nupAddress";
            this.nupAddress.Size = new System.Drawing.Size(56, 20);
            this.nupAddress.TabIndex = 21;
            this.nupAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nupAddress.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(18, 17);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(74, 13);
            this.lblAddress.TabIndex = 22;
            this.lblAddress.Text = "Scale address";
            // 
            // tcpipCommunicationControl
            // 
            this.tcpipCommunicationControl.IPAddress = "";
            this.tcpipCommunicationControl.Location = new System.Drawing.Point(9, 33);
            this.tcpipCommunicationControl.Name = "tcpipCommunicationControl";
            this.tcpipCommunicationControl.Size = new System.Drawing.Size(432, 81);
            this.tcpipCommunicationControl.TabIndex = 8;
            this.tcpipCommunicationControl.TCPPort = 0;
            // 
            // tpLog
            // 
            this.tpLog.Controls.Add(this.txtLog);
            this.tpLog.Location = new System.Drawing.Point(4, 22);
            this.tpLog.Name = "tpLog";
            this.tpLog.Size = new System.Drawing.Size(449, 197);
            this.tpLog.TabIndex = 3;
            this.tpLog.Text = "Weighings log";
            this.tpLog.UseVisualStyleBackColor = true;
            // 
            // txtLog
            // 
            this.txtLog.Location = new System.Drawing.Point(3, 3);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(443, 185);
            this.txtLog.TabIndex = 0;
            this.txtLog.Text = " gdfgdfg dfgdf g\r\ndf gdfg dfg dg\r\ndf gfd fg dfg\r\n";
            this.txtLog.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Tara.ico");
            // 
            // lblBatchControllerDisplay1
            // 
            this.lblBatchControllerDisplay1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBatchControllerDisplay1.BackColor = System.Drawing.Color.Black;
            this.lblBatchControllerDisplay1.Font = new System.Drawing.Font("Ozone", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBatchControllerDisplay1.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblBatchControllerDisplay1.Location = new System.Drawing.Point(0, 0);
            this.lblBatchControllerDisplay1.Name = "lblBatchControllerDisplay1";
            this.lblBatchControllerDisplay1.Size = new System.Drawing.Size(457, 64);
            this.lblBatchControllerDisplay1.TabIndex = 0;
            this.lblBatchControllerDisplay1.Text = "DISCONNECTED";
            // 
            // tpRead
            // 
            this.tpRead.Controls.Add(this.serialCommunicationControl);
            this.tpRead.Controls.Add(this.cmbReadModes);
            this.tpRead.Controls.Add(this.label4);
            this.tpRead.Controls.Add(this.tcpipCommunicationControl);
            this.tpRead.Location = new System.Drawing.Point(4, 22);
            this.tpRead.Name = "tpRead";
            this.tpRead.Padding = new System.Windows.Forms.Padding(3);
            this.tpRead.Size = new System.Drawing.Size(449, 197);
            this.tpRead.TabIndex = 1;
            this.tpRead.Text = "Hardware setup";
            this.tpRead.UseVisualStyleBackColor = true;
            // 
            // tsbClose
            // 
            this.tsbClose.Image = ((System.Drawing.Image)(resources.GetObject("tsbClose.Image")));
            this.tsbClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Size = new System.Drawing.Size(64, 28);
            this.tsbClose.Text = "Close";
            this.tsbClose.Click += new System.EventHandler(this.tsbClose_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbSave.Image")));
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(59, 28);
            this.tsbSave.Text = "Save";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // tsbReset
            // 
            this.tsbReset.Enabled = false;
            this.tsbReset.Image = ((System.Drawing.Image)(resources.GetObject("tsbReset.Image")));
            this.tsbReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbReset.Name = "tsbReset";
            this.tsbReset.Size = new System.Drawing.Size(63, 28);
            this.tsbReset.Text = "Reset";
            this.tsbReset.Click += new System.EventHandler(this.tsbReset_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // tsMenu
            // 
            this.tsMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.tsMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbReset,
            this.tsbPause,
            this.tsbStartStop,
            this.toolStripSeparator1,
            this.tsbDetails,
            this.tsbSave,
            this.toolStripSeparator3,
            this.tsbClose});
            this.tsMenu.Location = new System.Drawing.Point(3, 0);
            this.tsMenu.Name = "tsMenu";
            this.tsMenu.Size = new System.Drawing.Size(403, 31);
            this.tsMenu.TabIndex = 0;
            this.tsMenu.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            // 
            // tsbPause
            // 
            this.tsbPause.AutoSize = false;
            this.tsbPause.CheckOnClick = true;
            this.tsbPause.Image = ((System.Drawing.Image)(resources.GetObject("tsbPause.Image")));
            this.tsbPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPause.Name = "tsbPause";
            this.tsbPause.Size = new System.Drawing.Size(64, 28);
            this.tsbPause.Text = "Pause";
            this.tsbPause.CheckedChanged += new System.EventHandler(this.tsbPause_CheckedChanged);
            // 
            // tsbStartStop
            // 
            this.tsbStartStop.CheckOnClick = true;
            this.tsbStartStop.Image = ((System.Drawing.Image)(resources.GetObject("tsbStartStop.Image")));
            this.tsbStartStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbStartStop.Name = "tsbStartStop";
            this.tsbStartStop.Size = new System.Drawing.Size(59, 28);
            this.tsbStartStop.Text = "Start";
            this.tsbStartStop.Click += new System.EventHandler(this.tsbStartStop_Click);
            // 
            // tsbDetails
            // 
            this.tsbDetails.CheckOnClick = true;
            this.tsbDetails.Image = ((System.Drawing.Image)(resources.GetObject("tsbDetails.Image")));
            this.tsbDetails.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDetails.Name = "tsbDetails";
            this.tsbDetails.Size = new System.Drawing.Size(70, 28);
            this.tsbDetails.Text = "Details";
            this.tsbDetails.Click += new System.EventHandler(this.tsbDetails_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 31);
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
            // cmbBatchControllerClasses
            // 
            this.cmbBatchControllerClasses.AutoComplete = true;
            this.cmbBatchControllerClasses.BackColor = System.Drawing.Color.LightPink;
            this.cmbBatchControllerClasses.DisplayMember = "ItemText";
            this.cmbBatchControllerClasses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBatchControllerClasses.FormattingEnabled = true;
            this.cmbBatchControllerClasses.GroupMember = "";
            this.cmbBatchControllerClasses.Location = new System.Drawing.Point(114, 6);
            this.cmbBatchControllerClasses.MaskColor = System.Drawing.Color.Yellow;
            this.cmbBatchControllerClasses.MaxDropDownItems = 20;
            this.cmbBatchControllerClasses.Name = "cmbBatchControllerClasses";
            this.cmbBatchControllerClasses.Required = true;
            this.cmbBatchControllerClasses.Size = new System.Drawing.Size(313, 21);
            this.cmbBatchControllerClasses.TabIndex = 0;
            this.cmbBatchControllerClasses.ValueMember = "ItemValue";
            this.cmbBatchControllerClasses.SelectedValueChanged += new System.EventHandler(this.cmbBatchControllerClasses_SelectedValueChanged);
            this.cmbBatchControllerClasses.Leave += new System.EventHandler(this.cmbBatchControllerClasses_Leave);
            // 
            // txtBatchControllerDescription
            // 
            this.txtBatchControllerDescription.BackColor = System.Drawing.SystemColors.Window;
            this.txtBatchControllerDescription.DisplayMask = null;
            this.txtBatchControllerDescription.ErrorIconOnLeft = false;
            this.txtBatchControllerDescription.Location = new System.Drawing.Point(114, 59);
            this.txtBatchControllerDescription.MaskColor = System.Drawing.Color.Yellow;
            this.txtBatchControllerDescription.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtBatchControllerDescription.MaskedDecimalDigits = 0;
            this.txtBatchControllerDescription.Multiline = true;
            this.txtBatchControllerDescription.Name = "txtBatchControllerDescription";
            this.txtBatchControllerDescription.Required = false;
            this.txtBatchControllerDescription.Size = new System.Drawing.Size(313, 106);
            this.txtBatchControllerDescription.TabIndex = 2;
            // 
            // txtBatchControllerName
            // 
            this.txtBatchControllerName.BackColor = System.Drawing.Color.LightPink;
            this.txtBatchControllerName.DisplayMask = null;
            this.txtBatchControllerName.ErrorIconOnLeft = false;
            this.txtBatchControllerName.Location = new System.Drawing.Point(114, 33);
            this.txtBatchControllerName.MaskColor = System.Drawing.Color.Yellow;
            this.txtBatchControllerName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtBatchControllerName.MaskedDecimalDigits = 0;
            this.txtBatchControllerName.Name = "txtBatchControllerName";
            this.txtBatchControllerName.Required = true;
            this.txtBatchControllerName.Size = new System.Drawing.Size(313, 20);
            this.txtBatchControllerName.TabIndex = 1;
            // 
            // tabDetails
            // 
            this.tabDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabDetails.Controls.Add(this.tpGeneral);
            this.tabDetails.Controls.Add(this.tpRead);
            this.tabDetails.Controls.Add(this.tpDetails);
            this.tabDetails.Controls.Add(this.tpDevices);
            this.tabDetails.Controls.Add(this.tpLog);
            this.tabDetails.Controls.Add(this.tpCommands);
            this.tabDetails.Location = new System.Drawing.Point(0, 67);
            this.tabDetails.Name = "tabDetails";
            this.tabDetails.SelectedIndex = 0;
            this.tabDetails.Size = new System.Drawing.Size(457, 223);
            this.tabDetails.TabIndex = 0;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.chkAutoStart);
            this.tpGeneral.Controls.Add(this.chkShowDevice);
            this.tpGeneral.Controls.Add(this.txtBatchControllerDescription);
            this.tpGeneral.Controls.Add(this.txtBatchControllerName);
            this.tpGeneral.Controls.Add(this.cmbBatchControllerClasses);
            this.tpGeneral.Controls.Add(this.label3);
            this.tpGeneral.Controls.Add(this.label2);
            this.tpGeneral.Controls.Add(this.label1);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(449, 197);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // chkAutoStart
            // 
            this.chkAutoStart.AutoSize = true;
            this.chkAutoStart.Checked = true;
            this.chkAutoStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoStart.Location = new System.Drawing.Point(244, 171);
            this.chkAutoStart.Name = "chkAutoStart";
            this.chkAutoStart.Size = new System.Drawing.Size(103, 17);
            this.chkAutoStart.TabIndex = 11;
            this.chkAutoStart.Text = "Autostart device";
            this.chkAutoStart.UseVisualStyleBackColor = true;
            // 
            // chkShowDevice
            // 
            this.chkShowDevice.AutoSize = true;
            this.chkShowDevice.Checked = true;
            this.chkShowDevice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowDevice.Location = new System.Drawing.Point(114, 171);
            this.chkShowDevice.Name = "chkShowDevice";
            this.chkShowDevice.Size = new System.Drawing.Size(88, 17);
            this.chkShowDevice.TabIndex = 10;
            this.chkShowDevice.Text = "Show device";
            this.chkShowDevice.UseVisualStyleBackColor = true;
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
            // tpDevices
            // 
            this.tpDevices.Controls.Add(this.txtInflight);
            this.tpDevices.Controls.Add(this.lblInflight);
            this.tpDevices.Controls.Add(this.txtScaleDosage);
            this.tpDevices.Controls.Add(this.lblScaleDosage);
            this.tpDevices.Controls.Add(this.lblSiloContacts);
            this.tpDevices.Controls.Add(this.lblScaleContacts);
            this.tpDevices.Controls.Add(this.picScale7);
            this.tpDevices.Controls.Add(this.picScale6);
            this.tpDevices.Controls.Add(this.picScale5);
            this.tpDevices.Controls.Add(this.picScale4);
            this.tpDevices.Controls.Add(this.picScale3);
            this.tpDevices.Controls.Add(this.picScale2);
            this.tpDevices.Controls.Add(this.picScale1);
            this.tpDevices.Controls.Add(this.picScale0);
            this.tpDevices.Controls.Add(this.label17);
            this.tpDevices.Controls.Add(this.label16);
            this.tpDevices.Controls.Add(this.label15);
            this.tpDevices.Controls.Add(this.label14);
            this.tpDevices.Controls.Add(this.label13);
            this.tpDevices.Controls.Add(this.label12);
            this.tpDevices.Controls.Add(this.label11);
            this.tpDevices.Controls.Add(this.label10);
            this.tpDevices.Controls.Add(this.picSilo7);
            this.tpDevices.Controls.Add(this.picSilo6);
            this.tpDevices.Controls.Add(this.picSilo5);
            this.tpDevices.Controls.Add(this.picSilo4);
            this.tpDevices.Controls.Add(this.picSilo3);
            this.tpDevices.Controls.Add(this.picSilo2);
            this.tpDevices.Controls.Add(this.picSilo1);
            this.tpDevices.Controls.Add(this.picSilo0);
            this.tpDevices.Controls.Add(this.cmbScale);
            this.tpDevices.Controls.Add(this.lblScale);
            this.tpDevices.Controls.Add(this.cmbDigitalIO);
            this.tpDevices.Controls.Add(this.lblDigitalIO);
            this.tpDevices.Location = new System.Drawing.Point(4, 22);
            this.tpDevices.Name = "tpDevices";
            this.tpDevices.Size = new System.Drawing.Size(449, 197);
            this.tpDevices.TabIndex = 5;
            this.tpDevices.Text = "Devices";
            this.tpDevices.UseVisualStyleBackColor = true;
            // 
            // txtInflight
            // 
            this.txtInflight.BackColor = System.Drawing.SystemColors.Window;
            this.txtInflight.DisplayMask = null;
            this.txtInflight.ErrorIconOnLeft = false;
            this.txtInflight.Location = new System.Drawing.Point(355, 153);
            this.txtInflight.MaskColor = System.Drawing.Color.Yellow;
            this.txtInflight.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtInflight.MaskedDecimalDigits = 2;
            this.txtInflight.MaxLength = 10;
            this.txtInflight.Name = "txtInflight";
            this.txtInflight.Required = false;
            this.txtInflight.Size = new System.Drawing.Size(70, 20);
            this.txtInflight.TabIndex = 61;
            this.txtInflight.Text = "0.00";
            this.txtInflight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblInflight
            // 
            this.lblInflight.AutoSize = true;
            this.lblInflight.Location = new System.Drawing.Point(252, 156);
            this.lblInflight.Name = "lblInflight";
            this.lblInflight.Size = new System.Drawing.Size(78, 13);
            this.lblInflight.TabIndex = 62;
            this.lblInflight.Text = "Inflight quantity";
            // 
            // txtScaleDosage
            // 
            this.txtScaleDosage.BackColor = System.Drawing.SystemColors.Window;
            this.txtScaleDosage.DisplayMask = null;
            this.txtScaleDosage.ErrorIconOnLeft = false;
            this.txtScaleDosage.Location = new System.Drawing.Point(127, 153);
            this.txtScaleDosage.MaskColor = System.Drawing.Color.Yellow;
            this.txtScaleDosage.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtScaleDosage.MaskedDecimalDigits = 2;
            this.txtScaleDosage.MaxLength = 10;
            this.txtScaleDosage.Name = "txtScaleDosage";
            this.txtScaleDosage.Required = false;
            this.txtScaleDosage.Size = new System.Drawing.Size(70, 20);
            this.txtScaleDosage.TabIndex = 59;
            this.txtScaleDosage.Text = "100.00";
            this.txtScaleDosage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblScaleDosage
            // 
            this.lblScaleDosage.AutoSize = true;
            this.lblScaleDosage.Location = new System.Drawing.Point(24, 156);
            this.lblScaleDosage.Name = "lblScaleDosage";
            this.lblScaleDosage.Size = new System.Drawing.Size(72, 13);
            this.lblScaleDosage.TabIndex = 60;
            this.lblScaleDosage.Text = "Scale dosage";
            // 
            // lblSiloContacts
            // 
            this.lblSiloContacts.AutoSize = true;
            this.lblSiloContacts.Location = new System.Drawing.Point(24, 100);
            this.lblSiloContacts.Name = "lblSiloContacts";
            this.lblSiloContacts.Size = new System.Drawing.Size(68, 13);
            this.lblSiloContacts.TabIndex = 58;
            this.lblSiloContacts.Text = "Silo contacts";
            // 
            // lblScaleContacts
            // 
            this.lblScaleContacts.AutoSize = true;
            this.lblScaleContacts.Location = new System.Drawing.Point(24, 76);
            this.lblScaleContacts.Name = "lblScaleContacts";
            this.lblScaleContacts.Size = new System.Drawing.Size(78, 13);
            this.lblScaleContacts.TabIndex = 57;
            this.lblScaleContacts.Text = "Scale contacts";
            // 
            // picScale7
            // 
            this.picScale7.BackColor = System.Drawing.Color.Transparent;
            this.picScale7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picScale7.Image = ((System.Drawing.Image)(resources.GetObject("picScale7.Image")));
            this.picScale7.Location = new System.Drawing.Point(127, 65);
            this.picScale7.Name = "picScale7";
            this.picScale7.Size = new System.Drawing.Size(32, 32);
            this.picScale7.TabIndex = 56;
            this.picScale7.TabStop = false;
            this.picScale7.Tag = "0";
            this.picScale7.Click += new System.EventHandler(this.PortsClicked);
            // 
            // picScale6
            // 
            this.picScale6.BackColor = System.Drawing.Color.Transparent;
            this.picScale6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picScale6.Image = ((System.Drawing.Image)(resources.GetObject("picScale6.Image")));
            this.picScale6.Location = new System.Drawing.Point(165, 65);
            this.picScale6.Name = "picScale6";
            this.picScale6.Size = new System.Drawing.Size(32, 32);
            this.picScale6.TabIndex = 55;
            this.picScale6.TabStop = false;
            this.picScale6.Tag = "0";
            this.picScale6.Click += new System.EventHandler(this.PortsClicked);
            // 
            // picScale5
            // 
            this.picScale5.BackColor = System.Drawing.Color.Transparent;
            this.picScale5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picScale5.Image = ((System.Drawing.Image)(resources.GetObject("picScale5.Image")));
            this.picScale5.Location = new System.Drawing.Point(203, 65);
            this.picScale5.Name = "picScale5";
            this.picScale5.Size = new System.Drawing.Size(32, 32);
            this.picScale5.TabIndex = 54;
            this.picScale5.TabStop = false;
            this.picScale5.Tag = "0";
            this.picScale5.Click += new System.EventHandler(this.PortsClicked);
            // 
            // picScale4
            // 
            this.picScale4.BackColor = System.Drawing.Color.Transparent;
            this.picScale4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picScale4.Image = ((System.Drawing.Image)(resources.GetObject("picScale4.Image")));
            this.picScale4.Location = new System.Drawing.Point(241, 65);
            this.picScale4.Name = "picScale4";
            this.picScale4.Size = new System.Drawing.Size(32, 32);
            this.picScale4.TabIndex = 53;
            this.picScale4.TabStop = false;
            this.picScale4.Tag = "0";
            this.picScale4.Click += new System.EventHandler(this.PortsClicked);
            // 
            // picScale3
            // 
            this.picScale3.BackColor = System.Drawing.Color.Transparent;
            this.picScale3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picScale3.Image = ((System.Drawing.Image)(resources.GetObject("picScale3.Image")));
            this.picScale3.Location = new System.Drawing.Point(279, 65);
            this.picScale3.Name = "picScale3";
            this.picScale3.Size = new System.Drawing.Size(32, 32);
            this.picScale3.TabIndex = 52;
            this.picScale3.TabStop = false;
            this.picScale3.Tag = "0";
            this.picScale3.Click += new System.EventHandler(this.PortsClicked);
            // 
            // picScale2
            // 
            this.picScale2.BackColor = System.Drawing.Color.Transparent;
            this.picScale2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picScale2.Image = ((System.Drawing.Image)(resources.GetObject("picScale2.Image")));
            this.picScale2.Location = new System.Drawing.Point(317, 65);
            this.picScale2.Name = "picScale2";
            this.picScale2.Size = new System.Drawing.Size(32, 32);
            this.picScale2.TabIndex = 51;
            this.picScale2.TabStop = false;
            this.picScale2.Tag = "0";
            this.picScale2.Click += new System.EventHandler(this.PortsClicked);
            // 
            // picScale1
            // 
            this.picScale1.BackColor = System.Drawing.Color.Transparent;
            this.picScale1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picScale1.Image = ((System.Drawing.Image)(resources.GetObject("picScale1.Image")));
            this.picScale1.Location = new System.Drawing.Point(355, 65);
            this.picScale1.Name = "picScale1";
            this.picScale1.Size = new System.Drawing.Size(32, 32);
            this.picScale1.TabIndex = 50;
            this.picScale1.TabStop = false;
            this.picScale1.Tag = "0";
            this.picScale1.Click += new System.EventHandler(this.PortsClicked);
            // 
            // picScale0
            // 
            this.picScale0.BackColor = System.Drawing.Color.Transparent;
            this.picScale0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picScale0.Image = ((System.Drawing.Image)(resources.GetObject("picScale0.Image")));
            this.picScale0.Location = new System.Drawing.Point(393, 65);
            this.picScale0.Name = "picScale0";
            this.picScale0.Size = new System.Drawing.Size(32, 32);
            this.picScale0.TabIndex = 49;
            this.picScale0.TabStop = false;
            this.picScale0.Tag = "0";
            this.picScale0.Click += new System.EventHandler(this.PortsClicked);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(403, 120);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(13, 13);
            this.label17.TabIndex = 48;
            this.label17.Text = "0";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(365, 120);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(13, 13);
            this.label16.TabIndex = 47;
            this.label16.Text = "1";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(327, 120);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(13, 13);
            this.label15.TabIndex = 46;
            this.label15.Text = "2";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(289, 120);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(13, 13);
            this.label14.TabIndex = 45;
            this.label14.Text = "3";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(251, 120);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(13, 13);
            this.label13.TabIndex = 44;
            this.label13.Text = "4";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(213, 120);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(13, 13);
            this.label12.TabIndex = 43;
            this.label12.Text = "5";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(174, 120);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(13, 13);
            this.label11.TabIndex = 42;
            this.label11.Text = "6";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(137, 120);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(13, 13);
            this.label10.TabIndex = 41;
            this.label10.Text = "7";
            // 
            // picSilo7
            // 
            this.picSilo7.BackColor = System.Drawing.Color.Transparent;
            this.picSilo7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picSilo7.Image = ((System.Drawing.Image)(resources.GetObject("picSilo7.Image")));
            this.picSilo7.Location = new System.Drawing.Point(127, 90);
            this.picSilo7.Name = "picSilo7";
            this.picSilo7.Size = new System.Drawing.Size(32, 32);
            this.picSilo7.TabIndex = 40;
            this.picSilo7.TabStop = false;
            this.picSilo7.Tag = "7";
            this.picSilo7.Click += new System.EventHandler(this.PortsClicked);
            // 
            // picSilo6
            // 
            this.picSilo6.BackColor = System.Drawing.Color.Transparent;
            this.picSilo6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picSilo6.Image = ((System.Drawing.Image)(resources.GetObject("picSilo6.Image")));
            this.picSilo6.Location = new System.Drawing.Point(165, 90);
            this.picSilo6.Name = "picSilo6";
            this.picSilo6.Size = new System.Drawing.Size(32, 32);
            this.picSilo6.TabIndex = 39;
            this.picSilo6.TabStop = false;
            this.picSilo6.Tag = "6";
            this.picSilo6.Click += new System.EventHandler(this.PortsClicked);
            // 
            // picSilo5
            // 
            this.picSilo5.BackColor = System.Drawing.Color.Transparent;
            this.picSilo5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picSilo5.Image = ((System.Drawing.Image)(resources.GetObject("picSilo5.Image")));
            this.picSilo5.Location = new System.Drawing.Point(203, 90);
            this.picSilo5.Name = "picSilo5";
            this.picSilo5.Size = new System.Drawing.Size(32, 32);
            this.picSilo5.TabIndex = 38;
            this.picSilo5.TabStop = false;
            this.picSilo5.Tag = "5";
            this.picSilo5.Click += new System.EventHandler(this.PortsClicked);
            // 
            // picSilo4
            // 
            this.picSilo4.BackColor = System.Drawing.Color.Transparent;
            this.picSilo4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picSilo4.Image = ((System.Drawing.Image)(resources.GetObject("picSilo4.Image")));
            this.picSilo4.Location = new System.Drawing.Point(241, 90);
            this.picSilo4.Name = "picSilo4";
            this.picSilo4.Size = new System.Drawing.Size(32, 32);
            this.picSilo4.TabIndex = 37;
            this.picSilo4.TabStop = false;
            this.picSilo4.Tag = "4";
            this.picSilo4.Click += new System.EventHandler(this.PortsClicked);
            // 
            // picSilo3
            // 
            this.picSilo3.BackColor = System.Drawing.Color.Transparent;
            this.picSilo3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picSilo3.Image = ((System.Drawing.Image)(resources.GetObject("picSilo3.Image")));
            this.picSilo3.Location = new System.Drawing.Point(279, 90);
            this.picSilo3.Name = "picSilo3";
            this.picSilo3.Size = new System.Drawing.Size(32, 32);
            this.picSilo3.TabIndex = 36;
            this.picSilo3.TabStop = false;
            this.picSilo3.Tag = "3";
            this.picSilo3.Click += new System.EventHandler(this.PortsClicked);
            // 
            // picSilo2
            // 
            this.picSilo2.BackColor = System.Drawing.Color.Transparent;
            this.picSilo2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picSilo2.Image = ((System.Drawing.Image)(resources.GetObject("picSilo2.Image")));
            this.picSilo2.Location = new System.Drawing.Point(317, 90);
            this.picSilo2.Name = "picSilo2";
            this.picSilo2.Size = new System.Drawing.Size(32, 32);
            this.picSilo2.TabIndex = 35;
            this.picSilo2.TabStop = false;
            this.picSilo2.Tag = "2";
            this.picSilo2.Click += new System.EventHandler(this.PortsClicked);
            // 
            // picSilo1
            // 
            this.picSilo1.BackColor = System.Drawing.Color.Transparent;
            this.picSilo1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picSilo1.Image = ((System.Drawing.Image)(resources.GetObject("picSilo1.Image")));
            this.picSilo1.Location = new System.Drawing.Point(355, 90);
            this.picSilo1.Name = "picSilo1";
            this.picSilo1.Size = new System.Drawing.Size(32, 32);
            this.picSilo1.TabIndex = 34;
            this.picSilo1.TabStop = false;
            this.picSilo1.Tag = "1";
            this.picSilo1.Click += new System.EventHandler(this.PortsClicked);
            // 
            // picSilo0
            // 
            this.picSilo0.BackColor = System.Drawing.Color.Transparent;
            this.picSilo0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picSilo0.Image = ((System.Drawing.Image)(resources.GetObject("picSilo0.Image")));
            this.picSilo0.Location = new System.Drawing.Point(393, 90);
            this.picSilo0.Name = "picSilo0";
            this.picSilo0.Size = new System.Drawing.Size(32, 32);
            this.picSilo0.TabIndex = 33;
            this.picSilo0.TabStop = false;
            this.picSilo0.Tag = "0";
            this.picSilo0.Click += new System.EventHandler(this.PortsClicked);
            // 
            // cmbScale
            // 
            this.cmbScale.AutoComplete = true;
            this.cmbScale.BackColor = System.Drawing.SystemColors.Window;
            this.cmbScale.DisplayMember = "ItemText";
            this.cmbScale.FormattingEnabled = true;
            this.cmbScale.GroupMember = "";
            this.cmbScale.Location = new System.Drawing.Point(127, 17);
            this.cmbScale.MaskColor = System.Drawing.Color.Yellow;
            this.cmbScale.MaxDropDownItems = 20;
            this.cmbScale.Name = "cmbScale";
            this.cmbScale.Required = false;
            this.cmbScale.Size = new System.Drawing.Size(298, 21);
            this.cmbScale.TabIndex = 0;
            this.cmbScale.ValueMember = "ItemValue";
            // 
            // lblScale
            // 
            this.lblScale.AutoSize = true;
            this.lblScale.Location = new System.Drawing.Point(24, 20);
            this.lblScale.Name = "lblScale";
            this.lblScale.Size = new System.Drawing.Size(34, 13);
            this.lblScale.TabIndex = 32;
            this.lblScale.Text = "Scale";
            // 
            // cmbDigitalIO
            // 
            this.cmbDigitalIO.AutoComplete = true;
            this.cmbDigitalIO.BackColor = System.Drawing.SystemColors.Window;
            this.cmbDigitalIO.DisplayMember = "ItemText";
            this.cmbDigitalIO.FormattingEnabled = true;
            this.cmbDigitalIO.GroupMember = "";
            this.cmbDigitalIO.Location = new System.Drawing.Point(127, 44);
            this.cmbDigitalIO.MaskColor = System.Drawing.Color.Yellow;
            this.cmbDigitalIO.MaxDropDownItems = 20;
            this.cmbDigitalIO.Name = "cmbDigitalIO";
            this.cmbDigitalIO.Required = false;
            this.cmbDigitalIO.Size = new System.Drawing.Size(298, 21);
            this.cmbDigitalIO.TabIndex = 1;
            this.cmbDigitalIO.ValueMember = "ItemValue";
            // 
            // lblDigitalIO
            // 
            this.lblDigitalIO.AutoSize = true;
            this.lblDigitalIO.Location = new System.Drawing.Point(24, 47);
            this.lblDigitalIO.Name = "lblDigitalIO";
            this.lblDigitalIO.Size = new System.Drawing.Size(47, 13);
            this.lblDigitalIO.TabIndex = 29;
            this.lblDigitalIO.Text = "DigitalIO";
            // 
            // tpCommands
            // 
            this.tpCommands.Controls.Add(this.button9);
            this.tpCommands.Controls.Add(this.button7);
            this.tpCommands.Controls.Add(this.button8);
            this.tpCommands.Controls.Add(this.button3);
            this.tpCommands.Controls.Add(this.button2);
            this.tpCommands.Controls.Add(this.btnAbort);
            this.tpCommands.Controls.Add(this.txtOrdered);
            this.tpCommands.Controls.Add(this.btnSetOrdered);
            this.tpCommands.Location = new System.Drawing.Point(4, 22);
            this.tpCommands.Name = "tpCommands";
            this.tpCommands.Size = new System.Drawing.Size(449, 197);
            this.tpCommands.TabIndex = 4;
            this.tpCommands.Text = "Commands";
            this.tpCommands.UseVisualStyleBackColor = true;
            // 
            // button9
            // 
            this.button9.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button9.Location = new System.Drawing.Point(235, 90);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(191, 32);
            this.button9.TabIndex = 11;
            this.button9.Text = "Zero";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // button7
            // 
            this.button7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button7.Location = new System.Drawing.Point(235, 52);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(191, 32);
            this.button7.TabIndex = 10;
            this.button7.Text = "Clear alarms";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button8
            // 
            this.button8.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button8.Location = new System.Drawing.Point(235, 14);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(191, 32);
            this.button8.TabIndex = 9;
            this.button8.Text = "Empty OK";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button3
            // 
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button3.Location = new System.Drawing.Point(18, 128);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(191, 32);
            this.button3.TabIndex = 5;
            this.button3.Text = "Resume batch";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button2.Location = new System.Drawing.Point(18, 90);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(191, 32);
            this.button2.TabIndex = 4;
            this.button2.Text = "Pause batch";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnAbort
            // 
            this.btnAbort.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAbort.Location = new System.Drawing.Point(18, 52);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(191, 32);
            this.btnAbort.TabIndex = 3;
            this.btnAbort.Text = "Abort batch";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtOrdered
            // 
            this.txtOrdered.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOrdered.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOrdered.Location = new System.Drawing.Point(162, 20);
            this.txtOrdered.Name = "txtOrdered";
            this.txtOrdered.Size = new System.Drawing.Size(43, 21);
            this.txtOrdered.TabIndex = 2;
            this.txtOrdered.Text = "1250";
            // 
            // btnSetOrdered
            // 
            this.btnSetOrdered.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSetOrdered.Location = new System.Drawing.Point(19, 14);
            this.btnSetOrdered.Name = "btnSetOrdered";
            this.btnSetOrdered.Size = new System.Drawing.Size(191, 32);
            this.btnSetOrdered.TabIndex = 0;
            this.btnSetOrdered.Text = "Set ordered";
            this.btnSetOrdered.UseVisualStyleBackColor = true;
            this.btnSetOrdered.Click += new System.EventHandler(this.btnSetOrdered_Click);
            // 
            // sslBatchControllerStatus
            // 
            this.sslBatchControllerStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.sslBatchControllerStatus.Name = "sslBatchControllerStatus";
            this.sslBatchControllerStatus.Size = new System.Drawing.Size(135, 17);
            this.sslBatchControllerStatus.Text = "BatchController status: -";
            this.sslBatchControllerStatus.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            // 
            // sStatus
            // 
            this.sStatus.Dock = System.Windows.Forms.DockStyle.None;
            this.sStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sslCommunicationType,
            this.sslDeviceStatus,
            this.sslBatchControllerStatus});
            this.sStatus.Location = new System.Drawing.Point(0, 0);
            this.sStatus.Name = "sStatus";
            this.sStatus.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.sStatus.Size = new System.Drawing.Size(457, 22);
            this.sStatus.TabIndex = 0;
            // 
            // sslCommunicationType
            // 
            this.sslCommunicationType.Name = "sslCommunicationType";
            this.sslCommunicationType.Size = new System.Drawing.Size(131, 17);
            this.sslCommunicationType.Text = "Communication type: -";
            // 
            // sslDeviceStatus
            // 
            this.sslDeviceStatus.Name = "sslDeviceStatus";
            this.sslDeviceStatus.Size = new System.Drawing.Size(87, 17);
            this.sslDeviceStatus.Text = "Device status: -";
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.sStatus);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lblAlarm);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lblInfo);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.pnlLine);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.txtTotal);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lblTotal);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.txtRecipe);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.txtOrdered1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lblOrdered);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.txtCount);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lblRecipe);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.txtFlow);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lblCount);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lblFlow);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lblBatchProgress);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.pbBatchProgress);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tabDetails);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lblBatchControllerDisplay1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(457, 280);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(457, 333);
            this.toolStripContainer1.TabIndex = 10;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tsMenu);
            this.toolStripContainer1.TopToolStripPanel.Click += new System.EventHandler(this.ControlMouseEnter);
            // 
            // lblAlarm
            // 
            this.lblAlarm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAlarm.BackColor = System.Drawing.Color.Black;
            this.lblAlarm.Font = new System.Drawing.Font("Ozone", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlarm.ForeColor = System.Drawing.Color.Red;
            this.lblAlarm.Location = new System.Drawing.Point(3, 32);
            this.lblAlarm.Name = "lblAlarm";
            this.lblAlarm.Size = new System.Drawing.Size(1, 28);
            this.lblAlarm.TabIndex = 23;
            this.lblAlarm.Text = "ALARM";
            this.lblAlarm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAlarm.Visible = false;
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo.BackColor = System.Drawing.Color.Black;
            this.lblInfo.Font = new System.Drawing.Font("Ozone", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.ForeColor = System.Drawing.Color.Lime;
            this.lblInfo.Location = new System.Drawing.Point(303, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(139, 24);
            this.lblInfo.TabIndex = 22;
            this.lblInfo.Text = "Info";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnlLine
            // 
            this.pnlLine.BackColor = System.Drawing.Color.White;
            this.pnlLine.Location = new System.Drawing.Point(0, 27);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new System.Drawing.Size(457, 2);
            this.pnlLine.TabIndex = 11;
            // 
            // txtTotal
            // 
            this.txtTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotal.BackColor = System.Drawing.Color.Black;
            this.txtTotal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotal.ForeColor = System.Drawing.Color.Lime;
            this.txtTotal.Location = new System.Drawing.Point(132, 46);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Size = new System.Drawing.Size(97, 14);
            this.txtTotal.TabIndex = 21;
            this.txtTotal.Text = "00,00";
            this.txtTotal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblTotal
            // 
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotal.BackColor = System.Drawing.Color.Black;
            this.lblTotal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.ForeColor = System.Drawing.Color.Lime;
            this.lblTotal.Location = new System.Drawing.Point(132, 32);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(97, 20);
            this.lblTotal.TabIndex = 20;
            this.lblTotal.Text = "TOTAL [kg]";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtRecipe
            // 
            this.txtRecipe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRecipe.BackColor = System.Drawing.Color.Black;
            this.txtRecipe.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRecipe.ForeColor = System.Drawing.Color.White;
            this.txtRecipe.Location = new System.Drawing.Point(380, 46);
            this.txtRecipe.Name = "txtRecipe";
            this.txtRecipe.Size = new System.Drawing.Size(65, 18);
            this.txtRecipe.TabIndex = 19;
            this.txtRecipe.Text = "1";
            this.txtRecipe.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtOrdered1
            // 
            this.txtOrdered1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOrdered1.BackColor = System.Drawing.Color.Black;
            this.txtOrdered1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOrdered1.ForeColor = System.Drawing.Color.Yellow;
            this.txtOrdered1.Location = new System.Drawing.Point(8, 46);
            this.txtOrdered1.Name = "txtOrdered1";
            this.txtOrdered1.Size = new System.Drawing.Size(118, 18);
            this.txtOrdered1.TabIndex = 18;
            this.txtOrdered1.Text = "00,00";
            this.txtOrdered1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOrdered
            // 
            this.lblOrdered.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOrdered.BackColor = System.Drawing.Color.Black;
            this.lblOrdered.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrdered.ForeColor = System.Drawing.Color.Yellow;
            this.lblOrdered.Location = new System.Drawing.Point(8, 32);
            this.lblOrdered.Name = "lblOrdered";
            this.lblOrdered.Size = new System.Drawing.Size(118, 20);
            this.lblOrdered.TabIndex = 16;
            this.lblOrdered.Text = "ORDERED [kg]";
            this.lblOrdered.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtCount
            // 
            this.txtCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCount.BackColor = System.Drawing.Color.Black;
            this.txtCount.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCount.ForeColor = System.Drawing.Color.Turquoise;
            this.txtCount.Location = new System.Drawing.Point(300, 46);
            this.txtCount.Name = "txtCount";
            this.txtCount.Size = new System.Drawing.Size(65, 14);
            this.txtCount.TabIndex = 15;
            this.txtCount.Text = "0";
            this.txtCount.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblRecipe
            // 
            this.lblRecipe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRecipe.BackColor = System.Drawing.Color.Black;
            this.lblRecipe.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecipe.ForeColor = System.Drawing.Color.White;
            this.lblRecipe.Location = new System.Drawing.Point(380, 32);
            this.lblRecipe.Name = "lblRecipe";
            this.lblRecipe.Size = new System.Drawing.Size(65, 14);
            this.lblRecipe.TabIndex = 17;
            this.lblRecipe.Text = "RECIPE";
            this.lblRecipe.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtFlow
            // 
            this.txtFlow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFlow.BackColor = System.Drawing.Color.Black;
            this.txtFlow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFlow.ForeColor = System.Drawing.Color.DarkOrange;
            this.txtFlow.Location = new System.Drawing.Point(226, 46);
            this.txtFlow.Name = "txtFlow";
            this.txtFlow.Size = new System.Drawing.Size(79, 14);
            this.txtFlow.TabIndex = 14;
            this.txtFlow.Text = "00,00";
            this.txtFlow.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblCount
            // 
            this.lblCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCount.BackColor = System.Drawing.Color.Black;
            this.lblCount.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCount.ForeColor = System.Drawing.Color.Turquoise;
            this.lblCount.Location = new System.Drawing.Point(300, 32);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(65, 14);
            this.lblCount.TabIndex = 13;
            this.lblCount.Text = "COUNT";
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblFlow
            // 
            this.lblFlow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFlow.BackColor = System.Drawing.Color.Black;
            this.lblFlow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFlow.ForeColor = System.Drawing.Color.DarkOrange;
            this.lblFlow.Location = new System.Drawing.Point(226, 32);
            this.lblFlow.Name = "lblFlow";
            this.lblFlow.Size = new System.Drawing.Size(79, 14);
            this.lblFlow.TabIndex = 12;
            this.lblFlow.Text = "FLOW [t/h]";
            this.lblFlow.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblBatchProgress
            // 
            this.lblBatchProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBatchProgress.BackColor = System.Drawing.Color.Black;
            this.lblBatchProgress.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBatchProgress.ForeColor = System.Drawing.Color.Lime;
            this.lblBatchProgress.Location = new System.Drawing.Point(184, 7);
            this.lblBatchProgress.Name = "lblBatchProgress";
            this.lblBatchProgress.Size = new System.Drawing.Size(113, 14);
            this.lblBatchProgress.TabIndex = 5;
            this.lblBatchProgress.Text = "BATCH PROGRESS";
            this.lblBatchProgress.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pbBatchProgress
            // 
            this.pbBatchProgress.BackColor = System.Drawing.Color.Black;
            this.pbBatchProgress.ForeColor = System.Drawing.Color.Lime;
            this.pbBatchProgress.Location = new System.Drawing.Point(303, 4);
            this.pbBatchProgress.Name = "pbBatchProgress";
            this.pbBatchProgress.Size = new System.Drawing.Size(140, 20);
            this.pbBatchProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbBatchProgress.TabIndex = 11;
            this.pbBatchProgress.Value = 50;
            // 
            // BatchControllerForm
            // 
            this.AllowedStates = TelreTia.Common.UIControls.ContentStates.Docking;
            this.AllowRedocking = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 333);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "BatchControllerForm";
            this.TabText = "BatchController";
            this.Text = "BatchController";
            this.Load += new System.EventHandler(this.BatchControllerForm_Load);
            this.tpDetails.ResumeLayout(false);
            this.tpDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupAddress)).EndInit();
            this.tpLog.ResumeLayout(false);
            this.tpLog.PerformLayout();
            this.tpRead.ResumeLayout(false);
            this.tpRead.PerformLayout();
            this.tsMenu.ResumeLayout(false);
            this.tsMenu.PerformLayout();
            this.tabDetails.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tpDevices.ResumeLayout(false);
            this.tpDevices.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picScale7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picScale6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picScale5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picScale4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picScale3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picScale2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picScale1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picScale0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSilo7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSilo6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSilo5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSilo4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSilo3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSilo2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSilo1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSilo0)).EndInit();
            this.tpCommands.ResumeLayout(false);
            this.tpCommands.PerformLayout();
            this.sStatus.ResumeLayout(false);
            this.sStatus.PerformLayout();
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
