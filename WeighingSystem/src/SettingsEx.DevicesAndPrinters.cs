/*
 * Backs the settings screen's device and printer controls. Printer, folder and template buttons
 * open the standard dialogs and write the chosen value into a text box, and the prepaid button
 * registers a license code. Device toolbars create, edit and delete scales, cameras, terminals,
 * RFID readers and payment terminals. A new device has DeviceEvent wired to Devices_DeviceEvent
 * and joins CTLLibrary.Devices only when it raises DeviceAdded. Every row update goes through
 * DeviceToList, which moves to the UI thread and dispatches by device type; rows are found by Guid
 * through GetCurrentItem. On closing, ApplyOptions runs and the user is asked to save if any of
 * the four settings objects is dirty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DDL;
using TelreTia.Common.Editors;
using TelreTia.Common.Settings;
using TelreTia.Common.UIControls;
using TelreTia.Devices.Common;
using TelreTia.Devices.Controller;
using Visual_DIO;
using TelreTia.Common.Scanners;
namespace Weighing_System
{
	public partial class SettingsEx : TelreTia.Common.UIControls.Content, TelreTia.Common.Editors.IUICustomize
	{
		#region Public Fields and Properties
		#endregion
		
		#region Private Methods
        /// <summary>
        /// Cancelling the dialog clears txtPrinter, so dismissing it removes the printer name
        /// rather than keeping it; the folder pickers below instead leave their text unchanged on
        /// Cancel.
        /// </summary>
        private void btnSelectPrinter_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.PrintDialog dlg = new System.Windows.Forms.PrintDialog();

            // turn off some options that don't make sense
            // in a printer selection.
            dlg.AllowSomePages    = false; 
            dlg.AllowSelection    = false;
            // Requests the extended (Windows XP-style) print dialog, which is used only to pick a
            // printer name here.
            dlg.UseEXDialog = true;

            // call ShowDialog to show the dialog box
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                this.txtPrinter.Text = dlg.PrinterSettings.PrinterName;
            else
                this.txtPrinter.Clear();
        }
        /// <summary>
        /// Same flow as btnSelectPrinter_Click but writes to txtSecondPrinter; Cancel empties that
        /// box.
        /// </summary>
        private void btnSelectPrinter2_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.PrintDialog dlg = new System.Windows.Forms.PrintDialog();

            // turn off some options that don't make sense
            // in a printer selection.
            dlg.AllowSomePages    = false; 
            dlg.AllowSelection    = false;
            dlg.UseEXDialog       = true;

            // call ShowDialog to show the dialog box
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                this.txtSecondPrinter.Text = dlg.PrinterSettings.PrinterName;
            else
                this.txtSecondPrinter.Clear();
        }
        /// <summary>
        /// Browsing starts at the application base directory; on Cancel txtExportFolder keeps its
        /// previous value.
        /// </summary>
        private void btnSelectExportFolder_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
            dlg.SelectedPath = AppDomain.CurrentDomain.BaseDirectory;

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                this.txtExportFolder.Text = dlg.SelectedPath;
        }
        /// <summary>
        /// Same as the export folder picker but fills txtLawExportFolder.
        /// </summary>
        private void btnSelectLawExportFolder_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
            dlg.SelectedPath = AppDomain.CurrentDomain.BaseDirectory;

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                this.txtLawExportFolder.Text = dlg.SelectedPath;
        }
        /// <summary>
        /// Same printer flow, for txtUserPrinter; Cancel clears it.
        /// </summary>
        private void btnSelectUserPrinter_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.PrintDialog dlg = new System.Windows.Forms.PrintDialog();

            // turn off some options that don't make sense
            // in a printer selection.
            dlg.AllowSomePages    = false; 
            dlg.AllowSelection    = false;
            dlg.UseEXDialog = true;

            // call ShowDialog to show the dialog box
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                this.txtUserPrinter.Text = dlg.PrinterSettings.PrinterName;
            else
                this.txtUserPrinter.Clear();
        }
        /// <summary>
        /// Same printer flow, for txtPCPrinter; Cancel clears it.
        /// </summary>
        private void btnSelectPCPrinter_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.PrintDialog dlg = new System.Windows.Forms.PrintDialog();

            // turn off some options that don't make sense
            // in a printer selection.
            dlg.AllowSomePages    = false; 
            dlg.AllowSelection    = false;
            dlg.UseEXDialog = true;

            // call ShowDialog to show the dialog box
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                this.txtPCPrinter.Text = dlg.PrinterSettings.PrinterName;
            else
                this.txtPCPrinter.Clear();
        }
        private void btnMediaTemplate_Click(object sender, System.EventArgs e)
        {
			System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
			// One filter entry covers both extensions; FilterIndex is 1-based, so 1 selects that
			// entry.
			dlg.Filter = "Template files (*.txt;*.mrt)|*.txt;*.mrt";
			dlg.FilterIndex = 1;
			// The subfolder name is appended directly, so the resulting path depends on
			// BaseDirectory ending with a separator.
			dlg.InitialDirectory = System.AppDomain.CurrentDomain.BaseDirectory + "Recipts";
			if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				this.txtMediaTemplate.Text = dlg.FileName;
		}
        private void btnMediaFolder_Click(object sender, System.EventArgs e)
        {
			System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
			// Starts in the Camera\Media subfolder of the base directory; Cancel leaves
			// txtMediaFolder unchanged.
			dlg.SelectedPath = System.AppDomain.CurrentDomain.BaseDirectory + @"Camera\Media";
			if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				this.txtMediaFolder.Text = dlg.SelectedPath;
		}
		/// <summary>
		/// Shared change handler for settings controls; every edit is forwarded to SettingsChanged.
		/// </summary>
		private void ValueChanged(object sender, System.EventArgs e)
		{
			SettingsChanged();
		}
		private void SettingsEx_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// ApplyOptions runs before the dirty check, so the check sees whatever it writes into
			// the settings objects.
			ApplyOptions();
			// The non-short-circuit | evaluates all four IsDirty flags, with the same result as
			// ||. The close is never cancelled here; answering No simply closes without saving.
			if (m_AppSettings.IsDirty | m_DepSettings.IsDirty | m_MachSettings.IsDirty | m_UsrSettings.IsDirty)
				if (System.Windows.Forms.MessageBox.Show("Do you want to save changes you have done?", "Changes detected", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
				{
					SaveSettings();
					// After a save, focus is returned to the form that hosts the main dock
					// manager.
					EDLibrary.MainDockManager.FindForm().Focus();
				}
		}
		private void btnPrepaidRegister_Click(object sender, System.EventArgs e)
		{
			try
			{
				btnPrepaidRegister.Enabled = false;
				Cursor = Cursors.WaitCursor;
				// Dashes are stripped before registering, so a code typed as "ABCD-EFGH" is sent
				// as "ABCDEFGH". The returned count is shown in the messages below.
				int iAdd = TelreTia.Common.AppManagement.ManagerLibrary.LicenseManagerEx.PrepaidRegister(txtPrepaidCode.Text.Replace("-", string.Empty));

                // Registration info is reloaded before the license flags are read, so the message
                // wording follows the license as it is after registration.
                LoadRegistrationInfo();

                // Yearly and dealer licenses report iAdd as days with its sign dropped (for
                // example, -30 is shown as 30 days). Other licenses report the raw value as
                // weighings.
                if (TelreTia.Common.AppManagement.ManagerLibrary.LicenseManagerEx.IsYearly || TelreTia.Common.AppManagement.ManagerLibrary.LicenseManagerEx.IsDealerKey)
                    MessageBox.Show("Registration succesfully done, " + Math.Abs(iAdd) + " days have been added.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("Registration succesfully done, " + iAdd + " weighings have been added.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);

			}
			catch (Exception ex)
			{
				// Any failure during registration is shown as a warning; the finally block then
				// re-enables the button and restores the cursor.
				MessageBox.Show(ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				btnPrepaidRegister.Enabled = true;
				Cursor = Cursors.Default;
			}
		}
		private void txtPrepaidCode_TextChanged(object sender, System.EventArgs e)
		{
			// The register button is enabled only while the code box holds at least one character.
			btnPrepaidRegister.Enabled = (txtPrepaidCode.Text.Length > 0);
		}
        private void tsbAddScaleWizard_Click(object sender, System.EventArgs e)
        {
            // Runs the Visual_DIO wizard modally. Any result other than Cancel reloads the whole
            // device collection.
            Visual_DIO.MainForm dlg = new Visual_DIO.MainForm();

            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                // All devices are cleared, reloaded and then started, in that order, before the
                // list views are refreshed.
                CTLLibrary.Devices.RemoveAll();
                CTLLibrary.Devices.Load();
                CTLLibrary.Devices.Start();
                
                LoadDevices();
            }
        }
		private void tsbAddScale_Click(object sender, System.EventArgs e)
		{
			TelreTia.Devices.Scale scale = new TelreTia.Devices.Scale();
			// The new device is only added to CTLLibrary.Devices when it raises DeviceAdded
			// (see Devices_DeviceEvent), so closing the form without OK leaves nothing behind.
			scale.DeviceEvent +=new TelreTia.Devices.Common.DeviceEventHandler(Devices_DeviceEvent);
			// The centre point is computed from the form's size at construction, not from the
			// 465x362 size assigned next.
			TelreTia.Devices.ScaleForm dlg = new TelreTia.Devices.ScaleForm(scale);
			System.Drawing.Point pt = new System.Drawing.Point((Screen.PrimaryScreen.WorkingArea.Width-dlg.Width)/2, (Screen.PrimaryScreen.WorkingArea.Height-dlg.Height)/2);
			dlg.BoundsEx = new System.Drawing.Rectangle(pt, new Size(465, 362));
			// Shown modeless and owned by the main dock manager, so this handler returns at once;
			// the device is committed later, when it raises DeviceAdded.
			dlg.Show(TelreTia.Common.Editors.EDLibrary.MainDockManager);
			dlg.SetSize();
		}
		private void tsbModifyScale_Click(object sender, System.EventArgs e)
		{
			// With no selection this does nothing. The double-click handler also calls it, passing
			// null arguments, which it ignores.
			if (lvwScales.SelectedItems.Count == 0)
				return;

			Device device = lvwScales.SelectedItems[0].Tag as Device;
			TelreTia.Devices.ScaleForm dlg = new TelreTia.Devices.ScaleForm(device as TelreTia.Devices.Scale);
			// The edit form is first placed off-screen at (-1000,-1000) with height 142, and
			// SetSize is called after Show.
			dlg.BoundsEx = new System.Drawing.Rectangle(new System.Drawing.Point(-1000,-1000), new Size(465, 142));
			dlg.Show(this);
			dlg.SetSize();
		}
		private void tsbDeleteScale_Click(object sender, System.EventArgs e)
		{
			if (lvwScales.SelectedItems.Count == 0)
				return;

			Device device = lvwScales.SelectedItems[0].Tag as Device;
			// Only a Yes answer deletes the device's file and removes it from the collection and
			// the list.
			if (System.Windows.Forms.MessageBox.Show("Properties.Resources.AreYouSureYouWantToDelete " + device.Name + "?", "Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question)== System.Windows.Forms.DialogResult.Yes)
			{
				//Remove it from the Devices list
				FileInfo fi = new FileInfo(DevicesLibrary.GetDevicePath(device.DeviceType) + device.FileName);
				// The file path is the device type's folder plus the device's file name.
				// FileInfo.Delete does not throw when the file is missing, but if it does throw,
				// the collection and the list stay unchanged.
				fi.Delete();
				CTLLibrary.Devices.Remove(device);

				// Removes the row that was selected when the handler started.
				lvwScales.Items.Remove(lvwScales.SelectedItems[0]);
			}
		}
		public void LoadDevices()
		{
			CTLLibrary.Devices.DeviceGenericEvent -= new EventHandler(Devices_DeviceGenericEvent);		// to make sure it is registerred once to the devices
			CTLLibrary.Devices.DeviceGenericEvent += new EventHandler(Devices_DeviceGenericEvent);
			// Each device in the collection goes through DeviceToList. Cameras, RFID readers and
			// moisture readers reuse their existing rows through a Guid match, so repeated calls
			// do not duplicate those rows.
			foreach(Device device in CTLLibrary.Devices)
			{
				DeviceToList(device);
			}
		}
		private void Devices_DeviceEvent(object sender, EventArgs e)
		{
			// Only DeviceAdded commits a new device to the collection. The handler is then detached,
			// so later events from that device reach this screen through DeviceGenericEvent
			// instead.
			if (e is TelreTia.Devices.Common.DeviceEventArgs && ((TelreTia.Devices.Common.DeviceEventArgs)e).Event == TelreTia.Devices.Common.DeviceEvents.DeviceAdded)
			{
				CTLLibrary.Devices.Add(sender as Device);
				(sender as Device).DeviceEvent -= new DeviceEventHandler(Devices_DeviceEvent);
			}

			// The row is refreshed on every device event, DeviceAdded or not.
			DeviceToList(sender as Device);
		}
		/// <summary>
		/// Raised through the collection for devices already in it; the device's row is redrawn.
		/// </summary>
		private void Devices_DeviceGenericEvent(object sender, EventArgs e)
		{
			DeviceToList(sender as Device);
		}
		public void DeviceToList(Device device)
		{
			// Device events can arrive off the UI thread. In that case the call is queued back
			// onto this control with BeginInvoke and the method returns. Any exception raised
			// while queuing is swallowed, so that update is dropped.
			if (lvwScales.InvokeRequired)
			{
				try
				{
					Delegate dlg = new DeviceToListCallback(DeviceToList);
					BeginInvoke(dlg, new object[]{device});
				}
				catch{}
				return;
			}
			
			lvwScales.SuspendLayout();
			try
			{
				// Dispatch goes by runtime type, in this order. A device matching none of these
				// types is ignored, and exceptions from the row builders are swallowed.
				if (device is TelreTia.Devices.Scale)
					ScaleToList(device as TelreTia.Devices.Scale);
				else if (device is TelreTia.Devices.Camera)
					CameraToList(device as TelreTia.Devices.Camera);
				else if (device is TelreTia.Devices.Terminal)
					TerminalToList(device as TelreTia.Devices.Terminal);
				else if (device is TelreTia.Devices.RFID)
					RFIDToList(device as TelreTia.Devices.RFID);
				else if (device is TelreTia.Devices.CashMachine)
					CashMachineToList(device as TelreTia.Devices.CashMachine);
				else if (device is TelreTia.Devices.MoistureReader)
					MoistureReaderToList(device as TelreTia.Devices.MoistureReader);
			}
			catch{}
			// Placed after the catch, so layout resumes whether the update succeeded or failed.
			lvwScales.ResumeLayout();
		}
		/// <summary>
		/// Updates the camera's row in place when one with the same Guid exists; otherwise it
		/// appends a new row.
		/// </summary>
		private void CameraToList(TelreTia.Devices.Camera camera)
		{
            ListViewItem item = GetCurrentItem(lvwCameras, camera);
			if (item == null)
			{
				item = new ListViewItem();
				lvwCameras.Items.Add(item);
				// A new item has only its Text subitem, so two empty subitems are added to make
				// SubItems[1] addressable.
				item.SubItems.AddRange(new string[]{string.Empty, string.Empty});
			}

			item.Tag = camera;
			item.Text = camera.Name;
			item.SubItems[1].Text = "TCPIP (" + camera.IPAddress + ")";
			// Image 0 marks a stopped camera and image 1 a started one.
			if (!camera.IsStarted)
				item.ImageIndex = 0;
			else
				item.ImageIndex = 1;
		}
		private void RFIDToList(TelreTia.Devices.RFID rfid)
		{
            // Same find-or-create pattern as CameraToList, using lvwRFID.
            ListViewItem item = GetCurrentItem(lvwRFID, rfid);
			if (item == null)
			{
				item = new ListViewItem();
				lvwRFID.Items.Add(item);
				item.SubItems.AddRange(new string[]{string.Empty, string.Empty});
			}

			item.Tag = rfid;
			item.Text = rfid.Name;

            // The connection type is compared case-insensitively on its first letter: "serial"
            // upper-cases to "SERIAL" and shows the COM port. Any other value shows the TCP port
            // and IP. A null ConnType throws, and DeviceToList swallows that exception.
            if (rfid.ConnType.ToUpper().StartsWith("S"))
            {
                item.SubItems[1].Text = "COM Port: " + rfid.CommPort;
            }
            else
            {
                item.SubItems[1].Text = "TCP Port: " + rfid.TCPPort + " IP Address: " + rfid.IPAddress;
            }
			if (!rfid.IsStarted)
				item.ImageIndex = 0;
			else
				item.ImageIndex = 1;	
		}
		private void MoistureReaderToList(TelreTia.Devices.MoistureReader moistureReader)
		{
            // Same find-or-create pattern, using lvwMoistureReaders.
            ListViewItem item = GetCurrentItem(lvwMoistureReaders, moistureReader);
			if (item == null)
			{
				item = new ListViewItem();
				lvwMoistureReaders.Items.Add(item);
				item.SubItems.AddRange(new string[]{string.Empty, string.Empty});
			}

			item.Tag = moistureReader;
			item.Text = moistureReader.Name;
			// The order sets the priority: an idle communicator shows image 0 whatever the reader
			// status is. Otherwise a cable fault shows 3, an expired session shows 1, and every
			// other status shows 2.
			if (moistureReader.HardwareCommunicator.Status == TelreTia.Devices.Common.DeviceStatus.Idle)
				item.ImageIndex = 0;
			else if (moistureReader.MoistureReaderStatus == TelreTia.Devices.MoistureReaderStatuses.CheckBleOrRs232Cable)
				item.ImageIndex = 3;
			else if (moistureReader.MoistureReaderStatus == TelreTia.Devices.MoistureReaderStatuses.SessionExpired)
				item.ImageIndex = 1;
			else
				item.ImageIndex = 2;
		}
        /// <summary>
        /// Scans the list linearly and returns the first row whose Tag Device has the same Guid, or
        /// null when none matches. Every row's Tag must be a Device; a null or non-Device Tag
        /// throws.
        /// </summary>
        private ListViewItem GetCurrentItem(ListView lvw, Device device)
        {
            foreach (ListViewItem item in lvw.Items)
            {
                if ((item.Tag as Device).Guid == device.Guid)
                    return item;
            }

            return null;
        }
		private void lvwScales_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking a scale row opens the same editor as the modify button.
			tsbModifyScale_Click(null, null);
		}		
		/// <summary>
		/// Same creation flow as scales, but the camera-list flag is set at once, even if the form
		/// is closed without adding the camera.
		/// </summary>
		private void tsbAddCamera_Click(object sender, System.EventArgs e)
		{
			TelreTia.Devices.Camera camera = new TelreTia.Devices.Camera();
			camera.DeviceEvent +=new TelreTia.Devices.Common.DeviceEventHandler(Devices_DeviceEvent);
			TelreTia.Devices.CameraForm dlg = new TelreTia.Devices.CameraForm(camera);
			System.Drawing.Point pt = new System.Drawing.Point((Screen.PrimaryScreen.WorkingArea.Width-dlg.Width)/2, (Screen.PrimaryScreen.WorkingArea.Height-dlg.Height)/2);
			dlg.BoundsEx = new System.Drawing.Rectangle(pt, new Size(465, 282));
			dlg.Show(TelreTia.Common.Editors.EDLibrary.MainDockManager);
			dlg.SetSize();
			m_CameraListModified = true;
		}
		private void tsbModifyCamera_Click(object sender, System.EventArgs e)
		{
			if (lvwCameras.SelectedItems.Count == 0)
				return;

			Device device = lvwCameras.SelectedItems[0].Tag as Device;
			TelreTia.Devices.CameraForm dlg = new TelreTia.Devices.CameraForm(device as TelreTia.Devices.Camera);
			// The camera edit form opens at the fixed point (500,100) rather than centred.
			System.Drawing.Point pt = new System.Drawing.Point(500, 100);
			dlg.BoundsEx = new System.Drawing.Rectangle(pt, new Size(465, 282));
			dlg.Show(this);
			dlg.SetSize();
			m_CameraListModified = true;
		}
		private void tsbDeleteCamera_Click(object sender, System.EventArgs e)
		{
			if (lvwCameras.SelectedItems.Count == 0)
				return;

			Device device = lvwCameras.SelectedItems[0].Tag as Device;
			if (System.Windows.Forms.MessageBox.Show("Properties.Resources.AreYouSureYouWantToDelete " + device.Name + "?", "Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question)== System.Windows.Forms.DialogResult.Yes)
			{
				//Remove it from the Devices list
				FileInfo fi = new FileInfo(DevicesLibrary.GetDevicePath(device.DeviceType) + device.FileName);
				fi.Delete();
				CTLLibrary.Devices.Remove(device);

				lvwCameras.Items.Remove(lvwCameras.SelectedItems[0]);
			}
			// Set outside the confirmation block, so the flag is raised whether or not the user
			// agreed to delete.
			m_CameraListModified = true;
		}
		private void lvwCameras_DoubleClick(object sender, System.EventArgs e)
		{
			tsbModifyCamera_Click(null, null);
		}
		private void tsbAddTerminal_Click(object sender, System.EventArgs e)
		{
			TelreTia.Devices.Terminal terminal = new TelreTia.Devices.Terminal();
			// The terminal joins the collection only when it raises DeviceAdded, as with scales.
			terminal.DeviceEvent +=new TelreTia.Devices.Common.DeviceEventHandler(Devices_DeviceEvent);
			TelreTia.Devices.TerminalForm dlg = new TelreTia.Devices.TerminalForm(terminal);
			System.Drawing.Point pt = new System.Drawing.Point((Screen.PrimaryScreen.WorkingArea.Width-dlg.Width)/2, (Screen.PrimaryScreen.WorkingArea.Height-dlg.Height)/2);
			dlg.BoundsEx = new System.Drawing.Rectangle(pt, new Size(465, 142));
			dlg.Show(TelreTia.Common.Editors.EDLibrary.MainDockManager);
			dlg.SetSize();
		}
		private void tsbModifyTerminal_Click(object sender, System.EventArgs e)
		{
			if (lvwTerminals.SelectedItems.Count == 0)
				return;

			Device device = lvwTerminals.SelectedItems[0].Tag as Device;
			TelreTia.Devices.TerminalForm dlg = new TelreTia.Devices.TerminalForm(device as TelreTia.Devices.Terminal);
			System.Drawing.Point pt = new System.Drawing.Point(500, 100);
			dlg.BoundsEx = new System.Drawing.Rectangle(pt, new Size(465, 142));
			dlg.Show(this);
			dlg.SetSize();
		}
		private void tsbDeleteTerminal_Click(object sender, System.EventArgs e)
		{
			if (lvwTerminals.SelectedItems.Count == 0)
				return;

			Device device = lvwTerminals.SelectedItems[0].Tag as Device;
			// Same delete sequence as scales: the file first, then the collection entry, then the
			// row.
			if (System.Windows.Forms.MessageBox.Show("Properties.Resources.AreYouSureYouWantToDelete " + device.Name + "?", "Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question)== System.Windows.Forms.DialogResult.Yes)
			{
				//Remove it from the Devices list
				FileInfo fi = new FileInfo(DevicesLibrary.GetDevicePath(device.DeviceType) + device.FileName);
				fi.Delete();
				CTLLibrary.Devices.Remove(device);

				lvwTerminals.Items.Remove(lvwTerminals.SelectedItems[0]);
			}
		}
		private void lvwTerminals_DoubleClick(object sender, System.EventArgs e)
		{
			tsbModifyTerminal_Click(null, null);
		}
		/// <summary>
		/// Looks up the OrderLayout setting for the current business type; for example, a type
		/// value of 3 builds the criterion Type = '3,0'. Only the first match is edited, and
		/// nothing opens when none exists.
		/// </summary>
		private void btnTerminalProgram_Click(object sender, System.EventArgs e)
		{
			GenericCollection settingCol = new GenericCollection("AppSettings");
			settingCol.Criteria = "Name = 'OrderLayout' AND RecordDeleted = 0 AND Type = '" + (int)TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment.BusinessType + ",0'";
			settingCol.ReadCollection();

			if (settingCol.Count>0)
			{
				TelreTia.Devices.TerminalProgramEditor editor = new TelreTia.Devices.TerminalProgramEditor(settingCol[0] as AppSetting);
				editor.ShowDialog();
			}
		}
		private void btnTerminalTicket_Click(object sender, System.EventArgs e)
		{
			// The file name is the business type's name plus ".txt", with "Entrepreneur" replaced
			// by "Aggregate"; for example, Entrepreneur maps to Aggregate.txt in the receipts
			// path.
			TelreTia.Devices.TerminalReciptEditor editor = new TelreTia.Devices.TerminalReciptEditor(TelreTia.Devices.Common.DevicesLibrary.GetReciptsPath() + TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment.BusinessType.ToString().Replace("Entrepreneur", "Aggregate") + ".txt");
			editor.ShowDialog();
		}
		private void tsbAddRFID_Click(object sender, System.EventArgs e)
		{
			TelreTia.Devices.RFID rfid = new TelreTia.Devices.RFID();
			// The reader is wired to Devices_DeviceEvent so that it is committed on DeviceAdded.
			rfid.DeviceEvent +=new TelreTia.Devices.Common.DeviceEventHandler(Devices_DeviceEvent);
			TelreTia.Devices.RFIDForm dlg = new TelreTia.Devices.RFIDForm(rfid);
			System.Drawing.Point pt = new System.Drawing.Point((Screen.PrimaryScreen.WorkingArea.Width-dlg.Width)/2, (Screen.PrimaryScreen.WorkingArea.Height-dlg.Height)/2);
			dlg.BoundsEx = new System.Drawing.Rectangle(pt, new Size(465, 142));
			dlg.Show(TelreTia.Common.Editors.EDLibrary.MainDockManager);
			dlg.SetSize();
		}
		private void tsbModifyRFID_Click(object sender, System.EventArgs e)
		{
			if (lvwRFID.SelectedItems.Count == 0)
				return;

			Device device = lvwRFID.SelectedItems[0].Tag as Device;
			TelreTia.Devices.RFIDForm dlg = new TelreTia.Devices.RFIDForm(device as TelreTia.Devices.RFID);
			System.Drawing.Point pt = new System.Drawing.Point(500, 100);
			dlg.BoundsEx = new System.Drawing.Rectangle(pt, new Size(465, 142));
			dlg.Show(this);
			dlg.SetSize();
		}
		private void tsbDeleteRFID_Click(object sender, System.EventArgs e)
		{
			if (lvwRFID.SelectedItems.Count == 0)
				return;

			Device device = lvwRFID.SelectedItems[0].Tag as Device;
			if (System.Windows.Forms.MessageBox.Show("Properties.Resources.AreYouSureYouWantToDelete " + device.Name + "?", "Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question)== System.Windows.Forms.DialogResult.Yes)
			{
				// Before deletion, every RFID device in the collection with the same Name is
				// stopped for its own CardType. Matching is by Name, not Guid, so all readers
				// sharing that name are stopped.
				foreach(Device dev in CTLLibrary.Devices)
				{
					if (dev is TelreTia.Devices.RFID && dev.Name == device.Name)
					{
						TelreTia.Devices.RFID rfid = dev as TelreTia.Devices.RFID;
						rfid.Stop(rfid.CardType);
					}
				}
				//Remove it from the Devices list
				FileInfo fi = new FileInfo(DevicesLibrary.GetDevicePath(device.DeviceType) + device.FileName);
				fi.Delete();
				CTLLibrary.Devices.Remove(device);

				lvwRFID.Items.Remove(lvwRFID.SelectedItems[0]);
			}
		}
		private void lvwRFID_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{

            // Double-clicking an RFID row opens the same editor as the modify button.
            tsbModifyRFID_Click(null, null);
		}

        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            // The label text acts as the "no scanner" marker, set by
            // tabControl1_SelectedIndexChanged. Calibration unloads, reloads, calibrates and then
            // unloads the SDK again.
            if (lblDLScannerName.Text != "No Scanner Found")
            {
                Scanner objScanner = new Scanner();
                objScanner.UnLoadSdk();
                objScanner.LoadSDK();
                int num = objScanner.Calibrate();
                objScanner.UnLoadSdk();
            }
        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            if (lblDLScannerName.Text != "No Scanner Found")
            {
                // Opens the scanner form modeless at (500,100) with size 465x282.
                ScannerForm objScannerForm = new ScannerForm();
                System.Drawing.Point pt = new System.Drawing.Point(500, 100);
                objScannerForm.BoundsEx = new System.Drawing.Rectangle(pt, new Size(465, 282));
                objScannerForm.Show(this);
            }
        }
        private void btnMediaFolder_Click_1(object sender, EventArgs e)
        {
            // The previous path is kept so it can be restored.
            string strPath = this.txtMediaFolder.Text;
            FolderBrowserDialog objDlg = new FolderBrowserDialog();
            objDlg.RootFolder = Environment.SpecialFolder.MyComputer;
            objDlg.ShowNewFolderButton = true;
            objDlg.ShowDialog();
            // The selection is copied whatever the dialog result. An empty path, for example after
            // a Cancel with nothing selected, restores the old value.
            this.txtMediaFolder.Text = objDlg.SelectedPath;
            if (this.txtMediaFolder.Text == string.Empty)
                this.txtMediaFolder.Text = strPath;
        }

        private void btnMediaTemplate_Click_1(object sender, EventArgs e)
        {
            // Same restore-on-empty approach as btnMediaFolder_Click_1, using a file dialog.
            String strPath = this.txtMediaTemplate.Text;
            OpenFileDialog objDlg = new OpenFileDialog();
            objDlg.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            // The dialog appends this extension when the user types a name without one.
            objDlg.DefaultExt = ".mrt";
            objDlg.ShowDialog();
            this.txtMediaTemplate.Text = objDlg.FileName;
            if (this.txtMediaTemplate.Text == string.Empty)
                this.txtMediaTemplate.Text = strPath;
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs each time the tab whose title is exactly "Other Devices" is selected, reprobing
            // the scanner SDK.
            if (tabControl1.SelectedTab.Text == "Other Devices")
            {
                this.Cursor = Cursors.WaitCursor;
                Scanner objScanner = new Scanner();
                objScanner.UnLoadSdk();
                // On a successful load, the buttons are enabled only when the reported name
                // differs from the marker text; a failed load sets the marker and disables both
                // buttons.
                if (objScanner.LoadSDK())
                {
                    lblDLScannerName.Text = objScanner.GetScannerName();
                    btnCalibrate.Enabled = btnScan.Enabled = lblDLScannerName.Text != "No Scanner Found";
                }
                else
                {
                    lblDLScannerName.Text = "No Scanner Found";
                    btnCalibrate.Enabled = false;
                    btnScan.Enabled = false;
                }
                this.Cursor = Cursors.Default;
            }
        }

        private void tsbModifyPaymentTerminal_Click(object sender, EventArgs e)
        {
            if (lvwPayments.SelectedItems.Count == 0)
                return;

            Device device = lvwPayments.SelectedItems[0].Tag as Device;
            // A successful SimpleLogin is required first. Only CashMachine devices open an editor;
            // any other device type does nothing.
            SimpleLogin LoginForm = new SimpleLogin();
            DialogResult res = LoginForm.ShowDialog();
            if (res == DialogResult.OK)
            {
                if (device is TelreTia.Devices.CashMachine)
                {
                    TelreTia.Devices.CashMachineForm objCashMachineForm = new TelreTia.Devices.CashMachineForm(device as TelreTia.Devices.CashMachine);
                    System.Drawing.Point objPoint = new System.Drawing.Point(500, 100);
                    objCashMachineForm.BoundsEx = new System.Drawing.Rectangle(objPoint, new Size(465, 282));
                    objCashMachineForm.Show(this);
                    objCashMachineForm.SetSize();
                }
            }
        }

        private void tsbDeletePaymentTerminal_Click(object sender, EventArgs e)
        {
            if (lvwPayments.SelectedItems.Count == 0)
                return;

            

            // After login and confirmation, only the list row is removed; unlike the other delete
            // handlers, no file is deleted and the device collection is not touched.
            SimpleLogin LoginForm = new SimpleLogin();
            DialogResult res = LoginForm.ShowDialog();
            
            if (res == DialogResult.OK)
            {
                if (System.Windows.Forms.MessageBox.Show("Properties.Resources.AreYouSureYouWantToDelete " + lvwPayments.SelectedItems[0].Text + "?", "Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    lvwPayments.Items.Remove(lvwPayments.SelectedItems[0]);
                }
            }
            
        }
		#endregion
	}
}
