/*
 * Runs an automatic weighing for the vehicle whose card was read, then finishes the terminal
 * program. DoAutoWeighing fills missing order data from the card and the program steps, checks the
 * scale and waits for a steady weight. For Focus remote orders it hands over to DoFocusSiloAction,
 * which picks the product from a silo listing and leaves the order Inbound. TerminalProgramEnd
 * then saves, prints, shows drive-out messages, notifies other systems and resets the terminal to
 * Ready. Every step reads and writes the shared m_Order, m_OrderLine, m_Card and m_Terminal
 * fields, so the controller's order state must already be loaded before DoAutoWeighing is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Diagnostics;
using System.IO.Ports;
using System.Threading;
using System.Xml.Serialization;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.Settings;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    public partial class TerminalController
    {
        #region Terminal Actions


        #region Auto Actions

        /// <summary>
        /// Returns true only after TerminalProgramEnd has run. It returns false after recording a
        /// problem through OnRecordException, and it throws for a tare conflict, a missing ANPR
        /// order or a silo failure. Checks run in a fixed order and stop at the first failure, so
        /// the fields filled before that point stay on m_Order.
        /// </summary>
        private bool DoAutoWeighing()
        {
            // A Salt Works remote order that already has a saved order is not weighed again
            // automatically.
            if (m_RemoteOrder != null && m_RemoteOrder is RemoteOrderSaltWorks && !m_Order.IsNew)
                return false;

            #region Department
            // Department and vehicle are needed by every program, so they are filled from the card
            // without checking a program step. Client, project, supplier, supplier project and
            // product are filled only when their step is part of m_TerminalProgram.
            if (m_Order.Department.IsNew)
                if (m_Card.Department.IsNew)
                {
                    OnRecordException(new Exception("Department is missing on card " + m_Card.RefNo));
                    return false;
                }
                else
                    this.m_Order.Department = this.m_Card.Department;
            #endregion

            #region Vehicle
            if (m_Order.Vehicle.IsNew)
                if (m_Card.Vehicle.IsNew)
                {
                    OnRecordException(new Exception("Vehicle is missing on card " + m_Card.RefNo));
                    return false;
                }
                else
                    this.m_Order.Vehicle = this.m_Card.Vehicle;
            #endregion

            #region Tara Weight
            if (m_TerminalProgram.Contains(TerminalProgramSteps.Tara))
            {
                // A tare weight is taken from the order's vehicle only when it has exactly one. With
                // more than one, the result depends on the display area: an unset area stops the
                // program, a Focus order with a set area goes on without tare, and anything else
                // is recorded as a card problem.
                if (m_Order.Vehicle.VehicleWeights.Count == 1)
                {
                    // The single weight sets the first weighing to the tare and carries the
                    // vehicle's maximum weight onto the order line.
                    this.m_Order.VehicleWeight = m_Order.Vehicle.VehicleWeights[0] as VehicleWeight;
                    this.m_OrderLine.S1_Weight = this.m_Order.VehicleWeight.TaraWeight;
                    this.m_OrderLine.Order_MaxWeight = this.m_Order.VehicleWeight.MaxWeight;
                }
                else if (m_Order.Vehicle.VehicleWeights.Count > 1 && m_Terminal.DISPLAY_AREA_TO == new Point(0, 0))
                    throw new Exception("Cannot continue the terminal program - more than 1 tare weight!");
                else if (m_RemoteOrder != null && m_RemoteOrder is RemoteOrderFocus && m_Order.Vehicle.VehicleWeights.Count > 1 && m_Terminal.DISPLAY_AREA_TO != new Point(0, 0)) { /* Do Nothing */ }
                else
                {
                    // This branch is also reached when the vehicle has no tare weights at all,
                    // because every earlier branch needs one or more.
                    OnRecordException(new Exception("Tare weight issues on card " + this.m_Card.RefNo));
                    return false;
                }
            }
            #endregion

            #region Client
            if (m_Order.Client.IsNew && m_TerminalProgram.Contains(TerminalProgramSteps.Client))
            {
                if (m_Card.Client.IsNew)
                {
                    OnRecordException(new Exception("Client is missing on card " + m_Card.RefNo));
                    return false;
                }
                else
                    this.m_Order.Client = this.m_Card.Client;
            }
            #endregion

            #region Project
            if (m_Order.Project.IsNew && m_TerminalProgram.Contains(TerminalProgramSteps.Project))
            {
                if (m_Card.Project.IsNew)
                {
                    OnRecordException(new Exception("Project is missing on card " + m_Card.RefNo));
                    return false;
                }
                else
                    this.m_Order.Project = this.m_Card.Project;
            }
            #endregion

            #region Supplier
            if (m_Order.Supplier.IsNew && m_TerminalProgram.Contains(TerminalProgramSteps.Supplier))
            {
                if (m_Card.Supplier.IsNew)
                {
                    OnRecordException(new Exception("Supplier is missing on card " + m_Card.RefNo));
                    return false;
                }
                else
                    this.m_Order.Supplier = this.m_Card.Supplier;
            }
            #endregion

            #region Supplier Project
            if (m_Order.SupplierProject.IsNew && m_TerminalProgram.Contains(TerminalProgramSteps.SupplierProject))
            {
                if (m_Card.SupplierProject.IsNew)
                {
                    OnRecordException(new Exception("Supplier project is missing on card " + m_Card.RefNo));
                    return false;
                }
                else
                    this.m_Order.SupplierProject = this.m_Card.SupplierProject;
            }
            #endregion

            #region Product
            // Product is kept on the order line, not on the order, unlike the fields above.
            if (m_OrderLine.Product.IsNew && m_TerminalProgram.Contains(TerminalProgramSteps.Product))
            {
                if (m_Card.Product.IsNew)
                {
                    OnRecordException(new Exception("Product is missing on card " + m_Card.RefNo));
                    return false;
                }
                else
                    this.m_OrderLine.Product = this.m_Card.Product;
            }
            #endregion

            #region Order <ANPR only>
            // Runs only on terminals whose name contains "(ANPR)". A new order takes its external
            // order from the database, while an order that is already saved marks its linked
            // external order Done.
            if (m_TerminalProgram.Contains(TerminalProgramSteps.Order) && m_Terminal.Name.Contains("(ANPR)"))
            {
                if (m_Order.IsNew)
                {
                    GenericCollection col = new GenericCollection("ExternalOrders");
                    // Spaces and hyphens are removed from both sides before comparing, so "AB
                    // 12-345" on the vehicle matches "AB12345" in ExternalOrders. Single quotes
                    // are doubled because the value is placed inside a SQL string literal.
                    col.Criteria = "RecordDeleted = 0 AND Processed < 2 AND replace(replace(vehicleregno COLLATE DATABASE_DEFAULT, ' ', ''), '-', '') = '" + m_Order.Vehicle.RegNo.Replace(" ", "").Replace("-", "").Replace("'", "''") + "'";
                    col.ReadCollection();
                    if (col.Count == 0)
                        throw new Exception("No order for vehicle " + m_Order.Vehicle.RegNo);
                    // When several unprocessed orders match, the first row returned is used.
                    m_Order.ExternalOrder = col[0] as ExternalOrder;
                    m_Order.OrderedQuantity = m_Order.ExternalOrder.OrderedQuantity;
                }
                else
                    if(!m_Order.ExternalOrder.IsNew)
                        m_Order.ExternalOrder.Processed = ProcessStates.Done;
            }
            #endregion

            #region Scale Status
            // A disconnected communicator is checked before the scale status, so a disconnected
            // scale is never reported as empty.
            if (m_Terminal.Scale.HardwareCommunicator.Status == DeviceStatus.Disconnected)
            {
                OnRecordException(new Exception("Scale is disconnected!"));
                return false;
            }
            else if (m_Terminal.Scale.ScaleStatus == ScaleStatuses.Empty)
            {
                OnRecordException(new Exception("Scale is empty!"));
                return false;
            }
            #endregion

            // wait up to 10 sec to stabilise the scale
            DateTime start = DateTime.Now;
            bool wait = true;
            // Holds the last five weight readings, sampled every 200 ms, for the shake check
            // below.
            Queue fixedQue = new Queue(5);

            while (wait)
            {
                // The loop ends when the scale reports Stable or after 10 seconds. Neither case
                // raises an error, so an unsteady weight can still be used after the timeout.
                wait = (this.m_Terminal.Scale.ScaleStatus != ScaleStatuses.Stable);
                wait &= (DateTime.Now.Subtract(start).TotalSeconds < 10);
                fixedQue.Enqueue(this.m_Terminal.Scale.Weight);
                if (fixedQue.Count > 5)
                    fixedQue.Dequeue();
                
                // preventing shake
                if (fixedQue.Count == 5 && m_Terminal.Scale.Divisions > 0)
                {
                    // These are decimal.MaxValue and decimal.MinValue, so the first reading
                    // replaces both bounds.
                    decimal min = new decimal(-1, -1, -1, false, 0);
                    decimal max = new decimal(-1, -1, -1, true, 0);
                    foreach (object o in fixedQue)
                    {
                        if (Convert.ToDecimal(o) < min)
                            min = Convert.ToDecimal(o);
                        if (Convert.ToDecimal(o) > max)
                            max = Convert.ToDecimal(o);
                    }
                    // Waiting continues only while the five readings spread over more than three
                    // scale divisions. For example, with MaxLoad 60000 and 3000 divisions, one
                    // division is 20 and the limit is 60. Readings of 10000, 10020, 10040, 10010
                    // and 10030 spread 40, so the loop stops. The Divisions > 0 check keeps this
                    // from dividing by zero.
                    wait &= (max - min) > (new decimal(3) * (this.m_Terminal.Scale.MaxLoad / this.m_Terminal.Scale.Divisions));
                    Debug.WriteLine("Diff: " + (max - min).ToString());
                    Debug.WriteLine("3 div:" + (new decimal(3) * (this.m_Terminal.Scale.MaxLoad / this.m_Terminal.Scale.Divisions)).ToString());
                }
                // The loop body always runs at least once, so an auto weighing waits at least 200
                // ms here.
                Thread.Sleep(200);
            }

            // check if the operator has done extra actions - before
            DoWeighingAction(string.Empty);

            // do focus silo actions
            if (m_RemoteOrder != null && m_RemoteOrder is RemoteOrderFocus && !DoFocusSiloAction())
            {
                // Exceptions thrown inside DoFocusSiloAction are not caught here and pass to the
                // caller of DoAutoWeighing.
                OnRecordException(new Exception("Silo issues for card " + m_Card.RefNo));
                return false;
            }

            #region One Step Weighing
            if (m_TerminalProgram.Contains(TerminalProgramSteps.WeighingOneStep))
            {
                // One-step weighing closes the order here, before TerminalProgramEnd saves it.
                // That Closed status later chooses the PDF receipt and the email report setup.
                this.m_OrderLine.S2_Weight = 0;
                this.m_OrderLine.S2_Datetime = DateTime.Now;
                this.m_Order.Status = OrderStatuses.Closed;
            }
            #endregion

            // m_LasAutoWeighing is stamped only after the program end has finished.
            TerminalProgramEnd();
            m_LasAutoWeighing = DateTime.Now;
            return true;
        }

        /// <summary>
        /// Needs a tare weight and a terminal Description with at least three non-empty CRLF lines:
        /// server, silo and digital IO port. Either it throws or it returns true with the order
        /// left Inbound, its product taken from the silo and the silo stored in Custom1.
        /// </summary>
        private bool DoFocusSiloAction()
        {
            // validation
            if (m_Order.VehicleWeight.IsNew & m_Order.Vehicle.VehicleWeights.Count == 0)
                throw new Exception("Cannot continue without tare weight!\r\nCard: " + this.m_Card.RefNo);
            // GetUpperBound(0) below 2 means fewer than three non-empty lines.
            if (string.IsNullOrEmpty(m_Terminal.Description) || m_Terminal.Description.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).GetUpperBound(0) < 2)
                throw new Exception("No information about plant web address, silo and digital IO output!");

            string server = m_Terminal.Description.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0];
            string silo = m_Terminal.Description.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1];
            try
            {
                // A port line that cannot be converted is ignored, so m_DigitalIOPort keeps
                // whatever value it already had.
                m_DigitalIOPort = Convert.ToInt32(m_Terminal.Description.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[2]);
            }
            catch { }

            // get silo inforamtion
            string siloInfo = (m_RemoteOrder as RemoteOrderFocus).GetSiloInformation(server);
            // The listing may use CRLF or LF line ends, and blank lines are dropped.
            string[] lines = siloInfo.Contains("\r\n") ? siloInfo.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries) : siloInfo.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);

            // find product for silo
            this.m_OrderLine.Product = null;
            // The loop starts at index 1, so the first line of the listing is never matched.
            for (int i = 1; i <= lines.GetUpperBound(0); i++)
            {
                // Field 2 of each pipe-separated line holds the product text. Its last
                // space-separated word, cut to at most 8 characters, is the product code, so
                // "A1|x|Sand 40012345X" gives silo "A1" and code "40012345". A line with fewer
                // than three fields throws here.
                string[] productcode = lines[i].Split(new char[] { '|' })[2].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                string code = productcode[productcode.GetUpperBound(0)].Length >= 8 ? productcode[productcode.GetUpperBound(0)].Substring(0, 8) : productcode[productcode.GetUpperBound(0)];
                // The silo must match field 0 after trimming, and DoProductAction must accept the
                // code. The scan continues past silo lines whose code is rejected.
                if (lines[i].Split(new char[] { '|' })[0].Trim() == silo && this.DoProductAction(code))
                {
                    break;
                }
            }
            // TerminalProgramEnd reads Custom1 to pick the Bank1 drive-out text in credit card
            // mode.
            this.m_Order.Custom1 = silo;
            // When no match leaves a product on the line, the whole silo listing goes into the
            // error text.
            if (this.m_OrderLine.Product.IsNew)
                throw new Exception("No product found in silo " + silo + "!\r\n\r\n" + siloInfo);
            // digital IO (Siemens PLC)
            if (this.Terminal.Scale != null && this.Terminal.Scale.DigitalIO != null)
            {
                // Turns the configured output on and arms a 5-second timer whose Elapsed event
                // runs m_DigitalIOTimer_Elapsed.
                this.Terminal.Scale.DigitalIO.SetOutput(m_DigitalIOPort, true);
                m_DigitalIOTimer.Interval = 5000;
                m_DigitalIOTimer.Start();
                m_DigitalIOTimer.Elapsed += new System.Timers.ElapsedEventHandler(m_DigitalIOTimer_Elapsed);
            }

            // An order whose client RefNo equals the department's QuarryNo is refused, and the
            // error lists card, vehicle and product.
            if (m_Order.Client.RefNo == m_Order.Department.QuarryNo)
                throw new Exception("Cannot continue the terminal program for client " + m_Order.Client.ToString() +
                    "!\r\nCard:    " + this.m_Card.RefNo + "\r\nVehicle: " + this.m_Card.Vehicle.RegNo + "\r\nProduct: " + m_OrderLine.Product.ToString());
            // save weighing data
            this.m_Order.Status = OrderStatuses.Inbound;
            // The second weighing time and weight are set to the type minimums on both line and
            // order, leaving an Inbound order with no second weighing.
            this.m_OrderLine.S2_Weight = decimal.MinValue;
            this.m_OrderLine.S2_Datetime = this.m_Order.S2_Datetime = DateTime.MinValue;

            return true;
        }

        /// <summary>
        /// Finishes a weighing run and puts the terminal back to Ready. Only SqlException escapes
        /// the main block, and it skips everything after the try, including the reset to Ready. Any
        /// other error is shown for 5 seconds, and the notifications and reset still run.
        /// </summary>
        private void TerminalProgramEnd()
        {
            if (m_Terminal.Gardiane != null)
                OnShowMessageNoWait(Properties.Resources.WaitAMomentGardiane + "\r\n" + Properties.Resources.ComputerWorkingGardiane);
            else
                OnShowMessageNoWait(Properties.Resources.WaitAMoment + "\r\n" + Properties.Resources.ComputerWorking);

            // In start-button mode the keyboard is locked while the order is saved and printed.
            if (m_Terminal.CardReaderMode == CardReaderModes.UseStartButton)
                m_Terminal.LockKeyboard(true);
            try
            {
                // The order is saved before printing, labels, the TCP notice and receipts, which
                // all use the saved order.
                SaveOrder();
                Thread.Sleep(1000);
                // Batch weighing is started here only when the program has no BatchOrderControl
                // step.
                if (!m_TerminalProgram.Contains(TerminalProgramSteps.BatchOrderControl))
                    StartBatchWeighing();

                #region Printing if required
                try
                {
                    // Printing needs a scale with a non-empty Guid, a card asking for one or more
                    // tickets, and no SendReceiptSelector step.
                    if (m_Terminal.Scale.Guid != Guid.Empty && m_Card.NoOfTickets > 0 && !m_TerminalProgram.Contains(TerminalProgramSteps.SendReceiptSelector))
                        Print();
                }
                catch (System.Exception pe)
                {
                    // A print failure is shown and does not stop the rest of the program end.
                    OnShowMessage(pe.Message);
                    Thread.Sleep(3000);
                    OnShowError(pe, true);
                }
                #endregion

                #region Save PDF Receipt if required
                // A closed order gets a saved PDF receipt. An Inbound order, such as one left by
                // DoFocusSiloAction, gets labels printed from the terminal's template instead.
                if (this.m_Order.Status == OrderStatuses.Closed)
                    EDLibrary.SavePDFReceipt(m_Order);
                else if (this.m_Order.Status == OrderStatuses.Inbound)
                    EDLibrary.PrintLabel(this.m_Order, m_Terminal.LabelPrinter, DevicesLibrary.GetReciptsPath() + m_Terminal.LabelTemplate, m_Terminal.LabelCopies);
                #endregion

                if (!m_TerminalProgram.Contains(TerminalProgramSteps.WeighingOneStep))
                    OnShowLog();

                #region Drive Out Of Scale Messages
                if (m_Order.Status != OrderStatuses.Batching)
                {
                    if (m_Terminal.CardReaderMode == CardReaderModes.UseCreditCard)
                    {
                        // In credit card mode an unfinished order shows the product remarks, and
                        // Custom1 picks the drive-out text. Then the bank transaction is
                        // cancelled.
                        if (m_Order.Status != OrderStatuses.Closed)
                        {
                            if (!string.IsNullOrEmpty(m_OrderLine.Product.Remarks))
                                m_Terminal.DisplayHelpEx(m_OrderLine.Product.Remarks);
                            string message = string.IsNullOrEmpty(m_Order.Custom1) ?
                                EDLibrary.GetAlternateTextFromExternalResources("DriveOutOfScaleNoCard", Properties.Resources.DriveOutOfScaleNoCard) :
                                EDLibrary.GetAlternateTextFromExternalResources("DriveOutOfScaleBank1", Properties.Resources.DriveOutOfScaleBank1);
                            message += "\r\n" + EDLibrary.GetAlternateTextFromExternalResources("DriveOutOfScaleBank2", Properties.Resources.DriveOutOfScaleBank2);
                            OnShowMessage(message);
                            // The extra 3 seconds keep the product remarks on screen before the
                            // transaction is cancelled.
                            if (!string.IsNullOrEmpty(m_OrderLine.Product.Remarks))
                                Thread.Sleep(3000);
                            m_Terminal.BankTerminal.CancelTransaction();
                        }
                        else
                        {
                            string message = string.Empty;
                            // With a card payment step, a positive net total shows
                            // TransactionComplete. A zero or negative total shows the drive-out
                            // and weighing-complete texts.
                            if (m_TerminalProgram.Contains(TerminalProgramSteps.CardPayment))
                                message = (m_Order.Lines.TotalNetPrice() > 0m ?
                                    Properties.Resources.TransactionComplete :
                                    EDLibrary.GetAlternateTextFromExternalResources("DriveOutOfScaleNoCard", Properties.Resources.DriveOutOfScaleNoCard) + "\r\n" + EDLibrary.GetAlternateTextFromExternalResources("WeighingComplete", Properties.Resources.WeighingComplete));
                            else
                            {
                                message = EDLibrary.GetAlternateTextFromExternalResources("DriveOutOfScaleNoCard", Properties.Resources.DriveOutOfScaleNoCard);
                                message += "\r\n" + EDLibrary.GetAlternateTextFromExternalResources("WeighingComplete", Properties.Resources.WeighingComplete);
                            }
                            OnShowMessage(message);
                        }
                    }
                    else if (m_Terminal.CardReaderMode == CardReaderModes.DoNotUseCardReader | m_Terminal.CardReaderMode == CardReaderModes.UseStartButton)
                    {
                        string message = EDLibrary.GetAlternateTextFromExternalResources("DriveOutOfScaleNoCard", Properties.Resources.DriveOutOfScaleNoCard);
                        message += "\r\n" + EDLibrary.GetAlternateTextFromExternalResources("WeighingComplete", Properties.Resources.WeighingComplete);
                        OnShowMessage(message);
                    }
                    else
                    {
                        string message = string.Empty;
                        if (m_Terminal.Gardiane != null)
                        {
                            message = EDLibrary.GetAlternateTextFromExternalResources("DriveOutOfScale", Properties.Resources.DriveOutOfScaleGardiane);
                            message += "\r\n" + EDLibrary.GetAlternateTextFromExternalResources("WeighingComplete", Properties.Resources.WeighingCompleteGardiane);
                        }
                        else
                        {
                            // With split weighing, an active card and an Inbound order, the driver
                            // is sent to the next terminal instead of leaving.
                            if (m_Terminal.SplitWeighing && m_Card.Active && m_Order.Status == OrderStatuses.Inbound)
                                message = EDLibrary.GetAlternateTextFromExternalResources("DriveToNextTerminal", Properties.Resources.DriveToNextTerminal);
                            else
                            {
                                // Inbound orders show weight acquired and drive out, while other
                                // statuses show drive out and weighing complete.
                                message = (m_Order.Status == OrderStatuses.Inbound ?
                                    EDLibrary.GetAlternateTextFromExternalResources("TerminalMessage_WeightAquired", Properties.Resources.TerminalMessage_WeightAquired) :
                                    EDLibrary.GetAlternateTextFromExternalResources("DriveOutOfScale", Properties.Resources.DriveOutOfScale));
                                message += "\r\n" + (m_Order.Status == OrderStatuses.Inbound ?
                                    EDLibrary.GetAlternateTextFromExternalResources("DriveOutOfScaleNoCard", Properties.Resources.DriveOutOfScaleNoCard) :
                                    EDLibrary.GetAlternateTextFromExternalResources("WeighingComplete", Properties.Resources.WeighingComplete));
                            }
                        }
                        OnShowMessage(message);
                    }
                    // The scale is told the weighing is complete only for two-step programs, using
                    // the order ID and the terminal direction.
                    if (!m_TerminalProgram.Contains(TerminalProgramSteps.WeighingOneStep))
                        m_Terminal.Scale.WeighingComplete(m_Order.ID, m_Terminal.Direction);
                    Thread.Sleep(2000);
                }
                else
                {
                    OnShowMessage(Properties.Resources.PleaseWait + "\r\n" + Properties.Resources.BatchIsRunning);
                    Thread.Sleep(2000);
                }
                #endregion

                // Valvitec scales have their shown weight set to zero after each weighing.
                if (m_Terminal.Scale.DeviceClass.Name.ToLower() == "valvitec")
                   m_Terminal.Scale.Weight = 0;
            }
            catch (SqlException ex)
            {
                // Database errors are passed to the caller, so the reset at the end of this method
                // does not run.
                throw ex;
            }
            catch (System.Exception ex)
            {
                // The message stays visible for 5 seconds before the error is raised through
                // OnShowError.
                OnShowMessage(ex.Message);
                Thread.Sleep(5000);
                OnShowError(ex, true);
            }

            #region TCP
            // The socket notice is sent only for an order that was saved. Its format is
            // "WeighingComplete|<id>|NORECEIPT|" followed by ManagerLibrary.EOF.
            if (!m_Order.IsNew)
                ManagerLibrary.SocketServer.Send("WeighingComplete|" + m_Order.ID + "|NORECEIPT|" + ManagerLibrary.EOF);
            #endregion

            #region Send Receipt In a new Thread
            // Receipts and emails go out on a separate thread only when neither receipt step is in
            // the program. This keeps the terminal from waiting on them.
            if (!m_TerminalProgram.Contains(TerminalProgramSteps.SendReceipt) & !m_TerminalProgram.Contains(TerminalProgramSteps.SendReceiptSelector))
            {
                ThreadStart starter = new ThreadStart(this.PrintAndSendEmails);
                Thread thread = new Thread(starter);
                thread.Name = "Print / Emails Thread";
                thread.Start();
            }
            #endregion

            #region ManualIn
            // On OPC terminals, the number of undeleted Status 1 orders in the current department
            // is written to the PLC variable.
            if (this.m_Terminal.HardwareCommunicator is TerminalHardwareOPCCommunicator)
                (this.m_Terminal.HardwareCommunicator as TerminalHardwareOPCCommunicator).WriteVariable(@"S7 connection_1.db1.3586,di", DBAccess.GetCount("Orders", "Status = 1 AND RecordDeleted = 0 AND DepartmentID = " + BOLibrary.CurrentDepartment.ID));
            #endregion

            #region Silo Export
            // The export file setting is read for the order's department before each save, so each
            // department can use its own file.
            EDLibrary.SiloExportFile = DBAccess.GetAppSetting("SiloExportFile", string.Empty, null, m_Order.Department, null).Value;
            EDLibrary.SaveSiloTransaction(m_Order);
            #endregion

            #region Trigger to flag customers if credit limit is used
            EDLibrary.CheckCreditLimitTrigger(m_Order, true);
            #endregion

            #region Email Reports
            // Report emails are set up only for closed orders whose client has one or more
            // contacts.
            if (m_Order.Status == OrderStatuses.Closed && !m_Order.Client.IsNew && m_Order.Client.Contacts.Count > 0)
                EDLibrary.SetupAutoRunReport(m_Order.Client);
            #endregion

            // The controller is reset for the next vehicle: job restarted, acquired weight and
            // amount zeroed, and the vehicle weight cleared.
            PrepareDevice();
            m_TerminalProgram.StartJob();
            m_AcquiredWt = new Decimal();
            m_AvailableAmount = new decimal();
            m_Order.VehicleWeight = null;
            m_Terminal.TerminalStatus = TerminalStatuses.Ready;
            m_Terminal.ShowWeightOnTerminalDisplay = true;
            // m_ResetProgramAfter is set back to 180 and the print timer is enabled again.
            m_ResetProgramAfter = 180;
            this.tmr_Print.Enabled = true;
            // The weight-changed handler is called once directly with null sender and args, so the
            // display updates without waiting for a scale event.
            this.m_Scale_WeightChanged(null, null);
        }

        /// <summary>
        /// Returns true when there is no remote order or the remote check passes. Only an exception
        /// whose message is exactly "CustomerCredit" counts as a credit failure. That case
        /// optionally shows the credit message, resets the controller and returns false.
        /// </summary>
        internal bool CheckCreditLimit(bool displayMessage)
        {
            try
            {
                if (m_RemoteOrder == null)
                    return true;
                // ClientCreditOK signals failure by throwing, not by a return value.
                m_RemoteOrder.ClientCreditOK(m_Order);
            }
            catch (Exception ex)
            {
                if (ex.Message == "CustomerCredit")
                {
                    if (displayMessage)
                        OnShowError(new Exception(Properties.Resources.TerminalMessage_CustomerCredit1 + "\r\n" + Properties.Resources.TerminalMessage_CustomerCredit2), true);
                    Reset();
                    return false;
                }
            }
            // Exceptions with any other message are swallowed, and the credit check counts as
            // passed.
            return true;
        }

        #endregion

        #endregion
    }
}
