/*
 * Handles settings-screen actions for payment and moisture-reader devices, the law-export SQL
 * import, and a few UI helpers. Device handlers create or look up a device object and open its
 * editor form at fixed bounds; new devices are first wired to the shared Devices_DeviceEvent
 * handler. Deletion removes the device's file, its entry in CTLLibrary.Devices and its list row,
 * in that order. The law-export import downloads one or two SQL files into the application folder,
 * executes each through Engine, and hides the run button on success.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.UIControls;
using TelreTia.Devices;
using TelreTia.Devices.Common;
using TelreTia.Devices.Controller;

using Weighing_System.Properties;
using System.Net;
using Devices;

namespace Weighing_System
{
    public partial class SettingsEx : Content, IUICustomize
    {
        #region Payments

        private void cashMachineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A fresh cash machine is subscribed to Devices_DeviceEvent before its editor opens,
            // so events raised while editing reach the shared handler.
            var cm = new TelreTia.Devices.CashMachine();
            cm.DeviceEvent += Devices_DeviceEvent;

            var cmf = new CashMachineForm(cm);
            // Centers on the primary screen's working area using the form's size before BoundsEx
            // is applied, e.g. a 1920-wide area and a 300-wide form gives x = 810.
            Point sLocation = new Point((Screen.PrimaryScreen.WorkingArea.Width - cmf.Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - cmf.Height) / 2);
            // BoundsEx then fixes the size at 465x362 from that location, and SetSize runs only
            // after Show.
            cmf.BoundsEx = new Rectangle(sLocation, new Size(465, 362));
            cmf.Show(EDLibrary.MainDockManager);
            cmf.SetSize();
        }

        private void lvwPayments_DoubleClick(object sender, EventArgs e)
        {
            // Reuses the modify handler; it does not read its sender or event arguments, so nulls
            // are passed.
            tsbModifyPaymentTerminal_Click(null, null);
        }
        #endregion
        #region MoistureReader

        private void tsbAddMoistureReader_Click(object sender, EventArgs e)
        {
            // Same flow as the cash machine: subscribe first, then open the editor.
            var mr = new MoistureReader();
            mr.DeviceEvent += Devices_DeviceEvent;

            var mrf = new MoistureReaderForm(mr);
            Point sLocation = new Point((Screen.PrimaryScreen.WorkingArea.Width - mrf.Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - mrf.Height) / 2);
            // Moisture-reader editors use a 465x142 size in both the add and modify paths.
            mrf.BoundsEx = new Rectangle(sLocation, new Size(465, 142));
            mrf.Show(EDLibrary.MainDockManager);
            mrf.SetSize();
        }

        private void tsbModifyMoistureReader_Click(object sender, EventArgs e)
        {
            // With nothing selected this is a no-op; with several selected, only the first is
            // edited.
            if (lvwMoistureReaders.SelectedItems.Count == 0) return;

            var device = lvwMoistureReaders.SelectedItems[0].Tag as Device;
            // Unlike adding, an existing device is not subscribed to Devices_DeviceEvent again
            // here.
            var mrf = new MoistureReaderForm(device as MoistureReader);

            // Opens at a fixed 500,100 position, owned by this content rather than the main dock
            // manager.
            Point sLocation = new Point(500, 100);
            mrf.BoundsEx = new Rectangle(sLocation, new Size(465, 142));

            mrf.Show(this);
            mrf.SetSize();
        }

        private void tsbDeleteMoistureReader_Click(object sender, EventArgs e)
        {
            if (lvwMoistureReaders.SelectedItems.Count == 0) return;

            var device = lvwMoistureReaders.SelectedItems[0].Tag as Device;

            // Only a Yes answer deletes anything; the prompt appends the device name and a
            // question mark.
            if (MessageBox.Show(Resources.AreYouSureYouWantToDelete + device.Name + "?", Resources.Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The path is the device-type folder concatenated directly with the device's
                // FileName.
                FileInfo fi = new FileInfo(DevicesLibrary.GetDevicePath(device.DeviceType) + device.FileName);
                fi.Delete();
                // If the file delete throws, the device stays in CTLLibrary.Devices and its row
                // stays in the list.
                CTLLibrary.Devices.Remove(device);

                lvwMoistureReaders.Items.Remove(lvwMoistureReaders.SelectedItems[0]);
            }
        }

        private void lvwMoistureReaders_DoubleClick(object sender, EventArgs e)
        {
            tsbModifyMoistureReader_Click(null, null);
        }
        #endregion
        #region LawExport

        private bool CanRunBWIScript()
        {

            // Returns true only when no ProductGroups row has exactly this remark.
            int ProductGroupsCount = Engine.GetCount("ProductGroups", "REMARKS = 'BWI PRODUCT GROUP'");
            if (ProductGroupsCount > 0) return false;
            else return true;
        }

        private bool CanRunTexasDPSScript()
        {
            // Returns false if any product group remark ends with the given text or any vehicle
            // group name starts with "AUTO-".
            int ProductCount = Engine.GetCount("ProductGroups", "REMARKS LIKE '%TEXAS DPS PRODUCT GROUP UPLOAD'");
            int VehicleCount = Engine.GetCount("VehicleGroups", "NAME LIKE 'AUTO-%'");
            if (ProductCount > 0 || VehicleCount > 0) return false;
            else return true;
        }

        private void btnRunScript_Click(object sender, EventArgs e)
        {
            // Wait cursor is set first; every return path below resets it to the default.
            this.Cursor = Cursors.WaitCursor;
            WebClient Client = new WebClient();
            // Any selection text other than "BWI" takes the Texas DPS branch.
            if (cboLawExportType.Text == "BWI")
            {
                try
                {
                    // The download is saved into the application startup folder under a fixed
                    // name.
                    Client.DownloadFile("https://www.vendor-downloads.example/Downloads/BWI ProductGroups Import.sql", Application.StartupPath + "\\TelretiaBWIImport.sql");
                }
                catch (Exception ex)
                {
                    // A failed download stops here, before any SQL is run.
                    MessageBox.Show("File did not download! " + ex.Message, "Download Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Cursor = Cursors.Default;
                    return;
                }
                // Existence is checked again after a download that did not throw.
                if (File.Exists(Application.StartupPath + "\\TelretiaBWIImport.sql"))
                {
                    try
                    {
                        FileInfo FI = new FileInfo(Application.StartupPath + "\\TelretiaBWIImport.sql");
                        // The whole file is read as a single string and executed as one command.
                        string sql = FI.OpenText().ReadToEnd();
                        System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
                        cmd.CommandText = sql;
                        Engine.ExecuteCommand(cmd);
                        // Hiding the button after a successful import stops a second run from this
                        // screen.
                        btnRunScript.Visible = false;
                        MessageBox.Show("Import Complete!", "Good Import", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (Exception et)
                    {
                        MessageBox.Show("Import failed: " + et.Message, "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else MessageBox.Show("File did not download!", "Download Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                try
                {
                    // Both downloads share one try, so if either fails, neither script is
                    // executed.
                    Client.DownloadFile("https://www.vendor-downloads.example/Downloads/TexasDPS_VehicleGroup_Import.sql", Application.StartupPath + "\\TelretiaTexasDPSVehicleImport.sql");
                    Client.DownloadFile("https://www.vendor-downloads.example/Downloads/TexasDPS_ProductGroup_Import.sql", Application.StartupPath + "\\TelretiaTexasDPSProductImport.sql");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("File did not download! " + ex.Message, "Download Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Cursor = Cursors.Default;
                    return;
                }
                // Only the vehicle file's existence is checked; a missing product file throws
                // while being read and is reported as an import failure.
                if (File.Exists(Application.StartupPath + "\\TelretiaTexasDPSVehicleImport.sql"))
                {
                    try
                    {
                        FileInfo FI = new FileInfo(Application.StartupPath + "\\TelretiaTexasDPSVehicleImport.sql");
                        string sql = FI.OpenText().ReadToEnd();
                        System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
                        cmd.CommandText = sql;
                        // The vehicle script runs before the product script; if the product script
                        // throws, the vehicle script has already been executed and the button
                        // stays visible.
                        Engine.ExecuteCommand(cmd);

                        FI = new FileInfo(Application.StartupPath + "\\TelretiaTexasDPSProductImport.sql");
                        sql = FI.OpenText().ReadToEnd();
                        cmd = new System.Data.SqlClient.SqlCommand();
                        cmd.CommandText = sql;
                        Engine.ExecuteCommand(cmd);

                        btnRunScript.Visible = false;
                        MessageBox.Show("Import Complete!", "Good Import", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (Exception et)
                    {
                        MessageBox.Show("Import failed: " + et.Message, "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else MessageBox.Show("File did not download!", "Download Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            this.Cursor = Cursors.Default;
        }

        private void tpLicense_Click(object sender, EventArgs e)
        {

        }

        private void cboLawExportType_SelectedValueChanged(object sender, EventArgs e)
        {
            // Marks the law-export setting as changed, then notifies the settings screen.
            m_LawExportChanged = true;
            SettingsChanged();
        }
        #endregion
        private void UpdateCameraComboBoxInMedia()
        {
            // The shared camera list is rebuilt from scratch on each call.
            BOLibrary.Cameras = new List<string>();

            foreach (Device device in CTLLibrary.Devices)
            {
                // Each camera contributes exactly one entry in device order: its name if
                // connected, else "Disconnected". For example, two cameras with the second offline
                // give [first name, "Disconnected"].
                if (device is TelreTia.Devices.Camera)
                {
                    if ((device as TelreTia.Devices.Camera).Connected)
                        BOLibrary.Cameras.Add(device.Name);

                    if (!(device as TelreTia.Devices.Camera).Connected)
                        BOLibrary.Cameras.Add("Disconnected");
                }
            }
        }

        private void UpdateDefaultTicketDirection(object sender, EventArgs e)
        {
            // Default ticket direction is checked only for the OTMS application with the Haulers
            // business type; otherwise it is cleared.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.OTMS && Convert.ToInt32(cboBusinessTypes.SelectedValue) == (int)BusinessTypes.Haulers)
                chkDefaultTicketDirection.Checked = true;
            else
                chkDefaultTicketDirection.Checked = false;

            // Unit-price unit controls are shown only for OTMS with the FeedMill business type,
            // and hidden in every other case.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.OTMS && Convert.ToInt32(cboBusinessTypes.SelectedValue) == (int)BusinessTypes.FeedMill)
            {
                this.cmbUnitPriceMU.Visible = true;
                this.lblUnitPriceUnit.Visible = true;
            }
            else
            {
                this.cmbUnitPriceMU.Visible = false;
                this.lblUnitPriceUnit.Visible = false;
            }
        }

        private void lnkRenewNow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the renewal page through the system's default handler for the link.
            Process.Start("http://www.vendor-store.example/shop/weighing-subscriptions");
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only when called with disposing true; base disposal always
            // runs afterward.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
