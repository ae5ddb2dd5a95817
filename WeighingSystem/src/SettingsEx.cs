/*
 * A settings editor tab that fills its selection lists when loaded and saves every kind of setting
 * in a single database transaction. LoadCombos builds the combo data from enums filtered to fixed
 * sets of values, from the Units and CashDrawer tables, and from file names in a templates folder.
 * The export-type lists also depend on the business type of the current department. SaveSettings
 * runs ApplyOptions and then saves the application, department, user and machine settings objects,
 * clears the department cache and reloads application settings, committing only if every step
 * succeeds. The Save and OK buttons both go through SaveSettings, report failures in a message box
 * and clear the unsaved-changes asterisk only after a save succeeds.
 */
using System;
using System.Collections;
using Microsoft.Win32;
using System.IO;
using System.Web.Services;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using TelreTia.Common.Editors;
using TelreTia.Common.DDL;
using TelreTia.Common.Settings;
using TelreTia.Common.iW8Sync;
using RoundingOptions = TelreTia.Common.BusinessObjects.RoundToCurrencyType;


namespace Weighing_System
{
    public partial class SettingsEx : TelreTia.Common.UIControls.Content, TelreTia.Common.Editors.IUICustomize
    {
        /// <summary>
        /// Every list is rebuilt from enums, database rows or files each time this runs, and is
        /// filtered so that only the supported values are shown.
        /// </summary>
        private void LoadCombos()
        {
            ArrayList arrBusinessTypes = new ArrayList();

            // Enum.GetNames returns the names in order of their underlying values, so the combo
            // shows them in that order. For example, the name "Entrepreneur" is parsed to its
            // value and added as that value paired with the text "Aggregate".
            foreach (object item in System.Enum.GetNames(typeof(BusinessTypes)))
            {
                // Municipal is never offered. Entrepreneur is listed under the label "Aggregate",
                // but it keeps its own enum value, so the stored setting does not change.
                if ((BusinessTypes)System.Enum.Parse(typeof(BusinessTypes), item.ToString()) != BusinessTypes.Municipal)
                    arrBusinessTypes.Add(new ACComboBoxItem((int)System.Enum.Parse(typeof(BusinessTypes), item.ToString()),
                                                                ((item.ToString() == "Entrepreneur") ? "Aggregate" : item.ToString())));
            }
            // The combo is bound to the finished list, so an item added to arrBusinessTypes after
            // this line would not appear until the list is bound again.
            cboBusinessTypes.DataSource = arrBusinessTypes;

            GenericCollection colUnits = new GenericCollection("Units");
            // The Units collection is limited to this fixed ID list and to rows not marked
            // deleted. The same list is read a second time for the unit-price combo, so each combo
            // is bound to its own table and the two selections stay independent.
            colUnits.Criteria = "RecordDeleted = 0 AND ID IN (1,2,3,8,9,12)";
            // Criteria has to be set before ReadCollection, because the filter is applied when the
            // rows are read.
            colUnits.ReadCollection();
            cboMeasurementUnits.DataSource = colUnits.TableValue;
            // The combo shows each unit's Name, and its selected value is the unit's ID, which is
            // what the settings store.
            cboMeasurementUnits.DisplayMember = "Name";
            cboMeasurementUnits.ValueMember = "ID";

            // This is a second, separate read with the same filter. Sharing one table between the
            // two combos would link their current positions.
            GenericCollection colUnits1 = new GenericCollection("Units");
            colUnits1.Criteria = "RecordDeleted = 0 AND ID IN (1,2,3,8,9,12)";
            colUnits1.ReadCollection();
            // With Name as the display member and ID as the value member, the unit-price combo's
            // value is also a unit ID from the same six.
            cmbUnitPriceMU.DataSource = colUnits1.TableValue;
            cmbUnitPriceMU.DisplayMember = "Name";
            cmbUnitPriceMU.ValueMember = "ID";

            #region show only certain languages(En,Es,Jp,Fr)
            // This list is filled but never bound to any control here. Only the user-language
            // combo below gets a data source.
            ArrayList arrLanguages = new ArrayList();

            foreach (object item in System.Enum.GetNames(typeof(Languages)))
            {
                // Each test parses the name again and compares the result with a fixed member. If
                // two names share one value, both names pass and both are added.
                if ((Languages)System.Enum.Parse(typeof(Languages), item.ToString()) == Languages.English ||
                    (Languages)System.Enum.Parse(typeof(Languages), item.ToString()) == Languages.Español ||
                    (Languages)System.Enum.Parse(typeof(Languages), item.ToString()) == Languages.Jp ||
                    (Languages)System.Enum.Parse(typeof(Languages), item.ToString()) == Languages.Français)
                    arrLanguages.Add(new ACComboBoxItem((int)System.Enum.Parse(typeof(Languages), item.ToString()),
                                                                item.ToString()));
            }
            #endregion

            #region show only available tickets
            // The ticket template lists are file names from the Recipts folder under the
            // application base directory. GetFiles throws if that folder is missing. The names are
            // appended, not replaced, so calling this again would add duplicates.
            DirectoryInfo directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "\\Recipts");
            // GetFiles returns every file in the folder with no pattern filter, so any file placed
            // there becomes a choice.
            FileInfo[] fileInfo = directory.GetFiles();
            foreach (FileInfo info in fileInfo)
            {
                // Name is the bare file name with its extension and no folder, so the selected
                // value is only meaningful relative to the Recipts folder.
                cboTicketTemplate.Items.Add(info.Name);
                // The second-ticket and machine-ticket combos get exactly the same names as the
                // main ticket combo.
                cboSecondTicketTemplate.Items.Add(info.Name);
                cboMachineTicketTemplate.Items.Add(info.Name);
            }
            #endregion

            // Both lists are created before the branch. Outside the Industry case the law-export
            // list stays empty.
            ArrayList arrExportTypes = new ArrayList();
            ArrayList arrLawExportTypes = new ArrayList();

            // The choice of export formats depends on the business type of the current department.
            // Industry gets two lists: the general list, which also includes 1400, and a separate
            // law-export list. Every other type gets only the general list, and the law-export
            // combo is left unbound. Value 0 appears in every list.
            if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Industry)
            {
                foreach (object item in System.Enum.GetNames(typeof(ExportTypes)))
                {
                    // The name is parsed to the enum, converted to an int and compared with the
                    // int of each allowed member. This is a plain comparison of values, so a name
                    // matches whenever its value equals one of the listed values.
                    if (Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.Carillon ||
                        Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.AccountEdge ||
                        Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.QuickBooksOnline ||
                        Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.Spectrum ||
                        Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.VAI ||
                        Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.DynamicsGP ||
                        Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.QuickBooks ||
                        Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.SageSoftware ||
                        Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.None)

                        arrExportTypes.Add(new ACComboBoxItem((int)System.Enum.Parse(typeof(ExportTypes), item.ToString()), item.ToString()));

                }
                // In the Industry case cboExportType is bound to the nine values tested above,
                // including None.
                cboExportType.DataSource = arrExportTypes;

                foreach (object item in System.Enum.GetNames(typeof(ExportTypes)))
                {
                    // The law-export list is built from its own fixed set of ten values. None is
                    // included, so the combo always has an entry for no export.
                    if (Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.TexasDPS ||
                        Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.FINDER ||
                        Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.BWI ||
                        Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.LeadsOnline ||
                        Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.NFPN ||
                        Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.AlabamaStateExport ||
                        Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.LeadsOnlineFTP ||
                        Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.DrataTra ||
                        Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.JSO ||
                        Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.None)

                        arrLawExportTypes.Add(new ACComboBoxItem((int)System.Enum.Parse(typeof(ExportTypes), item.ToString()), item.ToString()));

                }
                // cboLawExportType gets a data source only in this branch, so any other business
                // type leaves its existing contents untouched.
                cboLawExportType.DataSource = arrLawExportTypes;
            }
            else
            {
                foreach (object item in System.Enum.GetNames(typeof(ExportTypes)))
                {
                    // This set is the Industry general set without the first entry. It has eight
                    // values, None included.
                    if (Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.AccountEdge ||
                        Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.QuickBooksOnline ||
                        Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.Spectrum ||
                        Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.VAI ||
                        Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.DynamicsGP ||
                        Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.QuickBooks ||
                        Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.SageSoftware ||
                        Convert.ToInt32((ExportTypes)System.Enum.Parse(typeof(ExportTypes), item.ToString())) == (int)ExportTypes.None)

                        arrExportTypes.Add(new ACComboBoxItem((int)System.Enum.Parse(typeof(ExportTypes), item.ToString()), item.ToString()));

                }
                // Every business type other than Industry ends with cboExportType bound to these
                // eight values.
                cboExportType.DataSource = arrExportTypes;
            }

            // This builds the same four-language filter again, into a new list for the
            // user-language combo.
            ArrayList arrLanguagesUser = new ArrayList();

            foreach (object item in System.Enum.GetNames(typeof(Languages)))
            {
                if ((Languages)System.Enum.Parse(typeof(Languages), item.ToString()) == Languages.English ||
                    (Languages)System.Enum.Parse(typeof(Languages), item.ToString()) == Languages.Español ||
                    (Languages)System.Enum.Parse(typeof(Languages), item.ToString()) == Languages.Jp ||
                    (Languages)System.Enum.Parse(typeof(Languages), item.ToString()) == Languages.Français)
                    arrLanguagesUser.Add(new ACComboBoxItem((int)System.Enum.Parse(typeof(Languages), item.ToString()),
                                                                item.ToString()));
            }
            // Only the English, Spanish, Japanese and French entries reach the user-language
            // combo, so a stored language outside these four has no entry to select.
            cboUserLanguage.DataSource = arrLanguagesUser;

            // Populate Group Email Types
            ArrayList arrGroupEmailTypes = new ArrayList();

            // Only these six group email types can be chosen. Any other members of the enum are
            // left out.
            foreach (object item in System.Enum.GetNames(typeof(GroupEmailTypes)))
            {
                if ((GroupEmailTypes)System.Enum.Parse(typeof(GroupEmailTypes), item.ToString()) == GroupEmailTypes.Delivery ||
                    (GroupEmailTypes)System.Enum.Parse(typeof(GroupEmailTypes), item.ToString()) == GroupEmailTypes.Order ||
                    (GroupEmailTypes)System.Enum.Parse(typeof(GroupEmailTypes), item.ToString()) == GroupEmailTypes.RFID ||
                    (GroupEmailTypes)System.Enum.Parse(typeof(GroupEmailTypes), item.ToString()) == GroupEmailTypes.Invoice ||
                    (GroupEmailTypes)System.Enum.Parse(typeof(GroupEmailTypes), item.ToString()) == GroupEmailTypes.Workorder ||
                    (GroupEmailTypes)System.Enum.Parse(typeof(GroupEmailTypes), item.ToString()) == GroupEmailTypes.Filled)
                    arrGroupEmailTypes.Add(new ACComboBoxItem((int)System.Enum.Parse(typeof(GroupEmailTypes), item.ToString()), item.ToString()));
            }
            // The group email combo is bound once the six matching values have been collected, in
            // enum value order.
            cboGroupEmailTypes.DataSource = arrGroupEmailTypes;

            GenericCollection colCashDrawers = new GenericCollection("CashDrawer");
            // Rows marked deleted are left out, so a removed cash drawer cannot be chosen again.
            colCashDrawers.Criteria = "RecordDeleted = 0";
            colCashDrawers.ReadCollection();
            // The combo's value is the drawer ID, and its text is the drawer Name.
            cmbCashDrawer.DataSource = colCashDrawers.TableValue;
            cmbCashDrawer.DisplayMember = "Name";
            cmbCashDrawer.ValueMember = "ID";
            // The cash drawer combo is enabled only when at least one drawer exists that is not
            // marked deleted. With none, it keeps whatever enabled state the designer gave it.
            if (colCashDrawers.Count > 0)
            {
                // Enabling happens only here. There is no matching branch that disables the combo
                // when the collection is empty.
                cmbCashDrawer.Enabled = true;
            }

            // When no fingerprint reader is configured, the first entry is selected. This assumes
            // the combo already holds at least one designer item; otherwise setting index 0 would
            // throw.
            if (BOLibrary.FingerprintReader == 0)
                cmbFingerprintReader.SelectedIndex = 0;

            // Populate Rounding Options
            ArrayList arrRoundingOptions = new ArrayList();

            // Only these six rounding steps are offered, even if the enum defines more.
            foreach (object item in System.Enum.GetNames(typeof(RoundingOptions)))
            {
                // Each name is parsed and checked against the six allowed steps. For example,
                // "Quarter" passes and is added with its int value and the text "Quarter".
                if ((RoundingOptions)System.Enum.Parse(typeof(RoundingOptions), item.ToString()) == RoundingOptions.Cent ||
                    (RoundingOptions)System.Enum.Parse(typeof(RoundingOptions), item.ToString()) == RoundingOptions.Dime ||
                    (RoundingOptions)System.Enum.Parse(typeof(RoundingOptions), item.ToString()) == RoundingOptions.Dollar ||
                    (RoundingOptions)System.Enum.Parse(typeof(RoundingOptions), item.ToString()) == RoundingOptions.HalfDollar ||
                    (RoundingOptions)System.Enum.Parse(typeof(RoundingOptions), item.ToString()) == RoundingOptions.Nickel ||
                    (RoundingOptions)System.Enum.Parse(typeof(RoundingOptions), item.ToString()) == RoundingOptions.Quarter)
                    arrRoundingOptions.Add(new ACComboBoxItem((int)System.Enum.Parse(typeof(RoundingOptions), item.ToString()),
                                                              item.ToString()));
            }
            // The advanced-rounding combo is bound last. Every combo above is bound by the time
            // LoadCombos returns.
            cmbAdvancedRounding.DataSource = arrRoundingOptions;

        }

        /// <summary>
        /// Does not handle its own failures. Any exception from a step is rethrown after the
        /// rollback, so callers must catch it.
        /// </summary>
        private void SaveSettings()
        {
            // The camera combo box in the media view is refreshed before the database work and
            // outside the try block, so it is updated even if the save later fails. The flag is
            // reset so the next save does not refresh it again.
            if (m_CameraListModified)
            {
                // The media camera combo is refreshed only when the camera-list flag is set.
                UpdateCameraComboBoxInMedia();
                // Once cleared, the flag stops later saves from refreshing the camera combo again
                // until it is set once more.
                m_CameraListModified = false;
            }
            try
            {
                // All four settings saves, the cache clear and the reload of application settings
                // share one transaction, so a failure in any of them undoes every save made before
                // it.
                DBAccess.BeginTransaction();

                // ApplyOptions is called inside the transaction and before any Save call, so
                // anything it changes is saved together with the settings.
                ApplyOptions();
                // The four objects are saved in a fixed order: application, department, user,
                // machine. If one of them throws, the ones after it are not saved, and the
                // rollback undoes the ones before it.
                m_AppSettings.Save();
                m_DepSettings.Save();
                m_UsrSettings.Save();
                m_MachSettings.Save();

                // The cache is cleared after the saves, so that values read from the department
                // next come from the newly saved data.
                BOLibrary.CurrentDepartment.ClearCache();

                // This runs inside the transaction, after the saves, so it reads the values just
                // written on this connection before they are committed.
                AppLibrary.SetApplicationSettings();

                // The commit is reached only if ApplyOptions, all four saves, the cache clear and
                // the settings reload all completed without throwing.
                DBAccess.CommitTransaction();

            }
            catch (Exception ex)
            {
                // If the rollback itself throws, that exception escapes in place of the original
                // one and the rethrow below is never reached.
                DBAccess.RollbackTransaction();
                // The rollback runs before the exception is rethrown, so none of the four settings
                // objects stays half-written; the caller shows the message to the user.
                throw ex;
            }
        }

        /// <summary>
        /// Saves the settings and keeps the tab open. A failed save shows an error and leaves the
        /// tab marked as changed.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The catch below handles exceptions from SaveSettings. That includes the rethrow
                // after a rollback.
                SaveSettings();
                // The trailing asterisk marks unsaved changes on the tab. It is removed only when
                // SaveSettings returns without throwing, so a failed save leaves the tab marked.
                Text = TabText = TabText.TrimEnd('*');
            }
            catch (Exception ex)
            {
                // Only the exception's message is shown. The stack and the type of the exception
                // are not shown to the user.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves the settings and then closes the tab. The catch swallows the exception, so closing
        /// happens after both success and failure.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // This does the same as Save, but the window closes whether or not the save
                // succeeded. Any error message is shown first.
                SaveSettings();
                // On success the trailing asterisk is trimmed from TabText, and the trimmed text
                // is assigned to both Text and TabText. TrimEnd removes every trailing asterisk,
                // not just one.
                Text = TabText = TabText.TrimEnd('*');
            }
            catch (Exception ex)
            {
                // After a failed save the tab still carries its asterisk, but the window closes
                // right after this message, so the user cannot retry.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Close sits outside the try block, so it runs after the catch has shown any error.
            Close();
        }

        /// <summary>
        /// Cancel closes without saving and leaves pending changes unsaved.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // No settings object is saved and no transaction is started, so whatever was saved
            // earlier stays as it was.
            Close();
        }
    }
}
