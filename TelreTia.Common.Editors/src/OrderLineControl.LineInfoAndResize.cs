/*
 * Keeps one order line's row in step with its data and settings. It recalculates schedule-added
 * service lines, marks weight and price boxes as manual or tare, and fills weight tooltips in a
 * second unit. It also shows the inventory storage label, sets the row height for notes, lays out
 * the product selector and its buttons on resize, and filters the product list when the row is
 * entered. Every method reads the shared m_OrderLine and the EDLibrary and BOLibrary settings.
 * SetWeighingInfo always ends by calling ToolTipEnabled, so tooltips follow the boxes' current
 * text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.UIControls;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Editors
{
    public partial class OrderLineControl : System.Windows.Forms.UserControl, IUICustomize
    {
        #region Events
        /// <summary>
        /// Refills an auto-added service line from the net weight of the order's first weighing and
        /// prices it. m_DontTriggerChangeEvents is set while the boxes are written from code and
        /// cleared afterwards.
        /// </summary>
        internal void RefreshAutoAddedBySchedulePrices()
        {
            m_DontTriggerChangeEvents = true;
            // Because | binds tighter than &&, the two validity tests form one group: the product
            // needs either a ValidFromDate or a non-zero ValidDays. The line must be past the
            // first weighing, have a saved weight-unit service product with AutoAddBySchedule, no
            // S2 weight yet, and be valid today.
            if (m_OrderLine.WheighingNo > 1 && !m_OrderLine.Product.IsNew && m_OrderLine.Product.ValidFromDate != DateTime.MinValue | m_OrderLine.Product.ValidDays != 0 && m_OrderLine.Product.Unit.Category == (int)UnitCategory.Weight && m_OrderLine.Product.Category == ProductCategory.Service && m_OrderLine.S2_Weight == 0 && m_OrderLine.Product.AutoAddBySchedule && m_OrderLine.Product.IsValidOnDate(DateTime.Now))
            {
                m_OrderLine.S1_Weight = m_OrderLine.Order.Lines.TotalNet(1);
                // For example, a unit price of 2.5 and a first-weighing net of 400 gives a
                // BaseAmount of 1000.
                m_OrderLine.BaseAmount = m_OrderLine.ProdUnitPrice * m_OrderLine.S1_Weight;
                // The weight is stored in the default unit and converted with WeightFromDefaultMU
                // before display; the weight and net boxes show the same value.
                txtWh1.Text = txtNet.Text = BOLibrary.WeightFromDefaultMU(m_OrderLine.S1_Weight).ToString();
                txtNetPrice.Text = m_OrderLine.BaseAmount.ToString();
            }
            m_DontTriggerChangeEvents = false;
        }
        /// <summary>
        /// Returns the number of decimals needed to show the value exactly, raising startDecimals
        /// one step per call until rounding no longer changes the number. For example, 1.2345 from
        /// 2 goes 1.23 to 1.234 (banker's rounding) to 1.2345 and returns 4. It only searches in
        /// the laboratory application or when MakeSamples is set; otherwise it returns
        /// startDecimals unchanged.
        /// </summary>
        private int GetExactDecimals(decimal number, int startDecimals)
        {
            if (number != Math.Round(number, startDecimals) && (EDLibrary.CurrentApplication == TelreTiaApplications.TelreTiaLaboratory | EDLibrary.MakeSamples))
                return GetExactDecimals(number, startDecimals = startDecimals + 1);
            return startDecimals;
        }
        /// <summary>
        /// Sets the row height to 57 with notes, 44 with the cost row, or 21 for a single row, then
        /// fixes the notes tab order.
        /// </summary>
        private void ShowHideNotes()
        {
            // & binds tighter than |, so notes show unless the order is completed and Notes2 is
            // empty. This holds only while ShowLinesNotes is on.
            this.Height = EDLibrary.ShowLinesNotes && (m_OrderLine.Order.Status != OrderStatuses.Completed | m_OrderLine.Order.Status == OrderStatuses.Completed & !String.IsNullOrEmpty(m_OrderLine.Notes2)) ? 57 : 21;
            // These settings are checked after the first height, so with advanced transport they
            // override it.
            if (EDLibrary.UseAdvancedTransport & EDLibrary.ShowLinesNotes)
                this.Height = 57;
            else if (EDLibrary.UseAdvancedTransport & EDLibrary.UseCostPrice & m_OrderLine.Product.Category != ProductCategory.Service & (EDLibrary.ShowPrices | EDLibrary.ShowPricesOverrideOnOrder))
                this.Height = 44; //COST
            // When notes are shown and on-hold is asked for, txtNotes joins the tab order at 8 and
            // txtCorr moves to 130, so notes are reached before the correction box.
            if (EDLibrary.ShowLinesNotes && EDLibrary.AskForOnHold)
            {                
                txtNotes.TabStop = true;
                txtNotes.TabIndex = 8;
                txtCorr.TabIndex = 130;
            }
        }
        /// <summary>
        /// Puts a red "M" on boxes whose value was typed by hand and a green "T" on the first
        /// weight when a stored vehicle tare was used. It then refreshes the tooltips.
        /// </summary>
        private void SetWeighingInfo()
        {
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // In the weighing system, an empty box also clears the marker, even when the
                // weight is manual.
                if ((m_OrderLine.S1_Weight == 0 & !m_OrderLine.Manuel_S1) | txtWh1.Text == string.Empty)
                    txtWh1.ClearInfo();
                else if (m_OrderLine.Manuel_S1)
                    txtWh1.SetInfo("M", Color.Red);
                else if (m_OrderLine.TareUsed && !m_OrderLine.Order.VehicleWeight.IsNew)
                    txtWh1.SetInfo("T", Color.Green);
                if ((m_OrderLine.S2_Weight == 0 & !m_OrderLine.Manuel_S2) | txtWh2.Text == string.Empty)
                    txtWh2.ClearInfo();
                else if (m_OrderLine.Manuel_S2)
                    txtWh2.SetInfo("M", Color.Red);

                if (m_OrderLine.Manual_UP)
                    txtUnitPrice.SetInfo("M", Color.Red);
                else
                    txtUnitPrice.ClearInfo();
            }
            else //other apps
            {
                if (m_OrderLine.S1_Weight == 0)
                    txtWh1.ClearInfo();
                else if (m_OrderLine.Manuel_S1)
                    txtWh1.SetInfo("M", Color.Red);
                else if (m_OrderLine.TareUsed && !m_OrderLine.Order.VehicleWeight.IsNew && m_OrderLine.WheighingNo == 1)
                    txtWh1.SetInfo("T", Color.Green);
                else if (m_OrderLine.TareUsed && !m_OrderLine.Order.VehicleWeight.IsNew && m_OrderLine.WheighingNo == 2 && m_OrderLine.Order.Lines.GetLineByNumber(1) != null &&
                       !String.IsNullOrEmpty(m_OrderLine.Order.Lines.GetLineByNumber(1).S2_Splits))
                    txtWh1.SetInfo("T", Color.Green);
                if (m_OrderLine.S2_Weight == 0)
                    txtWh2.ClearInfo();
                else if (m_OrderLine.Manuel_S2)
                    txtWh2.SetInfo("M", Color.Red);

                if (m_OrderLine.Manual_UP)
                    txtUnitPrice.SetInfo("M", Color.Red);
                else
                    txtUnitPrice.ClearInfo();
            }

            ToolTipEnabled();
        }
        /// <summary>
        /// Stores the new price structure on the order before PriceManager rebuilds its pricing
        /// functions.
        /// </summary>
        internal void RefreshPriceManager(PricingMethod[] array, bool refreshPrice)
        {
            m_OrderLine.Order.PriceStructure = array;
            PriceManager.CreatePricingFunctions();
        }
        /// <summary>
        /// Sets hover tooltips on the weight and price boxes. Weights are shown converted into the
        /// unit named by ShowWeight2UnitsUnit, and the net price shows the pricing method in the
        /// weighing system.
        /// </summary>
        private void ToolTipEnabled()
        {
            // ToolTips is keyed by the index into textBoxes, so each box reuses the same ToolTip
            // across calls.
            if (ToolTips == null)
                ToolTips = new Dictionary<int, ToolTip>();

            TextBox[] textBoxes = new TextBox[] { txtWh1, txtWh2, txtCorr, txtNet, txtNetPrice };

            Unit sourceMU = BOLibrary.CurrentMU;
            Unit destMU = new Unit();

            // Loads the target unit chosen by the setting name. A name matching no case leaves
            // destMU as a new, unread Unit.
            switch (EDLibrary.ShowWeight2UnitsUnit)
            {
                case "Tonn": destMU.Read(1); break;
                case "Kilogram": destMU.Read(2); break;
                case "Gram": destMU.Read(3); break;
                case "Pound": destMU.Read(8); break;
                case "Ounce": destMU.Read(9); break;
                case "Ton (US)": destMU.Read(12); break;
            }

            for (int i = 0; i < textBoxes.Length; i++)
            {
                if (textBoxes[i].Text != string.Empty)
                {
                    if (!ToolTips.ContainsKey(i))
                        ToolTips.Add(i, new ToolTip());

                    // txtNetPrice is the last entry in the array, so the return only ends the
                    // loop. It is reached only when that box has text.
                    if (textBoxes[i].Name == "txtNetPrice")
                    {
                        if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                            ToolTips[i].SetToolTip(textBoxes[i], "Price calculated using:\n" + m_OrderLine.PricingMethod.ToString());
                        return;
                    }

                    // Boxes with non-numeric text, and every box when the second-unit display is
                    // off, keep their previous tooltip.
                    if (!EDLibrary.IsNumeric(textBoxes[i].Text) || !EDLibrary.ShowWeight2Units)
                        continue;

                    // The parse is safe after the IsNumeric check. The format keeps up to seven
                    // decimals and drops trailing zeros.
                    string destMUValue = BOLibrary.WeightFromUnitToUnit(decimal.Parse(textBoxes[i].Text), sourceMU, destMU).ToString("0.#######");
                    ToolTips[i].SetToolTip(textBoxes[i], destMUValue + " " + destMU.Name);
                }
            }
        }
        /// <summary>
        /// With inventory enabled, shows the storage label for inventory products and picks a
        /// default storage when the line has none.
        /// </summary>
        private void SetInventoryStatus()
        {
            if (EDLibrary.UseInventory && m_OrderLine != null)
            {
                bool inventoryProduct = !m_OrderLine.Product.IsNew && m_OrderLine.Product.InventoryProduct;
                if (m_InventoryLabel != null)
                    m_InventoryLabel.Visible = inventoryProduct;
                if (inventoryProduct)
                {
                    GenericCollection storages = new GenericCollection("Storages");
                    if (m_OrderLine.Storage.IsNew)
                    {
                        // Picks storages for this product in the current company, leaving out any
                        // that are restricted for the current department. The first match becomes
                        // the line's storage.
                        storages.Criteria = "RecordDeleted = 0 AND ProductID = " + m_OrderLine.Product.ID + " AND CompanyID = " + BOLibrary.CurrentCompany.ID + " AND ID NOT IN (SELECT StorageID FROM DepartmentStorageRestrictions WHERE RecordDeleted = 0 AND DepartmentID = " + BOLibrary.CurrentDepartment.ID + ")";
                        storages.ReadCollection();
                        if (storages.Count > 0)
                            m_OrderLine.Storage = storages[0] as Storage;
                    }

                    // Builds a grouped number format with DefaultUnitDecimals zeros after the
                    // point, e.g. 2 gives "###,###,##0.00".
                    string format = "###,###,##0." + new string(Convert.ToChar("0"), EDLibrary.DefaultUnitDecimals);

                    if (m_InventoryLabel != null)
                    {
                        // The label shows "N/A" without a storage. Otherwise it shows the storage
                        // RefNo with "*" when more than one storage was found. The count only
                        // reflects the query when it ran above.
                        m_InventoryLabel.Text = (m_OrderLine.Storage.IsNew ? "N/A" : m_OrderLine.Storage.RefNo + (storages.Count > 1 ? "*" : string.Empty));                                             
                        ttInventory.SetToolTip(m_InventoryLabel, m_OrderLine.Storage.IsNew ? string.Empty : m_OrderLine.Storage + " (" + BOLibrary.WeightFromDefaultMU(m_OrderLine.Storage.AvailableStock).ToString(format) + " " + m_OrderLine.Product.Unit.Symbol + ")");
                        m_InventoryLabel.BackColor = m_OrderLine.Storage.IsNew ? Color.MistyRose : Color.PaleGreen;
                    }
                }
            }
        }
        public void SetLineNumber(string value)
        {
            OrderLineNumber.Text = value;
        }
        #endregion

        #region Resize

        /// <summary>
        /// Lays out the product selector and the buttons beside it from the row's current column
        /// positions.
        /// </summary>
        private void OrderLineControl_Resize(object sender, EventArgs e)
        {
            // delete is the right-hand limit for the product selector: the unit price column when
            // prices are shown, otherwise 36 pixels left of the first weight box. The lines below
            // replace it for special departments and bakeries.
            int delete = EDLibrary.ShowPrices | EDLibrary.ShowPricesOverrideOnOrder ? txtUnitPrice.Left : txtWh1.Left - 36;

            if (m_OrderLine != null && !EDLibrary.ShowPrices && m_OrderLine.Order.Department.SpecialType == SpecialTypes.TelreTia)
                delete = txtRejectedPercent.Left;

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Bakery)
                delete = txtNotes1.Left;
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                txtNotes.Visible = EDLibrary.ShowLinesNotes;
                if (BOLibrary.ShortenedProductLine)
                {
                    SetShortenedProductLine();
                }
                else
                {
                    // Point(int) packs x into the low 16 bits and y into the high bits, so this is
                    // (15, 0).
                    btnDelete.Location = new Point(15);
                    if (pbScan.Visible && pbVIN.Visible)
                    {
                        productQuickSelector.Width = 518;
                        productQuickSelector.Location = new Point(70, 0);
                        pbScan.Location = new System.Drawing.Point(25, 2);
                        pbVIN.Location = new System.Drawing.Point(40, 0);
                    }
                    else if (!pbScan.Visible & pbVIN.Visible)
                    {
                        productQuickSelector.Location = new Point(57, 0);
                        productQuickSelector.Size = new System.Drawing.Size(txtNotes1.Left - 62, 20);
                        pbVIN.Location = new System.Drawing.Point(35, 0);
                    }
                    else if (pbScan.Visible && !pbVIN.Visible)
                    {
                        productQuickSelector.Width = delete - 50;
                        productQuickSelector.Location = new Point(58, 0);
                        pbScan.Location = new System.Drawing.Point(25, 0);
                    }
                    else if (m_OrderLine != null && (!m_OrderLine.IsDirty | m_OrderLine.IsNew))
                    {
                        productQuickSelector.Location = new Point(35, 0);
                        productQuickSelector.Size = new System.Drawing.Size(txtNotes1.Left - 39, 20);
                    }
                    // These size checks run after the branches above, so they override them. The
                    // bakery size is set last and takes effect when it applies.
                    if (!txtNotes1.Visible)
                        productQuickSelector.Size = pbVIN.Visible ? new System.Drawing.Size(txtUnitPrice.Left - 67, 20) : new System.Drawing.Size(txtUnitPrice.Left - 45, 20);
                    if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Bakery)
                        productQuickSelector.Size = pbVIN.Visible ? new System.Drawing.Size(txtNotes1.Left - 61, 20) : new System.Drawing.Size(txtNotes1.Left - 40, 20);
                }
                if (EDLibrary.UseInventory && m_InventoryLabel != null)
                {
                    // Right-aligns the label inside the selector: a left of 70 and width of 518
                    // end at 588, so a 40-wide label starts at 548.
                    m_InventoryLabel.Left = productQuickSelector.Left + productQuickSelector.Width - m_InventoryLabel.Width;
                    // Mono maps a box raised again when it grows back from a zero width (the line is
                    // narrow while a saved ticket opens), which hid the label under the product box;
                    // restacking keeps the label on top.
                    m_InventoryLabel.SendToBack();
                    m_InventoryLabel.BringToFront();
                }
                if (BOLibrary.ChooseUnit)
                    cmbChooseUnit.Left = txtUnitPrice.Left + txtUnitPrice.Width + 4;

                // The notes box takes the selector's width even while hidden, so it lines up when
                // it is shown.
                if (txtNotes.Visible)
                    txtNotes.Left = productQuickSelector.Left;
                txtNotes.Width = productQuickSelector.Width;
            }
            else
            {
                // Other applications hide the line number and start the delete button at (2, 0).
                OrderLineNumber.Visible = false;
                btnDelete.Location = new Point(2);
                if (pbScan.Visible && pbVIN.Visible)
                {
                    productQuickSelector.Location = new Point(62, 0);
                    // The selector is sized so its right edge stops 2 pixels before delete. For
                    // example, delete at 600 gives a width of 536 ending at 598.
                    productQuickSelector.Width = delete - 2 - 62;
                    pbScan.Location = new System.Drawing.Point(22, 2);
                    pbVIN.Location = new System.Drawing.Point(40, 0);
                }
                else if (!pbScan.Visible & pbVIN.Visible)
                {
                    productQuickSelector.Location = new Point(44, 0);
                    productQuickSelector.Width = delete - 2 - 44;
                    // Only this layout sets a fixed size for the notes box.
                    txtNotes.Size = new System.Drawing.Size(1171, 34);
                    pbVIN.Location = new System.Drawing.Point(22, 0);
                }
                else if (pbScan.Visible && !pbVIN.Visible)
                {
                    productQuickSelector.Location = new Point(40, 0);
                    productQuickSelector.Width = delete - 2 - 40;
                    pbScan.Location = new System.Drawing.Point(25, 0);
                }
                else if (m_OrderLine != null)
                {
                    productQuickSelector.Location = new Point(22, 0);
                    productQuickSelector.Width = delete - 2 - 22;
                }
                if (m_InventoryLabel != null)
                    m_InventoryLabel.Left = productQuickSelector.Left + productQuickSelector.Width - m_InventoryLabel.Width;
            }
        }
        /// <summary>
        /// Gives the selector a fixed width anchored left of txtNotes1 for bakeries, or left of the
        /// unit price otherwise, then places the line number, delete button and visible icons
        /// leftward from it. For example, with only VIN and the unit price at 700, the selector
        /// sits at 385, VIN at 362, delete at 333 and the number at 310.
        /// </summary>
        private void SetShortenedProductLine()
        {
            if (pbVIN.Visible && !pbScan.Visible)
            {
                productQuickSelector.Size = new Size(300, 20);
                productQuickSelector.Location = new Point(BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Bakery ? txtNotes1.Left - 305 : txtUnitPrice.Left - 315, 0);
                OrderLineNumber.Location = new Point(productQuickSelector.Left - 75, 5);
                btnDelete.Location = new Point(productQuickSelector.Left - 52, 0);
                pbVIN.Location = new System.Drawing.Point(productQuickSelector.Left - 23, 0);
            }
            else if (pbScan.Visible && !pbVIN.Visible)
            {
                productQuickSelector.Size = new Size(300, 20);
                productQuickSelector.Location = new Point(BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Bakery ? txtNotes1.Left - 305 : txtUnitPrice.Left - 310, 0);
                OrderLineNumber.Location = new Point(productQuickSelector.Left - 75, 5);
                btnDelete.Location = new Point(productQuickSelector.Left - 52, 0);
                pbScan.Location = new System.Drawing.Point(productQuickSelector.Left - 23, 2);
            }
            else if (pbScan.Visible && pbVIN.Visible)
            {
                productQuickSelector.Size = new Size(280, 20);
                productQuickSelector.Location = new Point(BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Bakery ? txtNotes1.Left - 285 : txtUnitPrice.Left - 295, 0);
                OrderLineNumber.Location = new Point(productQuickSelector.Left - 95, 5);
                btnDelete.Location = new Point(productQuickSelector.Left - 72, 0);
                pbScan.Location = new System.Drawing.Point(productQuickSelector.Left - 43, 2);
                pbVIN.Location = new System.Drawing.Point(productQuickSelector.Left - 23, 0);
            }
            else
            {
                productQuickSelector.Size = new Size(330, 20);
                productQuickSelector.Location = new Point(BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Bakery ? txtNotes1.Left - 335 : txtUnitPrice.Left - 345, 0);
                OrderLineNumber.Location = new Point(productQuickSelector.Left - 45, 5);
                btnDelete.Location = new Point(productQuickSelector.Left - 22, 0);
            }
        }
        #endregion

        /// <summary>
        /// On entering the row, rebuilds the product selector's filter from the order's company,
        /// supplier and project.
        /// </summary>
        private void OrderLineControl_Enter(object sender, EventArgs e)
        {
            try
            {
                // The criteria are cleared first, so each assignment below replaces the filter
                // rather than adding to it. The project filter is set last and overrides the
                // supplier filter.
                productQuickSelector.Criteria = string.Empty;
                if (!EDLibrary.ShareProductsBetweenCompanies & !EDLibrary.ShareDataBetweenCompanies)
                    productQuickSelector.ParentObject = m_OrderLine.Order.Department.Company;
                if (m_OrderLine.Order.Department.SpecialType == SpecialTypes.TelreTia)
                {
                    productQuickSelector.ObjectType = Editors.ProductSuppliersView;
                    productQuickSelector.Criteria = " SupplierID = " + m_OrderLine.Order.Client.ID;
                    productQuickSelector.ParentObject = m_OrderLine.Order.Client;
                }
                if (!m_OrderLine.Order.Project.IsNew && Engine.Exists("CardFilters", "CardID IS NULL AND ProjectID = " + m_OrderLine.Order.Project.ID + " AND NOT ProductID IS NULL"))
                    productQuickSelector.Criteria = " Products.ID IN (SELECT ProductID FROM CardFilters WHERE CardID IS NULL AND ProjectID = " + m_OrderLine.Order.Project.ID + ")";
            }
            catch
            { }
            // This runs after the try block, so weights become read-only under LegalForTrade even
            // if setting the filter threw an exception that was ignored.
            txtWh1.ReadOnly = txtWh2.ReadOnly = EDLibrary.LegalForTrade;
        }       
    }
}
