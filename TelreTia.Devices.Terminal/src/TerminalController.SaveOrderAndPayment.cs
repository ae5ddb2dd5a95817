/*
 * Finishes a weighing on the terminal. SaveOrder fills the current order and order line from the
 * remote order, project, card, vehicle and department settings. It then prices the line, checks
 * credit, writes the order and, once the order is closed, adds transport lines and scheduled
 * products. GenerateTransport runs after that first write and writes the order again with one line
 * per transport product. The bank-terminal methods attach this controller's done and failed
 * handlers before starting a payment, authorisation, adjustment or reconciliation, so results come
 * back through those events. StartBatchWeighing passes the ordered quantity to a batch controller
 * or a batcher.
 */
namespace TelreTia.Devices
{
    using System;
    using System.Globalization;
    using System.Threading;
    using System.Windows.Forms;

    using TelreTia.Common.AppManagement;
    using TelreTia.Common.BusinessObjects;
    using TelreTia.Common.DBEngine;
    using TelreTia.Common.Editors;
    using TelreTia.Common.RemoteOrders;
    using TelreTia.Devices.Properties;

    using TelreTia.Common.Localization;

    public partial class TerminalController
    {
        #region Private Methods

        // save the order
        private void SaveOrder()
        {
            //add the details from the remote order
            if (this.m_RemoteOrder != null)
                this.m_RemoteOrder.WeighingReadExternalData(this.m_Order);

            // copy the information from the project
            if (!m_Order.Project.IsNew && m_Order.Department.SpecialType != SpecialTypes.BatchStation)
            {
                // Batch stations keep their own order text; for other departments an existing
                // project's text replaces it.
                m_Order.OrderTxt = m_Order.Project.OrderTxt;
            }

            //make order remarks = card remarks
            if (this.m_Card != null && this.m_Order.IsNew &&
                DBAccess.GetAppSetting("UseRemarksFromCards", true, null, this.m_Order.Department,null).Value == "1")
                this.m_Order.Notes2 += (string.IsNullOrEmpty(this.m_Order.Notes2) ? string.Empty : "\r\n") + this.m_Card.Remarks;

            // update the project info
            if (!m_Order.Project.IsNew)
            {
                // Reference and name are copied as plain values onto the order, next to the
                // project link.
                m_Order.ProjectRefNo = m_Order.Project.RefNo;
                m_Order.ProjectName = m_Order.Project.Name;
            }

            // add the project
            try
            {
                // The card's project and supplier project fill only empty slots, so an order that
                // already has them keeps them. Any exception here, such as from a null card,
                // leaves the order unchanged and saving goes on.
                if (m_Order.Project.IsNew && !m_Card.Project.IsNew) m_Order.Project = m_Card.Project;
                if (m_Order.SupplierProject.IsNew && !m_Card.SupplierProject.IsNew)
                    m_Order.SupplierProject = m_Card.SupplierProject;
            }
            catch
            {
            }

            // add transport zone
            try
            {
                // Zone pricing runs only for transport vehicle groups whose ZoneKm is still empty
                // or "0", so a zone price that is already set is kept.
                if (m_Order.Vehicle.VehicleGroup.Transport && (string.IsNullOrEmpty(m_Order.ZoneKm) | m_Order.ZoneKm == "0"))
                {
                    // The global vehicle-type flag takes the department setting only while the
                    // zone and its price are looked up, and the saved value is put back at the end
                    // of the block.
                    bool useVehicleType = BOLibrary.UseVehicleType;
                    BOLibrary.UseVehicleType = DBAccess.GetAppSetting("UseVehicleType", 0, null, this.m_Order.Department,null).Value == "1";
                    TransportZone zn = m_Order.GetTransportZone();
                    // A zone that is still new is stored as null rather than as an unsaved object.
                    m_Order.Zone = zn.IsNew ? null : zn;
                    // The invariant culture writes a decimal point, e.g. 12.5 becomes "12.5",
                    // which GenerateTransport parses back the same way.
                    m_Order.ZoneKm = m_Order.GetTransportZonePrice().ToString(CultureInfo.InvariantCulture);

                    // add the zone price from the project if there's no PDM for the delivery transport
                    if ((m_Order.ZoneKm == "0" | string.IsNullOrEmpty(m_Order.ZoneKm)) && m_Order.Project.Km1 != "0" && !string.IsNullOrEmpty(m_Order.Project.Km1))
                        m_Order.ZoneKm = m_Order.Project.Km1;

                    m_Order.FixedPrice = m_Order.Project.FixedPrice;
                    BOLibrary.UseVehicleType = useVehicleType;
                }
            }
            catch
            {
            }

            //update order payment status
            if (m_Order.Client.Payment | m_Order.Supplier.Payment) m_Order.Payment = true;

            // update the MU
            if (!m_OrderLine.Product.IsNew) m_OrderLine.Unit = m_OrderLine.Product.Unit;
            m_OrderLine.TareUsed = m_Order.Vehicle.UseFastTaraOnDepartment(this.m_Order.Department.ID);
            // Example: S1 4000 and S2 12000 give -1; S1 12000 and S2 4000, or two equal weights,
            // give 1.
            m_OrderLine.Direction = m_OrderLine.S1_Weight < m_OrderLine.S2_Weight ? -1 : 1;

            // This runs for every order, not only transport ones; GenerateTransport later counts
            // the transport quantity as 1 when the flag is set.
            m_Order.FixedPrice = m_Order.Project.FixedPrice;

            // calculate the price -  conditional pricing (client, project)
            decimal unitPrice = BOLibrary.PriceToDefaultMU(m_OrderLine.Product.ProductBasePrice(m_Order.Client, m_Order.Project, m_Order.Department, DateTime.Now), m_OrderLine.Product.Unit);
            // Both lookups use client, project, department and the current time. The entry's Type
            // chooses the discount rule below, and that rule still applies when free delivery sets
            // unitPrice to 0.
            PriceListDetail priceLine = m_OrderLine.Product.ProductPriceList(m_Order.Client, m_Order.Project, m_Order.Department, DateTime.Now);
            // prod_price is the unit price after discount, adj is the weight beyond the free
            // allowance, and unprod_price keeps the full unit price for that excess.
            decimal prod_price = 0, adj = 0, unprod_price = 0;

            // Free weighing applies only to closed orders on credit-card readers where the card
            // has it enabled.
            if (m_Order.Status == OrderStatuses.Closed && m_Terminal.CardReaderMode == CardReaderModes.UseCreditCard && m_Card.FreeWeighingEnabled)
            {
                if (DBAccess.Exists("OrderLines", "OrderID = " + m_Order.ID + " AND WheighingNo = 2"))
                {
                    Engine.ExtecuteSQLReturnResult("UPDATE OrderLines SET AdjustmentWeight = 0 WHERE OrderID = " + m_Order.ID + " AND WheighingNo = 1");
                    Engine.ExtecuteSQLReturnResult("DELETE OrderLines WHERE OrderID = " + m_Order.ID + " AND WheighingNo = 2");
                    m_Order.Lines = null;
                }
                if (m_Card.AllowFreeWeighing(m_Order.ID, m_Terminal.FreeTransactions, m_Terminal.FreeQuantity))
                {
                    // A product with no price is marked "IgnoreDelivery", which later forces both
                    // prices to zero.
                    if (unitPrice == 0)
                    {
                        m_OrderLine.Remarks = "IgnoreDelivery";
                    }
                    else
                    {
                        // A FreeQuantity of 0 makes every delivery free. Otherwise the delivery is
                        // free while the card's delivered free weight plus this order's net stays
                        // within it, e.g. 700 + 200 = 900 against 1000.
                        if (m_Terminal.FreeQuantity == 0 | m_Card.FreeWeightDelivered + m_Order.Lines.TotalNet() <= m_Terminal.FreeQuantity)
                        {
                            unitPrice = 0;
                                m_OrderLine.FreeDelivery = true;
                        }
                        else if (m_Card.FreeWeightDelivered + m_Order.Lines.TotalNet() > m_Terminal.FreeQuantity)
                        {
                            // Example: 700 + 500 = 1200 against 1000 gives an excess of 200. This
                            // line becomes free, adj becomes 200, and unprod_price keeps the full
                            // price for the split line added before the write.
                            decimal excess = m_Card.FreeWeightDelivered + m_Order.Lines.TotalNet() - m_Terminal.FreeQuantity;
                            unprod_price = unitPrice;

                            unitPrice = 0;
                            m_OrderLine.FreeDelivery = true;
                            // Since the excess must be paid, a CardPayment step is appended to the
                            // program. If a SendReceiptSelector step exists, CardPayment is
                            // instead inserted at index Count - 2.
                            adj = m_OrderLine.AdjustmentWeight = excess;

                            //we have to pay for the other product so make sure the returned by bank prompt is displayed
                            if (!m_TerminalProgram.Contains(TerminalProgramSteps.CardPayment))
                                if (!m_TerminalProgram.Contains(TerminalProgramSteps.SendReceiptSelector))
                                    m_TerminalProgram.Add(TerminalProgramSteps.CardPayment);
                                else m_TerminalProgram.Insert(TerminalProgramSteps.CardPayment, m_TerminalProgram.Count - 2);
                        }
                    }
                }
            }

            // Zeroes both prices whichever branch set the remark.
            if (m_OrderLine.Remarks == "IgnoreDelivery")
            {
                    prod_price = 0;
                    unitPrice = 0;
            }

            //Very important: change the values in the database to the ones in correct mu (will not be used for pricing)
            switch (priceLine.Type)
            {
                // Example: unit price 200 and value 10 give 200 - 20 = 180. ProdUnitPrice keeps
                // the full price and DiscountValue keeps the percentage.
                case DiscountType.PercentageFromOriginalPrice:
                    m_OrderLine.ProdUnitPrice = unitPrice;
                    m_OrderLine.DiscountValue = priceLine.Value;
                    prod_price = unitPrice - (unitPrice * priceLine.Value) / 100;
                    break;
                // Example: 100 minus 5 gives 95. The discount is converted to the default unit,
                // like the unit price it is taken from.
                case DiscountType.AbsoluteValue:
                    m_OrderLine.ProdUnitPrice = unitPrice;
                    m_OrderLine.DiscountValue = BOLibrary.PriceToDefaultMU(priceLine.Value, m_OrderLine.Product.Unit);
                    prod_price = unitPrice - m_OrderLine.DiscountValue;
                    break;
                default:
                    // For other types the price-list value is subtracted directly and stored
                    // already reduced, with no discount value; e.g. 100 and 5 give ProdUnitPrice
                    // 95 and DiscountValue 0.
                    m_OrderLine.ProdUnitPrice = unitPrice - priceLine.Value;
                    m_OrderLine.DiscountValue = 0;
                    prod_price = unitPrice - priceLine.Value;
                    break;
            }

            m_OrderLine.DiscountType = priceLine.Type;
            // Net weight times discounted price, whichever weighing is heavier; e.g. 12000 and
            // 4000 at 0.5 give 8000 × 0.5 = 4000.
            m_OrderLine.BaseAmount = Math.Abs(m_OrderLine.S1_Weight - m_OrderLine.S2_Weight)*prod_price;

            //-----------------
            // VAT Percent
            //-----------------
            if (this.m_Order.Client.TaxExempt || this.m_Order.Project.TaxExempt)
                this.m_OrderLine.VATPercent = 0;
            else if (this.m_Order.Client.VATPercent != 0)
                this.m_OrderLine.VATPercent = this.m_Order.Client.VATPercent;
            else this.m_OrderLine.VATPercent = this.m_OrderLine.Product.VATPercent;

            //--------------------------
            // Purchase VAT % fo crane scale
            //--------------------------
            if (EDLibrary.CurrentApplication == TelreTiaApplications.CraneScale && !this.m_OrderLine.Order.Supplier.IsNew)
            {
                // For crane scale with a supplier, the supplier's rule replaces the client-based
                // percent chosen above: exempt gives 0, then its own non-zero percent, else the
                // product's.
                if (this.m_OrderLine.Order.Supplier.TaxExempt)
                    this.m_OrderLine.VATPercent = 0;
                else if (this.m_OrderLine.Order.Supplier.VATPercent != 0)
                    this.m_OrderLine.VATPercent = this.m_OrderLine.Order.Supplier.VATPercent;
                else this.m_OrderLine.VATPercent = this.m_OrderLine.Product.VATPercent;
            }

            // The weighed line is always Goods1; transport lines take their product's category
            // instead.
            this.m_OrderLine.Category = ProductCategory.Goods1;
            this.m_OrderLine.AddProduct = this.m_OrderLine.Product.AddProduct;
            this.m_OrderLine.IncludeProduct = this.m_OrderLine.Product.IncludeProduct;

            // update the  S1_datetime
            if (!this.m_Order.VehicleWeight.IsNew)
            {
                // use the time of PDM for remote manual order from Focus
                if (this.m_RemoteOrder != null && this.m_RemoteOrder is RemoteOrderFocus)
                    m_OrderLine.S1_Datetime = this.m_Order.S1_Datetime = DateTime.Now;
                else
                    m_OrderLine.S1_Datetime = this.m_Order.S1_Datetime = this.m_Order.VehicleWeight.TaraDate;
            }
            else m_OrderLine.S1_Datetime = m_Order.S1_Datetime;

            // update the  S2_datetime
            if (this.m_OrderLine.S2_Weight != 0 | this.m_Order.Status == OrderStatuses.Closed)
                this.m_OrderLine.S2_Datetime = this.m_Order.S2_Datetime;

            // If the line has a second weight or the order is closed but no S2 time was set yet,
            // the current time is stamped on both line and order.
            if ((this.m_OrderLine.S2_Weight != 0 | this.m_Order.Status == OrderStatuses.Closed) &
                (this.m_OrderLine.S2_Datetime == DateTime.MinValue))
                m_OrderLine.S2_Datetime = m_Order.S2_Datetime = DateTime.Now;

            //set the rounding factor
            var roundup = DBAccess.GetAppSetting("RoundUpDecimals", 2, null, this.m_Order.Department,null);
            // The global rounding precision is set from the department setting, default argument
            // 2, before the round-up amount below is calculated.
            BOLibrary.RoundUpDecimals = Convert.ToInt32(roundup.Value);

            //update the round-up amount on the first orderline
            if (this.m_Order.Payment && this.m_OrderLine.WheighingNo == 1)
            {
                // Linking the line to this order makes the totals below refer to this order's
                // lines.
                this.m_OrderLine.Order = this.m_Order;
                // Round-up is the rounded total minus the unrounded one, e.g. 100.00 - 99.996 =
                // 0.004. It is stored only on weighing 1 of an order marked for payment.
                this.m_OrderLine.RoundUpBaseAmount = this.m_Order.Lines.TotalOrder() - this.m_Order.Lines.TotalOrderNotRounded();
            }


            //--------------------
            //update the order that gets linked to this order (if this is the case)
            //--------------------
            bool writeLinkedOrder = false;
            // On closing an order that has a linked order, both adjustment weights become this
            // line's net, and the linked order is closed now. It is written right after this
            // order.
            if (this.m_Order.Status == OrderStatuses.Closed && !this.m_Order.LinkedOrder.IsNew)
            {
                this.m_OrderLine.AdjustmentWeight = this.m_Order.LinkedOrder.Lines[0].AdjustmentWeight
                                                    = Math.Abs(m_OrderLine.S1_Weight - m_OrderLine.S2_Weight);
                this.m_Order.LinkedOrder.Status = OrderStatuses.Closed;
                this.m_Order.LinkedOrder.S2_Datetime = DateTime.Now;
                writeLinkedOrder = true;
            }

            //--------------------------------
            //for Cubic Scale Only - no weighing needed = same direction + same datetime on both weighings
            //--------------------------------
            if (m_TerminalProgram.Contains(TerminalProgramSteps.Cubic) && !m_TerminalProgram.Contains(TerminalProgramSteps.Weighing) && !m_TerminalProgram.Contains(TerminalProgramSteps.WeighingOneStep))
            {
                // A cubic-only program has no weighing, so all four times become now and the order
                // closes at once, which lets the closed-order steps below run.
                m_OrderLine.S1_Datetime = m_OrderLine.S2_Datetime = m_Order.S2_Datetime = m_Order.S1_Datetime = DateTime.Now;
                m_Order.Status = OrderStatuses.Closed;
            }

            //-------------------------------------
            // update tara used on the the vehicle for fast tare
            //-------------------------------------
            if (this.m_Order.Status == OrderStatuses.Closed)
            {
                // On closing, the vehicle updates its tare usage from this order, and the haulier
                // defaults to the vehicle owner only when the order has none.
                this.m_Order.Vehicle.UpdateTareUsed(this.m_Order.VehicleWeight, this.m_Order);
                //update the hauler to the default hauler on this vehicle
                if (!this.m_Order.Vehicle.Owner.IsNew && this.m_Order.Haulier.IsNew)
                    this.m_Order.Haulier = this.m_Order.Vehicle.Owner;
            }


            // The delivery-trigger flag is set from the department setting before the write and
            // stays set afterwards.
            BOLibrary.UseProductDeliveryTrigger = DBAccess.GetAppSetting("UseProductDeliveryTrigger", 0, null, this.m_Order.Department,null).Value == "1";

            //truncate the name to only the driver
            if (!string.IsNullOrEmpty(this.m_Order.Vehicle.Name))
                this.m_Order.VehicleDriver = this.m_Order.Vehicle.Name.Split(',')[0];

            //--------------------
            //check credit (reaction) before closing the order
            //--------------------
            if (this.m_Order.Status == OrderStatuses.Closed &&
                ((this.m_Order.Client.CreditLimit.Reaction == CreditReaction.Warning
                || this.m_Order.Client.CreditLimit.Reaction == CreditReaction.Prohibited)
                && DBAccess.GetAppSetting("CheckCreditOnTerminal", 1, null, this.m_Order.Department,null).Value == "1"
                && !EDLibrary.IsValidBalance(this.m_Order, false, true)))
            {
                // Throwing here stops SaveOrder before anything is written. It happens for a
                // closed order whose client reaction is Warning or Prohibited, when the setting is
                // on and the balance check fails.
                throw new Exception(Resources.TerminalMessage_CustomerCredit1 + "\r\n" + Resources.TerminalMessage_CustomerCredit2);
            }

            //--------------------
            //remove inventory for in inventory mode
            //--------------------
            if (this.m_Order.Status == OrderStatuses.Closed &&
                this.m_OrderLine.Product.InventoryProduct && !m_Order.Direction &&
                DBAccess.GetAppSetting("UseInventory", 0, this.m_Order.Department.Company, null,null).Value == "1"
                )
            {
                //check for enough material in the silo:
                if (!m_OrderLine.Storage.IsNew &&
                    DBAccess.GetAppSetting("AllowNegativeBalanceInventory", 0, BOLibrary.CurrentCompany, null,null).Value == "0"
                    && (
                    ((UnitCategory)this.m_OrderLine.Product.Unit.Category == UnitCategory.Mass && this.m_OrderLine.Net > this.m_OrderLine.Storage.AvailableStock)
                    | ((UnitCategory)this.m_OrderLine.Product.Unit.Category != UnitCategory.Mass && this.m_OrderLine.M3stk > this.m_OrderLine.Storage.AvailableStock))
                    )
                    throw new Exception("Cannot complete this weighing because the quantity exceeds available stock (" + BOLibrary.WeightFromDefaultMU(m_OrderLine.Storage.AvailableStock).ToString("###,###,##0.00") + ")!");
            }

            //--------------------------
            // write the order
            //--------------------------
            if (this.m_Order.Status == OrderStatuses.Closed && this.m_Order.Finish_DateTime == DateTime.MinValue)
                this.m_Order.Finish_DateTime = DateTime.Now;

            //Free delivery - split the order in 2 orderlines if over the free weight
            if(adj > 0 && this.m_Order.Lines.Count == 1)
            {
                // The split line copies every column except id, recordversion, remarks and
                // adjustmentweight, so it is written as its own record.
                OrderLine ol2 = new OrderLine();
                foreach (Column col in this.m_OrderLine.Columns)
                {
                    if (col.ColumnName.ToLower() != "id" && col.ColumnName.ToLower() != "recordversion" &&
                        col.ColumnName.ToLower() != "remarks" && col.ColumnName.ToLower() != "adjustmentweight")
                    {
                        ol2[col.ColumnName].Value = col.Value;
                    }
                }
                // The excess is charged at the full price, as weighing 2 with S1 0 and S2 adj,
                // e.g. a net of 200.
                ol2.ProdUnitPrice = unprod_price;
                ol2.WheighingNo = 2;
                ol2.S1_Weight = 0;
                ol2.S2_Weight = adj;
                this.m_Order.Lines.AddLine(ol2);

            }
            // The order is written before the linked order and before GenerateTransport, which
            // adds lines and writes the order again.
            this.m_Order.Write();
            if (writeLinkedOrder)
                this.m_Order.LinkedOrder.Write();


            if (this.m_Order.Status == OrderStatuses.Closed)
            {
                // Runs only for closed orders; GenerateTransport also checks its own conditions.
                this.GenerateTransport();
                this.AddScheduledProducts();
            }

            // Remote-order processing follows the write for open and closed orders alike.
            ProcessRemoteOrder();

            // Pictures run on a separate thread that is started and not joined, so SaveOrder
            // returns without waiting for them.
            ThreadStart threadStart = TakePictures;
            var thread = new Thread(threadStart) { Name = "Pictures Thread" };
            thread.Start();

            // Only the cereal-scale application reports the closed weighing to the license
            // manager.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.CerealScale && m_Order.Status == OrderStatuses.Closed)
                ManagerLibrary.LicenseManagerEx.WeighingDone(m_Order);

        }

        /// <summary>
        /// Starts batching only for orders in BatchControl with a non-zero ordered quantity, and
        /// then sets m_BatchStarted. A BatchController with a non-empty Guid gets the line ID and
        /// weighing number; otherwise the Batcher gets the line object and storage. Saved orders
        /// then send a WeighingComplete message marked NORECEIPT. Any error is shown to the user
        /// and then rethrown to the caller.
        /// </summary>
        private void StartBatchWeighing()
        {
            try
            {
                if (this.m_Order.Status == OrderStatuses.BatchControl && this.m_BatchOrderedQuantity != 0)
                {
                    //start batcher on non weighing cycles
                    if(m_Terminal.BatchController.Guid != new Guid())
                        m_Terminal.BatchController.StartBatch(m_BatchOrderedQuantity, this.m_OrderLine.ID, this.m_BatchOrderedWeighingNo);
                    else 
                        m_Terminal.Batcher.StartBatch(m_BatchOrderedQuantity, this.m_OrderLine, this.m_Storage, false);

                    this.m_BatchStarted = true;
                    this.OnShowMessage(Resources.TerminalMessage_BatchStarted1 + "\r\n" + Resources.TerminalMessage_BatchStarted2);
                    
                    //send receipt to the lan printer to make sure it leaves the batching station before the next 
                    //command is sent
                    if(!this.m_Order.IsNew)
                        ManagerLibrary.SocketServer.Send("WeighingComplete|"+this.m_Order.ID+"|NORECEIPT|" + ManagerLibrary.EOF);
                }
            }
            catch (Exception ex)
            {
                this.OnShowError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Charges the order total on the bank terminal and does nothing without one. Handlers are
        /// removed before being added, so repeated calls keep one subscription each; this method
        /// also follows display changes.
        /// </summary>
        private void StartPayment()
        {
            if (m_Terminal.BankTerminal != null)
            {
                this.m_Terminal.BankTerminal.TransactionDone -= new EventHandler(this.CardPaymentDevice_TransactionDone);
                this.m_Terminal.BankTerminal.TransactionFailed -= new EventHandler(this.CardPaymentDevice_TransactionFailed);
                this.m_Terminal.BankTerminal.DisplayChanged -= new EventHandler(CardPaymentDevice_DisplayChanged);

                this.m_Terminal.BankTerminal.TransactionDone += new EventHandler(this.CardPaymentDevice_TransactionDone);
                this.m_Terminal.BankTerminal.TransactionFailed += new EventHandler(this.CardPaymentDevice_TransactionFailed);
                this.m_Terminal.BankTerminal.DisplayChanged += new EventHandler(CardPaymentDevice_DisplayChanged);

                this.m_Terminal.BankTerminal.StartTransaction(this.m_Order.Lines.TotalOrder());
            }
        }

        /// <summary>
        /// Starts an authorisation with the same done and failed handlers as a payment, but without
        /// the display handler and without an amount.
        /// </summary>
        private void StartAuthorisation()
        {
            if (m_Terminal.BankTerminal != null)
            {
                this.m_Terminal.BankTerminal.TransactionDone -= new EventHandler(this.CardPaymentDevice_TransactionDone);
                this.m_Terminal.BankTerminal.TransactionFailed -= new EventHandler(this.CardPaymentDevice_TransactionFailed);

                this.m_Terminal.BankTerminal.TransactionDone += new EventHandler(this.CardPaymentDevice_TransactionDone);
                this.m_Terminal.BankTerminal.TransactionFailed += new EventHandler(this.CardPaymentDevice_TransactionFailed);

                this.m_Terminal.BankTerminal.StartAuthorisation();
            }
        }

        /// <summary>
        /// Adjusts the earlier card transaction stored on the order to the current order total.
        /// </summary>
        private void StartAdjustment()
        {
            if (m_Terminal.BankTerminal != null)
            {
                this.m_Terminal.BankTerminal.TransactionDone -= new EventHandler(this.CardPaymentDevice_TransactionDone);
                this.m_Terminal.BankTerminal.TransactionFailed -= new EventHandler(this.CardPaymentDevice_TransactionFailed);

                this.m_Terminal.BankTerminal.TransactionDone += new EventHandler(this.CardPaymentDevice_TransactionDone);
                this.m_Terminal.BankTerminal.TransactionFailed += new EventHandler(this.CardPaymentDevice_TransactionFailed);

                this.m_Terminal.BankTerminal.StartAdjustment(m_Order.CardTransactionDetails,this.m_Order.Lines.TotalOrder());
            }
        }

        /// <summary>
        /// Same adjustment as StartAdjustment, but to the terminal's MinimumCredit instead of the
        /// order total.
        /// </summary>
        private void StartAdjustmentOnMinAmount()
        {
            if (m_Terminal.BankTerminal != null)
            {
                this.m_Terminal.BankTerminal.TransactionDone -= new EventHandler(this.CardPaymentDevice_TransactionDone);
                this.m_Terminal.BankTerminal.TransactionFailed -= new EventHandler(this.CardPaymentDevice_TransactionFailed);

                this.m_Terminal.BankTerminal.TransactionDone += new EventHandler(this.CardPaymentDevice_TransactionDone);
                this.m_Terminal.BankTerminal.TransactionFailed += new EventHandler(this.CardPaymentDevice_TransactionFailed);

                this.m_Terminal.BankTerminal.StartAdjustment(m_Order.CardTransactionDetails, m_Terminal.MinimumCredit);
            }
        }

        /// <summary>
        /// Does nothing when no bank terminal is set.
        /// </summary>
        private void CancelTransaction()
        {
            if (m_Terminal.BankTerminal != null)
                this.m_Terminal.BankTerminal.CancelTransaction();
        }


        /// <summary>
        /// Starts the bank reconciliation; its outcome comes back through the same done and failed
        /// handlers as payments.
        /// </summary>
        internal void SendBankTransactions()
        {
            if (this.m_Terminal.BankTerminal != null)
            {
                    this.m_Terminal.BankTerminal.TransactionDone -= this.CardPaymentDevice_TransactionDone;
                    this.m_Terminal.BankTerminal.TransactionFailed -= this.CardPaymentDevice_TransactionFailed;

                    this.m_Terminal.BankTerminal.TransactionDone += this.CardPaymentDevice_TransactionDone;
                    this.m_Terminal.BankTerminal.TransactionFailed += this.CardPaymentDevice_TransactionFailed;

                    this.m_Terminal.BankTerminal.StartReconciliation();
            }
        }

        /// <summary>
        /// Returns today at the configured hour and minute, seconds zeroed, or tomorrow if that
        /// time is not later than now. Example: 06:00 set and now 07:30 gives tomorrow 06:00; now
        /// 05:00 gives today 06:00.
        /// </summary>
        internal DateTime GetNextToSendBankTransactionsTime()
        {
            var proposed = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                                        this.m_Terminal.SendBankTransactionsTime.Hour,
                                        this.m_Terminal.SendBankTransactionsTime.Minute, 0);
            return DateTime.Now < proposed ? proposed : proposed.AddDays(1);
        }

        /// <summary>
        /// For closed transport orders with a zone price, adds one order line per transport product
        /// and then writes the order. The products are the auto-add products with formula 100 plus
        /// those from the order's projects. Each line is priced from a project vehicle type, the
        /// zone price or the product price.
        /// </summary>
        private void GenerateTransport()
        {
            if (!(this.m_Order.Status == OrderStatuses.Closed) | this.m_Order.ZoneKm == string.Empty | this.m_Order.ZoneKm == "0" | !this.m_Order.Vehicle.VehicleGroup.Transport) return;

            // Commas become dots before the invariant parse, so "12,5" and "12.5" both give 12.5.
            decimal zonePrice = Convert.ToDecimal(this.m_Order.ZoneKm.Replace(",", "."),CultureInfo.InvariantCulture);
            decimal minWeight = Convert.ToDecimal(DBAccess.GetDBSettings(this.m_Order.Department.ID,"MinTransportWeight","0").Replace(",", "."), CultureInfo.InvariantCulture);
            // The quantity is the net for mass units and M3stk otherwise. A fixed-price order
            // counts 1, and a mass quantity below MinTransportWeight is raised, e.g. net 3000 with
            // minimum 5000 gives 5000.
            decimal transportQuantity = (UnitCategory)this.m_OrderLine.Product.Unit.Category == UnitCategory.Mass ? this.m_OrderLine.Net : this.m_OrderLine.M3stk;
            if (this.m_Order.FixedPrice) transportQuantity = 1;
            else if ((UnitCategory)this.m_OrderLine.Product.Unit.Category == UnitCategory.Mass && transportQuantity < minWeight) transportQuantity = minWeight;
            // Every transport line takes its VAT percent from this department setting, with "25"
            // passed as the default argument.
            decimal transportVAT = Convert.ToDecimal(DBAccess.GetDBSettings(this.m_Order.Department.ID, "MVAFactor", "25").Replace(",", "."), CultureInfo.InvariantCulture);
            bool advancedTransport = DBAccess.GetAppSetting("UseAdvancedTransport", 0, null, this.m_Order.Department,null).Value == "1";

            GenericCollection transportProducts = new GenericCollection("Products");
            transportProducts.Criteria = "RecordDeleted = 0 AND CalcFormulaID = 100 AND AutoAddProduct = 1";
            // The company filter is added only when both sharing settings are "0".
            if (DBAccess.GetAppSetting("ShareProductsBetweenCompanies", 0).Value == "0" &
                DBAccess.GetAppSetting("ShareDataBetweenCompanies", 0).Value == "0")
                transportProducts.Criteria += " AND CompanyID = " + this.m_Order.Department.Company.ID;

            transportProducts.ReadCollection();

            foreach (Product p in this.m_Order.GetTransportFromProjects())
                transportProducts.Add(p);

            int wno = 1;
            foreach (Product p in transportProducts)
            {
                //add a separate orderline for each product
                OrderLine lineTransport = new OrderLine();
                // The line is attached to the order and added to its lines before its fields are
                // filled.
                lineTransport.Order = this.m_Order;
                this.m_Order.Lines.AddLine(lineTransport);
                lineTransport.Product = p;
                if (lineTransport.Product.CalcFormulaId == 100 | lineTransport.Product.CalcFormulaId == 200)
                {
                    ProjectVehicleType vehPrice = null;
                    if (advancedTransport && lineTransport.Product.AutoAddProduct)
                        vehPrice = lineTransport.GetTransportPriceFromProjectVehicleTypes();
                    // With advanced transport, an auto-add product uses a non-zero project
                    // vehicle-type price. Otherwise an auto-add product without a fixed price
                    // takes zonePrice, and any other product takes its own price converted to the
                    // default unit.
                    if (vehPrice != null && vehPrice.TransportPrice != 0M) lineTransport.ProdUnitPrice = vehPrice.TransportPrice;
                    else lineTransport.ProdUnitPrice = lineTransport.Product.AutoAddProduct & !lineTransport.Product.FixedPrice ? zonePrice : BOLibrary.PriceToDefaultMU(lineTransport.Product.UnitPrice, lineTransport.Product.Unit);
                    // A fixed-price product counts one unit; the others take transportQuantity.
                    lineTransport.M3stk = (lineTransport.Product.CalcFormulaId == 102 |
                                           lineTransport.Product.CalcFormulaId == 202 |
                                           lineTransport.Product.FixedPrice)
                                              ? 1M
                                              : transportQuantity;
                }
                else if (lineTransport.Product.CalcFormulaId == 102 | lineTransport.Product.CalcFormulaId == 202)
                {
                    // These formulas charge one unit at the product's own price.
                    lineTransport.ProdUnitPrice = BOLibrary.PriceToDefaultMU(lineTransport.Product.UnitPrice, lineTransport.Product.Unit);
                    lineTransport.M3stk = 1;
                }
                lineTransport.Direction = 1;
                lineTransport.ProductDirection = 1;
                // The base amount multiplies the line quantity (or the shared transport quantity
                // when none is set) by the line price and the product unit factor.
                lineTransport.BaseAmount = (lineTransport.M3stk != 0M ? lineTransport.M3stk : transportQuantity) * lineTransport.ProdUnitPrice* p.Unit.Factor;
                lineTransport.DiscountValue = 0;
                lineTransport.DiscountType = DiscountType.PercentageFromOriginalPrice;
                lineTransport.TypeOfWeighing = WeighingType.DefaultWeihing;
                lineTransport.VATPercent = transportVAT;
                lineTransport.Category = p.Category;
                lineTransport.CalcFormula = p.CalcFormulaId;
                lineTransport.S1_Datetime = lineTransport.S2_Datetime = DateTime.Now;
                lineTransport.AddProduct = true;
                lineTransport.IncludeProduct = p.IncludeProduct;
                // The weighed line is weighing 1, so the transport lines are numbered 2, 3 and so
                // on, in collection order.
                lineTransport.WheighingNo = wno = wno + 1;
                if (advancedTransport)
                {
                    // Cost is filled only with advanced transport, as the cost unit price times
                    // M3stk.
                    lineTransport.CostUnitPrice = lineTransport.GetCostPrice();
                    lineTransport.CostPrice = lineTransport.CostUnitPrice * lineTransport.M3stk;
                }
            }
            // This second write saves the transport lines added above.
            m_Order.Write();
        }

        #endregion
    }
}
