/*
 * Handles the main form's company and department selection, the camera label in the status bar,
 * two menu actions, and rebuilding docked contents from saved layout strings. LoadCombos fills the
 * company combo and picks the current company, then fills the departments for that company that
 * the user has permissions in. A change in either combo updates the shared current company or
 * department and pushes it into every docked content's selectors through SetCompanyOnContents. The
 * camera methods share state through tslCamera: its Tag holds boolean text that gates image
 * changes, and its ToolTipText keeps the base caption that acquisition messages extend.
 * m_CompanyIsChanged is raised during a company switch so the department handler knows which combo
 * to focus.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelreTia.Common;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;
using TelreTia.Common.Settings;
using TelreTia.Common.UIControls;
using TelreTia.Devices.Common;
using TelreTia.Devices.Controller;
using Stimulsoft.Report;
using Weighing_System.Properties;
using TelreTia.Devices;
using System.Drawing;
using TelreTia.Common.Payments;

namespace Weighing_System
{
    public partial class MainForm : Content, IUICustomize
    {
        #region private EventHadler

        /// <summary>
        /// Prints only orders in ManualUpdateClosed status; with no current order, or any other
        /// status, nothing happens.
        /// </summary>
        private void printInvoiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_CurrentOrder == null)
                return;

            // The invoice template setting for this computer picks the printer: a value ending in
            // mrt goes to the Stimulsoft path as an invoice, anything else to PrintInvoice.
            bool StimulSoft = false;
            AppSetting setting = DBAccess.GetAppSetting("InvoiceTemplate", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
            // EndsWith here is case-sensitive, so a template ending in MRT takes the PrintInvoice
            // path.
            if(setting.Value.EndsWith("mrt"))
            {
                StimulSoft = true;
            }

            switch (m_CurrentOrder.Status)
            {
                case OrderStatuses.ManualUpdateClosed:
                    if (StimulSoft)
                        PrintOrderInStimulSoftFormat(m_CurrentOrder, true, false, "invoice");
                    else
                        PrintInvoice(m_CurrentOrder);
                    break;
                default:
                    break;
            }
        }

        private void replicationToolsToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Starts the replication tool from the application's base directory with no arguments
            // and does not wait for it to exit.
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = AppDomain.CurrentDomain.BaseDirectory + "telretia.common.replication.exe";
            process.Start();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Setarea department-ului pentru fiecare Content.
        /// </summary>
        private void SetCompanyOnContents()
        {
            // Only the direct child controls of each content are scanned, so a SelectorControl
            // inside a panel or other container is not updated.
            Content content;
            foreach (IDockContent c in dockManager.Contents)
            {
                content = (Content)c;
                foreach (Control s in content.Controls)
                {
                    //ne ocupam de controalele Selector
                    if (s is SelectorControl)
                    {
                        // The parent is swapped by its type: a Company parent gets the current
                        // company, a Department parent the current department, and other parents
                        // are left as they are. RefreshFindObjects then reloads the selector's
                        // list against the new parent.
                        if (((SelectorControl)s).ParentObject is Company)
                        {
                            ((SelectorControl)s).ParentObject = AppLibrary.CurrentCompany;
                            ((SelectorControl)s).RefreshFindObjects();
                        }
                        else if (((SelectorControl)s).ParentObject is Department)
                        {
                            ((SelectorControl)s).ParentObject = AppLibrary.CurrentDepartment;
                            ((SelectorControl)s).RefreshFindObjects();
                        }
                    }
                }
            }
            // Runs after the selectors are refreshed, updating the camera icon and reapplying
            // security.
            UpdateCameraInStatusBar();
            AppLibrary.SetApplicationSecurity();
        }

        /// <summary>
        /// Displaying current information at status bar;
        /// </summary>
        private void DisplayInfoOnStatusBar()
        {
            // Builds the label from the CurrentUser resource, the user's name, a backslash and the
            // upper-cased computer name; for user op1 on host ws-01 it ends with op1 \ WS-01.
            tslCurrentUser.Text = Resources.CurrentUser + ": " + EDLibrary.CurrentUser.Name + @" \ " + ManagerLibrary.ComputerNameInRealEnvironment.ToUpper();
        }

        /// <summary>
        /// Creaza un Content din string-ul persistat
        /// </summary>
        /// <param name="persistString">string-ul persistat</param>
        /// <returns>un Content</returns>
        private Content GetContentFromPersistString(string persistString)
        {

            // Comparisons are exact and case-sensitive. Most strings create a new selector, with
            // company-scoped editors given the current company and OrdersView the current
            // department. Scales, MoistureReaders, RFIDReaders, Settings and EventLogViewer return
            // form instances already held in fields, not new ones.
            if (persistString == "Companies")
                return Selector.ObjectSelector(Editors.Companies);

            else if (persistString == "Departments")
                return Selector.ObjectSelector(Editors.Departments, AppLibrary.CurrentCompany);

            else if (persistString == "PriceLists")
                return Selector.ObjectSelector(Editors.PriceLists, AppLibrary.CurrentCompany);

            else if (persistString == "Units")
                return Selector.ObjectSelector(Editors.Units);

            else if (persistString == "VehicleGroups")
                return Selector.ObjectSelector(Editors.VehicleGroups, AppLibrary.CurrentCompany);

            else if (persistString == "Vehicles")
                return Selector.ObjectSelector(Editors.Vehicles, AppLibrary.CurrentCompany, false);

            else if (persistString == "CardsView")
                return Selector.ObjectSelector(Editors.CardsView, AppLibrary.CurrentCompany, false);

            else if (persistString == "Products")
                return Selector.ObjectSelector(Editors.Products, AppLibrary.CurrentCompany, false);

            else if (persistString == "ProductGroups")
                return Selector.ObjectSelector(Editors.ProductGroups, AppLibrary.CurrentCompany);

            else if (persistString == "ProductTypes")
                return Selector.ObjectSelector(Editors.ProductTypes, AppLibrary.CurrentCompany);

            else if (persistString == "ClientGroups")
                return Selector.ObjectSelector(Editors.ClientGroups, AppLibrary.CurrentCompany);

            else if (persistString == "Clients")
                return Selector.ObjectSelector(Editors.Clients, AppLibrary.CurrentCompany, false);

            else if (persistString == "CreditLimits")
                return Selector.ObjectSelector(Editors.CreditLimits, AppLibrary.CurrentCompany);
                
            else if (persistString == "PostRegions")
                return Selector.ObjectSelector(Editors.PostRegions);

            else if (persistString == "TransportZones")
                return Selector.ObjectSelector(Editors.TransportZones, AppLibrary.CurrentCompany);

            else if (persistString == "OrdersView")
                return Selector.ObjectSelector(Editors.OrdersView, AppLibrary.CurrentDepartment);

            else if (persistString == "Profiles")
                return Selector.ObjectSelector(Editors.Profiles);

            else if (persistString == "Modules")
                return Selector.ObjectSelector(Editors.Modules);

            else if (persistString == "Users")
                return Selector.ObjectSelector(Editors.Users);

            else if (persistString == "Scales")
                return m_ScalesForm;

            else if (persistString == "MoistureReaders")
                return m_MoistureReaderForm;

            else if (persistString == "RFIDReaders")
                return m_RFIDReaders;

            else if (persistString == "Settings")
                return m_SettingsForm;

            else if (persistString == "EventLogViewer")
                return m_LogViewer;

            else if (persistString == "StoragesView")
                return Selector.ObjectSelector(Editors.StoragesView);

            else if (persistString == "ExternalOrders")
                return Selector.ObjectSelector(TelreTia.Common.Editors.Editors.ExternalOrders);

            else
            {
                // An unknown string yields null.
                return null;
            }
        }

        private void UpdateCameraComboBoxInMedia()
        {
            // Rebuilds the list from scratch, adding exactly one entry per Camera device in device
            // order. A connected camera adds its name and a disconnected one adds Disconnected, so
            // positions in the list line up with the cameras.
            BOLibrary.Cameras = new List<string>();
            foreach (var item in CTLLibrary.Devices)
            {
                if(item is Camera)
                {
                    if ((item as Camera).Connected)
                        BOLibrary.Cameras.Add(item.Name);
                    if (!(item as Camera).Connected)
                        BOLibrary.Cameras.Add("Disconnected");
                        
                }
            }

        }
        /// <summary>
        /// Only ToolStripButton items are changed; separators, labels and other item types keep
        /// their AutoSize.
        /// </summary>
        internal void AutoSizeToolbar(bool autosize)
        {
            foreach (var item in tsMain.Items)
            {
                if (item is ToolStripButton)
                {
                    (item as ToolStripButton).AutoSize = autosize;
                }
            }
        }
        /// <summary>
        /// cameraInfo needs at least three entries, and entry 2 must be true or false text in any
        /// case, since Convert.ToBoolean throws on anything else. Off the UI thread, the call is
        /// queued with BeginInvoke and the caller does not wait. Any exception from queuing is
        /// swallowed, so the label is simply not shown.
        /// </summary>
        internal void ShowCameraController(string[] cameraInfo)
        {
            if (InvokeRequired)
            {
                try
                {
                    ShowCameraControllerCallback c = new ShowCameraControllerCallback(ShowCameraController);
                    BeginInvoke(c, new object[]{cameraInfo});
                }
                catch { }
            }
            else
            {
                // Resets the caption and also the tooltip, which the acquisition methods use as
                // the base caption.
                tslCamera.Text = tslCamera.ToolTipText = Resources.Camera;
                // Tag is written when it is unset or the new value is true. Trace: null then false
                // stores false; a later true stores true; a later false is ignored, so true is
                // kept.
                if (tslCamera.Tag == null | Convert.ToBoolean(cameraInfo[2].ToLower()))//daca nu este setat tag sau (Network cameras) Standalone= Tcp(t) or Tpc(f)
                  tslCamera.Tag = cameraInfo[2].ToLower();//prin UDP
                UpdateCameraInStatusBar();//to must update the tslCamera.Image
                tslCamera.Visible = true;
            }
        }
        /// <summary>
        /// Tag null converts to false, so the image stays unchanged until a true Tag is stored.
        /// With a true Tag, the image shows whether the device manager uses the camera. Any
        /// exception is swallowed.
        /// </summary>
        internal void UpdateCameraInStatusBar()
        {
            try
            {
                if (Convert.ToBoolean(tslCamera.Tag))
                {
                    if (EDLibrary.DeviceManagerUseCamera)
                        tslCamera.Image = Resources.videocamera;
                    else
                        tslCamera.Image = Resources.videocamera_pause;
                }
            }
            catch { }
        }
        /// <summary>
        /// Only hides the label; Tag is kept, so the next ShowCameraController starts from the
        /// earlier value.
        /// </summary>
        internal void DisconnectCameraController()
        {
            tslCamera.Visible = false;
        }
        /// <summary>
        /// Runs only while the label is visible, Tag is true and the camera is in use. The caption
        /// becomes the tooltip base plus a space, the lower-cased AquirePicture text and an
        /// ellipsis, with the running image.
        /// </summary>
        internal void CameraControllerAquirePicture()
        {
            try
            {
                if (tslCamera.Visible && Convert.ToBoolean(tslCamera.Tag) && EDLibrary.DeviceManagerUseCamera)// Camera appears or Visible is true
                {
                    tslCamera.Text = tslCamera.ToolTipText + " " + Resources.AquirePicture.ToLower() + "...";
                    tslCamera.Image = Resources.videocamera_run;
                }
            }
            catch { }
        }
        /// <summary>
        /// Shows the running image, pauses the calling thread for 20 ms, then restores the base
        /// caption from the tooltip and the idle image. The same three conditions as the acquire
        /// step apply.
        /// </summary>
        internal void CameraControllerEndAquirePicture()
        {
            if (tslCamera.Visible && Convert.ToBoolean(tslCamera.Tag) && EDLibrary.DeviceManagerUseCamera)
            {
                tslCamera.Image = Resources.videocamera_run;
                System.Threading.Thread.Sleep(20);
                tslCamera.Text = tslCamera.ToolTipText;
                tslCamera.Image = Resources.videocamera;
            }
        }
        /// <summary>
        /// Scans the dock manager held in EDLibrary, not the form's own dockManager field. Returns
        /// true as soon as an activated content named OrderMediaViewer is found, and false when
        /// there is none or no contents at all.
        /// </summary>
        internal bool ExistMediaViewerActive
        {
            get
            {
                Content content;
                foreach (IDockContent c in EDLibrary.MainDockManager.Contents)
                {
                    content = (Content)c;
                    if (content.Name == "OrderMediaViewer" && content.IsActivated)
                        return true;
                }
                return false;
            }
        }
        internal bool LabelPrinterActivated(Order order)
        {
            if (!(EDLibrary.LabelPrinterActivated) || (EDLibrary.LabelPrinterActivated && (order.Status != OrderStatuses.Unfinished && order.Status != OrderStatuses.ManualUpdate)))
                return false;
            else if (order.Vehicle.IsNew || order.Lines.Count == 0 || order.Lines[0].Product.IsNew)
                return false;
            else
                return true;

        }
        /// <summary>
        /// AppLibrary.CurrentCompany and CurrentDepartment must be non-null, because their ID is
        /// read while matching.
        /// </summary>
        private void LoadCombos()
        {
            //se incarca companile
            LoadCompanies();

            //se seteaza compania curenta in combo
            object item;
            // The loop does not stop at a match, so the last item with the same ID is selected.
            foreach (object item_loopVariable in cmbCompany.Items)
            {
                item = item_loopVariable;
                if (((Company)item).ID == AppLibrary.CurrentCompany.ID)
                {
                    cmbCompany.SelectedItem = item;
                }
            }

            //daca nu este setata se seteaza prima din combo ca si compania curenta
            if (cmbCompany.SelectedItem == null)
            {
                // The fallback needs at least one item, since SelectedIndex 0 on an empty combo
                // throws. Setting the index raises the combo's change handler, which returns at
                // once while m_LoadSuccesfully is false, so the current company is assigned
                // directly below.
                cmbCompany.SelectedIndex = 0;
                AppLibrary.CurrentCompany = (Company)cmbCompany.SelectedItem;
            }
            //se incarca departamentele
            LoadDepartments();

            //se seteaza departamentul curent in combo
            foreach (object item_loopVariable in cmbDepartment.Items)
            {
                item = item_loopVariable;
                if (((Department)item).ID == AppLibrary.CurrentDepartment.ID)
                {
                    cmbDepartment.SelectedItem = item;
                }
            }

            //daca nu este setat se seteaza primul din combo ca si departament curent
            if (cmbDepartment.SelectedItem == null)
            {
                // Same rule as for companies: an empty department combo makes this assignment
                // throw.
                cmbDepartment.SelectedIndex = 0;
                AppLibrary.CurrentDepartment = (Department)cmbDepartment.SelectedItem;
            }
        }
        /// <summary>
        /// Load collection of Company
        /// </summary>
        private void LoadCompanies()
        {
            // Keeps only companies that are not deleted and own at least one department where the
            // current user has a profile permission, ordered by name.
            m_ColCompanies = new GenericCollection("Companies");
            m_ColCompanies.Criteria = "RecordDeleted = 0";
            m_ColCompanies.Criteria += " AND ID IN (SELECT CompanyID FROM Departments WHERE Departments.ID IN (SELECT DepartmentID FROM ProfilePermissions WHERE UserID = " + EDLibrary.CurrentUser.ID + "))";
            m_ColCompanies.OrderBy = "Name";
            m_ColCompanies.ReadCollection();

            cmbCompany.Items.Clear();

            foreach (Company p in m_ColCompanies)
            {
                cmbCompany.Items.Add(p);
            }

            // The company combo and its label show only when more than one company qualifies; with
            // a single company both are hidden.
            tslCompany.Visible = cmbCompany.Visible = (m_ColCompanies.Count > 1);
        }

        /// <summary>
        /// Load collection of Department
        /// </summary>
        private void LoadDepartments()
        {
            // Departments are filtered by BOLibrary.CurrentCompany and by the current user's
            // profile permissions.
            m_ColDepartments = new GenericCollection("Departments");
            m_ColDepartments.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID;
            m_ColDepartments.Criteria += " AND ID IN (SELECT DepartmentID FROM ProfilePermissions WHERE UserID = " + EDLibrary.CurrentUser.ID + ")";
            m_ColDepartments.OrderBy = "Name DESC";
            m_ColDepartments.ReadCollection();

            cmbDepartment.Items.Clear();

            foreach (Department p in m_ColDepartments)
            {
                cmbDepartment.Items.Add(p);
            }
            // Sorted re-sorts the combo ascending by display text, so the final order is ascending
            // whatever OrderBy returned.
            cmbDepartment.Sorted = true;
        }

        #region Events

        /// <summary>
        /// Ignored until loading has finished. Closes all edited weighing orders before the company
        /// changes.
        /// </summary>
        private void cmbCompany_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!m_LoadSuccesfully)
                return;

            if (cmbCompany.SelectedItem != null)
                AppLibrary.CurrentCompany = (Company)cmbCompany.SelectedItem;

            //Inchid ordinele de cantarire
            EDLibrary.EditedOrdersCollections.CloseAll();

            //Reincarcam departamentele
            LoadDepartments();

            // Stays true while the first department is selected, so the department handler focuses
            // the company combo.
            m_CompanyIsChanged = true;

            //Trigereaza schimbarile de department
            if (cmbDepartment.Items.Count > 0)
                cmbDepartment.SelectedIndex = 0;

            else
            {
                // With no departments for the new company, an empty Department becomes current.
                // The contents are then refreshed here, because no department change event
                // follows.
                AppLibrary.CurrentDepartment = new Department();
                SetCompanyOnContents();
            }

            m_CompanyIsChanged = false;
        }

        /// <summary>
        /// Ignored until loading has finished. The current department is set first so that
        /// SetCompanyOnContents hands the new department to the selectors.
        /// </summary>
        private void cmbDepartment_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!m_LoadSuccesfully)
                return;

            if (cmbDepartment.SelectedItem != null)
                AppLibrary.CurrentDepartment = (Department)cmbDepartment.SelectedItem;

            EDLibrary.EditedOrdersCollections.CloseAll();

            SetCompanyOnContents();

            // Culture and application settings are reloaded only after the current department has
            // been assigned.
            SetLibrary.InitializeCultureInfo();
            AppLibrary.SetApplicationSettings();

            //daca s-a facut schimbarea de companie se seteaza fucusul pe combo-ul de companie
            //altfel inseamna ca s-a facut doar schimbarea de department si se seteaza focusul
            //pe combo-ul de department
            if (m_CompanyIsChanged)
                cmbCompany.Focus();
            else
                cmbDepartment.Focus();
        }

        /// <summary>
        /// The sender must be a ToolStripComboBox; the focused combo is highlighted yellow.
        /// </summary>
        private void EnterCombo(object sender, EventArgs e)
        {
            ((ToolStripComboBox)sender).BackColor = Color.Yellow;
        }

        /// <summary>
        /// Restores the standard window background when the combo loses focus.
        /// </summary>
        private void LeaveCombo(object sender, EventArgs e)
        {
            ((ToolStripComboBox)sender).BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Called when departament is chaged, set current department to 
        /// all forms and controls that uses current department.
        /// </summary>
        private void SetCurrentDepartment()
        {
            // Repeats the department handler's refresh without changing the department or closing
            // orders. It also resets the settings form when one exists.
            SetCompanyOnContents();
            SetLibrary.InitializeCultureInfo();
            AppLibrary.SetApplicationSettings();

            if (m_SettingsForm != null)
                m_SettingsForm.Reset();

            //daca s-a facut schimbarea de companie se seteaza fucusul pe combo-ul de companie
            //altfel inseamna ca s-a facut doar schimbarea de department si se seteaza focusul
            //pe combo-ul de department
            if (m_CompanyIsChanged)
                cmbCompany.Focus();
            else
                cmbDepartment.Focus();
        }

        #endregion
        #endregion

        #region IUICustomize Members

        /// <summary>
        /// Subscriptions are stored in m_ShowMessage, so whatever raises that field reaches these
        /// handlers.
        /// </summary>
        public event MessageEventHandler ShowMessage
        {
            add { m_ShowMessage += value; }
            remove { m_ShowMessage -= value; }
        }

        #endregion
    }
}
