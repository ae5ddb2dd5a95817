using System;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
    public partial class SelectorControl
    {
        #region IUICustomize Members
        /// <summary>Tool bar texts in the current language; the filter panel follows.</summary>
        public void UpdateLanguage()
        {
            this.tsbAdd.Text = TelreTia.Common.Editors.Properties.Resources.Add;
            this.tsbModify.Text = TelreTia.Common.Editors.Properties.Resources.Modify;
            this.tsbDelete.Text = TelreTia.Common.Editors.Properties.Resources.Delete;
            this.tsdFilter.Text = TelreTia.Common.Editors.Properties.Resources.Filter;
            this.tsbFind.Text = TelreTia.Common.Editors.Properties.Resources.Find;
            this.tsbSelect.Text = TelreTia.Common.Editors.Properties.Resources.Select;
            this.tsbSchedule.Text = TelreTia.Common.Editors.Properties.Resources.Schedule;
            this.tsbExport.Text = TelreTia.Common.Editors.Properties.Resources.Export;
            this.tsbCopy.Text = TelreTia.Common.Editors.Properties.Resources.Copy;
            this.tsbPrint.Text = TelreTia.Common.Editors.Properties.Resources.Print;
            this.tsbAdjust.Text = TelreTia.Common.Editors.Properties.Resources.Adjust;
            if (m_filterControl != null)
                m_filterControl.UpdateLanguage();
        }

        /// <summary>Weights are shown with the default number of unit decimals.</summary>
        public void UpdateMU()
        {
            weightsFormat = "N" + EDLibrary.DefaultUnitDecimals;
        }

        /// <summary>Prices are shown with the default number of currency decimals.</summary>
        public void UpdatePrices()
        {
            pricesFormat = "N" + EDLibrary.DefaultCurrencyDecimals;
        }

        /// <summary>
        /// Reads the user's permission for the listed editor: read-only or denied users cannot
        /// add, modify or delete, and NoDelete users cannot delete.
        /// </summary>
        public void UpdateSecurity()
        {
            permission = EDLibrary.GetPermission(m_objectType);
            bool canWrite = permission != Permissions.ReadOnly && permission != Permissions.None;
            tsbAdd.Enabled = canWrite;
            tsbModify.Enabled = canWrite;
            tsbDelete.Enabled = canWrite && permission != Permissions.NoDelete;
        }
        #endregion

        /// <summary>In a modal picker, selecting ends the picker's window with OK.</summary>
        private void tsbSelect_Click(object sender, EventArgs e)
        {
            Form form = FindForm();
            if (m_IsSelector && form != null && form.Modal && SelectedObject != null)
                form.DialogResult = DialogResult.OK;
        }
    }
}
