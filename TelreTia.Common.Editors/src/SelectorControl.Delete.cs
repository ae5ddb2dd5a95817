/*
 * Handles the selector's Delete button, with the behaviour chosen by the editor type held in
 * m_objectType. Orders are voided or deleted through BOLibrary.DeleteOrder, optionally printing a
 * void ticket first. Picker order lines and projects switch between delete and recover. Credit
 * cards and client contacts are also removed from Authorize.Net. Payments are reversed against
 * invoices and the client balance, invoices release their orders, and other records are deleted or
 * recovered after a duplicate reference check. The selected row IDs are taken first and handled
 * one by one, FindObjects reloads the grid in most branches, and contacts with iW8 access are then
 * removed from the iW8 web API.
 */
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AuthorizeNet;
using TelreTia.Common.AppManagement;
using TelreTia.Common.Editors.Forms;
using TelreTia.Common.UIControls;
using System.Diagnostics;
using AuthorizeNet.APICore;
using System.Net.Http;
using System.Net;
using Newtonsoft.Json;
using Microsoft.Win32;
using System.Globalization;
using System.Media;
using TelreTia.Common.Cryptography;

namespace TelreTia.Common.Editors
{
    public partial class SelectorControl : UserControl, IUICustomize
    {
        // Delete
        private void tsbDelete_Click(object sender, EventArgs e)
        {
            // Everything runs inside one try block. An exception that escapes a branch stops the
            // loop, and rows handled before it stay changed.
            try
            {
                // Only Full permission may delete or recover. Any other level leaves silently,
                // with no message.
                if (permission != Permissions.Full) return; // Check permission

                // Orders are blocked when this instance is a replication publication and orders
                // may not be created on a publication.
                if ((m_objectType == Editors.OrdersView) && (!BOLibrary.CreateOrdersOnPublication) && (DBEngine.Engine.IsReplicationPublication))
                {
                    // Prevent deleting orders for the instance published as a repository.
                    MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.CannotAddOnPublication, TelreTia.Common.Editors.Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Cached objects are switched off so the reads below come from the database. The
                // flag is not set back in this method, so it stays off afterwards.
                BusinessObjects.DBAccess.UseCachedObjects = false;

                // Cancel stands for the single-row case. With several rows it is replaced by Yes
                // or No from multipleVoiding: the branches treat Yes as handling every row at once
                // without per-row pop-ups, and No as handling them one at a time.
                DialogResult multipleVoidingRes = System.Windows.Forms.DialogResult.Cancel;

                if (dgList.SelectedRows.Count > 1)
                {
                    // A Cancel answer leaves before any row is touched.
                    multipleVoidingRes = multipleVoiding();
                    if (multipleVoidingRes == System.Windows.Forms.DialogResult.Cancel) return;
                }

                // Each row handled reads the list again, which replaces the grid's rows and its
                // selection, so the rows' IDs are taken first.
                List<int> rowIDs = dgList.SelectedRows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells["ID"].Value)).ToList();
                // The selected object is read once, before the loop. FindObjects inside the loop
                // reloads the grid and changes what SelectedObject would return.
                PersistentObject selected = (PersistentObject)SelectedObject;
                // Each pass handles one captured ID. Any return inside a branch leaves the whole
                // method, so the rows after it are skipped.
                foreach (int rowID in rowIDs)
                {
                    // With several rows SelectedObject reads only the first (an order or an invoice,
                    // read anew by ID), so each row reads its own record.
                    PersistentObject obj = selected;
                    // A new instance of the same runtime type is built with its parameterless
                    // constructor and read by the row ID. For example, with rows 10, 11 and 12
                    // selected, each pass reads its own order or invoice. Other types keep the
                    // object from the first row on every pass.
                    if (rowIDs.Count > 1 && (obj is Order || obj is Invoices)) { obj = (PersistentObject)Activator.CreateInstance(obj.GetType()); obj.Read(rowID); }
                    // Captured before any branch changes the record. The iW8 step at the end then
                    // runs only for contacts that were live, not for ones being recovered.
                    bool wasDeleted = obj != null && obj.IsDeleted;

                    // Batch void path: the user answered Yes for several orders, so no delete
                    // pop-up is shown and fixed texts are passed to DeleteOrder.
                    if (m_objectType == Editors.OrdersView && multipleVoidingRes == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Void
                        Order delOrder = obj as Order;                       
                        // When void tickets are printed, the order is first given a voided look so
                        // that the ticket shows it as void.
                        if (EDLibrary.PrintTicketOnVoid)
                        {
                            // Status and IsDeleted are changed only in memory for printing, and
                            // are set again after the ticket step.
                            delOrder.Status = OrderStatuses.Void;
                            delOrder.IsDeleted = true;
                            // The current department is saved, set to the order's department and
                            // put back at once. No call runs while it is switched.
                            Department save = BOLibrary.CurrentDepartment;
                            BOLibrary.CurrentDepartment = delOrder.Department;
                            BOLibrary.CurrentDepartment = save;

                            // A new setting holding "1" seeds the copies field of the print
                            // pop-up. The viewer itself is always given one copy.
                            AppSetting _ticketCopies = new AppSetting();
                            _ticketCopies.Value = "1";



                            // The printer setting read for the department is replaced two lines
                            // down by the application-level printer setting. The ticket template
                            // stays the department's.
                            AppSetting printerName = DBAccess.GetAppSetting("printerName", 1, null, delOrder.Department);
                            AppSetting TicketTemplate = DBAccess.GetAppSetting("TicketTemplate", 1, null, delOrder.Department);
                            printerName = EDLibrary.GetAppSetting(AppSettingsItems.PrinterName);


                            bool canContinue = true;
                            // The optional pop-up lets the user change printer, copies and
                            // template. Cancel skips printing only; the void still goes ahead.
                            if (EDLibrary.ShowPrintPopup)
                            {
                                PrintPopup printPopup = new PrintPopup(printerName, _ticketCopies, TicketTemplate);
                                printPopup.ShowDialog();
                                if (printPopup.DialogResult != DialogResult.Cancel)
                                {
                                    printerName = printPopup.printerName;
                                    _ticketCopies = printPopup.ticketCopies;
                                    TicketTemplate = printPopup.templateFileName;
                                }
                                else canContinue = false;
                            }

                            if(canContinue)
                            {
                                // The viewer is set to print and not to email, then shown and
                                // closed at once, so no window stays open.
                                OrderTicketViewer otv = new OrderTicketViewer();
                                // Marked as registered when the license manager reports at least
                                // one purchase.
                                otv.Registered = ManagerLibrary.LicenseManagerEx.Purchased > 0;
                                otv.Order = delOrder;
                                otv.Printer = printerName.Value;
                                otv.MustSendEmails = false;
                                otv.MustPrint = true;
                                otv.TicketTemplatePath = TicketTemplate.Value;
                                otv.Copies = 1;
                                otv.Text = otv.TabText = "[" + delOrder.DepRunningNo.ToString() + "] " + delOrder.VehicleRegNo;
                                otv.Show();
                                otv.Close();
                            }

                            // restore values
                            delOrder.Status = OrderStatuses.WeightOut;
                            // The status becomes WeightOut whatever it was before the void look
                            // was applied.
                            delOrder.IsDeleted = false;

                            
                        }
                        // After the restore above, the status is WeightOut whenever a ticket was
                        // printed, so this check passes then. An order already Void keeps its open
                        // editor's edits unsaved.
                        if (delOrder.Status != OrderStatuses.Void)
                        {
                            if (EDLibrary.EditedOrdersCollections.GetActiveOrderEditor != null)
                            {
                                // If the active editor holds this same order with unsaved changes,
                                // they are written first and delOrder is reloaded. This way the
                                // deletion works on the saved values.
                                if (EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditedOrder.ID == delOrder.ID && EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditedOrder.IsDirty)
                                {
                                    EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditedOrder.Write();
                                    delOrder.Reload();
                                }
                            }
                        }

                        // Filled by DeleteOrder through its out parameter when a copy is made. In
                        // this path the copy argument is false.
                        Order copyOrder = null;

                        // The flag is set before the editor showing this order is closed.
                        BOLibrary.OrdersViewDeleteClicked = true;
                        // The nested ifs close the active editor only when it shows the order
                        // being deleted.
                        if (EDLibrary.EditedOrdersCollections.GetActiveOrderEditor != null)
                            if (delOrder.ID == EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditedOrder.ID) EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.ContentEditor.Close();

                        // DeleteOrder gets fixed reason and remarks texts, an info text built from
                        // the running number and the current time, the current user, and false for
                        // the copy option. It returns an order, used below, or null.
                        Order deleted = BOLibrary.DeleteOrder(delOrder, "test", "test", TelreTia.Common.Editors.Properties.Resources.DelOrderInfo + " " + delOrder.DepRunningNo.ToString() + "\r\n" + TelreTia.Common.Editors.Properties.Resources.DelOrderDate + " " + DateTime.Now.ToString(), EDLibrary.CurrentUser, false, out copyOrder);
                        if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                        {
                            // In the weighing system, media files are copied from the original
                            // order onto the returned one.
                            if (deleted != null) deleted.CopyMediaFiles(delOrder);
                        }
                        // A silo transaction is saved only when a copy order was produced.
                        if (copyOrder != null) EDLibrary.SaveSiloTransaction(copyOrder);
                        if (EDLibrary.CurrentRemoteOrder != null) EDLibrary.CurrentRemoteOrder.WeighingDeleted(delOrder);
                        // Reloads the grid. This is why the row IDs were captured before the loop.
                        FindObjects();
                        // Opens the order returned by DeleteOrder in the order editor, attached to
                        // this control's form.
                        if (deleted != null) Editor.EditObject(Editors.OrdersView, deleted, this.FindForm());
                        
                    }
                    else if (m_objectType == Editors.OrdersView && (dgList.SelectedRows.Count == 1 || multipleVoidingRes == System.Windows.Forms.DialogResult.No))
                    {
                        // One-at-a-time path, for a single row or a No answer. The check that
                        // follows returns from the whole method, so an order that is not valid to
                        // delete stops the remaining rows. The non-short-circuit | also evaluates
                        // IsValidToDelete when permission is missing.
                        Order delOrder = obj as Order;
                        // Only users with read/write permission can delete Orders and only if IsValidToDelete
                        if (!(EDLibrary.GetPermission(Editors.OrdersView) == Permissions.Full) | (!delOrder.IsValidToDelete)) return;

                        // Display SelectorDeletePopUp
                        SelectorDeletePopUp delPopUp = new SelectorDeletePopUp(Editors.OrdersView, TelreTia.Common.Editors.Properties.Resources.DelOrder + " " + delOrder.ID.ToString());
                        // The pop-up shows the running number and vehicle registration so the user
                        // can recognise the order.
                        delPopUp.OrderNo = delOrder.DepRunningNo.ToString() + " / " + delOrder.VehicleRegNo;
                        // Outside the weighing system, the copy option is enabled only for orders
                        // already Void.
                        if (!(EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem))
                            delPopUp.CopyEnabled = delOrder.Status == OrderStatuses.Void;
                        
                        // In the weighing system, pre-check the copy option when a check was already issued for the order.
                        if(EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && delOrder.CheckIssuedDate != DateTime.MinValue)
                            delPopUp.CopyChecked = true;
                        else
                            delPopUp.CopyChecked = false;

                        // Cancel leaves the whole method, so rows not yet handled are skipped.
                        DialogResult delPopUpRes = delPopUp.ShowDialog();
                        if (delPopUpRes == DialogResult.Cancel) return;

                        // Same void-ticket printing as the batch path, using a temporarily voided
                        // order, restored afterwards.
                        if (EDLibrary.PrintTicketOnVoid)
                        {
                            delOrder.Status = OrderStatuses.Void;
                            delOrder.IsDeleted = true;
                            Department save = BOLibrary.CurrentDepartment;
                            BOLibrary.CurrentDepartment = delOrder.Department;
                            BOLibrary.CurrentDepartment = save;

                            AppSetting _ticketCopies = new AppSetting();
                            _ticketCopies.Value = "1";

                            // As in the batch path, the printer comes from the application setting
                            // below, while the template comes from the department.
                            AppSetting printerName = DBAccess.GetAppSetting("printerName", 1, null, delOrder.Department);
                            AppSetting TicketTemplate = DBAccess.GetAppSetting("TicketTemplate", 1, null, delOrder.Department);
                            printerName = EDLibrary.GetAppSetting(AppSettingsItems.PrinterName);


                            bool canContinue = true;
                            if (EDLibrary.ShowPrintPopup)
                            {
                                PrintPopup printPopup = new PrintPopup(printerName, _ticketCopies, TicketTemplate);
                                printPopup.ShowDialog();
                                if (printPopup.DialogResult != DialogResult.Cancel)
                                {
                                    printerName = printPopup.printerName;
                                    _ticketCopies = printPopup.ticketCopies;
                                    TicketTemplate = printPopup.templateFileName;
                                }
                                else canContinue = false;
                            }

                            if (canContinue)
                            {
                                OrderTicketViewer otv = new OrderTicketViewer();
                                otv.Registered = ManagerLibrary.LicenseManagerEx.Purchased > 0;
                                otv.Order = delOrder;
                                otv.Printer = printerName.Value;
                                otv.MustSendEmails = false;
                                otv.MustPrint = true;
                                otv.TicketTemplatePath = TicketTemplate.Value;
                                otv.Copies = 1;
                                otv.Text = otv.TabText = "[" + delOrder.DepRunningNo.ToString() + "] " + delOrder.VehicleRegNo;
                                otv.Show();
                                otv.Close();
                            }

                            // restore values
                            delOrder.Status = OrderStatuses.WeightOut;
                            delOrder.IsDeleted = false;


                        }
                        // Unsaved edits in an open editor for this order are written and the order
                        // is reloaded before deletion.
                        if (delOrder.Status != OrderStatuses.Void)
                        {
                            if (EDLibrary.EditedOrdersCollections.GetActiveOrderEditor != null)
                            {
                                if (EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditedOrder.ID == delOrder.ID && EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditedOrder.IsDirty)
                                {
                                    EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditedOrder.Write();
                                    delOrder.Reload();
                                }
                            }
                        }

                        Order copyOrder = null;

                        // The flag is set, then the editor showing this order is closed before the
                        // deletion.
                        BOLibrary.OrdersViewDeleteClicked = true;
                        if (EDLibrary.EditedOrdersCollections.GetActiveOrderEditor != null)
                            if (delOrder.ID == EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditedOrder.ID) EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.ContentEditor.Close();
                        // Reason, remarks and whether to create a copy come from the user's
                        // entries in the delete pop-up.
                        Order deleted = BOLibrary.DeleteOrder(delOrder, delPopUp.Reason, delPopUp.Remarks, TelreTia.Common.Editors.Properties.Resources.DelOrderInfo + " " + delOrder.DepRunningNo.ToString() + "\r\n" + TelreTia.Common.Editors.Properties.Resources.DelOrderDate + " " + DateTime.Now.ToString(), EDLibrary.CurrentUser, delPopUp.CreateACopy, out copyOrder);
                        if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                        {
                            if (deleted != null) deleted.CopyMediaFiles(delOrder);
                        }
                        if (copyOrder != null) EDLibrary.SaveSiloTransaction(copyOrder);
                        if (EDLibrary.CurrentRemoteOrder != null) EDLibrary.CurrentRemoteOrder.WeighingDeleted(delOrder);
                        // Called on this path only. copyOrder is null here when no copy was
                        // requested or produced.
                        EDLibrary.SendNewCashTransaction(copyOrder);
                        FindObjects();
                        // Opens the order returned by DeleteOrder in the order editor.
                        if (deleted != null) Editor.EditObject(Editors.OrdersView, deleted, this.FindForm());
                    }
                    else if (_pickerOrderLineSelectorControl != null && (m_objectType == Editors.PickerGrouppedOrdersView || m_objectType == Editors.PickerOrderLinesView))
                    {
                        // Check what items are selected in _pickerOrderLineSelectorControl and Delete/UnDelete them
                        List<OrderLine> selectedObjects = _pickerOrderLineSelectorControl.SelectedObjects;
                        // This branch acts on the lines selected in the child picker control, not
                        // on the grid row itself. With no lines selected, nothing happens.
                        if (selectedObjects != null && selectedObjects.Count > 0)
                        {
                            // The button caption decides the action: the Delete text means delete,
                            // any other text means recover. UpdateDeleteCaption refreshes the
                            // caption afterwards.
                            if (tsbDelete.Text == TelreTia.Common.Editors.Properties.Resources.Delete)
                            {
                                if (MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.AreYouSureYouWantToDeleteThisItem, TelreTia.Common.Editors.Properties.Resources.ConfirmDelete, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
                                // Lines already deleted are skipped, so each line is changed at
                                // most once.
                                foreach (OrderLine ol in selectedObjects)
                                    if (!ol.IsDeleted) ol.Delete();
                            }
                            else
                            {
                                if (MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.AreYouSureYouWantToRecoverThisItem, TelreTia.Common.Editors.Properties.Resources.ConfirmRestore, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
                                // Only deleted lines are recovered, and live ones are left as they
                                // are.
                                foreach (OrderLine ol in selectedObjects)
                                    if (ol.IsDeleted) ol.UnDelete();
                            }
                            UpdateDeleteCaption(null, null);
                        }
                    }
                    else if (m_objectType == Editors.Projects)
                    {
                        // Delete/UnDelete the selected items
                        List<PersistentObject> selectedObjects = SelectedObjects;
                        // Projects use the same caption-driven choice between deleting and
                        // recovering the selected objects.
                        if (tsbDelete.Text == TelreTia.Common.Editors.Properties.Resources.Delete)
                        {
                            if (MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.AreYouSureYouWantToDeleteTheseItems, TelreTia.Common.Editors.Properties.Resources.ConfirmDelete, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
                            // Only live projects are deleted. The recover branch below touches
                            // only deleted ones.
                            foreach (PersistentObject ol in selectedObjects)
                                if (!ol.IsDeleted) ol.Delete();
                        }
                        else
                        {
                            if (MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.AreYouSureYouWantToRecoverThisItem, TelreTia.Common.Editors.Properties.Resources.ConfirmRestore, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
                            foreach (PersistentObject ol in selectedObjects)
                                if (ol.IsDeleted) ol.UnDelete();
                        }
                        UpdateDeleteCaption(null, null);
                        // Reloads the grid so the changed projects show their new state.
                        FindObjects();

                    }
                    else if (m_objectType == Editors.CTC_Applications)
                    {
                        // These records cannot be deleted from here. Only a message is shown.
                        MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.CannotDeleteItem, TelreTia.Common.Editors.Properties.Resources.CannotDeleteItem, MessageBoxButtons.OK);

                    }
                    // delete credit card functionality
                    else if (m_objectType == Editors.ClientContactsCreditCards)
                    {
                        // After confirmation, the card is removed on Authorize.Net first and
                        // locally only when that succeeds.
                        if (MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.AreYouSureYouWantToDeleteThisItem, TelreTia.Common.Editors.Properties.Resources.ConfirmDelete, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

                        ClientContactCreditCard delCard = obj as ClientContactCreditCard;
                        // The wait cursor covers the remote call. The gateway is built from the
                        // API key and the decrypted transaction key, in Test mode while a debugger
                        // is attached and Live otherwise.
                        this.Cursor = Cursors.WaitCursor;
                        // Delete From Auth.net
                        AuthorizeNet.CustomerGateway cg = new CustomerGateway(EDLibrary.AuthAPIKey, DBEngine.Engine.Encryptor.Decrypt(EDLibrary.AuthTransactionKey), (Debugger.IsAttached) ? ServiceMode.Test : ServiceMode.Live);

                        try
                        {
                            // The remote profile is found by the contact's ANETContactID and the
                            // card's AuthorizeID.
                            bool res = cg.DeletePaymentProfile(delCard.ClientContact.ANETContactID.ToString(), delCard.AuthorizeID.ToString());
                            if (res)
                            {
                                // Delete Locally
                                obj.Delete();
                                // Refreshes the caption for the index of the first selected grid
                                // row.
                                UpdateCaption(dgList.SelectedRows[0].Index);
                            }
                            else
                            {
                                MessageBox.Show("Could not delete card: " + delCard.TypeOfCard.ToString() + " - " + delCard.LastFourDigits, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        catch (Exception ex)
                        {
                            // When the message carries this error code, the card is treated as not
                            // found remotely, and the user may delete it locally. Any other error
                            // is only shown.
                            if (ex.Message.Contains("E00013"))
                            {
                                DialogResult deleteRes = MessageBox.Show("Credit Card does not exist on Authorize.Net portal or was not found. Would you like to delete locally?", "Error", MessageBoxButtons.YesNo);
                                if (deleteRes == DialogResult.Yes)
                                {
                                    obj.Delete();
                                    UpdateCaption(dgList.SelectedRows[0].Index);
                                }
                            }
                            else
                            {
                                MessageBox.Show(ex.Message, "Error");
                            }
                        }
                        // Restored here, because errors from the gateway call are caught inside
                        // this branch.
                        this.Cursor = Cursors.Default;
                        FindObjects();
                    }
                    // if user deletes payment then remove paid on the invoices
                    else if (m_objectType == Editors.PaymentsView && EDLibrary.UseInvoicesForBalance)
                    {
                        // With invoice-based balances, deleting a payment also undoes its effect
                        // on invoices and on the client balance.
                        if (MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.AreYouSureYouWantToDeleteThisItem, TelreTia.Common.Editors.Properties.Resources.ConfirmDelete, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

                        Payment delPayment = obj as Payment;

                        // The invoice numbers linked through PaymentDetails are read before the
                        // details are deleted, because the details are the only link to them.
                        DataSet paidInvoicesDS = Engine.ExtecuteSQLReturnDataset("select InvoiceNumber from invoices where InvoiceNumber in (select InvoiceID from PaymentDetails where PaymentID = " + delPayment.ID.ToString() + ")");
                        DataSet details = Engine.ExtecuteSQLReturnDataset("SELECT ID FROM PaymentDetails WHERE PaymentID = " + delPayment.ID.ToString());

                        // Each detail is loaded as an object so that its deletion goes through
                        // PaymentDetails.Delete rather than raw SQL.
                        List<PaymentDetails> detailsList = new List<PaymentDetails>();
                        if (details.Tables[0].Rows.Count > 0)
                        {
                            for (var i = 0; i < details.Tables[0].Rows.Count; i++)
                            {
                                PaymentDetails detail = new PaymentDetails();
                                detail.Read((int)details.Tables[0].Rows[i][0]);
                                detailsList.Add(detail);
                            }
                        }

                        // Lists every linked invoice for a second confirmation. For example,
                        // invoices 1001 and 1002 give one line each before "Continue?". A payment
                        // with no linked invoices skips this prompt.
                        if (paidInvoicesDS.Tables[0].Rows.Count > 0)
                        {
                            string message = "Deleting this payment will mark the following invoices as unpaid:\n";
                            for (int i = 0; i < paidInvoicesDS.Tables[0].Rows.Count; i++)
                            {
                                message += paidInvoicesDS.Tables[0].Rows[i][0].ToString() + "\n";
                            }
                            message += "Continue?";
                            if (MessageBox.Show(message, TelreTia.Common.Editors.Properties.Resources.ConfirmDelete, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
                        }

                        // Details are deleted before the balance and invoice updates, and those
                        // updates are not undone if a later step fails.
                        foreach (PaymentDetails detail in detailsList)
                        {
                            detail.Delete();
                        }

                        // The part of the payment taken from the client balance is added back. For
                        // example, a balance of 50 and a value of 20 give 70. Invariant culture
                        // keeps a dot as the decimal separator in the SQL text.
                        decimal valueFromPayment = Convert.ToDecimal(Engine.ExtecuteSQLReturnResult("SELECT ValueFromClientBalance FROM Payments WHERE ID = " + delPayment.ID.ToString()));
                        decimal clientTotalBalance = delPayment.Client.Balance;
                        Engine.ExtecuteSQLReturnDataset("UPDATE Clients SET Balance = " + (valueFromPayment + clientTotalBalance).ToString(CultureInfo.InvariantCulture) + " WHERE ID = " + delPayment.Client.ID.ToString());

                        // Every invoice found through the payment is set to 'Unpaid'.
                        for (int i = 0; i < paidInvoicesDS.Tables[0].Rows.Count; i++)
                        {
                            Engine.ExtecuteSQLReturnResult("UPDATE Invoices SET Status = 'Unpaid' WHERE InvoiceNumber = " + paidInvoicesDS.Tables[0].Rows[i][0].ToString());
                        }

                        // The payment itself is deleted last, after its details, the balance and
                        // the invoices.
                        obj.Delete();
                        UpdateCaption(dgList.SelectedRows[0].Index);
                        FindObjects();
                    }
                   
                    else if (m_objectType == Editors.ClientContacts && BOLibrary.CurrentDepartment.UseCreditCardProcessing)
                    {
                        // With credit-card processing on, deleting a contact also removes its
                        // cards and its customer record on Authorize.Net.
                        if (MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.AreYouSureYouWantToDeleteThisItem, TelreTia.Common.Editors.Properties.Resources.ConfirmDelete, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

                        this.Cursor = Cursors.WaitCursor;
                        // Reads the contact's live cards, newest first.
                        GenericCollection delCollection = new GenericCollection("ClientContactsCreditCards");
                        ClientContact delContactCustomer = obj as ClientContact;
                        delCollection.Criteria = "RecordDeleted = 0 AND ClientContactID = " + delContactCustomer.ID.ToString();
                        delCollection.OrderBy = "ID DESC";
                        delCollection.ReadCollection();
                        AuthorizeNet.CustomerGateway cg = new CustomerGateway(EDLibrary.AuthAPIKey, DBEngine.Engine.Encryptor.Decrypt(EDLibrary.AuthTransactionKey), (Debugger.IsAttached) ? ServiceMode.Test : ServiceMode.Live);
                        foreach (ClientContactCreditCard ccObj in delCollection)
                        {
                            // Cards with AuthorizeID 0 are deleted only locally. The result of the
                            // remote call is not checked, and the local delete always follows.
                            if (ccObj.AuthorizeID != 0)
                                cg.DeletePaymentProfile(delContactCustomer.ANETContactID.ToString(), ccObj.AuthorizeID.ToString());
                            ccObj.Delete();
                        }
                        // The remote customer is deleted only when the contact has an
                        // ANETContactID other than 0.
                        if (delContactCustomer.ANETContactID != 0) cg.DeleteCustomer(delContactCustomer.ANETContactID.ToString());
                        this.Cursor = Cursors.Default;
                        obj.Delete();
                        UpdateCaption(dgList.SelectedRows[0].Index);
                        FindObjects();
                    }
                    else if (m_objectType == Editors.Invoices)
                    {
                        // A deleted invoice is not recovered; the user only gets a message.
                        if (obj.IsDeleted)
                        {
                            MessageBox.Show("This invoice cannot be recovered.");
                        }
                        else
                        {
                            // With several rows and a No answer, each invoice gets a confirmation
                            // and then the delete pop-up.
                            if (rowIDs.Count > 1)
                            {
                                if (multipleVoidingRes == System.Windows.Forms.DialogResult.No)
                                {
                                    if (MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.AreYouSureYouWantToDeleteThisItem, TelreTia.Common.Editors.Properties.Resources.ConfirmDelete, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
                                }
                            }

                            Invoices delInvoice = obj as Invoices;
                            SelectorDeletePopUp delPopUp = new SelectorDeletePopUp(Editors.Invoices, delInvoice.InvoiceNumber.ToString());
                            DialogResult delPopUpRes = DialogResult.None;
                            // The pop-up is shown only one at a time or for a single row. In the
                            // batch Yes case it is never shown.
                            if (multipleVoidingRes == System.Windows.Forms.DialogResult.No || rowIDs.Count == 1) delPopUpRes = delPopUp.ShowDialog();
                            // Goes ahead when the pop-up was confirmed with OK, or when the batch
                            // answer was Yes.
                            if (delPopUp.DialogResult == DialogResult.OK || multipleVoidingRes == System.Windows.Forms.DialogResult.Yes)
                            {
                                // The invoice number, converted to an integer, is the key used in
                                // both updates.
                                int ID = Convert.ToInt32(delInvoice.InvoiceNumber);
                                // ?? turns a null Remarks into an empty string. Single quotes are
                                // doubled for the SQL literal, so O'Brien is stored from O''Brien.
                                DBEngine.Engine.ExtecuteSQLReturnResult("UPDATE Invoices SET Remarks = '" + (delPopUp.Remarks ?? "").Replace("'", "''") + "' WHERE InvoiceNumber = " + ID.ToString());
                                // Orders are detached from this invoice number, so no order keeps
                                // pointing at the deleted invoice.
                                DBEngine.Engine.ExtecuteSQLReturnResult("UPDATE Orders SET InvoiceNumber = null WHERE InvoiceNumber = " + ID.ToString());

                                obj.Delete();
                                UpdateCaption(dgList.SelectedRows[0].Index);

                            }
                        }
                        // Reloads the grid whether or not the invoice was deleted.
                        FindObjects();
                    }
                    else if ((m_objectType == Editors.ClientContacts & (EDLibrary.CurrentApplication == TelreTiaApplications.TelreTia | EDLibrary.CurrentApplication == TelreTiaApplications.TelreTiaEU)))
                    {
                        // Reached for client contacts in the TelreTia and TelreTiaEU applications
                        // when the credit-card branch above did not apply.
                        if (MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.AreYouSureYouWantToDeleteThisItem, TelreTia.Common.Editors.Properties.Resources.ConfirmDelete, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
                        // Only scheduled emails not yet sent are removed for this contact; sent
                        // ones are kept.
                        Engine.ExtecuteSQLReturnResult(String.Format("DELETE ScheduledEmails WHERE ClientContactID = {0} AND EmailSent = 0", obj.ID));
                        obj.Delete(true);
                        UpdateCaption(dgList.SelectedRows[0].Index);
                        FindObjects();
                    }
                    else
                    {
                        // The general branch for every other type. A null object skips all of it.
                        if (obj != null)
                        {
                            // Application default objects are left alone, and the return ends the
                            // method with no message.
                            if (EDLibrary.IsApplicationDefault(obj)) return;
                            // Recovering a record first checks that no live record with a
                            // different ID uses the same reference. For example, ID 7 with RefNo
                            // 15 gives "RecordDeleted = 0 AND ID <> 7 AND RefNo = 15".
                            if (obj.IsDeleted) // Check if available unique keys
                            {
                                // Any exception while building or reading the check is swallowed,
                                // and the recovery goes on to the confirmation.
                                try
                                {
                                    GenericCollection delCollection = new GenericCollection(m_objectType.ToString());
                                    // External orders are matched on OrderNo and OrderLineNo
                                    // together instead of RefNo.
                                    if (m_objectType != Editors.ExternalOrders) //ExternalOrder is unique based on OrderNo and OrderLineNo
                                        delCollection.Criteria = "RecordDeleted = 0 AND ID <> " + obj.ID.ToString() + " AND RefNo = " + obj["RefNo"].ValueAsInt32().ToString();
                                    else
                                        delCollection.Criteria = "RecordDeleted = 0 AND ID <> " + obj.ID.ToString() + " AND OrderNo = " + obj["OrderNo"].ValueAsInt32().ToString() + " AND OrderLineNo = " + obj["OrderLineNo"].ValueAsInt32().ToString();

                                    // Narrows the check. Projects are matched per client (ClientID
                                    // IS NULL for a new client) and cards per department. The
                                    // listed types are matched per current company, and all other
                                    // types across the whole table.
                                    if (m_objectType == Editors.Projects) delCollection.Criteria += ((obj as Project).Client.IsNew) ? " AND ClientID IS NULL" : " AND ClientID = " + (obj as Project).Client.ID.ToString();
                                    else if (m_objectType == Editors.CardsView) delCollection.Criteria += (obj["DepartmentID"].ValueAsInt32() == 0) ? " AND DepartmentID IS NULL" : " AND DepartmentID = " + obj["DepartmentID"].ValueAsInt32().ToString();
                                    else if (m_objectType == Editors.Clients
                                        | m_objectType == Editors.ClientGroups
                                        | m_objectType == Editors.PriceLists
                                        | m_objectType == Editors.ProductGroups
                                        | m_objectType == Editors.ProductTypes
                                        | m_objectType == Editors.Products
                                        | m_objectType == Editors.Vehicles
                                        | m_objectType == Editors.VehicleGroups)
                                        delCollection.Criteria += " AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();

                                    delCollection.ReadCollection(false);
                                    // A duplicate found in the same scope stops the recovery with
                                    // a warning.
                                    if (delCollection.Count > 0)
                                    {
                                        MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.ReferenceNumberDuplicated, TelreTia.Common.Editors.Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                                catch { }

                                if (MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.AreYouSureYouWantToRecoverThisItem, TelreTia.Common.Editors.Properties.Resources.ConfirmRestore, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
                                bool canRestore = true;

                                // In Picker, a client is not recovered while another client holds
                                // the same AccountNo. The criteria has no RecordDeleted term, so
                                // deleted clients count too.
                                if (EDLibrary.CurrentApplication == TelreTiaApplications.Picker && obj is Client)
                                {
                                    // Do not restore a Client when Bar-Code is already assigned
                                    Client restoreClient = (Client)obj;
                                    GenericCollection clients = new GenericCollection("Clients");
                                    clients.Criteria = "(AccountNo = " + restoreClient.AccountNo.ToString() + ") AND (ID <> " + restoreClient.ID.ToString() + ")";
                                    clients.ReadCollection(false);
                                    if (clients.Count > 0)
                                    {
                                        canRestore = false;
                                        // The warning names the RefNo of the first client found
                                        // with that AccountNo.
                                        MessageBox.Show(string.Format(TelreTia.Common.Editors.Properties.Resources.BarcodeAlreadyAssigned, ((Client)clients[0]).RefNo.ToString()), TelreTia.Common.Editors.Properties.Resources.Picker, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                }

                                if (canRestore)
                                {
                                    // Recovery happens only after the duplicate checks and the
                                    // user's confirmation.
                                    obj.UnDelete();
                                    UpdateCaption(dgList.SelectedRows[0].Index);
                                }
                            }
                            else if (obj is PriceList)
                            {
                                // Deleting a price list first deletes its client/project links,
                                // then sends the price list update email, then deletes the list.
                                if (MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.AreYouSureYouWantToDeleteThisItem, TelreTia.Common.Editors.Properties.Resources.ConfirmDelete, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
                                GenericCollection clientPriceListCollection = new GenericCollection("ClientsProjectsPriceLists");
                                clientPriceListCollection.Criteria = "PriceListID = " + ((PriceList)obj).ID.ToString();
                                clientPriceListCollection.ReadCollection(false);
                                foreach (ClientProjectPriceList cplp in clientPriceListCollection)
                                {
                                    cplp.Delete();
                                }
                                // obj is always a PriceList here, so the email is always sent.
                                if (obj is PriceList) EDLibrary.SendPriceListUpdateEmail((PriceList)obj);
                                obj.Delete();
                                UpdateCaption(dgList.SelectedRows[0].Index);
                            }
                            else
                            {
                                // Any other live record is deleted after confirmation, with no
                                // further checks.
                                if (MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.AreYouSureYouWantToDeleteThisItem, TelreTia.Common.Editors.Properties.Resources.ConfirmDelete, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
                                obj.Delete();
                                UpdateCaption(dgList.SelectedRows[0].Index);
                            }
                            // Reloads the grid after a delete or recovery in this branch.
                            FindObjects();
                        }
                    }
                    // Runs after the branch for this row. It is reached only if the branch did not
                    // return, and only for contacts that were live before it ran.
                    if (m_objectType == Editors.ClientContacts && EDLibrary.iW8Enabled && !wasDeleted)
                    {

                        ClientContact contact = obj as ClientContact;
                        // Only contacts with iW8 access are looked up on the service.
                        if (contact.EnableIW8Access)
                        {
                            // A local address replaces the service address while a debugger is
                            // attached.
                            string url = @"https://api.weighportal.example/";
                            if (Debugger.IsAttached)
                                url = @"http://localhost:55853/";
                            HttpClient httpClient = new HttpClient();
                            httpClient.BaseAddress = new Uri(url);
                            HttpResponseMessage getResponse = null;
                            try
                            {
                                // .Result blocks the UI thread until the response arrives. A
                                // failed request is logged and the method returns, skipping the
                                // remaining rows.
                                getResponse = httpClient.GetAsync("/api/Users/" + contact.Email).Result;
                            }
                            catch (Exception ex)
                            {
                                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Check iW8 User", ex.Message ?? "", ex.StackTrace ?? "");
                                return;
                            }

                            // Only NotFound is logged and reported. Other failing status codes go
                            // on with no message or log entry.
                            if (!getResponse.IsSuccessStatusCode)
                            {
                                if (getResponse.StatusCode == HttpStatusCode.NotFound)
                                {
                                    // The log entry holds the numeric and named status code, the
                                    // request path and the response body.
                                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "iW8 Users", string.Format("{0} - {1} returned from server", (int)getResponse.StatusCode, getResponse.StatusCode), "GET: /api/Users/" + contact.Email + "\n\n" + getResponse.Content.ReadAsStringAsync().Result); // output content for log
                                    MessageBox.Show("Unable to locate iW8 account for removal", "iW8 User Not Found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                // Delete iW8 user
                                try
                                {
                                    // The user is deleted by the same path as the lookup, with the
                                    // contact's email as the last segment.
                                    HttpResponseMessage delResponse = httpClient.DeleteAsync("/api/Users/" + contact.Email).Result;
                                    if (!delResponse.IsSuccessStatusCode)
                                    {
                                        ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "iW8 Users", string.Format("{0} - {1} returned from server", (int)delResponse.StatusCode, delResponse.StatusCode), "DELETE: /api/Users/" + contact.Email + "\n\n" + delResponse.Content.ReadAsStringAsync().Result); // output content for log
                                        MessageBox.Show(string.Format("Unable to remove user from iW8 access. {0} returned from server", delResponse.StatusCode), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // An exception from the delete is logged and ends the method,
                                    // so later rows are not handled.
                                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Delete iW8 User", ex.Message ?? "", ex.StackTrace ?? "");
                                    return;
                                }
                            }

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Shows the full exception text, stack trace included, for anything not caught
                // inside a branch.
                MessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
