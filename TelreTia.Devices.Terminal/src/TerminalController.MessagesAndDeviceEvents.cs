/*
 * Drives a weighing terminal's display, logging and reactions to hardware events. Message and
 * error helpers put text on the terminal, raise the controller's own events and write entries to
 * the database event log, tagged with the current order when one exists. A main timer counts ticks
 * and moves the terminal program on, or resets it, once a step has waited long enough. Scale,
 * batcher, batch controller, digital I/O and bank terminal handlers update the shared order, order
 * line and message fields and advance the program's steps. Start must run before any of this: it
 * prepares the device, wires every handler, creates the program and starts its job.
 */
using System;
using System.Linq;
using System.Text;
using TelreTia.Devices.Common;
using System.Timers;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System.Globalization;
using System.Diagnostics;
using TelreTia.Common.Editors;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.Payments;
using TelreTia.Common.Localization;
using TelreTia.Devices.Properties;
using LPR;

namespace TelreTia.Devices
{
    public partial class TerminalController
    {
        #region Events
        /// <summary>
        /// Writes the message to the database log as a warning, with the extra info as details and
        /// the current order's department when an order exists, then displays it through the
        /// shorter overload.
        /// </summary>
        protected void OnShowMessage(string sMessage, bool recordToLog, string extraInfo)
        {
            ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Warning, m_Terminal.Name, sMessage, extraInfo, m_Order == null ? null : m_Order.Department, m_Order, string.Empty);
            OnShowMessage(sMessage);
        }
        protected void OnShowMessage(string sMessage)
        {
            // A null message falls back to the text of the program's current step, so callers can
            // simply redisplay the current step.
            m_Message = sMessage == null ? m_TerminalProgram.StepMessage() : sMessage;

            // Listeners get the message first; the terminal's own display is updated after them.
            if (ShowMessage != null)
                ShowMessage.Invoke(m_Terminal,
                  new TerminalEventArgs(TerminalControllerEvents.MessageShown, m_Message));

            m_Terminal.DisplayText(m_Message);
            if (m_Terminal.ActiveX == null)  // (to make sure everything runs fast enough when 'ActiveX' is used)
               System.Threading.Thread.Sleep(2000);
        }
        protected void OnShowMessageNoWait(string sMessage)
        {
            // Same as OnShowMessage but with no pause afterwards, so it can be called from
            // frequent hardware events such as weight changes without stalling them.
            m_Message = sMessage == null ? m_TerminalProgram.StepMessage() : sMessage;

            if (ShowMessage != null)
                ShowMessage.Invoke(m_Terminal,
                  new TerminalEventArgs(TerminalControllerEvents.MessageShown, m_Message));

            m_Terminal.DisplayText(m_Message);
        }
        protected void OnShowLog()
        {
            // Builds a multi-line summary of the current order, card, vehicle, client, project and
            // weights, with every label padded to 20 characters so that the values line up in one
            // column.
            StringBuilder sb = new StringBuilder();
            sb.Append(Resources.Ticket_WeighingNo.PadRight(20) + m_Order.ID + " / " + m_Order.DepRunningNo);
            sb.Append("\r\n");
            // Uses the second weighing time once it is set and falls back to the first weighing
            // time while the second is still DateTime.MinValue.
            sb.Append(Resources.Ticket_Date.PadRight(20) + (m_Order.S2_Datetime == DateTime.MinValue ? m_Order.S1_Datetime : m_Order.S2_Datetime));
            sb.Append("\r\n");
            if (!m_Card.IsNew) { sb.Append(Resources.Ticket_IDCard.PadRight(20) + m_Card.RefNo); sb.Append("\r\n"); }
            sb.Append(Resources.Ticket_Vehicle.PadRight(20) + m_Order.Vehicle.RefNo + " - " + m_Order.Vehicle.RegNo);
            sb.Append("\r\n");
            sb.Append(Resources.Ticket_Client.PadRight(20) + m_Order.Client.RefNo + " - " + m_Order.Client.Name);
            sb.Append("\r\n");
            // Without a project, the client's first address line is shown in its place, with a
            // blank label, and only if the address line is not empty.
            if (m_Order.Project.IsNew)
            {
                if (m_Order.Client.Address1.Length > 0)
                { sb.Append("".PadRight(20) + m_Order.Client.Address1); sb.Append("\r\n"); }
            }
            else { sb.Append(Resources.Ticket_Project.PadRight(20) + m_Order.Project.RefNo + " - " + m_Order.Project.Name); sb.Append("\r\n"); }
            // Only waste departments get a zone line; an empty zone is printed as the local text.
            if (m_Order.Department.BusinessType == BusinessTypes.Waste) 
            {
                if (m_Order.ZoneKm != string.Empty)
                    sb.Append(Resources.Ticket_ZoneKM.PadRight(20) + m_Order.ZoneKm);
                else
                    sb.Append(Resources.Ticket_ZoneKM.PadRight(20) + Resources.Ticket_Locally);
                sb.Append("\r\n"); 
            }
            if (!m_OrderLine.Product.IsNew) { sb.Append(Resources.Ticket_Product.PadRight(20) + m_OrderLine.Product.RefNo + " - " + m_OrderLine.Product.Name); sb.Append("\r\n"); }
            if (m_Order.Notes.Length > 0) { sb.Append(Resources.Ticket_Notes.PadRight(20) + m_Order.Notes); sb.Append("\r\n"); }
            if (m_Order.Notes2.Length > 0) { sb.Append(Resources.Ticket_Notes2.PadRight(20) + m_Order.Notes2); sb.Append("\r\n"); }

            // The gross, tare and net block appears only for a completed order with a non-zero
            // second weight; otherwise a single first-weighing line is written.
            if (m_Order.Status == OrderStatuses.Completed & m_OrderLine.S2_Weight != 0)
            {
                decimal mWeight, tWeight;
                // Gross is the heavier first weight unless the vehicle uses fast tare on this
                // department, in which case the second weight is always taken as gross. Example:
                // S1 = 30000, S2 = 12000, no fast tare gives gross 30000 and tare 12000.
                if (m_OrderLine.S1_Weight > m_OrderLine.S2_Weight & !m_Order.Vehicle.UseFastTaraOnDepartment(m_Order.Department.ID))
                {
                    mWeight = m_OrderLine.S1_Weight;
                    tWeight = m_OrderLine.S2_Weight;
                }
                else
                {
                    mWeight = m_OrderLine.S2_Weight;
                    tWeight = m_OrderLine.S1_Weight;
                }
                // Stored weights go into display units by dividing by
                // m_DisplayUnitConversionFactor and multiplying by the default unit's BaseFactor;
                // e.g. 30000 / 1000 * 1 = 30. The unit shown is the batcher scale's when a batcher
                // is configured (non-empty Guid), otherwise the terminal scale's.
                sb.Append(Resources.Ticket_WeightBrut.PadRight(20) + (mWeight / m_DisplayUnitConversionFactor * m_DefaultUnit.BaseFactor).ToString(m_DisplayScaleFormat) +
                    " " + (m_Terminal.Batcher.Guid != Guid.Empty ? m_Terminal.Batcher.Scale.MeasurementUnit.ToString() : m_Terminal.Scale.MeasurementUnit.ToString())); sb.Append("\r\n");
                sb.Append(Resources.Ticket_WeightTara.PadRight(20) + (tWeight / m_DisplayUnitConversionFactor * m_DefaultUnit.BaseFactor).ToString(m_DisplayScaleFormat) +
                    " " + (m_Terminal.Batcher.Guid != Guid.Empty ? m_Terminal.Batcher.Scale.MeasurementUnit.ToString() : m_Terminal.Scale.MeasurementUnit.ToString())); sb.Append("\r\n");
                // Math.Abs keeps the net positive even when fast tare makes the chosen gross the
                // smaller weight; with the numbers above, net = 18000 before conversion.
                sb.Append(Resources.Ticket_WeightNett.PadRight(20) + (Math.Abs(mWeight - tWeight) / m_DisplayUnitConversionFactor * m_DefaultUnit.BaseFactor).ToString(m_DisplayScaleFormat) +
                    " " + (m_Terminal.Batcher.Guid != Guid.Empty ? m_Terminal.Batcher.Scale.MeasurementUnit.ToString() : m_Terminal.Scale.MeasurementUnit.ToString()));
                // The order total in the default currency is added only when the terminal program
                // includes a card payment step.
                if (m_TerminalProgram.Contains(TerminalProgramSteps.CardPayment))
                {
                    sb.Append("\r\n");
                    sb.Append(Resources.Total.PadRight(20) + m_Order.Lines.TotalOrder().ToString("###,##0.00") + " " + EDLibrary.DefaultCurrencySymbol); 
                }
            }
            else
                sb.Append((m_TerminalProgram.PublicWeighing ? Resources.Ticket_WeightBrut.PadRight(20) : Resources.Ticket_1stWeighing.PadRight(20)) +
                    (m_OrderLine.Product.Unit.Category == 1 ? ((m_OrderLine.S1_Weight / m_DisplayUnitConversionFactor * m_DefaultUnit.BaseFactor).ToString(m_DisplayScaleFormat) +
                      " " + m_Terminal.Scale.MeasurementUnit.ToString()) : ((m_OrderLine.M3stk).ToString("##0.00") + " " + m_OrderLine.Product.Unit.Symbol)));


            // The summary goes only to ShowLog listeners; it is not put on the terminal display.
            if (ShowLog != null)
                ShowLog.Invoke(m_Terminal,
                  new TerminalEventArgs(TerminalControllerEvents.InfoLogEntryGenerated, sb.ToString()));
        }
        protected void OnRecordInfo(string info)
        {
            ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Information, m_Terminal.Name, info, string.Empty, m_Order == null ? null : m_Order.Department, m_Order, string.Empty);
        }
        protected void OnRecordInfo(string info, string details)
        {
            ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Information, m_Terminal.Name, info, details, m_Order == null ? null : m_Order.Department, m_Order, string.Empty);
        }
        protected void OnRecordException(Exception ex)
        {
            // Logs the full exception text, stack included, as the message, leaving the details
            // empty.
            ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, m_Terminal.Name, ex.ToString(), string.Empty, m_Order == null ? null : m_Order.Department, m_Order, string.Empty);
        }
        protected void OnShowError(Exception exception, bool recordToLog)
        {
            // When logged, the message and the stack trace go into separate log fields; listeners
            // and the display then get the error either way.
            if (recordToLog) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, m_Terminal.Name, exception.Message, exception.StackTrace, m_Order == null ? null : m_Order.Department, m_Order, string.Empty);
            OnShowError(exception);
        }
        protected void OnShowError(Exception exception)
        {
            if (ShowError != null)
                ShowError.Invoke(m_Terminal,
                  new TerminalEventArgs(TerminalControllerEvents.ErrorLogEntryGenerated, exception.ToString()));
            
            // Only the exception message is shown on the terminal, while listeners get the full
            // text. The five-second pause keeps the error readable and blocks the calling thread
            // for that long.
            m_Terminal.DisplayText(exception.Message);
            System.Threading.Thread.Sleep(5000);
        }
        protected void OnStatusChanged()
        {
            if (StatusChanged != null)
                StatusChanged.Invoke(m_Terminal,
                  new TerminalEventArgs(TerminalControllerEvents.StatusChanged));
        }
        #endregion

        #region Events
        /// <summary>
        /// Runs on each tick of the main timer. elapsed counts ticks since it was last cleared
        /// elsewhere, and each step compares it with its own limit.
        /// </summary>
        private void tmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // The tick is counted before the null check, so the counter also advances while no
                // program exists.
                elapsed++;
                if (m_TerminalProgram == null)
                    return;

                // During the weighing steps, after more than 30 ticks the weighing is finished and
                // the program moves on, except on terminals whose name contains "(M)"; those wait
                // for the operator.
                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.Weighing |
                    m_TerminalProgram.CurrentStep == TerminalProgramSteps.WeighingTrailer)
                {
                    if (elapsed > 30 && !m_Terminal.Name.Contains("(M)"))
                    {
                        // Timer events can run on a thread-pool thread, so the UI culture is set
                        // here to get resource strings in the configured language.
                        System.Threading.Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo;
                        DoWeighingAction(string.Empty);
                        m_TerminalProgram.NextStep();
                    }
                }
                else if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.SendReceiptSelector)
                {
                    // The receipt selector resets the terminal after more than 20 ticks, but never
                    // while a print is running.
                    if (elapsed > 20 & !m_PrintInProgress)
                    {
                        Reset();
                    }
                }
                else if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.SendReceipt)
                {
                    // The send-receipt step stops the timer before advancing, so the step change
                    // is not triggered again by the following ticks.
                    if (elapsed > 30)
                    {
                        tmr.Enabled = false;
                        m_TerminalProgram.NextStep();
                    }
                }
                else
                {
                    // Every other step falls back to a full reset once m_ResetProgramAfter ticks
                    // have passed.
                    if (elapsed > m_ResetProgramAfter)
                        Reset();
                }
            }
            catch (System.Data.SqlClient.SqlException exc)
            {
                // These SQL error numbers are handled as a lost database connection. They are
                // logged only locally and the terminal shows a disconnected notice for five
                // seconds; any other SQL error goes through the normal error path and is logged to
                // the database.
                if (exc.Number == 11 | exc.Number == 17142 | exc.Number == 17 | exc.Number == 2 | exc.Number == 4 | exc.Number == 10054 | exc.Number == 64 | exc.Number == 53)
                {
                    ManagerLibrary.LogEventLocally(EventLogEntryType.Error, m_Terminal.Name, exc.Message, string.Empty, null, null, string.Empty);
                    OnShowMessage(Resources.TerminalMessage_DatabaseDisconnected1 + "\r\n" + Resources.TerminalMessage_DatabaseDisconnected2);
                    System.Threading.Thread.Sleep(5000);
                }
                else
                    OnShowError(exc, true);
                // Recovery then restarts the current step, ignoring any failure while doing so.
                // The finally block refreshes the display even if the restart throws.
                try
                {
                    try
                    {
                        m_TerminalProgram.RestartStep();
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    OnShowMessage();
                }
            }
        }

        private void tmr_Print_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Disables itself on its first tick, so tmr_Print acts as a one-shot delay.
            tmr_Print.Enabled = false;
        }
	
        private void tmr_Bank_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Bank transactions are sent only while the terminal is idle and the main timer is
            // off, so the upload never interrupts a weighing in progress.
            if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.Idle & !tmr.Enabled)
            {
                if (DateTime.Now > m_ToSendBankTransactionsTime)
                {
                    // The next send time is worked out before sending, so a slow or failing send
                    // does not make the next tick send again.
                    m_ToSendBankTransactionsTime = GetNextToSendBankTransactionsTime();
                    SendBankTransactions();
                }
            }
        }
	

        private void m_Scale_WeightChanged(object sender, ScaleEventArgs e)
        {
            // In one-step weighing the live weight is priced and shown at most once every two
            // seconds, throttled by m_LastRefresh.
            if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.WeighingOneStep)
            {
                if (DateTime.Now.Subtract(m_LastRefresh) > new TimeSpan(0, 0, 2))
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo;
                    // This is the inverse of the display conversion, so S2 is stored in the same
                    // units as S1.
                    m_OrderLine.S2_Weight = m_Terminal.Scale.Weight * m_DisplayUnitConversionFactor / m_DefaultUnit.BaseFactor;
                    // The line shows the current step text, then the difference between the
                    // converted S1 and the live weight, then the line's price, with a
                    // minimum-price marker when the product's minimum price is what applies.
                    m_Message = m_TerminalProgram.StepMessage() + "\r\n" + (Math.Abs(m_OrderLine.S1_Weight / m_DisplayUnitConversionFactor * m_DefaultUnit.BaseFactor - m_Terminal.Scale.Weight)).ToString(m_DisplayScaleFormat) +
                        " " + m_Terminal.Scale.MeasurementUnit.ToString() + "   (" + m_OrderLine.TotalPrice().ToString(m_PricesFormat) + " " + EDLibrary.DefaultCurrencySymbol +
                            (m_OrderLine.Product.MinTotalPrice > 0 & m_OrderLine.TotalPrice() == m_OrderLine.Product.MinTotalPrice ? " - " + Resources.MinPrice : string.Empty) + ")";
                    // Once the single-step weight has been acquired, the price is still updated
                    // but the display no longer changes.
                    if (!m_SingleStepWeightAcquired)
                        OnShowMessageNoWait(m_Message);
                    
                    m_LastRefresh = DateTime.Now;

                    // With card authorization, reaching the authorized amount ends the weighing.
                    // Depending on the terminal setting this raises the scale alarm or moves
                    // straight to the next step; the check requires an available amount above
                    // zero.
                    if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.WeighingOneStep && m_TerminalProgram.Contains(TerminalProgramSteps.CardAuthorization) && m_AvailableAmount > 0 && m_AvailableAmount <= m_OrderLine.TotalPrice())
                    {
                        if (m_Terminal.EndWeighingWhenNoAmount)
                            m_Terminal.Scale.SetAlarm(true);
                        else
                            m_TerminalProgram.NextStep();
                    }
                }
            }
            // While loading a shipment with no second weight yet, the display shows the transport
            // company, the driver and the ordered quantity from the remote load record, next to
            // the delivered amount (live weight minus converted S1), every two seconds.
            if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.ShipmentLoad && m_OrderLine.S2_Weight == 0)
            {
                if (DateTime.Now.Subtract(m_LastRefresh) > new TimeSpan(0, 0, 2))
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo;
                    OnShowMessageNoWait(Resources.Loading + " " + (m_RemoteOrder as RemoteOrderInforM3).LoadRecord[M3Fields.TransportCompanyName].Value.Trim() + " - " + (m_RemoteOrder as RemoteOrderInforM3).LoadRecord[M3Fields.DriverName].Value.Trim() + "   " + Resources.PressEnterWhenDone +
                       "\r\n" + Resources.Ordered + ": " + (m_RemoteOrder as RemoteOrderInforM3).LoadRecord[M3Fields.DeliveredQuantity].Value.Trim() + "   " + Resources.Delivered + ": " + (m_Terminal.Scale.Weight - m_OrderLine.S1_Weight / m_DisplayUnitConversionFactor * m_DefaultUnit.BaseFactor).ToString("###,##0.00"));
                    m_LastRefresh = DateTime.Now;
                }
            }
            // Everything below only drives the weight readout on the terminal display, which is
            // skipped while a print is running.
            if (m_PrintInProgress | m_TerminalProgram == null | m_Terminal == null)
                return;
            if (m_Terminal.ShowWeightOnTerminalDisplay & m_Terminal.HasDisplay)
            {
                // The readout is sent only over serial communication.
                if (m_Terminal.HardwareCommunicator.CommunicationType == CommunicationType.Serial)
                    m_Terminal.WeightDisplay(m_Terminal.Scale.Weight.ToString(m_DisplayScaleFormat) + " " + m_Terminal.Scale.MeasurementUnit.ToString());
            }
        }
        /// <summary>
        /// Runs when the batcher's status changes. All exceptions are swallowed, so a failure here
        /// never reaches the batcher.
        /// </summary>
        private void Batcher_StatusChanged(Batcher sender, BatcherEventArgs e)
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo;
                Batcher b = sender;

                // Error and Idle both end a running batch.
                if (b.BatcherStatus == BatcherStatuses.Error | b.BatcherStatus == BatcherStatuses.Idle)
                {
                    if (m_BatchStarted)
                    {
                        // The order is taken from the batcher, so the print and the summary use
                        // its data.
                        m_Order = b.Order; 
                        try
                        {
                            // The flag is cleared before printing, so a repeated Error or Idle
                            // event cannot print the ticket a second time.
                            m_BatchStarted = false;
                            Print();
                            OnShowLog();
                        }
                        catch (Exception ex) { OnShowMessage(ex.Message); }
                        // The closing text can be replaced through external resources and falls
                        // back to the built-in resource. After a two-second pause the terminal
                        // resets for the next vehicle.
                        OnShowMessage(EDLibrary.GetAlternateTextFromExternalResources("DriveOutOfScaleNoCard", Resources.DriveOutOfScaleNoCard) + "\r\n" + Resources.WeighingComplete);
                        System.Threading.Thread.Sleep(2000);
                        Reset();
                    }
                }
                else
                {
                    // Progress is shown only in the batch-order control step, throttled to once
                    // every two seconds, and also forwarded through SendBatcherProgress.
                    if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.BatchOrderControl && b.BatcherStatus != BatcherStatuses.Idle)
                    {
                        if (DateTime.Now.Subtract(m_LastRefresh) > new TimeSpan(0, 0, 2))
                        {
                            // A separate waiting message is shown until the PLC reports that it
                            // has started.
                            m_Message = m_Terminal.Batcher.PLCStarted ? m_TerminalProgram.StepMessage() : Resources.StepMessage_BatchOrder3;
                            m_Message += "\r\n" + Resources.Ticket_WeighingNo + " " + m_Order.DepRunningNo + "   " + m_Terminal.Batcher.Delivered + " / " + m_Terminal.Batcher.Ordered.ToString("###,##0.00") + " (" + m_Terminal.Batcher.Scale.MeasurementUnit + ")";
                            OnShowMessageNoWait(m_Message);
                            SendBatcherProgress();
                            m_LastRefresh = DateTime.Now;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Same lifecycle as Batcher_StatusChanged for a batch controller, except that the order is
        /// not replaced from the device and there is no closing message or pause before the reset.
        /// </summary>
        private void BatchController_StatusChanged(BatchController sender, BatchControllerEventArgs e)
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo;
                BatchController b = sender;
                if (b.BatchControllerStatus == BatchControllerStatuses.Error | b.BatchControllerStatus == BatchControllerStatuses.Idle)
                {
                    if (m_BatchStarted)
                    {
                        try
                        {
                            m_BatchStarted = false;
                            Print();
                            OnShowLog();
                        }
                        catch (Exception ex) { OnShowMessage(ex.Message); }
                        Reset();
                    }
                }
                else
                {
                    // Progress is shown only while a batch is running in the control step and the
                    // controller is not in Error, Idle or PreWeigh.
                    if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.BatchOrderControl & 
                        b.BatchInProgress &
                        b.BatchControllerStatus != BatchControllerStatuses.Error &
                        b.BatchControllerStatus != BatchControllerStatuses.Idle &
                        b.BatchControllerStatus != BatchControllerStatuses.PreWeigh)
                    {
                        // The faster 500 ms throttle applies here. While a wait-a-moment message
                        // is on screen (case-insensitive match), it is not overwritten, but
                        // m_LastRefresh still advances.
                        if (DateTime.Now.Subtract(m_LastRefresh) > new TimeSpan(0,0,0,0,500))
                        {
                            if (!m_Message.ToLower().Contains(Resources.WaitAMoment.ToLower()))
                            {
                                m_Message = Resources.StepMessage_BatchOrder3;
                                m_Message += "\r\n" + Resources.Ticket_WeighingNo + " " + m_Order.DepRunningNo + "   " +
                                    m_Terminal.BatchController.Total.ToString("###,##0.00") + " / " + m_Terminal.BatchController.Ordered.ToString("###,##0.00") + " (" + m_Terminal.BatchController.MeasurementUnit + ")";
                                OnShowMessageNoWait(m_Message);
                                SendBatcherProgress();
                            }
                            m_LastRefresh = DateTime.Now;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void m_DigitalIOTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Ends an output pulse: the port goes low, and the handler detaches itself and stops
            // the timer, so every pulse needs the handler attached again.
            this.Terminal.Scale.DigitalIO.SetOutput(m_DigitalIOPort, false);
            this.m_DigitalIOTimer.Elapsed -= new ElapsedEventHandler(m_DigitalIOTimer_Elapsed);
            this.m_DigitalIOTimer.Stop();
        }

        private void DigitalIO_PortsChanged(object sender, EventArgs e)
        {
            // Only in credit-card mode, outside Idle, with a configured alarm input (index 0 or
            // above) that is currently active, does this count as an operator cancel.
            if (m_Terminal.CardReaderMode==CardReaderModes.UseCreditCard &&
                m_TerminalProgram.CurrentStep != TerminalProgramSteps.Idle &&
                m_Terminal.Scale.Alarm >= 0 &&
                m_Terminal.Scale.DigitalIO.GetInput(m_Terminal.Scale.Alarm))
            {
                // The socket server is told that the weighing completed without a receipt before
                // the terminal resets. After the cancel notice and the scale's completion call,
                // the terminal waits five seconds and resets again, so the notice stays visible
                // before the terminal is cleared.
                ManagerLibrary.SocketServer.Send("WeighingComplete|" + m_Order.ID + "|NORECEIPT|" + ManagerLibrary.EOF);
                Reset();
                OnShowMessage(Resources.TransactionCanceledByOperator + "\r\n" + Resources.PleaseCheckCardRemoved);
                m_Terminal.Scale.WeighingComplete(m_Order.ID, m_Terminal.Direction);

                System.Threading.Thread.Sleep(5000);
                Reset();
            }
        }

        private void CardPaymentDevice_TransactionFailed(object sender, EventArgs e)
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo;
                // The terminal is notified of a status change before the failure is processed.
                m_Terminal.OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.StatusChanged));

                // All three bank terminal handlers are detached so that later events from this
                // transaction no longer reach the controller.
                if (m_Terminal.BankTerminal != null)
                {
                    m_Terminal.BankTerminal.TransactionDone -= new EventHandler(CardPaymentDevice_TransactionDone);
                    m_Terminal.BankTerminal.TransactionFailed -= new EventHandler(CardPaymentDevice_TransactionFailed);
                    m_Terminal.BankTerminal.DisplayChanged -= new EventHandler(CardPaymentDevice_DisplayChanged);
                }
                
                // In credit-card mode the main timer stays off after a failed transaction.
                if (m_Terminal.CardReaderMode != CardReaderModes.UseCreditCard)
                    tmr.Enabled = true;

                // The failure text includes the sender's text, or nothing when the sender is null.
                DoCardPaymentAction(Resources.TransactionFailed + " (ERROR: " + (sender == null ? string.Empty : sender.ToString()) + ")");
            }
            catch (Exception) { }
        }

        private void CardPaymentDevice_TransactionDone(object sender, EventArgs e)
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo;
                m_Terminal.OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.StatusChanged));
                // The handling depends on the step: card authorization checks the available
                // credit, card payment records the payment, and the card step only logs a
                // reconciliation.
                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.CardAuthorization)
                {
                    m_Terminal.LockKeyboard(false);
                    m_Terminal.BankTerminal.TransactionDone -= new EventHandler(CardPaymentDevice_TransactionDone);
                    m_Terminal.BankTerminal.TransactionFailed -= new EventHandler(CardPaymentDevice_TransactionFailed);
                    m_Terminal.BankTerminal.DisplayChanged -= new EventHandler(CardPaymentDevice_DisplayChanged);
                    m_Order.CardTransactionDetails = m_Terminal.BankTerminal.TransactionDetails;
                    // The transaction details are split on ';' and the seventh field is divided by
                    // 100 to give the available amount; e.g. 12500 becomes 125.
                    string[] transactionDetails = m_Order.CardTransactionDetails.Split(';');
                    m_AvailableAmount = Convert.ToDecimal(transactionDetails[6]) / 100;
                    // The minimum credit applies only when it is above zero. Too little credit
                    // shows a notice for five seconds and resets the terminal.
                    if (m_AvailableAmount < m_Terminal.MinimumCredit & m_Terminal.MinimumCredit > 0)
                    {
                        OnShowMessage(Resources.TerminalMessage_InsufficientFunds);
                        System.Threading.Thread.Sleep(5000);
                        Reset();
                        return;
                    }
                    m_TerminalProgram.NextStep();
                }
                else
                    if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.CardPayment)
                    {
                        // In card payment, the sender carries the transaction log text. A null or
                        // empty sender is ignored before the handlers are detached, so they stay
                        // attached for a later event.
                        if (sender == null || string.IsNullOrEmpty((string)sender))
                            return;

                        try
                        {
                            m_Terminal.BankTerminal.TransactionDone -= new EventHandler(CardPaymentDevice_TransactionDone);
                            m_Terminal.BankTerminal.TransactionFailed -= new EventHandler(CardPaymentDevice_TransactionFailed);
                            m_Terminal.BankTerminal.DisplayChanged -= new EventHandler(CardPaymentDevice_DisplayChanged);

                            string tLog = (string)sender;
                            // The payment is written only while the payments already stored for
                            // the order add up to less than its total, so a repeated completion
                            // event does not record a second payment.
                            decimal sum = DBAccess.GetSum("Payments", "Value", "OrderID = " + m_Order.ID);
                            if (sum < m_Order.Lines.TotalOrder())
                            {
                                Payment payment = new Payment();
                                payment.Order = m_Order;
                                payment.Client = m_Order.Client;
                                payment.PaymentDateTime = DateTime.Now;
                                // The payment records the whole order total, with the transaction
                                // log as its info.
                                payment.Value = m_Order.Lines.TotalOrder();
                                payment.Info = tLog;
                                payment.Write();
                                tmr.Enabled = true;
                                DoCardPaymentAction(tLog);
                            }
                        }
                        catch (Exception ex)
                        {
                            // On failure the main timer is turned back on and the error is logged
                            // only locally, with the sender text as details.
                            tmr.Enabled = true;
                            ManagerLibrary.LogEventLocally(EventLogEntryType.Error, m_Terminal.Name, ex.Message, (string)sender, null, null, string.Empty);
                        }
                    }
                    else if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.Card)
                    {
                        ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Information, m_Terminal.Name, "Reconciliation done", sender.ToString(), null, null, string.Empty);
                    }
            }
            catch (Exception) { }
        }
        private void CardPaymentDevice_DisplayChanged(object sender, EventArgs e)
        {
            // Only VeriFone terminals mirror their display text on the weighing terminal. When the
            // text mentions a PIN, the payment details are shown as help.
            if (m_Terminal.BankTerminalType == CardPaymentDevices.VeriFone)
            {
                OnShowMessageNoWait(sender.ToString());
                if (sender.ToString().ToUpper().Contains("PIN"))
                    m_Terminal.DisplayHelp(GetPaymentDetails());
            }
        }
        private void CardPaymentDevice_CardInserted(object sender, EventArgs e)
        {
            // A card inserted outside Idle is ignored, so an ongoing transaction is not restarted.
            if (m_TerminalProgram.CurrentStep != TerminalProgramSteps.Idle)
                return;
            
            DoCardAction(sender.ToString());   
        }
        private void CardPaymentDevice_CardRemoved(object sender, EventArgs e)
        {
            try
            {
                // Removing the card resets the terminal only while the order is still new; any
                // exception here is swallowed.
                if (m_Order.IsNew)
                    Reset();
            }
            catch { }
        }
        #endregion

        #region Methods
        public void Start()
        {
            // The device is prepared first, so the handlers below attach to a ready terminal.
            PrepareDevice();

            m_Terminal.TerminalResetRequested += new TerminalEventHandler(m_Terminal_TerminalResetRequested);
            m_Terminal.KeyAquired += new TerminalEventHandler(Terminal_KeyAquired);
            m_Terminal.BarCodeAquired += new TerminalEventHandler(Terminal_BarCodeAquired);
            m_Terminal.TextAquired += new TerminalEventHandler(Terminal_TextAquired);
            m_Terminal.StatusChanged += new TerminalEventHandler(m_Terminal_StatusChanged);
            m_Terminal.PrinterError += new TerminalEventHandler(m_Terminal_PrinterError);
            m_Terminal.F1Aquired += new TerminalEventHandler(m_Terminal_F1Aquired);
            m_Terminal.F2Aquired += new TerminalEventHandler(m_Terminal_F2Aquired);
            m_Terminal.PrintRequested += new TerminalEventHandler(m_Terminal_PrintRequested);

            m_Terminal.ShowWeightOnTerminalDisplay = true;
            tmr.Elapsed += new ElapsedEventHandler(tmr_Elapsed);
            tmr_Print.Elapsed += new ElapsedEventHandler(tmr_Print_Elapsed);
            tmr_Bank.Elapsed += new ElapsedEventHandler(tmr_Bank_Elapsed);
            // The program is created and its start, end and step events are wired before StartJob,
            // so the first step event is already handled.
            m_TerminalProgram = new TerminalProgram(m_Terminal);
            m_TerminalProgram.ProgramStart += new ProgramEventHandler(m_TerminalProgram_Event);
            m_TerminalProgram.ProgramEnd += new ProgramEventHandler(m_TerminalProgram_Event);
            m_TerminalProgram.StepStart += new ProgramEventHandler(m_TerminalProgram_Event);
            m_TerminalProgram.StartJob();
            // Scale weight events are attached only after the job has started, since the weight
            // handler reads the program's current step.
            m_Terminal.Scale.WeightChanged += new ScaleEventHandler(m_Scale_WeightChanged);
            // A batcher or batch controller counts as configured when its Guid is not empty.
            if (m_Terminal.Batcher.Guid != Guid.Empty)
                m_Terminal.Batcher.StatusChanged += new BatcherEventHandler(Batcher_StatusChanged);
            if (m_Terminal.BatchController.Guid != Guid.Empty)
                m_Terminal.BatchController.StatusChanged += new BatchControllerEventHandler(BatchController_StatusChanged);

            // The bank upload timer runs only when a send time is configured, that is, not
            // DateTime.MinValue; the first due time is computed right away.
            if (m_Terminal.SendBankTransactionsTime != DateTime.MinValue)
            {
                tmr_Bank.Enabled = true;
                m_ToSendBankTransactionsTime = GetNextToSendBankTransactionsTime();
            }
            // An ANPR controller is created and started when the terminal name contains "(ANPR)",
            // ignoring case.
            if (m_Terminal.Name.ToUpper().Contains("(ANPR)"))
            {
                m_ANPRController = new ANPRController(m_Terminal);
                m_ANPRController.Start();
                m_ANPRController.NumberPlateAquired += new EventHandler(m_ANPRController_NumberPlateAquired);
            }
            if (m_Terminal.Gardiane != null)
            {
                m_Terminal.Gardiane.BadgeAquired += new EventHandler(m_Gardiane_BadgeAquired);
            }
            if (m_Terminal.BankTerminalType == CardPaymentDevices.VeriFone)
            {
                // Each handler is removed before it is added, so calling Start again does not
                // attach a second copy.
                m_Terminal.BankTerminal.CardInserted -= new EventHandler(CardPaymentDevice_CardInserted);
                m_Terminal.BankTerminal.CardInserted += new EventHandler(CardPaymentDevice_CardInserted);
                m_Terminal.BankTerminal.CardRemoved -= new EventHandler(CardPaymentDevice_CardRemoved);
                m_Terminal.BankTerminal.CardRemoved += new EventHandler(CardPaymentDevice_CardRemoved);
                if (m_Terminal.Scale.DigitalIO != null)
                {
                    m_Terminal.Scale.DigitalIO.PortsChanged -= new EventHandler(DigitalIO_PortsChanged);
                    m_Terminal.Scale.DigitalIO.PortsChanged += new EventHandler(DigitalIO_PortsChanged);
                }
            }
            try
            {
                // The first configured database connection becomes the connection string, and
                // measurement units are loaded from it. Failures here are ignored, so Start still
                // completes without a database.
                if (TerminalLibrary.DatabaseConnections.Count > 0)
                {
                    DBAccess.ConnectionString = TerminalLibrary.DatabaseConnections[0].ToString();
                    SetMeasurementUnits();
                }
            }
            catch { }
        }
        #endregion
    }
}
