using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Cryptography;
using System.Windows.Forms;

namespace TelreTia.Common.BusinessObjects
{
    /// <summary>
    /// The Bussines Object Library
    /// </summary>
    public class BOLibrary
    {
        #region Global application variables

        /// <summary>
        /// Gets or Sets the Current Company in the application.
        /// </summary>
        public static Company CurrentCompany;
        /// <summary>
        /// Gets or Sets the Current Department in the application;
        /// </summary>
        public static Department CurrentDepartment;
        /// <summary>
        /// Gets or Sets the Current Measure Unit in the application.
        /// </summary>
        public static Unit CurrentMU;
        /// <summary>
        /// Gets or Sets the Current Measure Unit for Laboratory in the application.
        /// </summary>
        public static Unit CurrentLabMU;
        /// <summary>
        /// Gets or Sets the Measure Unit that is used in the Database.
        /// </summary>
        public static Unit DatabaseMU;
        /// <summary>
        /// Gets or Sets the application that is currently running.
        /// </summary>
        public static TelreTiaApps CurrentApplication;
        /// <summary>
        /// Gets or Sets the list of cameras.
        /// </summary>
        public static List<string> Cameras;
        /// <summary>
        /// Gets or sets a flag indicating that the program has to be restarted in order to reload the new license.
        /// </summary>
        public static bool NewLicenseRestart = false;
        /// <summary>
        /// Gets or sets a flag indicating that the companion products will use the given unit price unit.
        /// </summary>
        public static bool UseProductUnitPriceUnit = false;
        /// <summary>
        /// Gets or sets a unit of measure for companion products display.
        /// </summary>
        public static Unit DiplayUnitPriceUnit = null;
        /// <summary>
        /// Gets a flag indicating that PL can be created on account creation in Weighing System aplication
        /// </summary>
        public static bool PLCreationOnAccCreation = false;
        /// <summary>
        /// Gets or sets a flag indicating that Price Lists are Advanced
        /// </summary>
        public static bool UseAdvancedPriceLists = false;
        public static bool SendExportChecked;
        public static bool ShowCorrectionWarning;
        /// <summary>
        /// Gets or sets a flag indicating that DeliveryDate will be changed if any chnage in the order is made.
        /// </summary>
        public static bool UseDeliveryDateAsWeighingDate = false;
        /// <summary>
        /// Gets or sets a flag indicating that product delivery triggers are used.
        /// </summary>
        public static bool UseProductDeliveryTrigger = false;
        /// <summary>
        /// Gets or sets a flag indicating that product group delivery triggers are used.
        /// </summary>
        public static bool UseProductGroupDeliveryTrigger = false;
        /// <summary>
        /// Gets or sets a flag indicating that product type delivery triggers are used.
        /// </summary>
        public static bool UseProductTypeDeliveryTrigger = false;
        /// <summary>
        /// Gets or sets a flag are Restricted Transport Zones used
        /// </summary>
        public static bool RestrictedTransportZones;
        /// <summary>
        /// Gets or sets a flag indicating that Email communication has no print option.
        /// </summary>
        public static bool EmailWithoutPrint = false;
        #endregion

        #region Global field requirements

        /// <summary>
        /// Gets or sets a flag that is responsible for compulsory
        /// input of a product in a weighing.
        /// </summary>
        public static bool ProductRequired = true;
        /// <summary>
        /// Gets or sets a flag that is responsible for compulsory
        /// input of a customer in a weighing.
        /// </summary>
        public static bool CustomerRequired = true;
        /// <summary>
        /// Gets or sets a flag that is responsible for compulsory
        /// input of a seller in a weighing.
        /// </summary>
        public static bool SellerRequired = false;
        /// <summary>
        /// Gets or sets a flag that is responsible for compulsory
        /// input of a hauler in a weighing.
        /// </summary>
        public static bool HaulerRequired = false;
        /// <summary>
        /// Gets or sets a flag that is responsible for compulsory
        /// input of a customer or a seller in a weighing.
        /// </summary>
        public static bool CustomerOrSellerRequired = false;
        /// <summary>
        /// Gets or sets a flag that is responsible for compulsory
        /// input of a vehicle in a weighing.
        /// </summary>
        public static bool VehicleRequired = true;
        /// <summary>
        /// Gets or sets a flag that is responsible for compulsory
        /// input of remarks in a weighing.
        /// </summary>
        public static bool NotesRequired = false;
        /// <summary>
        /// Gets or sets a flag that is responsible for compulsory
        /// input of a signature in a weighing.
        /// </summary>
        public static bool SignatureRequired = true;
        /// <summary>
        /// Gets or sets a flag that is responsible for compulsory
        /// input of a fingerprint in a weighing.
        /// </summary>
        public static bool FingerprintRequired = true;
        /// <summary>
        /// Gets or sets a flag that is responsible for compulsory
        /// input of a facial image in a weighing.
        /// </summary>
        public static bool FacialImageRequired = true;
        /// <summary>
        /// Locks the cash and pay tickets for editing/deleting
        /// </summary>
        public static bool LockCashPayWeighings = true;
        /// <summary>
        /// Locks the exported tickets for editing/deleting
        /// </summary>
        public static bool LockExportedWeighings = true;
        /// <summary>
        /// Gets or setks a flag indicating that the account balance will be deducted
        /// by the amount on the current weighing.
        /// </summary>
        public static bool DeductBalance = false;
        public static bool RequireAdminPasswordUP = false;

        public static string MediaPath = string.Empty;
        public static string AttachmentsPath = string.Empty;
        public static GenericCollection AppSettings = null;

        #endregion

        #region Calculating methods.

        /// <summary>
        /// Calculate the weight recieved on the scale to the weight and unit 
        /// that is used as a default international unit in the database.
        /// </summary>
        /// <param name="weight">The Weight in current Measure Unit</param>
        /// <returns>The weight in the International Measuring Unit</returns>
        public static decimal WeightToDefaultMU(decimal weight)
        {
            return weight * CurrentMU.BaseFactor / DatabaseMU.BaseFactor;
        }
        public static decimal WeightToDefaultMU(decimal corrWeight, decimal firstWeight, decimal secondWeight)
        {
            return corrWeight / 100 * (firstWeight - secondWeight) * CurrentMU.BaseFactor / DatabaseMU.BaseFactor;
        }
        public static decimal CurrentCorrection(decimal correction)
        {
            return correction;
        }
        /// <summary>
        /// Calculate the weight recieved on the scale to the weight and unit 
        /// that is used as a default international unit in the database.
        /// </summary>
        /// <param name="weight">The weight in the measuring unit defined by the scale.</param>
        /// <param name="fromUnit">The unit the scale is measuring.</param>
        /// <returns>The weight in the International Measuring Unit.</returns>
        public static decimal WeightToDefaultMU(decimal weight, Unit fromUnit)
        {
            return weight * fromUnit.BaseFactor / DatabaseMU.BaseFactor;
        }

        /// <summary>
        /// Calculate the weight from a given unit to another given unit
        /// </summary>
        /// <param name="weight">The weight in the source unit</param>
        /// <param name="fromUnit">The unit the source is measured in.</param>
        /// <param name="toUnit">The unit to measure in</param>
        /// <returns></returns>
        public static decimal WeightFromUnitToUnit(decimal weight, Unit fromUnit, Unit toUnit)
        {
            return weight * fromUnit.BaseFactor / toUnit.BaseFactor;
        }
        /// <summary>
        /// Calculates weight from the default Database unit to the current unit
        /// that the system is currently using.
        /// </summary>
        /// <param name="weight">Weight in the default Database unit</param>
        /// <returns>Weight in the current Customer unit</returns>
        public static decimal WeightFromDefaultMU(decimal weight)
        {
            return weight / CurrentMU.BaseFactor * DatabaseMU.BaseFactor;
        }

        /// <summary>
        /// Calculates weight from the default Database unit to the customers
        /// given unit.
        /// </summary>
        /// <param name="weight">Weight in the default Database unit</param>
        /// <param name="toUnit">The unit to convert to</param>
        /// <returns>Weight in the current Customer unit</returns>
        public static decimal WeightFromDefaultToUnit(decimal weight, Unit toUnit)
        {
            return weight * DatabaseMU.BaseFactor / toUnit.BaseFactor;
        }

        /// <summary>
        /// Calculate the weight recieved on the scale to the weight and unit
        /// that is used as a default international unit in the laboratory.
        /// </summary>
        /// <param name="weight"></param>
        /// <returns></returns>
        public static decimal WeightLabToDefaultMU(decimal weight)
        {
            return weight * CurrentLabMU.BaseFactor / DatabaseMU.BaseFactor;
        }
        public static decimal WeightLabFromDefaultMU(decimal weight)
        {
            return weight / CurrentLabMU.BaseFactor * DatabaseMU.BaseFactor;
        }
        /// <summary>
        /// Calculates the price to the default measuring unit used in the Database.
        /// </summary>
        /// <param name="price">The price to be fixed</param>
        /// <returns>The price per default measuring unit</returns>
        public static decimal PriceToDefaultMU(decimal price, Unit selectedUnit)
        {
            if (selectedUnit.Category == DatabaseMU.Category)
                return price / selectedUnit.BaseFactor * DatabaseMU.BaseFactor;
            return price;
        }
        public static decimal TryPriceToDefaultMU(decimal price, Unit selectedUnit)
        {
            if (selectedUnit.Category == DatabaseMU.Category)
                return price / selectedUnit.BaseFactor * DatabaseMU.BaseFactor;
            return price;

        }
        /// <summary>
        /// Calculates the Unit Price for the given Unit.
        /// </summary>
        /// <param name="price">Unit price</param>
        /// <param name="selectedUnit">The unit to convert price to</param>
        /// <returns>The price per given measure unit</returns>
        public static decimal PriceFromDefaultMU(decimal price, Unit selectedUnit)
        {
            return price * selectedUnit.BaseFactor / DatabaseMU.BaseFactor;
        }
        public static decimal PriceToDisplayMU(decimal price, Unit selectedUnit)
        {
            return price * selectedUnit.BaseFactor / DatabaseMU.BaseFactor;
        }
        public static decimal PriceFromDisplayMU(decimal price, Unit selectedUnit)
        {
            return price / selectedUnit.BaseFactor * DatabaseMU.BaseFactor;
        }
        public static decimal PriceFromChosenUnit(decimal price, Unit chosenUnit)
        {
            return price / DatabaseMU.BaseFactor * chosenUnit.BaseFactor;
        }
        public static decimal PriceFromChosenUnit(decimal price, Unit chosenUnit, Unit previousUnit)
        {
            if (previousUnit.Category == (int)UnitCategory.Weight)
                return price / previousUnit.BaseFactor * chosenUnit.BaseFactor;
            return price;
        }
        #endregion

        #region WeighingSystem specific methods + Public Properties

        /// <summary>
        /// Voids a ticket. For weighing-station use it first reverses inventory, optionally the
        /// client balance, and the cash drawer, then either marks an unfinished ticket deleted in
        /// place or writes a separate credit ticket. Returns the copy when one is written,
        /// otherwise null; the credit ticket, if any, comes back through orderDeleting.
        /// </summary>
        public static Order DeleteOrder(Order orderToDelete, string reason, string remarks, string info, User user, bool createACopy, out Order orderDeleting)
        {
            try
            {
                // Inventory is reversed before any status change, so the lines still carry the net
                // or count that was booked when the ticket was written.
                if (CurrentApplication == TelreTiaApps.WeighingSystem)
                    UpdateInventory(orderToDelete);
                if (DeductBalance && CurrentApplication == TelreTiaApps.WeighingSystem) // balance deduction
                {
                    UpdateClientBalance(orderToDelete);
                }
                // The drawer is only touched when a drawer is open (ID not 0), the ticket was paid
                // through a drawer, and the caller has not asked to bypass it.
                if (CurrentApplication == TelreTiaApps.WeighingSystem && CashDrawer != null && CashDrawer.ID != 0 && orderToDelete.CashDrawerID != 0 && !orderToDelete.BypassCashDrawerUpdate)
                {
                    // Any failure while updating the drawer drops the shared drawer to null
                    // instead of stopping the void; later code that reads CashDrawer must allow
                    // for null.
                    try
                    {
                        // Reloading first picks up the balance as it stands now, so other
                        // terminals' movements are not overwritten by Write.
                        CashDrawer.Reload();
                        if (orderToDelete.Status == OrderStatuses.Closed)
                        {
                            // Waste departments always take the cash amount out of the drawer,
                            // whatever the ticket direction.
                            if (CurrentDepartment.BusinessType == BusinessTypes.Waste)
                                CashDrawer.Balance -= Math.Round(orderToDelete.AmountPaidCash, RoundUpDecimals, MidpointRounding.AwayFromZero);
                            else
                            {
                                // Direction false is reversed by subtracting and true by adding,
                                // so the void moves the drawer opposite to the original ticket.
                                // With no cash recorded on a paid ticket, the order total is used
                                // instead.
                                if (!orderToDelete.Direction) //deletion should always be contrary to ticket direction
                                {
                                    if (orderToDelete.AmountPaidCash == 0 && orderToDelete.Payment)
                                        CashDrawer.Balance -= Math.Round(orderToDelete.Lines.TotalOrder(), RoundUpDecimals, MidpointRounding.AwayFromZero);
                                    else
                                        CashDrawer.Balance -= Math.Round(orderToDelete.AmountPaidCash, RoundUpDecimals, MidpointRounding.AwayFromZero);
                                }
                                else if (orderToDelete.Direction) //deletion should always be contrary to ticket direction
                                {
                                    if (orderToDelete.AmountPaidCash == 0 && orderToDelete.Payment)
                                        CashDrawer.Balance += Math.Round(orderToDelete.Lines.TotalOrder(), RoundUpDecimals, MidpointRounding.AwayFromZero);
                                    else
                                        CashDrawer.Balance += Math.Round(orderToDelete.AmountPaidCash, RoundUpDecimals, MidpointRounding.AwayFromZero);
                                }
                                else
                                    CashDrawer.Balance += Math.Round(orderToDelete.AmountPaidCash, RoundUpDecimals, MidpointRounding.AwayFromZero);
                            }
                            // The balance is written before the detail row so that det.Balance
                            // below records the balance after the reversal.
                            CashDrawer.Write();

                            CashDrawerDetails det = new CashDrawerDetails();
                            det.CashDrawerID = CashDrawer.ID;
                            // The logged amount falls back to the order total when no cash was
                            // recorded on a paid non-waste ticket, as the balance above does.
                            // Otherwise it is passed through the drawer's rounding,
                            // while the balance above uses Math.Round to RoundUpDecimals, so the
                            // two can differ.
                            decimal amount = orderToDelete.AmountPaidCash;
                            if (amount == 0 && orderToDelete.Payment && CurrentDepartment.BusinessType != BusinessTypes.Waste)
                                amount = orderToDelete.Lines.TotalOrder();
                            else
                                amount = CashDrawer.RoundedCashAmount(amount);
                            det.Balance = CashDrawer.Balance;
                            det.UserID = user.ID;
                            det.Order = orderToDelete;
                            // The sign follows the same rule as the balance change: negative for
                            // waste and for direction false, positive for direction true.
                            if (CurrentDepartment.BusinessType == BusinessTypes.Waste)
                                det.Amount = amount * -1;
                            else
                            {
                                if (orderToDelete.Direction)
                                    det.Amount = amount;
                                else
                                    det.Amount = amount * -1;
                            }
                            det.Remarks = "VOIDED TICKET";
                            det.Write();
                        }
                    }
                    catch (Exception)
                    {
                        CashDrawer = null;
                    }
                }
                // The out parameter must be assigned on every path. It stays null unless a credit
                // ticket is created.
                orderDeleting = null;
                if (CurrentApplication == TelreTiaApps.WeighingSystem)
                {
                    // A ticket that was never finished and never temp-exported is closed and
                    // flagged deleted in place, with no credit ticket.
                    if (
                        (orderToDelete.Status == OrderStatuses.NewOrder
                        || orderToDelete.Status == OrderStatuses.OnHold
                        || orderToDelete.Status == OrderStatuses.PreOrdered)
                        && orderToDelete.TempExportedID == 0
                        )
                    {
                        Order copy = null;
                        // The copy is written before the original is changed, so its DepRunningNo
                        // exists for the note added below.
                        if (createACopy)
                            copy = orderToDelete.CreateCopyOrder();
                        if (copy != null) copy.Write();
                        // A second-pass time equal to the first marks the ticket as having no
                        // duration. The first line gets the same first-pass time.
                        orderToDelete.S2_Datetime = orderToDelete.S1_Datetime;
                        // Guards against tickets with no lines, as the non-weighing branch
                        // below also does.
                        if (orderToDelete.Lines.Count > 0)
                        {
                            orderToDelete.Lines[0].S1_Datetime = orderToDelete.S1_Datetime;
                        }
                        orderToDelete.IsDeleted = true;
                        orderToDelete.Status = OrderStatuses.Closed;
                        orderToDelete.CreditReason = reason;
                        orderToDelete.Notes2 = remarks;
                        orderToDelete.Notes = remarks;
                        orderToDelete.DFD = true;
                        if (createACopy && copy != null)
                        {
                            if (orderToDelete.Notes != string.Empty)
                                orderToDelete.Notes += "\r\n***Copied to Ticket " + copy.DepRunningNo + "***";
                            else
                                orderToDelete.Notes = "***Copied to Ticket " + copy.DepRunningNo + "***";
                        }
                        // This path writes without a transaction, so a failure after the copy is
                        // written leaves the copy in place.
                        orderToDelete.Write();
                        if (copy != null) return copy;
                    }
                    else
                    {
                        // Finished or exported tickets keep the original as a closed, deleted
                        // record and add a separate credit ticket. The credit ticket, the copy and
                        // the original are written together in one transaction.
                        Order copy = null;
                        if (createACopy) copy = orderToDelete.CreateCopyOrder();
                        // A missing second-pass time is filled from the first pass so the closed
                        // ticket has a finish time.
                        if (orderToDelete.S2_Datetime == DateTime.MinValue)
                            orderToDelete.S2_Datetime = orderToDelete.S1_Datetime;
                        orderToDelete.Status = OrderStatuses.Closed;
                        // Remarks go into Notes when it is empty, otherwise into Notes2, so
                        // existing notes are kept.
                        if (String.IsNullOrEmpty(orderToDelete.Notes)) orderToDelete.Notes = remarks;
                        else orderToDelete.Notes2 = remarks;
                        // The credit ticket is built from the ticket after the close and notes
                        // above, before the transaction opens.
                        Order orderDeleted = orderToDelete.CreateDeletedOrder(reason, remarks, info, user);
                        DBAccess.BeginTransaction();
                        orderDeleted.IsDeleted = true;
                        orderDeleted.Write();
                        orderToDelete.IsDeleted = true;
                        if (orderDeleted != null)
                        {
                            if (orderToDelete.Notes != string.Empty)
                                orderToDelete.Notes += "\r\n***Created Credit Ticket " + orderDeleted.DepRunningNo + "***";
                            else
                                orderToDelete.Notes = "***Created Credit Ticket " + orderDeleted.DepRunningNo + "***";
                        }
                        if (copy != null)
                        {
                            copy.Write();
                            if (orderToDelete.Notes != string.Empty)
                                orderToDelete.Notes += "\r\n***Copied to Ticket " + copy.DepRunningNo + "***";
                            else
                                orderToDelete.Notes = "***Copied to Ticket " + copy.DepRunningNo + "***";
                        }
                        orderToDelete.Write();
                        DBAccess.CommitTransaction();
                        orderDeleting = orderDeleted;
                        if (copy != null) return copy;
                    }
                }
                else
                {
                    if (
                        (orderToDelete.Status == OrderStatuses.NewOrder
                        || orderToDelete.Status == OrderStatuses.OnHold
                        || orderToDelete.Status == OrderStatuses.PreOrdered)
                        && orderToDelete.UnFinish_DateTime == DateTime.MinValue)
                    {
                        // The first line's weights, count and amount are set to decimal.MinValue,
                        // and the ticket is written with no credit ticket. A ticket with no lines
                        // skips the line changes.
                        orderToDelete.S2_Datetime = orderToDelete.S1_Datetime;
                        if (orderToDelete.Lines.Count > 0)
                            orderToDelete.Lines[0].S1_Datetime = orderToDelete.S1_Datetime;
                        orderToDelete.IsDeleted = true;
                        orderToDelete.Status = OrderStatuses.Closed;
                        orderToDelete.CreditReason = reason;
                        orderToDelete.Notes2 = remarks;
                        orderToDelete.Notes = remarks;
                        if (orderToDelete.Lines.Count > 0)
                            orderToDelete.Lines[0].S1_Weight = orderToDelete.Lines[0].S2_Weight = orderToDelete.Lines[0].M3stk = orderToDelete.Lines[0].BaseAmount = decimal.MinValue;
                        orderToDelete.Write();
                    }
                    else
                    {
                        Order copy = null;
                        if (createACopy) copy = orderToDelete.CreateCopyOrder();
                        if (orderToDelete.S2_Datetime == DateTime.MinValue)
                            orderToDelete.S2_Datetime = orderToDelete.S1_Datetime;
                        orderToDelete.Status = OrderStatuses.Closed;
                        if (String.IsNullOrEmpty(orderToDelete.Notes)) orderToDelete.Notes = remarks;
                        else orderToDelete.Notes2 = remarks;
                        Order orderDeleted = orderToDelete.CreateDeletedOrder(reason, remarks, info, user);
                        DBAccess.BeginTransaction();
                        orderDeleted.IsDeleted = true;
                        // Puts the credit ticket's second-pass time 100 ms after the source's,
                        // presumably so it sorts after the original when ordered by time.
                        orderDeleted.S2_Datetime = orderDeleted.S2_Datetime.AddMilliseconds(100);
                        orderDeleted.Write();
                        orderToDelete.IsDeleted = true;
                        orderToDelete.Write();
                        if (copy != null)
                        {
                            // Here the copy is linked to the voided ticket by its ID, not by a
                            // note on the original.
                            copy.ReferenceNo = orderToDelete.ID.ToString();
                            copy.Write();
                        }
                        DBAccess.CommitTransaction();
                        orderDeleting = orderDeleted;
                        if (copy != null) return copy;
                    }
                }
            }
            catch (Exception ex)
            {
                // Rolls back any open transaction and rethrows. Changes already written outside it
                // (inventory, balance, drawer, in-place writes) are not undone.
                DBAccess.RollbackTransaction();
                throw ex;
            }
            return null;
        }

        /// <summary>
        /// Reverses each line's stock effect. Direction true is subtracted and false added back,
        /// using the count (M3stk) for products whose unit is named "Count" and the net weight
        /// otherwise.
        /// </summary>
        public static void UpdateInventory(Order order)
        {
            Product product = new Product();
            // The placeholder is only replaced on a match. If a line has no queued adjustment,
            // Remove gets either this empty object or the previous line's match, which was already
            // removed.
            Inventory inventoryAdjust = new Inventory();
            foreach (OrderLine line in order.Lines)
            {
                if (line.Product.ID != 0)
                {
                    if (order.Direction)
                    {
                        product.Read(line.Product.ID);
                        if (line.Product.Unit.Name == "Count")
                            product.InventoryAmount = product.InventoryAmount - line.M3stk;
                        else
                            product.InventoryAmount = product.InventoryAmount - line.Net;
                        product.Write();
                    }
                    else
                    {
                        product.Read(line.Product.ID);
                        if (line.Product.Unit.Name == "Count")
                            product.InventoryAmount = product.InventoryAmount + line.M3stk;
                        else
                            product.InventoryAmount = product.InventoryAmount + line.Net;
                        product.Write();
                    }
                }
                // Drops any queued inventory adjustment for this line so it is not applied again
                // after the void.
                foreach (Inventory adjustment in BOLibrary.InventoryAdjustmentList)
                {
                    if (adjustment.OrderLine == line.ID) inventoryAdjust = adjustment;
                }
                BOLibrary.InventoryAdjustmentList.Remove(inventoryAdjust);
            }
        }
        /// <summary>
        /// Reverses the order total on the client balance, but only for orders finished after the
        /// balance was last edited by hand. Payment terms 1 subtract the total and every other
        /// value adds it.
        /// </summary>
        public static void UpdateClientBalance(Order order)
        {
            if (order.Finish_DateTime > order.Client.LastBalanceEdit)
            {
                if (order.Client.TermsOfPayment == 1)
                    order.Client.Balance = order.Client.Balance - order.Lines.TotalOrder();
                else
                    order.Client.Balance = order.Client.Balance + order.Lines.TotalOrder();
                order.Client.Write();
            }
        }
        /// <summary>
        /// Returns 0 for ok, 1 for upcoming, 2 for passed
        /// </summary>
        public static int GetProductUsesCountStatus(Department department, Product product, ProductGroup productGroup, ProductType productType)
        {
            // Returns 0 when the trigger kind for the one argument given is switched off. Group
            // takes priority over type, and type over product, when several are passed.
            if ((!UseProductDeliveryTrigger && product != null)
                || (!UseProductGroupDeliveryTrigger && productGroup != null)
                || (!UseProductTypeDeliveryTrigger && productType != null)) return 0;
            GenericCollection restrictions = new GenericCollection("DepartmentProductRestrictions");
            if (productGroup != null)
                restrictions.Criteria = string.Format("DepartmentID = {0} AND ProductGroupID = {1} AND UsesCountTrigger > 0", department.ID, productGroup.ID);
            else if (productType != null)
                restrictions.Criteria = string.Format("DepartmentID = {0} AND ProductTypeID = {1} AND UsesCountTrigger > 0", department.ID, productType.ID);
            else
                restrictions.Criteria = string.Format("DepartmentID = {0} AND ProductID = {1} AND UsesCountTrigger > 0", department.ID, product.ID);
            restrictions.ReadCollection();
            if (restrictions.Count == 0)
                return 0;
            DepartmentProductRestriction restriction = restrictions[0] as DepartmentProductRestriction;
            // The count is taken from orders closed (Status 2), not deleted, in this department,
            // and finished after the restriction's trigger date.
            int count = GetProductUsesCount(department, product, productGroup, productType);
            if (count >= restriction.UsesCountTrigger - 3 && count < restriction.UsesCountTrigger) return 1;
            if (count >= restriction.UsesCountTrigger) return 2;
            return 0;
        }
        /// <summary>
        /// Counts order lines of the product, group or type in this department since the trigger
        /// date, falling back to 2000-1-1 when the date is unset. Unlike the status method, the
        /// type flag is not checked here.
        /// </summary>
        public static int GetProductUsesCount(Department department, Product product, ProductGroup productGroup, ProductType productType)
        {
            if ((!UseProductDeliveryTrigger && product != null)
                || (!UseProductGroupDeliveryTrigger && productGroup != null)) return 0;
            GenericCollection restrictions = new GenericCollection("DepartmentProductRestrictions");
            if (productGroup != null)
                restrictions.Criteria = string.Format("DepartmentID = {0} AND ProductGroupID = {1}", department.ID, productGroup.ID);
            else if (productType != null)
                restrictions.Criteria = string.Format("DepartmentID = {0} AND ProductTypeID = {1}", department.ID, productType.ID);
            else
                restrictions.Criteria = string.Format("DepartmentID = {0} AND ProductID = {1}", department.ID, product.ID);
            restrictions.ReadCollection();
            // The date is formatted yyyy-MM-dd HH:mm:ss so SQL Server reads it the same way
            // whatever the client culture is.
            if (productGroup != null)
                return DBAccess.GetCount("OrderLines", "ProductID IN (SELECT ID FROM Products WHERE ProductGroupID = " + productGroup.ID.ToString()
                + ") AND S2_DateTime > '" + ((restrictions.Count != 0 && (restrictions[0] as DepartmentProductRestriction).ProductGroupTriggerDate != DateTime.MinValue) ? (restrictions[0] as DepartmentProductRestriction).ProductGroupTriggerDate.ToString("yyyy-MM-dd HH:mm:ss") : "2000-1-1")
                + "' AND EXISTS (SELECT * FROM Orders WHERE Orders.ID = OrderID AND RecordDeleted = 0 AND Status = 2 AND DepartmentID = "
                + department.ID.ToString() + ")");
            else if (productType != null)
                return DBAccess.GetCount("OrderLines", "ProductID IN (SELECT ID FROM Products WHERE ProductTypeID = " + productType.ID.ToString()
                + ") AND S2_DateTime > '" + ((restrictions.Count != 0 && (restrictions[0] as DepartmentProductRestriction).ProductTypeTriggerDate != DateTime.MinValue) ? (restrictions[0] as DepartmentProductRestriction).ProductTypeTriggerDate.ToString("yyyy-MM-dd HH:mm:ss") : "2000-1-1")
                + "' AND EXISTS (SELECT * FROM Orders WHERE Orders.ID = OrderID AND RecordDeleted = 0 AND Status = 2 AND DepartmentID = "
                + department.ID.ToString() + ")");
            else
                return DBAccess.GetCount("OrderLines", "ProductID = " + product.ID.ToString()
                + " AND S2_DateTime > '" + ((restrictions.Count != 0 && (restrictions[0] as DepartmentProductRestriction).ProductTriggerDate != DateTime.MinValue) ? (restrictions[0] as DepartmentProductRestriction).ProductTriggerDate.ToString("yyyy-MM-dd HH:mm:ss") : "2000-1-1")
                + "' AND EXISTS (SELECT * FROM Orders WHERE Orders.ID = OrderID AND RecordDeleted = 0 AND Status = 2 AND DepartmentID = "
                + department.ID.ToString() + ")");
        }
        /// <summary>
        /// Returns the sum of the barcode's digits modulo the base. For "123" with base 10, that is
        /// 6 % 10 = 6. Any non-digit character makes Int32.Parse throw.
        /// </summary>
        public static int CalculateModulus(string barcode, int modulusBase)
        {
            int checkSum = -1; // invalid
            int numSum = 0;

            if (string.IsNullOrEmpty(barcode)) throw new InvalidOperationException("Argument barcode cannot be empty or null!");
            if (modulusBase == 0) throw new InvalidOperationException("Argument moduloBase cannot be zero!");
            barcode = barcode.Trim();
            char[] barChars = barcode.ToCharArray();
            for (int i = 0; i < barcode.Length; i++)
                numSum += Int32.Parse(barChars[i].ToString());
            checkSum = numSum % modulusBase;
            return checkSum;
        }
        /// <summary>
        /// Sums the digits, then takes that sum's own digit sum modulo 10. For "99", 18 becomes 1+8
        /// = 9, and checkSum must be "9". The modulusBase argument is not used.
        /// </summary>
        public static bool CheckBarcode(string barcode, string checkSum, int modulusBase)
        {
            char[] barChars = barcode.ToCharArray();
            int barSum = 0;
            for (int i = 0; i < barcode.Length; i++)
                barSum += Int32.Parse(barChars[i].ToString());
            return BOLibrary.CalculateModulus(barSum.ToString(), 10) == Int32.Parse(checkSum);
        }
        /// <summary>
        /// Checksum for Interleaved 2 of 5. Digits at even positions (0, 2, ...) are tripled and
        /// added to the rest, and the result is the digit that brings the total to a multiple of
        /// 10. For "12": 1*3+2 = 5, so the checksum is 5.
        /// </summary>
        public static int CalculateCheckSumInterleaved25(string barcode)
        {
            int checkSum = -1; // invalid barcode
            int totalSum = 0, evenSum = 0, oddSum = 0;

            if (string.IsNullOrEmpty(barcode)) throw new InvalidOperationException("Argument barcode cannot be empty, null or negative!");
            char[] barChars = barcode.ToCharArray();
            for (int i = 0; i < barChars.Length; i++)
            {
                if (i % 2 == 0) evenSum += Convert.ToInt32(barChars[i].ToString());
                else oddSum += Convert.ToInt32(barChars[i].ToString());
            }
            evenSum = evenSum * 3;
            totalSum = evenSum + oddSum;
            for (int i = 0; i < 10; i++)
                if ((totalSum + i) % 10 == 0)
                {
                    checkSum = i;
                    break;
                }
            return checkSum;
        }
        public static bool CheckBarcodeInterleaved25(string barcode, string checkSum)
        {
            if (string.IsNullOrEmpty(checkSum)) throw new InvalidOperationException("Argument checkSum cannot be empty, null or negative!");
            return checkSum == BOLibrary.CalculateCheckSumInterleaved25(barcode).ToString();
        }
        /// <summary>
        /// On a replication publisher, seeds a DepRunningNo counter of 0 for every subscriber
        /// server and department pair that has none. Errors are ignored.
        /// </summary>
        public static void CreateDepartmentsSQLSettings()
        {
            try
            {
                if (!Engine.IsReplicationPublication) return;
                DataSet ds = new DataSet();
                ds = Engine.ExtecuteSQLReturnDataset("SELECT DISTINCT subscriber_server FROM sysmergesubscriptions");
                GenericCollection depCol = new GenericCollection("Departments");
                depCol.ReadCollection();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Single quotes are doubled because the server name is put straight into the
                    // SQL text.
                    string server = Convert.ToString(dr["subscriber_server"]).Replace("'", "''");
                    foreach (Department dep in depCol)
                    {
                        Engine.ExtecuteSQLReturnResult("IF NOT EXISTS (SELECT * FROM AppSettings WHERE Name = 'DepRunningNo' AND MachineID = '" + server + "' AND DepartmentID = " + dep.ID.ToString()
                            + ") INSERT AppSettings (Name, MachineID, Value, DepartmentID) VALUES ('DepRunningNo', '" + server + "', '0', " + dep.ID.ToString() + ")");
                    }
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Adds one line per auto-add transport product (formula 100) plus project transport
        /// products, priced from the zone. This only runs for closed tickets with a non-zero zone
        /// value and a transport vehicle group.
        /// </summary>
        public static void GenerateTransport(Order order)
        {
            if (order.Status == OrderStatuses.Closed
                && order.ZoneKm != string.Empty && order.ZoneKm != "0" && order.Vehicle.VehicleGroup.Transport)
            {
                // Quantity comes from the first line, so the order must already have at least one
                // line.
                OrderLine line = order.Lines[0];
                decimal zoneKm;
                if (order.ZoneKm == string.Empty) zoneKm = 0;
                else
                {
                    // A saved zone supplies the price, and ZoneKm is rewritten from it. Otherwise
                    // ZoneKm itself is parsed, with a comma accepted as the decimal sign.
                    if (!order.Zone.IsNew)
                    {
                        zoneKm = order.Zone.UnitPrice;
                        order.ZoneKm = order.GetTransportZonePrice(order.Zone).ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                        zoneKm = Convert.ToDecimal(order.ZoneKm.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                }
                decimal minTransportWeight = Convert.ToDecimal(DBAccess.GetDBSettings(order.Department.ID, "MinTransportWeight", "0").Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                decimal qty;
                if (line.Product.Unit.Category == (int)UnitCategory.Weight)
                    qty = line.Net;
                else
                    qty = line.M3stk;
                // Fixed-price orders charge one unit. Weight-based quantities are raised to the
                // department minimum; with a minimum of 500 and a net of 320, 500 is charged.
                if (order.FixedPrice)
                    qty = 1;
                else if (line.Product.Unit.Category == (int)UnitCategory.Weight && qty < minTransportWeight) qty = minTransportWeight;
                decimal vatPercent = Convert.ToDecimal(DBAccess.GetDBSettings(order.Department.ID, "MVAFactor", "25").Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);

                GenericCollection transportProducts = new GenericCollection("Products");
                transportProducts.Criteria = "RecordDeleted = 0 AND CalcFormulaID = 100 AND AutoAddProduct = 1 AND CompanyID = " + order.Department.Company.ID.ToString();
                transportProducts.ReadCollection();
                foreach (Product transportProduct in order.GetTransportFromProjects())
                    transportProducts.Add(transportProduct);
                // Starts at 1, so the first added transport line gets weighing number 2.
                int transportWhCounter = 1;
                foreach (Product transportProduct in transportProducts)
                {
                    OrderLine newLine = new OrderLine();
                    newLine.Order = order;
                    order.Lines.AddLine(newLine);
                    newLine.Product = transportProduct;
                    if (newLine.Product.CalcFormulaId == 100 | newLine.Product.CalcFormulaId == 200)
                    {
                        // Auto-add products without a fixed price take the zone price. Others take
                        // their own unit price converted to the database unit.
                        newLine.ProdUnitPrice = newLine.Product.AutoAddProduct && !newLine.Product.FixedPrice ? zoneKm : BOLibrary.PriceToDefaultMU(newLine.Product.UnitPrice, newLine.Product.Unit);
                        newLine.M3stk = ((newLine.Product.CalcFormulaId == 102 | newLine.Product.CalcFormulaId == 202) | newLine.Product.FixedPrice) ? 1 : qty;
                    }
                    else if (newLine.Product.CalcFormulaId == 102 | newLine.Product.CalcFormulaId == 202
                        | newLine.Product.CalcFormulaId == 101 | newLine.Product.CalcFormulaId == 201)
                    {
                        newLine.ProdUnitPrice = BOLibrary.PriceToDefaultMU(newLine.Product.UnitPrice, newLine.Product.Unit);
                        newLine.M3stk = 1;
                    }
                    newLine.Direction = 1;
                    newLine.ProductDirection = 1;
                    // The amount uses qty, except where the count was set to 1 above.
                    newLine.BaseAmount = (newLine.M3stk == 1 ? 1 : qty) * newLine.ProdUnitPrice * transportProduct.Unit.Factor;
                    newLine.DiscountValue = 0;
                    newLine.DiscountType = DiscountType.Percent;
                    newLine.TypeOfWeighing = WeighingType.DeviceManagerTerminal;
                    newLine.VATPercent = vatPercent;
                    newLine.Category = transportProduct.Category;
                    newLine.CalcFormula = transportProduct.CalcFormulaId;
                    newLine.S1_Datetime = newLine.S2_Datetime = DateTime.Now;
                    newLine.AddProduct = true;
                    newLine.IncludeProduct = transportProduct.IncludeProduct;
                    newLine.WheighingNo = ++transportWhCounter;
                }
                order.Write();
            }
        }
        /// <summary>
        /// Reprices transport lines already on the order rather than adding them. It uses the line
        /// with weighing number 1 as the quantity source and returns early when there is none.
        /// </summary>
        public static void GenerateTransportEx(Order order)
        {
            OrderLine line = order.Lines.Cast<OrderLine>().Where(l => l.WheighingNo == 1).FirstOrDefault();
            // The close, zone and transport conditions are skipped when advanced external orders
            // are on, but a line with weighing number 1 is still required.
            if (line == null || (!(order.Status == OrderStatuses.Closed)
                | order.ZoneKm == string.Empty | order.ZoneKm == "0" | !order.Vehicle.VehicleGroup.Transport) && !BOLibrary.ExternalOrdersAdvanced)
                return;
            // The project's zone takes priority. Otherwise the project's Km1 price fills ZoneKm
            // only when no zone price is set.
            if (!order.Project.IsNew) // if project is chosen
            {
                TransportZone projectZone = order.GetTransportZone();
                if (!projectZone.IsNew)
                {
                    order.Zone = projectZone.IsNew ? null : projectZone;
                    order.ZoneKm = order.GetTransportZonePrice().ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    if ((order.ZoneKm == "0" | string.IsNullOrEmpty(order.ZoneKm))
                    && order.Project.Km1 != "0" && !string.IsNullOrEmpty(order.Project.Km1)) // if Project has Km1 price and zone is not assigned
                    {
                        order.ZoneKm = order.Project.Km1;
                    }
                }
            }
            if (order.Project.Zone.IsNew && !string.IsNullOrEmpty(order.Project.ZoneKm))
                order.FixedPrice = order.Project.FixedPrice;
            // An empty ZoneKm counts as 0, as in GenerateTransport.
            decimal zoneKm = string.IsNullOrEmpty(order.ZoneKm) ? 0 : Convert.ToDecimal(order.ZoneKm.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
            decimal minTransportWeight = Convert.ToDecimal(DBAccess.GetDBSettings(order.Department.ID, "MinTransportWeight", "0")
                .Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
            decimal qty = line.Product.Unit.Category == (int)UnitCategory.Weight ? line.Net : line.M3stk;
            if (order.FixedPrice)
                qty = 1;
            else if (line.Product.Unit.Category == (int)UnitCategory.Weight && qty < minTransportWeight)
                qty = minTransportWeight;
            decimal vatPercent = Convert.ToDecimal(DBAccess.GetDBSettings(order.Department.ID, "MVAFactor", "25")
                .Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
            // When the advanced transport setting is "1", a vehicle-type price from the project
            // replaces the zone price if it is non-zero.
            bool useAdvancedPriceLists = DBAccess.GetAppSetting("UseAdvancedTransport", 0, null, order.Department).Value == "1";
            GenericCollection tmpTransportProducts = new GenericCollection("Products");
            tmpTransportProducts.Criteria = "RecordDeleted = 0 AND AutoAddProduct = 1";
            //If the system is set not to share products between the companies products are connected to (onw value for each company)
            if (DBAccess.GetAppSetting("ShareProductsBetweenCompanies", 0).Value == "0" & DBAccess.GetAppSetting("ShareDataBetweenCompanies", 0).Value == "0")
                tmpTransportProducts.Criteria += " AND CompanyID = " + order.Department.Company.ID.ToString();

            tmpTransportProducts.ReadCollection();
            foreach (Product transportProduct in order.GetTransportFromProjects())
                tmpTransportProducts.Add(transportProduct);

            foreach (Product transportProduct in tmpTransportProducts)
            {
                OrderLine transportLine = null;

                // Products with no matching line are skipped, so this method never adds lines.
                if (order.Lines.Cast<OrderLine>().Count(o => o.Product.ID == transportProduct.ID) > 0)
                {
                    transportLine = order.Lines.Cast<OrderLine>().Where(o => o.Product.ID == transportProduct.ID).FirstOrDefault();
                }
                else
                {
                    continue;
                }

                if (transportLine.Product.CalcFormulaId == 100 | transportLine.Product.CalcFormulaId == 200)
                {
                    ProjectVehicleType currentVehicleType = null;
                    if (useAdvancedPriceLists && transportLine.Product.AutoAddProduct) 
                        currentVehicleType = transportLine.GetTransportPriceFromProjectVehicleTypes();
                    if (currentVehicleType != null && currentVehicleType.TransportPrice != 0) //product transport price is used
                        transportLine.ProdUnitPrice = currentVehicleType.TransportPrice;
                    else
                        transportLine.ProdUnitPrice = transportLine.Product.AutoAddProduct && !transportLine.Product.FixedPrice ? zoneKm : BOLibrary.PriceToDefaultMU(transportLine.Product.UnitPrice, transportLine.Product.Unit);
                    transportLine.M3stk = transportLine.Product.FixedPrice ? 1 : qty;
                }
                else if (transportLine.Product.CalcFormulaId == 102 | transportLine.Product.CalcFormulaId == 202)
                {
                    transportLine.ProdUnitPrice = BOLibrary.PriceToDefaultMU(transportProduct.UnitPrice, transportLine.Product.Unit);
                    // Formula 102/202 lines use the product's adjust amount as the count when it
                    // is positive, otherwise 1.
                    transportLine.M3stk = transportLine.Product.AdjustPriceByAmount > 0 ? transportLine.Product.AdjustPriceByAmount : 1;
                }
                // In advanced external-order mode, non-transport lines are repriced by the line
                // itself. Transport lines keep the manual amount calculation.
                if (BOLibrary.ExternalOrdersAdvanced && !(transportLine.Product.CalcFormulaId == 100) & !(transportLine.Product.CalcFormulaId == 200)) //if advanced "multiple use" functionality is on and product is not a transport one, treat it as if advanced transport functionality is off
                {
                    transportLine.CalculateLinePrices();
                }
                else
                {
                    if (transportLine.Product.CalcFormulaId == 100 | transportLine.Product.CalcFormulaId == 200)
                        transportLine.BaseAmount = (transportLine.Product.FixedPrice ? 1 : qty) * transportLine.ProdUnitPrice * transportProduct.Unit.Factor;
                    else
                        transportLine.BaseAmount = transportLine.M3stk * transportLine.ProdUnitPrice * transportProduct.Unit.Factor;
                    transportLine.DiscountValue = 0;
                    transportLine.DiscountType = DiscountType.Percent;
                }
            }
            order.Write();

        }
        #endregion

        #region Other static methods

        /// <summary>
        /// Order of lookup: the department's MediaPath setting, then a machine setting
        /// "&lt;computer&gt; MediaPath". When the machine setting is missing or empty, it is
        /// created with the Media folder under the application path.
        /// </summary>
        public static string GetMediaPath(string computerName)
        {
            AppSetting mediaPath = DBAccess.GetAppSetting("MediaPath", string.Empty, null, BOLibrary.CurrentDepartment);
            if (String.IsNullOrEmpty(mediaPath.Value))
            {
                mediaPath = DBAccess.GetAppSetting(computerName + " MediaPath", Application.StartupPath + "\\Media");
                if (mediaPath.IsNew || String.IsNullOrEmpty(mediaPath.Value))
                {
                    mediaPath.IsDirty = true;
                    if (String.IsNullOrEmpty(mediaPath.Value))
                        mediaPath.Value = Application.StartupPath + "\\Media";
                    mediaPath.Write();
                }
            }
            return mediaPath.Value;
        }
        /// <summary>
        /// Uses the company MediaPath as it is. Only when that is empty does it append \Attachments
        /// to the machine media path, and it does not write the setting back.
        /// </summary>
        public static string GetAttachmentsPath(string computerName)
        {
            AppSetting mediaPath = DBAccess.GetAppSetting("MediaPath", string.Empty, BOLibrary.CurrentCompany, null);
            if (String.IsNullOrEmpty(mediaPath.Value))
            {
                mediaPath = DBAccess.GetAppSetting(computerName + " MediaPath", Application.StartupPath + "\\Media");
                return mediaPath.Value + "\\Attachments";
            }
            return mediaPath.Value;
        }
        public static int RoundUpDecimals = 2;
        public static bool RoundCashOnly = false;
        public static CashDrawer CashDrawer = null;
        /// <summary>
        /// Returns a boolean variable which affects delivery date update on a new line.
        /// If true, Delivery date will be changed from the first OrderLine3's finish date,
        /// otherwise order's create date
        /// </summary>
        public static bool UseFirstLineEndDate = true;
        public static bool UseCurrentDateWhenDeleteWeighings = false;
        public static bool UseVehicleType = false;
        public static string LawExportUserName = string.Empty;
        public static string LawExportPassword = string.Empty;
        public static bool SellerPhoneNumberRequired = false;
        public static bool SellerAddressRequired = false;
        public static bool SellerPhysicalAddressRequired = false;
        public static bool SellerEmployerRequired = false;
        public static bool SellerEmployerPhoneNumberRequired = false;
        public static bool SellerDOBRequired = false;
        public static int SellerMinimumAgeRequired = 0;
        public static bool SellerValidDriversLicenseRequired = false;
        public static bool SellerHairColorRequired = false;
        public static bool SellerEyeColorRequired = false;
        public static bool SellerWeightRequired = false;
        public static bool SellerHeightRequired = false;
        public static bool SellerGenderRequired = false;
        public static bool AccountEmailRequired = false;
        public static bool Custom1Required = false;
        public static bool Custom2Required = false;
        public static bool Custom3Required = false;
        public static bool Custom4Required = false;
        public static bool Custom5Required = false;
        public static bool SellerMarksRequired = false;
        public static bool SellerEthnicityRequired = false;
        public static bool SellerDriversLicenseNumberRequired = false;
        public static bool SellerIDTypeRequired = false;
        public static bool GrossLargerThanTare = false;
        public static bool VehicleStateRequired = false;
        public static bool VehicleYearRequired = false;
        public static bool VehicleMakeRequired = false;
        public static bool VehicleModelRequired = false;
        public static bool VehicleColorRequired = false;
        public static bool VehicleGroupRequired = false;
        public static bool ProductDescRequired = false;
        public static bool ProductGroupRequired = false;
        public static bool HumidityPercentRequired = false;
        public static bool ProductImageRequired = false;
        public static bool VehicleImageRequired = false;
        public static bool ProjectRequired = false;
        public static bool ProjectNameRequired = false;
        public static bool ProjectPONumberRequired = false;
        public static bool ProjectAddressRequired = false;
        public static bool ProjectZipRequired = false;
        public static bool ProjectCityRequired = false;
        public static bool ProjectStateRequired = false;
        public static bool ProjectJobNumberRequired = false;
        public static bool CreatePreordersOnPublication = false;
        public static bool CreateOrdersOnPublication = true;
        public static bool ReplicationWeighingNo = false;
        public static bool NoScaleImageCapture = false;
        public static bool UseDocumentLevelRounding = false;
        public static bool ChooseUnit = false;
        public static bool ShortenedProductLine = false;
        public static string PDFTicketsPath = string.Empty;
        public static string PDFTicketsTemplate = string.Empty;
        public static bool BuyAsDefaultTicketDirection = false;
        public static string NewTicketDirection = string.Empty;
        public static string CurrentTicketDirection = string.Empty;
        public static List<Inventory> InventoryAdjustmentList = new List<Inventory>();
        public static bool SortOrderAlpha = false;
        public static bool LimitSearchToRefNo = false;
        public static bool CombineVehicleContainerTares = false;
        public static bool AllowZeroEntryForCountProducts = false;
        public static bool ProductMinTotalExcludesTax = false;
        public static bool DisableDiscountField = false;
        public static bool SaveDataOnImage = false;
        public static decimal OrderMinCharge = 0;
        public static bool VehicleOwnerAsHauler = false;
        public static bool SortOrderVehicleAlpha = false;
        public static bool PercentageBasedWeightReduction = false;
        public static bool SetTareFromPreviousGross = false;
        public static bool OrdersViewDeleteClicked = false;
        public static int FingerprintReader = 0;
        public static bool UseNotes2ForDeleted = false;
        public static bool BalanceIncludesVAT = false;
        public static bool WeightTemplate = false;
        public static bool PrintCashDrawer = false;
        public static bool EnablePOSWindow = false;
        public static bool AllowMultiplePayments = false;
        public static bool UseScaleAudio = false;
        public static decimal ScaleAudioWeightThreshold = 0;
        public static bool UseTransportPriceLists = true;
        public static bool AutoDeletePdfTicketFiles = true;
        public static bool AllowNegativeNetWeights = false;
        public static string DefaultPaymentType = string.Empty;
        public static bool SearchPrjFirst = false;
        public static string CTCIDtemplate = string.Empty;
        public static string CTCIDPrinter = string.Empty;
        public static bool CTCMagStripe = false;
        public static Bitmap CTCApprovalSignature = null;
        public static bool ExportVoidedTickets = false;
        public static DataSet WasteCodesList = null;
        /// <summary>
        /// Returns true if advanced external orders functionality is on
        /// </summary>
        public static bool ExternalOrdersAdvanced = false;
        /// <summary>
        /// Returns true if advanced external orders functionality that allowes
        /// seller to be used multiple times is on 
        /// </summary>
        public static bool ExternalOrdersAdvancedMultipleUse = false;
        public static bool ValidCTCRequired = false;
        public static int ReuseSynevelUserID = 0;
        public static bool UseCashRegister = false;
        public static bool iW8ProvisioningNeeded = false;
        public static bool UpdateTransportServiceNet = false;
        public static bool AllowDeleteNotClosed = false;
        /// <summary>
        /// Flag that indicated if a trace for logging changes should be used.
        /// </summary>
        public static bool TraceChanges = false;
        /// <summary>
        /// Currently logged in user.
        /// </summary>
        public static User CurrentUser = null;
        /// <summary>
        /// Currently used machine's name
        /// </summary>
        public static string ComputerName = string.Empty;
        /// <summary>
        /// Returns a change log only when tracing is on, a user is logged in, and the object has
        /// changes; otherwise null. The object must be a PersistentObject, or the casts fail.
        /// </summary>
        public static ChangeLog GetObjectChanges(object changedObject)
        {
            if (!TraceChanges || BOLibrary.CurrentUser == null) return null;

            ChangeLog changeLog = new ChangeLog();
            changeLog.User = BOLibrary.CurrentUser;
            changeLog.Application = BOLibrary.CurrentApplication.ToString();
            changeLog.Machine = BOLibrary.ComputerName;
            changeLog.ObjectType = (changedObject as PersistentObject).TableName;
            changeLog.ObjectID = (changedObject as PersistentObject).ID;
            changeLog.ObjectValue = changedObject as PersistentObject;
            return changeLog.HasChanges() ? changeLog : null;
        }
        #endregion
    }
}
