/*
 * Builds the report viewer at load time. It lists the Stimulsoft .mrt templates in the
 * application's Reports folder, or, for the weighing system, first merges them into a shared
 * MediaPath\Reports folder and lists that folder instead. Each template becomes a row in a
 * grouped, localized report combo. It also fills the company list that scopes the filter
 * selectors. ReportsViewer_Load sets dirReports, files and m_HiddenReports before the list loaders
 * run. It sets m_FormLoaded only at the very end, so company selections made during loading do not
 * reload the filter combos twice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using TelreTia.Common.DBEngine;
using Stimulsoft.Report.Dialogs;
using TelreTia.Common.Localization;


namespace TelreTia.Common.Editors
{
    public partial class ReportsViewer : Content, IUICustomize
    {
        #region Form Events
        /// <summary>
        /// All setup runs inside one try, so any failure shows its full exception text and the
        /// finally block still restores the cursor. The license-based toolbar block runs after the
        /// try, so it applies even when loading failed.
        /// </summary>
        private void ReportsViewer_Load(object sender, System.EventArgs e)
        {
            try
            {
                EDLibrary.MainDockManager.FindForm().Cursor = Cursors.WaitCursor;

                // GetFiles with a pattern searches only the top directory, so files holds the
                // top-level .mrt templates and never anything from the Backup or System
                // subfolders.
                dirReports = new System.IO.DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory+"\\Reports");
                files = new System.IO.DirectoryInfo(dirReports.FullName).GetFiles("*.mrt");

                // The hidden-report setting is read for the current user, with an empty default
                // when none is stored.
                m_HiddenReports = BusinessObjects.DBAccess.GetAppSetting("HiddenReports", string.Empty, null, null, EDLibrary.CurrentUser);

                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                {
                    // The weighing system shows month-first dates in both filter pickers.
                    dateFrom.CustomFormat = "MM/dd/yyyy";
                    dateTo.CustomFormat = "MM/dd/yyyy";
                }

                // An extra Design button is added to the viewer toolbar. It starts disabled, and
                // its click goes to rptPreview_ClickPageDesignButton.
                buttonDesign = new Stimulsoft.Controls.Win.DotNetBar.ButtonItem();
                buttonDesign.ItemAlignment = Stimulsoft.Controls.Win.DotNetBar.eItemAlignment.Near;
                buttonDesign.ColorTable = Stimulsoft.Controls.Win.DotNetBar.eButtonColor.OrangeWithBackground;
                buttonDesign.Text = "Design";
                buttonDesign.Name = "buttonDesign";
                buttonDesign.Enabled = false;
                buttonDesign.Click += new EventHandler(rptPreview_ClickPageDesignButton);
                buttonDesign.FixedSize = new Size(65, 22);
                this.rptPreview.ToolBar.Items.Add(buttonDesign);

                UpdateLanguage();
                SetSize();
                // The report list lies over its place in the tool bar, which the form's font scaling does not move.
                cmbReports.Bounds = RectangleToClient(toolStrip1.RectangleToScreen(cmbReports1.Bounds));


                // Because && short-circuits, SetupSharedReports runs only for the weighing system,
                // so other applications never touch the media folder. A false result from it falls
                // through to the local listing.
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && SetupSharedReports())
                {
                    // The shared listing is taken after the sync, since the sync moves local
                    // templates into this folder.
                    shared_dirReports = new System.IO.DirectoryInfo(BOLibrary.MediaPath + "\\Reports");
                    shared_files = new System.IO.DirectoryInfo(shared_dirReports.FullName).GetFiles("*.mrt");

                    LoadReportsUSA();
                    LoadReportsSettingsUSA();
                    LoadFilterSettingsUSA();
                    LoadCompany();
                }
                else
                {
                    // The local path lists the templates that were found at the start of the load.
                    LoadReports();
                    LoadReportsSettings();
                    LoadFilterSettings();
                    LoadCompany();
                }
                // LoadCompany may already have selected a company, but that selection handler
                // skips LoadCombos while m_FormLoaded is false. This call is therefore the single
                // initial fill.
                LoadCombos();
                // The viewer takes the main window's size and position.
                this.Size = EDLibrary.MainDockManager.FindForm().Size;
                this.Location = EDLibrary.MainDockManager.FindForm().Location;
                m_FormLoaded = true;
            }
            catch (Exception E)
            {
                MessageBox.Show(E.ToString());
            }
            finally
            {
                EDLibrary.MainDockManager.FindForm().Cursor = Cursors.Default;
            }
            // For the EU application, the advanced toolbar button, its separator and the viewer's
            // design, new, delete and e-mail commands are shown only under an Unlimited license.
            // Other applications keep whatever visibility they already had.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.TelreTiaEU)
            {
                if (AppManagement.ManagerLibrary.LicenseManager.GetEULicenseTypeFromDB()!=TelretiaEULicenseType.Unlimited)
                {

                    this.tsbAdvanced.Visible = false;
                    this.toolStripSeparator2.Visible = false;
                    rptPreview.ShowPageDesign = false;
                    rptPreview.ShowPageNew = false;
                    rptPreview.ShowPageDelete = false;
                    rptPreview.ShowSendEMail = false;
                    rptPreview.ShowSendEMailDocumentFile = false;
                }
                else
                {
                    this.tsbAdvanced.Visible = true;
                    this.toolStripSeparator2.Visible = true;
                    rptPreview.ShowPageDesign = true;
                    rptPreview.ShowPageNew = true;
                    rptPreview.ShowPageDelete = true;
                    rptPreview.ShowSendEMail = true;
                    rptPreview.ShowSendEMailDocumentFile = true;
                }
            }


        }
        #endregion //Form Events

        #region Native Methods


        /// <summary>
        /// Syncs the local Reports folder into the shared MediaPath\Reports folder and returns true
        /// when the shared folder should be used. It returns false only when the shared folder
        /// cannot be created. If a local Backup folder exists, the backed-up templates
        /// are copied back into the local Reports folder so the local listing has files again.
        /// </summary>
        private bool SetupSharedReports()
        {
            // Creation is attempted only when the shared folder is missing. An existing folder
            // goes straight to the merge.
            if (!System.IO.Directory.Exists(BOLibrary.MediaPath + "\\Reports"))
            {
                try
                {
                    // One-time deploy...
                    System.IO.Directory.CreateDirectory(BOLibrary.MediaPath + "\\Reports");
                }
                catch (Exception E)
                {
                    // Switch to local mode...
                    if (System.IO.Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\Reports\\Backup"))
                    {
                        // CopyTo without overwrite throws for names already in the local folder,
                        // and that error is swallowed, so existing local files are kept and only
                        // missing ones are restored.
                        System.IO.FileInfo[] bak_files = new System.IO.DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "\\Reports\\Backup").GetFiles("*.*");
                        foreach (System.IO.FileInfo bak_file in bak_files)
                        {
                            try
                            {
                                bak_file.CopyTo(AppDomain.CurrentDomain.BaseDirectory + "\\Reports\\" + bak_file.Name);
                            }
                            catch { }
                        }
                    }
                    // False makes the caller list the local folder instead of the shared one.
                    return false;
                }
            }

            // Files move from the local folder (source) into the shared folder (target).
            System.IO.DirectoryInfo TargetDirectory = new System.IO.DirectoryInfo(BOLibrary.MediaPath + "\\Reports");
            System.IO.DirectoryInfo SourceDirectory = new System.IO.DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "\\Reports");

            System.IO.FileInfo[] t_files = null;
            System.IO.FileInfo[] s_files = null;

            // A failed creation returns false above, so the shared folder exists at this point.
            t_files = new System.IO.DirectoryInfo(TargetDirectory.FullName).GetFiles("*.*");
            // Both listings use "*.*", so every file takes part in the merge, not only .mrt
            // templates.
            s_files = new System.IO.DirectoryInfo(SourceDirectory.FullName).GetFiles("*.*");

            // Before anything is moved away, every local file is copied into Backup, replacing any
            // older backup copy by deleting it first. Backup therefore mirrors the latest local
            // set.
            if (s_files.Length!=0)
            {
                // CreateDirectory does nothing when Backup already exists.
                System.IO.Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "\\Reports\\Backup");
                foreach (System.IO.FileInfo s_file in s_files)
                {
                    try
                    {
                        if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\Reports\\Backup\\" + s_file.Name))
                            new System.IO.FileInfo(AppDomain.CurrentDomain.BaseDirectory + "\\Reports\\Backup\\" + s_file.Name).Delete();

                        s_file.CopyTo(AppDomain.CurrentDomain.BaseDirectory + "\\Reports\\Backup\\" + s_file.Name);
                    }
                    catch { }
                }
            }

            // An empty local folder is the normal state after an earlier sync. The backup set is
            // then copied into the local folder and offered again, so Backup itself is left intact,
            // and matching files are dropped by the hash check below.
            if (s_files.Length==0)
            {
                foreach (System.IO.FileInfo bak_file in new System.IO.DirectoryInfo(SourceDirectory.FullName + "\\Backup").GetFiles("*.*"))
                {
                    try
                    {
                        // The copy keeps the backup's creation time for the newer-file test below.
                        bak_file.CopyTo(SourceDirectory.FullName + "\\" + bak_file.Name).CreationTime = bak_file.CreationTime;
                    }
                    catch { }
                }
                // The listing is read again so the restored copies take part in the steps below.
                s_files = new System.IO.DirectoryInfo(SourceDirectory.FullName).GetFiles("*.*");
            }

            // When the shared folder is empty, every local file is moved in unchanged, which
            // leaves the local folder empty until the next sync restores it from Backup.
            if (t_files.Length==0)
            {
                foreach (System.IO.FileInfo s_file in s_files)
                {
                    try
                    {
                        // When the source was restored from Backup, only the local copy is
                        // moved.
                        s_file.MoveTo(TargetDirectory.FullName + "\\" + s_file.Name);
                    }
                    catch { }
                }
            }
            else
            {
                // When the shared folder already has files, each local file is merged by name: a
                // file missing from the shared folder is moved in, and a name clash is settled by
                // comparing content and then creation time.
                foreach (System.IO.FileInfo s_file in s_files)
                {
                    if (System.IO.File.Exists(TargetDirectory.FullName + "\\" + s_file.Name))
                    {
                        System.IO.FileInfo t_file = new System.IO.FileInfo(TargetDirectory.FullName + "\\" + s_file.Name);

                        // Both files are hashed with the default HashAlgorithm to compare their
                        // content rather than their sizes or dates.
                        System.Security.Cryptography.HashAlgorithm hashAlgorithm = System.Security.Cryptography.HashAlgorithm.Create();
                        System.IO.FileStream sFileStream = new System.IO.FileStream(s_file.FullName, System.IO.FileMode.Open);
                        System.IO.FileStream tFileStream = new System.IO.FileStream(t_file.FullName, System.IO.FileMode.Open);

                        byte[] sFileHash = hashAlgorithm.ComputeHash(sFileStream);
                        byte[] tFileHash = hashAlgorithm.ComputeHash(tFileStream);

                        sFileStream.Close();
                        tFileStream.Close();

                        // The hashes are compared as hex strings. Identical content deletes the
                        // local copy and keeps the shared one.
                        if (BitConverter.ToString(sFileHash) == BitConverter.ToString(tFileHash))
                        {
                            s_file.Delete();
                        }
                        else
                        {
                            // Fisierul aflat in folderul shared este mai vechi
                            if (s_file.CreationTime > t_file.CreationTime)
                            {
                                try
                                {
                                    t_file.Delete();
                                    s_file.MoveTo(TargetDirectory.FullName + "\\" + s_file.Name);
                                }
                                catch { }
                            }
                            else
                            {
                                // When the shared copy is as new or newer, the local copy is
                                // dropped. Backup still holds its content.
                                s_file.Delete();
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            // A name found only locally is moved into the shared folder. A failed
                            // move leaves the file in the local folder.
                            s_file.MoveTo(TargetDirectory.FullName + "\\" + s_file.Name);
                        }
                        catch { }
                    }
                }
            }

            // Only the path where the shared folder exists reaches this point.
            m_UseSharedFolder = true;
            // Reaching this point means the shared folder exists, whatever the individual file
            // operations did.
            return true;
        }
        #endregion //Native Methods

        #region Custom Methods Needed
        private void SetSize()
        {
            // The filter row is as tall as the lowest visible filter control's Top plus 90 pixels.
            // For example, visible controls at Top 0, 30 and 60 give a height of 60 + 90 = 150.
            if (m_FilterVisible)
            {
                int m_FilterHeight = 0;
                foreach (Control ctlChild in this.flowLayoutPanel1.Controls)
                {
                    if (ctlChild.Top > m_FilterHeight & ctlChild.Visible)
                        m_FilterHeight = ctlChild.Top;
                }
                tableLayoutPanel1.RowStyles[0].Height = m_FilterHeight + 90;
                tableLayoutPanel1.RowStyles[0].SizeType = SizeType.Absolute;
            }
            else
            {
                // With the filter hidden, row 0 collapses to zero height and row 1 sizes to its
                // content.
                tableLayoutPanel1.RowStyles[0].SizeType = SizeType.Absolute;
                tableLayoutPanel1.RowStyles[0].Height = 0;
                tableLayoutPanel1.RowStyles[1].SizeType = SizeType.AutoSize;
            }
            try
            {
                // The weighing system always opens the viewer maximized. Any error setting the
                // window state is ignored.
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    this.WindowState = FormWindowState.Maximized;
            }
            catch
            {

            }
        }
        /// <summary>
        /// Fills cmbReports from the local template list. A missing folder leaves the combo as it
        /// was. An empty folder leaves it unbound and empty.
        /// </summary>
        private void LoadReports()
        {
            try
            {
                if (dirReports.Exists)
                {
                    cmbReports.DataSource = null;
                    cmbReports.Items.Clear();
                    if (files.Length != 0)
                    {
                        // Value holds the full path, Display the text shown and Group the heading
                        // the row is listed under.
                        System.Data.DataTable dataTable = new System.Data.DataTable();
                        dataTable.Columns.Add("Value");
                        dataTable.Columns.Add("Display");
                        dataTable.Columns.Add("Group");

                        // The weighing system skips files with the Hidden file attribute. Other
                        // applications instead skip names for which GetReportHidden returns true.
                        if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                        {
                            for (int i = 0; i < files.Length; i++)
                                if ((files[i].Attributes & System.IO.FileAttributes.Hidden) != System.IO.FileAttributes.Hidden)
                                {
                                    try
                                    {
                                        // The resource key is the file name with ".mrt" removed.
                                        // When such a resource exists, its text in
                                        // LocLibrary.CultureInfo replaces the file-derived display
                                        // name.
                                        bool bResourceExists = !string.IsNullOrEmpty(Properties.Resources.ResourceManager.GetString(files[i].Name.Replace(".mrt", "")));
                                        // A name with an underscore is split at its first
                                        // underscore. For example, "Sales_Monthly.mrt" gets the
                                        // group "Sales" and the display name "Monthly".
                                        if (files[i].Name.Trim().Contains("_"))
                                        {
                                            #region Localised
                                            string pGroup = files[i].Name.Substring(0, files[i].Name.IndexOf('_'));
                                            string strName = files[i].Name.Substring(files[i].Name.IndexOf('_') + 1);
                                            dataTable.Rows.Add(new object[] { files[i].FullName, bResourceExists ? Properties.Resources.ResourceManager.GetString(files[i].Name.Replace(".mrt", ""), LocLibrary.CultureInfo) : strName.Replace(".mrt", ""), pGroup });
                                            #endregion Localised
                                        }
                                        else
                                        {
                                            // Here the name has no underscore, so the prefix
                                            // Replace calls below change nothing. The name picks
                                            // the WeighingsList, WeighingsGrouped or Total group
                                            // by substring, checked in that order, and any other
                                            // name goes to General.
                                            if (!files[i].Name.Trim().Contains("WeighingsList") && !files[i].Name.Trim().Contains("WeighingsGrouped") && !files[i].Name.Trim().Contains("Total"))

                                                #region Localised
                                                dataTable.Rows.Add(new object[] { files[i].FullName, bResourceExists ? Properties.Resources.ResourceManager.GetString(files[i].Name.Replace(".mrt", ""), LocLibrary.CultureInfo) : files[i].Name.Replace(".mrt", ""), TelreTia.Common.Editors.Properties.Resources.General });
                                            #endregion Localised

                                            else if (files[i].Name.Trim().Contains("WeighingsList"))

                                                #region Localised
                                                dataTable.Rows.Add(new object[] { files[i].FullName, bResourceExists ? Properties.Resources.ResourceManager.GetString(files[i].Name.Replace(".mrt", ""), LocLibrary.CultureInfo) : files[i].Name.Replace(".mrt", "").Replace("WeighingsList_", string.Empty), TelreTia.Common.Editors.Properties.Resources.WeighingsList });
                                            #endregion Localised

                                            else if (files[i].Name.Trim().Contains("WeighingsGrouped"))

                                                #region Localised
                                                dataTable.Rows.Add(new object[] { files[i].FullName, bResourceExists ? Properties.Resources.ResourceManager.GetString(files[i].Name.Replace(".mrt", ""), LocLibrary.CultureInfo) : files[i].Name.Replace(".mrt", "").Replace("WeighingsGrouped_", string.Empty), TelreTia.Common.Editors.Properties.Resources.Group });
                                            #endregion Localised
                                            else if (files[i].Name.Trim().Contains("Total"))

                                                #region Localised
                                                dataTable.Rows.Add(new object[] { files[i].FullName, bResourceExists ? Properties.Resources.ResourceManager.GetString(files[i].Name.Replace(".mrt", ""), LocLibrary.CultureInfo) : files[i].Name.Replace(".mrt", "").Replace("Total_", string.Empty), TelreTia.Common.Editors.Properties.Resources.Total });
                                            #endregion Localised
                                        }
                                    }
                                    catch
                                    {

                                    }
                                }
                        }
                        else
                        {
                            
                            // Outside the weighing system there is no underscore split. For
                            // example, "WeighingsList_Daily.mrt" is shown as "Daily" under the
                            // WeighingsList group, and "Invoices.mrt" is shown as "Invoices" under
                            // General.
                            for (int i = 0; i < files.Length; i++)
                            {
                                if (!GetReportHidden(files[i].Name))
                                {
                                    // A file whose row cannot be built is skipped without a
                                    // message, and the loop goes on with the next file.
                                    try
                                    {
                                        bool bResourceExists = !string.IsNullOrEmpty(Properties.Resources.ResourceManager.GetString(files[i].Name.Replace(".mrt", "")));
                                        if (!files[i].Name.Trim().Contains("WeighingsList") && !files[i].Name.Trim().Contains("WeighingsGrouped") && !files[i].Name.Trim().Contains("Total"))
                                            #region Localised
                                            dataTable.Rows.Add(new object[] { files[i].FullName, bResourceExists ? Properties.Resources.ResourceManager.GetString(files[i].Name.Replace(".mrt", ""), LocLibrary.CultureInfo) : files[i].Name.Replace(".mrt", ""), TelreTia.Common.Editors.Properties.Resources.General });
                                        #endregion Localised

                                        else if (files[i].Name.Trim().Contains("WeighingsList"))
                                            #region Localised
                                            dataTable.Rows.Add(new object[] { files[i].FullName, bResourceExists ? Properties.Resources.ResourceManager.GetString(files[i].Name.Replace(".mrt", ""), LocLibrary.CultureInfo) : files[i].Name.Replace(".mrt", "").Replace("WeighingsList_", string.Empty), TelreTia.Common.Editors.Properties.Resources.WeighingsList });
                                        #endregion Localised

                                        else if (files[i].Name.Trim().Contains("WeighingsGrouped"))
                                            #region Localised
                                            dataTable.Rows.Add(new object[] { files[i].FullName, bResourceExists ? Properties.Resources.ResourceManager.GetString(files[i].Name.Replace(".mrt", ""), LocLibrary.CultureInfo) : files[i].Name.Replace(".mrt", "").Replace("WeighingsGrouped_", string.Empty), TelreTia.Common.Editors.Properties.Resources.Group });
                                        #endregion Localised
                                        else if (files[i].Name.Trim().Contains("Total"))
                                            #region Localised
                                            dataTable.Rows.Add(new object[] { files[i].FullName, bResourceExists ? Properties.Resources.ResourceManager.GetString(files[i].Name.Replace(".mrt", ""), LocLibrary.CultureInfo) : files[i].Name.Replace(".mrt", "").Replace("Total_", string.Empty), TelreTia.Common.Editors.Properties.Resources.Total });
                                        #endregion Localised
                                    }
                                    catch
                                    {

                                    }

                                }
                            }
                        }

                        // System reports are appended to the same table only when
                        // ShowSystemReports is set and the main folder has at least one template.
                        if (ShowSystemReports)
                            LoadSystemReports(dataTable);

                        // Rows are grouped by Group and shown by Display, bound through the
                        // table's DefaultView. SelectedIndex -1 leaves no report chosen.
                        cmbReports.MaxDropDownItems = 50;
                        cmbReports.GroupMember = "Group";
                        cmbReports.DisplayMember = "Display";
                        cmbReports.DataSource = dataTable.DefaultView;
                        cmbReports.SelectedIndex = -1;
                    }
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Appends the non-hidden .mrt files from Reports\System to the given table, all under the
        /// General group and localized the same way. A missing folder adds nothing.
        /// </summary>
        private void LoadSystemReports(System.Data.DataTable dt)
        {
            System.IO.DirectoryInfo dirSystemReports = new System.IO.DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "\\Reports\\System");

            if (!dirSystemReports.Exists)
                return;

            System.IO.FileInfo[] files = new System.IO.DirectoryInfo(dirSystemReports.FullName).GetFiles("*.mrt");

            for (int i = 0; i < files.Length; i++)
                if ((files[i].Attributes & System.IO.FileAttributes.Hidden) != System.IO.FileAttributes.Hidden)
                {
                    try
                    {
                        bool bResourceExists = !string.IsNullOrEmpty(Properties.Resources.ResourceManager.GetString(files[i].Name.Replace(".mrt", "")));
                        dt.Rows.Add(new object[] { files[i].FullName, bResourceExists ? Properties.Resources.ResourceManager.GetString(files[i].Name.Replace(".mrt", ""), LocLibrary.CultureInfo) : files[i].Name.Replace(".mrt", ""), TelreTia.Common.Editors.Properties.Resources.General });
                    }
                    catch
                    {

                    }
                }
        }
        /// <summary>
        /// Builds the same three-column, grouped list as the weighing branch of LoadReports. It
        /// reads the shared folder's files, filters only by the Hidden attribute and adds no system
        /// reports.
        /// </summary>
        private void LoadReportsUSA()
        {
            try
            {
                if (shared_dirReports.Exists)
                {
                    cmbReports.DataSource = null;
                    cmbReports.Items.Clear();
                    if (shared_files.Length != 0)
                    {
                        System.Data.DataTable dataTable = new System.Data.DataTable();
                        dataTable.Columns.Add("Value");
                        dataTable.Columns.Add("Display");
                        dataTable.Columns.Add("Group");

                        for (int k = 0; k < shared_files.Length; k++)
                            if ((shared_files[k].Attributes & System.IO.FileAttributes.Hidden) != System.IO.FileAttributes.Hidden)
                            {
                                try
                                {
                                    bool bResourceExists = !string.IsNullOrEmpty(Properties.Resources.ResourceManager.GetString(shared_files[k].Name.Replace(".mrt", "")));
                                    // The underscore split follows the same rule as in
                                    // LoadReports: the text before the first underscore is the
                                    // group, and the rest, minus ".mrt", is the display name.
                                    if (shared_files[k].Name.Trim().Contains("_"))
                                    {
                                        #region Localised
                                        string pGroup = shared_files[k].Name.Substring(0, shared_files[k].Name.IndexOf('_'));
                                        string strName = shared_files[k].Name.Substring(shared_files[k].Name.IndexOf('_') + 1);
                                        dataTable.Rows.Add(new object[] { shared_files[k].FullName, bResourceExists ? Properties.Resources.ResourceManager.GetString(shared_files[k].Name.Replace(".mrt", ""), LocLibrary.CultureInfo) : strName.Replace(".mrt", ""), pGroup });
                                        #endregion Localised
                                    }
                                    else
                                    {
                                        // A name without an underscore is grouped by substring:
                                        // WeighingsList first, then WeighingsGrouped, then Total,
                                        // otherwise General.
                                        if (!shared_files[k].Name.Trim().Contains("WeighingsList") && !shared_files[k].Name.Trim().Contains("WeighingsGrouped") && !shared_files[k].Name.Trim().Contains("Total"))

                                            #region Localised
                                            dataTable.Rows.Add(new object[] { shared_files[k].FullName, bResourceExists ? Properties.Resources.ResourceManager.GetString(shared_files[k].Name.Replace(".mrt", ""), LocLibrary.CultureInfo) : shared_files[k].Name.Replace(".mrt", ""), TelreTia.Common.Editors.Properties.Resources.General });
                                        #endregion Localised

                                        else if (shared_files[k].Name.Trim().Contains("WeighingsList"))

                                            #region Localised
                                            dataTable.Rows.Add(new object[] { shared_files[k].FullName, bResourceExists ? Properties.Resources.ResourceManager.GetString(shared_files[k].Name.Replace(".mrt", ""), LocLibrary.CultureInfo) : shared_files[k].Name.Replace(".mrt", "").Replace("WeighingsList_", string.Empty), TelreTia.Common.Editors.Properties.Resources.WeighingsList });
                                        #endregion Localised

                                        else if (shared_files[k].Name.Trim().Contains("WeighingsGrouped"))

                                            #region Localised
                                            dataTable.Rows.Add(new object[] { shared_files[k].FullName, bResourceExists ? Properties.Resources.ResourceManager.GetString(shared_files[k].Name.Replace(".mrt", ""), LocLibrary.CultureInfo) : shared_files[k].Name.Replace(".mrt", "").Replace("WeighingsGrouped_", string.Empty), TelreTia.Common.Editors.Properties.Resources.Group });
                                        #endregion Localised
                                        else if (shared_files[k].Name.Trim().Contains("Total"))

                                            #region Localised
                                            dataTable.Rows.Add(new object[] { shared_files[k].FullName, bResourceExists ? Properties.Resources.ResourceManager.GetString(shared_files[k].Name.Replace(".mrt", ""), LocLibrary.CultureInfo) : shared_files[k].Name.Replace(".mrt", "").Replace("Total_", string.Empty), TelreTia.Common.Editors.Properties.Resources.Total });
                                        #endregion Localised
                                    }
                                }
                                catch
                                {

                                }
                            }


                        // The combo is rebound to the new table and left with no report selected.
                        cmbReports.MaxDropDownItems = 50;
                        cmbReports.GroupMember = "Group";
                        cmbReports.DisplayMember = "Display";
                        cmbReports.DataSource = dataTable.DefaultView;
                        cmbReports.SelectedIndex = -1;
                    }
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Runs only when the company/department group is visible. It lists non-deleted companies
        /// owning at least one department that the current user has a ProfilePermissions row for,
        /// ordered by name.
        /// </summary>
        private void LoadCompany()
        {


            if (grpCompanyDepartment.Visible)
            {
                GenericCollection collCompanies = new GenericCollection("Companies");
                collCompanies.Criteria = "RecordDeleted = 0";
                // The user ID is inserted as text into the subquery that limits companies to the
                // user's permitted departments.
                collCompanies.Criteria += "AND ID IN (SELECT CompanyID FROM Departments WHERE Departments.ID IN (SELECT DepartmentID FROM ProfilePermissions WHERE UserID = " + EDLibrary.CurrentUser.ID.ToString() + "))";
                collCompanies.OrderBy = "Name";
                collCompanies.ReadCollection();
                cmbCompany.Items.Clear();
                foreach (BusinessObjects.Company objCompany in collCompanies)
                    cmbCompany.Items.Add(objCompany);
                // Sorted reorders the items by the text the combo shows for each Company object.
                cmbCompany.Sorted = true;
                // With UseCurrentDepartmentOnReports, the current company is assigned through
                // CompanyFromDataExport. Otherwise the first listed company is selected, which
                // raises cmbCompany_SelectedIndexChanged.
                if (EDLibrary.UseCurrentDepartmentOnReports)
                    CompanyFromDataExport = BusinessObjects.BOLibrary.CurrentCompany;
                else
                {
                    if (cmbCompany.Items.Count > 0)
                        cmbCompany.SelectedIndex = 0;
                    
                }

            }
        }

        #endregion //Custom Methods
        #region Event Handling

        /// <summary>
        /// Applies the chosen company to the filters: it stores the company ID, reloads the filter
        /// combos once the form has loaded, and scopes the quick selectors to that company. Any
        /// error is swallowed.
        /// </summary>
        private void cmbCompany_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (grpCompanyDepartment.Visible)
                {
                    // Index -1 means the list was cleared or nothing is chosen, so the filters
                    // keep their previous company.
                    if (!(cmbCompany.SelectedIndex == -1))
                    {
                        m_CurrentCompany = ((BusinessObjects.Company)cmbCompany.SelectedItem).ID;

                        if (m_FormLoaded)
                            LoadCombos();

                        // The chained assignment gives all six quick selectors the same selected
                        // Company object as their parent.
                        vehicleQuickSelector.ParentObject = customerQuickSelector.ParentObject = supplierQuickSelector.ParentObject = fromPlaceQuickSelector.ParentObject = toPlaceQuickSelector.ParentObject =
                            productQuickSelector.ParentObject = (cmbCompany.SelectedItem as TelreTia.Common.BusinessObjects.Company);
                        // Weighings are limited to departments whose CompanyID equals the selected
                        // company's ID.
                        weighingQuickSelector.Criteria = "DepartmentID IN (SELECT ID FROM Departments WHERE CompanyID = " + ((BusinessObjects.Company)cmbCompany.SelectedItem).ID.ToString() + ")";
                    }
                }
            }
            catch { }
        }
        #endregion //Event Handling


    }
}
