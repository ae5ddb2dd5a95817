/*
 * Edits one Company in a tabbed WinForms editor with three pages: general fields with a
 * departments list, iW8 sync settings and tools, and zip-code regions. ObjectToControl fills the
 * controls from the company and from AppSettings rows. Text, combo and colour changes go through
 * ObjectChanged into ControlToObject, which keeps m_Company up to date and marks the parent form's
 * title dirty. SaveObject writes the AppSettings rows, applies any pending zip-code region
 * changes, and then calls the base save, whose ObjectSaved event reloads BOLibrary.CurrentCompany.
 * Admin-only buttons copy media files into one folder, back up the database and then exit the
 * application, or export a PDF ticket for every order on a BackgroundWorker.
 */
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors.Controls.Editors;
using TelreTia.Common.UIControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using static TelreTia.Common.BusinessObjects.BOLibrary;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Overrides the EditorControl hooks for loading, storing, saving, security and language. The
    /// company and machine settings are kept in AppSettings rows rather than on the Company object.
    /// </summary>
    public class CompanyEditorControl : TelreTia.Common.Editors.EditorControl
    {
        /// <summary>
        /// The company being edited, the same instance passed to the base constructor.
        /// ObjectChanged calls ControlToObject on every tracked change, so this object holds
        /// unsaved edits before SaveObject runs.
        /// </summary>
        private TelreTia.Common.BusinessObjects.Company m_Company;
        private System.Windows.Forms.TabControl tab;
        private System.Windows.Forms.TabPage tpGeneral;
        private InputTextBox txtLocation;
        private Label lblLocation;
        private InputTextBox txtDescription;
        private InputTextBox txtName;
        private InputTextBox txtRefNo;
        private Label lblDescription;
        private Label lblRefNo;
        private Label lblName;
        private Label lblDepartments;
        private SelectorControl departmentsSelector;
        private TabPage tpiW8;
        private InputTextBox txtiW8LocationID;
        private Label lbliW8LocationID;
        private InputTextBox txtiW8CompanyID;
        private Label lbliW8CompanyID;
        private ComboBox cmbSyncInterval;
        private Label lblSync;
        private Label lblFileSync;
        private Button btnFileSync;
        private CheckBox chkIW8Logging;
        private CheckBox chkInventory;
        private CheckBox chkCloudConnection;
        private CheckBox chkNegInvBalance;
        private Button btnResync;
        private InputTextBox txtCDNURL;
        private CheckBox chkSyncImagesFromWeb;
        private Button btnExportPDFTickets;
        private Panel panelDepartments;
        /// <summary>
        /// One worker is created with the control and reused for every export.
        /// btnExportPDFTickets_Click attaches M_PDFCreate_DoWork to it, and RunWorkerAsync runs
        /// that handler on a thread-pool thread rather than on the UI thread.
        /// </summary>
        private BackgroundWorker m_PDFCreate = new BackgroundWorker();
        private TabPage tpZipCodes;
        private Label lblColor;
        private Panel pnlColor;
        private System.Windows.Forms.ColorDialog colorDialog;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The argument must be a Company, because the cast below throws InvalidCastException for
        /// any other type. The base constructor receives the same object.
        /// </summary>
        public CompanyEditorControl(object company)
        : base(company)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            m_Company = (Company)company;

            // ParentObject links the departments list to this company. LoadOnShow is turned on
            // here, although the designer sets it to false.
            this.departmentsSelector.ObjectType = TelreTia.Common.Editors.Editors.Departments;
            this.departmentsSelector.ParentObject = this.m_Company;
            this.departmentsSelector.LoadOnShow = true;

            // Departments stay disabled until the company has been saved, and ObjectSaved re-runs
            // this check.
            EnableChildObjectsControls();

            // The comparison is exact and case-sensitive, so only a user named "Admin" gets the
            // iW8 controls. btnResync starts hidden in the designer.
            if (EDLibrary.CurrentUser.Name == "Admin")
            {
                txtiW8CompanyID.Enabled = true;
                txtiW8LocationID.Enabled = true;
                cmbSyncInterval.Enabled = true;
                chkIW8Logging.Enabled = true;
                btnResync.Visible = true;
                btnResync.Enabled = true;
                btnFileSync.Visible = true;
                btnExportPDFTickets.Visible = true;
                lblFileSync.Visible = true;
                // Even for Admin, the file sync button stays disabled while
                // TelretiaFileSyncEnabled is false. dtnFileSync_Click clears that flag while it
                // runs.
                if (!EDLibrary.TelretiaFileSyncEnabled) btnFileSync.Enabled = false;
            }
            else
            {
                // btnResync is not touched in this branch, so it keeps the hidden state it has in
                // the designer.
                txtiW8CompanyID.Enabled = false;
                txtiW8LocationID.Enabled = false;
                cmbSyncInterval.Enabled = false;
                chkIW8Logging.Enabled = false;
                btnFileSync.Visible = false;
                btnExportPDFTickets.Visible = false;
                lblFileSync.Visible = false;
            }

            // The inventory check boxes are shown only in the weighing application. In other
            // applications they stay hidden, but SaveObject still writes both inventory settings
            // from their states.
            if(EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // At the designer height of 84, the box spans y 73 to 157 and would cover the
                // inventory check boxes at y 124 and 139. At 40 it ends at y 113.
                txtDescription.Height = 40;

                chkInventory.Visible = true;
                chkNegInvBalance.Visible = true;

                // This box starts disabled; ObjectToControl enables it when inventory is on.
                chkNegInvBalance.Enabled = false; 
            }
            else
            {
                chkInventory.Visible = false;
                chkNegInvBalance.Visible = false;
            }

            // IsLoaded is set last, so ObjectChanged ignores change events raised while the
            // designer code and this constructor set up the controls.
            this.IsLoaded = true;
        }

        /// <summary>
        /// Reads fields from m_Company, the logging setting for this company, three machine-wide
        /// settings, and two inventory settings for the current company. A setting that is missing
        /// is read with the default passed to GetAppSetting.
        /// </summary>
        public override void ObjectToControl()
        {
            this.txtName.Text = m_Company.Name;
            this.txtRefNo.Text = m_Company.RefNo.ToString();
            this.txtLocation.Text = m_Company.Location;
            this.txtDescription.Text = m_Company.Description;
            pnlColor.BackColor = m_Company.RGB;
            // A stored ID of 0 shows as "0", which ControlToObject converts back to 0, so an
            // untouched field keeps its value.
            this.txtiW8CompanyID.Text = m_Company.iW8_CompanyId.ToString();
            this.txtiW8LocationID.Text = m_Company.iW8_LocationId.ToString();
            // The stored sync interval is the list index: 0 = "5 Minutes" through 6 = "Manual".
            // Reordering the combo items changes what stored values mean, and a stored value of 7
            // or more makes the setter throw.
            this.cmbSyncInterval.SelectedIndex = m_Company.iW8_SyncInterval;
            // SaveObject writes bool.ToString(), which gives "True" or "False". Convert.ToBoolean
            // throws FormatException on any other stored text.
            bool iw8Logging = Convert.ToBoolean(DBAccess.GetAppSetting("iW8Logging", false, m_Company).Value);
            this.chkIW8Logging.Checked = iw8Logging;
            // CloudDevice, SyncWebImages and iW8CDNURL are keyed by computer name, so they apply
            // per machine rather than per company.
            bool useCloudDevice = Convert.ToBoolean(DBAccess.GetAppSetting("CloudDevice", false, null, null, null, Common.AppManagement.ManagerLibrary.ComputerNameInRealEnvironment).Value);
            this.chkCloudConnection.Checked = useCloudDevice;
            bool syncWebImages = Convert.ToBoolean(DBAccess.GetAppSetting("SyncWebImages", false, null, null, null, Common.AppManagement.ManagerLibrary.ComputerNameInRealEnvironment).Value);
            this.chkSyncImagesFromWeb.Checked = syncWebImages;
            // The CDN URL defaults to an empty string. The text box stays disabled unless
            // chkSyncImagesFromWeb changes to checked.
            string CDNURL = DBAccess.GetAppSetting("iW8CDNURL", string.Empty, null, null, null, Common.AppManagement.ManagerLibrary.ComputerNameInRealEnvironment).Value;
            this.txtCDNURL.Text = CDNURL;

            // One variable is used for both inventory settings, since each value is only compared
            // and not kept.
            AppSetting asUsedInventory;
            // Both inventory settings are read and written for BOLibrary.CurrentCompany, not for
            // the company being edited. They are stored as "1" or "0" and compared as strings.
            asUsedInventory = DBAccess.GetAppSetting("UseInventory", 1, BOLibrary.CurrentCompany);
            this.chkInventory.Checked = (asUsedInventory.Value == "1");

            asUsedInventory = DBAccess.GetAppSetting("AllowNegativeBalanceInventory", 0, BOLibrary.CurrentCompany);
            this.chkNegInvBalance.Checked = (asUsedInventory.Value == "1");

            // Setting chkInventory above may already have run chkInventory_CheckedChanged, but
            // chkNegInvBalance is set after that. Its enabled state is therefore set again here
            // from the final inventory value. A stored "1" for negative balance stays checked,
            // though disabled, when inventory is off.
            if (this.chkInventory.Checked)
                chkNegInvBalance.Enabled = true;
            else
                chkNegInvBalance.Enabled = false;
        }

        /// <summary>
        /// Copies every tracked field back into m_Company without saving. ObjectChanged calls it on
        /// each change, so it also runs on text that is still being typed.
        /// </summary>
        public override void ControlToObject()
        {
            m_Company.Name = txtName.Text;
            // int.Parse throws FormatException on non-numeric text; an emptied txtRefNo is 0.
            m_Company.RefNo = txtRefNo.Text.Length == 0 ? 0 : int.Parse(txtRefNo.Text);
            m_Company.Location = this.txtLocation.Text;
            m_Company.Description = this.txtDescription.Text;
            m_Company.RGB = pnlColor.BackColor;
            // An empty iW8 ID is stored as 0, which M_PDFCreate_DoWork treats as not set.
            if (this.txtiW8CompanyID.Text == string.Empty) m_Company.iW8_CompanyId = 0;
            else m_Company.iW8_CompanyId = Convert.ToInt32(this.txtiW8CompanyID.Text);
            if (this.txtiW8LocationID.Text == string.Empty) m_Company.iW8_LocationId = 0;
            else m_Company.iW8_LocationId = Convert.ToInt32(this.txtiW8LocationID.Text);
            // SelectedIndex is -1 when no item is selected, and -1 is stored as is. Setting
            // SelectedIndex to -1 in ObjectToControl clears the selection without throwing.
            m_Company.iW8_SyncInterval = this.cmbSyncInterval.SelectedIndex;
        }

        /// <summary>
        /// Wired to the four text boxes' TextChanged, the combo's SelectedIndexChanged and
        /// pnlColor's BackColorChanged. Check box changes do not come through here, so toggling
        /// them alone does not add the '*'.
        /// </summary>
        private void ObjectChanged(object sender, EventArgs e)
        {
            if (IsLoaded)
            {
                ControlToObject();

                // Trimming before appending keeps exactly one trailing '*'. Both "Company" and
                // "Company*" become "Company*".
                ParentForm.Text = ParentForm.Text.TrimEnd(new char[] { '*' }) + '*';
            }
        }

        /// <summary>
        /// Attached to the base ObjectSaved event in InitializeComponent.
        /// </summary>
        private void CompanyEditorControl_ObjectSaved(object sender, EventArgs e)
        {
            // The shared current company is reloaded so it reflects the save. Departments then
            // become editable because IsNew is now false.
            BOLibrary.CurrentCompany.Reload();
            EnableChildObjectsControls();
        }

        /// <summary>
        /// A new company has no saved row for departments to refer to, so the selector is only
        /// enabled once IsNew is false.
        /// </summary>
        private void EnableChildObjectsControls()
        {
            this.departmentsSelector.Enabled = !this.m_Company.IsNew;
        }

        /// <summary>
        /// Only the departments selector gets a security refresh. The other controls keep the
        /// states set in the constructor.
        /// </summary>
        public override void UpdateSecurity()
        {
            this.departmentsSelector.UpdateSecurity();
        }

        /// <summary>
        /// Only the General tab and its labels are translated. The iW8 and Zip Codes tabs, the
        /// check boxes and the buttons keep their designer text.
        /// </summary>
        public override void UpdateLanguage()
        {
            tpGeneral.Text = TelreTia.Common.Editors.Properties.Resources.General;
            lblRefNo.Text = TelreTia.Common.Editors.Properties.Resources.RefNo;
            lblName.Text = TelreTia.Common.Editors.Properties.Resources.Name;
            lblLocation.Text = TelreTia.Common.Editors.Properties.Resources.Location;
            lblDescription.Text = TelreTia.Common.Editors.Properties.Resources.Description;
            lblColor.Text= TelreTia.Common.Editors.Properties.Resources.Color;
        }

        public override bool SaveObject()
        {
            // These settings are written, and the EDLibrary flags changed, before base.SaveObject
            // runs, so they persist even if the base save fails.
            AppSetting as1 = DBAccess.GetAppSetting("iW8Logging", false, this.m_Company);
            as1.Value = this.chkIW8Logging.Checked.ToString();
            as1.Write();

            AppSetting as2 = DBAccess.GetAppSetting("CloudDevice", false, null, null, null, Common.AppManagement.ManagerLibrary.ComputerNameInRealEnvironment);
            as2.Value = this.chkCloudConnection.Checked.ToString();
            as2.Write();

            AppSetting as3 = DBAccess.GetAppSetting("SyncWebImages", false, null, null, null, Common.AppManagement.ManagerLibrary.ComputerNameInRealEnvironment);
            as3.Value = this.chkSyncImagesFromWeb.Checked.ToString();
            as3.Write();

            AppSetting as4 = DBAccess.GetAppSetting("iW8CDNURL", string.Empty, null, null, null, Common.AppManagement.ManagerLibrary.ComputerNameInRealEnvironment);
            // The URL is saved even when txtCDNURL is disabled, so text entered earlier persists
            // after image sync is turned off.
            as4.Value = this.txtCDNURL.Text;
            as4.Write();

            // Each EDLibrary flag is set alongside its stored value, so the in-memory flags match
            // what is written to the settings row.
            AppSetting as5 = DBAccess.GetAppSetting("UseInventory", 1, BOLibrary.CurrentCompany);
            if (chkInventory.Checked)
            {
                as5.Value = "1";
                EDLibrary.UseInventory = true;
            }
            else
            {
                as5.Value = "0";
                EDLibrary.UseInventory = false;
            }
            as5.Write();

            AppSetting as6 = DBAccess.GetAppSetting("AllowNegativeBalanceInventory", 0, BOLibrary.CurrentCompany);
            if (chkNegInvBalance.Checked)
            {
                as6.Value = "1";
                EDLibrary.AllowNegativeInventoryBalance = true;
            }
            else
            {
                as6.Value = "0";
                EDLibrary.AllowNegativeInventoryBalance = false;
            }
            as6.Write();

            // The zip tab only gets an editor once it has been selected (see
            // SelectTabIndexChanged), and Controls[0] is assumed to be a
            // DefaultZipCodeEditorControl.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && tpZipCodes.Controls.Count > 0)
                if ((tpZipCodes.Controls[0] as DefaultZipCodeEditorControl).recordsToUpdate.Count > 0)
                    UpdateZipCodes((tpZipCodes.Controls[0] as DefaultZipCodeEditorControl).recordsToUpdate);

            // The result of the base save is returned. It does not show whether the settings or
            // zip-code changes above succeeded.
            return base.SaveObject();
        }

        /// <summary>
        /// Keys are region IDs. True re-enables the region and imports its rows from
        /// ZipCodes\RegionID_&lt;id&gt;.csv beside the executing assembly. False clears every
        /// reference to the region's codes, deletes them and marks the region deleted. Statements
        /// are only collected inside the loop, so a declined conflict or a missing CSV file stops
        /// the method before anything is executed.
        /// </summary>
        private void UpdateZipCodes(Dictionary<int, bool> kvp)
        {
            // The cursor goes back to Default only on the normal path at the end of the method.
            this.Cursor = Cursors.WaitCursor;

            List<string> statements = new List<string>();

            List<string> confirmUDStatements = new List<string>();

            // The CSV folder is found from the executing assembly's location. For an assembly in
            // C:\App, region 7 is read from C:\App\ZipCodes\RegionID_7.csv.
            string csvPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            csvPath +="\\ZipCodes";

            string fileName;

            foreach (KeyValuePair<int, bool> kp in kvp)
            {
                if(kp.Value)
                {
                    fileName = "\\RegionID_" + kp.Key.ToString() + ".csv";

                    using (StreamReader file = new StreamReader(csvPath + fileName))
                    {
                        // The region is re-enabled before its rows are inserted. Both statements
                        // are only queued here and run after the whole dictionary has been
                        // checked.
                        statements.Add("UPDATE PostRegions SET RecordDeleted = 0 where ID = " + kp.Key.ToString());

                        // The first line is read and discarded as the header, so a file holding
                        // only a header adds no PostCodes rows.
                        string header = file.ReadLine();

                        while (!file.EndOfStream)
                        {
                            // Quotes are doubled before splitting. A row must give exactly six
                            // comma-separated fields in the INSERT column order, and any other row
                            // is skipped without notice. For example "1234,Town,5,01,County,"
                            // gives six fields with an empty Remarks, while a field that itself
                            // holds a comma gives seven and is skipped.
                            string[] line = EscapeString(file.ReadLine()).Split(',');

                            if (line.Length == 6)
                                statements.Add("INSERT INTO PostCodes (PostCode, PostOffice, RegionID, CountyNo, CountyName, Remarks) Values ('" + line[0] + "', '" + line[1] + "', '" + line[2] + "', '" + line[3] + "', '" + line[4] + "', '" + line[5] + "')");
                        }
                    }
                }
                else
                {
                    // Each client, department or project that uses the region is shown in turn.
                    // Answering No to any of them cancels the whole update.
                    List<string> records = CheckPostCodeInUse(kp.Key);

                    foreach (string statement in records)
                    {
                        // Each record is shown as a separate Yes/No box. With three conflicting
                        // clients, the user can be asked up to three times for one region.
                        DialogResult dr = MessageBox.Show(statement, "Conflict found! Proceed?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                        if (dr == DialogResult.No || dr == DialogResult.Cancel)
                        {
                            // Controls[2] is tpZipCodes by designer order. Replacing its editor
                            // throws away every pending region change, not just the one that was
                            // declined.
                            tab.Controls[2].Controls.Clear();

                            tab.Controls[2].Controls.Add(new DefaultZipCodeEditorControl());

                            return;
                        }
                    }

                    // For each region being removed, five statements are queued: clear references
                    // in Clients, Departments and Projects, delete the region's PostCodes, and
                    // mark the region deleted.
                    confirmUDStatements.Add("UPDATE Clients SET Clients.PostCodeID = NULL, Clients.PostOffice = null, Clients.State = null WHERE Clients.PostCodeID in (Select ID FROM PostCodes WHERE RegionID = " + kp.Key.ToString() + ")");

                    confirmUDStatements.Add("UPDATE Departments SET Departments.PostCodeID = NULL, Departments.PostOffice = null, Departments.State = null WHERE Departments.PostCodeID in (SELECT ID FROM PostCodes WHERE RegionID = " + kp.Key.ToString() + ")");

                    confirmUDStatements.Add("UPDATE Projects Set Projects.PostCodeID = null, Projects.PostOffice = null, Projects.State = null WHERE Projects.PostCodeID in (SELECT ID FROM PostCodes WHERE RegionID = " + kp.Key.ToString() + ")");

                    confirmUDStatements.Add("DELETE FROM PostCodes WHERE RegionID = " + kp.Key.ToString());

                    confirmUDStatements.Add("UPDATE PostRegions SET RecordDeleted = 1 WHERE ID = " + kp.Key.ToString());
                }
            }

           // One SqlCommand is reused for every statement, and only CommandText changes between
           // calls.
           var command = new SqlCommand();

            // Disabling statements run before any import. Within each region, references are
            // cleared before PostCodes rows are deleted, so the order in which they were added to
            // the list has to stay.
            foreach (string update in confirmUDStatements)
            {
                command.CommandText = update;

                Engine.ExecuteCommand(command);
            }

            // Imports run only after every queued disable and delete statement has run. Dictionary
            // keys are unique, so no region is both imported and removed in one call.
            foreach (string upload in statements)
            {
                command.CommandText = upload;

                Engine.ExecuteCommand(command);
            }

            // This is the zip editor's own recordsToUpdate dictionary, so clearing it stops a
            // later save from applying the same changes again.
            kvp.Clear();

            this.Cursor = Cursors.Default;

            // The success message is shown whenever both loops finish, including when the
            // dictionary held only regions with no data rows.
            MessageBox.Show("Zip codes have been updated.", "Success!", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Doubles single quotes for SQL literals, so "St. Mary's" becomes "St. Mary''s". A null
        /// argument throws NullReferenceException.
        /// </summary>
        public string EscapeString(string str)
        {
            // A string with no quote is returned unchanged, and "O'Neil's" becomes "O''Neil''s".
            if (str.Contains("'")) str = str.Replace("'", "''");
            return str;
        }

        /// <summary>
        /// Returns one line per client, department and project that references the region, or an
        /// empty list when none do. Departments and Projects use SELECT *, so columns 0 to 2 follow
        /// those tables' column order.
        /// </summary>
        private List<string> CheckPostCodeInUse(int key)
        {
            List<string> records = new List<string>();

            System.Data.DataSet ds;

            // All three queries use the same subquery on PostCodes.RegionID, so they find records
            // whose post code belongs to the region.
            ds = Engine.ExtecuteSQLReturnDataset("SELECT ID, Name, RefNo FROM Clients WHERE Clients.PostCodeID in (Select ID FROM PostCodes WHERE RegionID = " + key.ToString() + ")");

            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                    records.Add("Client - ID: " + row.ItemArray[0] +" | Name : " + row.ItemArray[1] + " | RefNo: " + row.ItemArray[2]);
            }

            ds = Engine.ExtecuteSQLReturnDataset("SELECT * FROM Departments WHERE Departments.PostCodeID in (Select ID FROM PostCodes WHERE RegionID = " + key.ToString() + ")");

            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                    records.Add("Department - ID: " + row.ItemArray[0] + " | Name : " + row.ItemArray[1] + " | " + row.ItemArray[2]);
            }

            ds = Engine.ExtecuteSQLReturnDataset("SELECT * FROM Projects WHERE Projects.PostCodeID in (Select ID FROM PostCodes WHERE RegionID = " + key.ToString() + ")");

            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                    records.Add("Project - ID: " + row.ItemArray[0] + " | Name : " + row.ItemArray[1] + " | " + row.ItemArray[2]);
            }

            return records;
        }

        /// <summary>
        /// Copies order face, fingerprint, signature and line media, plus client driver's licence
        /// files, from every subfolder of MediaPath except IW8_Images into IW8_Images. Copy
        /// failures are swallowed. The flag keeps the button's enabled state off while this runs on
        /// the UI thread.
        /// </summary>
        private void dtnFileSync_Click(object sender, EventArgs e)
        {
            EDLibrary.TelretiaFileSyncEnabled = false;
            this.Cursor = Cursors.WaitCursor;
            // Every copy targets IW8_Images directly under MediaPath. If that folder is absent,
            // File.Copy throws and the empty catch hides it.
            string copyPath = BOLibrary.MediaPath + @"\IW8_Images";
            // Only folder names are kept, so the "IW8_Images" test below is an exact,
            // case-sensitive name comparison.
            string[] myDirs = System.IO.Directory.GetDirectories(BOLibrary.MediaPath).Select(d => Path.GetFileName(d)).ToArray();
            GenericCollection orders = new GenericCollection("Orders");
            // Every order is loaded before copying starts, and each file is looked for in each
            // subfolder. The work is orders times folders times files per order.
            orders.ReadCollection();
            foreach (Order order in orders)
            {
                foreach (string dir in myDirs)
                {
                    if (dir != "IW8_Images")
                    {
                        // Empty paths are skipped. Line media names below have no such check.
                        if (order.FaceImagePath != string.Empty)
                            if (File.Exists(TelreTia.Common.BusinessObjects.BOLibrary.MediaPath + @"\" + dir + @"\" + order.FaceImagePath))
                                try { File.Copy(TelreTia.Common.BusinessObjects.BOLibrary.MediaPath + @"\" + dir + @"\" + order.FaceImagePath, copyPath + @"\" + order.FaceImagePath, true); } catch { }
                        if (order.FingerPrint2Path != string.Empty)
                            if (File.Exists(TelreTia.Common.BusinessObjects.BOLibrary.MediaPath + @"\" + dir + @"\" + order.FingerPrint2Path))
                                try { File.Copy(TelreTia.Common.BusinessObjects.BOLibrary.MediaPath + @"\" + dir + @"\" + order.FingerPrint2Path, copyPath + @"\" + order.FingerPrint2Path, true); } catch { }
                        if (order.FingerPrintPath != string.Empty)
                            if (File.Exists(TelreTia.Common.BusinessObjects.BOLibrary.MediaPath + @"\" + dir + @"\" + order.FingerPrintPath))
                                try { File.Copy(TelreTia.Common.BusinessObjects.BOLibrary.MediaPath + @"\" + dir + @"\" + order.FingerPrintPath, copyPath + @"\" + order.FingerPrintPath, true); } catch { }
                        if (order.SignaturePath != string.Empty)
                            if (File.Exists(TelreTia.Common.BusinessObjects.BOLibrary.MediaPath + @"\" + dir + @"\" + order.SignaturePath))
                                try { File.Copy(BOLibrary.MediaPath + @"\" + dir + @"\" + order.SignaturePath, copyPath + @"\" + order.SignaturePath, true); } catch { }
                        // Order files overwrite, so when the same name exists in several folders,
                        // the last folder listed wins. Client copies below do not overwrite, so
                        // for them the first folder wins.
                        foreach (OrderLine ol in order.Lines)
                        {
                            foreach (OrderMedia om in ol.Media)
                            {
                                if (File.Exists(BOLibrary.MediaPath + @"\" + dir + @"\" + om.MediaName))
                                    try { File.Copy(BOLibrary.MediaPath + @"\" + dir + @"\" + om.MediaName, copyPath + @"\" + om.MediaName, true); } catch { }
                            }
                        }
                    }
                }
            }
            GenericCollection clients = new GenericCollection("Clients");
            clients.ReadCollection();
            foreach (Client client in clients)
            {
                foreach (string dir in myDirs)
                {
                    if (dir != "IW8_Images")
                    {
                        if (client.DriversLicense != string.Empty)
                        {
                            if (File.Exists(BOLibrary.MediaPath + @"\" + dir + @"\" + client.DriversLicense))
                                try { File.Copy(BOLibrary.MediaPath + @"\" + dir + @"\" + client.DriversLicense, copyPath + @"\" + client.DriversLicense); } catch { }
                            // DriversLicense may also be a full path. Such a file is copied under
                            // its bare name, so "C:\scans\lic.jpg" becomes "IW8_Images\lic.jpg".
                            if (File.Exists(client.DriversLicense))
                                try { File.Copy(client.DriversLicense, copyPath + @"\" + client.DriversLicense.Substring(client.DriversLicense.LastIndexOf('\\') + 1)); } catch { }
                        }
                    }
                }
            }
            this.Cursor = Cursors.Default;
            // The flag is set back only when the loops finish. An exception from GetDirectories or
            // ReadCollection would leave it false and the cursor waiting.
            EDLibrary.TelretiaFileSyncEnabled = true;
        }

        /// <summary>
        /// Clearing the negative-balance box when inventory is turned off stops a disabled box from
        /// being saved as checked.
        /// </summary>
        private void chkInventory_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkInventory.Checked)
                chkNegInvBalance.Enabled = true;
            else
            {
                chkNegInvBalance.Enabled = false;
                chkNegInvBalance.Checked = false;
            }
        }

        /// <summary>
        /// The backup runs first. If it throws, the AppSettings update and the exit never happen,
        /// and the finally block still restores the cursor.
        /// </summary>
        private void btnResync_Click(object sender, EventArgs e)
        {
            // Nothing runs unless the user answers Yes.
            if (MessageBox.Show("This may take up to 30 minutes.  Do you wish to proceed?", "iW8 Resync", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                SqlCommand command = new SqlCommand();
                // A timeout of 0 lets the backup run without a time limit.
                command.CommandTimeout = 0;
                // The ticks suffix gives each backup a new file name. INIT overwrites any backup
                // sets already in that file.
                command.CommandText = "BACKUP DATABASE " + DBAccess.DatabaseName + " TO DISK = '" + DBAccess.DatabaseName + "_" + DateTime.Now.Ticks.ToString() + ".bak' WITH NAME = 'Weighing System Backup', INIT";
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    Engine.ExecuteCommand(command);
                    // This update runs with the same command object, so it also has no timeout,
                    // and it runs only after the backup has returned.
                    command.CommandText = "UPDATE AppSettings SET Value = '6.0' WHERE ID = 1";
                    Engine.ExecuteCommand(command);
                    MessageBox.Show("The software will now restart.  Please log back in once the software has closed.", "iW8 Resync", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Application.Exit closes all of the application's forms after the user
                    // dismisses the message above.
                    Application.Exit();
                }
                finally { this.Cursor = Cursors.Default; }
            }
        }

        /// <summary>
        /// Enables the CDN box only while image sync is checked. If the stored setting is false,
        /// the check never changes from the designer's false, so this handler does not run and the
        /// box stays disabled.
        /// </summary>
        private void chkSyncImagesFromWeb_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkSyncImagesFromWeb.Checked)
            {
                this.txtCDNURL.Enabled = true;
            }
            else
            {
                this.txtCDNURL.Enabled = false;
            }
        }

        /// <summary>
        /// The worker reports no progress or completion, so nothing in this class shows when the
        /// export has finished.
        /// </summary>
        private void btnExportPDFTickets_Click(object sender, EventArgs e)
        {
            // Removing the handler before adding it keeps exactly one subscription, however many
            // times the button is clicked. A click while a run is busy is ignored.
            m_PDFCreate.DoWork -= M_PDFCreate_DoWork;
            m_PDFCreate.DoWork += M_PDFCreate_DoWork;
            if (!m_PDFCreate.IsBusy)
                m_PDFCreate.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread and reads every order, then shows a ticket for each order in
        /// turn.
        /// </summary>
        private void M_PDFCreate_DoWork(object sender, DoWorkEventArgs e)
        {
            //1. Create a dictionary containing department ref number and ticket template value.
            GenericCollection orders = new GenericCollection("Orders");
            // Orders are read newest first and the loop below walks them backwards, so tickets are
            // made in ascending ID order. For example, IDs read as 9, 5, 2 are processed as 2, 5,
            // 9.
            orders.OrderBy = "ID DESC";

            orders.ReadCollection();

            // Only departments that are not deleted get a template entry, keyed by department
            // RefNo.
            GenericCollection departments = new GenericCollection("Departments");
            departments.Criteria = "RecordDeleted = 0";
            departments.ReadCollection();

            Dictionary<int, string> kvpDeptTicketTemplate = new Dictionary<int, string>();

            foreach (Department department in departments)
            {
                // The setting name is taken from the enum member's name, and the setting is looked
                // up for each department.
                var temp = DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), AppSettingsItems.TicketTemplate), null, null, department);

                // Dictionary.Add throws if two undeleted departments share a RefNo.
                kvpDeptTicketTemplate.Add(department.RefNo, temp.Value);
            }

            // Only the IDs are kept and the collection is disposed. Each order is then loaded
            // again with Read(id), one at a time.
            List<int> orderIDs = new List<int>();
            for (int i = orders.Count - 1; i >= 0; i--)
            {
                orderIDs.Add((orders[i] as Order).ID);
            }
            orders.Dispose();

            // One viewer is reused for all orders, and its properties are set again on each pass.
            // ExportPDF is only ever set to true, and the condition for it is the same on every
            // pass.
            OrderTicketViewer td = new OrderTicketViewer();

            foreach (int id in orderIDs)
            {
                Order order = new Order();
                order.Read(id);

                td.Registered = true;
                td.Order = order;
                td.Printer = null;
                td.ShiftPressed = false;
                td.MustSendEmails = false;
                td.MustPrint = false;
                td.IsMediaReport = false;
                string template;
                // Orders whose department is deleted or absent from the dictionary get a null
                // template.
                kvpDeptTicketTemplate.TryGetValue(order.Department.RefNo, out template);
                td.TicketTemplatePath = template;
                td.Copies = 1;
                // Both iW8 IDs must be non-zero; ControlToObject stores 0 when either field is
                // empty.
                if (BOLibrary.CurrentCompany.iW8_CompanyId != 0 && BOLibrary.CurrentCompany.iW8_LocationId != 0)
                {

                    td.ExportPDF = true;
                }
                td.Text = "PDF Ticket";
                // ShowReport is called once per order with the settings above.
                td.ShowReport();

                // A collection is forced after each ticket, so memory is reclaimed between orders
                // rather than left for the runtime to choose.
                GC.Collect();
            }
        }

        /// <summary>
        /// Attached to the selector's Load event in the designer, and does nothing.
        /// </summary>
        private void departmentsSelector_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Tabs 0 and 1 share one departments label and panel. Adding them to the selected page
        /// moves them out of the page they were on. Any other tab gets a new
        /// DefaultZipCodeEditorControl every time it is selected.
        /// </summary>
        private void SelectTabIndexChanged(object sender, EventArgs e)
        {
            // Only the tab control is wired to this handler. Any other sender would give a null
            // tc.
            TabControl tc = sender as TabControl;

            if (tc.SelectedIndex == 0 || tc.SelectedIndex == 1)
            {
                tc.Controls[tc.SelectedIndex].Controls.Add(lblDepartments);
                tc.Controls[tc.SelectedIndex].Controls.Add(panelDepartments);
            }
            else
                tc.Controls[tc.SelectedIndex].Controls.Add(new DefaultZipCodeEditorControl());
        }

        /// <summary>
        /// Cancelling the dialog leaves the colour as it was. A change marks the editor dirty
        /// through BackColorChanged.
        /// </summary>
        private void pnlColor_Click(object sender, EventArgs e)
        {
            // The dialog is modal and owned by this control.
            if (colorDialog.ShowDialog(this) == DialogResult.OK)
                pnlColor.BackColor = colorDialog.Color;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and it is not null. base.Dispose
            // runs in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.chkNegInvBalance = new System.Windows.Forms.CheckBox();
            this.chkInventory = new System.Windows.Forms.CheckBox();
            this.txtLocation = new TelreTia.Common.UIControls.InputTextBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.txtDescription = new TelreTia.Common.UIControls.InputTextBox();
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.txtRefNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblDepartments = new System.Windows.Forms.Label();
            this.panelDepartments = new System.Windows.Forms.Panel();
            this.departmentsSelector = new TelreTia.Common.Editors.SelectorControl();
            this.tpiW8 = new System.Windows.Forms.TabPage();
            this.btnExportPDFTickets = new System.Windows.Forms.Button();
            this.txtCDNURL = new TelreTia.Common.UIControls.InputTextBox();
            this.chkSyncImagesFromWeb = new System.Windows.Forms.CheckBox();
            this.btnResync = new System.Windows.Forms.Button();
            this.chkCloudConnection = new System.Windows.Forms.CheckBox();
            this.chkIW8Logging = new System.Windows.Forms.CheckBox();
            this.lblFileSync = new System.Windows.Forms.Label();
            this.btnFileSync = new System.Windows.Forms.Button();
            this.cmbSyncInterval = new System.Windows.Forms.ComboBox();
            this.lblSync = new System.Windows.Forms.Label();
            this.txtiW8LocationID = new TelreTia.Common.UIControls.InputTextBox();
            this.lbliW8LocationID = new System.Windows.Forms.Label();
            this.txtiW8CompanyID = new TelreTia.Common.UIControls.InputTextBox();
            this.lbliW8CompanyID = new System.Windows.Forms.Label();
            this.tpZipCodes = new System.Windows.Forms.TabPage();
            this.lblColor = new System.Windows.Forms.Label();
            this.pnlColor = new System.Windows.Forms.Panel();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.tab.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.panelDepartments.SuspendLayout();
            this.tpiW8.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab
            // 
            this.tab.Controls.Add(this.tpGeneral);
            this.tab.Controls.Add(this.tpiW8);
            this.tab.Controls.Add(this.tpZipCodes);
            this.tab.Dock = System.Windows.Forms.DockStyle.Top;
            this.tab.Location = new System.Drawing.Point(0, 0);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new System.Drawing.Size(361, 433);
            this.tab.TabIndex = 1;
            this.tab.TabStop = false;
            this.tab.SelectedIndexChanged += new System.EventHandler(this.SelectTabIndexChanged);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.lblColor);
            this.tpGeneral.Controls.Add(this.pnlColor);
            this.tpGeneral.Controls.Add(this.chkNegInvBalance);
            this.tpGeneral.Controls.Add(this.chkInventory);
            this.tpGeneral.Controls.Add(this.txtLocation);
            this.tpGeneral.Controls.Add(this.lblLocation);
            this.tpGeneral.Controls.Add(this.txtDescription);
            this.tpGeneral.Controls.Add(this.txtName);
            this.tpGeneral.Controls.Add(this.txtRefNo);
            this.tpGeneral.Controls.Add(this.lblDescription);
            this.tpGeneral.Controls.Add(this.lblRefNo);
            this.tpGeneral.Controls.Add(this.lblName);
            this.tpGeneral.Controls.Add(this.lblDepartments);
            this.tpGeneral.Controls.Add(this.panelDepartments);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(353, 407);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // chkNegInvBalance
            // 
            this.chkNegInvBalance.AutoSize = true;
            this.chkNegInvBalance.Location = new System.Drawing.Point(95, 139);
            this.chkNegInvBalance.Name = "chkNegInvBalance";
            this.chkNegInvBalance.Size = new System.Drawing.Size(186, 17);
            this.chkNegInvBalance.TabIndex = 27;
            this.chkNegInvBalance.Text = "Allow Negative Inventory Balance";
            this.chkNegInvBalance.UseVisualStyleBackColor = true;
            // 
            // chkInventory
            // 
            this.chkInventory.AutoSize = true;
            this.chkInventory.Location = new System.Drawing.Point(78, 124);
            this.chkInventory.Name = "chkInventory";
            this.chkInventory.Size = new System.Drawing.Size(131, 17);
            this.chkInventory.TabIndex = 26;
            this.chkInventory.Text = "Enable Selnovia. Inventory";
            this.chkInventory.UseVisualStyleBackColor = true;
            this.chkInventory.CheckedChanged += new System.EventHandler(this.chkInventory_CheckedChanged);
            // 
            // txtLocation
            // 
            this.txtLocation.BackColor = System.Drawing.SystemColors.Window;
            this.txtLocation.DisplayMask = null;
            this.txtLocation.ErrorIconOnLeft = false;
            this.txtLocation.Location = new System.Drawing.Point(78, 50);
            this.txtLocation.MaskColor = System.Drawing.Color.Yellow;
            this.txtLocation.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtLocation.MaskedDecimalDigits = 0;
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.Required = false;
            this.txtLocation.Size = new System.Drawing.Size(257, 20);
            this.txtLocation.TabIndex = 20;
            this.txtLocation.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(6, 53);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(48, 13);
            this.lblLocation.TabIndex = 25;
            this.lblLocation.Text = "Location";
            // 
            // txtDescription
            // 
            this.txtDescription.BackColor = System.Drawing.SystemColors.Window;
            this.txtDescription.DisplayMask = null;
            this.txtDescription.ErrorIconOnLeft = false;
            this.txtDescription.Location = new System.Drawing.Point(78, 73);
            this.txtDescription.MaskColor = System.Drawing.Color.Yellow;
            this.txtDescription.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtDescription.MaskedDecimalDigits = 0;
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Required = false;
            this.txtDescription.Size = new System.Drawing.Size(257, 84);
            this.txtDescription.TabIndex = 21;
            this.txtDescription.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.LightPink;
            this.txtName.DisplayMask = null;
            this.txtName.ErrorIconOnLeft = false;
            this.txtName.Location = new System.Drawing.Point(78, 28);
            this.txtName.MaskColor = System.Drawing.Color.Yellow;
            this.txtName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtName.MaskedDecimalDigits = 0;
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.Size = new System.Drawing.Size(257, 20);
            this.txtName.TabIndex = 19;
            this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtRefNo
            // 
            this.txtRefNo.BackColor = System.Drawing.Color.LightPink;
            this.txtRefNo.DisplayMask = null;
            this.txtRefNo.ErrorIconOnLeft = false;
            this.txtRefNo.Location = new System.Drawing.Point(78, 6);
            this.txtRefNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtRefNo.Masked = TelreTia.Common.UIControls.Mask.NonNegativeInteger;
            this.txtRefNo.MaskedDecimalDigits = 0;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Required = true;
            this.txtRefNo.Size = new System.Drawing.Size(137, 20);
            this.txtRefNo.TabIndex = 18;
            this.txtRefNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRefNo.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(6, 76);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(60, 13);
            this.lblDescription.TabIndex = 24;
            this.lblDescription.Text = "Description";
            // 
            // lblRefNo
            // 
            this.lblRefNo.AutoSize = true;
            this.lblRefNo.Location = new System.Drawing.Point(6, 9);
            this.lblRefNo.Name = "lblRefNo";
            this.lblRefNo.Size = new System.Drawing.Size(44, 13);
            this.lblRefNo.TabIndex = 23;
            this.lblRefNo.Text = "Ref No.";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 31);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 22;
            this.lblName.Text = "Name";
            // 
            // lblDepartments
            // 
            this.lblDepartments.AutoSize = true;
            this.lblDepartments.Location = new System.Drawing.Point(4, 185);
            this.lblDepartments.Name = "lblDepartments";
            this.lblDepartments.Size = new System.Drawing.Size(67, 13);
            this.lblDepartments.TabIndex = 22;
            this.lblDepartments.Text = "Departments";
            // 
            // panelDepartments
            // 
            this.panelDepartments.Controls.Add(this.departmentsSelector);
            this.panelDepartments.Location = new System.Drawing.Point(4, 200);
            this.panelDepartments.Name = "panelDepartments";
            this.panelDepartments.Padding = new System.Windows.Forms.Padding(3);
            this.panelDepartments.Size = new System.Drawing.Size(350, 200);
            this.panelDepartments.TabIndex = 0;
            this.panelDepartments.Text = "Departments";
            // 
            // departmentsSelector
            // 
            this.departmentsSelector.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.departmentsSelector.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.departmentsSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.departmentsSelector.FilterHeight = 42;
            this.departmentsSelector.IsSelector = false;
            this.departmentsSelector.LoadOnShow = false;
            this.departmentsSelector.Location = new System.Drawing.Point(3, 3);
            this.departmentsSelector.Name = "departmentsSelector";
            this.departmentsSelector.ObjectType = TelreTia.Common.Editors.Editors.Departments;
            this.departmentsSelector.ParentObject = null;
            this.departmentsSelector.QuickFilter = "";
            this.departmentsSelector.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.departmentsSelector.SelectedObjects = null;
            this.departmentsSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.departmentsSelector.ShowDeleted = false;
            this.departmentsSelector.Size = new System.Drawing.Size(344, 194);
            this.departmentsSelector.TabIndex = 28;
            this.departmentsSelector.Load += new System.EventHandler(this.departmentsSelector_Load);
            // 
            // tpiW8
            // 
            this.tpiW8.Controls.Add(this.btnExportPDFTickets);
            this.tpiW8.Controls.Add(this.txtCDNURL);
            this.tpiW8.Controls.Add(this.chkSyncImagesFromWeb);
            this.tpiW8.Controls.Add(this.btnResync);
            this.tpiW8.Controls.Add(this.chkCloudConnection);
            this.tpiW8.Controls.Add(this.chkIW8Logging);
            this.tpiW8.Controls.Add(this.lblFileSync);
            this.tpiW8.Controls.Add(this.btnFileSync);
            this.tpiW8.Controls.Add(this.cmbSyncInterval);
            this.tpiW8.Controls.Add(this.lblSync);
            this.tpiW8.Controls.Add(this.txtiW8LocationID);
            this.tpiW8.Controls.Add(this.lbliW8LocationID);
            this.tpiW8.Controls.Add(this.txtiW8CompanyID);
            this.tpiW8.Controls.Add(this.lbliW8CompanyID);
            this.tpiW8.Location = new System.Drawing.Point(4, 22);
            this.tpiW8.Name = "tpiW8";
            this.tpiW8.Size = new System.Drawing.Size(353, 407);
            this.tpiW8.TabIndex = 1;
            this.tpiW8.Text = "iW8";
            this.tpiW8.UseVisualStyleBackColor = true;
            // 
            // btnExportPDFTickets
            // 
            this.btnExportPDFTickets.Location = new System.Drawing.Point(225, 59);
            this.btnExportPDFTickets.Name = "btnExportPDFTickets";
            this.btnExportPDFTickets.Size = new System.Drawing.Size(122, 20);
            this.btnExportPDFTickets.TabIndex = 36;
            this.btnExportPDFTickets.Text = "Create PDF Tickets";
            this.btnExportPDFTickets.UseVisualStyleBackColor = true;
            this.btnExportPDFTickets.Click += new System.EventHandler(this.btnExportPDFTickets_Click);
            // 
            // txtCDNURL
            // 
            this.txtCDNURL.BackColor = System.Drawing.SystemColors.Window;
            this.txtCDNURL.DisplayMask = null;
            this.txtCDNURL.Enabled = false;
            this.txtCDNURL.ErrorIconOnLeft = false;
            this.txtCDNURL.Location = new System.Drawing.Point(151, 129);
            this.txtCDNURL.MaskColor = System.Drawing.Color.Yellow;
            this.txtCDNURL.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtCDNURL.MaskedDecimalDigits = 0;
            this.txtCDNURL.Name = "txtCDNURL";
            this.txtCDNURL.Required = false;
            this.txtCDNURL.Size = new System.Drawing.Size(196, 20);
            this.txtCDNURL.TabIndex = 35;
            // 
            // chkSyncImagesFromWeb
            // 
            this.chkSyncImagesFromWeb.AutoSize = true;
            this.chkSyncImagesFromWeb.Location = new System.Drawing.Point(9, 131);
            this.chkSyncImagesFromWeb.Name = "chkSyncImagesFromWeb";
            this.chkSyncImagesFromWeb.Size = new System.Drawing.Size(136, 17);
            this.chkSyncImagesFromWeb.TabIndex = 34;
            this.chkSyncImagesFromWeb.Text = "Sync Images from Web";
            this.chkSyncImagesFromWeb.UseVisualStyleBackColor = true;
            this.chkSyncImagesFromWeb.CheckedChanged += new System.EventHandler(this.chkSyncImagesFromWeb_CheckedChanged);
            // 
            // btnResync
            // 
            this.btnResync.Location = new System.Drawing.Point(225, 6);
            this.btnResync.Name = "btnResync";
            this.btnResync.Size = new System.Drawing.Size(122, 20);
            this.btnResync.TabIndex = 33;
            this.btnResync.Text = "Perform iW8 Resync";
            this.btnResync.UseVisualStyleBackColor = true;
            this.btnResync.Visible = false;
            this.btnResync.Click += new System.EventHandler(this.btnResync_Click);
            // 
            // chkCloudConnection
            // 
            this.chkCloudConnection.AutoSize = true;
            this.chkCloudConnection.Location = new System.Drawing.Point(9, 85);
            this.chkCloudConnection.Name = "chkCloudConnection";
            this.chkCloudConnection.Size = new System.Drawing.Size(145, 17);
            this.chkCloudConnection.TabIndex = 32;
            this.chkCloudConnection.Text = "Cloud Connected Device";
            this.chkCloudConnection.UseVisualStyleBackColor = true;
            // 
            // chkIW8Logging
            // 
            this.chkIW8Logging.AutoSize = true;
            this.chkIW8Logging.Location = new System.Drawing.Point(9, 108);
            this.chkIW8Logging.Name = "chkIW8Logging";
            this.chkIW8Logging.Size = new System.Drawing.Size(147, 17);
            this.chkIW8Logging.TabIndex = 32;
            this.chkIW8Logging.Text = "Enable iW8 Error Logging";
            this.chkIW8Logging.UseVisualStyleBackColor = true;
            // 
            // lblFileSync
            // 
            this.lblFileSync.ForeColor = System.Drawing.Color.Red;
            this.lblFileSync.Location = new System.Drawing.Point(225, 83);
            this.lblFileSync.Name = "lblFileSync";
            this.lblFileSync.Size = new System.Drawing.Size(122, 34);
            this.lblFileSync.TabIndex = 31;
            this.lblFileSync.Text = "RUN THIS ONE TIME ONLY";
            this.lblFileSync.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblFileSync.Visible = false;
            // 
            // btnFileSync
            // 
            this.btnFileSync.Location = new System.Drawing.Point(225, 32);
            this.btnFileSync.Name = "btnFileSync";
            this.btnFileSync.Size = new System.Drawing.Size(122, 20);
            this.btnFileSync.TabIndex = 30;
            this.btnFileSync.Text = "Run File Sync";
            this.btnFileSync.UseVisualStyleBackColor = true;
            this.btnFileSync.Visible = false;
            this.btnFileSync.Click += new System.EventHandler(this.dtnFileSync_Click);
            // 
            // cmbSyncInterval
            // 
            this.cmbSyncInterval.FormattingEnabled = true;
            this.cmbSyncInterval.Items.AddRange(new object[] {
            "5 Minutes",
            "15 Minutes",
            "30 Mintues",
            "60 Minutes",
            "On Login and Logoff",
            "Mobil",
            "Manual"});
            this.cmbSyncInterval.Location = new System.Drawing.Point(77, 58);
            this.cmbSyncInterval.Name = "cmbSyncInterval";
            this.cmbSyncInterval.Size = new System.Drawing.Size(142, 21);
            this.cmbSyncInterval.TabIndex = 29;
            this.cmbSyncInterval.SelectedIndexChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblSync
            // 
            this.lblSync.AutoSize = true;
            this.lblSync.Location = new System.Drawing.Point(6, 61);
            this.lblSync.Name = "lblSync";
            this.lblSync.Size = new System.Drawing.Size(60, 13);
            this.lblSync.TabIndex = 28;
            this.lblSync.Text = "Sync every";
            // 
            // txtiW8LocationID
            // 
            this.txtiW8LocationID.BackColor = System.Drawing.SystemColors.Window;
            this.txtiW8LocationID.DisplayMask = null;
            this.txtiW8LocationID.ErrorIconOnLeft = false;
            this.txtiW8LocationID.Location = new System.Drawing.Point(77, 32);
            this.txtiW8LocationID.MaskColor = System.Drawing.Color.Yellow;
            this.txtiW8LocationID.Masked = TelreTia.Common.UIControls.Mask.NonNegativeInteger;
            this.txtiW8LocationID.MaskedDecimalDigits = 0;
            this.txtiW8LocationID.Name = "txtiW8LocationID";
            this.txtiW8LocationID.Required = false;
            this.txtiW8LocationID.Size = new System.Drawing.Size(142, 20);
            this.txtiW8LocationID.TabIndex = 26;
            this.txtiW8LocationID.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtiW8LocationID.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lbliW8LocationID
            // 
            this.lbliW8LocationID.AutoSize = true;
            this.lbliW8LocationID.Location = new System.Drawing.Point(6, 35);
            this.lbliW8LocationID.Name = "lbliW8LocationID";
            this.lbliW8LocationID.Size = new System.Drawing.Size(62, 13);
            this.lbliW8LocationID.TabIndex = 27;
            this.lbliW8LocationID.Text = "Location ID";
            // 
            // txtiW8CompanyID
            // 
            this.txtiW8CompanyID.BackColor = System.Drawing.SystemColors.Window;
            this.txtiW8CompanyID.DisplayMask = null;
            this.txtiW8CompanyID.ErrorIconOnLeft = false;
            this.txtiW8CompanyID.Location = new System.Drawing.Point(77, 6);
            this.txtiW8CompanyID.MaskColor = System.Drawing.Color.Yellow;
            this.txtiW8CompanyID.Masked = TelreTia.Common.UIControls.Mask.NonNegativeInteger;
            this.txtiW8CompanyID.MaskedDecimalDigits = 0;
            this.txtiW8CompanyID.Name = "txtiW8CompanyID";
            this.txtiW8CompanyID.Required = false;
            this.txtiW8CompanyID.Size = new System.Drawing.Size(142, 20);
            this.txtiW8CompanyID.TabIndex = 24;
            this.txtiW8CompanyID.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtiW8CompanyID.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lbliW8CompanyID
            // 
            this.lbliW8CompanyID.AutoSize = true;
            this.lbliW8CompanyID.Location = new System.Drawing.Point(6, 9);
            this.lbliW8CompanyID.Name = "lbliW8CompanyID";
            this.lbliW8CompanyID.Size = new System.Drawing.Size(65, 13);
            this.lbliW8CompanyID.TabIndex = 25;
            this.lbliW8CompanyID.Text = "Company ID";
            // 
            // tpZipCodes
            // 
            this.tpZipCodes.Location = new System.Drawing.Point(4, 22);
            this.tpZipCodes.Name = "tpZipCodes";
            this.tpZipCodes.Size = new System.Drawing.Size(353, 407);
            this.tpZipCodes.TabIndex = 1;
            this.tpZipCodes.Text = "Zip Codes";
            this.tpZipCodes.UseVisualStyleBackColor = true;
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(248, 9);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(31, 13);
            this.lblColor.TabIndex = 107;
            this.lblColor.Text = "Color";
            // 
            // pnlColor
            // 
            this.pnlColor.BackColor = System.Drawing.Color.White;
            this.pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlColor.Location = new System.Drawing.Point(308, 6);
            this.pnlColor.Name = "pnlColor";
            this.pnlColor.Size = new System.Drawing.Size(27, 20);
            this.pnlColor.TabIndex = 106;
            this.pnlColor.BackColorChanged += new System.EventHandler(this.ObjectChanged);
            this.pnlColor.Click += new System.EventHandler(this.pnlColor_Click);
            // 
            // CompanyEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tab);
            this.Name = "CompanyEditorControl";
            this.Size = new System.Drawing.Size(361, 436);
            this.ObjectSaved += new System.EventHandler(this.CompanyEditorControl_ObjectSaved);
            this.tab.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.panelDepartments.ResumeLayout(false);
            this.tpiW8.ResumeLayout(false);
            this.tpiW8.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
