using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    public partial class ReportsViewer : Content, IUICustomize
    {
        private const string FilterSettingName = "ReportFilters";
        // The filter menu's check marks as the designer sets them, taken before the user's are applied.
        private readonly Dictionary<string, bool> m_DefaultFilterChecks = new Dictionary<string, bool>();

        #region Report list and filter settings

        /// <summary>
        /// The Show button's drop-down lists every report template with a check mark for the
        /// visible ones; ShowHide_Reports hides or shows a report when its mark changes.
        /// </summary>
        private void LoadReportsSettings()
        {
            FillReportsMenu(files);
        }

        /// <summary>Same list for the reports of the shared folder.</summary>
        private void LoadReportsSettingsUSA()
        {
            FillReportsMenu(shared_files);
        }

        private void FillReportsMenu(FileInfo[] reports)
        {
            tsbShow.DropDownItems.Clear();
            if (reports == null) return;
            foreach (FileInfo report in reports)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(report.Name.Replace(".mrt", string.Empty));
                item.Name = report.FullName;
                item.CheckOnClick = true;
                item.Checked = (report.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden && !GetReportHidden(report.Name);
                item.CheckedChanged += new EventHandler(ShowHide_Reports);
                tsbShow.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// The filter menu items the user changed from their designer state are kept per user
        /// (AppSetting ReportFilters: the names of the items switched off, and with a leading "+"
        /// those switched on).
        /// </summary>
        private void LoadFilterSettings()
        {
            AppSetting setting = DBAccess.GetAppSetting(FilterSettingName, string.Empty, null, null, EDLibrary.CurrentUser);
            List<string> hidden = new List<string>((setting.Value ?? string.Empty).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            foreach (ToolStripItem item in tbsFilter.DropDownItems)
            {
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                if (menuItem == null || string.IsNullOrEmpty(menuItem.Name)) continue;
                if (!m_DefaultFilterChecks.ContainsKey(menuItem.Name)) m_DefaultFilterChecks[menuItem.Name] = menuItem.Checked;
                bool defaultChecked = m_DefaultFilterChecks[menuItem.Name];
                bool isChecked = hidden.Contains(menuItem.Name) ? false : (hidden.Contains("+" + menuItem.Name) || defaultChecked);
                if (menuItem.Checked != isChecked) menuItem.Checked = isChecked;
            }
        }

        private void LoadFilterSettingsUSA()
        {
            LoadFilterSettings();
        }

        /// <summary>Writes the filter menu's state (not while the viewer is still loading).</summary>
        private void SaveFilterSettings()
        {
            if (!m_FormLoaded) return;
            StringBuilder value = new StringBuilder();
            foreach (ToolStripItem item in tbsFilter.DropDownItems)
            {
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                if (menuItem == null || string.IsNullOrEmpty(menuItem.Name)) continue;
                bool defaultChecked = m_DefaultFilterChecks.ContainsKey(menuItem.Name) ? m_DefaultFilterChecks[menuItem.Name] : true;
                if (!menuItem.Checked && defaultChecked) value.Append(menuItem.Name).Append(',');
                else if (menuItem.Checked && !defaultChecked) value.Append('+').Append(menuItem.Name).Append(',');
            }
            AppSetting setting = DBAccess.GetAppSetting(FilterSettingName, string.Empty, null, null, EDLibrary.CurrentUser);
            setting.Value = value.ToString().TrimEnd(',');
            setting.Write();
        }

        #endregion

        #region Criteria

        /// <summary>
        /// The departments of the selected (else the current) company the user may see weighings
        /// of, as a comma-separated ID list.
        /// </summary>
        private string GetAllowedDepartments()
        {
            Company company = cmbCompany.SelectedItem as Company ?? BOLibrary.CurrentCompany;
            List<string> ids = new List<string>();
            foreach (Department department in company.GetDepartments(EDLibrary.CurrentUser))
                if (EDLibrary.GetPermission(Editors.OrdersView, department) != Permissions.None)
                    ids.Add(department.ID.ToString());
            return string.Join(",", ids.ToArray());
        }

        /// <summary>
        /// The WHERE part added to a report whose data source is a plain query: client, project
        /// and company filters, each given as an ID list (quoted or not) or "Null" for none. Only
        /// the digits and commas of the lists are taken over.
        /// </summary>
        private string CreateSQLCritera(string reportAlias, string clientIDs, string projectIDs, string companyID)
        {
            List<string> criteria = new List<string>();
            string ids = IDList(clientIDs);
            if (ids.Length > 0) criteria.Add("ClientID IN (" + ids + ")");
            ids = IDList(projectIDs);
            if (ids.Length > 0) criteria.Add("ProjectID IN (" + ids + ")");
            ids = IDList(companyID);
            if (ids.Length > 0) criteria.Add("CompanyID IN (" + ids + ")");
            return criteria.Count == 0 ? string.Empty : " WHERE " + string.Join(" AND ", criteria.ToArray());
        }

        private static string IDList(string value)
        {
            if (string.IsNullOrEmpty(value) || value.Trim().Equals("Null", StringComparison.OrdinalIgnoreCase)) return string.Empty;
            List<string> ids = new List<string>();
            foreach (string part in value.Replace("'", string.Empty).Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id) && id > 0) ids.Add(id.ToString());
            }
            return string.Join(",", ids.ToArray());
        }

        #endregion

        #region Handlers

        /// <summary>The end date follows a start date moved past it.</summary>
        private void dateFrom_ValueChanged(object sender, EventArgs e)
        {
            if (dateTo.Value < dateFrom.Value) dateTo.Value = dateFrom.Value;
        }

        /// <summary>The project list offers the projects of the one chosen customer.</summary>
        private void projectQuickSelector_Enter(object sender, EventArgs e)
        {
            projectQuickSelector.ParentObject = customerQuickSelector.SelectedObject as Client;
        }

        /// <summary>The subproject list offers the subprojects of the chosen project.</summary>
        private void subprojectQuickSelector_Enter(object sender, EventArgs e)
        {
            subprojectQuickSelector.ParentObject = projectQuickSelector.SelectedObject as Project;
        }

        /// <summary>
        /// Advanced menu: a new report (an empty template in the reports folder), the report
        /// designer, or restoring the default list (every report shown again). The button itself
        /// opens the menu.
        /// </summary>
        private void tsbAdvanced_ButtonClick(object sender, EventArgs e)
        {
            if (sender == tsbNewReport)
            {
                string name = string.Empty;
                if (new InputBox().Show("New Report", Properties.Resources.Name, ref name, 300, 120) != DialogResult.OK || string.IsNullOrEmpty(name.Trim())) return;
                name = name.Trim();
                string file = Path.Combine(dirReports.FullName, name.EndsWith(".mrt") ? name : name + ".mrt");
                if (File.Exists(file))
                {
                    MessageBox.Show(file, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                new Stimulsoft.Report.StiReport().Save(file);
                files = new DirectoryInfo(dirReports.FullName).GetFiles("*.mrt");
                LoadReports();
                FillReportsMenu(files);
            }
            else if (sender == tsbReportDesigner)
                rptPreview_ClickPageDesignButton(sender, e);
            else if (sender == tsbRestoreDefaultReports)
            {
                foreach (FileInfo file in new DirectoryInfo(dirReports.FullName).GetFiles("*.mrt"))
                    if ((file.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden) file.Attributes = FileAttributes.Normal;
                m_HiddenReports.ValueEx = string.Empty;
                m_HiddenReports.Write();
                files = new DirectoryInfo(dirReports.FullName).GetFiles("*.mrt");
                LoadReports();
                FillReportsMenu(files);
            }
            else
                tsbAdvanced.ShowDropDown();
        }

        /// <summary>The report designer is not part of the installed report component.</summary>
        private void rptPreview_ClickPageDesignButton(object sender, EventArgs e)
        {
            MessageBox.Show("The report designer is not available.", Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion
    }
}
