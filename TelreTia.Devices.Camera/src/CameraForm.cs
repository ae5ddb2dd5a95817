/*
 * Edits one camera device in a docked or floating window, and while the camera runs, shows up to
 * four thumbnails from it. The constructor binds the form to a Camera controller and subscribes to
 * its device events. Load fills the combos from enums, DirectShow video input devices and the
 * scale library, then copies the controller's settings into the controls. SaveCamera writes them
 * back and persists them. Start/Stop validates and saves the settings before starting, then runs a
 * System.Timers timer whose ticks fetch one thumbnail each on a pool thread and marshal it to the
 * UI thread through ShowCameras. Enabled state and texts are kept in step with IsStarted by
 * SetStartStop, DisableControls and RefreshUI.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using TelreTia.Devices.Common;
using TelreTia.Common.Editors;
using System.Drawing.Imaging;
namespace TelreTia.Devices
{
	public partial class CameraForm : TelreTia.Common.UIControls.Content, IDeviceEditor, IUICustomize
    {
        /// <summary>
        /// Both delegates let RefreshUI and ShowCameras re-invoke themselves on the UI thread when
        /// called from the timer's pool thread or from a device event.
        /// </summary>
        private delegate void RefreshUICallback();
        private delegate void ShowCamerasCallback();

		/// <summary>
		/// System.Timers.Timer raises Elapsed on a thread-pool thread, so every control access
		/// reached from its handler must go through Invoke or BeginInvoke.
		/// </summary>
		private System.Timers.Timer m_RefreshTimer = new System.Timers.Timer();

		private Camera m_CameraController;
        /// <summary>
        /// Set only by the test capture, and only for touchless cameras.
        /// </summary>
        private Bitmap m_Image = null;
        /// <summary>
        /// Above zero while a tick is fetching a thumbnail; the next tick returns at once instead
        /// of overlapping it.
        /// </summary>
        private int m_ThreadsCounter = 0;
        /// <summary>
        /// Last thumbnail fetched for each of the four camera slots; ShowCameras copies each
        /// non-null one into its picture box.
        /// </summary>
        private Image m_Image1 = null;
        private Image m_Image2 = null;
        private Image m_Image3 = null;
        private Image m_Image4 = null;

        /// <summary>
        /// Starts at 0 so the first tick moves to slot 1; each tick then advances one slot and
        /// wraps from 4 back to 1.
        /// </summary>
        int currentCamera = 0;

		#region Form constructor
		public CameraForm(Camera cameraController)
		{
			InitializeComponent();

			this.m_CameraController = cameraController;
			this.m_CameraController.DeviceEvent += new DeviceEventHandler(Camera_DeviceEvent);

			// Placeholder interval; CameraForm_Load and the Start path replace it with the
			// controller's RefreshInterval before the timer starts.
			m_RefreshTimer.Interval = 1000;
			m_RefreshTimer.Elapsed += new System.Timers.ElapsedEventHandler(m_RefreshTimer_Elapsed);
			FormClosed += new FormClosedEventHandler(CameraForm_FormClosed);

            // Captures are acquired in every application except Reports, and in Reports only when
            // the camera class is Other.
            if (!(EDLibrary.CurrentApplication == TelreTiaApplications.Reports) || m_CameraController.CameraClass == CameraClasses.Other)
			    m_CameraController.AquireCaptures();
		}

		/// <summary>
		/// Undoes the constructor's wiring: it unsubscribes both handlers, stops the timer, then
		/// disposes the captures and empties the list so no capture outlives the form.
		/// </summary>
		private void CameraForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// A new delegate works for removal because delegates compare equal when they have the
			// same target and method.
			m_CameraController.DeviceEvent -= new DeviceEventHandler(Camera_DeviceEvent);
			m_RefreshTimer.Elapsed -= new System.Timers.ElapsedEventHandler(m_RefreshTimer_Elapsed);
			m_RefreshTimer.Stop();
			foreach (Capture c in m_CameraController.Captures)
			{
				c.Dispose();
			}
			m_CameraController.Captures.Clear();
			// Returns focus to the main docking window; any failure there is ignored so closing
			// always completes.
			try
			{
                DevicesLibrary.MainDockManager.FindForm().BringToFront();
			}
			catch { }
		}

		/// <summary>
		/// Repeats the unsubscription from FormClosed for the case where the form is finalized
		/// without having been closed.
		/// </summary>
		~CameraForm()
		{
			m_CameraController.DeviceEvent -= new DeviceEventHandler(Camera_DeviceEvent);
			m_RefreshTimer.Elapsed -= new System.Timers.ElapsedEventHandler(m_RefreshTimer_Elapsed);
		}
        #endregion
        #region Utility functions
		/// <summary>
		/// Syncs the toolbar buttons, the test Capture button and the per-camera scale combos with
		/// IsStarted and the Use camera check boxes, then rewrites the status bar.
		/// </summary>
		private void RefreshUI()
		{
			// When called off the UI thread it re-invokes itself synchronously; exceptions (for
			// example while the handle is gone during closing) are swallowed and the call just
			// returns.
			if (lblCameraDisplay1.InvokeRequired)
			{
				try
				{
					RefreshUICallback callback = new RefreshUICallback(RefreshUI);
					Invoke(callback);
				}
				catch{}
				return;
			}
			tsbStartStop.Checked = m_CameraController.IsStarted;
            // Settings can only be saved while the camera is stopped; capturing a test picture
            // needs it running.
            tsbSave.Enabled = !m_CameraController.IsStarted;
            btnCapture.Enabled = m_CameraController.IsStarted;
            // While running, DisableControls has already disabled every scale combo, so
            // per-checkbox enabling applies only when stopped.
            if (!m_CameraController.IsStarted)
            {
                cmbScale1.Enabled = chkUseCamera1.Checked;
                cmbScale2.Enabled = chkUseCamera2.Checked;
                cmbScale3.Enabled = chkUseCamera3.Checked;
                cmbScale4.Enabled = chkUseCamera4.Checked;
            }
            // Clearing the selection of an unused slot makes SelectedValue null, so SaveCamera
            // stores a null target and the timer then skips that slot.
            if (!chkUseCamera1.Checked) cmbScale1.SelectedIndex = -1;
            if (!chkUseCamera2.Checked) cmbScale2.SelectedIndex = -1;
            if (!chkUseCamera3.Checked) cmbScale3.SelectedIndex = -1;
            if (!chkUseCamera4.Checked) cmbScale4.SelectedIndex = -1;

            UpdateStatusBar();
		}

		/// <summary>
		/// Resizes the floating window and shows or hides the details tabs according to the Details
		/// toggle; does nothing while the content is docked (no ContentWindow).
		/// </summary>
		public void SetSize()
		{
			if (ContentWindow != null)
			{
				ContentWindow.FloatWindow.EnableFixedSize = true;
				// The conditional binds looser than +, so the Vista extra goes to the collapsed
				// height only: 316 with details shown, otherwise 142, or 152 on Vista.
				ContentWindow.FloatWindow.FixedWindowSize =  
					new Size(465,
                                  tsbDetails.Checked ? 316 : 142 + (EDLibrary.IsVistaOS ? 10 : 0));
				
				
				tabDetails.Visible = tsbDetails.Checked;
			}
		}

		/// <summary>
		/// Called with IsStarted: a running camera locks every setting and shows the four
		/// thumbnails with their number labels, and a stopped one does the reverse.
		/// </summary>
		private void DisableControls(bool disabled)
		{
			txtCameraName.Enabled = !disabled;
			txtCameraDescription.Enabled = !disabled;
			cmbClasses.Enabled = !disabled;
			nupRefresh.Enabled = !disabled;
			chkUseCamera1.Enabled = !disabled;
			chkUseCamera2.Enabled = !disabled;
			chkUseCamera3.Enabled = !disabled;
			chkUseCamera4.Enabled = !disabled;
			cmbScale1.Enabled = !disabled;
			cmbScale2.Enabled = !disabled;
			cmbScale3.Enabled = !disabled;
			cmbScale4.Enabled = !disabled;
            txtIPAddress.Enabled = !disabled;
            txtUserName.Enabled = !disabled;
            txtPassword.Enabled = !disabled;
            cmbQualities.Enabled = !disabled;
            cmbSizes.Enabled = !disabled;
			chkAutoStart.Enabled = !disabled;
			chkShowDevice.Enabled = !disabled;

            txtSavePath.Enabled = !disabled;

            lblCamera1.Visible =
            lblCamera2.Visible =
            lblCamera3.Visible =
            lblCamera4.Visible =
            picCamera1.Visible =
            picCamera2.Visible =
            picCamera3.Visible =
            picCamera4.Visible = disabled;
			return;
		}

		/// <summary>
		/// Copies the controller's settings into the controls. It must run after LoadCombos and
		/// LoadScales, because it selects items those methods put into the combos.
		/// </summary>
		private void LoadCamera()
		{
            txtCameraName.Text = m_CameraController.Name;
            txtCameraDescription.Text = m_CameraController.Description;
            chkAutoStart.Checked = m_CameraController.AutoStart;
            chkShowDevice.Checked = m_CameraController.ShowDevice;
            txtIPAddress.Text = m_CameraController.IPAddress;
            txtUserName.Text = m_CameraController.UserName;
            txtPassword.Text = m_CameraController.Password;
            // A new camera has no size or quality yet (0 is no listed value): it keeps the first
            // ones LoadCombos selected.
            if (Enum.IsDefined(typeof(ImageSizes), m_CameraController.ImageSize)) cmbSizes.SelectedValue = (int)m_CameraController.ImageSize;
            if (Enum.IsDefined(typeof(Qualities), m_CameraController.ImageQuality)) cmbQualities.SelectedValue = (int)m_CameraController.ImageQuality;
            // A touchless camera is a DirectShow device, not a CameraClasses value, so its device
            // name is put into the combo text; GetCameraClass gives an empty string if the device
            // is absent.
            if (!m_CameraController.Touchless)
                cmbClasses.SelectedValue = (int)m_CameraController.CameraClass;
            else
                cmbClasses.Text = GetCameraClass();
       		nupRefresh.Value = m_CameraController.RefreshInterval;
            txtSavePath.Text = m_CameraController.PicturesPath;

            // Scales are matched by Guid because each combo holds its own list; a match ticks the
            // slot's check box and selects that scale, and without one the slot stays cleared.
            foreach (object o in cmbScale1.Items)
            {
                if (m_CameraController.Target1 != null && ((o as Scale).Guid == m_CameraController.Target1.Guid))
                {
                    chkUseCamera1.Checked = true;
                    cmbScale1.SelectedItem = o;
                }
            }
            foreach (object o in cmbScale2.Items)
            {
                if (m_CameraController.Target2 != null && ((o as Scale).Guid == m_CameraController.Target2.Guid))
                {
                    chkUseCamera2.Checked = true;
                    cmbScale2.SelectedItem = o;
                }
            }
            foreach (object o in cmbScale3.Items)
            {
                if (m_CameraController.Target3 != null && ((o as Scale).Guid == m_CameraController.Target3.Guid))
                {
                    chkUseCamera3.Checked = true;
                    cmbScale3.SelectedItem = o;
                }
            }
            foreach (object o in cmbScale4.Items)
            {
                if (m_CameraController.Target4 != null && ((o as Scale).Guid == m_CameraController.Target4.Guid))
                {
                    chkUseCamera4.Checked = true;
                    cmbScale4.SelectedItem = o;
                }
            }
				
		return;
		}

		/// <summary>
		/// Writes the controls back into the controller and persists it with Save. Both size and
		/// quality combos must hold a selection, since their SelectedValue is unboxed straight into
		/// an enum.
		/// </summary>
		private void SaveCamera()
		{
            //Updating the camera
            m_CameraController.Touchless = CheckTouchless();
            m_CameraController.Name = txtCameraName.Text;
            Text = TabText = "Camera: " + m_CameraController.Name;
            m_CameraController.Description = txtCameraDescription.Text;
            m_CameraController.AutoStart = chkAutoStart.Checked;
            m_CameraController.ShowDevice = chkShowDevice.Checked;
            m_CameraController.IPAddress = txtIPAddress.Text;
            m_CameraController.UserName = txtUserName.Text;
            m_CameraController.Password = txtPassword.Text;
            m_CameraController.ImageSize = (ImageSizes)cmbSizes.SelectedValue;
            m_CameraController.ImageQuality = (Qualities)cmbQualities.SelectedValue;
            // Touchless cameras are stored with class Other; their device identity is kept in
            // CameraName, which holds the combo's text.
            if (!m_CameraController.Touchless)
                m_CameraController.CameraClass = (CameraClasses)cmbClasses.SelectedValue;
            else
                m_CameraController.CameraClass = CameraClasses.Other;
			m_CameraController.RefreshInterval = Convert.ToInt32(nupRefresh.Value);
            m_CameraController.PicturesPath = txtSavePath.Text;
            m_CameraController.Target1 = cmbScale1.SelectedValue as Scale;
            m_CameraController.Target2 = cmbScale2.SelectedValue as Scale;
            m_CameraController.Target3 = cmbScale3.SelectedValue as Scale;
            m_CameraController.Target4 = cmbScale4.SelectedValue as Scale;
            m_CameraController.CameraName = cmbClasses.Text;
            m_CameraController.Save();
		return;
		}

		/// <summary>
		/// Returns false and switches to the tab holding the first invalid required field; an
		/// invalid save path does not fail but is reset to the default pictures path on both
		/// controller and text box.
		/// </summary>
		private bool ValidateCamera()
		{
			if (!this.txtCameraName.HasValidInput)
			{
                tabDetails.SelectedTab = tpGeneral;
				return false;
			}
			// Non-short-circuit | reads HasValidInput on all three boxes, even when the first one
			// already fails.
			if (!this.txtIPAddress.HasValidInput | !this.txtUserName.HasValidInput | !this.txtPassword.HasValidInput)
			{
                tabDetails.SelectedTab = tpDetails;
				return false;
			}
            if (!txtSavePath.HasValidInput)
                txtSavePath.Text = m_CameraController.PicturesPath = m_CameraController.DefaultPicturesPath;
			return true;
		}

        /// <summary>
        /// The communication type always reads Hardware; the device status is Idle while started
        /// and Disconnected otherwise.
        /// </summary>
        private void UpdateStatusBar()
        {
            sslCommunicationType.Text = Properties.Resources.CommunicationType + " " + Properties.Resources.Hardware;

            sslDeviceStatus.Text = Properties.Resources.DeviceStatus + " ";
            if (m_CameraController.IsStarted)
            { sslDeviceStatus.Text += Properties.Resources.Idle; }
            else
            { sslDeviceStatus.Text += Properties.Resources.Disconnected; }
        }

        /// <summary>
        /// The selected class counts as touchless when its text equals the name of one of the first
        /// four DirectShow video input devices, the same four that LoadCombos offers.
        /// </summary>
        private bool CheckTouchless()
        {
            DirectShowLib.DsDevice[] devices = DirectShowLib.DsDevice.GetDevicesOfCat(DirectShowLib.FilterCategory.VideoInputDevice);
            for (int i = 0; i < devices.Length && i < 4; i++)
            {
                if (devices[i].Name == cmbClasses.Text)
                { return true; }
            }
            return false;
        }

        /// <summary>
        /// Finds the stored CameraName among the first four video input devices and returns it, or
        /// an empty string when no device of that name is present.
        /// </summary>
        private string GetCameraClass()
        {
            DirectShowLib.DsDevice[] devices = DirectShowLib.DsDevice.GetDevicesOfCat(DirectShowLib.FilterCategory.VideoInputDevice);
            for (int i = 0; i < devices.Length && i < 4; i++)
            {
                if (devices[i].Name == m_CameraController.CameraName)
                { return devices[i].Name; }
            }
            return "";
        }
        #endregion
        #region Event handling
        /// <summary>
        /// Any event from the controller re-syncs the start/stop state of the whole form.
        /// </summary>
        private void Camera_DeviceEvent(Device sender, DeviceEventArgs e)
		{
			SetStartStop();
        }
        private void tsbClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void tsbDetails_Click(object sender, EventArgs e)
        {
            SetSize();
        }

		/// <summary>
		/// The order matters: combos and scales are filled before LoadCamera selects values in
		/// them, and SetSize runs after tsbDetails is set so a new camera (empty Guid) opens with
		/// its details shown.
		/// </summary>
		private void CameraForm_Load(object sender, EventArgs e)
		{
			Text = TabText =
				((m_CameraController.Guid == System.Guid.Empty) ? Properties.Resources.NewCamera : "Camera: " +  m_CameraController.Name);

			tsbDetails.Checked = m_CameraController.Guid == default(System.Guid);
			SetStartStop();
			LoadCombos();
			LoadScales();
			LoadCamera();
            SetSize();
			RefreshUI();
			// This sets the title again from the resource text and the controller's name,
			// replacing the one set at the top of Load.
			UpdateLanguage();
			// The timer runs from Load on; each tick returns at once while the camera is stopped.
			m_RefreshTimer.Interval = m_CameraController.RefreshInterval;
			m_RefreshTimer.Start();
            // Index 0 is Jpeg, which btnCapture_Click maps to the JPEG encoder.
            cboFormat.SelectedIndex = 0;
		}

        /// <summary>
        /// CheckOnClick has already toggled Checked before this runs, so a failed validation
        /// toggles it back.
        /// </summary>
        private void tsbStartStop_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!ValidateCamera())
                {
                    tsbStartStop.Checked = !tsbStartStop.Checked;
                    return;
                }
                // Settings are saved only when starting, because a running camera has all its
                // settings controls disabled.
                if (!m_CameraController.IsStarted)
                    SaveCamera();
                // Stopping asks for confirmation, defaulting to No, except under a debugger;
                // answering No leaves the camera running.
                if (m_CameraController.IsStarted && !System.Diagnostics.Debugger.IsAttached)
                {
                    if (MessageBox.Show(Properties.Resources.DoYouWantToStopDevice, Properties.Resources.Warning,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        return;
                }
                if (m_CameraController.IsStarted)
                {
                    m_CameraController.Stop();
                    m_RefreshTimer.Stop();
                }
                else
                {
                    // The interval is set before Start so the thumbnail rate follows the refresh
                    // value just saved.
                    m_RefreshTimer.Interval = m_CameraController.RefreshInterval;
                    m_CameraController.Start();
                    m_RefreshTimer.Start();
                }
                SetStartStop();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.Camera, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Refreshes every element that depends on IsStarted: button text and image, Reset, the
        /// Disconnected banner (blank while running), the locked settings and, through RefreshUI,
        /// the rest.
        /// </summary>
        private void SetStartStop()
        {
            tsbStartStop.Text = m_CameraController.IsStarted ? Properties.Resources.Stop1 : Properties.Resources.Start1;
            tsbStartStop.Image = m_CameraController.IsStarted ? Properties.Resources.Stop : Properties.Resources.Start;
            tsbReset.Enabled = m_CameraController.IsStarted;
            lblCameraDisplay1.Text = m_CameraController.IsStarted ? "" : Properties.Resources.Disconnected.ToUpper();
            DisableControls(m_CameraController.IsStarted);
            RefreshUI();
        }
        
        private void tsbSave_Click(object sender, System.EventArgs e)
		{
			if (ValidateCamera()) SaveCamera();
		}

		/// <summary>
		/// Each combo gets its own shallow copy of the scale list; combos bound to one list
		/// instance would share a single position through the BindingContext, so selecting in one
		/// would select in all.
		/// </summary>
		private void LoadScales()
		{
			ArrayList scales = new ArrayList();
			foreach (Scale scale in CameraLibrary.Scales.Values)
			{
				scales.Add(scale);
			}

			this.cmbScale1.DisplayMember = "Name";
			this.cmbScale1.DataSource = scales;

            // Binding selects the first item, so each slot is cleared until LoadCamera matches a
            // stored target.
            cmbScale1.SelectedIndex = -1;

			this.cmbScale2.DisplayMember = "Name";
			this.cmbScale2.DataSource = scales.Clone();

            cmbScale2.SelectedIndex = -1;

            this.cmbScale3.DisplayMember = "Name";
			this.cmbScale3.DataSource = scales.Clone();

            cmbScale3.SelectedIndex = -1;

            this.cmbScale4.DisplayMember = "Name";
			this.cmbScale4.DataSource = scales.Clone();

            cmbScale4.SelectedIndex = -1;

			return;
		}

		/// <summary>
		/// Fills quality, size and class combos and selects the first entry of each, which
		/// LoadCamera then overrides for an existing camera.
		/// </summary>
		private void LoadCombos()
		{
			DevicesLibrary.LoadComboFromEnum(ref cmbQualities, typeof(Qualities));
            DevicesLibrary.LoadComboFromEnum(ref cmbSizes, typeof(ImageSizes));
            // In the Clouds application the class list mixes CameraClasses entries (value and
            // name) with the plain names of up to four DirectShow video input devices, so
            // touchless cameras can be chosen.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.Clouds)
            {
                ArrayList Items = new ArrayList();
                foreach (string name in Enum.GetNames(typeof(CameraClasses)))
                {
                    Items.Add(new TelreTia.Common.UIControls.ACComboBoxItem(
                        (int)Enum.Parse(typeof(CameraClasses), name.ToString()), name.ToString()));
                }
                DirectShowLib.DsDevice[] devices = DirectShowLib.DsDevice.GetDevicesOfCat(DirectShowLib.FilterCategory.VideoInputDevice);
                for (int i = 0; i < devices.Length && i < 4; i++)
                    Items.Add(devices[i].Name);
                cmbClasses.DataSource = Items;
            }
            else
            DevicesLibrary.LoadComboFromEnum(ref cmbClasses, typeof(CameraClasses));
			// The chained assignment runs right to left, selecting index 0 in classes, then sizes,
			// then qualities.
			cmbQualities.SelectedIndex = cmbSizes.SelectedIndex = cmbClasses.SelectedIndex = 0;
			return;
		}
        #endregion

        #region IDeviceEditor Members
        public Device Device
        {
            get
            {
                return m_CameraController;
            }
        }
        #endregion

        #region IUICustomize Members
        public event MessageEventHandler ShowMessage;

		/// <summary>
		/// Puts localized resource texts on the title, tabs, buttons and labels; label5, the
		/// Compression label of the Test tab, gets the Quality text.
		/// </summary>
		public void UpdateLanguage()
		{
            TabText = Text = Properties.Resources.Camera + ": " + m_CameraController.Name;

			tpGeneral.Text = Properties.Resources.General;
			tsbReset.Text = Properties.Resources.Reset1;
			tsbDetails.Text = Properties.Resources.Details;
			tsbSave.Text = Properties.Resources.Save1;
			tsbClose.Text = Properties.Resources.Close1;

			lblClass.Text = Properties.Resources.Class;
			lblName.Text = Properties.Resources.Name;
			lblDescription.Text = Properties.Resources.Description;

			tpScales.Text = Properties.Resources.Scales;

			lblIPAddress.Text = Properties.Resources.IPAddress;
			lblUserName.Text = Properties.Resources.UserName;
			lblPassword.Text = Properties.Resources.Password;
            lblQuality.Text = label5.Text = Properties.Resources.Quality;
            lblSize.Text = Properties.Resources.Size;

			chkUseCamera1.Text = Properties.Resources.UseCamera + " 1";
			chkUseCamera2.Text = Properties.Resources.UseCamera + " 2";
			chkUseCamera3.Text = Properties.Resources.UseCamera + " 3";
			chkUseCamera4.Text = Properties.Resources.UseCamera + " 4";

			chkAutoStart.Text = Properties.Resources.AutoStart;
			chkShowDevice.Text = Properties.Resources.ShowDevice;

			label1.Text = Properties.Resources.Refresh;

            UpdateStatusBar();

			return;
		}

		public void UpdateMU()
		{
			return;
		}

		public void UpdatePrices()
		{
			return;
		}

		public void UpdateSecurity()
		{
			return;
		}
		#endregion

        #region Image updating
        /// <summary>
        /// Runs on a pool thread. Each tick fetches at most one thumbnail, for the next slot in
        /// turn, so with a 1000 ms interval each camera refreshes every 4 s. A slot with no target
        /// still uses up its tick.
        /// </summary>
        void m_RefreshTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (m_ThreadsCounter > 0) return;
            try
            {
                if (!m_CameraController.IsStarted) return;
                m_ThreadsCounter++;
                currentCamera++;
                if (currentCamera > 4)
                    currentCamera = 1;
                if (currentCamera == 1 && m_CameraController.Target1 != null)
                {
                    m_Image1 = m_CameraController.GetThumbnail(1);
                }
                else if (currentCamera == 2 && m_CameraController.Target2 != null)
                {
                    m_Image2 = m_CameraController.GetThumbnail(2);
                }
                else if (currentCamera == 3 && m_CameraController.Target3 != null)
                {
                    m_Image3 = m_CameraController.GetThumbnail(3);
                }
                else if (currentCamera == 4 && m_CameraController.Target4 != null)
                {
                    m_Image4 = m_CameraController.GetThumbnail(4);
                }
                // The counter is released before marshalling, so the next tick can start while the
                // UI still paints.
                m_ThreadsCounter--;
                ShowCameras();
            }
            catch (Exception)
            { if(m_ThreadsCounter > 0) m_ThreadsCounter--; }
        }

        private void GetImagesFromCamera()
        {
        }

        /// <summary>
        /// Posts itself asynchronously to the UI thread so the timer thread does not wait for
        /// painting. Only non-null images are assigned, so a slot keeps its last picture until a
        /// new one arrives.
        /// </summary>
        private void ShowCameras()
        {
            if (this.InvokeRequired)
            {
                try
                {
                    ShowCamerasCallback d = new ShowCamerasCallback(ShowCameras);
                    this.BeginInvoke(d);
                }
                catch { }
                return;
            }
            if (m_Image1 != null)
                picCamera1.Image = m_Image1;
            if (m_Image2 != null)
                picCamera2.Image = m_Image2;
            if (m_Image3 != null)
                picCamera3.Image = m_Image3;
            if (m_Image4 != null)
                picCamera4.Image = m_Image4;
        }
        #endregion

        /// <summary>
        /// Opens a CameraDetails window for slot 1 of this camera, placed from its own initial size
        /// centred in the primary screen's working area; if that size is 465×349, a 1920×1040 area
        /// gives (727, 345) after integer division. Any exception is ignored.
        /// </summary>
        private void picCamera1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                CameraDetails cameraDetails = null;

                cameraDetails = new CameraDetails();

                Point loc = new Point((Screen.PrimaryScreen.WorkingArea.Width - cameraDetails.Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - cameraDetails.Height) / 2);

                cameraDetails.BoundsEx = new Rectangle(loc, new System.Drawing.Size(465, 349));
                cameraDetails.Camera = m_CameraController;
                cameraDetails.Number = 1;
                // With no parent form it opens as a plain window; otherwise it joins the dock
                // panel of the FloatWindow hosting this content.
                if (ParentForm == null)
                    cameraDetails.Show();
                else
                    cameraDetails.Show((ParentForm as TelreTia.Common.UIControls.FloatWindow).DockPanel);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Same as the slot 1 handler, but opens camera slot 2.
        /// </summary>
        private void picCamera2_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                CameraDetails cameraDetails = null;

                cameraDetails = new CameraDetails();

                Point loc = new Point((Screen.PrimaryScreen.WorkingArea.Width - cameraDetails.Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - cameraDetails.Height) / 2);

                cameraDetails.BoundsEx = new Rectangle(loc, new System.Drawing.Size(465, 349));
                cameraDetails.Camera = m_CameraController;
                cameraDetails.Number = 2;
                if (ParentForm == null)
                    cameraDetails.Show();
                else
                    cameraDetails.Show((ParentForm as TelreTia.Common.UIControls.FloatWindow).DockPanel);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Same as the slot 1 handler, but opens camera slot 3.
        /// </summary>
        private void picCamera3_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                CameraDetails cameraDetails = null;

                cameraDetails = new CameraDetails();

                Point loc = new Point((Screen.PrimaryScreen.WorkingArea.Width - cameraDetails.Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - cameraDetails.Height) / 2);

                cameraDetails.BoundsEx = new Rectangle(loc, new System.Drawing.Size(465, 349));
                cameraDetails.Camera = m_CameraController;
                cameraDetails.Number = 3;
                if (ParentForm == null)
                    cameraDetails.Show();
                else
                    cameraDetails.Show((ParentForm as TelreTia.Common.UIControls.FloatWindow).DockPanel);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Same as the slot 1 handler, but opens camera slot 4.
        /// </summary>
        private void picCamera4_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                CameraDetails cameraDetails = null;

                cameraDetails = new CameraDetails();

                Point loc = new Point((Screen.PrimaryScreen.WorkingArea.Width - cameraDetails.Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - cameraDetails.Height) / 2);

                cameraDetails.BoundsEx = new Rectangle(loc, new System.Drawing.Size(465, 349));
                cameraDetails.Camera = m_CameraController;
                cameraDetails.Number = 4;
                if (ParentForm == null)
                    cameraDetails.Show();
                else
                    cameraDetails.Show((ParentForm as TelreTia.Common.UIControls.FloatWindow).DockPanel);
            }
            catch (Exception) { }
        }

        #region Utility methods

        /// <summary>
        /// Waits 50 ms on the UI thread and then re-syncs the UI with the camera's state.
        /// </summary>
        private void tsbReset_Click(object sender, EventArgs e)
        {
            Thread.Sleep(50);
            RefreshUI();
        }

        /// <summary>
        /// When leaving the class combo with no name typed yet, the class text becomes the camera
        /// name.
        /// </summary>
        private void cmbClasses_Leave(object sender, EventArgs e)
        {
            if (txtCameraName.Text.Length == 0)
                txtCameraName.Text = cmbClasses.Text;
        }

        private void tsMenu_MouseEnter(object sender, EventArgs e)
        {
            if (ContentWindow != null)
                ContentWindow.FloatWindow.Activate();
        }

        /// <summary>
        /// Shared by all four Use camera check boxes: RefreshUI enables or clears the matching
        /// scale combo.
        /// </summary>
        private void UseCameraChanged(object sender, EventArgs e)
        {
            RefreshUI();
        }
        #endregion

        /// <summary>
        /// Wired to the toolbar's MouseEnter: activates the floating window hosting this content
        /// when the pointer enters it, and does nothing while docked.
        /// </summary>
        private void ControlMouseEnter(object sender, EventArgs e)
        {
            if (ContentWindow != null)
                ContentWindow.FloatWindow.Activate();
        }

        /// <summary>
        /// Test capture: fetches a full picture from the camera number chosen on the Test tab and
        /// saves it with the chosen encoder and compression value (0–100 in steps of 10); errors
        /// are shown in a message box.
        /// </summary>
        private void btnCapture_Click(object sender, EventArgs e)
        {
            try
            {
                Bitmap image = m_CameraController.GetPicture(Convert.ToInt32(nupCameraNoTest.Value));
                if (m_CameraController.Touchless)
                    m_Image = image; 
                long quality = Convert.ToInt32(nupCompressionTest.Value);
                EncoderParameter qualityParam =
                        new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
                ImageCodecInfo jpegCodec;
                if (cboFormat.SelectedIndex == 0)
                    jpegCodec = m_CameraController.GetEncoderInfo("image/jpeg");
                else
                    jpegCodec = m_CameraController.GetEncoderInfo("image/bmp");

                EncoderParameters encoderParams = new EncoderParameters(1);
                encoderParams.Param[0] = qualityParam;
                // Gives names like "Test <14-digit timestamp>  Cam 1  Comp 100.jpg", with two
                // spaces after the timestamp because its format string ends in a space.
                string fileName = "Test " + System.DateTime.Now.ToString("yyyyMMddHHmmss ")
                    + " Cam " + nupCameraNoTest.Value + "  Comp " + nupCompressionTest.Value
                    + (cboFormat.SelectedIndex == 0 ? ".jpg" : ".bmp");
                // The folder text is joined straight to the file name, so it must end with a path
                // separator, as the default C:\ does.
                image.Save(txtPathTest.Text + fileName, jpegCodec, encoderParams);
                lblDone.Visible = true;
                this.Refresh();
                // Shows "Done..." for half a second; the UI thread is blocked, so Refresh is
                // needed for the label to paint at all.
                Thread.Sleep(500);
                lblDone.Visible = false;
                this.Refresh();
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Enter opens a folder picker starting at the current path and keeps the choice only on
        /// OK.
        /// </summary>
        private void txtSavePath_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                FolderBrowserDialog f = new FolderBrowserDialog();
                f.Description = "Select pictures path " + "\r\n" + "(Pictures will be saved to selected path)";
                f.SelectedPath = txtSavePath.Text;
                if (f.ShowDialog(this) == DialogResult.OK)
                    txtSavePath.Text = f.SelectedPath;
            }

        }

        /// <summary>
        /// Only in the Clouds application. A touchless device disables the details tab and fills
        /// its required fields with placeholder values so ValidateCamera passes. The refresh is set
        /// to 100, the control's minimum.
        /// </summary>
        private void cmbClasses_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (EDLibrary.CurrentApplication == TelreTiaApplications.Clouds)
            {
                if (CheckTouchless())
                {
                    tpDetails.Enabled = false;
                    txtIPAddress.Text = "00.00.00.00";
                    txtUserName.Text = "NA";
                    txtPassword.Text = "NA";
                    cmbSizes.SelectedIndex = 1;
                    cmbQualities.SelectedIndex = 1;
                    nupRefresh.Value = 100;
                }
                else
                {
                    tpDetails.Enabled = true;
                    if (m_CameraController != null && m_CameraController.IPAddress != "00.00.00.00")
                    {
                        txtIPAddress.Text = m_CameraController.IPAddress;
                        txtUserName.Text = m_CameraController.UserName;
                        txtPassword.Text = m_CameraController.Password;
                        cmbSizes.SelectedValue = (int)m_CameraController.ImageSize;
                        cmbQualities.SelectedValue = (int)m_CameraController.ImageQuality;
                    }
                    else
                    {
                        txtIPAddress.Text = "";
                        txtUserName.Text = "";
                        txtPassword.Text = "";
                        cmbSizes.SelectedValue = -1;
                        cmbQualities.SelectedValue = -1;
                    }
                }
            }
        }
    }
}
