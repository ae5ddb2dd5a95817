/*
 * Handles the export form's events: choosing an export format sets the interface name
 * m_RemoteOrderExport and the isLawExport flag, the view-by check boxes and the date and time
 * pickers refilter the results grid, and the history buttons open or undo a past export. In the
 * weighing application the interface name comes from the format text plus the current department,
 * company or combo box selection; in other applications it is read from the Interface element of
 * the format's XML file. Most handlers end by calling LoadGrid, so the grid is rebuilt after each
 * change to the format, grouping or time range. Undo relies on the same split between law and
 * accounting formats that the format handler records in isLawExport. It clears LawExportedID or
 * ExportedID on the orders tied to the chosen history row.
 */
using System;
using System.IO;
using System.Web;
using System.Data.Common;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Xml;
using TelreTia.Common;
using TelreTia.Common.Localization;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using TelreTia.Common.RemoteOrders;

namespace TelreTia.Common.Editors
{
    public partial class DataExportUSA:Form
    {
        /// <summary>
        /// Sets two fields that the rest of the form reads: m_RemoteOrderExport, the interface
        /// name, and isLawExport, which only the weighing branch assigns. Whichever branch runs,
        /// the method ends in LoadGrid, and this holds even after an XML read error has been
        /// swallowed.
        /// </summary>
        private void ddlFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The interface name is cleared first so that a format with no matching case, or a
            // failed read of the format file, leaves it empty instead of keeping the previous
            // format's interface.
            this.m_RemoteOrderExport = string.Empty;

            // In the weighing application the interface is chosen from the format's display text
            // and the current department or company, while other applications read it from the
            // Interface element of an XML file that the selected list item points to.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                 // Each format branch shows only the controls that apply to it and fills them from
                 // department app settings; an empty setting keeps whatever the control already
                 // held.
                 if (this.ddlFormat.Text == "Auto Data Direct")
                {
                    // For this format the user name and password boxes and their labels are shown,
                    // and the image and all-products check boxes are hidden. The settings below
                    // are read for BOLibrary.CurrentDepartment, not for the department picked in
                    // cmbDepartment.
                    this.userNameADD.Visible = true;
                    this.passwordADD.Visible = true;
                    this.usernameLabelADD.Visible = true;
                    this.passwordLabelADD.Visible = true;
                    this.chkExcludeImages.Visible = false;
                    this.chkExportAllProducts.Visible = false;


                    string userNameADD = Convert.ToString(DBAccess.GetAppSetting("add123username", string.Empty, null, BOLibrary.CurrentDepartment, null).Value);
                    if (userNameADD != string.Empty)
                        this.userNameADD.Text = userNameADD;

                    // The stored password is passed through Engine.Encryptor.Decrypt before it is
                    // shown, so the setting holds the encrypted form and the text box holds the
                    // decrypted text.
                    string passwordADD = Convert.ToString(DBAccess.GetAppSetting("add123password", string.Empty, null, BOLibrary.CurrentDepartment, null).Value);
                    if (passwordADD != string.Empty)
                        this.passwordADD.Text = Engine.Encryptor.Decrypt(passwordADD);
                }
                else if (this.ddlFormat.Text == "BWI")
                 {
                     // For this format the post check box is shown, and the login labels and the
                     // image and all-products boxes are hidden.
                     this.BWIPostCheck.Visible = true;
                     this.usernameLabelADD.Visible = false;
                     this.passwordLabelADD.Visible = false;
                     this.chkExcludeImages.Visible = false;
                     this.chkExportAllProducts.Visible = false;

                     // The stored value must parse as a boolean; any other non-empty text makes
                     // Convert.ToBoolean throw.
                     string BWIPostCheck = Convert.ToString(DBAccess.GetAppSetting("BWIAutoUpload", string.Empty, null, BOLibrary.CurrentDepartment, null).Value);
                     if (BWIPostCheck != string.Empty)
                         this.BWIPostCheck.Checked = Convert.ToBoolean(BWIPostCheck);
                 }
                 else if (this.ddlFormat.Text == "LeadsOnline" || this.ddlFormat.Text == "LeadsOnline FTP")
                 {
                      // Both formats tested above share this branch. It shows the image and
                      // all-products boxes and hides every login control and the post check box.
                      this.chkExportAllProducts.Visible = true;
                      this.chkExcludeImages.Visible = true;
                      this.BWIPostCheck.Visible = false;
                      this.userNameADD.Visible = false;
                      this.passwordADD.Visible = false;
                      this.usernameLabelADD.Visible = false;
                      this.passwordLabelADD.Visible = false;

                      this.passwordLabelADD.Visible = false;

                      // ExcludeImages and ExportAllProducts follow the same rule as the post check
                      // setting: an empty value leaves the box as it is, and a non-boolean value
                      // throws.
                      string excludeImages = Convert.ToString(DBAccess.GetAppSetting("ExcludeImages", string.Empty, null, BOLibrary.CurrentDepartment, null).Value);
                      if (excludeImages != string.Empty)
                          this.chkExcludeImages.Checked = Convert.ToBoolean(excludeImages);

                      string allProducts = Convert.ToString(DBAccess.GetAppSetting("ExportAllProducts", string.Empty, null, BOLibrary.CurrentDepartment, null).Value);
                      if (allProducts != string.Empty)
                          this.chkExportAllProducts.Checked = Convert.ToBoolean(allProducts);
                 }
                 else
                 {
                     // Any format text not matched above hides the login controls and both option
                     // boxes.
                     chkExcludeImages.Visible = false;
                     this.userNameADD.Visible = false;
                     this.passwordADD.Visible = false;
                     this.usernameLabelADD.Visible = false;
                     this.passwordLabelADD.Visible = false;
                     this.chkExportAllProducts.Visible = false;
                 }

                // The switch has no default case. A format text that is not listed leaves
                // m_RemoteOrderExport empty, as it was set at the top of the method, and leaves
                // isLawExport with the value from the previous selection. Formats handled by the
                // if-chain above also appear here, because that chain only sets up controls and
                // this switch picks the interface.
                switch (this.ddlFormat.Text)
                {
                    // The site tests compare different values. Most use CurrentDepartment.Name,
                    // Customer Site 06 uses CurrentCompany.Name, and the last four use
                    // cmbDepartment.Text, so those four follow the combo box. Example for any
                    // other department: with QBVendorCheckLineItems and QBVendorCheck both true it
                    // gets the checks-with-order-lines interface, because the line-items setting
                    // is tested first. With both false and OneInvoicePerCustomer it gets the
                    // customer-invoice interface. A missing setting reads as false.
                    case "QuickBooks":

                        // Site-specific interfaces are checked before the generic app-setting and
                        // invoice-grouping rules, so a site listed here always gets its own
                        // interface whatever its OneInvoicePer or vendor-check settings are.
                        if (BOLibrary.CurrentDepartment.Name == "Customer Site 01")
                            m_RemoteOrderExport = "RemoteOrderQuickBooksEvsaRio";
                        else if (BOLibrary.CurrentDepartment.Name == "Customer Site 02")
                            m_RemoteOrderExport = "RemoteOrderQuickBooksMelbebex";
                        else if (BOLibrary.CurrentDepartment.Name == "Customer Site 03")
                            m_RemoteOrderExport = "RemoteOrderQuickBooksHighwayRecycling";
                        else if (BOLibrary.CurrentDepartment.Name == "Customer Site 04")
                            m_RemoteOrderExport = "RemoteOrderQuickBooksCullemEquipment";
                        else if (BOLibrary.CurrentDepartment.Name == "Customer Site 05")
                            m_RemoteOrderExport = "RemoteOrderQuickBooksHardeeville";
                        else if (BOLibrary.CurrentCompany.Name == "Customer Site 06")
                            m_RemoteOrderExport = "RemoteOrderQuickBooksKrystalGravel";
                        else if (BOLibrary.CurrentDepartment.Name == "Customer Site 07")
                            m_RemoteOrderExport = "RemoteOrderQuickBooksNorraVio";
                        else if (BOLibrary.CurrentDepartment.Name == "Customer Site 08")
                            m_RemoteOrderExport = "RemoteOrderQuickBooksLARecycling";
                        else if (BOLibrary.CurrentDepartment.Name == "Customer Site 09")
                            m_RemoteOrderExport = "RemoteOrderQuickBooksDravoVel";
                        else if (BOLibrary.CurrentDepartment.Name == "Customer Site 10")
                            m_RemoteOrderExport = "RemoteOrderQuickBooksRalvoVo";
                        else if (BOLibrary.CurrentDepartment.Name == "Customer Site 11")
                            m_RemoteOrderExport = "RemoteOrderQuickBooksIxleren";
                        else if (BOLibrary.CurrentDepartment.Name == "Customer Site 12")
                            m_RemoteOrderExport = "RemoteOrderQuickBooksAreaSalvage";
                        else if (BOLibrary.CurrentDepartment.Name == "Customer Site 13")
                            m_RemoteOrderExport = "RemoteOrderQuickBooksPhillipsCounty";
                        else if (BOLibrary.CurrentDepartment.Name == "Customer Site 14")
                            m_RemoteOrderExport = "RemoteOrderQuickBooksSelteRel";
                        else if (BOLibrary.CurrentDepartment.Name == "Customer Site 15")
                            m_RemoteOrderExport = "RemoteOrderQuickBooksSelteRelSales";
                        else if (BOLibrary.CurrentDepartment.Name == "Customer Site 16")
                            m_RemoteOrderExport = "RemoteOrderQuickBooksRecycledEarth";
                        else if (BOLibrary.CurrentDepartment.Name == "Customer Site 17")
                            m_RemoteOrderExport = "RemoteOrderQuickBooksBaldwin";
                        else if (BOLibrary.CurrentDepartment.Name == "Customer Site 18" || BOLibrary.CurrentDepartment.Name == "Customer Site 19")
                            m_RemoteOrderExport = "RemoteOrderQuickBooksGoldenState";
                        else if (BOLibrary.CurrentDepartment.Name == "Customer Site 20" || BOLibrary.CurrentDepartment.Name == "Customer Site 21")
                            m_RemoteOrderExport = "RemoteOrderQuickBooksScrapSplitPay";
                        else if (BOLibrary.CurrentDepartment.Name == "Customer Site 22")
                            m_RemoteOrderExport = "RemoteOrderQuickBooksDrareLor";
                        else if (this.cmbDepartment.Text == "Customer Site 23")
                            m_RemoteOrderExport = "RemoteOrderQuickBooksFenviVio";
                        else if (this.cmbDepartment.Text == "Customer Site 24" || this.cmbDepartment.Text == "Manual Ticket Entry" ||this.cmbDepartment.Text == "Customer Site 25")
                            m_RemoteOrderExport = "RemoteOrderDradeVel";
                        else if (this.cmbDepartment.Text == "Customer Site 26")
                            m_RemoteOrderExport = "RemoteOrderQuickBooksRenmevo";
                        else if (this.cmbDepartment.Text == "Customer Site 27")
                            m_RemoteOrderExport = "RemoteOrderQuickBooksElriTo";

                        else if (Convert.ToBoolean(DBAccess.GetAppSetting("QBVendorCheckLineItems", false, null, BOLibrary.CurrentDepartment, null).Value) == true)
                            m_RemoteOrderExport = "RemoteOrderQuickBooksChecksWithOrderLines";


                        else if (Convert.ToBoolean(DBAccess.GetAppSetting("QBVendorCheck", false, null, BOLibrary.CurrentDepartment, null).Value) == true)
                            m_RemoteOrderExport = "RemoteOrderQuickBooksChecks";
                        else if (BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerTicket)
                            m_RemoteOrderExport = "RemoteOrderQuickBooksOneTicketInvoice";
                        else if (BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerCustomer)
                            m_RemoteOrderExport = "RemoteOrderQuickBooksCustomerInvoice";
                        else if (BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerProject)
                            m_RemoteOrderExport = "RemoteOrderQuickBooksProjectInvoice";
                        else if (BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerProduct)
                            m_RemoteOrderExport = "RemoteOrderQuickBooksProductInvoice";
                        else if (BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerProjectProduct)
                            m_RemoteOrderExport = "RemoteOrderQuickBooksProjectProductInvoice";
                        else
                            m_RemoteOrderExport = "RemoteOrderQuickBooks";
                        // isLawExport tells law-enforcement and state formats apart from
                        // accounting formats and is set in every case that assigns it; it should
                        // agree with the law format list in btnUndoHistory_Click.
                        isLawExport = false;
                        break;
                    // From here most cases map one format text to one fixed interface name. Only a
                    // few cases further down choose by site or by invoice grouping.
                    case "Texas DPS":
                         m_RemoteOrderExport = "RemoteOrderTexasDPS";
                         isLawExport = true;
                        break;
                    case "Ohio DPS":
                        m_RemoteOrderExport = "RemoteOrderOhioDPS";
                        isLawExport = true;
                        break;
                    case "FINDER Daily Upload":
                        m_RemoteOrderExport = "RemoteOrderFINDERUpload";
                        isLawExport = true;
                        break;
                    case "New Mexico Daily Upload":
                        m_RemoteOrderExport = "RemoteOrderNewMexico";
                        isLawExport = true;
                        break;
                    case "JSO Daily Upload":
                        m_RemoteOrderExport = "RemoteOrderJSOUpload";
                        isLawExport = true;
                        break;
                    case "North Florida Pawn Network":
                        m_RemoteOrderExport = "RemoteOrderNFPNUpload";
                        isLawExport = true;
                        break;
                    case "Dynamics GP":
                         m_RemoteOrderExport = "RemoteOrderDynamicsGP";
                         isLawExport = false;
                       break;
                    case "VAI":
                        m_RemoteOrderExport = "RemoteOrderVAI";
                        isLawExport = false;
                        break;
                    case "BWI":
                        m_RemoteOrderExport = "RemoteOrderBWI";
                        isLawExport = true;
                        break;
                    case "Auto Data Direct":
                        m_RemoteOrderExport = "RemoteOrderADD123";
                        isLawExport = true;
                        break;
                    case "Spectrum":
                        m_RemoteOrderExport = "RemoteOrderSpectrum";
                        isLawExport = false;
                        break;
                    case "LeadsOnline":
                        m_RemoteOrderExport = "RemoteOrderLeadsOnline";
                        isLawExport = true;
                        break;
                    case "LeadsOnline FTP":
                        m_RemoteOrderExport = "RemoteOrderLeadsOnlineFTP";
                        isLawExport = true;
                        break;
                    case "SageSoftware":

                        // Company names are tested for three sites and department names for the
                        // rest, so every department of a matching company gets that company's
                        // interface. Customer Site 31 gets the customer-invoice interface whatever
                        // its grouping; any other unlisted department reaches the same name only
                        // through OneInvoicePerCustomer.
                        if (BOLibrary.CurrentCompany.Name == "Customer Site 28" || BOLibrary.CurrentCompany.Name == "Customer Site 29")
                            m_RemoteOrderExport = "RemoteOrderSageSoftwareRalroMex";
                        else if (BOLibrary.CurrentDepartment.Name == "Customer Site 30")
                            m_RemoteOrderExport = "RemoteOrderSageSoftwareCalnoRia";
                        else if (BOLibrary.CurrentDepartment.Name == "Customer Site 31")
                            m_RemoteOrderExport = "RemoteOrderSageSoftwareCustomerInvoice";
                        else if (BOLibrary.CurrentDepartment.Name == "Customer Site 32" || BOLibrary.CurrentDepartment.Name == "Customer Site 33")
                            m_RemoteOrderExport = "RemoteOrderSageJallaRixCustomerInvoice";
                        else if (BOLibrary.CurrentCompany.Name == "Customer Site 34")
                            m_RemoteOrderExport = "RemoteOrderSageElroTro";
                        else if (BOLibrary.CurrentDepartment.Name == "Customer Site 35" || BOLibrary.CurrentDepartment.Name == "Customer Site 36")
                            m_RemoteOrderExport = "RemoteOrderSageValtaro";
                        else if (BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerCustomer)
                            m_RemoteOrderExport = "RemoteOrderSageSoftwareCustomerInvoice";
                        else
                            m_RemoteOrderExport = "RemoteOrderSageSoftware";
                        isLawExport = false;
                        break;
                     // This case and "Sage 100 ERP" are accounting formats, so isLawExport is
                     // false for both.
                     case "SageERPAccpac500":
                        m_RemoteOrderExport = "RemoteOrderSageERPAccpac500";
                        isLawExport = false;
                        break;
                    case "Sage 100 ERP":
                        m_RemoteOrderExport = "RemoteOrderSage100ERP";
                        isLawExport = false;
                        break;
                     case "QuickBooksOnline":
                        // Unlike the case at the top of this switch, no site names and no
                        // QBVendorCheckLineItems setting are checked here. OneInvoicePerTicket and
                        // OneInvoicePerProjectProduct both fall through to the plain interface
                        // name.
                        if (Convert.ToBoolean(DBAccess.GetAppSetting("QBVendorCheck", false, null, BOLibrary.CurrentDepartment, null).Value) == true)
                            m_RemoteOrderExport = "RemoteOrderQuickBooksOnlineChecks";
                        else if (BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerCustomer)
                            m_RemoteOrderExport = "RemoteOrderQuickBooksOnlineCustomerInvoice";
                        else if (BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerProject)
                            m_RemoteOrderExport = "RemoteOrderQuickBooksOnlineProjectInvoice";
                        else if (BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerProduct)
                            m_RemoteOrderExport = "RemoteOrderQuickBooksOnlineProductInvoice";
                        else
                            m_RemoteOrderExport = "RemoteOrderQuickBooksOnline";
                        isLawExport = false;
                        break;
                    // Only departments that invoice one per customer get an interface here; for
                    // any other grouping the name stays empty.
                    case "QuickBooksOnlineZedAxis":
                        if (BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerCustomer)
                            m_RemoteOrderExport = "RemoteOrderQuickBooksOnlineCustomerInvoiceZedAxis";
                        isLawExport = false;
                        break;
                    case "Alabama State Export":
                         m_RemoteOrderExport = "RemoteOrderAlabamaStateExport";
                         isLawExport = true;
                        break;
                    case "Account Edge":
                         m_RemoteOrderExport = "RemoteOrderAccountEdge";
                         isLawExport = false;
                         break;
                    case "DrataTra":
                        m_RemoteOrderExport = "RemoteOrderDrataTraFTP";
                        isLawExport = true;
                        break;
                    case "ComputerEase":
                        // OneInvoicePerTicket and the fallback give the same name, so only
                        // OneInvoicePerCustomer changes the interface. For example, a per-project
                        // department gets the plain name.
                        if (BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerTicket)
                            m_RemoteOrderExport = "RemoteOrderComputerEase";
                        else if (BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerCustomer)
                            m_RemoteOrderExport = "RemoteOrderComputerEaseCustomerInvoice";
                        else
                            m_RemoteOrderExport = "RemoteOrderComputerEase";

                        isLawExport = false;
                        break;
                    case "Foundations":
                        m_RemoteOrderExport = "RemoteOrderFoundations";
                        isLawExport = false;
                        break;
                    case "Salesforce":
                        m_RemoteOrderExport = "RemoteOrderSalesForce";
                        isLawExport = false;
                        break;
                    case "Xero":
                        m_RemoteOrderExport = "RemoteOrderXero";
                        isLawExport = false;
                        break;
                    case "Transwide":
                        m_RemoteOrderExport = "RemoteOrderTranswide";
                        isLawExport = false;
                        break;
                    case "Vista":
                        m_RemoteOrderExport = "RemoteOrderVista";
                        isLawExport = false;
                        break;
                    case "Caselle":
                        m_RemoteOrderExport = "RemoteOrderCaselle";
                        isLawExport = false;
                        break;
                    case "Sage 100 VI":
                        m_RemoteOrderExport = "RemoteOrderSage100VI";
                         isLawExport = false;
                         break;
                    case "Keystone Accounting":
                        m_RemoteOrderExport = "RemoteOrderKeystoneAccounting";
                        isLawExport = false;
                        break;
                    case "QuickBooksAPI":
                        m_RemoteOrderExport = "RemoteOrderQuickBooksAPIInvoice";
                        isLawExport = false;
                        break;
                }
                
            }
            else
            {
                // Any exception while opening or reading the file is caught and ignored. This
                // includes a null selected item, or one that is not a ListItemNew, since the cast
                // then yields null. m_RemoteOrderExport keeps whatever was read before the
                // failure, which is empty if no Interface element was reached.
                try
                {
                    // For other applications the selected item's ItemValue is used as the location
                    // of the format's XML file.
                    using (XmlReader reader = XmlReader.Create((this.ddlFormat.SelectedItem as ListItemNew).ItemValue))
                    {
                        // MoveToContent leaves the reader on the root element, and the loop's
                        // first Read moves past it. The root element itself is therefore never
                        // tested, and an Interface element counts only when it sits below the
                        // root.
                        reader.MoveToContent();
                        while (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                // After the Interface start tag, one Read moves to its text node;
                                // when several Interface elements appear, the last one wins.
                                if (reader.Name == "Interface")
                                {
                                    reader.Read();
                                    m_RemoteOrderExport = reader.Value;
                                }
                            }
                        }
                    }
                }
                catch { }
            }
            // The grid is reloaded after every format change because the rows shown depend on the
            // chosen interface.
            LoadGrid();
        }

        #region Events

       
        /// <summary>
        /// Checking this box unchecks the other six grouping boxes. Unchecking it only reloads the
        /// grid, so it is possible for no grouping box to be checked. The six handlers below follow
        /// the same pattern, each for its own box.
        /// </summary>
        private void chkViewByLineItems_CheckedChanged(object sender, EventArgs e)
        {
            // The grouping check boxes act as a set of which at most one is checked; unchecking
            // the others raises their own handlers, so LoadGrid may run more than once for one
            // click.
            if (this.chkViewByLineItems.Checked == true)
            {
                this.chkViewByProducts.Checked = false;
                this.chkViewByProjects.Checked = false;
                this.chkViewBySellers.Checked = false;
                this.chkViewByVehicles.Checked = false;
                this.chkViewByCustomers.Checked = false;
                this.chkViewByAmount.Checked = false;
            }
            LoadGrid();
        }

        /// <summary>
        /// Example: with the customers box checked, checking this box sets the customers box to
        /// false, which runs that box's handler and one LoadGrid. This handler then runs its own
        /// LoadGrid, so one click gives two reloads.
        /// </summary>
        private void chkViewByAmount_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkViewByAmount.Checked == true)
            {
                this.chkViewByProducts.Checked = false;
                this.chkViewByProjects.Checked = false;
                this.chkViewBySellers.Checked = false;
                this.chkViewByVehicles.Checked = false;
                this.chkViewByCustomers.Checked = false;
                this.chkViewByLineItems.Checked = false;
            }
            LoadGrid();
        }

        /// <summary>
        /// Setting a box that is already unchecked raises no CheckedChanged event. Only the box
        /// that was actually checked before adds an extra LoadGrid run.
        /// </summary>
        private void chkViewByCustomers_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkViewByCustomers.Checked == true)
            {
                this.chkViewByProducts.Checked = false;
                this.chkViewByProjects.Checked = false;
                this.chkViewBySellers.Checked = false;
                this.chkViewByVehicles.Checked = false;
                this.chkViewByLineItems.Checked = false;
                this.chkViewByAmount.Checked = false;
            }
            LoadGrid();
        }

        /// <summary>
        /// Each grouping handler lists the other six boxes by hand. A new grouping box has to be
        /// added to every one of these lists to keep at most one box checked.
        /// </summary>
        private void chkViewBySellers_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkViewBySellers.Checked == true)
            {
                this.chkViewByProducts.Checked = false;
                this.chkViewByProjects.Checked = false;
                this.chkViewByCustomers.Checked = false;
                this.chkViewByVehicles.Checked = false;
                this.chkViewByLineItems.Checked = false;
                this.chkViewByAmount.Checked = false;
            }
            LoadGrid();
        }

        /// <summary>
        /// Same pattern for the vehicles box: the other six are cleared only when this box becomes
        /// checked.
        /// </summary>
        private void chkViewByVehicles_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkViewByVehicles.Checked == true)
            {
                this.chkViewByProducts.Checked = false;
                this.chkViewByProjects.Checked = false;
                this.chkViewByCustomers.Checked = false;
                this.chkViewBySellers.Checked = false;
                this.chkViewByLineItems.Checked = false;
                this.chkViewByAmount.Checked = false;
            }
            LoadGrid();
        }

        /// <summary>
        /// Same pattern for the projects box; LoadGrid runs on both checking and unchecking.
        /// </summary>
        private void chkViewByProjects_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkViewByProjects.Checked == true)
            {
                this.chkViewByProducts.Checked = false;
                this.chkViewBySellers.Checked = false;
                this.chkViewByCustomers.Checked = false;
                this.chkViewByVehicles.Checked = false;
                this.chkViewByLineItems.Checked = false;
                this.chkViewByAmount.Checked = false;
            }
            LoadGrid();
        }

        /// <summary>
        /// Same pattern for the products box, the last of the seven grouping handlers.
        /// </summary>
        private void chkViewByProducts_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkViewByProducts.Checked == true)
            {
                this.chkViewByProjects.Checked = false;
                this.chkViewBySellers.Checked = false;
                this.chkViewByCustomers.Checked = false;
                this.chkViewByVehicles.Checked = false;
                this.chkViewByLineItems.Checked = false;
                this.chkViewByAmount.Checked = false;
            }
            LoadGrid();
        }

        /// <summary>
        /// Each date or time picker reloads the grid on every value change. Stepping a picker
        /// through several values therefore runs LoadGrid once per step.
        /// </summary>
        private void timeFrom_ValueChanged(object sender, EventArgs e)
        {
            LoadGrid();
        }

        private void timeTo_ValueChanged(object sender, EventArgs e)
        {
            LoadGrid();
        }

        private void dateFrom_ValueChanged(object sender, EventArgs e)
        {
            LoadGrid();
        }

        private void dateTo_ValueChanged(object sender, EventArgs e)
        {
            LoadGrid();
        }

        /// <summary>
        /// The grid is also reloaded when a time picker is enabled or disabled, not only when its
        /// value changes.
        /// </summary>
        private void timeFrom_EnabledChanged(object sender, EventArgs e)
        {
            LoadGrid();
        }

        private void timeTo_EnabledChanged(object sender, EventArgs e)
        {
            LoadGrid();
        }

        /// <summary>
        /// Shows the number of selected rows, for example "Selected: 3". It runs on every selection
        /// change, including those made by btnSelectAll.
        /// </summary>
        private void dgResulstView_SelectionChanged(object sender, EventArgs e)
        {
            this.lblSelected.Text = "Selected: " + this.dgResulstView.SelectedRows.Count.ToString();
        }

        /// <summary>
        /// Example: with 5 rows and 5 selected, the selection is cleared; with 3 selected, all rows
        /// are selected. With 0 rows both counts are 0, so ClearSelection runs and nothing changes.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // The button toggles: when every row is already selected it clears the selection,
            // otherwise it selects all rows.
            if (this.dgResulstView.SelectedRows.Count == this.dgResulstView.RowCount)
                this.dgResulstView.ClearSelection();
            else
                this.dgResulstView.SelectAll();
        }

        /// <summary>
        /// Opening needs exactly one selected history row; with none or several, only a message is
        /// shown.
        /// </summary>
        private void btnOpenHistory_Click(object sender, EventArgs e)
        {
            if (this.dgvExportHistory.SelectedRows.Count == 1)
            {
                // The export folders are looked up for the department selected in the combo box,
                // not for the current department.
                string exportPath = Engine.GetDBSettings((this.cmbDepartment.SelectedItem as Department).ID, "InterfacePath", "");
                // If the combo box has no selected Department, the as-cast gives null and reading
                // ID throws before any file is checked.
                string lawExportPath = Engine.GetDBSettings((this.cmbDepartment.SelectedItem as Department).ID, "LawExportPath", "");
                // colFileName holds only the file name, which is joined to each folder with a
                // backslash. An empty folder setting therefore yields a path such as \name, which
                // resolves from the root of the current drive.
                string fileName = this.dgvExportHistory.SelectedRows[0].Cells["colFileName"].Value.ToString();
                // The file is looked for in the interface folder, then the law export folder, then
                // the user's Documents folder, and the first match is opened.
                if (File.Exists(exportPath + "\\" + fileName))
                {
                    // IIF files are opened in Notepad; any other file opens with whatever program
                    // the shell associates with it.
                    if (fileName.EndsWith(".IIF"))
                        System.Diagnostics.Process.Start("notepad", exportPath + "\\" + fileName);
                    else
                        System.Diagnostics.Process.Start(exportPath + "\\" + fileName);
                }
                else if (File.Exists(lawExportPath + "\\" + fileName))
                {
                    // Files found in the law export folder or in Documents always open through the
                    // shell association, even .IIF files. The .IIF test above is case-sensitive,
                    // so a name ending in lower-case .iif also opens through the shell.
                    System.Diagnostics.Process.Start(lawExportPath + "\\" + fileName);
                }
                else if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + fileName))
                    System.Diagnostics.Process.Start(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + fileName);
                else
                    MessageBox.Show("File does not exist.", "File Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // This message is also shown when several rows are selected, not only when none
                // is.
                MessageBox.Show("Please select exported item to open.", "Open", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Reverses one past export: it stamps the history row as undone, clears the export mark on
        /// the orders that export covered, and then refreshes both grids.
        /// </summary>
        private void btnUndoHistory_Click(object sender, EventArgs e)
        {
            try
            {
                // Undo acts on exactly one history row; with none or several selected it only
                // shows a message, and the grids are still reloaded.
                if (this.dgvExportHistory.SelectedRows.Count == 1)
                {
                    // The ExportedData row is stamped as undone and the orders are released inside
                    // one transaction, so a failure in either update rolls both back and the
                    // history never shows an undo that left orders still marked as exported.
                    Engine.BeginTransaction();
                    // UndoneAt takes the database server's time from getdate(). colID is converted
                    // to Int64 before it goes into the SQL text, and the orders store the same ID
                    // in ExportedID or LawExportedID. For example, undoing history row 42 stamps
                    // ExportedData row 42 and clears the mark on orders whose mark equals 42.
                    Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + Convert.ToInt64(this.dgvExportHistory.SelectedRows[0].Cells["colID"].Value));
                    // Which order column to clear follows the export type: law-enforcement and
                    // state formats mark orders through LawExportedID, every other format through
                    // ExportedID, so one order can carry both an accounting export and a law
                    // export, and undoing one leaves the other in place.
                    switch (this.dgvExportHistory.SelectedRows[0].Cells["colExportType"].Value.ToString())
                    {
                        // This list has to match the formats that set isLawExport to true in
                        // ddlFormat_SelectedIndexChanged; a law format left out here would fall to
                        // the default case, clear the accounting columns instead, and leave its
                        // orders marked as law-exported.
                        case "LeadsOnline":
                        case "LeadsOnline FTP":
                        case "Texas DPS":
                        case "Ohio DPS":
                        case "FINDER Daily Upload":
                        case "New Mexico Daily Upload":
                        case "JSO Daily Upload":
                        case "Alabama State Export":
                        case "North Florida Pawn Network":
                        case "DrataTra":
                        case "Auto Data Direct":
                        case "BWI":
                            // Only LawExportedID is cleared in this branch; TempExportedID is left
                            // as it is.
                            Engine.ExtecuteSQLReturnResult("UPDATE Orders SET LawExportedID = NULL WHERE LawExportedID = " + Convert.ToInt64(this.dgvExportHistory.SelectedRows[0].Cells["colID"].Value));
                            break;
                        default:
                            // TempExportedID is cleared together with ExportedID so the released
                            // orders carry neither mark and can be picked up by the next
                            // accounting export.
                            Engine.ExtecuteSQLReturnResult("UPDATE Orders SET ExportedID = NULL, TempExportedID = NULL WHERE ExportedID = " + Convert.ToInt64(this.dgvExportHistory.SelectedRows[0].Cells["colID"].Value));
                            break;
                    }

                    // The commit is reached only if both updates return without throwing.
                    Engine.CommitTransaction();

                }
                else
                {
                    MessageBox.Show("Please select exported item to open.", "Open", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // Both grids are refreshed after a successful undo, and also when the single-row
                // check failed and only the message was shown.
                LoadGrid();
                LoadHistoryInvoiceTransfer();
            }
            catch (Exception ex)
            {
                // The rollback runs for any exception in the try block, including one thrown by
                // LoadGrid or LoadHistoryInvoiceTransfer after the commit has already happened.
                Engine.RollbackTransaction();
                // The exception is rethrown after the rollback, so the failure still propagates
                // out of the click handler.
                throw ex;
            }
        }

        #endregion
    }
}
