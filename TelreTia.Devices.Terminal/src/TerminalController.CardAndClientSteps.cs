/*
 * Identifies the vehicle at a weighing terminal and prepares the order for it. DoCardAction turns
 * a scanned or typed card value into a card record, searching each configured database in turn. It
 * then picks the newest open order, which it starts, completes, splits or refuses depending on the
 * terminal direction and split settings. Input containing an asterisk goes to DoBankCardAction,
 * which runs inside DoCardAction's exception handlers and finally block. DoClientAction then
 * attaches a client, optionally through a project, and relies on m_Order and m_OrderLine already
 * being set. The methods share state through fields such as m_Card, m_Order, m_OrderLine, the
 * timers and the failure counters, and report rejections through OnShowMessage/OnShowError rather
 * than throwing, except for SqlException.
 */
using System;
using System.Data.SqlClient;
using System.Threading;
using System.Timers;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;
using TelreTia.Common.Localization;
using TelreTia.Common.DBEngine;
using TelreTia.Common.RemoteOrders;
using TelreTia.Devices.Properties;
namespace TelreTia.Devices
{
    public partial class TerminalController
    {
        /// <summary>
        /// Returns true when a card was found and m_Order/m_OrderLine are ready, and false after
        /// showing a message for rejected input. Every path through the try runs the finally block,
        /// including early returns and the bank-card branch. SqlException is the only exception
        /// passed to the caller.
        /// </summary>
        private bool DoCardAction(string sCard)
        {
            try
            {
                // Clears the previous session before any check can fail: the print timer stops,
                // the card and the valid-card list are nulled and the printer is reset, so a
                // rejected read never leaves the prior card in place.
                tmr_Print.Enabled = false;
                m_Card = null;
                m_ValidCards = null;
                string cardAltCode = string.Empty;
                m_Terminal.ResetPrinter();
                m_PrintInProgress = false;
                // With no configured database there is nowhere to look up the card, so the
                // CustomException handler below shows the out-of-order text.
                if (TerminalLibrary.DatabaseConnections == null || TerminalLibrary.DatabaseConnections.Count == 0)
                {
                    throw new CustomException(Resources.OutOfOrder, string.Empty);
                }
                // When several databases are configured, a job already in progress for this
                // terminal blocks a new one.
                if (TerminalLibrary.DatabaseConnections.Count > 1)
                {
                    if (TerminalLibrary.ExistAnotherJobInProgress(this.Terminal))
                        throw new CustomException(Resources.AnotherTerminalJobIsInProgress, string.Empty);
                }

                // In the BilanceConsola application, LicenseManagerEx.WeighingAdd is called on
                // each card presentation before the card is validated, so rejected reads are
                // included.
                if (EDLibrary.CurrentApplication == TelreTiaApplications.BilanceConsola)
                {
                    ManagerLibrary.LicenseManagerEx.WeighingAdd();
                }

                // The return is inside this try, so DoBankCardAction's exceptions reach the
                // handlers here and the finally block still runs. The Projects collection set-up
                // after the try is skipped.
                if (sCard.Contains("*"))
                    return DoBankCardAction(sCard);
                
                // Hex readers deliver hexadecimal text, while inputs of four characters or fewer
                // are left as typed. Newlines and the ASCII STX/ETX framing characters (codes 2
                // and 3) are removed first so the substring offsets line up.
                if (sCard.Length > 4 && m_Terminal.HEXReader)
                {
                    sCard=sCard.Replace("\n",string.Empty).Replace("\r",string.Empty).Replace(Convert.ToString((char)2), string.Empty).Replace(Convert.ToString((char)3), string.Empty);
                    // The alternative code is the hex value of characters 2 to 5 followed by the
                    // hex value of the rest from index 6, padded to five digits. Example:
                    // "0A1B2C3D4E" gives 0x1B2C = 6956 and 0x3D4E = 15694, so cardAltCode is
                    // "695615694".
                    if (m_Terminal.HEXReaderAltCode)
                        cardAltCode =
                            int.Parse(sCard.Substring(2, 4), System.Globalization.NumberStyles.HexNumber).ToString() +
                            int.Parse(sCard.Substring(6), System.Globalization.NumberStyles.HexNumber).ToString("00000");
                    // For ten or more characters the main number is the seven hex digits from
                    // index 3. Otherwise it is the last seven characters, or the whole string when
                    // shorter than seven. Example: "0A1B2C3D4E" takes "B2C3D4E" = 187448654, and
                    // "12345678" takes "2345678". The decimal text replaces sCard and is what the
                    // lookup uses.
                    sCard = int.Parse((sCard.Length >= 10 ? sCard.Substring(3, 7) : sCard.Substring(Math.Max(7, sCard.Length) - 7)), System.Globalization.NumberStyles.HexNumber).ToString();
                }
                try
                {
                    // Anything that is not a 32-bit integer fails here, including non-digits and
                    // values beyond Int32 range. The message depends on whether the terminal uses
                    // a card reader, and sCard is attached for display.
                    Convert.ToInt32(sCard);
                }
                catch (Exception)
                {
                    
                    if (m_Terminal.CardReaderMode == CardReaderModes.UseCardReader)
                        throw new CustomException(Resources.InvalidCardNumber, sCard);
                    else
                        throw new CustomException(Resources.InvalidInput + "\r\n" + Resources.PleaseTryAgain,sCard);
                }
                TerminalLibrary.Test(sCard.Length > 0, Resources.InvalidCardNumber);
                if (m_Terminal.Gardiane != null)
                    OnShowMessageNoWait(Resources.WaitAMomentGardiane + "\r\n" + Resources.ComputerWorkingGardiane);
                else
                    OnShowMessageNoWait(Resources.WaitAMoment + "\r\n" + Resources.ComputerWorking);
                GenericCollection cardsColl = new GenericCollection("Cards");

                // Stops at the first database holding a non-deleted card with this RefNo,
                // restricted to the terminal's departments when configured.
                // DBAccess.ConnectionString is left at that connection, or at the last one when
                // nothing matched, and defaultDepartmentID is zeroed on each attempt.
                foreach (string sConnection in TerminalLibrary.DatabaseConnections)
                {
                    DBAccess.ConnectionString = sConnection;
                    defaultDepartmentID = 0;
                    cardsColl.Criteria = "RefNo = '" + sCard + "' AND RecordDeleted = 0";
                    if (!string.IsNullOrEmpty(m_Terminal.DepartmentIDs.Trim()))
                        cardsColl.Criteria += " AND DepartmentID IN (" + m_Terminal.DepartmentIDs + ")";
                    cardsColl.ReadCollection();
                    if (cardsColl.Count != 0)
                    {
                        // With several databases, application units are set while the matching
                        // database is current.
                        if (TerminalLibrary.DatabaseConnections.Count > 1)
                            TerminalLibrary.SetApplicationUnits();
                        break;
                    }
                    else if (m_Terminal.HEXReaderAltCode)
                    {
                        // Only when the main number found nothing in this database is the
                        // alternative hex code tried, with the same filters, before moving on.
                        cardsColl.Criteria = "RefNo = '" + cardAltCode + "' AND RecordDeleted = 0";
                        if (!string.IsNullOrEmpty(m_Terminal.DepartmentIDs.Trim()))
                            cardsColl.Criteria += " AND DepartmentID IN (" + m_Terminal.DepartmentIDs + ")";
                        cardsColl.ReadCollection();
                        if (cardsColl.Count != 0)
                        {
                            if (TerminalLibrary.DatabaseConnections.Count > 1)
                                TerminalLibrary.SetApplicationUnits();
                            break;
                        }
                    }
                }
                // The message shows the main number, followed by "/code" when an alternative code
                // exists. failCardReadingCounts counts failures since the last good read. The
                // first two failures show a read-again message and raise it 0→1→2. From the third
                // on it stays at 2 and the not-registered text is shown until a successful read
                // resets it.
                if (cardsColl.Count == 0)
                {
                    string s = sCard + (string.IsNullOrEmpty(cardAltCode) ? string.Empty : "/" + cardAltCode);
                    if (failCardReadingCounts == 2)
                    {
                        failCardReadingReset = 0;
                        if (m_Terminal.CardReaderMode == CardReaderModes.UseCardReader)
                            OnShowMessage(Resources.YourCard + " (" + s + ")\r\n" + Resources.IsNotRegistered, true, s);
                        else
                            OnShowMessage(Resources.InvalidInput + " (" + s + ")\r\n" + Resources.PleaseTryAgain, true, s);
                    }
                    else
                    {
                        if (m_Terminal.CardReaderMode == CardReaderModes.UseCardReader)
                            OnShowMessage(Resources.FailToRead + " (" + s + ")\r\n" + Resources.PleaseTryAgain, true, s);
                        else if (m_Terminal.CardReaderMode == CardReaderModes.UseCardReaderAndKeypad)
                            OnShowMessage(Resources.FailToRead + " / " + Resources.InvalidInput + " (" + s + ")\r\n" + Resources.PleaseTryAgain, true, s);
                        else
                            OnShowMessage(Resources.InvalidInput + " (" + s + ")\r\n" + Resources.PleaseTryAgain, true, s);
                        failCardReadingCounts++;
                    }
                    // Keeps the message visible for five seconds before clearing the terminal
                    // text.
                    Thread.Sleep(5000);
                    m_Terminal.ResetText();
                    return false;
                }
                else
                    m_Card = GetValidCard(cardsColl);
                // When GetValidCard yields a new card and more than one valid card is listed, the
                // card with a pending first weighing is tried. If that is also new, the program
                // switches to multi-card mode.
                if (m_Card.IsNew
                    && m_ValidCards!=null
                    && m_ValidCards.CountElements > 1)
                {
                    m_Card = GetCardWithFirstWeighing(sCard);
                    if (m_Card.IsNew)
                        m_TerminalProgram.SetProgramMultiCard();
                }

                
                CheckMainScheduler();
                // Company and department context follow the card's department when it has one.
                if (!m_Card.Department.IsNew)
                {
                    BOLibrary.CurrentCompany = m_Card.Department.Company;
                    BOLibrary.CurrentDepartment = m_Card.Department;
                }
                // A successful identification resets the failure counters and the payment-SMS flag
                // for the new session.
                failCardReadingCounts = 0;
                failCardReadingReset = 0;
                m_FailurePaymentSMSSent = false;
                SetMeasurementUnits();
                // Newest open order for this card: matched by card reference in credit-card mode,
                // by vehicle or card reference in card-reader mode, and by vehicle only otherwise.
                GenericCollection ordersColl = new GenericCollection("Orders");
                if (m_Terminal.CardReaderMode == CardReaderModes.UseCreditCard)
                    ordersColl.Criteria = "CardRefNo = " + m_Card.RefNo + " AND Status <> " + ((int)OrderStatuses.Finished).ToString() + " AND RecordDeleted = 0";
                else if (m_Terminal.CardReaderMode == CardReaderModes.UseCardReader)
                    ordersColl.Criteria = "(VehicleID = " + m_Card.Vehicle.ID + " OR CardRefNo = " + m_Card.RefNo + ") AND Status <> " + ((int)OrderStatuses.Finished).ToString() + " AND RecordDeleted = 0";
                else ordersColl.Criteria = "Status <> " + ((int)OrderStatuses.Finished).ToString() + " AND VehicleID = " + m_Card.Vehicle.ID;
                // ValidityFirstWeighing is a window in minutes. With 120, only orders created in
                // the last 120 minutes count, so older first weighings are ignored.
                if (m_Terminal.ValidityFirstWeighing > 0)
                    ordersColl.Criteria += " AND datediff(mi, RecordCreated, getdate()) < " + m_Terminal.ValidityFirstWeighing;
                // IgnoreOnHoldWeighings is read with default 1; when it is "1", orders with status
                // 10 are excluded.
                if (DBAccess.GetAppSetting("IgnoreOnHoldWeighings", 1).Value == "1")
                    ordersColl.Criteria = ordersColl.Criteria + " AND Status <> 10";
                ordersColl.Criteria = ordersColl.Criteria + " AND UnFinished_DateTime IS NULL";
                // Only one row is read, the most recently created, so an older open order for the
                // same card or vehicle is not picked.
                ordersColl.TopCount = 1;
                ordersColl.OrderBy = "RecordCreated DESC";
                ordersColl.ReadCollection();
                if (ordersColl.Count == 0)
                {
                    // A second-weighing terminal accepts a card without an open order only when
                    // the vehicle uses fast tare on the card's department and has at least one
                    // stored vehicle weight. Every other case is refused.
                    if (m_Terminal.Direction == Directions.SecondWeighing)
                    {
                        if (!m_Card.Vehicle.UseFastTaraOnDepartment(m_Card.Department.ID) | (m_Card.Vehicle.UseFastTaraOnDepartment(m_Card.Department.ID) && m_Card.Vehicle.VehicleWeights.Count == 0))
                        {
                            OnShowMessage(Resources.TerminalMessage_NotAllowed2);
                            Reset();
                            return false;
                        }
                    }
                    m_Order = new Order();
                    m_Order.CardRefNo = m_Card.RefNo;
                    m_Order.Vehicle = m_Card.Vehicle;
                    m_Order.Department = m_Card.Department;
                    if (!m_Order.ValidForReplicationOnDepartment())
                        throw new InvalidOperationException(Resources.StepMessage_DepartmentReplication1 + "\r\n" + Resources.StepMessage_DepartmentReplication2);
                    m_OrderLine = new OrderLine();
                    m_OrderLine.CalcFormula = 0;
                    m_OrderLine.TypeOfWeighing = WeighingType.Manually;
                    m_OrderLine.AdjustmentWeight = decimal.Zero;
                    m_OrderLine.WheighingNo = 1;
                    m_Order.Lines.AddLine(m_OrderLine);
                    
                }
                else
                {
                    // An open order exists, so a first-weighing terminal refuses the card.
                    if (m_Terminal.Direction == Directions.FirstWeighing)
                    {
                        OnShowMessage(Resources.TerminalMessage_NotAllowed2);
                        Reset();
                        return false;
                    }
                    m_Order = (Order)ordersColl[0];
                    m_OrderLine = m_Order.Lines.GetLineByNumber(1);
                    // A single line without split values is a plain two-step weighing; marking it
                    // finished makes this pass the closing weighing.
                    if (m_Order.Lines.Count == 1
                        && string.IsNullOrEmpty(m_OrderLine.S1_Splits)
                        && string.IsNullOrEmpty(m_OrderLine.S2_Splits))
                    {
                        m_Order.Status = OrderStatuses.Finished;
                    }
                    else
                    {
                    if (m_Order.Lines.Count == 1
                        && (!string.IsNullOrEmpty(m_OrderLine.S1_Splits)
                            | !string.IsNullOrEmpty(m_OrderLine.S2_Splits))
                        && m_Terminal.SplitWeighing)
                    {
                        if (m_Card.Active)
                        {
                            throw new Exception(Resources.PleaseUseExitTerminal);
                        }
                    }
                    if (m_Order.Lines.Count == 2
                        && !string.IsNullOrEmpty(m_OrderLine.S1_Splits)
                        && m_OrderLine.S2_Weight == decimal.Zero
                        && !m_Terminal.SplitWeighing)
                    {
                        if (m_Card.Active)
                        {
                            throw new Exception(Resources.PleaseUseMiddleTerminal);
                        }
                    }
                    // One line with split values gets a second line with WheighingNo 2, and the
                    // order stays open.
                    if (m_Order.Lines.Count == 1
                        && (!string.IsNullOrEmpty(m_OrderLine.S1_Splits)
                            | !string.IsNullOrEmpty(m_OrderLine.S2_Splits)))
                    {
                        m_OrderLine = new OrderLine();
                        m_OrderLine.CalcFormula = 0;
                        m_OrderLine.TypeOfWeighing = WeighingType.Manually;
                        m_OrderLine.AdjustmentWeight = decimal.Zero;
                        m_OrderLine.WheighingNo = 2;
                        m_Order.Lines.AddLine(m_OrderLine);
                    }
                    else
                    {
                        if (m_Order.Lines.Count == 2
                            && !string.IsNullOrEmpty(m_OrderLine.S1_Splits)
                            && m_OrderLine.S2_Weight > decimal.Zero
                            && m_Terminal.SplitWeighing)
                        {
                            if (m_Card.Active)
                            {
                                throw new Exception(Resources.PleaseUseExitTerminal);
                            }
                        }
                        if (m_Order.Lines.Count == 2
                            && !string.IsNullOrEmpty(m_OrderLine.S1_Splits)
                            && m_OrderLine.S2_Weight > decimal.Zero)
                        {
                            m_OrderLine = m_Order.Lines.GetLineByNumber(2);
                            m_Order.Status = OrderStatuses.Finished;
                        }
                    }
                    }
                    // For an existing order, company, department and defaultDepartmentID come from
                    // the order rather than the card.
                    BOLibrary.CurrentCompany = m_Order.Department.Company;
                    BOLibrary.CurrentDepartment = m_Order.Department;
                    defaultDepartmentID = m_Order.Department.ID;
                }
                // tmr is started only here; every failure path has already returned or thrown.
                tmr.Enabled = true;
            }
            catch (SqlException x)
            {
                // Database errors go to the caller instead of being shown on the terminal.
                throw x;
            }
            catch (CustomException x)
            {
                // CustomException text is shown with the card number, and OnShowError gets the
                // single-argument form, whereas other exceptions pass true.
                OnShowMessage(x.Message, true, sCard);
                OnShowError(x);
                return false;
            }
            catch (Exception x)
            {
                OnShowMessage(x.Message);
                OnShowError(x, true);
                return false;
            }
            finally
            {
                // Runs on success, on every early return and after handled errors: a half-second
                // pause, then ManagerLibrary.MoveEventsIntoDatabase.
                Thread.Sleep(500);
                ManagerLibrary.MoveEventsIntoDatabase();
            }
            // Creates a fresh Projects collection for DoClientAction to enumerate when projects
            // are searched before clients.
            if(m_TerminalProgram.SearchProjectFirst)
                m_ProjectsColl = new GenericCollection("Projects");
            return true;
        }

        /// <summary>
        /// Called when get in input a credit card id number
        /// </summary>
        private bool DoBankCardAction(string sCard)
        {
            // Sets the UI culture so the resource texts below use the configured language.
            System.Threading.Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo;

            // All bank-card input uses the one card whose RefNo is BankTerminalBaxNumber. Without
            // it, the terminal shows out of order for three seconds, re-prepares the device,
            // restarts the program step and goes back to Ready.
            GenericCollection cardsColl = new GenericCollection("Cards");
            cardsColl.Criteria = "RecordDeleted = 0 AND RefNo = " + m_Terminal.BankTerminalBaxNumber;
            cardsColl.ReadCollection();

            if (cardsColl.Count == 0 )
            {
                OnShowMessage(Resources.OutOfOrder);
                Thread.Sleep(3000);
                PrepareDevice();
                m_TerminalProgram.RestartStep();
                m_Terminal.TerminalStatus = TerminalStatuses.Ready;
                return false;
            }
            else
            {
                OnShowMessageNoWait(Resources.WaitAMoment + "\r\n" + Resources.ComputerWorking);
                // The shared bank card sets the company and department context and resets the
                // counters, as a normal successful read does.
                m_Card = cardsColl[0] as Card;
                if (!m_Card.Department.IsNew)
                {
                    BOLibrary.CurrentCompany = m_Card.Department.Company;
                    BOLibrary.CurrentDepartment = m_Card.Department;
                }
                failCardReadingCounts = 0;
                failCardReadingReset = 0;
                m_FailurePaymentSMSSent = false;
                SetMeasurementUnits();
                GenericCollection ordersColl = new GenericCollection("Orders");
                // Open orders are matched by the raw bank-card string stored in Custom1, with
                // single quotes doubled for the SQL literal. The validity window, on-hold filter,
                // one-row limit and newest-first order work as in DoCardAction.
                ordersColl.Criteria = "Status <> " +
                                      ((int) OrderStatuses.Finished).ToString() +
                                      " AND Custom1 = '" +
                                      sCard.Replace("'", "''") + "'";
                if (m_Terminal.ValidityFirstWeighing > 0)
                    ordersColl.Criteria += " AND datediff(mi, RecordCreated, getdate()) < " +
                                           m_Terminal.ValidityFirstWeighing;
                if (DBAccess.GetAppSetting("IgnoreOnHoldWeighings", 1).Value == "1")
                    ordersColl.Criteria = ordersColl.Criteria + " AND Status <> 10";
                ordersColl.TopCount = 1;
                ordersColl.OrderBy = "RecordCreated DESC";
                ordersColl.ReadCollection();
                if (ordersColl.Count == 0)
                {
                    // A second weighing with no matching order, or a first weighing with one,
                    // cancels the pending bank transaction before resetting.
                    if (m_Terminal.Direction == Directions.SecondWeighing)
                    {
                        OnShowMessage(Resources.CardNoUsedToWeighIn + "\r\n" + Resources.Ticket_ContactPersonal);
                        m_Terminal.BankTerminal.CancelTransaction();
                        Reset();
                        return false;
                    }
                    // The new order also takes client and product from the bank card and stores
                    // the card string in Custom1, which is how the second weighing finds it.
                    m_Order = new Order();
                    m_Order.CardRefNo = m_Card.RefNo;
                    m_Order.Vehicle = m_Card.Vehicle;
                    m_Order.Department = m_Card.Department;
                    m_Order.Client = m_Card.Client;
                    m_Order.Custom1 = sCard;
                    if (!m_Order.ValidForReplicationOnDepartment())
                        throw new InvalidOperationException(Resources.StepMessage_DepartmentReplication1 + "\r\n" + Resources.StepMessage_DepartmentReplication2);
                    m_OrderLine = new OrderLine();
                    m_OrderLine.Product = m_Card.Product;
                    m_OrderLine.CalcFormula = 0;
                    m_OrderLine.TypeOfWeighing = WeighingType.Manually;
                    m_OrderLine.AdjustmentWeight = decimal.Zero;
                    m_OrderLine.WheighingNo = 1;
                    m_Order.Lines.AddLine(m_OrderLine);
                }
                else
                {
                    if (m_Terminal.Direction == Directions.FirstWeighing)
                    {
                        OnShowMessage(Resources.CardHasAWeighIn + "\r\n" + Resources.Ticket_ContactPersonal);
                        m_Terminal.BankTerminal.CancelTransaction();
                        Reset();
                        return false;
                    }
                    // An existing bank order is finished using its first line in collection order,
                    // without the split handling used for normal cards.
                    m_Order = (Order) ordersColl[0];
                    m_OrderLine = m_Order.Lines[0];
                    m_Order.Status = OrderStatuses.Finished;
                    BOLibrary.CurrentCompany = m_Order.Department.Company;
                    BOLibrary.CurrentDepartment = m_Order.Department;
                    defaultDepartmentID = m_Order.Department.ID;
                }
                // Unlike DoCardAction, this path stops tmr and advances the terminal program
                // itself.
                tmr.Enabled = false;
                // The order and remote order are passed by reference, so SetProgramType may
                // replace them.
                m_TerminalProgram.SetProgramType(m_Card, ref m_Order, ref m_RemoteOrder);
                // With a bank terminal and a non-zero minimum load, a lower scale reading is
                // refused. For example, MinLoad 500 and Weight 320 show the out-of-order text
                // followed by "(<500)".
                if (m_Terminal.BankTerminal != null
                    && m_Terminal.Scale.MinLoad != decimal.Zero
                    && m_Terminal.Scale.Weight < m_Terminal.Scale.MinLoad)
                {
                    OnShowMessage(Resources.OutOfOrder + " (<" + m_Terminal.Scale.MinLoad + ")");
                    Reset();
                    return false;
                }
                else
                {
                    // On success the card reader is locked, LockKeyboard gets false, and the
                    // program moves to its next step before returning true.
                    m_Terminal.LockCardReader(true);
                    m_Terminal.LockKeyboard(false);
                    m_TerminalProgram.NextStep();
                    return true;
                }
            }
        }

        /// <summary>
        /// Returns true when the step may continue with a client set, or with none in the
        /// empty-input case. Rejections show a message, pause five seconds and return false.
        /// SqlException is rethrown, and other exceptions are handled as in DoCardAction.
        /// </summary>
        private bool DoClientAction(string clientNumber)
        {
            try
            {
                // Empty input skips the client only for a new line with no first weight and a
                // vehicle without stored weights. The non-short-circuit & evaluates all four
                // operands, so m_Order and m_OrderLine must be set even for non-empty input.
                if (clientNumber.Length == 0 &
                    m_OrderLine.S1_Weight == decimal.Zero &
                    m_OrderLine.IsNew &
                    m_Order.Vehicle.VehicleWeights.Count == 0)
                    return true;
                // Other input must be non-empty and numeric, both checked through
                // TerminalLibrary.Test with the invalid-input text.
                TerminalLibrary.Test(clientNumber.Length > 0, Resources.InvalidInput);
                TerminalLibrary.Test(EDLibrary.IsNumeric(clientNumber), Resources.InvalidInput);
                
                if (m_TerminalProgram.SearchProjectFirst)
                {
                    // The first project whose client RefNo, as text, equals the input is used. Its
                    // client must be valid for the order's department and for the current date.
                    foreach (Project proj in m_ProjectsColl)
                    {
                        if (proj.Client.RefNo.ToString() == clientNumber)
                        {
                            if (!proj.Client.IsValidOnDepartment(m_Order.Department)
                                | !proj.Client.IsValidOnDate(DateTime.Now))
                            {
                                OnShowMessage(Resources.StepMessage_ClientProhibited1 + "\r\n" +
                                              Resources.StepMessage_ClientProhibited2, true,
                                              clientNumber);
                                Thread.Sleep(5000);
                                return false;
                            }

                            m_Order.Project = proj;
                            m_Order.Client = proj.Client;
                            m_Order.ClientGroup = m_Order.Client.ClientGroup;
                            // The credit check applies when CheckCreditOnTerminal is "1" for the
                            // department, the balance check fails and the reaction is Warning or
                            // Prohibited. Only Client is then cleared; Project and ClientGroup
                            // keep the values just assigned.
                            if (DBAccess.GetAppSetting("CheckCreditOnTerminal", 1, null, m_Order.Department, null).Value == "1" 
                                && !EDLibrary.IsValidBalance(m_Order, false) 
                                && (m_Order.Client.CreditLimit.Reaction == CreditReaction.Warning | m_Order.Client.CreditLimit.Reaction == CreditReaction.Prohibited))
                            {
                                OnShowError(new Exception(Resources.TerminalMessage_CustomerCredit1 + "\r\n" + Resources.TerminalMessage_CustomerCredit2), true);
                                m_Order.Client = null;
                                Thread.Sleep(5000);
                                return false;
                            }
                            OnShowMessage(m_Order.Project.RefNo + " - " + m_Order.Project.Name + "\r\n" + m_Order.Client.RefNo + " - " + m_Order.Client.Name);
                            return true;
                        }
                    }
                    // No project in the collection has a client with this number.
                    OnShowMessage(Resources.ClientDoesNot + "\r\n" + Resources.BelongsProject, true, clientNumber);
                    Thread.Sleep(5000);
                    return false;
                }
                else
                {
                    if (m_Terminal.Gardiane != null)
                        OnShowMessageNoWait(Resources.WaitAMomentGardiane + "\r\n" + Resources.ComputerWorkingGardiane);
                    else
                        OnShowMessageNoWait(Resources.WaitAMoment + "\r\n" + Resources.ComputerWorking);
                    GenericCollection clientsColl = new GenericCollection("Clients");
                    // The client number is compared as a numeric literal. Results are limited to
                    // the order's company unless data or clients are shared between companies, and
                    // the first row read is used.
                    clientsColl.Criteria = "RecordDeleted = 0 AND RefNo = " + clientNumber;
                    if (!EDLibrary.ShareDataBetweenCompanies & !EDLibrary.ShareClientsBetweenCompanies)
                        clientsColl.Criteria += " AND CompanyID = " + m_Order.Department.Company.ID;
                    clientsColl.ReadCollection();
                    if (clientsColl.Count == 0)
                    {
                        OnShowMessage(Resources.TerminalMessage_ClientNotExist1 + "\r\n" + Resources.TerminalMessage_ClientNotExist2, true, clientNumber);
                        Thread.Sleep(5000);
                        return false;
                    }
                    Client client = (Client)clientsColl[0];
                    // Checks through TerminalLibrary.Test that the client's Payment flag is not
                    // set, using the client's text with the not-valid message.
                    TerminalLibrary.Test(!client.Payment, client.ToString() + "\r\n" + Resources.IsNotValid);
                    // Besides department and date, the client must also be valid for the card used
                    // in this session.
                    if (!client.IsValidOnDepartment(m_Order.Department) | !client.IsValidOnDate(DateTime.Now) | !client.IsValidOnCard(m_Card))
                    {
                        OnShowMessage(Resources.StepMessage_ClientProhibited1 + "\r\n" + Resources.StepMessage_ClientProhibited2, true, clientNumber);
                        Thread.Sleep(5000);
                        return false;
                    }
                    m_Order.Client = client;
                    m_Order.ClientGroup = m_Order.Client.ClientGroup;
                    // Same credit rule as in project mode; on failure the client is removed from
                    // the order.
                    if (DBAccess.GetAppSetting("CheckCreditOnTerminal", 1, null, m_Order.Department, null).Value == "1" 
                        && !EDLibrary.IsValidBalance(m_Order, false) 
                        && (m_Order.Client.CreditLimit.Reaction == CreditReaction.Warning | m_Order.Client.CreditLimit.Reaction == CreditReaction.Prohibited))
                    {
                        OnShowError(new Exception(Resources.TerminalMessage_CustomerCredit1 + "\r\n" + Resources.TerminalMessage_CustomerCredit2),true);
                        m_Order.Client = null;
                        Thread.Sleep(5000);
                        return false;
                    }
                    // When the program has a County step and the client has a post code, the
                    // county number and post code are copied onto the order.
                    if (m_TerminalProgram.Contains(TerminalProgramSteps.County) && !client.PostCode.IsNew)
                    {
                        m_Order.CountyNo = client.PostCode.CountyNo.ToString();
                        m_Order.PostCode = client.PostCode;
                    }
                    OnShowMessage(Resources.Client + " - " + m_Order.Client.RefNo + "\r\n" + m_Order.Client.Name);
                }
            }
            catch (SqlException x)
            {
                // Database errors go to the caller, while the handlers below show the message and
                // return false.
                throw x;
            }
            catch (CustomException x)
            {
                OnShowMessage(x.Message, true, clientNumber);
                OnShowError(x);
                return false;
            }
            catch (Exception x)
            {
                OnShowMessage(x.Message);
                OnShowError(x, true);
                return false;
            }
            return true;
        }
    }
}
