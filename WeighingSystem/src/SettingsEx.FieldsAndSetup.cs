/*
 * A settings window that builds four settings objects, for the application, the current
 * department, this computer and the current user, and shows each in its own property grid. It also
 * lists scales, terminals and payment devices with their connection state, and shows the licence
 * state. A trailing asterisk on the tab text marks unsaved changes: SettingsChanged adds it, while
 * loading and Reset strip it. The Options tab keeps its own copy of the cash drawer value, which
 * ApplyOptions copies into the machine settings before they are saved.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;
using TelreTia.Common.Localization;
using TelreTia.Common.Settings;
using TelreTia.Common.UIControls;
using TelreTia.Devices;
using TelreTia.Devices.Common;

namespace Weighing_System
{
    public partial class SettingsEx : Content, IUICustomize
    {
        private delegate void DeviceToListCallback(Device device);

        private MainForm m_MainForm;
        private ApplicationSettings m_AppSettings;
        private DepartmentSettings m_DepSettings;
        private MachineSettings m_MachSettings;
        private UserSettings m_UsrSettings;
        private bool m_CameraListModified;
        private bool m_LawExportChanged;
        /// <summary>
        /// Backing field for the ShowMessage event; it stays null until a handler is added.
        /// </summary>
        private MessageEventHandler m_ShowMessage;

        /// <summary>
        /// InitializeComponent must run first, because LoadSettingObjects assigns objects to the
        /// property grids it creates.
        /// </summary>
        public SettingsEx(MainForm mainForm)
        {
            m_MainForm = mainForm;
            InitializeComponent();
            LoadSettingObjects();
        }

        /// <summary>
        /// The four settings objects read their texts from the settings library's own resources
        /// and edit the current department, this computer and the current user.
        /// </summary>
        private void LoadSettingObjects()
        {
            // The resource base name is looked up in the assembly that defines SetLibrary, not in
            // this program's assembly.
            ResourceManager rm = new ResourceManager("TelreTia.Common.Settings.Properties.Resources", typeof(SetLibrary).Assembly);

            m_AppSettings = new ApplicationSettings(rm, LocLibrary.CultureInfo);
            m_DepSettings = new DepartmentSettings(rm, LocLibrary.CultureInfo, BOLibrary.CurrentDepartment);
            m_MachSettings = new MachineSettings(rm, LocLibrary.CultureInfo, ManagerLibrary.ComputerNameInRealEnvironment);
            m_UsrSettings = new UserSettings(rm, LocLibrary.CultureInfo, EDLibrary.CurrentUser);

            // Each grid edits its object in place, so Reset's fresh objects discard any edits that
            // were not saved.
            pgApplication.SelectedObject = m_AppSettings;
            pgDepartment.SelectedObject = m_DepSettings;
            pgMachine.SelectedObject = m_MachSettings;
            pgUser.SelectedObject = m_UsrSettings;
        }

        private void SettingsEx_Load(object sender, EventArgs e)
        {
            // The combos are filled before LoadOptions, so the cash drawer value has items to
            // select from.
            LoadCombos();
            LoadDevices();
            LoadRegistrationInfo();
            UpdateLanguage();
            UpdateSecurity();
            LoadOptions();
            // Filling the lists above raises their change events; the window opens unchanged.
            Text = TabText = TabText.TrimEnd('*');
        }

        /// <summary>
        /// The Options tab edits this computer's cash drawer, which the machine grid hides.
        /// </summary>
        private void LoadOptions()
        {
            // Reset calls this again after replacing m_MachSettings, so the combo always shows the
            // current object's value.
            cmbCashDrawer.SelectedValue = m_MachSettings.CashDrawer;
        }

        /// <summary>
        /// Hands the Options tab's values to the settings before they are saved.
        /// </summary>
        private void ApplyOptions()
        {
            // With nothing selected the machine setting keeps its previous value; Convert.ToInt32
            // unboxes whatever value type the combo holds.
            if (cmbCashDrawer.SelectedValue != null)
                m_MachSettings.CashDrawer = Convert.ToInt32(cmbCashDrawer.SelectedValue);
        }

        /// <summary>
        /// Marks the tab as changed; saving removes the trailing asterisk again.
        /// </summary>
        private void SettingsChanged()
        {
            // The check keeps repeated change events from stacking asterisks, and Text is kept
            // equal to TabText.
            if (!TabText.EndsWith("*"))
                Text = TabText = TabText + "*";
        }

        /// <summary>
        /// Shows the licence state on the License tab.
        /// </summary>
        public void LoadRegistrationInfo()
        {
            LicenseManagerEx license = ManagerLibrary.LicenseManagerEx;
            // Yearly and dealer licences show the remaining days from AvailableYearlyWeighings;
            // all other licences show the purchased and remaining weighings on two lines.
            if (license.IsYearly || license.IsDealerKey)
                lblRegistrationInfo.Text = "Days left: " + license.AvailableYearlyWeighings;
            else
                lblRegistrationInfo.Text = "Purchased weighings: " + license.Purchased + "\r\nWeighings left: " + license.AvailableWeighings;
            // Clearing the code box and disabling the register button means a new prepaid code has
            // to be entered after each refresh.
            txtPrepaidCode.Clear();
            btnPrepaidRegister.Enabled = false;
        }

        /// <summary>
        /// Opens the tab a toolbar button name stands for ("tsbLicense" opens tpLicense).
        /// </summary>
        public void ChangeSelectedTSDefault(string buttonName)
        {
            // "tsbScales" becomes "tpScales", and a name without the prefix is used as is, so
            // "Scales" also becomes "tpScales"; if no page has that name the selected tab stays
            // unchanged.
            string pageName = "tp" + (buttonName.StartsWith("tsb") ? buttonName.Substring(3) : buttonName);
            foreach (TabPage page in tabControl1.TabPages)
            {
                if (page.Name == pageName)
                {
                    tabControl1.SelectedTab = page;
                    return;
                }
            }
        }

        /// <summary>
        /// Reloads the settings after the current company or department changed.
        /// </summary>
        public void Reset()
        {
            // Only the settings objects and the cash drawer option are rebuilt; the device lists
            // and combos keep their contents.
            LoadSettingObjects();
            LoadOptions();
            Text = TabText = TabText.TrimEnd('*');
        }

        private void ScaleToList(TelreTia.Devices.Scale scale)
        {
            ListViewItem item = GetCurrentItem(lvwScales, scale);
            // A device without a row gets a new one, so calling this again for the same scale
            // updates its row instead of adding a duplicate.
            if (item == null)
            {
                item = new ListViewItem();
                lvwScales.Items.Add(item);
                // A new item holds only its Text subitem, so two empty subitems are added to make
                // indexes 1 and 2 valid.
                item.SubItems.AddRange(new string[] { string.Empty, string.Empty });
            }

            item.Tag = scale;
            item.Text = scale.Name;
            // A scale without a hardware communicator shows empty connection and status columns.
            item.SubItems[1].Text = scale.HardwareCommunicator == null ? string.Empty : scale.HardwareCommunicator.ToString();
            item.SubItems[2].Text = scale.HardwareCommunicator == null ? string.Empty : scale.HardwareCommunicator.Status.ToString();
            // Image 1 marks a started device and image 0 a stopped one; the same convention is
            // used for terminals and payment devices.
            item.ImageIndex = scale.IsStarted ? 1 : 0;
        }

        private void TerminalToList(TelreTia.Devices.Terminal terminal)
        {
            // Works the same way as ScaleToList, on the terminal list.
            ListViewItem item = GetCurrentItem(lvwTerminals, terminal);
            if (item == null)
            {
                item = new ListViewItem();
                lvwTerminals.Items.Add(item);
                item.SubItems.AddRange(new string[] { string.Empty, string.Empty });
            }

            item.Tag = terminal;
            item.Text = terminal.Name;
            item.SubItems[1].Text = terminal.HardwareCommunicator == null ? string.Empty : terminal.HardwareCommunicator.ToString();
            item.SubItems[2].Text = terminal.HardwareCommunicator == null ? string.Empty : terminal.HardwareCommunicator.Status.ToString();
            item.ImageIndex = terminal.IsStarted ? 1 : 0;
        }

        private void CashMachineToList(TelreTia.Devices.CashMachine cashMachine)
        {
            ListViewItem item = GetCurrentItem(lvwPayments, cashMachine);
            if (item == null)
            {
                item = new ListViewItem();
                lvwPayments.Items.Add(item);
                item.SubItems.AddRange(new string[] { string.Empty, string.Empty });
            }

            item.Tag = cashMachine;
            item.Text = cashMachine.Name;
            item.SubItems[1].Text = cashMachine.HardwareCommunicator == null ? string.Empty : cashMachine.HardwareCommunicator.ToString();
            // Unlike scales and terminals, the status column comes from CashMachineStatus, so it
            // is filled even when there is no communicator.
            item.SubItems[2].Text = cashMachine.CashMachineStatus.ToString();
            item.ImageIndex = cashMachine.IsStarted ? 1 : 0;
        }

        #region IUICustomize Members

        public void UpdateLanguage()
        {
        }

        public void UpdateMU()
        {
        }

        public void UpdatePrices()
        {
        }

        public void UpdateSecurity()
        {
        }

        public event MessageEventHandler ShowMessage
        {
            // The accessors forward to m_ShowMessage, so handlers are stored in that field.
            add { m_ShowMessage += value; }
            remove { m_ShowMessage -= value; }
        }

        #endregion
    }
}
