/*
 * Runs the life cycle of one weighing terminal session. Stop detaches every handler the controller
 * wired to the terminal, its scale, timers, batch devices, program, ANPR and Gardiane devices.
 * Reset returns the terminal to a ready state, clears the per-transaction counters, switches
 * barriers and lights off and restarts the program's job. ExecuteAction passes each text entry to
 * the handler for the program's current step. DoDepartmentAction is one such handler: it validates
 * a department number and binds that department to the order. All of them share m_Terminal,
 * m_TerminalProgram, m_Order, m_Card and the elapsed counter.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

using TelreTia;
using TelreTia.Common.AppManagement;
using TelreTia.Common.Localization;
using TelreTia.Common.Editors;
using TelreTia.Common.BusinessObjects;
using TelreTia.Devices.Common;
using TelreTia.Common.RemoteOrders;
using LPR;


namespace TelreTia.Devices
{
    public partial class TerminalController
    {
        #region Event Handlers
        /// <summary>
        /// Cuts the controller off from device and program events and drops the program reference.
        /// It throws only when neither the terminal nor the program is set; each later block checks
        /// its own object, so a controller with just one of them set is still handled.
        /// </summary>
        public void Stop()
        {
            if (m_Terminal == null && m_TerminalProgram == null)
                throw new Exception(Properties.Resources.TerminalWasNotInitialized);
            if (m_Terminal != null)
            {
                // Removing a freshly created delegate works because delegate removal matches on
                // target and method, not on the delegate instance.
                m_Terminal.TerminalResetRequested -= new TerminalEventHandler(m_Terminal_TerminalResetRequested);
 
                m_Terminal.KeyAquired -= new TerminalEventHandler(Terminal_KeyAquired);
                m_Terminal.BarCodeAquired -= new TerminalEventHandler(Terminal_BarCodeAquired);
                m_Terminal.TextAquired -= new TerminalEventHandler(Terminal_TextAquired);
                m_Terminal.StatusChanged -= new TerminalEventHandler(m_Terminal_StatusChanged);
                m_Terminal.PrinterError -= new TerminalEventHandler(m_Terminal_PrinterError);
                m_Terminal.F1Aquired -= new TerminalEventHandler(m_Terminal_F1Aquired);
                m_Terminal.F2Aquired -= new TerminalEventHandler(m_Terminal_F2Aquired);
                m_Terminal.PrintRequested -= new TerminalEventHandler(m_Terminal_PrintRequested);

                // Scale is read without a null check here. Elsewhere an absent scale is recognised
                // by its Guid (see Reset), not by a null reference.
                m_Terminal.Scale.WeightChanged -= new ScaleEventHandler(m_Scale_WeightChanged);

                // Only the Elapsed handlers are detached. tmr and tmr_Print keep their Enabled
                // state, while tmr_Bank is switched off at the end of the method.
                tmr.Elapsed -= new System.Timers.ElapsedEventHandler(tmr_Elapsed);
                tmr_Print.Elapsed -= new System.Timers.ElapsedEventHandler(tmr_Print_Elapsed);
                tmr_Bank.Elapsed -= new System.Timers.ElapsedEventHandler(tmr_Bank_Elapsed);

                // Batcher and batch controller handlers are removed only when that device's Guid
                // is set; with a default Guid the removal is skipped.
                if (m_Terminal.Batcher.Guid != default(Guid))
                    m_Terminal.Batcher.StatusChanged -= new BatcherEventHandler(Batcher_StatusChanged);
                if (m_Terminal.BatchController.Guid != default(Guid))
                    m_Terminal.BatchController.StatusChanged -= new BatchControllerEventHandler(BatchController_StatusChanged);

            }
            if (m_TerminalProgram != null)
            {
                // All three program events share one handler, so each event needs its own removal.
                m_TerminalProgram.ProgramStart -= new ProgramEventHandler(m_TerminalProgram_Event);
                m_TerminalProgram.ProgramEnd -= new ProgramEventHandler(m_TerminalProgram_Event);
                m_TerminalProgram.StepStart -= new ProgramEventHandler(m_TerminalProgram_Event);
            }
            // A controller with only a program set (the guard above lets that through) reaches
            // this line with m_Terminal null, so the terminal is checked before its name is read.
            if (m_Terminal != null && m_Terminal.Name.ToUpper().Contains("(ANPR)"))
            {
                // A terminal counts as ANPR when its name contains "(ANPR)" in any letter case,
                // because the name is upper-cased first; "Gate (anpr)" matches. The controller is
                // stopped, unsubscribed and then released.
                m_ANPRController.Stop();
                m_ANPRController.NumberPlateAquired -= new EventHandler(m_ANPRController_NumberPlateAquired);
                m_ANPRController = null;
            }



            if (m_Terminal != null && m_Terminal.Gardiane!=null)
            {
                // Method-group removal is equivalent to the explicit delegate removals above.
                m_Terminal.Gardiane.BadgeAquired -= m_Gardiane_BadgeAquired;
            }

            tmr_Bank.Enabled = false;
            // Clearing the program means one must be assigned again before Reset or ExecuteAction,
            // since both call into it.
            m_TerminalProgram = null;
        }
        #endregion
        #region Public Control Methods
        /// <summary>
        /// Starts a fresh transaction on the terminal. It clears the weight, relocks inputs,
        /// cancels any card payment, zeroes counters, switches off barriers, lights and alarm,
        /// resets the program and starts a new job. A SqlException stops the sequence and is
        /// reported; other exceptions reach the caller.
        /// </summary>
        public void Reset()
        {
            try
            {
                // UI culture is per thread, so it is set on the thread doing the reset before any
                // resource strings are shown.
                System.Threading.Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo;

                m_Terminal.WeightClear();
                PrepareDevice();
                // Bank terminal handlers are removed and the pending transaction cancelled only
                // when a bank terminal exists and the program has a CardPayment step.
                if (m_Terminal.BankTerminal != null && m_TerminalProgram.Contains(TerminalProgramSteps.CardPayment))
                {
                    m_Terminal.BankTerminal.TransactionDone -= new EventHandler(CardPaymentDevice_TransactionDone);
                    m_Terminal.BankTerminal.TransactionFailed -= new EventHandler(CardPaymentDevice_TransactionFailed);
                    m_Terminal.BankTerminal.DisplayChanged -= new EventHandler(CardPaymentDevice_DisplayChanged);
                    m_Terminal.BankTerminal.CancelTransaction();
                }
                m_Terminal.TerminalStatus = TerminalStatuses.Ready;
                tmr.Enabled = false;
                // elapsed is also zeroed by ExecuteAction after every dispatched entry.
                elapsed = 0;
                m_AcquiredWt = 0;
                m_AvailableAmount = 0;
                // The reset delay returns to 180 on every reset, so any other value set during a
                // transaction lasts only until the next reset.
                m_ResetProgramAfter = 180; //3 minute
                // Shipment positions are cleared so the next transaction does not carry over the
                // previous order, line and location indexes.
                m_ShipmentOrderIndex = 0;
                m_ShipmentOrderNumber = 0;
                m_ShipmentOrderLineNumber = 0;
                m_ShipmentLocationIndex = 0;
                
                // Hardware errors while switching barriers, lights or alarm are swallowed so the
                // program reset and StartJob still run.
                try
                {
                    m_Terminal.Scale.SetBarriers(false);
                    m_Terminal.Scale.SetLights(false);
                    // The alarm is switched off only for programs that contain one-step weighing.
                    if (m_TerminalProgram.Contains(TerminalProgramSteps.WeighingOneStep))
                        m_Terminal.Scale.SetAlarm(false);
                }
                catch { }
                
                m_TerminalProgram.Reset();
                System.Threading.Thread.Sleep(500);
                // Calling the weight handler directly with null sender and arguments pushes the
                // current reading through the normal weight path before the job starts. This
                // happens only when a scale Guid is set.
                if (m_Terminal.Scale.Guid != default(Guid)) m_Scale_WeightChanged(null, null);
                m_TerminalProgram.StartJob();
            }
            catch (SqlException)
            {
                // On a database error the program is neither reset nor restarted if the failure
                // came before those calls.
                OnShowMessage();
            }
        }
        /// <summary>
        /// Sets which inputs accept entry from CardReaderMode. UseCardReader locks the keyboard and
        /// opens the reader; DoNotUseCardReader does the reverse; UseStartButton and UseCreditCard
        /// lock both; any other mode opens both. It then restores numeric keypad mode, weight
        /// display and language, and pushes product info to TCP/IP terminals.
        /// </summary>
        private void PrepareDevice()
        {
            if (m_Terminal.CardReaderMode == CardReaderModes.UseCardReader)
            {
                m_Terminal.LockKeyboard(true);
                m_Terminal.LockCardReader(false);
            }
            else if (m_Terminal.CardReaderMode == CardReaderModes.DoNotUseCardReader)
            {
                m_Terminal.LockKeyboard(false);
                m_Terminal.LockCardReader(true);
            }
            else if (m_Terminal.CardReaderMode==CardReaderModes.UseStartButton)
            {
                m_Terminal.LockKeyboard(true);
                m_Terminal.LockCardReader(true);
            }
            else if (m_Terminal.CardReaderMode == CardReaderModes.UseCreditCard)
            {
                m_Terminal.LockKeyboard(true);
                m_Terminal.LockCardReader(true);
            }
            else
            {
                m_Terminal.LockKeyboard(false);
                m_Terminal.LockCardReader(false);
            }
            // A 50 ms pause separates the lock commands from the display and language commands
            // that follow.
            System.Threading.Thread.Sleep(50);
            m_Terminal.EnableAlphanumericKeyboardMode(false);
            m_Terminal.ShowWeightOnTerminalDisplay = true;
            // The one-step weight flag is cleared so the next one-step weighing starts without an
            // acquired weight.
            m_SingleStepWeightAcquired = false;
            m_Terminal.SetLanguage();

            try
            {
                // Product info is sent only for TCP/IP terminals with a positive ProductRefNo. The
                // query must return exactly one non-deleted product; otherwise nothing is written.
                if(m_Terminal.HardwareCommunicator is TerminalHardwareTCPIPCommunication && m_Terminal.ProductRefNo > 0)
                {
                    GenericCollection products = new GenericCollection("Products");
                    products.Criteria = "RecordDeleted = 0 AND RefNo = " + m_Terminal.ProductRefNo;
                    products.ReadCollection();
                    if (products.Count == 1)
                    m_Terminal.HardwareCommunicator.Write(m_Terminal.Name + "|" + m_Terminal.Guid.ToString() + "|ProductInfo|" + (products[0] as Product).ToString() + "|" + m_Terminal.Guid.ToString() + ManagerLibrary.EOF);
                }
            }
            catch { }
        }

        /// <summary>
        /// Shows a wait message, pauses half a second, then hands the entered text to the Do…Action
        /// for the program's current step and returns that handler's result. WaitForTrailer is
        /// accepted without a handler, and any step without a case yields false.
        /// </summary>
        private bool ExecuteAction(string terminalText)
        {
            // Terminals with a Gardiane device get their own wait wording.
            if (m_Terminal.Gardiane != null)
                OnShowMessageNoWait(Properties.Resources.WaitAMomentGardiane + "\r\n" + Properties.Resources.ComputerWorkingGardiane);
            else
                OnShowMessageNoWait(Properties.Resources.WaitAMoment + "\r\n" + Properties.Resources.ComputerWorking);
            System.Threading.Thread.Sleep(500);
            bool result = false;
            switch (m_TerminalProgram.CurrentStep)
            {
                case TerminalProgramSteps.Client:
                    result = DoClientAction(terminalText);
                    break;
                case TerminalProgramSteps.ClientGroup:
                    result = DoClientGroupAction(terminalText);
                    break;
                case TerminalProgramSteps.County:
                    result = DoCountyAction(terminalText);
                    break;
                case TerminalProgramSteps.Project:
                    // An empty entry while a project search selection exists is replaced by that
                    // project's RefNo. With m_ProjectsSearchIndex 2, the third project in
                    // m_ProjectsSearchColl supplies the number.
                    if (terminalText == string.Empty && m_ProjectsSearchIndex != -1)
                        terminalText = (m_ProjectsSearchColl[m_ProjectsSearchIndex] as Project).RefNo.ToString();
                    result = DoProjectAction(terminalText);
                    break;
                case TerminalProgramSteps.SupplierProject:
                    result = DoSupplierProjectAction(terminalText);
                    break;
                case TerminalProgramSteps.Notes:
                    result = DoNotesAction(terminalText);
                    break;
                case TerminalProgramSteps.Notes2:
                    result = DoNotes2Action(terminalText);
                    break;
                case TerminalProgramSteps.Product:
                    result = DoProductAction(terminalText);
                    break;
                // Weighing and WeighingTrailer share one handler, as do Cubic and Count below.
                case TerminalProgramSteps.Weighing:
                case TerminalProgramSteps.WeighingTrailer:
                    result = DoWeighingAction(terminalText);
                    break;
                case TerminalProgramSteps.WaitForTrailer:
                    result = true;
                    break;
                case TerminalProgramSteps.Cubic:
                case TerminalProgramSteps.Count:
                    result = DoCubicAction(terminalText);
                    break;
                case TerminalProgramSteps.Tara:
                    result = DoTaraAction(terminalText);
                    break;
                case TerminalProgramSteps.Department:
                    result = DoDepartmentAction(terminalText);
                    break;
                case TerminalProgramSteps.Order:
                    result = DoOrderAction(terminalText);
                    break;
                case TerminalProgramSteps.SupplyWeight:
                    result = DoSupplyWeightAction(terminalText);
                    break;
                case TerminalProgramSteps.Vehicle:
                    result = DoVehicleAction(terminalText);
                    break;
                case TerminalProgramSteps.SupplierProductCode:
                    result = DoSupplierProductCodeAction(terminalText);
                    break;
                case TerminalProgramSteps.DeliveryNote:
                    result = DoDeliveryNoteAction(terminalText);
                    break;
                case TerminalProgramSteps.PublicHaulier:
                    result = DoPublicHaulierAction(terminalText);
                    break;
                case TerminalProgramSteps.PublicTrailer:
                    result = DoPublicTrailerAction(terminalText);
                    break;
                case TerminalProgramSteps.PublicVehicle:
                    result = DoPublicVehicleAction(terminalText);
                    break;
                case TerminalProgramSteps.PublicNotes:
                    result = DoPublicNotesAction(terminalText);
                    break;
                case TerminalProgramSteps.PublicWeighing:
                    result = DoPublicWeighingAction(terminalText);
                    break;
                case TerminalProgramSteps.PublicClient:
                    result = DoPublicClient(terminalText);
                    break;
                case TerminalProgramSteps.Supplier:
                    result = DoSupplierAction(terminalText);
                    break;
                case TerminalProgramSteps.Haulier:
                    result = DoHaulierAction(terminalText);
                    break;
                case TerminalProgramSteps.BatchOrder:
                    result = DoBatchOrderAction(terminalText);
                    break;
                case TerminalProgramSteps.BatchOrderControl:
                    result = DoBatchOrderControlAction(terminalText);
                    break;
                case TerminalProgramSteps.ProjectType:
                    result = DoProjectTypeAction(terminalText);
                    break;
                case TerminalProgramSteps.WeighingOneStep:
                    result = DoWeighingOneStepAction(terminalText);
                    break;
                case TerminalProgramSteps.CardPayment:
                    result = DoCardPaymentAction(terminalText);
                    break;
                case TerminalProgramSteps.SendReceipt:
                    result = DoSendReceiptAction(terminalText);
                    break;
                case TerminalProgramSteps.ZoneKm:
                    result = DoZoneKmAction(terminalText);
                    break;
                case TerminalProgramSteps.Storage:
                    result = DoStorageAction(terminalText);
                    break;
                case TerminalProgramSteps.AdjustmentWeight:
                    result = DoAdjustmentWeightAction(terminalText);
                    break;
                case TerminalProgramSteps.OrderedQuantity:
                    result = DoOrderedQuantityAction(terminalText);
                    break;
                case TerminalProgramSteps.OrderedQuantity2:
                    result = DoOrderedQuantity2Action(terminalText);
                    break;
                case TerminalProgramSteps.InventoryDirection:
                    result = DoInventoryDirection(terminalText);
                    break;
                case TerminalProgramSteps.InventoryStorage:
                    result = DoInventoryStorage(terminalText);
                    break;
                case TerminalProgramSteps.ProductDeliveryInfo:
                    result = DoProductDeliveryInfo(terminalText);
                    break;
                case TerminalProgramSteps.Shipment:
                    result = DoShipmentAction(terminalText);
                    break;
                case TerminalProgramSteps.ShipmentOrder:
                    result = DoShipmentOrderAction(terminalText);
                    break;
                case TerminalProgramSteps.ShipmentOrderLocation:
                    result = DoShipmentOrderLocationAction(terminalText);
                    break;
                case TerminalProgramSteps.ShipmentLoad:
                    result = DoShipmentLoadAction(terminalText);
                    break;
                case TerminalProgramSteps.ShipmentOrderLine:
                    result = DoShipmentOrderLineAction(terminalText);
                    break;


            }
            // The counter restarts after every dispatch, accepted or not. A handler that throws
            // skips this line.
            elapsed = 0;
            return result;
        }

        /// <summary>
        /// Accepts a department number. It finds a non-deleted department, limited to the card's
        /// company when that company is saved. It may swap an unsaved card for one valid on the
        /// department and checks the vehicle's company. It then binds the department to the order
        /// and to BOLibrary, and lets the program choose its program type. It returns false after
        /// showing a message on failure; a SqlException goes to the caller.
        /// </summary>
        private Boolean DoDepartmentAction(String sDepartment)
        {
            try
            {
                try
                {
                    // The conversion only validates and its result is discarded; the original text
                    // goes into the criteria. "12" passes, while "12a" or an empty entry raises
                    // the not-exist CustomException.
                    Convert.ToInt32(sDepartment);
                }
                catch
                {
                    throw new CustomException(Properties.Resources.TerminalMessage_DeparmentNotExist1 + "\r\n" +
                                            Properties.Resources.TerminalMessage_DeparmentNotExist2, sDepartment);
                }

                GenericCollection departments = new GenericCollection("Departments");
                departments.Criteria = "RecordDeleted = 0 AND RefNo = " + sDepartment;
                if (m_Card != null && !m_Card.Company.IsNew)
                    departments.Criteria += " AND CompanyID = " + m_Card.Company.ID;
                departments.ReadCollection();
                if (departments.Count == 0)
                {
                    OnShowMessage(Properties.Resources.TerminalMessage_DeparmentNotExist1 + "\r\n" +
                                        Properties.Resources.TerminalMessage_DeparmentNotExist2);
                    // Returns false after a five-second hold. Unlike the CustomException path,
                    // nothing is passed to OnShowError here.
                    System.Threading.Thread.Sleep(5000);
                    return false;
                }

                // For an unsaved card with a valid-cards list, the card is replaced by one valid
                // on the found department, and the order takes its RefNo and vehicle. If that card
                // has its own department, the program is reset.
                if (m_Card.IsNew && m_ValidCards != null)
                {
                    m_Card = GetValidCardOnDepartment(departments[0] as Department);
                    if (m_Card == null || m_Card.IsNew) throw new Exception("Card is not valid on this department!");

                    m_Order.CardRefNo = m_Card.RefNo;
                    m_Order.Vehicle = m_Card.Vehicle;

                    if (!m_Card.Department.IsNew)
                        m_TerminalProgram.Reset();
                }
                // Unless data or vehicles are shared between companies, a saved vehicle must
                // belong to the department's company. A vehicle in company 3 against a department
                // in company 5 throws, and the method returns false.
                if (!EDLibrary.ShareDataBetweenCompanies && !EDLibrary.ShareVehiclesBetweenCompanies &&
                    !m_Order.Vehicle.IsNew && m_Order.Vehicle.Company.ID != (departments[0] as Department).Company.ID)
                    throw new Exception("Your vehicle is not registered on this company!".ToUpper());

                CheckMainScheduler();

                m_Order.Department = departments[0] as Department;
                // defaultDepartmentID keeps the ID of the last accepted department.
                defaultDepartmentID = m_Order.Department.ID;

                // The replication check runs after the department is set, because it tests the
                // order with that department.
                if (m_Order.ValidForReplicationOnDepartment() == false)
                    throw new Exception(Properties.Resources.StepMessage_DepartmentReplication1 + "\r\n" 
                                      + Properties.Resources.StepMessage_DepartmentReplication2);

                // BOLibrary's current company and department follow the department just accepted.
                BOLibrary.CurrentCompany = m_Order.Department.Company;
                BOLibrary.CurrentDepartment = m_Order.Department;

                OnShowMessage(Properties.Resources.Department + " - " + m_Order.Department.RefNo + "\r\n" + m_Order.Department.Name);
                // The order and remote order go by ref, so SetProgramType can replace those
                // fields.
                m_TerminalProgram.SetProgramType(m_Card, ref m_Order, ref m_RemoteOrder);
            }
            catch (SqlException sqlEx)
            {
                // Database errors are rethrown rather than shown at the terminal.
                throw sqlEx;
            }
            catch (CustomException customEx)
            {
                // The entered text goes along with the custom message. The general Exception path
                // below shows only the message and passes true to OnShowError.
                OnShowMessage(customEx.Message, true, sDepartment);
                OnShowError(customEx);
                return false;
            }
            catch (Exception ex)
            {
                OnShowMessage(ex.Message);
                OnShowError(ex,true);
                return false;
            }
            return true;
        }
        #endregion
    }
}
