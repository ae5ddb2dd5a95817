/*
 * Finishes a weighing on the terminal: it adds scheduled products to the current order, completes
 * exported or remote orders, builds and prints receipts, sets up measurement units and formats,
 * and reads weights from the scale. All methods share the controller's state, mainly m_Order,
 * m_OrderLine, m_Terminal, m_Card, m_DefaultUnit and the display format fields.
 * SetMeasurementUnits has to run before the ticket builders and AquireWeightInDefaultMU, because
 * they read m_DefaultUnit, m_DisplayScaleFormat and m_DisplayUnitConversionFactor. Print reloads
 * the order and then calls either PrintCreditLimit or PrintGenericTicket. PrintGenericTicket looks
 * up a receipt template for this machine and department and hands it either to the report engine
 * or to OrderPrint.
 */
using System;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Devices.Common;
using TelreTia.Common.Editors;
using System.Data.SqlTypes;
using System.IO;
using System.Windows.Forms;
using TelreTia.Common.Payments;
using TelreTia.Common.RemoteOrders;
using System.Diagnostics;
using TelreTia.Common.AppManagement;
using TelreTia.Common.Settings;
using System.Threading;
using TelreTia.Common.UIControls;

namespace TelreTia.Devices
{
    public partial class TerminalController
    {
        #region Private routines


        /// <summary>
        /// Appends one automatic line to m_Order for each product that GetAutoAddScheduledProducts
        /// returns for the current time, prices each line, and then writes the order once. Weighing
        /// numbers continue from the current line count: on an order with 2 lines, two scheduled
        /// products get WheighingNo 3 and 4. When no products are returned, the order is still
        /// written.
        /// </summary>
        private void AddScheduledProducts()
        {
            GenericCollection products;
            OrderLine line;
            int weighingNo;

            products = m_Order.GetAutoAddScheduledProducts(DateTime.Now);
            weighingNo = m_Order.Lines.Count;

            foreach (Product prod in products)
            {
                line = new OrderLine();
                line.Order = m_Order;
                m_Order.Lines.AddLine(line);
                line.Product = prod;
                line.Direction = 1;
                line.ProductDirection = 1;

                decimal priceInDefaultUnit;
                decimal basePrice;
                PriceListDetail prdDiscountTable;

                // The base price for this client, project and department at the current time is
                // converted to the default unit through the product's unit. The price-list detail
                // supplies the discount type and value that the branches below use.
                priceInDefaultUnit = BOLibrary.PriceToDefaultMU(line.Product.ProductBasePrice(m_Order.Client, m_Order.Project, m_Order.Department, DateTime.Now), line.Product.Unit);
                prdDiscountTable = line.Product.ProductPriceList(m_Order.Client, m_Order.Project, m_Order.Department, DateTime.Now);
                basePrice = 0;

                //calculate line MU amount
                if (prdDiscountTable.Type == DiscountType.Ratio)
                {
                    // With a Ratio discount the value is a percentage and the unit price stays
                    // undiscounted: a price of 200 with a value of 10 keeps ProdUnitPrice 200,
                    // stores DiscountValue 10 and gives basePrice 200 - 20 = 180.
                    line.ProdUnitPrice = priceInDefaultUnit;
                    line.DiscountValue = prdDiscountTable.Value;
                    basePrice = priceInDefaultUnit - (priceInDefaultUnit * prdDiscountTable.Value) / 100;
                }
                else if (prdDiscountTable.Type == DiscountType.BasePriceReplacement)
                {
                    // With a BasePriceReplacement discount the unit price stays as read, and the
                    // stored discount value is converted to the default unit. basePrice subtracts
                    // the unconverted value.
                    line.ProdUnitPrice = priceInDefaultUnit;
                    line.DiscountValue = BOLibrary.PriceToDefaultMU(prdDiscountTable.Value, line.Product.Unit);
                    basePrice = priceInDefaultUnit - prdDiscountTable.Value;
                }
                else
                {
                    // For any other discount type the value is taken directly off the unit price:
                    // 200 with a value of 15 gives ProdUnitPrice 185 and DiscountValue 0.
                    line.ProdUnitPrice = priceInDefaultUnit - prdDiscountTable.Value;
                    line.DiscountValue = 0;
                    basePrice = priceInDefaultUnit - prdDiscountTable.Value;
                }
                line.DiscountType = prdDiscountTable.Type;

                // Both sides of & are evaluated. A product whose unit category is 0 and whose
                // product category is Normal is priced by weight: S1_Weight becomes the order's
                // TotalNet(1), reached through m_OrderLine, so m_OrderLine must be set. For
                // example, 185 × 12 gives a BaseAmount of 2220. Every other product counts as one
                // piece at the unit price.
                if (prod.Unit.Category == 0 & prod.Category == ProductCategory.Normal)
                {
                    line.S2_Weight = 0;
                    line.S1_Weight = m_OrderLine.Order.Lines.TotalNet(1);
                    line.BaseAmount = line.ProdUnitPrice * line.S1_Weight;
                }
                else
                {
                    line.M3stk = 1;
                    line.BaseAmount = line.ProdUnitPrice;
                }
                // Whichever branch ran, the line's stored discount is reset here to a zero Ratio.
                // The branch result survives only in ProdUnitPrice and BaseAmount.
                line.DiscountValue = 0;
                line.DiscountType = DiscountType.Ratio;

                line.TypeOfWeighing = WeighingType.Automatic;

                line.VATPercent = prod.VATPercent;
                line.Category = prod.Category;
                line.CalcFormula = prod.CalcFormulaId;
                line.S1_Datetime = line.S2_Datetime = DateTime.Now;
                line.AddProduct = true;
                // The pre-increment gives the first added line the number one past the existing
                // line count.
                line.WheighingNo = ++weighingNo;
            }

            // One Write persists the order together with every line added in the loop.
            m_Order.Write();
        }

        /// <summary>
        /// Completes the order according to the department's export type. The SaPPload and
        /// BaxInterface cases call m_RemoteOrder directly, so they need it to be set. For SaPPload,
        /// a false result from EndWeighing pulses the digital outputs and throws an error that
        /// tells the user to contact staff. For BaxInterface the result is ignored.
        /// </summary>
        private void ProcessRemoteOrder()
        {
            try
            {
                switch (m_Order.Department.ExportType)
                {
                    case ExportTypes.SaPPload:
                        if (!m_RemoteOrder.EndWeighing(m_Order))
                        {
                            SendOutputToDIO();

                            throw new Exception(Properties.Resources.Error + "\r\n" + Properties.Resources.Ticket_ContactPersonal);
                        }
                        break;
                    case ExportTypes.BaxInterface:
                        m_RemoteOrder.EndWeighing(m_Order);
                        break;
                    default:
                        // Only a closed order is ended through a remote order on the default path.
                        // With no remote order, an external order that has already been stored is
                        // marked as processed instead.
                        if (m_RemoteOrder != null && m_Order.Status == OrderStatuses.Close)
                        {
                            // Removing the handler before adding it keeps exactly one
                            // subscription, however often this method runs. Removing a handler
                            // that was never added does nothing.
                            m_RemoteOrder.LogRequest -= new LogEventHandler(m_RemoteOrder_LogRequest);
                            m_RemoteOrder.LogRequest += new LogEventHandler(m_RemoteOrder_LogRequest);

                            m_RemoteOrder.EndWeighing(m_Order);
                        }
                        if (m_RemoteOrder == null && !m_Order.ExternalOrder.IsNew)
                        {
                            // A closed order is marked ReadWritedBack. An order in any other
                            // status is marked Read.
                            m_Order.ExternalOrder.Processed = m_Order.Status == OrderStatuses.Close ? ProcessStates.ReadWritedBack : ProcessStates.Read;
                            m_Order.ExternalOrder.Write();
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                //if the error concerns export process do not print the ticket
                throw ex;
            }
        }

        /// <summary>
        /// Runs only while the order is still Open. Each digital IO device has output 0 switched
        /// on, held for 5 seconds and switched off, one device after another. This blocks the
        /// calling thread for 5 seconds per device, so three devices take 15 seconds.
        /// </summary>
        private void SendOutputToDIO()
        {
            if (m_Order.Status == OrderStatuses.Open)
            {
                foreach (TelreTia.Devices.Common.Device device in ScaleLibrary.DigitalIOs.Values)
                {
                    ((device as DigitalIO)).SetOutput(0, true);
                    Thread.Sleep(5000);
                    (device as DigitalIO).SetOutput(0, false);
                }
            }
        }

        /// <summary>
        /// Reports a remote-order log entry as a new exception, whose message is the remote order's
        /// text form joined to the logged message, through OnRecordException.
        /// </summary>
        private void m_RemoteOrder_LogRequest(object sender, LogEventArgs e)
        {
            OnRecordException(new Exception(m_RemoteOrder.ToString() + " - " + e.ExceptionToLog.Message));
        }

        /// <summary>
        /// Prints the generic ticket, not the credit-limit ticket.
        /// </summary>
        private void Print()
        {
            Print(false);
        }

        /// <summary>
        /// Requires both the terminal and the card and throws otherwise. m_PrintInProgress stays
        /// true only while printing runs; the finally block clears it even when printing throws.
        /// The order is reloaded first so the ticket shows its stored state.
        /// </summary>
        private void Print(bool printCreditLimit)
        {
            if (m_Terminal == null) throw new Exception(Properties.Resources.TerminalWasNotInitialized);
            if (m_Card == null) throw new Exception(Properties.Resources.CardWasNotInitialized);

            m_PrintInProgress = true;

            try
            {
                if (m_Order != null) m_Order.Reload();

                if (printCreditLimit) PrintCreditLimit(); else PrintGenericTicket(null);
            }
            finally
            {
                m_PrintInProgress = false;
            }
        }

        /// <summary>
        /// Builds a receipt from inline $-tokens and resource text that shows the card, the vehicle
        /// and the client, and sends it to the terminal printer. The status is set to Printing
        /// before ReceiptPrint and back to Ready after it.
        /// </summary>
        private void PrintCreditLimit()
        {
            string ticket;

            ticket = string.Empty;

            if (m_Terminal.HasDisplay) ticket = ticket + "$NOR";
            ticket = ticket + "$SDB";
            ticket = ticket + "$LF2";
            ticket = ticket + Properties.Resources.Ticket_ContactPersonal;
            ticket = ticket + "\n";
            ticket = ticket + "$DFT";
            ticket = ticket + "$T42";
            ticket = ticket + Properties.Resources.Ticket_IDCard.PadRight(15) + m_Card.RefNo;
            ticket = ticket + "\n";
            ticket = ticket + Properties.Resources.Ticket_Vehicle.PadRight(15) + m_Order.Vehicle.RefNo + " - " + m_Order.Vehicle.Name;
            ticket = ticket + "\n";
            ticket = ticket + "$LF1";
            ticket = ticket + Properties.Resources.Ticket_Client.PadRight(15) + m_Order.Client.RefNo + " - " + m_Order.Client.Name;
            ticket = ticket + "\n";
            ticket = ticket + "$LF2";
            ticket = ticket + "$SDB";
            ticket = ticket + Properties.Resources.Ticket_ContactPersonal;

            int linesToJump = 0;

            try
            {
                // FeedLength is read per department with a default of "0". A value that cannot be
                // converted leaves 0 and adds no feed. A positive value such as 3 appends "$LF3"
                // before the cut token.
                linesToJump = Convert.ToInt32(DBAccess.GetDBSettings(m_Order.Department.ID, "FeedLength", "0"));
            }
            catch
            {
                //nop
            }
            if (linesToJump > 0) ticket = ticket + "$LF" + linesToJump;

            ticket = ticket + "$CUT";
            ticket = ticket + "$SDB";
            ticket = ticket + Properties.Resources.Ticket_WeighingTicket + "$EOR";

            m_Terminal.TerminalStatus = TerminalStatuses.Printing;
            m_Terminal.ReceiptPrint(ticket);
            m_Terminal.TerminalStatus = TerminalStatuses.Ready;
        }

        /// <summary>
        /// Builds a single-weigh ticket from the first weighing only (S1), with vehicle, trailer,
        /// haulier, supplier and notes, and sends it to the printer. The company name follows the
        /// cut token.
        /// </summary>
        private void PrintPublicTicket()
        {
            string ticket;

            ticket = string.Empty;

            ticket = ticket + "$LF1";
            ticket = ticket + "$SDB";
            ticket = ticket + "Single Weigh Ticket";
            ticket = ticket + "$LF2";
            ticket = ticket + "\n";

            // Terminals with a display get the $RDU token; the others get $DFT followed by $T42.
            // PrintTicket makes the same choice.
            if (m_Terminal.HasDisplay) ticket = ticket + "$RDU"; else
            {
                ticket = ticket + "$DFT";
                ticket = ticket + "$T42";
            }
            ticket = ticket + Properties.Resources.Ticket_Vehicle.PadRight(15) + m_Order.Vehicle.RegNo;
            ticket = ticket + "\n";
            ticket = ticket + "Trailer:".PadRight(15) + m_Order.Vehicle.Name;
            ticket = ticket + "\n";

            ticket = ticket + Properties.Resources.Ticket_Haulier.PadRight(15) + m_Order.Notes2;
            ticket = ticket + "\n";

            ticket = ticket + "Supplier".PadRight(15) + m_Order.Client.RefNo;
            ticket = ticket + "\n";
            ticket = ticket + "               " + m_Order.Client.Name;
            ticket = ticket + "\n";
            ticket = ticket + "$LF1";

            ticket = ticket + Properties.Resources.Ticket_Notes.PadRight(15) + m_Order.Notes;
            ticket = ticket + "\n";
            ticket = ticket + "$LF1";
            // A blank scale weighing ID is replaced by "MANUAL" on m_OrderLine itself, so the
            // change stays on the line after printing.
            if (m_OrderLine.S1_ScaleWeighingID.Trim().Length == 0) m_OrderLine.S1_ScaleWeighingID = "MANUAL";
            // The label is padded to 6 characters and the ID is left-padded to 6, followed by the
            // date, the weight scaled by the default unit's Factor and its symbol in lower case.
            // With an S1_Weight of 12.5, a Factor of 1000 and a format of "###,##0", the weight
            // prints as 12,500 under a culture that uses comma grouping.
            ticket = ticket + "Weight".PadRight(6) + m_OrderLine.S1_ScaleWeighingID.PadLeft(6) + " " + m_OrderLine.S1_Datetime.ToString("dd/MM/yyyy HH:mm")
                + " " + (m_OrderLine.S1_Weight * m_DefaultUnit.Factor).ToString(m_DisplayScaleFormat) + " " + m_DefaultUnit.Symbol.ToLower();
            ticket = ticket + "\n";
            ticket = ticket + "\n";


            ticket = ticket + "$SDB";
            ticket = ticket + "\n\n\n\n\n\n\n\n\n\n\n\n";

            if (m_Terminal.HasDisplay) ticket = ticket + "$RDU"; else
            {
                ticket = ticket + "$DFT";
                ticket = ticket + "$T42";
            }
            ticket = ticket + "$CUT";
            ticket = ticket + m_Order.Department.Company.Name + "$EOR";

            m_Terminal.ReceiptPrint(ticket);
        }

        /// <summary>
        /// Rereads the order by ID, then prints the ticket number, vehicle, product, haulier,
        /// supplier and optional delivery notes, followed by the gross, tare and net lines built
        /// from m_OrderLine's two weighings.
        /// </summary>
        private void PrintTicket()
        {
            m_Order.Read(m_Order.ID);

            string ticket;
            decimal net;
            decimal weightBrut, weightTara;
            DateTime startBrut, startTara;
            string idbrut, idtara;

            ticket = string.Empty;
            ticket = ticket + "$LF1";
            ticket = ticket + "$SDB";
            ticket = ticket + Properties.Resources.Ticket_TicketNo.PadRight(12) + m_Order.ID.ToString("000000");
            ticket = ticket + "$LF2";
            ticket = ticket + "\n";
            if (m_Terminal.HasDisplay) ticket = ticket + "$RDU"; else
            {
                ticket = ticket + "$DFT";
                ticket = ticket + "$T42";
            }
            ticket = ticket + Properties.Resources.Ticket_Vehicle.PadRight(15) + m_Order.Vehicle.RegNo;
            ticket = ticket + "\n";
            ticket = ticket + Properties.Resources.Ticket_Product.PadRight(15) + m_OrderLine.ProductCode;
            ticket = ticket + "\n";
            ticket = ticket + "               " + m_OrderLine.Product.Name;
            ticket = ticket + "\n";
            // The haulier reference is left empty for a haulier that has not been stored, but its
            // name is still printed on the next line.
            ticket = ticket + Properties.Resources.Ticket_Haulier.PadRight(15) + (m_Order.Haulier.IsNew ? string.Empty : m_Order.Haulier.RefNo.ToString());
            ticket = ticket + "\n";
            ticket = ticket + "               " + m_Order.Haulier.Name;
            ticket = ticket + "\n";
            ticket = ticket + Properties.Resources.Ticket_Supplier.PadRight(15) + m_Order.Client.RefNo;
            ticket = ticket + "\n";
            ticket = ticket + "               " + m_Order.Client.Name;
            ticket = ticket + "\n";
            if (m_Order.OrderTxt.Length > 0)
            {
                ticket = ticket + Properties.Resources.Ticket_DNotes.PadRight(15) + m_Order.OrderTxt;
                ticket = ticket + "\n";
            }
            ticket = ticket + "$LF1";

            // A linked order contributes the absolute difference between the two weights on its
            // first line, so it must have at least one line. For example, 30 and 12 give 18.
            // Without a stored linked order this value is 0.
            if (m_Order.LinkedOrder != null && m_Order.LinkedOrder.ID > 0)
            {
                net = Math.Abs(m_Order.LinkedOrder.Lines[0].S1_Weight - m_Order.LinkedOrder.Lines[0].S2_Weight);
            }
            else net = 0;


            // S1 counts as gross only when it is heavier than S2 and the vehicle does not use fast
            // tare on this department. Otherwise S2 is gross and S1 is tare. Both sides of & are
            // evaluated.
            if (m_OrderLine.S1_Weight > m_OrderLine.S2_Weight & !m_Order.Vehicle.UseFastTaraOnDepartment(m_Order.Department.ID))
            {
                weightBrut = m_OrderLine.S1_Weight;
                startBrut = m_OrderLine.S1_Datetime;
                idbrut = m_OrderLine.S1_ScaleWeighingID;

                weightTara = m_OrderLine.S2_Weight;
                startTara = m_OrderLine.S2_Datetime;
                idtara = m_OrderLine.S2_ScaleWeighingID;
            }
            else
            {
                weightBrut = m_OrderLine.S2_Weight;
                startBrut = m_OrderLine.S2_Datetime;
                idbrut = m_OrderLine.S2_ScaleWeighingID;

                weightTara = m_OrderLine.S1_Weight;
                startTara = m_OrderLine.S1_Datetime;
                idtara = m_OrderLine.S1_ScaleWeighingID;
            }
            // Blank IDs print as MANUAL here through local variables only; the order line keeps
            // its blank IDs.
            if (idbrut.Trim().Length == 0) idbrut = "MANUAL";
            if (idtara.Trim().Length == 0) idtara = "MANUAL";

            ticket = ticket + Properties.Resources.Ticket_WeightBrut.PadRight(6) + idbrut.PadLeft(6) + " " + startBrut.ToString("dd/MM/yyyy HH:mm")
                + " " + (weightBrut * m_DefaultUnit.Factor).ToString(m_DisplayScaleFormat) + " " + m_DefaultUnit.Symbol.ToLower();
            ticket = ticket + "\n";
            ticket = ticket + Properties.Resources.Ticket_WeightTara.PadRight(6) + idtara.PadLeft(6) + " " + startTara.ToString("dd/MM/yyyy HH:mm")
                + " " + (weightTara * m_DefaultUnit.Factor).ToString(m_DisplayScaleFormat) + " " + m_DefaultUnit.Symbol.ToLower();
            ticket = ticket + "\n";
            // The separate linked-net line is printed only when the linked order gave a nonzero
            // value.
            if (net != 0)
            {
                ticket = ticket + Properties.Resources.Ticket_Net1.PadRight(29) + (net * m_DefaultUnit.Factor).ToString(m_DisplayScaleFormat) + " " + m_DefaultUnit.Symbol.ToLower();
                ticket = ticket + "\n";
            }
            ticket = ticket + "----------------------------------------";
            ticket = ticket + "\n";
            ticket = ticket + "$SDB";
            // The net is the absolute value of gross minus tare minus the linked net: 40 - 15 - 18
            // gives 7, scaled by the default unit's Factor.
            ticket = ticket + Properties.Resources.Ticket_WeightNett.PadRight(6) + "      " + (Math.Abs(weightBrut - weightTara - net) * m_DefaultUnit.Factor).ToString(m_DisplayScaleFormat) + " " + m_DefaultUnit.Symbol.ToLower();
            ticket = ticket + "\n";
            ticket = ticket + "\n";
            ticket = ticket + "\n";
            ticket = ticket + "\n";
            ticket = ticket + "\n";
            ticket = ticket + "\n";
            ticket = ticket + "\n";
            if (m_Terminal.HasDisplay) ticket = ticket + "$RDU"; else
            {
                ticket = ticket + "$DFT";
                ticket = ticket + "$T42";
            }

            ticket = ticket + "$CUT";
            ticket = ticket + m_Order.Department.Company.Name + "$EOR";

            // Debug.Print is compiled only into DEBUG builds.
            System.Diagnostics.Debug.Print(ticket);

            m_Terminal.ReceiptPrint(ticket);
        }


        /// <summary>
        /// Prints receipts for the given order, or for a fresh copy of m_Order read by ID when
        /// orderToPrint is null. usingLastReadOrder is true only when the caller supplied an order.
        /// In that case a missing template shows a message for 3 seconds instead of throwing, and
        /// the message area is cleared when printing ends.
        /// </summary>
        public void PrintGenericTicket(Order orderToPrint)
        {
            // A card set to zero tickets prints nothing. The current order is not printed while it
            // is still open unless the card allows tickets on the way in.
            if (m_Card != null && m_Card.NoOfTickets == 0) return;

            if (orderToPrint == null && m_Order.Status == OrderStatuses.Open && m_Card != null && !m_Card.TicketsIn) return;

            OnShowMessage(Properties.Resources.TerminalMessage_Printing1 + "\r\n" + Properties.Resources.TerminalMessage_Printing2);

            bool usingLastReadOrder = true;

            if (orderToPrint == null)
            {
                orderToPrint = new Order();
                orderToPrint.Read(m_Order.ID);

                usingLastReadOrder = false;
            }

            // Without a card one ticket is printed; with a card, NoOfTickets copies are printed.
            int noOfTickets = m_Card == null ? 1 : m_Card.NoOfTickets;
            for (int i = 1; i <= noOfTickets; i++)
            {

                GenericCollection settings;

                settings = new GenericCollection("AppSettings");
                // The template is found by the name "<machine name> DMRecipt" together with the
                // department ID and the terminal's device class name. Single quotes are doubled so
                // the values stay inside their SQL string literals.
                settings.Criteria = "Name = '" + Environment.MachineName.Replace("'", "''") + " " + "DMRecipt" + "' AND DepartmentID = " + orderToPrint.Department.ID + " AND Type = '" + (m_Terminal.DeviceClass.Name ?? string.Empty).Replace("'", "''") + "'";
                settings.ReadCollection();

                if (settings.Count == 0)
                {
                    if (usingLastReadOrder)
                    {
                        OnShowMessage(Properties.Resources.UndefinedReciptTemplate);
                        Thread.Sleep(3000);
                        OnShowMessage();
                        return;
                    }
                    else throw new Exception(Properties.Resources.UndefinedReciptTemplate);
                }

                // An .mrt template goes to the report engine along with the number of copies. The
                // method then returns, so the loop runs only once on this path.
                if ((settings[0] as AppSetting).Value.EndsWith(".mrt"))
                {
                    m_Terminal.TerminalStatus = TerminalStatuses.Printing;

                    try
                    {
                        // Free transaction and quantity counts are handed to the library before
                        // printing. Any failure while reading them is ignored.
                        TerminalLibrary.FreeCountWeighings = m_Terminal.FreeTransactions;
                        TerminalLibrary.FreeQuantity = m_Terminal.FreeQuantity;
                    }
                    catch { }
                    TerminalLibrary.PrintReceiptInStimulSoftFormat(orderToPrint, noOfTickets, (settings[0] as AppSetting).Value, this.Terminal.PrinterName, false);

                    // The extra wait applies only when the printer name starts with \\, a network
                    // printer path, and PRINT_INTERVAL is positive. The interval is in seconds, so
                    // a value of 2 waits 2000 ms.
                    if (m_Terminal.PrinterName.StartsWith("\\\\") && m_Terminal.PRINT_INTERVAL > 0) Thread.Sleep(m_Terminal.PRINT_INTERVAL * 1000);//print inteval is in seconds

                    m_Terminal.TerminalStatus = TerminalStatuses.Ready;

                    if (usingLastReadOrder) OnShowMessage();
                    return;
                }
                else
                {
                    // The global current unit and decimal count are saved and then switched to
                    // match the weighing device for OrderPrint, and restored once the receipt text
                    // exists. The device is the scale if it is configured, otherwise the batch
                    // controller, otherwise the batcher's scale. Kg reads the unit with ID 2 and
                    // Tonn reads ID 1; any other unit leaves CurrentMU as it was.
                    Unit tempMU = BOLibrary.CurrentMU;
                    int decimals = EDLibrary.DefaultUnitDecimals;
                    switch ((m_Terminal.Scale.Guid == Guid.Empty ? (m_Terminal.BatchController.Guid == Guid.Empty ? m_Terminal.Batcher.Scale.MeasurementUnit : m_Terminal.BatchController.MeasurementUnit) : m_Terminal.Scale.MeasurementUnit))
                    {

                        case TelreTia.Devices.Common.MeasurementUnits.Kg:
                            BOLibrary.CurrentMU = new Unit();
                            BOLibrary.CurrentMU.Read(2);
                            break;
                        case TelreTia.Devices.Common.MeasurementUnits.Tonn:
                            BOLibrary.CurrentMU = new Unit();
                            BOLibrary.CurrentMU.Read(1);
                            break;
                    }
                    EDLibrary.DefaultUnitDecimals = m_Terminal.Scale.DecimalsCount;

                    OrderPrint op = new OrderPrint(orderToPrint);

                    string receipt = string.Empty;
                    // Both operands of | are evaluated. Integrated devices or an OPC communicator
                    // get the template's ToString output; every other setup gets plain receipt
                    // text.
                    if (m_Terminal.IntegratedDevices | m_Terminal.HardwareCommunicator is HardwareOPCCommunicator) receipt = op.GetTemplate((settings[0] as AppSetting).Value).ToString(); else receipt = op.GetReciptAsText((settings[0] as AppSetting).Value);

                    // While tmr_Print is enabled, the receipt is prefixed with the Copy resource
                    // line.
                    if (tmr_Print.Enabled) receipt = Properties.Resources.Copy + "\r\n" + receipt;

                    //return default unit
                    BOLibrary.CurrentMU = tempMU;
                    EDLibrary.DefaultUnitDecimals = decimals;

                    m_Terminal.TerminalStatus = TerminalStatuses.Printing;
                    m_Terminal.ReceiptPrint(receipt);
                    // After each copy the thread waits PRINT_INTERVAL seconds. An open order or a
                    // printer that is not ready ends the loop after the first copy.
                    Thread.Sleep(m_Terminal.PRINT_INTERVAL * 1000);

                    //if weighing is in progress do not print copy
                    if (orderToPrint.Status == OrderStatuses.Open) return;

                    //if printer got offline lower the ready signal
                    if (!m_Terminal.PrinterReady) return;
                }
            }

            // Reached only when every copy has been printed on the text path.
            m_Terminal.TerminalStatus = TerminalStatuses.Ready;
            if (usingLastReadOrder) OnShowMessage();
        }

        /// <summary>
        /// Throws when the scale, the batcher and the batch controller are all unconfigured. It
        /// then loads the database unit from the AppDBUnit setting, which defaults to "1",
        /// publishes that unit as BOLibrary.DatabaseMU and sets the conversion factor and the
        /// number formats.
        /// </summary>
        private void SetMeasurementUnits()
        {
            if (m_Terminal.Scale.Guid == Guid.Empty & m_Terminal.Batcher.Guid == Guid.Empty & m_Terminal.BatchController.Guid == Guid.Empty) 
                throw new CustomException("A related device is missing\r\nor is not properly configured!", this.Terminal.Name);

            m_DefaultUnit = new Unit();
            m_DefaultUnit.Read(Convert.ToInt32(DBAccess.GetDBSettings(0, "AppDBUnit", "1")));
            BOLibrary.DatabaseMU = m_DefaultUnit;

            // The device is chosen in the same order as in PrintGenericTicket: scale first, then
            // batch controller, then the batcher's scale.
            switch ((m_Terminal.Scale.Guid == Guid.Empty ? (m_Terminal.BatchController.Guid == Guid.Empty ? m_Terminal.Batcher.Scale.MeasurementUnit : m_Terminal.BatchController.MeasurementUnit) : m_Terminal.Scale.MeasurementUnit))
            {
                case TelreTia.Devices.Common.MeasurementUnits.lb:
                    // Conversion factors are grams per scale unit: pounds give 453.59237,
                    // kilograms 1000, metric tons 1,000,000 and US tons (2000 lb) 907,184.74.
                    // An unlisted unit leaves the previous factor unchanged.
                    m_DisplayUnitConversionFactor = 453.59237M;
                    break;
                case TelreTia.Devices.Common.MeasurementUnits.Kg:
                    m_DisplayUnitConversionFactor = 1000M;
                    break;
                case TelreTia.Devices.Common.MeasurementUnits.Tonn:
                    m_DisplayUnitConversionFactor = 1000000M;
                    break;
                case TelreTia.Devices.Common.MeasurementUnits.Ton_US:
                    m_DisplayUnitConversionFactor = 907184.74M;
                    break;
            }


            // Two scale decimals give "###,##0.00" and zero give "###,##0". The prices format
            // always ends in a point, so zero currency decimals give "###,###,##0.".
            m_DisplayScaleFormat = "###,##0" + (m_Terminal.Scale.DecimalsCount > 0 ? "." : string.Empty) + new string(Convert.ToChar("0"), m_Terminal.Scale.DecimalsCount);
            m_PricesFormat = "###,###,##0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals);

        }

        /// <summary>
        /// Reads the scale and stores its scale ID and weighing ID in the first weighing when the
        /// line is new and S1_Weight is 0, and in the second weighing otherwise. It returns the
        /// weight in the database unit.
        /// </summary>
        private decimal AquireWeightInDefaultMU()
        {
            ScaleAquiredData data;

            data = m_Terminal.Scale.AquireWeight();

            //set manual weight if scale is set with query interval
            bool IsQueryIntervalDefined = m_Terminal.Scale.QueryInterval > 0 && !string.IsNullOrEmpty((m_Terminal.Scale.DeviceClass as ScaleClass).Stream[ScaleStreamProperties.Stream_BeginCommand].Samples) && !((m_Terminal.Scale.DeviceClass as ScaleClass).Stream[ScaleStreamProperties.Stream_Length].Start == -1); 

            // A weighing is flagged manual only when the scale returned no weighing ID and the
            // scale is polled on a query interval with a begin command and a defined stream
            // length.
            if (m_OrderLine.S1_Weight == 0 & m_OrderLine.IsNew)
            {
                m_OrderLine.S1_ScaleID = data.ScaleID;
                m_OrderLine.S1_ScaleWeighingID = data.ScaleWeighingID;
                m_OrderLine.Manuel_S1 = string.IsNullOrEmpty(m_OrderLine.S1_ScaleWeighingID) & IsQueryIntervalDefined;
            }
            else
            {
                m_OrderLine.S2_ScaleID = data.ScaleID;
                m_OrderLine.S2_ScaleWeighingID = data.ScaleWeighingID;
                m_OrderLine.Manuel_S2 = string.IsNullOrEmpty(m_OrderLine.S2_ScaleWeighingID) & IsQueryIntervalDefined;
            }

            // The weight is multiplied by the scale unit's factor and divided by the default
            // unit's BaseFactor. With a factor of 1000 and a BaseFactor of 1000, 12.5 kg stays
            // 12.5. With the lb factor, 100 lb becomes 45.359237.
            return data.Weight * m_DisplayUnitConversionFactor / m_DefaultUnit.BaseFactor;
        }

        /// <summary>
        /// Runs only for closed orders and returns when no DMRecipt setting exists. Templates
        /// ending in mrt go to the report engine, together with the print flag and the department's
        /// SendMail value. Other templates print through OrderPrint when DM printing is active, and
        /// emails are then sent. Every exception, including a SendMail value that Convert.ToBoolean
        /// cannot parse, is caught and dropped, so the caller never sees a failure here.
        /// </summary>
        private void PrintAndSendEmails()
        {
            try
            {
                if (m_Order.Status == OrderStatuses.Close)
                {
                    AppSetting templateAttribute = SetLibrary.GetAppSetting(AppSettingsItems.DMRecipt);
                    AppSetting sendToEmail = SetLibrary.GetAppSetting(AppSettingsItems.SendEmailTo);
                    AppSetting sendMail = DBAccess.GetAppSetting("SendMail", false , null, m_Order.Department, null);

                    if (templateAttribute.IsNew) return;

                    bool usesReportLight = templateAttribute.Value.EndsWith("mrt");

                    if (usesReportLight) TerminalLibrary.PrintOrderInStimulSoftFormat(m_Order, EDLibrary.DMPrintActivated, Convert.ToBoolean(sendMail.Value), "dmrecipt"); else
                    {
                        if (EDLibrary.DMPrintActivated)
                        {
                            OrderPrint op = new OrderPrint(m_Order);
                            op.PrintOrder(templateAttribute.Value, sendToEmail.Value);
                        }

                        EDLibrary.SendEmailsWithAttchamentFile(m_Order, templateAttribute, string.Empty);        //template must be given to whether email is active or not on given department
                    }
                }
            }
            catch (Exception)
            {

            }
        }


        #endregion
    }
}
