/*
 * Handles the operator's input for single steps of the terminal program: card payment results,
 * transport zone, storage, adjustment weight, ordered quantities, inventory direction and storage,
 * and a shipment flow that talks to a RemoteOrderInforM3 remote order. Each handler checks the
 * entered text, writes the result into the shared m_Order, m_OrderLine or shipment index fields,
 * and returns true on success or false when the step must not proceed. SqlException is rethrown to
 * the caller in most handlers, while other exceptions are shown on the terminal and turn into a
 * false result. The shipment handlers depend on earlier steps: order selection sets
 * m_ShipmentOrderNumber, location selection creates or fills m_OrderLine, and loading uses both
 * before it loops back to the order line step or ends the program.
 */
using System;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System.Data.SqlClient;
using TelreTia.Common.AppManagement;
using TelreTia.Common.Settings;
using TelreTia.Common.Localization;
using TelreTia.Common.Editors;
using TelreTia.Common.RemoteOrders;
using System.Threading;
using System.Globalization;

namespace TelreTia.Devices
{
    public partial class TerminalController
    {
        /// <summary>
        /// Treats any terminal text containing "(ERROR:" as a failed payment, which always returns
        /// false; other text counts as a completed payment. In credit card mode the raw error is
        /// replaced by a generic failure and retry prompt, and other modes add a request to contact
        /// staff. On a failure during CardAuthorization the whole program is reset. On a failure in
        /// any other step, that step is restarted, the keyboard is unlocked, and one SMS is sent.
        /// On success this method advances the step itself with NextStep.
        /// </summary>
        private bool DoCardPaymentAction(string terminalText)
        {
            bool doAction = true;

            try
            {
                if (terminalText.Contains("(ERROR:"))
                {
                    if (m_Terminal.CardReaderMode == CardReaderModes.UseCreditCard && m_Order != null)
                    {
                        terminalText = Properties.Resources.TransactionFailed + "\r\n" +
                            Properties.Resources.TryAgainAnotherCard;
                        // Shows the client's remarks as help text next to the retry prompt, so the
                        // driver sees client-specific guidance while choosing another card.
                        m_Terminal.DisplayHelpEx(m_Order.Client.Remarks);
                    }

                    OnShowMessageNoWait(terminalText);

                    if (m_Terminal.CardReaderMode == CardReaderModes.UseCreditCard)
                        OnShowError(new System.Exception(terminalText), true);
                    else
                        OnShowError(new System.Exception(terminalText + "\r\n" + Properties.Resources.Ticket_ContactPersonal), true);

                    if (m_TerminalProgram.CurrentStep == TerminalProgramSteps.CardAuthorization)
                    {
                        // Reset runs before the early return, so an authorization failure ends the
                        // current order flow instead of staying in the step.
                        Reset();
                        return false;
                    }
                    else
                        m_TerminalProgram.RestartStep();

                    m_Terminal.LockKeyboard(false);
                    if (m_Terminal.CardReaderMode == CardReaderModes.UseCreditCard)
                        m_Terminal.DisplayHelpEx(m_Order.Client.Remarks);

                    // m_FailurePaymentSMSSent is set after the first contact with an SMS number,
                    // so at most one failure SMS goes out per flag state, even when several
                    // contacts qualify. For example, with three contacts where the second and
                    // third have numbers, only the second receives the message.
                    foreach (ClientContact contact in m_Order.Client.Contacts)
                    {
                        if (!string.IsNullOrEmpty(contact.TelSMS) && !m_FailurePaymentSMSSent)
                        {
                            EDLibrary.SendSMS(m_Order, Properties.Resources.TransactionFailed + " - " +
                                Properties.Resources.Ticket_WeighingNo + " " + m_Order.DepRunningNo +
                                ", " + Properties.Resources.Terminal + ": " + m_Order.CardRefNo, contact.TelSMS);

                            m_FailurePaymentSMSSent = true;
                        }
                    }

                    return false;
                }

                OnShowMessage("Betaling ferdig!");
                OnRecordInfo("Payment done!", terminalText);
            }
            catch (SqlException sqlEx)
            {
                throw sqlEx;
            }
            catch (System.Exception ex)
            {
                OnShowMessage(ex.Message);
                OnShowError(ex, true);
                return false;
            }

            // doAction is initialised to true and not changed in this method, so reaching this
            // point after a non-error text moves the program to the next step and returns true.
            if (doAction | m_Order.PaymentsValue >= m_OrderLine.TotalPrice() | m_Terminal.EndWeighingWhenNoAmount)
            {
                m_TerminalProgram.NextStep();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Empty input counts as "no zone" and lets the step pass. Numeric input is first looked up
        /// as a transport zone reference number within the order's company. The search is also
        /// limited to the department when RestrictedTransportZones is "1". A matching zone sets
        /// m_Order.Zone, and ZoneKm becomes that zone's price. Otherwise the number itself is kept
        /// as ZoneKm and the order is marked FixedPrice.
        /// </summary>
        private bool DoZoneKmAction(string zoneKm)
        {
            if (String.IsNullOrEmpty(zoneKm))
                return true;

            try
            {
                TerminalLibrary.Test(EDLibrary.IsNumeric(zoneKm), Properties.Resources.InvalidInput);

                GenericCollection transZones = new GenericCollection("TransportZones");
                // A decimal comma is turned into a dot so that input such as "12,5" reads as 12.5
                // in the criteria text.
                transZones.Criteria = "RecordDeleted = 0 AND RefNo = " + zoneKm.Replace(",", ".") +
                    " AND CompanyID = " + m_Order.Department.Company.ID;
                if (DBAccess.GetAppSetting("RestrictedTransportZones", 0, m_Order.Department.Company).Value == "1")
                    transZones.Criteria += " AND DepartmentID = " + m_Order.Department.ID;
                transZones.ReadCollection();
                if (transZones.Count > 0)
                {
                    // The global BOLibrary.UseVehicleType flag is saved here, then replaced by the
                    // department's UseVehicleType setting only for the price calculation, and
                    // restored afterwards.
                    bool useVehType = BOLibrary.UseVehicleType;
                    BOLibrary.UseVehicleType = DBAccess.GetAppSetting("UseVehicleType", 0, null, m_Order.Department).Value == "1";

                    m_Order.Zone = transZones[0] as TransportZone;
                    // The price is formatted with the invariant culture, so ZoneKm holds a dot
                    // decimal separator, matching the text stored in the no-zone branch below.
                    m_Order.ZoneKm = m_Order.GetTransportZonePrice(m_Order.Zone).
                        ToString(System.Globalization.CultureInfo.InvariantCulture);

                    BOLibrary.UseVehicleType = useVehType;
                }
                else
                {
                    m_Order.ZoneKm = zoneKm.Replace(",", ".");
                    m_Order.FixedPrice = true;
                }
            }
            catch (SqlException sqlEx)
            {
                throw sqlEx;
            }
            catch (CustomException cEx)
            {
                OnShowMessage(cEx.Message, true, zoneKm);
                OnShowError(cEx);
                return false;
            }
            catch (System.Exception ex)
            {
                OnShowMessage(ex.Message);
                OnShowError(ex, true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Empty input skips the storage step with true. Otherwise the first non-deleted storage
        /// with the entered reference number is looked up and assigned to m_Order.Storage, and its
        /// number and name are shown.
        /// </summary>
        private bool DoStorageAction(string storageNumber)
        {
            try
            {
                if (String.IsNullOrEmpty(storageNumber))
                    return true;

                TerminalLibrary.Test(storageNumber.Length > 0, Properties.Resources.InvalidInput);
                TerminalLibrary.Test(EDLibrary.IsNumeric(storageNumber), Properties.Resources.InvalidInput);

                // When m_Terminal.Gardiane is set, the Gardiane variants of the wait text are
                // shown. Otherwise the standard text is used.
                if (m_Terminal.Gardiane != null)
                    OnShowMessageNoWait(Properties.Resources.WaitAMomentGardiane + "\r\n" + Properties.Resources.ComputerWorkingGardiane);
                else
                    OnShowMessageNoWait(Properties.Resources.WaitAMoment + "\r\n" + Properties.Resources.ComputerWorking);

                GenericCollection storages = new GenericCollection("Storages");
                storages.Criteria = "RecordDeleted = 0 AND RefNo = " + storageNumber;
                // The product filter is only added for a saved product. For a new product any
                // storage with the number matches here, and the product check further down then
                // rejects a storage belonging to another product.
                if (!m_OrderLine.Product.IsNew)
                    storages.Criteria += " AND ProductID = " + m_OrderLine.Product.ID;
                // Storages are limited to the order's company unless ShareStoragesBetweenCompanies
                // reads "1".
                if (DBAccess.GetAppSetting("ShareStoragesBetweenCompanies", 1).Value != "1")
                    storages.Criteria += " AND CompanyID = " + m_Order.Department.Company.ID;
                storages.ReadCollection();
                if (storages.Count == 0)
                {
                    OnShowMessage(Properties.Resources.TerminalMessage_StorageNotExist1 + "\r\n"
                        + Properties.Resources.TerminalMessage_StorageNotExist2, true, storageNumber);
                    // Blocks for five seconds after the not-found message before returning false,
                    // so the thread stays busy while the message is on screen.
                    Thread.Sleep(5000);
                    return false;
                }

                if ((storages[0] as Storage).Product.ID != m_OrderLine.Product.ID)
                {
                    OnShowMessage(Properties.Resources.InvalidInput + "\r\n" + Properties.Resources.TerminalMessage_StorageNotExist3,
                         true, storageNumber);
                    Thread.Sleep(5000);
                    return false;
                }

                m_Order.Storage = (Storage)storages[0];
                OnShowMessage(m_Order.Storage.RefNo + "\r\n" + m_Order.Storage.Name);
            }
            catch (SqlException sqlEx)
            {
                throw sqlEx;
            }
            catch (CustomException cEx)
            {
                OnShowMessage(cEx.Message, true, storageNumber);
                OnShowError(cEx);
                return false;
            }
            catch (System.Exception ex)
            {
                OnShowMessage(ex.Message);
                OnShowError(ex, true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Converts the entered adjustment weight from display units into the default unit and
        /// stores it on the current order line. Empty input leaves the adjustment unchanged and
        /// returns true.
        /// </summary>
        private bool DoAdjustmentWeightAction(string adjWeight)
        {
            try
            {
                if (String.IsNullOrEmpty(adjWeight))
                    return true;

                TerminalLibrary.Test(adjWeight.Length > 0, Properties.Resources.InvalidInput);
                TerminalLibrary.Test(EDLibrary.IsNumeric(adjWeight), Properties.Resources.InvalidInput);

                if (m_Terminal.Gardiane != null)
                    OnShowMessageNoWait(Properties.Resources.WaitAMomentGardiane + "\r\n" + Properties.Resources.ComputerWorkingGardiane);
                else
                    OnShowMessageNoWait(Properties.Resources.WaitAMoment + "\r\n" + Properties.Resources.ComputerWorking);

                // The input is multiplied by m_DisplayUnitConversionFactor and divided by
                // m_DefaultUnit.BaseFactor. For example, "2" with a factor of 1000 and a base
                // factor of 1 stores 2000. A base factor of zero would throw and be reported
                // through the general catch.
                m_OrderLine.AdjustmentWeight = (Convert.ToDecimal(adjWeight) * m_DisplayUnitConversionFactor) / m_DefaultUnit.BaseFactor;
            }
            catch (SqlException sqlEx)
            {
                throw sqlEx;
            }
            catch (CustomException cEx)
            {
                OnShowMessage(cEx.Message, true, adjWeight);
                OnShowError(cEx);
                return false;
            }
            catch (System.Exception ex)
            {
                OnShowMessage(ex.Message);
                OnShowError(ex, true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stores the entered ordered quantity on the order, using the same display-to-default-unit
        /// conversion as the adjustment weight. Empty input keeps the current value and returns
        /// true.
        /// </summary>
        private bool DoOrderedQuantityAction(string quantity)
        {
            try
            {
                if (String.IsNullOrEmpty(quantity))
                    return true;

                TerminalLibrary.Test(quantity.Length > 0, Properties.Resources.InvalidInput);
                TerminalLibrary.Test(EDLibrary.IsNumeric(quantity), Properties.Resources.InvalidInput);

                if (m_Terminal.Gardiane != null)
                    OnShowMessageNoWait(Properties.Resources.WaitAMomentGardiane + "\r\n" + Properties.Resources.ComputerWorkingGardiane);
                else
                    OnShowMessageNoWait(Properties.Resources.WaitAMoment + "\r\n" + Properties.Resources.ComputerWorking);

                m_Order.OrderedQuantity = (Convert.ToDecimal(quantity) * m_DisplayUnitConversionFactor) / m_DefaultUnit.BaseFactor;
            }
            catch (SqlException sqlEx)
            {
                throw sqlEx;
            }
            catch (CustomException cEx)
            {
                OnShowMessage(cEx.Message, true, quantity);
                OnShowError(cEx);
                return false;
            }
            catch (System.Exception ex)
            {
                OnShowMessage(ex.Message);
                OnShowError(ex, true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Does the same as DoOrderedQuantityAction, but writes to OrderedQuantity2.
        /// </summary>
        private bool DoOrderedQuantity2Action(string quantity)
        {
            try
            {
                if (String.IsNullOrEmpty(quantity))
                    return true;

                TerminalLibrary.Test(quantity.Length > 0, Properties.Resources.InvalidInput);
                TerminalLibrary.Test(EDLibrary.IsNumeric(quantity), Properties.Resources.InvalidInput);

                if (m_Terminal.Gardiane != null)
                    OnShowMessageNoWait(Properties.Resources.WaitAMomentGardiane + "\r\n" + Properties.Resources.ComputerWorkingGardiane);
                else
                    OnShowMessageNoWait(Properties.Resources.WaitAMoment + "\r\n" + Properties.Resources.ComputerWorking);

                m_Order.OrderedQuantity2 = (Convert.ToDecimal(quantity) * m_DisplayUnitConversionFactor) / m_DefaultUnit.BaseFactor;
            }
            catch (SqlException sqlEx)
            {
                throw sqlEx;
            }
            catch (CustomException cEx)
            {
                OnShowMessage(cEx.Message, true, quantity);
                OnShowError(cEx);
                return false;
            }
            catch (System.Exception ex)
            {
                OnShowMessage(ex.Message);
                OnShowError(ex, true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only "1" or "2" are accepted: "1" sets m_Order.Direction to true and "2" sets it to
        /// false. There is no empty-input shortcut, so empty text fails the check.
        /// </summary>
        private bool DoInventoryDirection(string direction)
        {
            try
            {
                TerminalLibrary.Test(direction == "1" | direction == "2", Properties.Resources.InvalidInput);

                if (m_Terminal.Gardiane != null)
                    OnShowMessageNoWait(Properties.Resources.WaitAMomentGardiane + "\r\n" + Properties.Resources.ComputerWorkingGardiane);
                else
                    OnShowMessageNoWait(Properties.Resources.WaitAMoment + "\r\n" + Properties.Resources.ComputerWorking);

                m_Order.Direction = (direction == "1");
            }
            catch (SqlException sqlEx)
            {
                throw sqlEx;
            }
            catch (CustomException cEx)
            {
                OnShowMessage(cEx.Message, true, direction);
                OnShowError(cEx);
                return false;
            }
            catch (System.Exception ex)
            {
                OnShowMessage(ex.Message);
                OnShowError(ex, true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Picks the storage for an inventory line. Unlike DoStorageAction, the search is always
        /// limited to the order's company and the line's product. It also only accepts storages
        /// whose dbo.Fn_StockOnDate value for the current date is above zero. The result is set on
        /// m_OrderLine rather than on the order.
        /// </summary>
        private bool DoInventoryStorage(string storage)
        {
            try
            {
                TerminalLibrary.Test(storage.Length > 0, Properties.Resources.InvalidInput);
                TerminalLibrary.Test(EDLibrary.IsNumeric(storage), Properties.Resources.InvalidInput);

                OnShowMessageNoWait(Properties.Resources.WaitAMoment + "\r\n" + Properties.Resources.ComputerWorking);

                GenericCollection storages = new GenericCollection("Storages");
                storages.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Order.Department.Company.ID
                    + " AND RefNo = " + storage + " AND ProductID = " + m_OrderLine.Product.ID
                    + " AND dbo.Fn_StockOnDate(ID, getdate()) > 0";
                storages.ReadCollection();
                if (storages.Count == 0)
                {
                    OnShowMessage(Properties.Resources.TerminalMessage_StorageNotExist1 + "\r\n"
                        + Properties.Resources.TerminalMessage_StorageNotExist2, true, storage);
                    Thread.Sleep(5000);
                    return false;
                }

                m_OrderLine.Storage = storages[0] as Storage;
                OnShowMessage(m_OrderLine.Storage.RefNo + "\r\n" + m_OrderLine.Storage.Name);
            }
            catch (SqlException sqlEx)
            {
                throw sqlEx;
            }
            catch (CustomException cEx)
            {
                OnShowMessage(cEx.Message, true, storage.ToString());
                OnShowError(cEx);
                return false;
            }
            catch (System.Exception ex)
            {
                OnShowMessage(ex.Message);
                OnShowError(ex, true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The message text is not used. The step only locks the terminal keyboard and always
        /// passes.
        /// </summary>
        private bool DoProductDeliveryInfo(string message)
        {
            m_Terminal.LockKeyboard(true);
            return true;
        }

        /// <summary>
        /// Checks the entered shipment number against the RemoteOrderInforM3 remote order, with any
        /// other kind of remote order reported as an error. A shipment counts as invalid when the
        /// DRS100MI record set is null or empty after CheckRemoteOrder. In that case a message is
        /// shown for three seconds and false is returned.
        /// </summary>
        private bool DoShipmentAction(string terminalText)
        {
            try
            {
                if (m_RemoteOrder == null || !(m_RemoteOrder is RemoteOrderInforM3))
                    throw new System.Exception("Not implemented!");

                OnShowMessageNoWait(Properties.Resources.WaitAMoment + "\r\n" + Properties.Resources.ComputerWorking);
                (m_RemoteOrder as RemoteOrderInforM3).CheckRemoteOrder(terminalText, terminalText, "1");
                if ((m_RemoteOrder as RemoteOrderInforM3).m_DRS100MI.MIRecord == null ||
                    (m_RemoteOrder as RemoteOrderInforM3).m_DRS100MI.MIRecord.Count == 0)
                {
                    OnShowMessage(Properties.Resources.ShipmentNotExistsOrNotValid, true, terminalText);
                    Thread.Sleep(3000);
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                OnShowMessage(ex.Message);
                OnShowError(ex, true);
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Selects the order at m_ShipmentOrderIndex from the remote order's Orders keys and makes
        /// it current. It then writes an ExternalOrder record holding the group order number, the
        /// order number, line "1" and the remote JSON data. Finally it links that record, a notes
        /// text and the remote client to m_Order. m_ResetProgramAfter is raised to Int32.MaxValue
        /// once this succeeds.
        /// </summary>
        private bool DoShipmentOrderAction(string terminalText)
        {
            try
            {
                if (m_RemoteOrder == null || !(m_RemoteOrder is RemoteOrderInforM3))
                    throw new System.Exception("Not implemented!");

                OnShowMessageNoWait(Properties.Resources.WaitAMoment + "\r\n" + Properties.Resources.ComputerWorking);
                m_ShipmentOrderNumber = (m_RemoteOrder as RemoteOrderInforM3).Orders.Keys[m_ShipmentOrderIndex];
                (m_RemoteOrder as RemoteOrderInforM3).SetCurrentOrder(m_ShipmentOrderNumber);

                ExternalOrder eo = new ExternalOrder();
                eo.RecordStatus = "N";
                eo.RecordInfo = "1";
                eo.GroupOrderNo = (m_RemoteOrder as RemoteOrderInforM3).LoadRecord[M3Fields.OriginalCustomerOrder].Value;
                eo.OrderNo = m_ShipmentOrderNumber.ToString();
                eo.LineNo = "1";
                eo.ExternalData = (m_RemoteOrder as RemoteOrderInforM3).JSONData;
                eo.Write();

                m_Order.ExternalOrder = eo;
                // Notes are built as "original customer order / delivery number / load id" from
                // the current load record.
                m_Order.Notes = (m_RemoteOrder as RemoteOrderInforM3).LoadRecord[M3Fields.OriginalCustomerOrder].Value
                    + " / " + (m_RemoteOrder as RemoteOrderInforM3).LoadRecord[M3Fields.DeliveryNumber].Value + " / "
                    + (m_RemoteOrder as RemoteOrderInforM3).LoadRecord[M3Fields.LoadID].Value;
                m_Order.Client = (m_RemoteOrder as RemoteOrderInforM3).GetClient();

                m_ResetProgramAfter = Int32.MaxValue;
            }
            catch (System.Exception ex)
            {
                OnShowMessage(ex.Message);
                OnShowError(ex, true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Makes the location at m_ShipmentLocationIndex current, then gives m_OrderLine the remote
        /// product. A first-session line with weighing number 1 is created and added to the order
        /// only when no line exists yet.
        /// </summary>
        private bool DoShipmentOrderLocationAction(string terminalText)
        {
            try
            {
                if (m_RemoteOrder == null || !(m_RemoteOrder is RemoteOrderInforM3))
                    throw new System.Exception("Not implemented!");

                OnShowMessageNoWait(Properties.Resources.WaitAMoment + "\r\n" + Properties.Resources.ComputerWorking);
                (m_RemoteOrder as RemoteOrderInforM3).SetCurrentLoadLocation(m_ShipmentLocationIndex);

                if (m_OrderLine == null)
                {
                    m_OrderLine = new OrderLine();
                    m_OrderLine.CalcFormula = 0;
                    m_OrderLine.TypeOfWeighing = WeighingType.FirstSession;
                    m_OrderLine.AdjustmentWeight = 0;
                    m_OrderLine.WheighingNo = 1;
                    m_Order.Lines.AddLine(m_OrderLine);
                }
                m_OrderLine.Product = (m_RemoteOrder as RemoteOrderInforM3).GetProduct();
                // The location value is split on '|' and its second field is kept. For example,
                // "A|B|C" gives "B". A value without '|' makes the index access throw, which is
                // reported by the catch below.
                m_OrderLine.Notes2 = (m_RemoteOrder as RemoteOrderInforM3).Locations.Values[m_ShipmentLocationIndex].
                    ToString().Split('|')[1];
            }
            catch (System.Exception ex)
            {
                OnShowMessage(ex.Message);
                OnShowError(ex, true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Completes one shipment load: it weighs, saves the order as weighed, and reports the load
        /// start and completion to the remote order. If the remote order still has loads for the
        /// current order number, a fresh order line is prepared and the program jumps back to
        /// ShipmentOrderLine. Otherwise the program ends and resets. Every path returns false,
        /// because the next step is set here directly.
        /// </summary>
        private bool DoShipmentLoadAction(string terminalText)
        {
            try
            {
                if (m_RemoteOrder == null || !(m_RemoteOrder is RemoteOrderInforM3))
                    throw new System.Exception("Not implemented!");

                // The line's first weight is converted back into scale units (the inverse of the
                // input conversion) and compared with the live scale reading. When they are equal,
                // the step restarts instead of recording a load with the same weight as the first
                // weighing.
                if (m_Terminal.Scale.Weight == m_OrderLine.S1_Weight / m_DisplayUnitConversionFactor * m_DefaultUnit.BaseFactor)
                {
                    m_TerminalProgram.RestartStep();
                    return false;
                }

                OnShowMessageNoWait(Properties.Resources.WaitAMoment + "\r\n" + Properties.Resources.ComputerWorking);
                DoWeighingAction(string.Empty);
                m_Order.Status = OrderStatuses.Weighed;
                SaveOrder();

                // Remote reporting errors are only recorded, so the order saved just above stays
                // saved even when the remote update fails.
                try
                {
                    (m_RemoteOrder as RemoteOrderInforM3).SetCurrentLoadBegin();
                    (m_RemoteOrder as RemoteOrderInforM3).SetCurrentLoadComplete(m_OrderLine);
                }
                catch (System.Exception ex)
                {
                    OnRecordException(ex);
                }

                if ((m_RemoteOrder as RemoteOrderInforM3).GetLoadCounts(m_ShipmentOrderNumber) > 0)
                {
                    m_Order.Lines.RemoveLine(m_OrderLine);
                    m_OrderLine = new OrderLine();
                    m_OrderLine.CalcFormula = 0;
                    m_OrderLine.TypeOfWeighing = WeighingType.FirstSession;
                    m_OrderLine.AdjustmentWeight = 0;
                    // The new weighing number is one above the highest stored for this order, and
                    // ISNULL gives 1 when none exist. For example, stored numbers 1 and 2 give 3.
                    m_OrderLine.WheighingNo = Convert.ToInt32(Engine.ExtecuteSQLReturnResult("SELECT ISNULL(max(WheighingNo), 0) + 1 FROM OrderLines WHERE OrderID = " + m_Order.ID));
                    m_Order.Lines.AddLine(m_OrderLine);
                    // Both shipment indices go back to zero, so the next order line and location
                    // selection start from the first entry.
                    m_ShipmentOrderLineNumber = 0;
                    m_ShipmentLocationIndex = 0;
                    m_TerminalProgram.SetCurrentStep(TerminalProgramSteps.ShipmentOrderLine);
                    return false;
                }

                m_Order.Status = OrderStatuses.Weighed;
                TerminalProgramEnd();
                Reset();
                return false;
            }
            catch (System.Exception ex)
            {
                OnShowMessage(ex.Message);
                OnShowError(ex, true);
                return false;
            }
        }

        /// <summary>
        /// Sets the remote order's current load from m_ShipmentOrderNumber and
        /// m_ShipmentOrderLineNumber, which must already have been set by the order selection step.
        /// Failures are shown and return false.
        /// </summary>
        private bool DoShipmentOrderLineAction(string terminalText)
        {
            try
            {
                if (m_RemoteOrder == null || !(m_RemoteOrder is RemoteOrderInforM3))
                    throw new System.Exception("Not implemented!");

                OnShowMessageNoWait(Properties.Resources.WaitAMoment + "\r\n" + Properties.Resources.ComputerWorking);
                (m_RemoteOrder as RemoteOrderInforM3).SetCurrentLoad(m_ShipmentOrderNumber, m_ShipmentOrderLineNumber);
            }
            catch (System.Exception ex)
            {
                OnShowMessage(ex.Message);
                OnShowError(ex, true);
                return false;
            }

            return true;
        }
    }
}
