/*
 * Handles a change of product on an order line: it validates the new product against the
 * department and date, then re-derives the line's unit, VAT, tare, weights, price and discount
 * from it. ProductChanged does this, and it can return early after a warning, leaving the line
 * without a product. SetUnitPrice, SetVATPercentUSA, SetVATPercent and hasPriceList are helpers it
 * calls during pricing. All of them read and write the shared m_OrderLine together with settings
 * held in the static BOLibrary and EDLibrary. At the end ProductChanged refreshes the control and
 * raises LineChanged and then LineProductChanged, so subscribers see the line only after all
 * fields and totals are updated.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using TelreTia.Common.Editors;
using TelreTia.Common.DBEngine;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using TelreTia.Common.AppManagement;
using TelreTia.Common.RemoteOrders;

namespace TelreTia.Common.Editors
{
    public partial class OrderLineControl : UserControl, IUICustomize
    {
        /// <summary>
        /// A non-null sender marks a change coming from the selector, as opposed to a direct call
        /// with null; several steps, such as resetting inputs, inventory bookkeeping and tare
        /// restoring, run only in that case.
        /// </summary>
        private void ProductChanged(object sender, EventArgs e)
        {
            // A shared static flag is cleared at the start of every call, and nothing in this
            // method sets it back.
            BOLibrary.UpdateTransportServiceNet = false;
            // The weights are captured before ResetInputControls and the product swap can change
            // them. S1_OldValue is later handed to SetTareWeight, and S2_OldValue is used to
            // refill the second weight field for recyclable departments.
            decimal S1_OldValue = m_OrderLine.S1_Weight;
            decimal S2_OldValue = m_OrderLine.S2_Weight;
            DateTime dtS1 = m_OrderLine.S1_Datetime;

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                if (!m_OrderLine.Order.IsNew)
                {
                    // Every line of the saved order is checked, and each match overwrites
                    // S1_OldValue, so the last matching line wins. The check only applies when the
                    // vehicle has exactly one stored weight and its tare is still valid for the
                    // order's vehicle weight.
                    foreach (OrderLine line in m_OrderLine.Order.Lines)
                    {
                        if (line.TareUsed && line.Order.Vehicle.TareValidUSA(m_OrderLine.Order.VehicleWeight, m_OrderLine.Order) && m_OrderLine.Order.Vehicle.VehicleWeights.Count == 1)
                        {
                            // With combined tares the value is the sum of two LastVehicleWeight
                            // tares, the order's vehicle and the first line's vehicle; otherwise
                            // it is the order vehicle's tare alone.
                            if (BOLibrary.CombineVehicleContainerTares)
                                S1_OldValue = line.Order.Vehicle.LastVehicleWeight.TaraWeight + line.Order.Lines[0].Vehicle.LastVehicleWeight.TaraWeight;
                            else
                                S1_OldValue = line.Order.Vehicle.LastVehicleWeight.TaraWeight;
                        }
                    }
                }
            }

            // Inputs are only reset for a new line that has no first or second weighing time yet,
            // so already weighed lines keep their entered values.
            if (sender != null && m_OrderLine.IsNew && m_OrderLine.S1_Datetime == DateTime.MinValue && m_OrderLine.S2_Datetime == DateTime.MinValue)
                ResetInputControls();

            if (m_OrderLine.Order.Status == OrderStatuses.Open)
            {
                // In single-weight mode an open order has no first weighing, so S1 is forced to
                // zero and its field is locked.
                if (EDLibrary.SingleWeightMode)
                {
                    m_OrderLine.S1_Weight = 0;
                    txtWh1.Text = "0";
                    txtWh1.Enabled = false;
                }
            }

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // For recyclable departments the second weight shown is restored from the captured
                // S2 value, converted by WeightFromDefaultMU. This happens when the field is blank
                // or the order is new, for example after ResetInputControls emptied it.
                if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Recyclable)
                    if (S2_OldValue != 0 && (txtWh2.Text.Trim().Length == 0 || m_OrderLine.Order.IsNew))
                        txtWh2.Text = BOLibrary.WeightFromDefaultMU(S2_OldValue).ToString();
            }

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                if (sender != null)
                {
                    // m_Counter limits this bookkeeping to one entry per control for a saved
                    // order. A real product adds the line through AddLineToInvtryAdjList, while an
                    // empty product adds an Inventory record with this line's ID and RefNo 0.
                    if (m_OrderLine.Product.ID != 0)
                    {
                        if (!m_OrderLine.Order.IsNew && m_Counter == 0)
                        {
                            AddLineToInvtryAdjList();
                            m_Counter++;
                        }
                    }
                    else
                    {
                        if (!m_OrderLine.Order.IsNew && m_Counter == 0)
                        {
                            TelreTia.Common.BusinessObjects.Inventory inventory = new TelreTia.Common.BusinessObjects.Inventory();
                            inventory.OrderLine = m_OrderLine.ID;
                            inventory.RefNo = 0;
                            BOLibrary.InventoryAdjustmentList.Add(inventory);
                            m_Counter++;
                        }
                    }
                }
            }

            // Captured before the product is reassigned below, so it tells whether the line had no
            // product before this change; the department check at 151 relies on that.
            bool isNewProduct = m_OrderLine.Product.IsNew;

            if (m_OrderLine.Order.Department.SpecialType == SpecialTypes.CleanWaterDepartment)
            {
                // The clean water department resolves the selection through the ProductSuppliers
                // table, using the product ID together with the order client's ID as the supplier
                // ID.
                if (productQuickSelector.SelectedObject == null)
                {
                    m_OrderLine.Product = null;
                    m_OrderLine.ProductCode = string.Empty;
                }
                else
                {
                    if (productQuickSelector.SelectedObject is Product)
                    {
                        GenericCollection col = new GenericCollection("ProductSuppliers");
                        col.Criteria = "ProductID = " + (productQuickSelector.SelectedObject as Product).ID.ToString() +
                                       " AND SupplierID = " + m_OrderLine.Order.Client.ID.ToString() +
                                       " AND RecordDeleted = 0";
                        // The filter string is built from numeric IDs and excludes rows marked
                        // RecordDeleted.
                        col.ReadCollection();

                        // With no supplier-specific row, the plain product is used and the line's
                        // ProductCode is empty. Otherwise the selector is switched to the first
                        // ProductSupplier row, and that row's Product and Code fill the line.
                        if (col.Count == 0)
                        {
                            m_OrderLine.Product = productQuickSelector.SelectedObject as Product;
                            m_OrderLine.ProductCode = string.Empty;
                        }
                        else
                        {
                            (productQuickSelector.SelectedObject) = col[0] as TelreTia.Common.BusinessObjects.ProductSupplier;

                            m_OrderLine.Product = (col[0] as TelreTia.Common.BusinessObjects.ProductSupplier).Product;
                            m_OrderLine.ProductCode = (productQuickSelector.SelectedObject as TelreTia.Common.BusinessObjects.ProductSupplier).Code;
                        }
                    }
                    else
                    {
                        // Here the selector already holds a ProductSupplier, so its product and
                        // code are taken directly without a lookup.
                        m_OrderLine.Product = (productQuickSelector.SelectedObject as TelreTia.Common.BusinessObjects.ProductSupplier).Product;
                        m_OrderLine.ProductCode = (productQuickSelector.SelectedObject as TelreTia.Common.BusinessObjects.ProductSupplier).Code;
                    }
                }
            }
            else
            {
                m_OrderLine.Product = productQuickSelector.SelectedObject as TelreTia.Common.BusinessObjects.Product;

                // For woodchips departments and for Keystone remote orders the selector text gets
                // the recipe appended. For example, a product shown as X with recipe R displays as
                // X followed by five spaces and (R).
                if (!m_OrderLine.Product.IsNew && (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.WoodChipsDepartment ||
                  (EDLibrary.CurrentRemoteOrder != null && 
                  (EDLibrary.CurrentRemoteOrder is RemoteOrders.RemoteOrderKeystone || EDLibrary.CurrentRemoteOrder is RemoteOrders.RemoteOrderKeystoneV2))))
                    productQuickSelector.Text = m_OrderLine.Product +
                        (!string.IsNullOrEmpty(m_OrderLine.Product.Recipe) ? "     (" + m_OrderLine.Product.Recipe + ")" : string.Empty);

            }

            // With unit choice on and no product, the unit combo returns to its first entry.
            if (BOLibrary.ChooseUnit && m_OrderLine.Product.ID == 0)
                cmbChooseUnit.SelectedIndex = 0;

            // The department check is skipped for active orders, for an empty product, and once a
            // second weighing time exists.
            if (m_OrderLine.Order.Status != OrderStatuses.Active && !m_OrderLine.Product.IsNew && m_OrderLine.S2_Datetime == DateTime.MinValue && !m_OrderLine.Product.IsValidOnDepartment(m_OrderLine.Order.Department))
            {
                if (EDLibrary.AutoChangeDepartment && BOLibrary.CurrentApplication != TelreTiaApps.USAWeighingSystem)
                {
                    // The search covers all companies when either sharing setting is on; otherwise
                    // it is limited to the department's company.
                    GenericCollection departments = EDLibrary.ShareDataBetweenCompanies |
                    EDLibrary.ShareProductsBetweenCompanies ?
                    m_OrderLine.Product.ValidDepartments() :
                    m_OrderLine.Product.ValidDepartments(m_OrderLine.Order.Department.Company);

                    // An automatic switch is only tried when the line had no product before this
                    // change and at least one valid department exists. Replacing an existing
                    // product with one not valid here is always refused with a warning.
                    if (!isNewProduct || departments.Count == 0 || m_OrderLine.S2_Datetime != DateTime.MinValue)
                    {
                        MessageBox.Show(m_OrderLine.Product + " - " +
                                        TelreTia.Common.Editors.Properties.Resources.InvalidSelectionOnDepartment,
                                        TelreTia.Common.Editors.Properties.Resources.Warning,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                        m_OrderLine.Product = null;
                        productQuickSelector.SelectedObject = null;
                        return;
                    }

                    // The first valid department for which OrdersView permission is anything but
                    // None becomes the order's department. DepartmentChanged is raised and focus
                    // moves to the active editor's weighing, then the method goes on with the new
                    // department instead of returning.
                    bool allowed = false;
                    foreach (Department d in departments)
                    {
                        Permissions rights = EDLibrary.GetPermission(Editors.OrdersView, d);
                        if (rights != Permissions.None)
                        {
                            m_OrderLine.Order.Department = d;
                            if (DepartmentChanged != null)
                                DepartmentChanged(this, new EventArgs());
                            EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditorControl.SetFocusOnWeighing();
                            this.Focus();
                            allowed = true;
                            break;
                        }
                    }
                    // When no valid department grants permission, the product is rejected exactly
                    // as in the other refusal branches: warning, product cleared, selector
                    // emptied, return.
                    if (!allowed)
                    {
                        MessageBox.Show(m_OrderLine.Product + " - " +
                                        TelreTia.Common.Editors.Properties.Resources.InvalidSelectionOnDepartment,
                                        TelreTia.Common.Editors.Properties.Resources.Warning,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                        m_OrderLine.Product = null;
                        productQuickSelector.SelectedObject = null;
                        return;
                    }

                }
                else
                {
                    MessageBox.Show(m_OrderLine.Product + " - " +
                                     TelreTia.Common.Editors.Properties.Resources.InvalidSelectionOnDepartment,
                                     TelreTia.Common.Editors.Properties.Resources.Warning,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Warning);
                    m_OrderLine.Product = null;
                    productQuickSelector.SelectedObject = null;
                    return;
                }
            }
            // A product not valid for today is cleared before the warning is shown, and then none
            // of the later steps run.
            if (!m_OrderLine.Product.IsNew && !m_OrderLine.Product.IsValidOnDate(DateTime.Now))
            {
                m_OrderLine.Product = null;
                productQuickSelector.SelectedObject = null;
                MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.InvalidSelectionCheckSchedule,
                    TelreTia.Common.Editors.Properties.Resources.Warning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
            else
            {
                // In the weighing system the unit depends on two settings. ChooseUnit alone takes
                // the product's unit, and NTEP alone takes BOLibrary.CurrentMU. When both or
                // neither are set, the line's unit is left unchanged.
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                {

                    if (BOLibrary.ChooseUnit && !EDLibrary.UseNTEP)
                        m_OrderLine.Unit = m_OrderLine.Product.IsNew ? null : m_OrderLine.Product.Unit;
                    else if (!BOLibrary.ChooseUnit && EDLibrary.UseNTEP)
                        m_OrderLine.Unit = m_OrderLine.Product.IsNew ? null : BOLibrary.CurrentMU;
                }
                else
                    m_OrderLine.Unit = m_OrderLine.Product.IsNew ? null : m_OrderLine.Product.Unit;

                // The USA system gets its VAT as a return value, while SetVATPercent writes
                // m_OrderLine.VATPercent itself.
                if (BOLibrary.CurrentApplication == TelreTiaApps.USAWeighingSystem)
                    m_OrderLine.VATPercent = SetVATPercentUSA();
                else
                    SetVATPercent();

                m_OrderLine.Category = m_OrderLine.Product.Category;
                m_OrderLine.CalcFormula = m_OrderLine.Product.CalcFormulaId;
                // Physical products keep weighing data; all other categories take the branch that
                // clears the weight fields.
                if (m_OrderLine.Category == ProductCategory.Physical)
                {
                    if (!EDLibrary.SingleWeightMode)
                    {
                        if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                        {
                            // Recyclable departments skip tare handling here, since their second
                            // weight was restored above.
                            if (BOLibrary.CurrentDepartment.BusinessType != BusinessTypes.Recyclable)
                            {
                                // Either the tare is taken from the previous line's weight for
                                // this weighing number, or the tare captured at the start is
                                // reapplied through SetTareWeight. The second path only runs when
                                // a real product is set.
                                if (BOLibrary.SetTareFromPreviousGross)
                                    SetTara(m_OrderLine.Order.Lines.GetPreviousWeight(m_OrderLine.WheighingNo));
                                else
                                {
                                    if (m_OrderLine.Product.ID != 0)
                                        SetTareWeight(sender, S1_OldValue);
                                }
                            }

                            // A product whose unit is not a weight cannot use weighings, so both
                            // weights and fields are emptied.
                            if (m_OrderLine.Product.Unit.Category != (int)UnitCategory.Weight)
                            {
                                m_OrderLine.S1_Weight = m_OrderLine.S2_Weight = 0;
                                txtWh1.Text = txtWh2.Text = string.Empty;
                            }
                        }
                        else
                        {
                            // Outside the weighing system, the previous line's weight is only
                            // copied as tare when the setting is on and the product is weighed by
                            // weight. Otherwise the first field is blanked and TareUsed cleared.
                            if (EDLibrary.UseWeightFromPreviousLine)
                            {
                                if (m_OrderLine.Product.IsNew || m_OrderLine.Product.Unit.Category != (int)UnitCategory.Weight)
                                {
                                    txtWh1.Text = string.Empty;
                                    m_OrderLine.TareUsed = false;
                                }
                                else
                                    SetTara(m_OrderLine.Order.Lines.GetPreviousWeight(m_OrderLine.WheighingNo));
                            }
                        }
                    }

                    // With the product removed, weighing times are cleared only for weights that
                    // are zero. In the weighing system a time is also kept when its weight was
                    // entered manually, so manual entries keep their time.
                    if (m_OrderLine.Product.IsNew)
                    {
                        if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                        {
                            if (m_OrderLine.S1_Weight == 0 && !EDLibrary.SingleWeightMode && !m_OrderLine.Manuel_S1)
                                m_OrderLine.S1_Datetime = DateTime.MinValue;
                            if (m_OrderLine.S2_Weight == 0 && !m_OrderLine.Manuel_S2)
                                m_OrderLine.S2_Datetime = DateTime.MinValue;
                        }
                        else
                        {
                            if (m_OrderLine.S1_Weight == 0 && !EDLibrary.SingleWeightMode)
                                m_OrderLine.S1_Datetime = DateTime.MinValue;
                            if (m_OrderLine.S2_Weight == 0)
                                m_OrderLine.S2_Datetime = DateTime.MinValue;
                        }
                        txtCorr.Text = string.Empty;
                    }
                }
                else
                {
                    // Combi and service products keep the net field, while other non-physical
                    // products clear it too.
                    if (m_OrderLine.Product.Category == ProductCategory.Combi ||
                        m_OrderLine.Product.Category == ProductCategory.Service)
                    {
                        txtWh1.Text = txtWh2.Text = string.Empty;
                    }
                    else
                    {
                        txtWh1.Text = txtWh2.Text = txtNet.Text = string.Empty;
                    }

                    SetWeighingInfo();
                    // Both weights are set to decimal.MinValue rather than zero after
                    // SetWeighingInfo has run.
                    m_OrderLine.S2_Weight = m_OrderLine.S1_Weight = decimal.MinValue;

                    // When M3stk is zero, both weighing times are stamped with the current time.
                    if (m_OrderLine.M3stk == 0)
                        m_OrderLine.S1_Datetime = m_OrderLine.S2_Datetime = DateTime.Now;
                }

                // The line's campaign setting is copied onto the product before any price lookup
                // that follows.
                m_OrderLine.Product.UseCampaignPrices = m_OrderLine.UseCampaignPrices;

                // In the weighing system a manually set price of zero is kept, and no repricing or
                // discount lookup is done.
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && m_OrderLine.ProdUnitPrice == 0 && m_OrderLine.Manual_UP)
                {
                    //do nothing
                }
                else if (m_OrderLine.ProdUnitPrice == 0 || m_OrderLine.Product.IsNew ||
                    (m_OrderLine.Order.ProductLimit.ID != 0 && EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem) ||
                    (m_OrderLine.Product.Category == ProductCategory.Combi && hasPriceList(m_OrderLine.Order) && EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem))
                {
                    TelreTia.Common.BusinessObjects.Client client = null;
                    TelreTia.Common.BusinessObjects.Project project = null;
                    PriceListDetail detail = null;

                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    {
                        // In the weighing system the party used for pricing is chosen in this
                        // order. If both supplier and client IDs are set, the supplier is used for
                        // recyclable departments and the client otherwise. If only one is set,
                        // that one is used. If neither is set, the haulier is used.
                        if (m_OrderLine.Order.Supplier.ID != 0 && m_OrderLine.Order.Client.ID != 0)
                        {
                            if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Recyclable)
                                client = m_OrderLine.Order.Supplier;
                            else
                                client = m_OrderLine.Order.Client;
                        }
                        else if (m_OrderLine.Order.Supplier.ID != 0 && m_OrderLine.Order.Client.ID == 0)
                            client = m_OrderLine.Order.Supplier;
                        else if (m_OrderLine.Order.Supplier.ID == 0 && m_OrderLine.Order.Client.ID != 0)
                            client = m_OrderLine.Order.Client;
                        else
                            client = m_OrderLine.Order.Haulier;

                        // The project is chosen the same way. When both are set, or neither,
                        // recyclable departments use the supplier project and others use the
                        // project; when only one is set, that one is used.
                        if (m_OrderLine.Order.Project.ID != 0 && m_OrderLine.Order.SupplierProject.ID != 0)
                        {
                            if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Recyclable)
                                project = m_OrderLine.Order.SupplierProject;
                            else
                                project = m_OrderLine.Order.Project;
                        }
                        else if (m_OrderLine.Order.SupplierProject.ID != 0 && m_OrderLine.Order.Project.ID == 0)
                            project = m_OrderLine.Order.SupplierProject;
                        else if (m_OrderLine.Order.SupplierProject.ID == 0 && m_OrderLine.Order.Project.ID != 0)
                            project = m_OrderLine.Order.Project;
                        else
                        {
                            if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Recyclable)
                                project = m_OrderLine.Order.SupplierProject;
                            else
                                project = m_OrderLine.Order.Project;
                        }

                        // SetUnitPrice writes ProdUnitPrice, and the price list detail for the
                        // discount is fetched afterwards with the same client and project.
                        SetUnitPrice(client, project);

                        detail = m_OrderLine.Product.ProductPriceList(client,
                                                                    project,
                                                                    m_OrderLine.Order.Department,
                                                                    DateTime.Now);
                    }
                    else
                    {
                        // Other applications always price from the order client and project and
                        // convert the base price with the product's main unit.
                        m_OrderLine.ProdUnitPrice = BOLibrary.PriceToDefaultMU(m_OrderLine.Product.ProductBasePrice(m_OrderLine.Order.Client,
                            m_OrderLine.Order.Project,
                            m_OrderLine.Order.Department,
                            DateTime.Now),
                            m_OrderLine.Product.Unit);

                        detail = m_OrderLine.Product.ProductPriceList(m_OrderLine.Order.Client,
                                                                    m_OrderLine.Order.Project,
                                                                    m_OrderLine.Order.Department,
                                                                    DateTime.Now);
                    }

                    // In other applications a positive price on a category ordered after Physical
                    // is marked as manual, so it is not recomputed later.
                    if (EDLibrary.CurrentApplication != TelreTiaApplications.WeighingSystem && m_OrderLine.ProdUnitPrice > 0 && m_OrderLine.Product.Category > ProductCategory.Physical)
                        m_OrderLine.Manual_UP = true;

                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                        txtUnitPrice.ClearInfo();

                    // The discount is taken from the price list detail unless its price list is
                    // deleted. A percentage is copied as is; any other type is converted per unit
                    // with PriceToDefaultMU and stored as DiscountType.Manuel.
                    if (!EDLibrary.InverseDiscountPercentage)
                    {
                        if (!detail.PriceList.IsDeleted)
                        {
                            if (detail.Type == DiscountType.Percentatge)
                            {
                                m_OrderLine.DiscountValue = detail.Value;
                                m_OrderLine.DiscountType = DiscountType.Percentatge;
                            }
                            else
                            {
                                m_OrderLine.DiscountValue = BOLibrary.PriceToDefaultMU(detail.Value, m_OrderLine.Product.Unit);
                                m_OrderLine.DiscountType = DiscountType.Manuel;
                            }
                        }
                    }
                }

                // Clearing the product also drops any manual price flags and, with inventory on,
                // the line's storage.
                if (m_OrderLine.Product.IsNew)
                {
                    m_ManualUnitPrice = false;
                    m_OrderLine.Manual_UP = false;

                    if (EDLibrary.UseInventory)
                        if (!m_OrderLine.Storage.IsNew)
                            m_OrderLine.Storage = null;
                }

                // A price that is not manual loses its info display, so the recomputed value is
                // shown.
                if (!m_OrderLine.Manual_UP)
                    txtUnitPrice.ClearInfo();

                if (BOLibrary.ChooseUnit)
                {
                    // With no product the unit combo is reset and left open for choice.
                    if (m_OrderLine.Product.ID == 0)
                    {
                        cmbChooseUnit.SelectedIndex = 0;
                        cmbChooseUnit.Enabled = true;
                    }
                    else
                    {
                        // The combo handler is detached while the value is set programmatically.
                        // It is only attached again in the weight branch, so after the second-unit
                        // and non-weight branches the combo stays detached and locked.
                        cmbChooseUnit.SelectedIndexChanged -= new EventHandler(cmbChooseUnit_SelectedIndex);
                        if (m_OrderLine.Product.PriceOnSecondUnit)
                        {
                            cmbChooseUnit.SelectedValue = m_OrderLine.Product.Unit2.ID;
                            m_OrderLine.ChosenUnit = m_OrderLine.Product.Unit2;
                            cmbChooseUnit.Enabled = false;
                        }
                        else if (m_OrderLine.Product.Unit.Category != (int)UnitCategory.Weight)
                        {
                            cmbChooseUnit.SelectedValue = m_OrderLine.Product.Unit.ID;
                            m_OrderLine.ChosenUnit = m_OrderLine.Product.Unit;
                            cmbChooseUnit.Enabled = false;
                        }
                        else
                        {
                            cmbChooseUnit.SelectedIndexChanged += new EventHandler(cmbChooseUnit_SelectedIndex);
                            // A weight unit is only preset when no unit has been chosen yet, so an
                            // earlier user choice survives a product change.
                            if (m_OrderLine.ChosenUnit.ID == 0)
                            {
                                cmbChooseUnit.SelectedValue = m_OrderLine.Product.Unit.ID;
                                m_OrderLine.ChosenUnit = m_OrderLine.Product.Unit;
                                cmbChooseUnit.Enabled = true;
                            }
                        }
                    }

                    // An empty selector text clears the chosen unit.
                    if (sender != null)
                        if ((sender as QuickSelectorControl).Text == "")
                            m_OrderLine.ChosenUnit = null;
                    // When the combo has no selection on a line whose weighing number is one or
                    // more, it shows the chosen unit, or the product's unit if no unit has been
                    // chosen.
                    if (cmbChooseUnit.SelectedIndex <= 0 && m_OrderLine.WheighingNo >= 1)
                        cmbChooseUnit.SelectedValue = m_OrderLine.ChosenUnit.ID > 0
                                                                       ? m_OrderLine.ChosenUnit.ID
                                                                       : m_OrderLine.Product.Unit.ID;
                }

                RefreshLayout();
                RefreshPrices();
                // A product unit whose Category equals 2 gets two decimals in the correction
                // field; all others use DefaultUnitDecimals.
                txtCorr.MaskedDecimalDigits = m_OrderLine.Product.Unit.Category == 2
                                                 ? 2
                                                 : EDLibrary.DefaultUnitDecimals;

                // The refreshes run before the events, so LineChanged and LineProductChanged
                // subscribers read updated prices and totals.
                RefreshTotals(true);
                RefreshTransportAndServiceData();
                SetInventoryStatus();
                ToolTipEnabled();
                if (LineChanged != null)
                    LineChanged(this, new EventArgs());
                if (LineProductChanged != null)
                    LineProductChanged(this, new EventArgs());
                unitSymbol.Text = "[" + m_OrderLine.Product.Unit.Symbol + "]";
            }
        }

        /// <summary>
        /// The base price comes from client, project, department and current time. It is converted
        /// by PriceToDefaultMU only when the database unit's category matches the pricing unit's
        /// category; otherwise it is stored unchanged.
        /// </summary>
        private void SetUnitPrice(Client client, Project project)
        {
            decimal basePrice = m_OrderLine.Product.ProductBasePrice(client,
            											project,
            											m_OrderLine.Order.Department,
            											DateTime.Now);
            // The second unit is the pricing unit only when it exists and the product is priced on
            // it; in every other case the main unit is used.
            if (!m_OrderLine.Product.Unit2.IsNew && m_OrderLine.Product.PriceOnSecondUnit)
            {
                if (BOLibrary.DatabaseMU.Category == m_OrderLine.Product.Unit2.Category)
                    m_OrderLine.ProdUnitPrice = BOLibrary.PriceToDefaultMU(basePrice,
            										m_OrderLine.Product.Unit2);
            	else
            		m_OrderLine.ProdUnitPrice = basePrice;
            }
            else
            {
                if (BOLibrary.DatabaseMU.Category == m_OrderLine.Product.Unit.Category)
                    m_OrderLine.ProdUnitPrice = BOLibrary.PriceToDefaultMU(basePrice,
            										m_OrderLine.Product.Unit);
                else
                    m_OrderLine.ProdUnitPrice = basePrice;
            }
        }

        /// <summary>
        /// Returns the first decisive VAT from project, then client, then supplier, then product;
        /// each is only consulted when its ID is nonzero. A tax-exempt party returns 0 at once, and
        /// a positive VATPercent is returned. A party that is neither passes to the next, so a
        /// project with VAT 0 that is not exempt, followed by an exempt client, yields 0.
        /// </summary>
        public decimal SetVATPercentUSA()
        {
            if (m_OrderLine.Order.Project.ID != 0)
            {
                if (m_OrderLine.Order.Project.TaxExempt)
                    return 0;

                if (m_OrderLine.Order.Project.VATPercent > 0)
                    return m_OrderLine.Order.Project.VATPercent;
            }


            if (m_OrderLine.Order.Client.ID != 0)
            {
                if (m_OrderLine.Order.Client.TaxExempt)
                    return 0;

                if (m_OrderLine.Order.Client.VATPercent > 0)
                    return m_OrderLine.Order.Client.VATPercent;
            }

            if (m_OrderLine.Order.Supplier.ID != 0)
            {
                if (m_OrderLine.Order.Supplier.TaxExempt)
                    return 0;

                if (m_OrderLine.Order.Supplier.VATPercent > 0)
                    return m_OrderLine.Order.Supplier.VATPercent;
            }

            if (m_OrderLine.Product.ID != 0)
            {
                if (m_OrderLine.Product.TaxExempt)
                    return 0;

                if (m_OrderLine.Product.VATPercent > 0)
                    return m_OrderLine.Product.VATPercent;
            }

            // When no party decides, the MVAFactor database setting is parsed with invariant
            // culture. A parse failure shows an error box and returns 0.
            decimal taxRate = 0;
            try
            {
                taxRate = decimal.Parse(DBAccess.GetDBSettings(0, "MVAFactor", "25"), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                MessageBox.Show("Issue occured while retrieving default tax rate.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return taxRate;
        }
        
        /// <summary>
        /// Writes the line's VAT directly. A product with zero VAT gets 0 here. Otherwise the
        /// precedence is: exempt project gives 0; exempt client gives the project's rate or 0; then
        /// the project's rate, the client's rate and finally the product's rate. For example,
        /// product 10, project 0 and client 0 give 10.
        /// </summary>
        private void SetVATPercent()
        {
            if (m_OrderLine.Product.VATPercent != 0)
            {
                if (m_OrderLine.Order.Project.TaxExempt)
                    m_OrderLine.VATPercent = 0;
                else if (m_OrderLine.Order.Client.TaxExempt)
                {
                    if (m_OrderLine.Order.Project.VATPercent != 0)
                        m_OrderLine.VATPercent = m_OrderLine.Order.Project.VATPercent;
                    else
                        m_OrderLine.VATPercent = 0;
                }
                else if (m_OrderLine.Order.Project.VATPercent != 0)
                    m_OrderLine.VATPercent = m_OrderLine.Order.Project.VATPercent;
                else if (m_OrderLine.Order.Client.VATPercent != 0)
                    m_OrderLine.VATPercent = m_OrderLine.Order.Client.VATPercent;
                else
                    m_OrderLine.VATPercent = m_OrderLine.Product.VATPercent;
            }
            else m_OrderLine.VATPercent = 0;
            // Supplier information is used for determining VAT
            if (!m_OrderLine.Order.Supplier.IsNew)
            {
                // For the barter and weighing applications an existing supplier overrides
                // everything above. Exempt gives 0, a nonzero supplier rate is used, and otherwise
                // the product's rate applies. So the earlier result of 10 becomes 5 when the
                // supplier's rate is 5.
                if (EDLibrary.CurrentApplication == TelreTiaApplications.BarterSystem
                    || EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                {
                    if (m_OrderLine.Order.Supplier.TaxExempt)
                        m_OrderLine.VATPercent = 0;
                    else if (m_OrderLine.Order.Supplier.VATPercent != 0)
                        m_OrderLine.VATPercent = m_OrderLine.Order.Supplier.VATPercent;
                    else m_OrderLine.VATPercent = m_OrderLine.Product.VATPercent;
                }
            }
        }

        /// <summary>
        /// True when any of the project, client, department or client group price lists has a
        /// nonzero ID, checked in that order and stopping at the first match.
        /// </summary>
        private bool hasPriceList(Order order)
        {
            if (order.Project.PriceList.ID != 0) return true;
            if (order.Client.PriceList.ID != 0) return true;
            if (order.Department.PriceList.ID != 0) return true;
            if (order.ClientGroup.PriceList.ID != 0) return true;
            return false;
        }

    }
}
