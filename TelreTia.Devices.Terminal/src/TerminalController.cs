/*
 * Handles a weighing terminal's input events (barcode or card text, typed text, keypresses, F1/F2,
 * reset and print requests) and moves a TerminalProgram through its steps. The current card,
 * order, order line and remote order are kept in fields shared by all handlers. A barcode
 * identifies the card and sets the program type, then either runs an auto weighing or advances to
 * the next step. Typed text runs the current step's action and then advances or restarts the step.
 * Database errors matching a set of connection error numbers are logged locally and shown as a
 * disconnection, and failures caught in the handlers restart the current step.
 */
#region Using

using System;
using System.Linq;
using System.Diagnostics;
using System.Threading;
using System.Timers;
using System.Globalization;
using System.Resources;
using System.Security.Cryptography;
using TelreTia.Common.BusinessObjects;
using TelreTia.Devices.Properties;
using System.Data.SqlClient;
using TelreTia.Common.AppManagement;
using TelreTia.Common.Localization;
using TelreTia.Common.Payments;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.DBEngine;
using LPR;

#endregion Using

namespace TelreTia.Devices
{
    public partial class TerminalController
    {
        #region Members

        private Terminal                            m_Terminal;
        internal TerminalProgram                    m_TerminalProgram;
        internal Card                               m_Card;
        private TelreTia.Common.RemoteOrders.RemoteOrder m_RemoteOrder = null;
        private Order                               m_Order;
        private OrderLine                           m_OrderLine;
        private GenericCollection                   m_ProjectsColl;
        private bool                                m_PrintInProgress = false;
        private string                              m_Message = string.Empty;
        private int                                 defaultDepartmentID = 0;
        /// <summary>
        /// Divisor applied to tara weights before display, together with the default unit's
        /// BaseFactor; at 1 the stored weight is shown unchanged.
        /// </summary>
        private decimal                             m_DisplayUnitConversionFactor = 1;
        /// <summary>
        /// Example: 0.5 formats as "0.50" and 1234.5 as "1234.50".
        /// </summary>
        private string                              m_DisplayScaleFormat = "#0.00";
        /// <summary>
        /// Example: 1234.5 formats as "1,234.50", with group and decimal separators taken from the
        /// current culture.
        /// </summary>
        private string                              m_PricesFormat = "###,##0.00";
        private LogType                             m_LogType = LogType.SuccessAudit;
        /// <summary>
        /// Projects matching the current search, loaded lazily by LoadAllProjectsOnCurrentClient
        /// and cleared on every new barcode; F1/F2 step through it with m_ProjectsSearchIndex.
        /// </summary>
        private GenericCollection                   m_ProjectsSearchColl = null;
        /// <summary>
        /// Index into m_ProjectsSearchColl; -1 means nothing has been browsed yet. From -1, F1 goes
        /// to the last project and F2 goes to the first.
        /// </summary>
        private int                                 m_ProjectsSearchIndex = -1;
        /// <summary>
        /// True only while DoProjectAction is being called from an F1/F2 press.
        /// </summary>
        private bool                                isF1F2Aquired = false;

        // Timer declaration
        private System.Timers.Timer                 tmr = new System.Timers.Timer(1000);
        /// <summary>
        /// While this timer is enabled, a print request reprints the last ticket; at any other time
        /// the request is ignored.
        /// </summary>
        private System.Timers.Timer                 tmr_Print = new System.Timers.Timer(30000);
        private System.Timers.Timer                 tmr_Bank = new System.Timers.Timer(1000);
        private decimal                             m_AcquiredWt = 0;
        private DateTime                            m_AcquisitionDate = DateTime.Now;
        private int                                 m_ResetProgramAfter = 180;

        // Batch variables
        private decimal                             m_BatchOrderedQuantity = 0;
        private int                                 m_BatchOrderedWeighingNo = 1;
        private bool                                m_BatchStarted = false;
        private Storage                             m_Storage = null;

        int                                         failCardReadingReset = 0;
        const int                                   failCardReadingResetConst = 30;
        int                                         failCardReadingCounts = 0;
        const int                                   failCardReadingCountsConst = 2;

        // Datetime variables
        private DateTime                            m_LastRefresh = DateTime.Now;
        private DateTime                            m_ToSendBankTransactionsTime = DateTime.MinValue;

        // Payment non-limit variables
        private bool                                m_FailurePaymentSMSSent = false;

        // Payment variables
        private decimal                             m_AvailableAmount = 0;
        /// <summary>
        /// Time of the last accepted text input, used to drop text events that arrive within 2
        /// seconds of it.
        /// </summary>
        private DateTime                            m_LastTextAquired = DateTime.Now;
        private GenericCollection                   m_ValidCards = null;

        // ANPR collection
        private ANPRController                      m_ANPRController = null;

        // Default unit
        private Unit                                m_DefaultUnit;
        private const int                           m_CompleteWeighingAfter = 30;

        // Send to camera flags
        private bool                                m_SingleStepWeightAcquired = false;

        // Security for Auto weighing
        private DateTime                            m_LasAutoWeighing = DateTime.MinValue;

        // Digital I/O
        private System.Timers.Timer                 m_DigitalIOTimer = new System.Timers.Timer();
        private int                                 m_DigitalIOPort = 0;

        // Inforem3
        private int                                 m_ShipmentOrderIndex = 0;
        /// <summary>
        /// Used as the index into the InforM3 remote order's Products list while browsing with
        /// F1/F2.
        /// </summary>
        private int                                 m_ShipmentOrderNumber = 0;
        private int                                 m_ShipmentOrderLineNumber = 0;
        /// <summary>
        /// Index into the InforM3 remote order's Locations list while browsing with F1/F2.
        /// </summary>
        private int                                 m_ShipmentLocationIndex = 0;

        #endregion Members

        #region Constructor/Destructor

        /// <summary>
        /// The program is built from the same terminal here, so it already exists when any handler
        /// below reads m_TerminalProgram.
        /// </summary>
        public TerminalController(Terminal terminal)
		{
			m_Terminal = terminal;
            m_TerminalProgram = new TerminalProgram(m_Terminal);
        }
		~TerminalController()
		{
            // If the terminal is still connected when the finalizer runs, its display shows the
            // disconnected text and its weight is cleared before the reference is dropped.
            if ((m_Terminal != null) && (m_Terminal.HardwareCommunicator.Status != TelreTia.Devices.Common.DeviceStatus.Disconnected))
            {
                m_Terminal.DisplayText(Resources.Disconnected);
                m_Terminal.WeightClear();
            }
            m_Terminal = null;
		}

        #endregion Constructor/Destructor

        #region Event Handling

        /// <summary>
        /// Program start clears the display before showing the step message. Program end hands over
        /// to TerminalProgramEnd, and every other event only refreshes the message.
        /// </summary>
        private void m_TerminalProgram_Event(object sender, ProgramEventArgs e)
        {
            try
            {
                switch (e.Event)
                {
                    case ProgramEvents.ProgramEnd:            
                        TerminalProgramEnd();
                        break;
                    case ProgramEvents.ProgramStart:
                        m_Terminal.DisplayClear();
                        OnShowMessage();
                        break;
                    default:
                        OnShowMessage();
                        break;
                }
            }
            catch (SqlException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// On each keypress the UI culture is set for localized resources, the typed text is echoed
        /// through OnShowText, and elapsed is zeroed.
        /// </summary>
        private void Terminal_KeyAquired(object sender, TerminalEventArgs e)
        {
            Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo;
            OnShowText();
            elapsed = 0;
        }

        /// <summary>
        /// Card or barcode entry: the message is shown with the step text and the raw input
        /// separated by two tabs, and the terminal is marked Working. Input is locked while the
        /// card is processed, and on any failure the step restarts and the terminal returns to
        /// Ready.
        /// </summary>
        private void Terminal_BarCodeAquired(object sender, TerminalEventArgs e)
        {
            Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo;
            if (ShowMessage != null) ShowMessage(m_Terminal, new TerminalEventArgs(TerminalControllerEvents.MessageShown, m_TerminalProgram.StepMessage() + "\t\t" + m_Terminal.Text));
            m_Terminal.TerminalStatus = TerminalStatuses.Working;
            // The card reader stays locked for the rest of the program; the keyboard is locked
            // here only on terminals with integrated devices.
            m_Terminal.LockCardReader(true);
            if (m_Terminal.IntegratedDevices) m_Terminal.LockKeyboard(true);
            // A new card starts a fresh project search, so F1/F2 browsing reloads projects for the
            // new order's client.
            m_ProjectsSearchColl = null;
            m_ProjectsSearchIndex = -1;
            try
            {
                if (string.IsNullOrEmpty(m_Terminal.Text)) return;
                string BarCode = m_Terminal.Text;

                // DoCardAction decides whether the text is an accepted card; if not, the device is
                // prepared again and the current step is repeated.
                if (DoCardAction(m_Terminal.Text))
                {
                    // The program type is chosen from the card and may replace m_Order and
                    // m_RemoteOrder, which is why they are passed by reference.
                    m_TerminalProgram.SetProgramType(m_Card, ref m_Order, ref m_RemoteOrder);

                    m_Terminal.LockCardReader(true);
                    // Once the card is accepted, the keyboard is unlocked for the program's
                    // following steps.
                    m_Terminal.LockKeyboard(false);
                
                    if (m_Terminal.AutoWeighing)
                    {
                        if ((m_RemoteOrder != null) && (m_RemoteOrder is TelreTia.Common.RemoteOrders.RemoteOrderFocus))
                        {
                            // Rejects a repeat auto weighing if an order for this card was edited
                            // within the last 5 seconds (DATEDIFF in seconds against the server
                            // clock). Example: an order edited 12 seconds ago passes for a Focus
                            // remote order but fails the 30 second check used for every other
                            // case.
                            if (DBAccess.Exists("Orders", "CardRefNo = " + m_Card.RefNo + " AND DATEDIFF(s, RecordEdited, getdate()) < 5"))
                                throw new Exception(Resources.TerminalMessage_NotAllowed2 + " (5s)");
                        }
                        else
                        {
                            if (DBAccess.Exists("Orders", "CardRefNo = " + m_Card.RefNo + " AND DATEDIFF(s, RecordEdited, getdate()) < 30"))
                                throw new Exception(Resources.TerminalMessage_NotAllowed2 + " (30s)");
                        }
                        if (DoAutoWeighing())
                        {
                            // With digital I/O on the scale, waits LightWaitTime seconds before
                            // resetting; for example, a value of 3 blocks this handler for 3000
                            // ms.
                            if (m_Terminal.Scale.DigitalIO != null) Thread.Sleep(m_Terminal.Scale.LightWaitTime * 1000);
                            Reset();
                        }
                        else
                            throw new Exception("Auto weighing failed for card " + BarCode);
                    }
                    else
                    {
                        // A card-paid one-step weighing is refused when the load is below the
                        // scale's minimum; a MinLoad of 0 turns this check off. Example: MinLoad
                        // 500 and weight 320 gives the out-of-order message with "(<500)".
                        if (m_TerminalProgram.Contains(TerminalProgramSteps.WeighingOneStep)
                            && (m_Terminal.BankTerminal != null)
                            && (m_Terminal.Scale.MinLoad != 0)
                            && (m_Terminal.Scale.Weight < m_Terminal.Scale.MinLoad))
                            throw new Exception(Resources.OutOfOrder + " (<" + m_Terminal.Scale.MinLoad + ")");

                        m_TerminalProgram.NextStep();
                    }
                }
                else
                {
                    PrepareDevice();
                    m_TerminalProgram.RestartStep();
                    m_Terminal.TerminalStatus = TerminalStatuses.Ready;
                }
            }
            catch (SqlException ex)
            {
                // These SQL error numbers are handled as a lost database connection: the error
                // goes to the local event log, a disconnection message is shown, and the handler
                // waits 5 seconds. Any other SQL error is reported through OnShowError.
                if ((ex.Number == 11) || (ex.Number == 17142) || (ex.Number == 17) || (ex.Number == 2) || (ex.Number == 4) || (ex.Number == 10054) || (ex.Number == 64) || (ex.Number == 53))
                {
                    ManagerLibrary.LogEventLocally(EventLogEntryType.Error, m_Terminal.Name, ex.Message, string.Empty);
                    OnShowMessage(Resources.TerminalMessage_DatabaseDisconnected1 + "\r\n" + Resources.TerminalMessage_DatabaseDisconnected2);
                    Thread.Sleep(5000);
                }
                else OnShowError(ex, true);

                m_Terminal.ResetText();
                // A failure while restarting the step is swallowed, so the message refresh, device
                // preparation and the return to Ready still take place.
                try
                {
                    m_TerminalProgram.RestartStep();
                }
                catch { }
                finally
                {
                    OnShowMessage();
                    PrepareDevice();
                }
                m_Terminal.TerminalStatus = TerminalStatuses.Ready;
            }
            catch (Exception ex)
            {
                // The message is shown for 5 seconds before the step restarts and the device is
                // prepared again.
                OnShowMessage(ex.Message);
                OnShowError(ex, true);
                Thread.Sleep(5000);
                m_TerminalProgram.RestartStep();
                PrepareDevice();
                m_Terminal.TerminalStatus = TerminalStatuses.Ready;
            }
        }

        private void Terminal_TextAquired(object sender, TerminalEventArgs e)
        {
            try
            {
                // Debounce: an event arriving less than 2 seconds after the last accepted one is
                // dropped without moving the timestamp. Example: accepted at 10:00:00.0, ignored
                // at 10:00:01.5, accepted again at 10:00:02.1.
                if (DateTime.Now.Subtract(m_LastTextAquired).TotalSeconds < 2) return;
                else m_LastTextAquired = DateTime.Now;

                Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo;

                if (ExecuteAction(m_Terminal.Text))
                {
                    // With more than one matching project, the step is not advanced and the text
                    // is kept, so the user can pick a project with F1/F2.
                    if ((m_TerminalProgram.CurrentStep == TerminalProgramSteps.Project) && (m_ProjectsSearchColl != null) && (m_ProjectsSearchColl.Count>1)) return;

                    m_Terminal.ResetText();
                    m_TerminalProgram.NextStep();
                }
                else
                {
                    m_Terminal.ResetText();
                    m_TerminalProgram.RestartStep();
                }
            }
            catch (SqlException ex) 
            {
                // Same handling of connection errors as in the barcode handler. Only SqlException
                // is caught here; any other exception leaves this handler.
                if ((ex.Number == 11) || (ex.Number == 17142) || (ex.Number == 17) || (ex.Number == 2) || (ex.Number == 4) || (ex.Number == 10054) || (ex.Number == 64) || (ex.Number == 53))
                {
                    ManagerLibrary.LogEventLocally(EventLogEntryType.Error, m_Terminal.Name, ex.Message, string.Empty);
                    OnShowMessage(Resources.TerminalMessage_DatabaseDisconnected1 + "\r\n" + Resources.TerminalMessage_DatabaseDisconnected2);
                    Thread.Sleep(5000);
                }
                else OnShowError(ex, true);
                m_Terminal.ResetText();
                try
                {
                    m_TerminalProgram.RestartStep();
                }
                catch { }
                finally
                {
                    OnShowMessage();
                }
            }
        }

        private void m_Terminal_TerminalResetRequested(object sender, TerminalEventArgs e)
        {
            Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo;
            
            // A one-step weighing that includes card payment cannot be aborted once a net weight
            // exists and the first weighing is less than 180 seconds old. Example: first weight at
            // 10:00:00 and reset at 10:02:00 is 120 seconds, so the abort is refused and the step
            // restarts.
            if ((m_TerminalProgram.CurrentStep == TerminalProgramSteps.WeighingOneStep) && (m_OrderLine != null) && m_TerminalProgram.Contains(TerminalProgramSteps.CardPayment) && m_OrderLine.Net !=0 && DateTime.Now.Subtract(m_Order.S1_Datetime).TotalSeconds<180)
            {
                OnShowMessage(Resources.CantAbortWeighingNow);
                m_TerminalProgram.RestartStep();
            }
            else if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.BatchOrderControl)
            {
                OnShowMessage(Resources.CantAbortWeighingNow);
            }
            else
            {
                // For a saved order in a shipment-load program, the order is tidied up before
                // resetting; the outcome depends on its status and how many lines are stored.
                if (!m_Order.IsNew && m_TerminalProgram.Contains(TerminalProgramSteps.ShipmentLoad))
                {
                    // An open order with exactly one stored line is closed now. It is marked
                    // deleted if its total net is zero; otherwise the load begin and complete are
                    // reported on the InforM3 remote order, and a failure of that report is only
                    // recorded.
                    if ((m_Order.Status != OrderStatuses.Closed) && DBAccess.GetCount("OrderLines", "OrderID = " + m_Order.ID) == 1)
                    {
                        m_Order.Status = OrderStatuses.Closed;
                        m_Order.S2_Datetime = DateTime.Now;
                        if (m_Order.Lines.TotalNet() == 0)
                            m_Order.IsDeleted = true;
                        else
                        {
                            try
                            {
                                (m_RemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderInforM3).SetCurrentLoadBegin();
                                (m_RemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderInforM3).SetCurrentLoadComplete(m_OrderLine);
                            }
                            catch (Exception ex) 
                            {
                                OnRecordException(ex);
                            }
                        }
                        m_Order.Write();
                    }
                    else if ((m_Order.Status == OrderStatuses.Closed) && (DBAccess.GetCount("OrderLines", "OrderID = " + m_Order.ID) >= 1))
                    {
                        // An already closed order with lines loses the current line, if it was
                        // saved, and the ticket is printed.
                        if (!m_OrderLine.IsNew) m_OrderLine.Delete(true);
                        Print();
                    }
                    OnShowMessage(Resources.AbortWeighing);
                    Reset();
                }
                try
                {
                    // Reached for every reset that is not refused, including after the shipment
                    // branch, which has already called Reset once.
                    OnShowMessageNoWait(Resources.AbortWeighing);
                    Reset();
                }
                catch (SqlException ex)
                {
                    // Same handling of connection errors as the other handlers, then the step
                    // restarts and the terminal returns to Ready.
                    if ((ex.Number == 11) || (ex.Number == 17142) || (ex.Number == 17) || (ex.Number == 2) || (ex.Number == 4) || (ex.Number == 10054) || (ex.Number == 64) || (ex.Number == 53))
                    {
                        ManagerLibrary.LogEventLocally(EventLogEntryType.Error, m_Terminal.Name, ex.Message, string.Empty);
                        OnShowMessage(Resources.TerminalMessage_DatabaseDisconnected1 + "\r\n" + Resources.TerminalMessage_DatabaseDisconnected2);
                        Thread.Sleep(5000);
                    }
                    else OnShowError(ex, true);
                    try
                    {
                        m_TerminalProgram.RestartStep();
                    }
                    catch { }
                    finally
                    {
                        OnShowMessage();
                    }
                    m_Terminal.TerminalStatus = TerminalStatuses.Ready;
                }
            }
        }

        private void m_Terminal_StatusChanged(object sender, TerminalEventArgs e)
        {
            OnStatusChanged();
        }

        private void m_Terminal_PrinterError(object sender, TerminalEventArgs e)
        {
            // Printer errors are written to the database log with the current order's department,
            // the order itself and the current editor user's name.
            ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, m_Terminal.Name, e.Event.ToString(), string.Empty, m_Order.Department, m_Order, TelreTia.Common.Editors.EDLibrary.CurrentUser.Name);
        }

        private void m_Terminal_F1Aquired(object sender, TerminalEventArgs e)
        {
            Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo;

            if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.ShipmentOrder)
            {
                // Moves back one remote order and stops at the first. The display shows the order
                // key, the F1/F2 hint, and the order value on the second line.
                if (m_ShipmentOrderIndex > 0)
                {
                    m_ShipmentOrderIndex--;
                    OnShowMessageNoWait(Resources.Order + " - " + (m_RemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderInforM3).Orders.Keys[m_ShipmentOrderIndex].ToString() + "   < F1 / F2 >\r\n" + (m_RemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderInforM3).Orders.Values[m_ShipmentOrderIndex].ToString());
                }
            }
            else
                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.ShipmentOrderLocation)
                {
                    // Each location value holds two parts separated by '|'. The second part is
                    // shown after the storage label and the first part on the second line.
                    if (m_ShipmentLocationIndex > 0)
                    {
                        m_ShipmentLocationIndex--;
                        OnShowMessageNoWait(Resources.Storage + " - " + (m_RemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderInforM3).Locations.Values[m_ShipmentLocationIndex].ToString().Split(new char[] { '|' })[1] + "   < F1 / F2 >\r\n" + (m_RemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderInforM3).Locations.Values[m_ShipmentLocationIndex].ToString().Split(new char[] { '|' })[0]);
                    }
                }
                else
                    if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.ShipmentOrderLine)
                    {
                        // Moves back one product and stops at index 0; unlike project browsing,
                        // these lists do not wrap around.
                        if (m_ShipmentOrderLineNumber > 0)
                        {
                            m_ShipmentOrderLineNumber--;
                            OnShowMessageNoWait(Resources.Product + "   < F1 / F2 >\r\n" + (m_RemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderInforM3).Products.Values[m_ShipmentOrderLineNumber].ToString());
                        }
                    }
                    else  if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.Project)
                    {
                        // Projects are loaded on the first F1/F2 press after a barcode; with none
                        // found, the key does nothing.
                        LoadAllProjectsOnCurrentClient();
                        if (m_ProjectsSearchColl.Count == 0) return;

                        // F1 wraps backwards. Example with 3 projects: index 0 or -1 goes to 2,
                        // and 2 goes to 1.
                        if (m_ProjectsSearchIndex > 0) m_ProjectsSearchIndex--;
                        else m_ProjectsSearchIndex = m_ProjectsSearchColl.Count - 1;

                        isF1F2Aquired = true;
                        // The chosen project is applied through the same action as typed input,
                        // using its RefNo as the text.
                        DoProjectAction(((Project)m_ProjectsSearchColl[m_ProjectsSearchIndex]).RefNo.ToString());
                        isF1F2Aquired = false;
                    }

        }
        private void m_Terminal_F2Aquired(object sender, TerminalEventArgs e)
        {
            Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo;

            if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.ShipmentOrder)
            {
                // Moves forward one remote order and stops at the last one (Count - 1).
                if (m_ShipmentOrderIndex < (m_RemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderInforM3).Orders.Count - 1)
                {
                    m_ShipmentOrderIndex++;
                    OnShowMessageNoWait(Resources.Order + " - " + (m_RemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderInforM3).Orders.Keys[m_ShipmentOrderIndex].ToString() + "   < F1 / F2 >\r\n" + (m_RemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderInforM3).Orders.Values[m_ShipmentOrderIndex].ToString());
                }
            }
            else
                if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.ShipmentOrderLocation)
                {
                    if (m_ShipmentLocationIndex < (m_RemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderInforM3).Locations.Count - 1)
                    {
                        m_ShipmentLocationIndex++;
                        OnShowMessageNoWait(Resources.Storage + " - " + (m_RemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderInforM3).Locations.Values[m_ShipmentLocationIndex].ToString().Split(new char[] { '|' })[1] + "   < F1 / F2 >\r\n" + (m_RemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderInforM3).Locations.Values[m_ShipmentLocationIndex].ToString().Split(new char[] { '|' })[0]);
                    }
                }
                else
                    if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.ShipmentOrderLine)
                    {
                        // Moves forward one product and stops at the last one.
                        if (m_ShipmentOrderLineNumber < (m_RemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderInforM3).Products.Count - 1)
                        {
                            m_ShipmentOrderLineNumber++;
                            OnShowMessageNoWait(Resources.Product + "   < F1 / F2 >\r\n" + (m_RemoteOrder as TelreTia.Common.RemoteOrders.RemoteOrderInforM3).Products.Values[m_ShipmentOrderLineNumber].ToString());
                        }
                    }
                    else if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.Project)
                    {
                        LoadAllProjectsOnCurrentClient();
                        if (m_ProjectsSearchColl.Count == 0) return;

                        // F2 wraps forward. Example with 3 projects: index 2 goes to 0, and -1
                        // goes to 0 because it is not the last index.
                        if (m_ProjectsSearchIndex == m_ProjectsSearchColl.Count - 1) m_ProjectsSearchIndex = 0;
                        else m_ProjectsSearchIndex++;

                        isF1F2Aquired = true;
                        DoProjectAction(((Project)m_ProjectsSearchColl[m_ProjectsSearchIndex]).RefNo.ToString());
                        isF1F2Aquired = false;
                    }
        }

        private void m_Terminal_PrintRequested(object sender, TerminalEventArgs e)
        {
            // Reprint is possible only while tmr_Print is enabled.
            if (tmr_Print.Enabled) PrintLastTicket();
        }

        private void LoadAllProjectsOnCurrentClient()
        {
            // The collection is read once and reused until a new barcode sets it back to null.
            if (m_ProjectsSearchColl == null)
            {
                m_ProjectsSearchColl = new GenericCollection("Projects");
                // With SearchProjectFirst and an unsaved client, every non-deleted project is
                // searched; otherwise only projects of the order's client are searched.
                m_ProjectsSearchColl.Criteria = "RecordDeleted = 0" +
                                                ((m_TerminalProgram.SearchProjectFirst) && (m_Order.Client.IsNew) ? string.Empty : " AND ClientID = " + m_Order.Client.ID);
                m_ProjectsSearchColl.ReadCollection();
            }
        }

        #endregion Event Handling

        #region Events

        /// <summary>
        /// ShowText and ShowMessage take the terminal as sender; ShowMessage is also raised
        /// directly by the barcode handler with the step message and the input text.
        /// </summary>
        public event TerminalEventHandler ShowText = null;
        public event TerminalEventHandler ShowMessage = null;
        public event TerminalEventHandler ShowLog = null;
        public event TerminalEventHandler ShowError = null;
        public event TerminalEventHandler StatusChanged = null;

        #region Delegate

        /// <summary>
        /// Raises ShowText with the typed text, then updates the display according to the current
        /// step.
        /// </summary>
        protected void OnShowText()
        {
                string text = m_Terminal.Text;
                if (ShowText != null) ShowText(m_Terminal, new TerminalEventArgs(TerminalControllerEvents.MessageShown, text));
                // Tara on a terminal whose name does not contain "(M)" and that is not in scanner
                // mode: an empty entry restarts the step, and a multi-tara terminal shows a
                // preview of the chosen vehicle weight.
                if ((m_TerminalProgram.CurrentStep == TerminalProgramSteps.Tara) && (!m_Terminal.Name.Contains("(M)")) && (!m_Terminal.ScannerMode))
                {
                    if (string.IsNullOrEmpty(text))
                    {
                        m_TerminalProgram.RestartStep();
                    }
                    else if (m_Terminal.HasCharsOnMultiTara)
                    {
                        // i counts the vehicle's weights from 1, so the entry "1" or "A" selects
                        // the first one, "2" or "B" the second, and so on up to "4" or "D". Any
                        // other entry leaves outMessage empty.
                        int i = 1;
                        string outMessage = string.Empty;
                        string vehicleMessage = string.Empty;
                        string okMessage;
                        bool vehicleTypeFullMessage = false;

                        foreach (VehicleWeight vehicleWeight in m_Order.Vehicle.VehicleWeights)
                        {
                            if (((i == 1) & ((text == "1") | (text.ToUpper() == "A"))) || ((i == 2) & ((text == "2") | (text.ToUpper() == "B"))) || ((i == 3) & ((text == "3") | (text.ToUpper() == "C"))) || ((i == 4) & ((text == "4") | (text.ToUpper() == "D"))))
                            {
                                // In a program with a Cubic step and a product whose unit ID is 7,
                                // the stored volume is previewed; otherwise the tara weight is
                                // previewed.
                                if (m_TerminalProgram.Contains(TerminalProgramSteps.Cubic) && (m_OrderLine.Product.Unit.ID == 7))
                                {
                                    outMessage = vehicleWeight.Volume.ToString("##0.00");
                                    // When the vehicle weight has a saved vehicle type but a zero
                                    // volume, the vehicle type name is shown instead of the
                                    // number.
                                    if (!vehicleWeight.VehicleType.IsNew && vehicleWeight.Volume == 0)
                                    {
                                        vehicleTypeFullMessage = true;
                                        outMessage = vehicleWeight.VehicleType.ToString();
                                    }
                                }
                                else
                                {
                                    // Tara is divided by the display factor and multiplied by the
                                    // default unit's BaseFactor. Example: tara 12500, factor 1000
                                    // and BaseFactor 1 display as "12.50".
                                    outMessage = (vehicleWeight.TaraWeight / m_DisplayUnitConversionFactor * m_DefaultUnit.BaseFactor).ToString(m_DisplayScaleFormat);
                                    if (!vehicleWeight.VehicleType.IsNew && vehicleWeight.TaraWeight == 0)
                                    {
                                        vehicleTypeFullMessage = true;
                                        outMessage = vehicleWeight.VehicleType.ToString();
                                    }
                                }
                                break;
                            }
                            i++;
                        }

                        // A selection with no matching vehicle weight clears the text and restarts
                        // the step.
                        if (string.IsNullOrEmpty(outMessage))
                        {
                            m_Terminal.ResetText();
                            m_TerminalProgram.RestartStep();
                        }
                        else
                        {
                            // Terminals with a display ask for OK; the others ask for Enter.
                            okMessage = ((m_Terminal.HasDisplay) ? Resources.PressOK : Resources.PressEnter);

                            // The vehicle type form shows only the type name. The normal form
                            // shows the step message, the value and the typed key in brackets,
                            // then the OK/Enter prompt on the second line.
                            if (vehicleTypeFullMessage)
                                vehicleMessage = Resources.VehicleType + ": " + outMessage + "\r\n" + ((outMessage.Length > 0) ? okMessage : string.Empty);
                            else
                                vehicleMessage = m_TerminalProgram.StepMessage() + " " + outMessage + " (" + text + ")" + "\r\n" + ((outMessage.Length > 0) ? okMessage : string.Empty);

                            m_Terminal.DisplayText(vehicleMessage);
                            OnShowMessageNoWait(vehicleMessage);
                        }
                    }
                }
                else if ((m_TerminalProgram.CurrentStep == TerminalProgramSteps.WeighingOneStep) && (m_Terminal.Name.Contains("(M)")))
                {
                    // On a terminal named with "(M)", the typed text is the weight itself, parsed
                    // with invariant number formatting ("1234.5"); unparsable text sets the weight
                    // to 0.
                    try
                    {
                        m_Terminal.Scale.Weight = decimal.Parse(text, CultureInfo.InvariantCulture.NumberFormat);
                        // m_LastRefresh is set to DateTime.MinValue, so any age check on it treats
                        // the last refresh as long past.
                        m_LastRefresh = DateTime.MinValue;
                    }
                    catch
                    {
                        m_Terminal.Scale.Weight = 0;
                    }
                    // The weight-changed handler is called directly with null arguments, so a
                    // typed weight takes the same path as a weight reported by the scale.
                    m_Scale_WeightChanged(null,null);
                }
                else if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.AdjustmentWeight)
                    m_Terminal.DisplayText(m_TerminalProgram.StepMessage(TerminalProgramSteps.AdjustmentWeight) + " (" + m_OrderLine.AdjustmentWeight.ToString(m_DisplayScaleFormat) + "): " + text);
                else
                {
                    // Other steps echo the step message with trailing spaces trimmed, then the
                    // text. AdjustmentWeight instead shows its current adjustment weight in
                    // brackets before the text.
                    m_Terminal.DisplayText(m_TerminalProgram.StepMessage().TrimEnd(' ') + " " + text);
                }
        }

        #endregion Delegate

        #endregion Events

        #region Auxiliar Methods

        /// <summary>
        /// Sets the order's department only on a replication subscriber, and only when exactly one
        /// department matches. Zero or several matches return false and leave the order's
        /// department as it was.
        /// </summary>
        private bool IdentifyCurrentDepartment()
        {
            if (!Engine.IsReplicationSubscriber)
                return false;

            GenericCollection departments = new GenericCollection("Departments");
            // @@SERVERNAME is the name of the SQL Server the query runs on, so only departments
            // bound to this local server are candidates.
            departments.Criteria = "RecordDeleted = 0 AND SQLServerName = @@SERVERNAME";
            // With a saved card, candidates are also narrowed to the card's company, which can
            // turn several matches into one.
            if (m_Card != null && !m_Card.IsNew)
                departments.Criteria += " AND CompanyID = " + m_Card.Company.ID;

            departments.ReadCollection();

            if (departments.Count == 1)
            {
                m_Order.Department = (Department)departments[0];
                return true;
            }
            else
                return false;
        }
        #endregion Auxiliar Methods
    }
}
