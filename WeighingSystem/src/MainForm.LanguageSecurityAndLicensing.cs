/*
 * Keeps the main weighing form's captions, command access and licence state current.
 * UpdateLanguage copies localized resource strings into every menu item and toolbar button, and
 * builds toolbar tooltips from the menu captions and their shortcut keys. UpdateSecurity enables
 * commands from the current user's profile name, the per-editor permissions and the shared
 * EDLibrary.LicenseOnHold flag. Before a new order opens, AddNewWeighing and AddNewRFIDWeighing
 * count a weighing with the licence manager and warn when few remain. CheckLicenseOnHold asks the
 * licence manager on a separate thread, then SetOnHoldStatus moves back to the UI thread, sets the
 * shared flag and reapplies security.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading;
using System.Timers;
using System.Web.Mail;
using System.Windows.Forms;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Cryptography;
using TelreTia.Common.DDL;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors;
using Editors = TelreTia.Common.Editors;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.Scanners;
using TelreTia.Common.Settings;
using TelreTia.Common.UIControls;
using TelreTia.Common.Localization;
using TelreTia.Common.Replication;
using TelreTia.Devices;
using TelreTia.Devices.Common;
using Weighing_System.Properties;
using TelreTia.Devices.Controller;

namespace Weighing_System
{
    using static TelreTia.Common.AppManagement.ManagerLibrary;
    public partial class MainForm : Content, IUICustomize
    {
        /// <summary>
		/// Update application language
		/// </summary>
		public void UpdateLanguage()
		{
            Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            this.Text = Resources.WeighingSystem + ' ' + String.Format("Version {0}.{1}", version.Major, version.Minor);
            
            tslCompany.Text = Resources.Company;
			tslDepartment.Text = Resources.Department;

            DisplayInfoOnStatusBar();
            
            testToolStripMenuItem.Text = Resources.MenuActions;
            showOrdersToolStripMenuItem.Text = Resources.MenuShowOrders;
            ordersToolStripMenuItem.Text = Resources.MenuAddNewOrder;
            saveOrderToolStripMenuItem.Text = Resources.MenuSaveOrder;
            finishOrderToolStripMenuItem.Text = Resources.MenuFinishOrder;
            unfinishOrderToolStripMenuItem.Text = Resources.MenuUnFinishOrder;
			printOrderToolStripMenuItem.Text = Resources.MenuPrintOrder;
            // Chained assignment gives the menu item and its toolbar twin one caption, so the two
            // always read the same.
            printOrderAndSendEmailToolStripMenuItem.Text = tsbPrintOrderAndSendEmail.Text = Resources.MenuPrintOrderAndSendEmail;
            exitToolStripMenuItem.Text = Resources.MenuExit;
            
            viewToolStripMenuItem.Text = Resources.ViewMenu;
            currentCompanyToolStripMenuItem.Text = Resources.MenuCurrentCompany;
            currentDepartmentToolStripMenuItem.Text = Resources.MenuCurentDepartment;
            reportsToolStripMenuItem.Text = Resources.MenuReports;
            scalesToolStripMenuItem.Text = Resources.MenuScales;

            logToolStripMenuItem.Text = Resources.MenuLog;
            sqlQueryAnalyserToolStripMenuItem.Text = Resources.MenuSQLQueryAnalyzer;
            
			settingsToolStripMenuItem1.Text = Resources.MenuSettings;
			
			generalToolStripMenuItem.Text = Resources.MenuGeneral;
			advancedToolStripMenuItem.Text = Resources.MenuAdvanced;
            securityToolStripMenuItem.Text = Resources.MenuSecurity;
            backupToolStripMenuItem.Text = Resources.MenuBackup;
            configurationToolStripMenuItem.Text = Resources.MenuParameters;
            
            clientsToolStripMenuItem.Text = Resources.MenuClients;
            vehiclesToolStripMenuItem.Text = Resources.MenuVehicles;
            productsToolStripMenuItem.Text = Resources.MenuProducts;
            cardsToolStripMenuItem.Text = Resources.MenuCards;
            
            windowsToolStripMenuItem.Text = Resources.MenuOrders;
            saveAllOrdersToolStripMenuItem.Text = Resources.MenuSaveAllOrders;
            closeAllOrdersToolStripMenuItem.Text = Resources.MenuCloseAllOrders;

            helpToolStripMenuItem.Text = Resources.MenuHelp;
            helpContentsToolStripMenuItem.Text = Resources.MenuContents;
            aboToolStripMenuItem.Text = Resources.MenuAbout;

			companiesToolStripMenuItem.Text = Resources.MenuCompanies;
            projectsToolStripMenuItem.Text = Resources.Projects;
            // Menu items with a "1" twin are updated in pairs here and below; a new duplicate menu
            // entry has to be added to the matching chain or it keeps its designer caption.
            storagesToolStripMenuItem.Text = storagesToolStripMenuItem1.Text = Resources.Storages;
            connectionsToolStripMenuItem.Text = Resources.ManageConnections;
            checkForUpdatesToolStripMenuItem.Text = Resources.CheckForUpdates;
            
            printInvoiceToolStripMenuItem.Text = Resources.PrintInvoiceTxt;
            printShippingNotesToolStripMenuItem.Text = Resources.PrintShippingTxt;
            sendReceiptByEmailToolStripMenuItem.Text = sendReceiptByEmailToolStripMenuItem1.Text = Resources.SendReceiptByEmail;
            sendReceiptBySMSToolStripMenuItem.Text = sendReceiptBySMSToolStripMenuItem1.Text = Resources.SendReceiptBySMS;
            vehicleGroupsToolStripMenuItem.Text = vehicleGroups1ToolStripMenuItem.Text = Resources.MenuVehicleGroups;
            productGroupsToolStripMenuItem.Text = productGroups1ToolStripMenuItem.Text = Resources.MenuProductGroups;
            productTypesToolStripMenuItem.Text = productTypes1ToolStripMenuItem.Text = Resources.MenuPRoductTypes;
            clientGroupsToolStripMenuItem.Text = clientGroups1ToolStripMenuItem.Text = Resources.MenuClientGroups;
            creditLimitsToolStripMenuItem.Text = creditLimits1ToolStripMenuItem.Text = Resources.MenuCreditLimits;
            priceListsToolStripMenuItem.Text = priceLists1ToolStripMenuItem.Text = Resources.MenuPriceLists;
            // DriveThru builds label this editor as ZIP codes, and all other applications label it
            // as post regions; both menu copies follow the same choice.
            postRegionsToolStripMenuItem.Text = postRegions1ToolStripMenuItem.Text = (EDLibrary.CurrentApplication == TelreTiaApplications.DriveThru) ? Resources.MenuZIPCodes : Resources.MenuPostRegions;
            transportZonesToolStripMenuItem.Text = transportZones1ToolStripMenuItem.Text = Resources.MenuTransportZones;
            unitsToolStripMenuItem.Text = units1ToolStripMenuItem.Text = Resources.MenuUnits;
            transportRoutesToolStripMenuItem.Text = transportRoutesToolStripMenuItem1.Text = Resources.TransportRoutes;
            // Reads the current department, so a department must be selected before this runs;
            // Laboratory departments see treatment codes instead of project types.
            projectTypesToolStripMenuItem.Text = projectTypesToolStripMenuItem1.Text = (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Laboratory) ? Resources.TreatementCodes : Resources.ProjectTypes2;
            modulesToolStripMenuItem.Text = Resources.MenuModules;
            profilesToolStripMenuItem.Text = Resources.MenuProfiles;
            usersToolStripMenuItem.Text = Resources.MenuUsers;

            // On DriveThru the toolbar button shows the default ticket direction and the extra
            // item shows the opposite one, e.g. BuyAsDefaultTicketDirection true gives button
            // "Buy" and item "Sell". These words are literals and are not localized.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.DriveThru)
            {
                tsbAddOrder.Text = (BOLibrary.BuyAsDefaultTicketDirection) ? "Buy" : "Sell";
                tsmAddOrder.Text = (BOLibrary.BuyAsDefaultTicketDirection) ? "Sell" : "Buy";
                tsmAddOrder.Image = Resources.AddOrder;
            }
            else
                tsbAddOrder.Text = Resources.Add;
            // Needs the menu caption set above, so the captions must be assigned before any
            // tooltip. ShortcutKeys.ToString() gives the Keys enum name, e.g. "S, Control" for
            // Ctrl+S, and "None" when the item has no shortcut.
            tsbAddOrder.ToolTipText = ordersToolStripMenuItem.Text + " (" + ordersToolStripMenuItem.ShortcutKeys.ToString() + ")";

            tsbSaveOrder.Text = Resources.Save;
            tsbSaveOrder.ToolTipText = saveOrderToolStripMenuItem.Text + " (" + saveOrderToolStripMenuItem.ShortcutKeys.ToString() + ")";

            // Both branches below overwrite this text, so the value set here never survives the
            // method.
            tsbCloseOrder.Text = Resources.Finish;
            if (EDLibrary.CurrentApplication == TelreTiaApplications.DriveThru)
            {
                // DriveThru turns the finish button into a status button with its own image; its
                // caption and tooltip are literals and are not localized.
                tsbCloseOrder.Text = "Status";
                tsbCloseOrder.Image = Resources._031;
                tsbCloseOrder.ToolTipText = "Ticket Status (F4)";
            }
            else
            {
                tsbCloseOrder.Text = Resources.Finish;
                tsbCloseOrder.ToolTipText = "Finish Ticket (F4)";
            }

            tsbOpenOrder.Text = Resources.Unfinish;
            // This and the following tooltips write the shortcut as fixed text instead of reading
            // ShortcutKeys, so changing a shortcut in the designer does not change these tooltips.
            tsbOpenOrder.ToolTipText = unfinishOrderToolStripMenuItem.Text + " (Ctrl+Shift+F4)";

            tsbSaveAllOrders.Text = Resources.SaveAll;
            tsbSaveAllOrders.ToolTipText = saveAllOrdersToolStripMenuItem.Text + " (Ctrl+Shift+S)";

            tsbCloseAll.Text = Resources.CloseAll;
            tsbCloseAll.ToolTipText = closeAllOrdersToolStripMenuItem.Text + " (Ctrl+Shift+X)";

            tsbPrintOrder.Text = Resources.Print;
            tsbPrintOrder.ToolTipText = printOrderToolStripMenuItem.Text + " (Ctrl+P)";

            tsbPrintOrderAndSendEmail.ToolTipText = printOrderAndSendEmailToolStripMenuItem.Text + " (Ctrl+E)";

            tsbOrders.Text = Resources.Orders;
            tsbOrders.ToolTipText = showOrdersToolStripMenuItem.Text + " (" + showOrdersToolStripMenuItem.ShortcutKeys.ToString() + ")";

            tsbShowClients.Text = Resources.Parties;
            tsbShowClients.ToolTipText = clientsToolStripMenuItem.Text + " (" + clientsToolStripMenuItem.ShortcutKeys.ToString() + ")";

            tsbShowVehicles.Text = Resources.Vehicles;
            tsbShowVehicles.ToolTipText = vehiclesToolStripMenuItem.Text + " (" + vehiclesToolStripMenuItem.ShortcutKeys.ToString() + ")";

            tsbShowProducts.Text = Resources.Products;
            tsbShowProducts.ToolTipText = productsToolStripMenuItem.Text + " (" + productsToolStripMenuItem.ShortcutKeys.ToString() + ")";

            tsbShowProjects.Text = Resources.Projects;
            tsbShowProjects.ToolTipText = Resources.Projects;

            tsbShowCards.Text = Resources.Cards;
            tsbShowCards.ToolTipText = cardsToolStripMenuItem.Text + " (" + cardsToolStripMenuItem.ShortcutKeys.ToString() + ")";

            tsddSettings.Text = Resources.Settings;

            tsbReports.Text = Resources.Reports;

            tsbHelpContents.Text = Resources.Help;
            tsbHelpContents.ToolTipText = Resources.Help + " (" + helpContentsToolStripMenuItem.ShortcutKeys.ToString() + ")";

            tsbExit.Text = Resources.Exit;
            tsbExit.ToolTipText = Resources.Exit + " (Ctrl+X)";
		}

        /// <summary>
		/// Updated TelreTia.Common.Editors.Customization for product units of measurement
		/// </summary>
        public void UpdateMU()
        {
        }

        /// <summary>
		/// Updated TelreTia.Common.Editors.Customization for product price
		/// </summary>
        public void UpdatePrices()
        {
        }
        

        /// <summary>
        /// Manage TelreTia.Common.Editors.Security menu items
        /// </summary>
        public void UpdateSecurity()
        {
            // Only a profile named "administrators", compared in lower case so any capitalization
            // matches, gets the SQL analyser, the admin menu and the communication test.
            sqlQueryAnalyserToolStripMenuItem.Enabled =
                adminToolStripMenuItem.Enabled =
                communicationTestToolStripMenuItem.Enabled = (EDLibrary.CurrentUser.Profile.Name.ToLower() == "administrators");

            // Any Orders permission other than None enables both items here. The block further
            // down assigns ordersToolStripMenuItem again with a stricter rule, so its final state
            // needs Full permission and no licence hold, while tsbOrders keeps this looser rule.
            tsbOrders.Enabled =
            ordersToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.Orders) != Permissions.None);

            companiesToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.Companies) != Permissions.None);

            tsbShowClients.Enabled = clientsToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.Clients) != Permissions.None);
            clientGroups1ToolStripMenuItem.Enabled = clientGroupsToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.ClientGroups) != Permissions.None);

            tsbShowVehicles.Enabled = vehiclesToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.Vehicles) != Permissions.None);
            vehicleGroups1ToolStripMenuItem.Enabled = vehicleGroupsToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.VehicleGroups) != Permissions.None);
            
            tsbShowProducts.Enabled = productsToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.Products) != Permissions.None);
            productGroups1ToolStripMenuItem.Enabled = productGroupsToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.ProductGroups) != Permissions.None);
            productTypes1ToolStripMenuItem.Enabled = productTypesToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.ProductTypes) != Permissions.None);
            
            tsbShowProjects.Enabled = projectsToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.Projects) != Permissions.None);
            projectTypesToolStripMenuItem.Enabled = projectTypesToolStripMenuItem1.Enabled = (EDLibrary.GetPermission(Editors.Editors.ProjectTypes) != Permissions.None);

            tsbShowCards.Enabled = cardsToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.Cards) != Permissions.None);
            
            tsbReports.Enabled = reportsToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.Reports) != Permissions.None);

            transportZones1ToolStripMenuItem.Enabled = transportZonesToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.TransportZones) != Permissions.None);
            transportRoutesToolStripMenuItem1.Enabled = transportRoutesToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.TransportRoutes) != Permissions.None);
            storagesToolStripMenuItem1.Enabled = storagesToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.Storages) != Permissions.None);
            units1ToolStripMenuItem.Enabled = unitsToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.Units) != Permissions.None);
            creditLimits1ToolStripMenuItem.Enabled = creditLimitsToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.CreditLimits) != Permissions.None);
            priceLists1ToolStripMenuItem.Enabled = priceListsToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.PriceLists) != Permissions.None);
            postRegions1ToolStripMenuItem.Enabled = postRegionsToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.PostRegions) != Permissions.None);

            // Same test as the other lines: Modules is enabled for any permission except None.
            modulesToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.Modules) == Permissions.None) ? false : true;
            usersToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.Users) != Permissions.None);
            // Backup uses the same profile-name rule as the administrator tools, not an editor
            // permission.
            backupToolStripMenuItem.Enabled = (EDLibrary.CurrentUser.Profile.Name.ToLower() == "administrators");
            profilesToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.Profiles) != Permissions.None);
            configurationToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.FunctionalityConfiguration) != Permissions.None);

            externalOrdersToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.ExternalOrders) != Permissions.None);
            
            #region -->> Priority 1 <<--

            // This sets add-order only when the Orders permission is Full and the licence is not on
            // hold. The block below sets the same state again for Full.
            tsbAddOrder.Enabled = ordersToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.Orders) == Permissions.Full & !EDLibrary.LicenseOnHold);

            // When the licence is on hold, add-order is disabled for Full as well. Any other
            // permission keeps the false value set just above.
            if (EDLibrary.GetPermission(Editors.Editors.Orders) == Permissions.Full)
            {
                // With Full permission the result depends only on the licence hold flag, which
                // SetOnHoldStatus sets before it calls this method.
                if (!EDLibrary.LicenseOnHold)
                    tsbAddOrder.Enabled = ordersToolStripMenuItem.Enabled = true;
                else
                    tsbAddOrder.Enabled = ordersToolStripMenuItem.Enabled = false;
            }

            // Unfinish can only stay enabled here, never become enabled. It also requires the Full
            // permission on orders.
            if (unfinishOrderToolStripMenuItem.Enabled)
                tsbOpenOrder.Enabled = unfinishOrderToolStripMenuItem.Enabled = (EDLibrary.GetPermission(Editors.Editors.Orders) == Permissions.Full);

            // Visibility of the projects button depends only on PublicWeighing; its Enabled state
            // is set from the Projects permission above and does not depend on this.
            tsbShowProjects.Visible = EDLibrary.PublicWeighing;

            #endregion
        }
        #region -->> Licensing <<--

        /// <summary>
        /// Add a new weighing in the license maneger and chek license state
        /// </summary>
        internal void AddNewWeighing()
        {
            // The licence steps run in a fixed order: count the weighing, warn if close to the
            // limit, check the trial, and only then open the order. An exception from any step
            // except the trial check reaches the outer catch, and no order is added.
            try
            {
                // Counting happens before the new order exists, so the licence manager can refuse
                // by throwing, and the warnings below then see the updated remaining counts.
                LicenseManagerEx.WeighingAdd();

                // Yearly licences compare their remaining count, reported to the user as days,
                // against the warn level. Other licences warn only when a quantity was purchased.
                // With a warn level of 10, 10 remaining shows the warning and 11 does not.
                if (LicenseManagerEx.IsYearly && LicenseManagerEx.AvailableYearlyWeighings <= EDLibrary.WeighingsWarnLevel)
                {
                    // The warning appears twice: a modal box first, then the same text passed with
                    // 5000 to the status message handler.
                    MessageBox.Show("You have " + LicenseManagerEx.AvailableYearlyWeighings + " days left on you subscription!");
                    EditedOrdersCollections_ShowMessage(this, new MessageEventArgs("You have " + LicenseManagerEx.AvailableYearlyWeighings + " days left on you subscription!", 5000));
                }
                else if (!LicenseManagerEx.IsYearly && LicenseManagerEx.Purchased > 0 && LicenseManagerEx.AvailableWeighings <= EDLibrary.WeighingsWarnLevel)
                {
                    MessageBox.Show("You have " + LicenseManagerEx.AvailableWeighings + " weighings left on you subscription!");
                    EditedOrdersCollections_ShowMessage(this, new MessageEventArgs("You have " + LicenseManagerEx.AvailableWeighings + " weighings left on you subscription!", 5000));
                }

                // A trial-period failure is only shown as a status message; it does not stop the
                // new order from being added.
                try
                {
                    LicenseManagerEx.CheckTrialPeriod();
                }
                catch (Exception ex)
                {
                    EditedOrdersCollections_ShowMessage(this, new MessageEventArgs(ex.Message, 5000));
                } 

                // Reached only when every licence step before it returned normally, apart from the
                // trial check, which cannot stop it.
                EDLibrary.EditedOrdersCollections.AddNewOrder();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Add a new weighing in the license maneger and chek license state
        /// </summary>
        public void AddNewRFIDWeighing(Order order)
        {
            // Follows the same steps as AddNewWeighing with shorter warning texts, but hands the
            // supplied order to the collection instead of creating an empty one.
            try
            {
                LicenseManagerEx.WeighingAdd();

                if (LicenseManagerEx.IsYearly && LicenseManagerEx.AvailableYearlyWeighings <= EDLibrary.WeighingsWarnLevel)
                {
                    MessageBox.Show("You have " + LicenseManagerEx.AvailableYearlyWeighings + " days left!");
                    EditedOrdersCollections_ShowMessage(this, new MessageEventArgs("You have " + LicenseManagerEx.AvailableYearlyWeighings + " days left!", 5000));
                }
                else if (!LicenseManagerEx.IsYearly && LicenseManagerEx.Purchased > 0 && LicenseManagerEx.AvailableWeighings <= EDLibrary.WeighingsWarnLevel)
                {
                    MessageBox.Show("You have " + LicenseManagerEx.AvailableWeighings + " weighings left!");
                    EditedOrdersCollections_ShowMessage(this, new MessageEventArgs("You have " + LicenseManagerEx.AvailableWeighings + " weighings left!", 5000));
                }

                try
                {
                    LicenseManagerEx.CheckTrialPeriod();
                }
                catch (Exception ex)
                {
                    EditedOrdersCollections_ShowMessage(this, new MessageEventArgs(ex.Message, 5000));
                }

                // The order passed in is added only after the weighing has been counted; if
                // counting throws, the order is not added and the outer catch shows the error.
                EDLibrary.EditedOrdersCollections.AddNewOrder(order);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Create a new thread that checks license status
        /// </summary>
        private void CheckLicenseOnHold()
        {
            // The licence query runs off the UI thread so a slow licence manager does not freeze
            // the form. The thread is not marked as background, so a running check keeps the
            // process alive until it ends. The name identifies it in debugger thread lists.
            ThreadStart st = new ThreadStart(CheckLicenseOnHoldNewThread);
            Thread thr = new Thread(st);
            thr.Name = "CheckLicenseOnHold Thread";
            thr.Start();
        }
        
        /// <summary>
        /// Chek license status from the license maneger
        /// </summary>
        private void CheckLicenseOnHoldNewThread()
        {
            try
            {
                // Any failure while reading the licence state is swallowed, so the form keeps its
                // current security state and the user sees no message.
                SetOnHoldStatus(LicenseManagerEx.LicenseOnHold);
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// Set MainForm to hold status (updates security and display Info on LicenseOnHold status)
        /// </summary>
        /// <param name="licenseOnHold">State in which the license currenly is</param>
        private void SetOnHoldStatus(bool licenseOnHold)
        {
            // Called from the checking thread, so the call is posted back to the form's UI thread;
            // Invoke waits until the UI-thread call has finished.
            if (InvokeRequired)
            {
                // The callback re-enters this same method, which on the UI thread takes the else
                // branch.
                SetOnHoldStatusCallback callBack = new SetOnHoldStatusCallback(SetOnHoldStatus);
                this.Invoke(callBack, new object[] { licenseOnHold });
            }
            else
            {
                try
                {
                    // Only a held licence changes anything; false does not clear
                    // EDLibrary.LicenseOnHold or re-enable commands.
                    if (licenseOnHold)
                    {
                        // The shared flag must be set before UpdateSecurity, because that method
                        // reads it to disable adding orders.
                        EDLibrary.LicenseOnHold = true;
                        UpdateSecurity();
                        // Open orders-view selectors keep their own command state, so each one is
                        // refreshed as well. Only the direct child controls of each docked content
                        // are checked; selectors nested deeper inside other controls are not
                        // visited.
                        foreach (Content content in EDLibrary.MainDockManager.Contents)
                            foreach (Control control in content.Controls)
                                if (control is SelectorControl && ((SelectorControl)control).ObjectType == Editors.Editors.OrdersView)
                                    ((SelectorControl)control).UpdateSecurity();

                        // The warning appears after the menus and selectors are locked, so the
                        // user cannot start a new order while the box is open.
                        MessageBox.Show(Resources.LicenseOnHold1, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    }
                }
                catch { }
            }
        }
        #endregion
    }
}
