/*
 * Brings the order editor's sub-editors back in line after the order's customer or supplier has
 * changed. CustomerChanged resets automatic unit prices, picks a project when the customer has
 * exactly one, and then fills transport zone, post code, product limit and the credit limit
 * message from the new customer and that project. SupplierChanged does the supplier-side
 * equivalent for prices, scanned images, supplier project, vehicle and cheque payee. Both methods
 * read and write the shared m_Order and push it back into each m_EDT_ editor. Every editor field
 * is null-checked, so only editors present on the form are touched.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Web;
using System.Globalization;
using System.Linq;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors.Properties;
using Twilio;

namespace TelreTia.Common.Editors
{
	public partial class OrderEditorControlEx : EditorControl, IUICustomize
    {
		/// <summary>
		/// Reads the new customer from m_Order.Client. Block order matters: the project chosen in
		/// the project block is later read by the post code block.
		/// </summary>
		private void CustomerChanged()
		{
			if(m_EDT_OrderLinesList != null)
			{
				// Lines not flagged Manual_UP get their unit price set to zero so a price from the
				// previous customer is not kept; manually entered prices survive.
				foreach (OrderLine ol in m_Order.Lines)
				{
                    if (!ol.Manual_UP)
                    {
                        ol.ProdUnitPrice = decimal.Zero;
                    }
				}
                // The customer's Payment value becomes the per-order override only when the global
                // override option is on; RefreshLayoutPrices below runs under the same condition.
                if (EDLibrary.ShowPricesOverride)
                    EDLibrary.ShowPricesOverrideOnOrder = m_Order.Client.Payment;
				m_EDT_OrderLinesList.RefreshProducts();
                m_EDT_OrderLinesList.RefreshAutoAddByScheduleOrderLines();
                if (EDLibrary.ShowPricesOverride)
                    m_EDT_OrderLinesList.RefreshLayoutPrices();
			}
			if(m_EDT_OrderLinesListScrap != null)
			{
				// If both the normal and the scrap list exist, lines are zeroed twice, which
				// changes nothing further because zero stays zero.
				foreach (OrderLine ol in m_Order.Lines)
				{
                    if (!ol.Manual_UP)
                    {
                        ol.ProdUnitPrice = decimal.Zero;
                    }
				}
				m_EDT_OrderLinesListScrap.RefreshProducts();
                if (EDLibrary.ShowPricesOverride)
                    m_EDT_OrderLinesListScrap.RefreshLayoutPrices();

			}
			// The Ex list is not zeroed here; it only reloads products and recalculates price.
			if(m_EDT_OrderLinesListEx != null)
			{
				m_EDT_OrderLinesListEx.RefreshProducts();
                m_EDT_OrderLinesListEx.RefreshPrice();
			}

			if(m_EDT_OrderProject != null || m_EDT_OrderSimpleProject != null)
			{
				// The flag is set before Projects is read, so the count below is taken with it on.
				m_Order.Client.GetValidProjectsOnly = true;
				// A project is filled in only when the customer has exactly one. With zero or
				// several, Project is cleared, except under Tlw, where the current project stays.
				if(m_Order.Client.Projects.Count == 1)
				{
                    // Reaction is read from the project already on the order, before the new one
                    // is assigned. 1 shows the type's remarks and then assigns, 2 stops with a
                    // message and leaves no project, and any other value assigns without a
                    // message.
                    if (m_Order.Project.ProjectType.Reaction == 1)  // Remarks
                    {
                        MessageBox.Show(m_Order.Project.ProjectType.Remarks, Resources.ProjectMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        m_Order.Project = (Project)m_Order.Client.Projects[0];
                        if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && EDLibrary.ReuseDataFromLastWeighingOfProject)
                            ProjectChanged();
                    }
                    else if (m_Order.Project.ProjectType.Reaction == 2) // Full stop
                    {
                        MessageBox.Show(Resources.ProjectFullStopMessage, Resources.ProjectFullStop, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        m_Order.Project = null;
                    }
                    else
                    {

                        m_Order.Project = (Project)m_Order.Client.Projects[0];
                        if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                        {
                            if (EDLibrary.ReuseDataFromLastWeighingOfProject)
                                ProjectChanged();
                            else
                            {
                                // In weighing mode without reuse of the last weighing, the
                                // project's product is added to the order. _wantToAdd becomes true
                                // when any line already carries that product ID, and the add is
                                // then skipped.
                                if (!m_Order.Project.IsNew && !m_Order.Project.Product.IsNew)   // Automaticly add product from the Project to the Order.
                                {
                                    bool _wantToAdd = false;
                                    foreach (OrderLine orderLine in m_Order.Lines)
                                        if (orderLine.Product.ID == m_Order.Project.Product.ID)
                                            _wantToAdd = true;
                                    if (!_wantToAdd)
                                    {
                                        // An Unknown-category product replaces the product on the
                                        // last existing line and does nothing if there are no
                                        // lines. Otherwise a blank line is appended through
                                        // whichever list editor exists, and that last line
                                        // receives the product.
                                        if (m_Order.Project.Product.Category == ProductCategory.Unknown)
                                        {
                                            if (m_Order.Lines.Count > 0)
                                                m_Order.Lines[m_Order.Lines.Count - 1].Product = m_Order.Project.Product;
                                        }
                                        else
                                        {
                                            if (m_EDT_OrderLinesList != null)
                                            {
                                                m_EDT_OrderLinesList.AddNewOrderLine(false);
                                            }
                                            else if (m_EDT_OrderLinesListEx != null)
                                            {
                                                m_EDT_OrderLinesListEx.AddNewOrderLine(false);
                                            }
                                            if (m_Order.Lines.Count > 0)
                                                m_Order.Lines[m_Order.Lines.Count - 1].Product = m_Order.Project.Product;
                                        }
                                        if (m_EDT_OrderLinesList != null)
                                        {
                                            m_EDT_OrderLinesList.RefreshProducts(true);
                                        }
                                        else if (m_EDT_OrderLinesListEx != null)
                                        {
                                            m_EDT_OrderLinesListEx.RefreshOrderLines();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // m_DoNotCheckProjectLimit lets the limit check be suppressed while still
                    // assigning the project.
                    if (!m_DoNotCheckProjectLimit)
                        CheckProjectLimit();
					// Zone data is filled only for vehicles whose group has Transport set.
					if(m_EDT_OrderTransportZone != null &&
						m_Order.Vehicle.VehicleGroup.Transport)
					{

						// A zone that IsNew is stored as null, meaning no zone.
						TransportZone tmpTransportZone = m_Order.GetTransportZone();
						m_Order.Zone = (tmpTransportZone.IsNew ? null : tmpTransportZone);

						// Invariant culture keeps the decimal point, so 12.5 becomes "12.5"
						// regardless of locale. When the result is "0" or empty, the project's Km1
						// is used if it holds anything other than "0" or empty.
						m_Order.ZoneKm = m_Order.GetTransportZonePrice().ToString(CultureInfo.InvariantCulture);
						if (m_Order.ZoneKm == "0" | string.IsNullOrEmpty(m_Order.ZoneKm))
							if (m_Order.Project.Km1 != "0" && !string.IsNullOrEmpty(m_Order.Project.Km1))
								m_Order.ZoneKm = m_Order.Project.Km1;
						m_Order.FixedPrice = m_Order.Project.FixedPrice;

						m_EDT_OrderTransportZone.Order = m_Order;
						// The zone editor is reachable by Tab only when a km value exists.
						m_EDT_OrderTransportZone.TabStop = ! string.IsNullOrEmpty(m_Order.ZoneKm);
					}
					// Lines are zeroed and reloaded a second time here, after the project and zone
					// have been set.
					if(m_EDT_OrderLinesList != null)
					{
						foreach (OrderLine ol in m_Order.Lines)
						{
                            if (!ol.Manual_UP)
                            {
                                ol.ProdUnitPrice = decimal.Zero;
                            }
						}
						m_EDT_OrderLinesList.RefreshProducts();
                        m_EDT_OrderLinesList.RefreshAutoAddByScheduleOrderLines();
					}
                }
                else
                    if (BOLibrary.CurrentApplication != TelreTiaApps.Tlw)
                        m_Order.Project = null;
                // Under Tlw the price structure is rebuilt whether or not a project was picked.
                if (BOLibrary.CurrentApplication == TelreTiaApps.Tlw)                        
                    RefreshPriceStucture();
				if(m_EDT_OrderProject != null)
					m_EDT_OrderProject.Order = m_Order;
                if (m_EDT_OrderSimpleProject != null)
                    m_EDT_OrderSimpleProject.Order = m_Order;
			}

			// Repeats the single-project rule with the same Reaction handling, but without the
			// weighing-mode product step; any count other than one clears the project in every
			// application.
			if(m_EDT_OrderProjectOrderedQuantity != null)
			{
				if(m_Order.Client.Projects.Count == 1)
				{
                    if (m_Order.Project.ProjectType.Reaction == 1)  // Remarks
                    {
                        MessageBox.Show(m_Order.Project.ProjectType.Remarks, Resources.ProjectMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        m_Order.Project = (Project)m_Order.Client.Projects[0];
                    }
                    else if (m_Order.Project.ProjectType.Reaction == 2) // Full stop
                    {
                        MessageBox.Show(Resources.ProjectFullStopMessage, Resources.ProjectFullStop, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        m_Order.Project = null;
                    }
                    else
                        m_Order.Project = (Project)m_Order.Client.Projects[0];
					if (!m_DoNotCheckProjectLimit)
						CheckProjectLimit();
				}
				else
					m_Order.Project = null;
				m_EDT_OrderProjectOrderedQuantity.Order = m_Order;
			}

            // The post code block is skipped for one named department.
            if (BOLibrary.CurrentDepartment.Name != "Sample Metals Co.")
            {
                if (m_EDT_OrderCounty != null)
                {
                    // The project's post code is assigned second, so it wins over the customer's
                    // when both are set.
                    if (!m_Order.Client.PostCode.IsNew)
                        m_Order.PostCode = m_Order.Client.PostCode;
                    if (!m_Order.Project.PostCode.IsNew)
                        m_Order.PostCode = m_Order.Project.PostCode;
                    m_EDT_OrderCounty.Order = m_Order;
                }
            }

			if(m_EDT_OrderProductLimit != null)
			{
				// A ProductLimit that IsNew on the client group means no limit.
				// ProductLimitChanged then reacts to the value just set.
				if (!m_Order.Client.ClientGroup.ProductLimit.IsNew)
					m_Order.ProductLimit = m_Order.Client.ClientGroup.ProductLimit;
				else
					m_Order.ProductLimit = null;
				m_EDT_OrderProductLimit.Order = m_Order;
				ProductLimitChanged();
			}

			if(m_EDT_OrderGeneral != null)
				UpdateStatesOfGeneralButtons(m_Order.Client);

			// A new (empty) client clears the zone and reruns the zone-change handling.
			if(m_EDT_OrderTransportZone != null && m_Order.Client.IsNew)
			{
				m_Order.Zone = null;
				m_EDT_OrderTransportZone.Order = m_Order;
				TransportZoneChanged();
			}

			if (ShowMessage != null)
            {
                if (!m_Order.Client.CreditLimit.IsNew)
                {
                    // With DefaultCurrencyDecimals of 2 the format is "###,###,##0.00", so 1234.5
                    // prints as "1,234.50" in a culture using comma grouping and a decimal point.
                    string tformat = "###,###,##0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals);

                    // The displayed amount is Balance plus BalanceOnDateNotExported, shown against
                    // the limit with the currency symbol.
                    ShowMessage(this, new MessageEventArgs(Resources.CreditLimit + ": " +
                        m_Order.Client.CreditLimit.Name + " (" + (m_Order.Client.Balance + m_Order.Client.BalanceOnDateNotExported).ToString(tformat) + " / " +
                        m_Order.Client.CreditLimit.Limit.ToString(tformat) + " " + EDLibrary.DefaultCurrencySymbol + ")",90000));
                }
            }

            // Notes editors are reloaded only when ClearNotesOnChanges is on.
            if (EDLibrary.ClearNotesOnChanges && m_EDT_OrderNotes != null)
                m_EDT_OrderNotes.Order = m_Order;
            if (EDLibrary.ClearNotesOnChanges && m_EDT_OrderNotes2 != null)
                m_EDT_OrderNotes2.Order = m_Order;

			if (m_EDT_OrderScannedDocuments != null)
				m_EDT_OrderScannedDocuments.ClearAndLoad("Customer");
		}

		/// <summary>
		/// Mirrors CustomerChanged for m_Order.Supplier, without project Reaction handling,
		/// transport zone or post code.
		/// </summary>
		private void SupplierChanged()
		{
			if(m_EDT_OrderLinesList != null)
			{
				foreach (OrderLine ol in m_Order.Lines)
				{
                    // Unlike the customer path, the main list also keeps prices when
                    // BOLibrary.ChooseUnit is on; the scrap list loop below does not check
                    // ChooseUnit.
                    if (!ol.Manual_UP && !BOLibrary.ChooseUnit)
                    {
                        ol.ProdUnitPrice = decimal.Zero;
                    }
				}
				m_EDT_OrderLinesList.RefreshProducts();
                m_EDT_OrderLinesList.RefreshAutoAddByScheduleOrderLines();
			}
			if(m_EDT_OrderLinesListScrap != null)
			{
				foreach (OrderLine ol in m_Order.Lines)
				{
                    if (!ol.Manual_UP)
                    {
                        ol.ProdUnitPrice = decimal.Zero;
                    }
				}
				m_EDT_OrderLinesListScrap.RefreshProducts();
			}
			if(m_EDT_OrderLinesListEx != null)
				m_EDT_OrderLinesListEx.RefreshProducts();

			if(m_EDT_OrderDriversLicenseView != null)
				m_EDT_OrderDriversLicenseView.UpdateImage();

			if(m_EDT_OrderScanCTC != null)
				m_EDT_OrderScanCTC.UpdateImage();

			if(m_EDT_OrderScanProfessionalLicense != null)
				m_EDT_OrderScanProfessionalLicense.UpdateImage();
			
			// Both supplier-project editors apply the same exactly-one rule to SupplierProject;
			// when both exist, it is set twice to the same value.
			if(m_EDT_OrderProjectSupplier != null)
			{
				if(m_Order.Supplier.Projects.Count == 1)
					m_Order.SupplierProject = (Project)m_Order.Supplier.Projects[0];
				else
					m_Order.SupplierProject = null;
				m_EDT_OrderProjectSupplier.Order = m_Order;
			}

			if(m_EDT_OrderProjectSupplierOrderedQuantity != null)
			{
				if(m_Order.Supplier.Projects.Count == 1)
					m_Order.SupplierProject = (Project)m_Order.Supplier.Projects[0];
				else
					m_Order.SupplierProject = null;
				m_EDT_OrderProjectSupplierOrderedQuantity.Order = m_Order;
			}

			// The customer project editor is reloaded here only when a supplier project editor is
			// also present.
			if(m_EDT_OrderProject != null && m_EDT_OrderProjectSupplier != null)
			{
				m_EDT_OrderProject.Order = m_Order;
			}

            if (BOLibrary.CurrentApplication == TelreTiaApps.Tlw)
                RefreshPriceStucture();
			
			if(EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
			{
				// A vehicle is filled only when the order has no registration number and the
				// supplier has exactly one vehicle; the vehicle editor is reloaded in either case.
				if(m_EDT_OrderVehicle != null && m_Order.Vehicle.RegNo == String.Empty)
				{
					if(m_Order.Supplier.Vehicles.Count == 1)
						m_Order.Vehicle = (Vehicle)m_Order.Supplier.Vehicles[0];

					m_EDT_OrderVehicle.Order = m_Order;
				}

				// CheckMadeTo is overwritten with the supplier name on every supplier change in
				// weighing mode.
				m_Order.CheckMadeTo = m_Order.Supplier.Name;

				// For suppliers, the credit limit message appears only in weighing mode and uses
				// the same format as the customer message.
				if (ShowMessage != null)
					if (!m_Order.Supplier.CreditLimit.IsNew)
					{
						string tformat = "###,###,##0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals);

						ShowMessage(this, new MessageEventArgs(Resources.CreditLimit + ": " +
							m_Order.Supplier.CreditLimit.Name + " (" + (m_Order.Supplier.Balance + m_Order.Supplier.BalanceOnDateNotExported).ToString(tformat) + " / " +
							m_Order.Supplier.CreditLimit.Limit.ToString(tformat) + " " + EDLibrary.DefaultCurrencySymbol + ")",90000));

					}
			}           
			
			if(m_EDT_OrderGeneral != null)
				UpdateStatesOfGeneralButtons(m_Order.Supplier);

			// Scanned documents are reloaded under the "Seller" key, where the customer path uses
			// "Customer".
			if (m_EDT_OrderScannedDocuments != null)
				m_EDT_OrderScannedDocuments.ClearAndLoad("Seller");
		}
	}
}
