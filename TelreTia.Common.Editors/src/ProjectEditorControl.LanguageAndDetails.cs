/*
 * Shows a project's language-dependent captions and delivery details in the project editor, and
 * pushes haulier and zone selections back into m_Project. The selector handlers write the chosen
 * object or typed distance into m_Project and then call ObjectChanged to mark the editor as
 * changed. UpdateLanguage reapplies every caption from resource strings. It swaps some captions by
 * application, public-weighing mode, company name or UI culture, and appends an asterisk to tab
 * titles whose collections hold data. ShowDetails converts the stored quantities into the
 * project's measuring unit for display, fills the progress bar and then calls ShowSubprojects to
 * reload and bind the subproject grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.Common;
using System.Globalization;
using System.Threading;
using System.Net.Mail;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using TelreTia.Common.Scanners;
using TelreTia.Common.Payments;
using TelreTia.Common.AxaptaWSClient;
using System.Reflection;
using TelreTia.Common.Localization;
namespace TelreTia.Common.Editors
{
    public partial class ProjectEditorControl : EditorControl
    {
        private void HaulierChanged(object sender, EventArgs e)
        {
            // This is a direct cast, unlike the as-cast in ZoneKMChanged: a null selection stays
            // null, and a selected object that is not a Client throws.
            m_Project.Haulier = (Client)haulierQuickSelector.SelectedObject;
            ObjectChanged(null, null);
        }

        private void ZoneKMChanged(object sender, EventArgs e)
        {
            // The handler is detached while it updates the project and controls, so any selector
            // change made by ObjectToControl does not re-enter it. It is reattached at the end.
            zoneKmQuickSelector.SelectedObjectChanged -= ZoneKMChanged;

            // The as-cast yields null when the selection is not a TransportZone.
            m_Project.Zone = zoneKmQuickSelector.SelectedObject as TransportZone;

            ObjectToControl();
            m_Project.IsDirty = true;
            // A zone that has already been saved forces fixed price off and locks the checkbox. A
            // new zone keeps the current check state and leaves the checkbox enabled.
            if (!m_Project.Zone.IsNew)
                chkFixedPrice.Checked = false;
            chkFixedPrice.Enabled = m_Project.Zone.IsNew;
            ObjectChanged(this, null);
            zoneKmQuickSelector.SelectedObjectChanged += ZoneKMChanged;
        }

        private void zoneKmQuickSelector_TextChanged(object sender, EventArgs e)
        {
            // Text with no matching selection is treated as a free-entry distance. Both operands
            // are evaluated, because this uses the non-short-circuit &.
            if (zoneKmQuickSelector.Text.Length > 0 & zoneKmQuickSelector.SelectedObject == null)
            {
                txtKm.Text = zoneKmQuickSelector.Text;
                try
                {
                    // The text is parsed with the current culture and stored in invariant form.
                    // For example, "12,5" under a comma-decimal culture is stored as "12.5". If
                    // parsing fails, ZoneKm keeps its previous value, while txtKm still shows the
                    // typed text and ObjectChanged still fires.
                    m_Project.ZoneKm = decimal.Parse(txtKm.Text).ToString(CultureInfo.InvariantCulture);
                }
                catch
                {
                }
                ObjectChanged(this, null);
            }
        }

        /// <summary>
        /// Every caption is overwritten on each call, so this can run again whenever the UI
        /// language or the project data changes.
        /// </summary>
        public override void UpdateLanguage()
        {
            tpGeneral.Text = TelreTia.Common.Editors.Properties.Resources.General;
            tpDetails.Text = TelreTia.Common.Editors.Properties.Resources.Details;
            tpSubprojects.Text = TelreTia.Common.Editors.Properties.Resources.Subprojects;
            // TrimEnd removes any asterisk left by an earlier call, so repeated calls never stack
            // markers. The asterisk is added when any of the three transport collections is
            // non-empty. For example, no zones but two products gives "Transport*".
            tpTransport.Text = TelreTia.Common.Editors.Properties.Resources.Transport.TrimEnd('*') + ((m_ProjectTransportZones != null && m_ProjectTransportZones.Count > 0) || (m_ProjectTransportProducts != null && m_ProjectTransportProducts.Count > 0) || (m_ProjectVehicleTypes != null && m_ProjectVehicleTypes.Count > 0) ? "*" : string.Empty);
            tpFilters.Text = TelreTia.Common.Editors.Properties.Resources.Filter;

            lblRefNo.Text = TelreTia.Common.Editors.Properties.Resources.RefNo;
            lblName.Text = TelreTia.Common.Editors.Properties.Resources.Name;
            // In the weighing application, these three labels use fixed English text instead of
            // resources. One specific company name changes the two address labels again.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                lblAddress1.Text = "PO Number";
                lblAddress2.Text = "Address";
                lblCode.Text = "Job Number";
                if (BOLibrary.CurrentCompany.Name == "Northfield Produce Co.")
                {
                    lblAddress1.Text = "Order Date";
                    lblAddress2.Text = "Order Weight";
                }
            }
            else
            {
                lblAddress1.Text = TelreTia.Common.Editors.Properties.Resources.Address1;
                lblAddress2.Text = TelreTia.Common.Editors.Properties.Resources.Address2;
                lblCode.Text = TelreTia.Common.Editors.Properties.Resources.Code;
            }
            lblTel1.Text = TelreTia.Common.Editors.Properties.Resources.Tel1;
            lblTel2.Text = TelreTia.Common.Editors.Properties.Resources.Tel2;
            lblFax.Text = TelreTia.Common.Editors.Properties.Resources.Fax1;
            lblEmail.Text = TelreTia.Common.Editors.Properties.Resources.Email;
            // The weighing application uses the ZIP code and city captions in place of postal
            // number and post office.
            lblPostNo.Text = EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem ? TelreTia.Common.Editors.Properties.Resources.ZIPCode : TelreTia.Common.Editors.Properties.Resources.PostNo;
            lblPostOffice.Text = EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem ? TelreTia.Common.Editors.Properties.Resources.City : TelreTia.Common.Editors.Properties.Resources.PostOffice;
            // Uses BOLibrary.CurrentApplication and TelreTiaApps, not the EDLibrary check used
            // above.
            if (BOLibrary.CurrentApplication == TelreTiaApps.Admin && (BOLibrary.CurrentCompany.Name == "Granite Ridge Aggregates Co." || BOLibrary.CurrentCompany.Name == "Blue Valley Quarry Co."))
            {
                // This fixed caption applies only in the admin application and only for two
                // specific company names.
                lblWeb.Text = "Stockpile";
            }
            else
                lblWeb.Text = TelreTia.Common.Editors.Properties.Resources.Web;
            lblPriceList.Text = TelreTia.Common.Editors.Properties.Resources.PriceList;
            lblOrderTxt.Text = TelreTia.Common.Editors.Properties.Resources.OrderTxt;
            lblRemarks.Text = TelreTia.Common.Editors.Properties.Resources.Remarks;
            lblOrderedQuantity.Text = TelreTia.Common.Editors.Properties.Resources.OrderedQuantity;
            lblParentProject.Text = TelreTia.Common.Editors.Properties.Resources.ParentProject;
            lblProduct.Text = TelreTia.Common.Editors.Properties.Resources.Product;
            // In public-weighing mode, the client, supplier and haulier labels show direction and
            // payer captions instead of role captions.
            lblClient.Text = EDLibrary.PublicWeighing ? TelreTia.Common.Editors.Properties.Resources.ToCustomer : TelreTia.Common.Editors.Properties.Resources.Customer;
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                lblSupplier.Text = EDLibrary.PublicWeighing ? TelreTia.Common.Editors.Properties.Resources.FromCustomer : TelreTia.Common.Editors.Properties.Resources.Seller;
            else
                lblSupplier.Text = EDLibrary.PublicWeighing ? TelreTia.Common.Editors.Properties.Resources.FromCustomer : TelreTia.Common.Editors.Properties.Resources.Supplier;
            lblHaulier.Text = EDLibrary.PublicWeighing ? TelreTia.Common.Editors.Properties.Resources.Payer : TelreTia.Common.Editors.Properties.Resources.Haulier;
            lblOrdered.Text = TelreTia.Common.Editors.Properties.Resources.Ordered;
            lblDelivered.Text = TelreTia.Common.Editors.Properties.Resources.Delivered;
            lblMissing.Text = TelreTia.Common.Editors.Properties.Resources.Missing;
            lblWeighingsCount.Text = TelreTia.Common.Editors.Properties.Resources.WeighingsCount;
            // label1 is the caption for txtLeft, which ShowDetails fills with the count of
            // weighings left.
            label1.Text = TelreTia.Common.Editors.Properties.Resources.Left;
            lblAverage.Text = TelreTia.Common.Editors.Properties.Resources.AverageWeight;
            lblInProgress.Text = TelreTia.Common.Editors.Properties.Resources.InProgress;
            chkAllowExceed.Text = TelreTia.Common.Editors.Properties.Resources.AllowExceed;
            lblProjectType.Text = TelreTia.Common.Editors.Properties.Resources.ProjectType;
            // The weighing application labels the zone distance in miles instead of kilometres.
            lblZoneKm.Text = EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem ? TelreTia.Common.Editors.Properties.Resources.ZoneMi : TelreTia.Common.Editors.Properties.Resources.ZoneKM;
            chkFixedPrice.Text = TelreTia.Common.Editors.Properties.Resources.FixedPrice;
            chkIncludeTransport.Text = TelreTia.Common.Editors.Properties.Resources.IncludeTransport;
            chkTaxExempt.Text = TelreTia.Common.Editors.Properties.Resources.TaxExempt;
            tpAttachments.Text = TelreTia.Common.Editors.Properties.Resources.Attachments;

            // The same trim-and-mark rule as the transport tab applies here, driven by whether
            // m_ClientsProjectsPriceLists has any entries.
            tpPriceLists.Text = TelreTia.Common.Editors.Properties.Resources.PriceLists.TrimEnd('*') + (m_ClientsProjectsPriceLists != null && m_ClientsProjectsPriceLists.Count > 0 ? "*" : string.Empty);
            tpRestrictions.Text = TelreTia.Common.Editors.Properties.Resources.Restrictions;
            chkScheduledProducts.Text = TelreTia.Common.Editors.Properties.Resources.ScheduledProducts;
            chkEnvDoc.Text = TelreTia.Common.Editors.Properties.Resources.EnvDocumentation;
            chkEditable.Text = TelreTia.Common.Editors.Properties.Resources.Editable;
            // The caption is built from two resource strings joined by a space.
            chkEmailInvoice.Text = TelreTia.Common.Editors.Properties.Resources.Email + " " + TelreTia.Common.Editors.Properties.Resources.Invoice;

            lblDepartmentDefinition1.Text = TelreTia.Common.Editors.Properties.Resources.PriceLists;
            projectDepartmentsPriceListsList.Columns["colDepartmentName"].HeaderText = TelreTia.Common.Editors.Properties.Resources.Department;
            projectDepartmentsPriceListsList.Columns["colPriceListID"].HeaderText = TelreTia.Common.Editors.Properties.Resources.PriceList;

            lblSubprojects.Text = TelreTia.Common.Editors.Properties.Resources.Subprojects;
            dgSubprojects.Columns["colName"].HeaderText = TelreTia.Common.Editors.Properties.Resources.Name;
            dgSubprojects.Columns["colOrdered"].HeaderText = TelreTia.Common.Editors.Properties.Resources.Ordered;
            dgSubprojects.Columns["colDelivered"].HeaderText = TelreTia.Common.Editors.Properties.Resources.Delivered;
            dgSubprojects.Columns["colMissing"].HeaderText = TelreTia.Common.Editors.Properties.Resources.Missing;

            lblDepartmentDefinition.Text = TelreTia.Common.Editors.Properties.Resources.TransportZones;
            projectDepartmentsTransportList.Columns["colDepartmentName"].HeaderText = TelreTia.Common.Editors.Properties.Resources.Department;
            projectDepartmentsTransportList.Columns["colTransportZoneID"].HeaderText = TelreTia.Common.Editors.Properties.Resources.TransportZone;
            projectProductsTransportList.Columns["colProduct"].HeaderText = TelreTia.Common.Editors.Properties.Resources.Product;
            projectProductsTransportList.Columns["colUnitPrice"].HeaderText = TelreTia.Common.Editors.Properties.Resources.UnitPrice;
            projectProductsTransportList.Columns["colFixedPrice"].HeaderText = TelreTia.Common.Editors.Properties.Resources.FixedPrice;
            projectVehicleTypesList.Columns["colVehicleType"].HeaderText = TelreTia.Common.Editors.Properties.Resources.VehicleType;
            projectVehicleTypesList.Columns["colTransportPrice"].HeaderText = TelreTia.Common.Editors.Properties.Resources.Transport;
            projectVehicleTypesList.Columns["colCostPrice"].HeaderText = TelreTia.Common.Editors.Properties.Resources.CostPrice;
            projectVehicleTypesList.Columns["colCostPriceType"].HeaderText = TelreTia.Common.Editors.Properties.Resources.Type;
            projectVehicleTypesList.Columns["colAddProduct"].HeaderText = TelreTia.Common.Editors.Properties.Resources.AddProduct;

            // The handler is removed before the header changes and added back afterwards. It ends
            // this block subscribed whether or not it was subscribed before, unless it had been
            // attached more than once.
            departementProjectRestrictionsList.CellValueChanged -= departementProjectRestrictionsList_CellValueChanged;
            departementProjectRestrictionsList.Columns["colRestricted"].HeaderText = TelreTia.Common.Editors.Properties.Resources.Restricted;
            departementProjectRestrictionsList.Columns["colDepartmentRefNo"].HeaderText = TelreTia.Common.Editors.Properties.Resources.DepartmentRefNo;
            departementProjectRestrictionsList.Columns["colDepartmentName"].HeaderText = TelreTia.Common.Editors.Properties.Resources.DepartmentName;
            departementProjectRestrictionsList.Columns["colCompanyName"].HeaderText = TelreTia.Common.Editors.Properties.Resources.Company;
            departementProjectRestrictionsList.CellValueChanged += departementProjectRestrictionsList_CellValueChanged;

            // Under the Norwegian Bokmål UI culture, parent project selection is disabled and the
            // subprojects tab is removed.
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "nb-NO")
            {
                parentProjectQuickSelector.Enabled = false;
                tabControl2.TabPages.Remove(tpSubprojects);
            }
            btnProducts.Text = TelreTia.Common.Editors.Properties.Resources.Products;
            this.projectsFilterList.Columns["colRefNo"].HeaderText = TelreTia.Common.Editors.Properties.Resources.RefNo;
            this.projectsFilterList.Columns["colName"].HeaderText = TelreTia.Common.Editors.Properties.Resources.Name;
            // Not every configuration of this grid has a recipe column, so its header is set only
            // when the column exists.
            if (this.projectsFilterList.Columns.Contains("colRecipe"))
                this.projectsFilterList.Columns["colRecipe"].HeaderText = TelreTia.Common.Editors.Properties.Resources.Recipe;
            lblEndDate.Text = TelreTia.Common.Editors.Properties.Resources.EndDate;
        }

        /// <summary>
        /// The wait cursor is restored in the finally block even if a conversion or the subproject
        /// load throws.
        /// </summary>
        private void ShowDetails()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // Quantities are stored in the default unit and converted to m_ProjectMU only for
                // display.
                txtOrdered.Text = BOLibrary.WeightFromDefaultToUnit(m_Project.OrderedQuantity, m_ProjectMU).ToString();
                // Delivered quantity is read once and reused for the delivered, missing and
                // progress values.
                decimal deliveredQuantity = m_Project.DeliveredQuantity;
                txtDelivered.Text = BOLibrary.WeightFromDefaultToUnit(deliveredQuantity, m_ProjectMU).ToString();
                // Missing is ordered minus delivered and goes negative when the order is exceeded.
                // For example, ordered 10 and delivered 12 gives -2 before conversion.
                txtMissing.Text = BOLibrary.WeightFromDefaultToUnit(m_Project.OrderedQuantity - deliveredQuantity, m_ProjectMU).ToString();
                txtWeighingsCount.Text = m_Project.WeighingsCompletedCount.ToString();
                txtAverage.Text = BOLibrary.WeightFromDefaultToUnit(m_Project.AverageWeight, m_ProjectMU).ToString();
                txtInProgress.Text = m_Project.WeighingsInProgressCount.ToString();
                txtLeft.Text = m_Project.WeighingsLeftCount.ToString();
                // Convert.ToInt32 rounds the converted decimals to whole numbers for the progress
                // bar. The value is capped at the ordered amount so it never passes Maximum. For
                // example, ordered 1000 and delivered 1200 sets both Maximum and Value to 1000.
                if (m_Project.OrderedQuantity > 0)
                {
                    pbProject.Maximum = Convert.ToInt32(BOLibrary.WeightFromDefaultToUnit(m_Project.OrderedQuantity, m_ProjectMU));
                    pbProject.Value = deliveredQuantity > m_Project.OrderedQuantity ? Convert.ToInt32(BOLibrary.WeightFromDefaultToUnit(m_Project.OrderedQuantity, m_ProjectMU)) : Convert.ToInt32(BOLibrary.WeightFromDefaultToUnit(deliveredQuantity, m_ProjectMU));
                }
                else
                {
                    // With no positive ordered quantity there is nothing to measure progress
                    // against, so the bar is hidden.
                    pbProject.Visible = false;
                }

                // Subprojects are loaded inside the try block, so the cursor reset also covers
                // this query.
                ShowSubprojects();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void ShowSubprojects()
        {
            // The criteria select non-deleted subprojects of the current project, using its ID.
            // ReadCollection then reloads the collection with them.
            m_ColSubprojects.Criteria = "RecordDeleted = 0 AND ProjectID = " + m_Project.ID;
            m_ColSubprojects.ReadCollection();
            // The grid and its label are hidden when the project has no subprojects.
            if (m_ColSubprojects.Count == 0)
                dgSubprojects.Visible = lblSubprojects.Visible = false;
            // The grid is bound on every call, including when the collection is empty.
            dgSubprojects.DataSource = m_ColSubprojects.TableValue;
        }
    }
}
