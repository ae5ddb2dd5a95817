/*
 * Handles the main window's menu and toolbar commands for orders and for application upkeep. Most
 * handlers act on the order held in m_CurrentOrder or on the active editor from
 * EDLibrary.EditedOrdersCollections. The print and mail handlers read the weighing printer setting
 * to pick the print path: a value ending in "mrt" selects the template-based routines, and any
 * other value selects PrintOrder or SendEmails. The order status then decides whether a receipt, a
 * label or nothing is produced. CheckTicketStatus fills the shared m_RequiredList with one entry
 * per missing required field of the order, calling CheckOrderLineStatus for each line, and shows
 * the result in TicketStatusForm.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Text.RegularExpressions;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Settings;
using TelreTia.Common.Editors;
using TelreTia.Common.AppManagement;
using TelreTia.Devices;
using TelreTia.Devices.Controller;
using TelreTia.Common.Payments;

namespace Weighing_System
{
    public partial class MainForm : TelreTia.Common.UIControls.Content, TelreTia.Common.Editors.IUICustomize
    {
        private void viewMediaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Without a current order the handler returns before any viewer is created.
            if (m_CurrentOrder == null) return;

            // Any exception while building or showing the viewer is caught and ignored, so the
            // command then does nothing visible.
            try
            {
                OrderMediaViewer omd = new OrderMediaViewer();
                omd.Order = m_CurrentOrder;
                // The template setting is read for the current department. It is assigned before
                // Show so the viewer already has it when it opens.
                AppSetting _aSet = DBAccess.GetAppSetting("MediaTicketTemplate", string.Empty,null, BOLibrary.CurrentDepartment,null, null);
                   omd.MediaTicketTemplatePath =  _aSet.Value;
                omd.Show(TelreTia.Common.Editors.EDLibrary.MainDockManager);
            }
            catch (Exception ex)
            {
            }
        }

        private void transportRoutesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.TransportRoutes);
        }

        private void projectTypesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.ProjectTypes);
        }
        
        private void syncronizeWithCetralDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Syncronize with Central Database
            try
            {
                
                    // Runs the replication executable from the application's base directory with
                    // the arguments "all v". WaitForExit blocks this UI handler until that process
                    // ends. A start failure is caught and ignored.
                    System.Diagnostics.Process.Start(AppDomain.CurrentDomain.BaseDirectory + "telretia.common.replication.exe", "all v").WaitForExit();
              
             
            }
            catch
            {
            }
        }

        private void sendReceiptBySMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_CurrentOrder != null) EDLibrary.SendSMS(m_CurrentOrder,string.Empty);

        }

        private void sendMedialByEmailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only orders that have media are sent. The template routine is called with printing
            // off (false) and mail on (true), for the "media" kind rather than "receipt".
            if (m_CurrentOrder != null && m_CurrentOrder.HasMedia) PrintOrderInStimulSoftFormat(m_CurrentOrder, false, true, "media");
        }

        private void showWelcomeScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new welcome screen is created on each click and shown with this form as its owner.
            new WelcomeScreen().Show(this);
        }

        private void backupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The setting is read for the current user. While its value is "0", which is also the
            // value passed as the default here, the agreement form opens instead of the backup
            // form.
            AppSetting _aSet = DBAccess.GetAppSetting("BackupAgreement", "0", null, null, TelreTia.Common.Editors.EDLibrary.CurrentUser);

            if (_aSet.Value == "0")
            {
                new BackupAgreementForm().Show();
            } else
            {
                new BackupForm().Show();
            }
        }

        private void switchUsersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Users are switched by a full application restart.
            Application.Restart();
        }

        private void tslNTEP_Click(object sender, EventArgs e)
        {
            // Opens the PDF from the startup directory with whatever program the system associates
            // with that file type.
            Process.Start(System.Windows.Forms.Application.StartupPath + "\\NTEP_11-097.pdf");
        }

        private void upgradeToNTEPVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // One handler serves two captions. Text containing "Upgrade" opens the agreement form.
            // Any other caption writes "False" to the department's UseNTEP setting and restarts
            // the application so that it starts again with the new value.
            ToolStripMenuItem _ts = sender as ToolStripMenuItem;
            if (_ts.Text.Contains("Upgrade")) new NTEPAgreementForm().Show();
            else
            {
                AppSetting _aSet = DBAccess.GetAppSetting("UseNTEP", false, null, BOLibrary.CurrentDepartment, null);
                _aSet.Value = "False";
                _aSet.Write();
                Application.Restart();
            }

        }

        private void toolStrip1_MouseEnter(object sender, EventArgs e)
       {

       }

        private void tsbAddOrder_Click(object sender, EventArgs e)
        {
            // Forwards to the split-button handler with null sender and arguments, so that handler
            // must not depend on either.
            tsbAddOrder_ButtonClick(null, null);
        }

        private void tsbSaveOrder_Click(object sender, EventArgs e)
        {
            // Saves the active editor's order, then closes the order if weighing is complete. In
            // single-weighing mode it instead closes the editor's form. In single-weighing mode a
            // new weighing is started afterwards, even when no editor was active.
            try
            {
                // Save order and keep editing (SaveButton pushed)
                MainOrderEditor _editor = EDLibrary.EditedOrdersCollections.GetActiveOrderEditor;

                if (_editor != null)
                {
                    _editor.EditorControl.SaveObject();

                    // The status is read after SaveObject, so it reflects the order as just saved.
                    if (_editor.EditedOrder.Status == OrderStatuses.CompletedWeighing)
                        _editor.EditorControl.CloseOrder();
                    else
                    {
                        // In single-weighing mode, an order that is saved but not complete has its
                        // editor form closed rather than being left open.
                        if (EDLibrary.SingleWeighingInterface)
                            _editor.EditorControl.FindForm().Close();
                    }
                }

                if (EDLibrary.SingleWeighingInterface)
                    AddNewWeighing();

            }
            catch (Exception ex)
            {
                // Any failure is shown to the user with the full exception text, including the
                // stack trace.
                MessageBox.Show(ex.ToString(), "TelreTia", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void tsbCloseAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Order editors are closed through their own collection first. The loop below then
                // closes the remaining document-docked contents, skipping OrderEditorForm
                // instances.
                EDLibrary.EditedOrdersCollections.CloseAll();

                // Iterates from the end, so that closing an entry and removing it from Contents
                // does not shift the entries still to be visited.
                for (int i = dockManager.Contents.Count - 1; i >= 0; i--)
                {
                    Content _content = dockManager.Contents[i] as Content;
                    if (_content.VisibleState == DockState.Document && !(_content is OrderEditorForm)) _content.Close();
                }

                // After the documents are cleared, the order selector is shown again. In
                // single-weighing mode a fresh weighing is also opened.
                AppLibrary.ShowSelector(Editors.OrderEditorSelector);

                if (EDLibrary.SingleWeighingInterface)
                    AddNewWeighing();
            }
            catch
            {
            }
        }

        private void tsbCloseOrder_Click(object sender, EventArgs e)
        {
            MainOrderEditor _editor = EDLibrary.EditedOrdersCollections.GetActiveOrderEditor;
            // In the administration application the button caption decides the action. "Finish"
            // closes the order, while any other caption only runs the required-field check and
            // shows its result without closing. Other applications close the active order
            // directly.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.TelreTia_ProAdministration)
            {
                if (_editor != null)
                {
                    if (tsbCloseOrder.Text == "Finish")
                    {
                        _editor.EditorControl.CloseOrder();
                    }
                    else
                        CheckTicketStatus();
                }
            }

            else if (_editor != null) _editor.EditorControl.CloseOrder();
        }


        /// <summary>
        /// Builds the list of missing required items for m_CurrentOrder from the BOLibrary
        /// requirement flags, then shows the list modally. The list is cleared first because it is
        /// a field that CheckOrderLineStatus also appends to, and entries from an earlier check
        /// would otherwise remain. Each entry is indented with two spaces for display.
        /// </summary>
        private void CheckTicketStatus()
        {
            m_RequiredList.Clear();

            if (m_CurrentOrder.Supplier.IsNew && BOLibrary.SellerRequired) m_RequiredList.Add("  Seller");
            if (m_CurrentOrder.Client.IsNew && BOLibrary.CustomerRequired) m_RequiredList.Add("  Customer");
            // Most seller checks apply only when the supplier is exportable or new. Fingerprint
            // and signature count as missing only when both the stored object and its path are
            // absent.
            if ((m_CurrentOrder.Fingerprint == null && m_CurrentOrder.FingerPrintPath == string.Empty) && BOLibrary.FingerprintRequired && (m_CurrentOrder.Supplier.Exportable || m_CurrentOrder.Supplier.IsNew)) m_RequiredList.Add("  Fingerprint");
            if ((m_CurrentOrder.Signature == null && m_CurrentOrder.SignaturePath == string.Empty) && BOLibrary.SignatureRequired && (m_CurrentOrder.Supplier.Exportable || m_CurrentOrder.Supplier.IsNew)) m_RequiredList.Add("  Signature");
            if (m_CurrentOrder.Vehicle.IsNew && BOLibrary.VehicleRequired) m_RequiredList.Add("  Vehicle");
            // Notes made only of whitespace count as empty. For example, " \n " becomes "" once
            // every whitespace run is removed.
            if (Regex.Replace(m_CurrentOrder.Notes, @"\s+", "") == string.Empty && BOLibrary.NotesRequired) m_RequiredList.Add("  Notes");
            if (m_CurrentOrder.Supplier.Address1 == string.Empty && BOLibrary.SellerAddressRequired && (m_CurrentOrder.Supplier.Exportable || m_CurrentOrder.Supplier.IsNew)) m_RequiredList.Add("  Address (street)");
            if (m_CurrentOrder.Supplier.PostOffice == string.Empty && BOLibrary.SellerAddressRequired && (m_CurrentOrder.Supplier.Exportable || m_CurrentOrder.Supplier.IsNew)) m_RequiredList.Add("  Address (city)");
            if (m_CurrentOrder.Supplier.State == string.Empty && BOLibrary.SellerAddressRequired  && (m_CurrentOrder.Supplier.Exportable || m_CurrentOrder.Supplier.IsNew)) m_RequiredList.Add("  Address (state)");
            // PostCode is compared through ToString, so it counts as missing only when its string
            // form is empty.
            if (m_CurrentOrder.Supplier.PostCode.ToString() == string.Empty && BOLibrary.SellerAddressRequired && (m_CurrentOrder.Supplier.Exportable || m_CurrentOrder.Supplier.IsNew)) m_RequiredList.Add("  Address (zip code)");
            if (m_CurrentOrder.Supplier.Tel1 == string.Empty && BOLibrary.SellerPhoneNumberRequired && (m_CurrentOrder.Supplier.Exportable || m_CurrentOrder.Supplier.IsNew)) m_RequiredList.Add("  Phone Number");
            if (m_CurrentOrder.Supplier.Employeer == string.Empty && BOLibrary.SellerEmployerRequired && (m_CurrentOrder.Supplier.Exportable || m_CurrentOrder.Supplier.IsNew)) m_RequiredList.Add("  Employer");
            if (m_CurrentOrder.Supplier.EmployeerPhone == string.Empty && BOLibrary.SellerEmployerPhoneNumberRequired && (m_CurrentOrder.Supplier.Exportable || m_CurrentOrder.Supplier.IsNew)) m_RequiredList.Add("  Employer Phone Number");
            // A birth date counts as missing when its year is 9998 or 1. Year 1 is the year of
            // DateTime.MinValue, which is the value of an unset DateTime.
            if ((m_CurrentOrder.Supplier.DateOfBirth.Year == 9998 || m_CurrentOrder.Supplier.DateOfBirth.Year.ToString() == "1") && BOLibrary.SellerDOBRequired && (m_CurrentOrder.Supplier.Exportable || m_CurrentOrder.Supplier.IsNew)) m_RequiredList.Add("  Date of Birth");
            if (m_CurrentOrder.Supplier.DriversLicenseNbr == string.Empty && BOLibrary.SellerDriversLicenseNumberRequired && (m_CurrentOrder.Supplier.Exportable || m_CurrentOrder.Supplier.IsNew)) m_RequiredList.Add("  Drivers License Number");
            // An ID whose expiration is earlier than the current local time is listed as expired.
            if (m_CurrentOrder.Supplier.IDExpiration < DateTime.Now && BOLibrary.SellerValidDriversLicenseRequired && (m_CurrentOrder.Supplier.Exportable || m_CurrentOrder.Supplier.IsNew)) m_RequiredList.Add("  Expired ID");
            if (m_CurrentOrder.Supplier.HairColor == string.Empty && BOLibrary.SellerHairColorRequired && (m_CurrentOrder.Supplier.Exportable || m_CurrentOrder.Supplier.IsNew)) m_RequiredList.Add("  Hair Color");
            if (m_CurrentOrder.Supplier.EyeColor == string.Empty && BOLibrary.SellerEyeColorRequired && (m_CurrentOrder.Supplier.Exportable || m_CurrentOrder.Supplier.IsNew)) m_RequiredList.Add("  Eye Color");
            if (m_CurrentOrder.Supplier.Sex == string.Empty && BOLibrary.SellerGenderRequired && (m_CurrentOrder.Supplier.Exportable || m_CurrentOrder.Supplier.IsNew)) m_RequiredList.Add("  Gender");
            if (m_CurrentOrder.Supplier.Height == string.Empty && BOLibrary.SellerHeightRequired && (m_CurrentOrder.Supplier.Exportable || m_CurrentOrder.Supplier.IsNew)) m_RequiredList.Add("  Height");
            if (m_CurrentOrder.Supplier.Weight == string.Empty && BOLibrary.SellerWeightRequired && (m_CurrentOrder.Supplier.Exportable || m_CurrentOrder.Supplier.IsNew)) m_RequiredList.Add("  Weight");
            if (m_CurrentOrder.Supplier.Race == string.Empty && BOLibrary.SellerEthnicityRequired && (m_CurrentOrder.Supplier.Exportable || m_CurrentOrder.Supplier.IsNew)) m_RequiredList.Add("  Ethnicity");
            if (m_CurrentOrder.Supplier.Marks == string.Empty && BOLibrary.SellerMarksRequired && (m_CurrentOrder.Supplier.Exportable || m_CurrentOrder.Supplier.IsNew)) m_RequiredList.Add("  Marks");
            // Vehicle detail fields are required only once a registration number has been entered.
            if (m_CurrentOrder.Vehicle.RegNo != string.Empty && m_CurrentOrder.Vehicle.State == string.Empty && BOLibrary.VehicleStateRequired) m_RequiredList.Add("  Vehicle State");
            if (m_CurrentOrder.Vehicle.RegNo != string.Empty && m_CurrentOrder.Vehicle.Year == string.Empty && BOLibrary.VehicleYearRequired) m_RequiredList.Add("  Vehicle Year");
            if (m_CurrentOrder.Vehicle.RegNo != string.Empty && m_CurrentOrder.Vehicle.Make == string.Empty && BOLibrary.VehicleMakeRequired) m_RequiredList.Add("  Vehicle Make");
            if (m_CurrentOrder.Vehicle.RegNo != string.Empty && m_CurrentOrder.Vehicle.Model == string.Empty && BOLibrary.VehicleModelRequired) m_RequiredList.Add("  Vehicle Model");
            if (m_CurrentOrder.Vehicle.RegNo != string.Empty && m_CurrentOrder.Vehicle.Color == string.Empty && BOLibrary.VehicleColorRequired) m_RequiredList.Add("  Vehicle Color");
            // A vehicle group named "Standard" is handled the same as an empty group name.
            if (m_CurrentOrder.Vehicle.RegNo != string.Empty && BOLibrary.VehicleGroupRequired && (m_CurrentOrder.Vehicle.VehicleGroup.Name == string.Empty || m_CurrentOrder.Vehicle.VehicleGroup.Name == "Standard")) m_RequiredList.Add("  Vehicle Group");
            if (m_CurrentOrder.FaceImagePath == string.Empty && BOLibrary.FacialImageRequired && (m_CurrentOrder.Supplier.Exportable || m_CurrentOrder.Supplier.IsNew)) m_RequiredList.Add("  Seller Photo");

            // Line numbers in the messages count only lines that are not deleted, starting at 1.
            int _iLineNumber = 1;
            // For a new order, lines are numbered in their order in Lines.
            if (m_CurrentOrder.IsNew)
            {
                foreach (OrderLine _ol in m_CurrentOrder.Lines)
                    if (!_ol.IsDeleted)
                    {
                        CheckOrderLineStatus(_ol, _iLineNumber);
                        _iLineNumber++;
                    }
            }
            else
            {
                int _iNew = 0;
                int _iOld = 0;

                foreach (OrderLine _ol in m_CurrentOrder.Lines)
                    if (!_ol.IsDeleted)
                        if (_ol.IsNew) _iNew++; else _iOld++;

                // For an existing order with no new lines, numbering also follows the order in
                // Lines.
                if (_iNew == 0)
                {
                    foreach (OrderLine _ol in m_CurrentOrder.Lines)
                        if (!_ol.IsDeleted)
                        {
                            CheckOrderLineStatus(_ol, _iLineNumber);
                            _iLineNumber++;
                        }
                }
                else
                {
                    // When an existing order has new lines, the existing lines keep the numbers 1
                    // to _iOld and the new lines are numbered after them, whatever their position.
                    // For example, lines [new, old, old] get the numbers 3, 1 and 2.
                    int _iNewLineNumber = 1 + _iOld;
                    int _iOldLineNumber = 1;

                    foreach (OrderLine _ol in m_CurrentOrder.Lines)
                        if (!_ol.IsDeleted)
                            if (_ol.IsNew)
                            {
                                CheckOrderLineStatus(_ol, _iNewLineNumber);
                                _iNewLineNumber++;
                            }
                            else
                            {
                                CheckOrderLineStatus(_ol, _iOldLineNumber);
                                _iOldLineNumber++;
                            }
                }
            }

            TicketStatusForm _tf = new TicketStatusForm(m_RequiredList);
            // The form is shown modally, so the handler returns only after the user dismisses it.
            _tf.ShowDialog();
        }

        /// <summary>
        /// Appends one entry per missing item on a single order line to m_RequiredList, labelled
        /// with the display number chosen by CheckTicketStatus. The description, group and image
        /// checks apply only when both the product and the order's supplier are exportable.
        /// </summary>
        private void CheckOrderLineStatus(OrderLine ol, Int32 lineNo)
        {
            if (ol.Product.Name == string.Empty && BOLibrary.ProductRequired) m_RequiredList.Add("  Product  (Line " + lineNo.ToString() + ")");
            if (ol.Notes == string.Empty && BOLibrary.ProductDescRequired && ol.Product.Exportable && ol.Order.Supplier.Exportable) m_RequiredList.Add("  Product_Description  (Line " + lineNo.ToString() + ")");
            // Product group IDs 0 and 1 both count as no group chosen.
            if ((ol.Product.ProductGroup.ID == 1 || ol.Product.ProductGroup.ID == 0) && BOLibrary.ProductGroupRequired && ol.Product.Exportable && ol.Order.Supplier.Exportable) m_RequiredList.Add("  Product_Group  (Line " + lineNo.ToString() + ")");
            if (ol.Media.Count == 0 && BOLibrary.ProductImageRequired && ol.Product.Exportable && ol.Order.Supplier.Exportable) m_RequiredList.Add("  Image_of_Product  (Line " + lineNo.ToString() + ")");
            // A quantity is required only for products whose unit category is above zero. An M3stk
            // of exactly 0 adds the entry.
            if (ol.Product.Unit.Category > 0 && ol.M3stk == 0) m_RequiredList.Add("  Quantity  (Line " + lineNo.ToString() + ")");
            // The entry is added when either weighing timestamp is still DateTime.MinValue.
            if (ol.S1_Datetime == DateTime.MinValue || ol.S2_Datetime == DateTime.MinValue) m_RequiredList.Add("  Two_Weights  (Line " + lineNo.ToString() + ")");
        }

        private void tsbOpenOrder_Click(object sender, EventArgs e)
        {
            // Unclose the Order if it is Closed. 
            MainOrderEditor _editor = EDLibrary.EditedOrdersCollections.GetActiveOrderEditor;

            if (_editor != null)
            {

                // Reopening is refused with a warning when a remote order is active and reports
                // that this edited order's weighing can no longer be edited. With no remote order,
                // the order is reopened directly.
                if (EDLibrary.CurrentRemoteOrder != null && !EDLibrary.CurrentRemoteOrder.CanEditWeighing(_editor.EditorControl.EditedObject as Order))
                {
                    MessageBox.Show(Weighing_System.Properties.Resources.OrderAlreadyExported, "TelreTia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                    _editor.EditorControl.UnCloseOrder();
            }
        }

        private void tsbPrintOrder_Click(object sender, EventArgs e)
        {

            if (m_CurrentOrder == null) return;
            bool isStimulSoftPrint = false;

            // Print the Receipt of the Order
            AppSetting weighingPrinter = TelreTia.Common.Settings.SetLibrary.GetAppSetting(AppSettingsItems.WeighingPrinter);
            AppSetting dualReceiptPrint = TelreTia.Common.Settings.SetLibrary.GetAppSetting(AppSettingsItems.DualReceiptPrint);

            // The print path is chosen only by the printer setting's suffix. For example, a value
            // ending in "report.mrt" uses the template routines.
            if (weighingPrinter.Value.EndsWith("mrt")) isStimulSoftPrint = true;

            // Completed orders print a receipt, plus a second copy when DualReceiptPrint is
            // exactly "True". Scheduled or in-progress orders print a label. Any other status
            // prints nothing.
            switch (m_CurrentOrder.Status)
            {
                case OrderStatuses.CompletedWeighing:

                    if (isStimulSoftPrint)
                    {
                        // This path always prints. Whether mail is also sent comes from the
                        // department's SendMail setting, parsed with Convert.ToBoolean, so that
                        // setting must hold a boolean string.
                        PrintOrderInStimulSoftFormat(m_CurrentOrder, true, Convert.ToBoolean(DBAccess.GetAppSetting("SendMail", false, null, m_CurrentOrder.Department, null).Value), "receipt");
                        if (dualReceiptPrint.Value == "True")
                        {

                            // The second copy passes mail as false, so each click sends at most
                            // one message.
                            SecondPrintOrderInStimulSoftFormat(m_CurrentOrder, true, false, "recipt");
                        }
                    }
                    else
                    {
                        PrintOrder(m_CurrentOrder, true);                        
                        if (dualReceiptPrint.Value == "True")
                        {
                            SecondPrintOrder(m_CurrentOrder, true);
                        }
                    }

                    // The FDLE report prints after the receipt, only for completed orders and only
                    // when EDLibrary enables it.
                    if (EDLibrary.PrintFDLEReport) PrintFDLEReport(m_CurrentOrder);

                    break;

                case OrderStatuses.Shedule:
                case OrderStatuses.InProgress:
                    PrintLabel(m_CurrentOrder);
                    break;
            }
        }

        /// <summary>
        /// Print the Receipt of the Order and Send it by the Mail
        /// </summary>
        private void tsbPrintOrderAndSendEmail_Click(object sender, EventArgs e)
        {
            // Records whether a check was printed on this click, so that the issue date can be
            // stamped again after the other printing.
            bool printCheck = false;
            // If there is no Order then exit.
           if (m_CurrentOrder == null) return;
            bool isStimulSoftPrint = false;
            
            AppSetting weighingPrinter = TelreTia.Common.Settings.SetLibrary.GetAppSetting(AppSettingsItems.WeighingPrinter);
           if (weighingPrinter.Value.EndsWith("mrt")) isStimulSoftPrint = true;
            AppSetting dualReceiptPrint = TelreTia.Common.Settings.SetLibrary.GetAppSetting(AppSettingsItems.DualReceiptPrint);
           
           switch (m_CurrentOrder.Status)
            {
                case OrderStatuses.CompletedWeighing:
                    // When the department prints checks and the order has a positive check amount,
                    // the check goes out only once. The issue date is stamped and saved before
                    // printing, so a later click finds the date set and prints only a receipt.
                    if (m_CurrentOrder.Department.UsePrintChecks && m_CurrentOrder.AmountPaidCheck > 0)
                    {
                        if (m_CurrentOrder.CheckIssuedDate == DateTime.MinValue)
                        {
                            m_CurrentOrder.CheckIssuedDate = DateTime.Now;
                            m_CurrentOrder.Write(false);
                            // Printing depends on WeighingReceiptPrint equalling 1 after
                            // Convert.ToInt32, so that setting must be numeric. Mail depends on
                            // the department's SendMail setting.
                            PrintOrderInStimulSoftFormatForChecks(m_CurrentOrder,Convert.ToInt32(TelreTia.Common.Settings.SetLibrary.GetAppSetting(AppSettingsItems.WeighingReceiptPrint).Value) == 1,
                            Convert.ToBoolean(DBAccess.GetAppSetting("SendMail", false, null, m_CurrentOrder.Department, null).Value), "check", true);
                            if (m_CurrentOrder.CheckIssuedDate == DateTime.MinValue)
                            {
                                m_CurrentOrder.CheckIssuedDate = DateTime.Now;
                                m_CurrentOrder.Write(false);
                            }
                            printCheck = true;
                        }
                        else
                        {
                            // A check that was already issued is not printed again. Only a receipt
                            // is printed, with mail off.
                            PrintOrderInStimulSoftFormat(m_CurrentOrder, true, false, "recipt");
                        }
                    }
                    else if (isStimulSoftPrint)
                    {
                        // Unlike tsbPrintOrder_Click, whether this path actually prints depends on
                        // WeighingReceiptPrint being 1.
                        PrintOrderInStimulSoftFormat(m_CurrentOrder, Convert.ToInt32(TelreTia.Common.Settings.SetLibrary.GetAppSetting(AppSettingsItems.WeighingReceiptPrint).Value) == 1,
                            Convert.ToBoolean(DBAccess.GetAppSetting("SendMail", false, null, m_CurrentOrder.Department, null).Value), "receipt");
                        if (dualReceiptPrint.Value == "True")
                        {
                            SecondPrintOrderInStimulSoftFormat(m_CurrentOrder, Convert.ToInt32(TelreTia.Common.Settings.SetLibrary.GetAppSetting(AppSettingsItems.WeighingReceiptPrint).Value) == 1, false, "recipt");
                        }
                    }
                    else
                    {
                        PrintOrder(m_CurrentOrder, true);                        
                        if (dualReceiptPrint.Value == "True")
                        {
                            SecondPrintOrder(m_CurrentOrder, true);
                        }
                    }

                    if (EDLibrary.PrintFDLEReport) PrintFDLEReport(m_CurrentOrder);
                    // After a check was printed, the issue date is overwritten with the current
                    // time and saved, so it records when printing finished.
                    if (printCheck)
                    {
                        m_CurrentOrder.CheckIssuedDate = DateTime.Now;
                        m_CurrentOrder.Write(false);
                    }
                    break;

                case OrderStatuses.Shedule:
                case OrderStatuses.InProgress:
                    // Orders that are still scheduled or in progress get a label instead of a
                    // receipt.
                    PrintLabel(m_CurrentOrder);
                    break;
            }
        }

        private void sendReceiptByEmailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The early return sits inside the try, so every failure in this handler,
                // including reading settings, is caught.
                if (m_CurrentOrder == null) return;
                bool isStimulSoftPrint = false;
                AppSetting weighingPrinter = TelreTia.Common.Settings.SetLibrary.GetAppSetting(AppSettingsItems.WeighingPrinter);

                if (weighingPrinter.Value.EndsWith("mrt")) isStimulSoftPrint = true;

                if (m_CurrentOrder.Status == OrderStatuses.CompletedWeighing)
                {

                    // Only completed orders are mailed. The template path runs with printing off
                    // and mail on, and any other printer setting uses SendEmails.
                    if (isStimulSoftPrint) PrintOrderInStimulSoftFormat(m_CurrentOrder, false, true, "receipt"); else SendEmails(m_CurrentOrder);


                }
            }
            catch (Exception ex)
            {
            }
        }

    }
}
