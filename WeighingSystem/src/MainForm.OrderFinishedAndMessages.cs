/*
 * Finishes an order once its weighing completes, drives the flashing status-bar message, answers
 * camera picture requests, and backs the main menu. When the active order finishes, the finish
 * handler tries cash machines for disposal orders, refreshes the cash drawer label, takes a card
 * payment if one is needed, and sends receipts. It then logs a weighing activity, prints and
 * exports the order, and closes its editors. The status message is shown by a timer whose ticks
 * toggle its colour and then clear it, each UI change being marshalled to the form's thread. Most
 * menu handlers pass straight to a toolbar handler or open an editor selector through
 * AppLibrary.ShowSelector.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Reflection;
using System.Timers;
using System.IO.Ports;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using TelreTia.Common.Editors;
using TelreTia.Common.DBEngine;
using TelreTia.Common.AppManagement;
using TelreTia.Common.Settings;
using TelreTia.Devices;
using TelreTia.Devices.Controller;
using SIC = TelreTia.Common.Payments;
using TelreTia.Common.Scanners;
using System.Runtime.InteropServices;
using TelreTia.Devices.Common;
      
namespace Weighing_System
{
    /// <summary>
    /// Class representing application main form
    /// </summary>
    /// 
    public partial class MainForm : Content, TelreTia.Common.Editors.IUICustomize
    {
        /// <summary>
        /// Runs when the active order is finished. The steps run in this order, and the
        /// editor-closing steps come last because they close the editor that raised the event.
        /// </summary>
        private void EditedOrdersCollections_ActiveOrderFinished(object sender, System.EventArgs e)
        {
            #region DEVICE CODE
            // Holds the result of the last cash machine that was tried.
            bool dispenseSuccessful = true;

            // Cash dispensing applies only to departments of the disposal business type.
            if (BOLibrary.CurrentDepartment.BusinessType == TelreTia.Common.BusinessObjects.BusinessTypes.Disposal)
            {
                Boolean paymentIsTicket = m_CurrentOrder.PaymentCheck;
                // Math.Round here uses banker's rounding to whole units. With a threshold of 500
                // and a net total of 499.50, the total rounds to 500, so the order counts as over
                // threshold and no cash is paid out.
                Boolean overThreshold = (m_CurrentOrder.Department.UsePrintChecks && m_CurrentOrder.Department.CheckThreshold <= Math.Round(m_CurrentOrder.Lines.TotalNetPrice())) ? true : false;
                //      skip if a check is issued or greater than or equal to the threshold

                if (!(paymentIsTicket || overThreshold))
                {
                    #region cash device code
                    // Each machine is tried only while the order is not yet marked
                    // CashMachineUsed. DispenseCash sets that flag after a good dispense or a
                    // wrong amount, so later machines are skipped. Its early false returns leave
                    // the flag unset, so the next connected or warning-state machine gets a try.
                    foreach (Device device in CTLLibrary.Devices)
                    {
                        if (device is CashMachine)
                            if (m_CurrentOrder.CashMachineUsed == false)
                                if ((device as CashMachine).CashMachineStatus == CashMachineStatus.Connected ||
                                    (device as CashMachine).CashMachineStatus == CashMachineStatus.Warning)
                                    dispenseSuccessful = DispenseCash(device as CashMachine);
                    }
                    #endregion
                }
            }


            // The drawer block runs only when the current drawer has a nonzero ID.
            if (BOLibrary.CashDrawer.ID != 0)
            {
                // Reloads the drawer so the balance includes the order just finished, rather than
                // the cached figure.
                BOLibrary.CashDrawer.Reload();

                Decimal cashLevel = Math.Round(BOLibrary.CashDrawer.Balance, 2);
                Decimal cashWarning = Math.Round(BOLibrary.CashDrawer.WarningLevel, 2);

                // Both sides are rounded to 2 decimals first. With a balance of 49.995 and a
                // warning level of 50, the balance rounds to 50.00, so no warning is shown and the
                // label stays black.
                if (cashLevel < cashWarning)
                {
                    MessageBox.Show("Warning - Cash Drawer Balance: " + cashLevel.ToString("0.00"), "Cash Drawer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    lblCashMachine.ForeColor = Color.Red;
                }
                else
                    lblCashMachine.ForeColor = Color.Black;

                lblCashMachine.Text = cashLevel.ToString("0.00");

            }

            #endregion
            // Card payment runs only when the order is marked as paid by card and the department
            // has card processing turned on.
            if (m_CurrentOrder.PaymentCard && m_CurrentOrder.Department.UseCreditCardProcessing)
            {
                // Card Processing code incase active order already didnt launch
                // Card processing - CardPresent
                if (m_CurrentOrder.Department.CardProcessingType == 1)
                {
                    // The chip reader dialog runs from its constructor, for the order's total.
                    EventHandler cardPaymentCompleted = null;
                    // The whole order total is charged through the chip reader. The amount written
                    // back is the amount the process reports, which may differ from the total.
                    CreditCardEMVProcess cardPayment = new CreditCardEMVProcess(m_CurrentOrder, m_CurrentOrder.Lines.TotalOrder(), ref cardPaymentCompleted);
                    if (cardPayment.TransactionSuccessful)
                    {
                        m_CurrentOrder.AmountPaidCard = cardPayment.Amount;
                        m_CurrentOrder.PaymentCard = true;
                        m_CurrentOrder.Write();
                    }
                }
                // Card processing - CardNotPresent
                else
                {
                    // Card types other than 1 go through the modal card-not-present dialog. The
                    // order is written only if that dialog reports success.
                    CreditCardNotPresent cardPayment = new CreditCardNotPresent(m_CurrentOrder);
                    cardPayment.ShowDialog();
                    if (cardPayment.Successful)
                    {
                        m_CurrentOrder.AmountPaidCard = cardPayment.AmountCharged;
                        m_CurrentOrder.PaymentCard = true;
                        m_CurrentOrder.Write();
                    }
                }
            }
            // With m_NoPrint set, no receipt is printed, emailed or sent by SMS.
            if (m_NoPrint == false)
            {
                AppSetting print_setting = SetLibrary.GetAppSetting(AppSettingsItems.PrintReceipt);
                // The print-and-email handler runs when the PrintReceipt setting is 1 or when
                // email receipts are turned on, so email alone is enough to trigger it.
                if ((Convert.ToInt32(print_setting.Value) == 1) || EDLibrary.SendReceiptByEmail)
                    tsbPrintOrderAndSendEmail_Click(null, null);

                if (EDLibrary.SendMediaByEmail)
                    sendMedialByEmailToolStripMenuItem_Click(null, null);

                // The SMS setting is read per department. Its value must be something
                // Convert.ToBoolean accepts, such as "True" or "False".
                AppSetting sendSMSSetting = DBAccess.GetAppSetting("SendSMS", false, null, m_CurrentOrder.Department, null);

                if ((m_CurrentOrder != null) && Convert.ToBoolean(sendSMSSetting.Value))
                    sendReceiptBySMSToolStripMenuItem_Click(null, null);

            }
            // Save Activity
            Activities WeighingActivity = new Activities();
            // The activity reference number comes from the next Activities number for the current
            // department.
            WeighingActivity.RefNo = (int)DBAccess.GetNextRefNo("Activities", BOLibrary.CurrentDepartment);
            WeighingActivity.UserID = EDLibrary.CurrentUser.ID;
            WeighingActivity.OrderID = m_CurrentOrder.ID;
            WeighingActivity.Type = (int)Activities.ActivityTypes.Weighing;
            WeighingActivity.Write();
            // Update License Manager
            ManagerLibrary.LicenseManagerEx.WeighingDone(m_CurrentOrder);
            // Refreshes registration details in an open settings form after the license manager
            // has counted this weighing.
            if (m_SettingsForm != null)
                m_SettingsForm.LoadRegistrationInfo();
            // Printing errors are swallowed so that export and editor cleanup still run.
            try
            {
                // Print Shipping Notes
                if (EDLibrary.ShippingNotesPrinterActivated)
                    PrintShippingNotes(m_CurrentOrder);
                //Print Invoice
                if (EDLibrary.InvoicePrinterActivated)
                    PrintInvoice(m_CurrentOrder);
            }
            catch
            { }
            try
            {
                // Remote export is skipped for the EnterpriesManager export type. Otherwise
                // EndWeighing gets the finishing order, and a false result raises a warning only
                // for ShedManager.
                if (BOLibrary.CurrentDepartment.ExportType != ExportTypes.EnterpriesManager)
                {
                    if (EDLibrary.CurrentRemoteOrder.EndWeighing(sender as Order) == false)
                        if (BOLibrary.CurrentDepartment.ExportType == ExportTypes.ShedManager)
                            MessageBox.Show(Properties.Resources.WeighingNotExported, "TelreTia", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // Refreshes the order list after the export attempt, whatever its result,
                    // unless an exception skipped it.
                    RefreshOrderList(0);
                }
            }
            catch
            {}

            // When the finished order has a saved linked order, any open editor for that linked
            // order is closed by matching order IDs.
            if ((sender as Order).LinkedOrder.IsNew == false)
            {
                for (int i = 0; i < EDLibrary.EditedOrdersCollections.Count; i++)
                {
                    MainOrderEditor edEditor = EDLibrary.EditedOrdersCollections[i];
                    if (edEditor.EditedOrder.ID == (sender as Order).LinkedOrder.ID)
                        edEditor.ContentEditor.Close();
                }
            }
            #region Open Weighing Screen
            try
            {
                // Closes the editor of the order that just finished. In single-weighing mode a new
                // weighing is then opened straight away.
                EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.ContentEditor.Close();

                if (EDLibrary.SingleWeighingInterface)
                    AddNewWeighing();
            }
            catch { }
            #endregion 
        }

        /// <summary>
        /// Dispenses cash from cash machine
        /// </summary>
        /// <param name="cm">Reference to cash machine object</param>
        /// <returns>Boolean value indicating result of operation</returns>
        private bool DispenseCash(CashMachine cm)
        {
            // Pays the order's net total out of one cash machine and records on the stored order
            // what was paid. Returns false when nothing was paid; a short payout still returns
            // true.
            string Response = "";
            cm.AmountDispensed = 0;

            // The amount is a whole number rounded away from zero, so 12.50 becomes 13 and 12.49
            // becomes 12.
            Int32 amount = Convert.ToInt32(Math.Round(m_CurrentOrder.Lines.TotalNetPrice(), MidpointRounding.AwayFromZero));

            Int32 timeouts = 0;

            // A machine holding less than the amount is refused before any dispense command is
            // sent.
            if (cm.TotalAmount < amount)
            {
                MessageBox.Show("Insufficient Funds in Cash Machine!\r\nNO CASH DISPENSED!", "Cash Machine Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // A threshold of 0 means no limit. Otherwise an amount at or above the threshold is
            // refused, for example 200 against a threshold of 200.
            if (cm.Threshold != 0 && cm.Threshold <= amount)
            {
                MessageBox.Show("No cash dispened. Amount over threshold.", "Cash Machine Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            cm.CheckStatus();
            // Resets the dispensed counter after the status check. The wait loop below compares
            // this counter with the amount, so a stale value could end the wait too early.
            cm.AmountDispensed = 0;
            //Dispense cash via the cash machine.
            Response = cm.Dispense(amount, 0);

            // The first attempt passes 0 as the second argument. If the response is not "good" in
            // any letter case but the machine holds enough, the user may allow a second attempt
            // that passes 1 instead.
            if (Response.ToLower() != "good" && cm.TotalAmount >= amount)
            {
                DialogResult result = MessageBox.Show("The cash machine has enough money for this order, but may not be dispensed in the most economical amounts.  Would you like to continue?", "Cash Machine Message", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result == DialogResult.Yes)
                {
                    Response = cm.Dispense(amount, 1);
                }
            }

            // Polls every 500 ms, up to 60 times (about 30 seconds), for the machine to report the
            // full amount. The loop ends earlier as soon as the counter equals the amount.
            while (cm.AmountDispensed != amount && timeouts < 60)
            {
                //We need to give some time for the dispenser to respond before we go on
                Thread.Sleep(500);
                timeouts++;
            }

            // On a short or wrong payout the order is re-read from the database by ID. It is
            // marked as used with the real amount and a note giving both figures, then written.
            // The method still goes on to the level checks and returns true.
            if (amount != cm.AmountDispensed)
            {
                MessageBox.Show("WARNING!   Incorrect Amount Dispensed from Cash Machine for ticket #" + m_CurrentOrder.DepRunningNo + "!", "Cash Machine Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Order sameorder = new Order();
                sameorder.Read(m_CurrentOrder.ID);
                sameorder.CashMachineUsed = true;
                sameorder.AmountDispensed = cm.AmountDispensed;
                // Marking the in-memory order as well stops the finish handler's loop from trying
                // another machine.
                m_CurrentOrder.CashMachineUsed = true;
                sameorder.Notes += "\r\n***CASH MACHINE DID NOT DISPENSE CORRECT AMOUNT*** \r\nAmount Dispensed: " + cm.AmountDispensed + "\r\nAmount should have been dispensed: " + amount + "!";
                sameorder.Write();
            }
            else
            {
                // When the payout matched, it is recorded only if the response was "good". Any
                // other response shows that response and returns false without marking the order.
                if (Response.ToLower() == "good")
                {
                    Order sameorder = new Order();
                    sameorder.Read(m_CurrentOrder.ID);
                    sameorder.CashMachineUsed = true;
                    sameorder.AmountDispensed = amount;
                    m_CurrentOrder.CashMachineUsed = true;
                    sameorder.Write();
                }
                else
                {
                    MessageBox.Show(Response + "\r\nNO CASH DISPENSED!", "Cash Machine Messasge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            // The low-cash warning shows when the machine total is at or below its warning total.
            if (cm.TotalAmount <= cm.TotalWarning)
            {
                MessageBox.Show("Low cash warning! You have $" + cm.TotalAmount + " left!", "Cash Machine Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // CheckLevels returns an empty string when it has nothing to report, and then no
            // message is shown.
            string levels = cm.CheckLevels();
            if (levels != string.Empty)
                MessageBox.Show(levels, "Cash Machine Message", MessageBoxButtons.OK, MessageBoxIcon.Information);

           
            lblCashMachine.Text = "$";

            return true;
        }

        /// <summary>
        /// Handles the 'EditedOrdersCollections.ShowMessage' event
        /// </summary>
        /// <param name="sender">Reference to event sender object</param>
        /// <param name="e">Message event arguments. Includes message for show, background and forground colors and message show interval</param>
        private void EditedOrdersCollections_ShowMessage(object sender, MessageEventArgs e)
        {
            // Clears any message still on display, which also stops the timer, before restarting
            // it.
            MessageClear();

            m_MessageShowTime = 0;
            // The timer ticks ten times per display period. For example, 3000 ms gives a 300 ms
            // interval. A value below 10 ms gives an interval of 0, which the timer does not
            // accept.
            m_MessageTimer.Interval = e.DisplayMiliseconds / 10;
            m_MessageTimer.Start();
            tslMessage.Text = e.Message;
        }

        

        private void m_MessageTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The show time grows by one interval per tick. With a 300 ms interval, ticks 1 to 11
            // toggle the colour, and tick 12 clears the message, because 3300 is greater than
            // 3000.
            if (m_MessageShowTime > m_MessageTimer.Interval * 10)
                MessageClear();
            else
            {
                ChangeMessageColor();
                m_MessageShowTime += m_MessageTimer.Interval;
            }
        }

        /// <summary>
        /// Handles the 'MessageClear' event. Clears message on status bar and stops message timer
        /// </summary>
        private void MessageClear()
        {
            // Timer ticks can arrive off the UI thread, so the call is sent back through Invoke.
            // Any exception from Invoke is discarded.
            if (InvokeRequired)
            {
                try
                {
                    MessageClearCallback callback = new MessageClearCallback(MessageClear);
                    this.Invoke(callback);
                }
                catch (Exception)
                {}
            }
            else
            {
                tslMessage.Text = string.Empty;
                m_MessageTimer.Stop();
            }
        }

        /// <summary>
        /// Handles the 'ChangeMessageColor' event. Changes message forground color on the status bar in red-black sequence.
        /// </summary>
        private void ChangeMessageColor()
        {
            // Uses the same Invoke round trip as MessageClear. Each call swaps the message colour
            // between red and black.
            if (InvokeRequired)
            {
                try
                {
                    ChangeMessageColorCallback callback = new ChangeMessageColorCallback(ChangeMessageColor);
                    this.Invoke(callback);
                }
                catch (Exception)
                {}
            }
            else
                tslMessage.ForeColor = (tslMessage.ForeColor == Color.Red) ? Color.Black : Color.Red;
        }

        /// <summary>
        /// Handles the 'ActiveOrderPictureRequest' event
        /// </summary>
        /// <param name="sender">Reference to event sender. Sender includes device guid, device number and request type - to detect particular camera device (from multiple connected)</param>
        /// <param name="e">Event arguments. Not used in this event handler</param>
        private void EditedOrdersCollections_ActiveOrderPictureRequest(object sender, EventArgs e)
        {
            // The sender's text is split on '|'. Field 0 names the target (a camera target GUID or
            // a device name), fields 1 and 2 are echoed back in the reply, and field 4 set to "0"
            // means no picture is wanted.
            string[] code = sender.ToString().Split('|');
            // A sender with no '|' gives a single field and is ignored.
            if (code.GetUpperBound(0) == 0)
                return;

            if (code[4] == "0")
                return;

            // Only cameras that have been started are checked.
            foreach (Device dev in CTLLibrary.Devices)
            {
                if (dev is Camera)
                {
                   
                    Camera camera = dev as Camera;
                    if (camera .IsStarted == false)
                        continue;
                    // A camera can take up to four photos in one request, one for each of targets
                    // 1 to 4 whose GUID matches, and each photo gets its own reply.
                    if (camera.Target1 != null && camera .Target1.Guid.ToString() == code[0])
                    {
                        string file;
                       
                        file = camera.AquirePhotoAndSave(1);
                        // The reply goes to the scales form's socket handler. It is built from
                        // fields 0 to 2, the saved file, and the "PictureAquired" tag, and ends
                        // with ManagerLibrary.EOF.
                        m_ScalesForm.OnSocketEventHandler(null, new SocketMessageEventArgs(code[0] + "|" + code[1] + "|" + code[2] + "|" + file + "|PictureAquired" + ManagerLibrary.EOF));
                    }

                    if (camera.Target2 != null && camera .Target2.Guid.ToString() == code[0])
                    {
                        string file;

                        file = camera.AquirePhotoAndSave(2);
                        m_ScalesForm.OnSocketEventHandler(null, new SocketMessageEventArgs(code[0] + "|" + code[1] + "|" + code[2] + "|" + file + "|PictureAquired" + ManagerLibrary.EOF));
                    }
                    if (camera.Target3 != null && camera .Target3.Guid.ToString() == code[0])
                    {
                        string file;

                        file = camera.AquirePhotoAndSave(3);
                        m_ScalesForm.OnSocketEventHandler(null, new SocketMessageEventArgs(code[0] + "|" + code[1] + "|" + code[2] + "|" + file + "|PictureAquired" + ManagerLibrary.EOF));
                    }
                    if (camera.Target4 != null && camera .Target4.Guid.ToString() == code[0])
                    {
                        string file;

                        file = camera.AquirePhotoAndSave(4);
                        m_ScalesForm.OnSocketEventHandler(null, new SocketMessageEventArgs(code[0] + "|" + code[1] + "|" + code[2] + "|" + file + "|PictureAquired" + ManagerLibrary.EOF));
                    }

                    // A match on the device name takes the photo from target 1.
                    if (code[0] == dev.Name)
                    {
                        string file;
                        file = camera.AquirePhotoAndSave(1);
                        m_ScalesForm.OnSocketEventHandler(null, new SocketMessageEventArgs(code[0] + "|" + code[1] + "|" + code[2] + "|" + file + "|PictureAquired" + ManagerLibrary.EOF));
                    }
                }
            }
        }

        /// <summary>
        /// Handles the 'ActiveOrderPictureRequestSave' event
        /// </summary>
        /// <param name="sender">Reference to event sender. Sender is reference to order object</param>
        /// <param name="e">Event arguments. Not used in this event handler</param>
        private void EditedOrdersCollections_ActiveOrderPictureRequestSave(object sender, EventArgs e)
        {
            try
            {
                // The sender is taken to be the saved order. If it is not an order, the exception
                // is swallowed and nothing happens.
                Order currentOrder = sender as Order;
                string medias = string.Empty;

                // Media names from every line are joined with commas. For example, lines with
                // media A and B give "A,B," before the trailing comma is trimmed.
                foreach (OrderLine line in currentOrder.Lines)
                {
                    foreach (OrderMedia media in line.Media)
                    {
                        medias += media.MediaName + ",";
                    }
                }

                // Every camera renames its pictures using the media list and the order's running
                // number, then moves them. Renaming happens before the move.
                foreach (Device dev in CTLLibrary.Devices)
                {
                    if (dev is Camera)
                    {
                        (dev as Camera).RenamePictures(medias.TrimEnd(','), currentOrder.DepRunningNo.ToString());
                        (dev as Camera).MovePictures();
                    }
                }
            }
            catch (Exception)
            {}
        }

        private void showOrdersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsbOrders_Click(null, null);
        }

        private void ordersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsbAddOrder_Click(null, null);
        }

        private void scalesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The scales form is a single instance kept by the form and re-shown in the dock
            // manager.
            m_ScalesForm.Show(dockManager);
        }

        private void moistureReadersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_MoistureReaderForm.Show(dockManager);
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            m_RFIDReaders.Show(dockManager);
        }

        private void logToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The log viewer docks at the bottom when users may dock windows, and floats
            // otherwise.
            m_LogViewer.Show(dockManager, EDLibrary.MainDockManager.AllowEndUserDocking ? DockState.DockBottom : DockState.Float);
        }

        private void unitsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each of the selector handlers below opens the editor selector for one Editors value.
            AppLibrary.ShowSelector(Editors.Units);
        }

        private void companiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.Companies);
        }

        private void priceListsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.PriceLists);
        }
        
        private void vehicleGroupsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.VehicleGroups);
        }
        
        private void vehiclesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.Vehicles);
        }

        private void cardsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.CardsView);
        }

        

        private void productsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.Products);   
        }

        private void productGroupsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.ProductGroups);  
        }

        private void productTypesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.ProductTypes);  
        }

        private void clientGroupsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.ClientGroups);   
        }

        private void clientsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.Clients);    
        }

        private void creditLimitsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.CreditLimits);
        }

        private void postRegionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.PostRegions);
        }

        private void transportZonesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.TransportZones);
        }

        

        private void ordersToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.Orders);
        }


        private void profilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.Profiles);
        }

        private void usersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.Users);
        }

        private void modulesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.ModuleAccessRights);
        }

        private void customFieldsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.CustomFields);
        }

        void InvoicetoolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.Invoices);
        }

        private void InventoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.Inventory);
        }

        private void tsmiCashDrawers_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.CashDrawer);
        }

        /// <summary>
        /// Each of the order menu handlers below passes to the matching toolbar button handler,
        /// with null arguments.
        /// </summary>
        private void saveOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsbSaveOrder_Click(null, null);
        }

        private void finishOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsbCloseOrder_Click(null, null);
        }

        private void unfinishOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsbOpenOrder_Click(null, null);
        }

        private void printOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsbPrintOrder_Click(null, null);
        }

        private void printAndOrderSendEmailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsbPrintOrderAndSendEmail_Click(null, null);
        }

        private void printCheckToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs only for finished orders whose check-issued date is not DateTime.MinValue.
            if (m_CurrentOrder.Status == OrderStatuses.Finished && m_CurrentOrder.CheckIssuedDate != DateTime.MinValue)
            {
                // Set CheckIssuedDate to today only if it is not set to ZERO already      
                m_CurrentOrder.CheckIssuedDate = DateTime.Now;
                // Writes the new date, calling Write with false, before the check is printed.
                m_CurrentOrder.Write(false);

               

                PrintCheck(m_CurrentOrder);
                            
                // If the date has become MinValue after printing, it is stamped with the current
                // time and written again.
                if (m_CurrentOrder.CheckIssuedDate == DateTime.MinValue)
                {
                    m_CurrentOrder.CheckIssuedDate = DateTime.Now;
                    m_CurrentOrder.Write(false);
                }
            }
        }

        private void saveAllOrdersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsbSaveAllOrders_Click(null, null);
        }

        private void closeAllOrdersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsbCloseAll_Click(null, null);
        }

        private void currentCompanyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cmbCompany.Focus();
        }

        private void currentDepartmentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cmbDepartment.Focus();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsbExit_Click(null, null);
        }

        private void configurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Users with no permission on the application configuration editor get nothing.
            if (EDLibrary.GetPermission(Editors.ApplicationConfiguration) == Permissions.None)
                return;
                // A new settings form is created on each call and kept in m_SettingsForm. The
                // finish handler uses that field to refresh registration info.
                m_SettingsForm = new SettingsEx(this);
            
            // The settings form opens floating rather than docked.
            m_SettingsForm.Show(dockManager, DockState.Float);
        }

        private void sqlQueryAnalyserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SqlQueryAnalyzer frmSqlQuery = new SqlQueryAnalyzer();
            frmSqlQuery.Show(dockManager);
        }

        private void reportsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsbReports_Click(null, null);
        }

        private void aboToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About frmAbout = new About();
            frmAbout.ShowDialog();
        }

        private void helpContentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsbHelpContents_Click(null, null);
        }

        private void projectsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.Projects);
        }

        private void VehiclesPurchasedStripMenuItem_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.VINData);
        }

        private void storagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.StoragesView);
        }

        private void registerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A failed registration ends the message loop on this thread, which closes the
            // application's UI. On success the menu item stays visible only while more
            // registration is possible.
            if (ManagerLibrary.LicenseManager.Register() == false) 
                Application.ExitThread();
            registerToolStripMenuItem.Visible = ManagerLibrary.LicenseManager.CanRegister;
        }
        private void tsmOrderWindows_Click(object sender, EventArgs e)
        {
            // Each click opens another order-editor window as a document tab.
            OrderEditorDockForm frm = new OrderEditorDockForm();
            frm.Show(dockManager,DockState.Document);
        }

        private void reciptDesignerToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                string updateLocation = "http://updates.example/Updates/DesktopUS";
                // Starts the updater program from the application folder. It passes the quoted app
                // name with "vshost." removed, the quoted update location, this process's ID, the
                // assembly version, and "false".
                System.Diagnostics.Process.Start((AppDomain.CurrentDomain.BaseDirectory + "TelreTia.Common.Updater.exe"), "\"" + AppDomain.CurrentDomain.FriendlyName.Replace("vshost.", string.Empty) + "\"" + " \"" + updateLocation + "\" " + System.Diagnostics.Process.GetCurrentProcess().Id.ToString() + " " + Assembly.GetExecutingAssembly().GetName().Version + " false");
            }
            catch (Exception ex)
            {
                // Any failure to start the updater shows the full exception text.
                MessageBox.Show(ex.ToString(), Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        private void externalOrdersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppLibrary.ShowSelector(Editors.ExternalOrders);
        }

        private void connectionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens connection management through Program.ManageConnections.
            Program.ManageConnections();
        }

        private void dataImportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Importer frmImporter = new Importer();
            frmImporter.ShowDialog(this);
            // Application settings are reloaded after the modal importer closes, since an import
            // can change them.
            AppLibrary.SetApplicationSettings();
        }
        
        private void dataExportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The export dialog opens modally, owned by this form.
            DataExportUSA frmExporter = new DataExportUSA();
            frmExporter.ShowDialog(this);
        }
    }
}
