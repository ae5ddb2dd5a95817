/*
 * Copies data from an earlier order (`last`) into the order being edited (`m_Order`) and refreshes
 * each bound editor control. There are two variants: one reuses the last weighing and one reuses
 * the last weighing of a project. Each step runs only when the matching editor field is non-null
 * and either the global reuse setting is on or a `Card` was passed. Steps run in a fixed order
 * because later checks read values that earlier steps set, such as the client and the project.
 * `DBAccess.UseCachedObjects` is switched on for the whole pass and switched off again on every
 * exit, followed by `Focus()`.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;

using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AppManagement;
using TelreTia.Common.Editors.Properties;

namespace TelreTia.Common.Editors
{
	public partial class OrderEditorControlEx : TelreTia.Common.Editors.EditorControl, TelreTia.Common.Editors.IUICustomize
	{
		private void ReUseDataFromLastWeighing(Order last, Card card)
		{
			// Cached objects are enabled only for the duration of this copy; both exit paths below
			// reset the flag to false.
			DBAccess.UseCachedObjects = true;

			// The non-short-circuit `|` evaluates both operands, so a passed card forces reuse
			// even when the global setting is off. The client step runs first because the project
			// steps further down require `m_Order.Client` to be non-new.
			if ((EDLibrary.ReuseDataFromLastWeighing | (card != null)) && (null != m_EDT_OrderCustomer) && (!last.Client.IsDeleted))
			{
				m_Order.Client = last.Client;
				m_EDT_OrderCustomer.Order = m_Order;

				// `CustomerChanged` runs after the editor is rebound so its side effects see the
				// new client.
				CustomerChanged();

				// The popup is cleared with null first. In the WeighingSystem application the
				// client remarks are then shown on their own, and in every application the
				// combined text follows. For example, vehicle remarks "A" and client remarks "B"
				// give "A\r\n\r\nB"; with no vehicle remarks the text is just "B".
				if (EDLibrary.PopupClientRemarks & (!string.IsNullOrEmpty(m_Order.Client.Remarks)))
				{
					EDLibrary.DisplayInfoPopup(null);
					if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
						EDLibrary.DisplayInfoPopup(m_Order.Client.Remarks);

					EDLibrary.DisplayInfoPopup(
						(string.IsNullOrEmpty(m_Order.Vehicle.Remarks) ? string.Empty : m_Order.Vehicle.Remarks + "\r\n\r\n") + m_Order.Client.Remarks);
				}

				// When only the client should be reused, the method stops here. It still resets
				// the cache flag and focuses the control, as the normal end does. This exit is
				// reached only if the client block itself ran.
				if (EDLibrary.ReuseClientOnlyFromLastWeighing)
				{
					DBAccess.UseCachedObjects = false;
					Focus();
					return;
				}
			}

			// The supplier is taken over unless it has been deleted; `SupplierChanged` then
			// updates whatever depends on it.
			if ((EDLibrary.ReuseDataFromLastWeighing | (card != null)) && (null != m_EDT_OrderSupplier) && (!last.Supplier.IsDeleted))
			{
				m_Order.Supplier = last.Supplier;
				m_EDT_OrderSupplier.Order = m_Order;

				SupplierChanged();
			}

			// The supplier project is copied only if it exists (not new) and has not been deleted.
			if ((EDLibrary.ReuseDataFromLastWeighing | (card != null)) && (null != m_EDT_OrderProjectSupplier) &&
				!last.SupplierProject.IsNew && !last.SupplierProject.IsDeleted)
			{
				m_Order.SupplierProject = last.SupplierProject;
				m_EDT_OrderProjectSupplier.Order = m_Order;

				ProjectSupplierChanged();
			}

			// A project needs a non-new client on the current order, which the client step above
			// may have just supplied. The project type's `Reaction` picks one of three paths. A
			// value of 1 shows its remarks and then assigns the project. A value of 2 shows an
			// error and leaves the order without a project. Any other value assigns the project
			// silently.
			if ((EDLibrary.ReuseDataFromLastWeighing | (card != null)) && (null != m_EDT_OrderProject) && !m_Order.Client.IsNew && !last.Project.IsNew && (!last.Project.IsDeleted))
			{
				if (last.Project.ProjectType.Reaction == 1)
				{
					// The remarks shown come from the project being taken over, which is
					// assigned on the next line.
					MessageBox.Show(last.Project.ProjectType.Remarks, Resources.ProjectMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
					m_Order.Project = last.Project;
					m_EDT_OrderProject.Order = m_Order;

					ProjectChanged();
				}
                else if (last.Project.ProjectType.Reaction == 2)
                {
                    // `m_EDT_OrderProject` is not rebound on this path.
                    MessageBox.Show(Resources.ProjectFullStopMessage, Resources.ProjectFullStop, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // if project invalid dont use values from previous weighing.
                    m_Order.Project = null;
                }
                else
                {
                    m_Order.Project = last.Project;
                    m_EDT_OrderProject.Order = m_Order;

                    ProjectChanged();
                }
			}

			// This is the same three-way `Reaction` handling, applied for the simple project
			// editor.
			if ((EDLibrary.ReuseDataFromLastWeighing | (card != null)) && (null != m_EDT_OrderSimpleProject) && !m_Order.Client.IsNew &&
				!last.Project.IsNew && (!last.Project.IsDeleted))
			{
				if (last.Project.ProjectType.Reaction == 1)
				{
					MessageBox.Show(last.Project.ProjectType.Remarks, Resources.ProjectMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
					m_Order.Project = last.Project;
					m_EDT_OrderSimpleProject.Order = m_Order;

					ProjectChanged();
				}
                else if (last.Project.ProjectType.Reaction == 2)
                {
                    MessageBox.Show(Resources.ProjectFullStopMessage, Resources.ProjectFullStop, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // if project invalid dont use values from previous weighing.
                    m_Order.Project = null;
                }
                else
                {
                    m_Order.Project = last.Project;
                    m_EDT_OrderSimpleProject.Order = m_Order;

                    ProjectChanged();
                }
			}

			// The ordered-quantity supplier project editor gets the same supplier project as the
			// block above, under the same non-new and non-deleted checks.
			if ((EDLibrary.ReuseDataFromLastWeighing | (card != null)) && (null != m_EDT_OrderProjectSupplierOrderedQuantity) &&
				!last.SupplierProject.IsNew && !last.SupplierProject.IsDeleted)
			{
				m_Order.SupplierProject = last.SupplierProject;
				m_EDT_OrderProjectSupplierOrderedQuantity.Order = m_Order;

				ProjectSupplierChanged();
			}

			// This block has no client check, unlike the two project blocks above, so it can
			// assign the project even when the current client is new.
			if ((EDLibrary.ReuseDataFromLastWeighing | (card != null)) && (null != m_EDT_OrderProjectOrderedQuantity) &&
				!last.Project.IsNew && (!last.Project.IsDeleted))
			{
				if (last.Project.ProjectType.Reaction == 1)
				{
					MessageBox.Show(last.Project.ProjectType.Remarks, Resources.ProjectMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
					m_Order.Project = last.Project;
					m_EDT_OrderProjectOrderedQuantity.Order = m_Order;

					ProjectChanged();
				}
                else if (last.Project.ProjectType.Reaction == 2)
                {
                    MessageBox.Show(Resources.ProjectFullStopMessage, Resources.ProjectFullStop, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // if project invalid dont use values from previous weighing.
                    m_Order.Project = null;
                }
                else
                {
                    m_Order.Project = last.Project;
                    m_EDT_OrderProjectOrderedQuantity.Order = m_Order;

                    ProjectChanged();
                }
			}

			if ((EDLibrary.ReuseDataFromLastWeighing | (card != null)) && (null != m_EDT_OrderLinesList))
			{
				// In WeighingSystem, all of the last order's lines are rebuilt. In other
				// applications only one product is set, on the first line.
				if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
				{
					// Products with a non-zero ID are nulled before `DeleteEmptyLines` runs, so
					// clearing has to come first.
					foreach (OrderLine ol in m_Order.Lines)
						if (ol.Product.ID != 0)
							ol.Product = null;

					m_EDT_OrderLinesList.DeleteEmptyLines();

					// `row` counts from 0 and advances once per line of `last`, so
					// `m_Order.Lines[row]` is addressed in step with the lines added by
					// `AddNewOrderLine`.
					int row = 0;
					foreach (OrderLine ol in last.Lines)
					{
						m_EDT_OrderLinesList.AddNewOrderLine(false);
						m_Order.Lines[row].Product = ol.Product;
						// The maximum weight comes from the current order's vehicle weight, not
						// from the earlier order.
						m_Order.Lines[row].Order_MaxWeight = m_Order.VehicleWeight.MaxWeight;

						// The unit price is set before `ReuseChosenUnit`, which compares it with
						// the product's list price to decide `Manual_UP`.
						if (EDLibrary.ReuseUnitPriceFromLastWeighing)
							m_Order.Lines[row].ProdUnitPrice = ol.ProdUnitPrice;

						//Reuse chosen unit
						if (BOLibrary.ChooseUnit)
							ReuseChosenUnit(last, row);

						//ReUse qty and unit for products sold by count
						if (ol.M3stk > 0 && ol.Category == ProductCategory.Normal)
						{
							// The quantity is reused only for a Normal line with a positive
							// `M3stk`. Its product unit must be named "Count" or "Cubic yard", or,
							// when units can be chosen, its chosen unit ID must be 6 or 14.
							if ((ol.Product.Unit.Name == "Count" || ol.Product.Unit.Name == "Cubic yard"))
								m_Order.Lines[row].M3stk = ol.M3stk;
							else if (BOLibrary.ChooseUnit && (ol.ChosenUnit.ID == 6 || ol.ChosenUnit.ID == 14))
								m_Order.Lines[row].M3stk = ol.M3stk;
						}

						row++;
					}
				}
				else
				{
					// The first non-transport line supplies the product, and it is applied only if
					// it is valid on the project now on the order.
					Product p = last.Lines.GetNonTransportFirstLine().Product;

					if (null != p && p.IsValidOnProject(m_Order.Project))
						m_Order.Lines[0].Product = p;
				}

				// Rebinding and `RefreshProducts` run in both branches, after the lines have been
				// changed.
				m_EDT_OrderLinesList.Order = m_Order;
				m_EDT_OrderLinesList.RefreshProducts();
			}

			// The scrap list copies the first line's product only when `last` has at least one
			// line.
			if ((EDLibrary.ReuseDataFromLastWeighing | (card != null)) && (null != m_EDT_OrderLinesListScrap) && (last.Lines.Count > 0))
			{
				// This assumes the current order already has at least one line.
				m_Order.Lines[0].Product = last.Lines[0].Product;

				m_EDT_OrderLinesListScrap.Order = m_Order;
				m_EDT_OrderLinesListScrap.RefreshProducts();
			}


			// The extended list also copies from the first line of `last`, but only when that
			// product is non-null and valid on the current project.
			if ((EDLibrary.ReuseDataFromLastWeighing | (card != null)) && (null != m_EDT_OrderLinesListEx))
			{
				if (last.Lines.Count > 0)
				{
					Product p = last.Lines[0].Product;

					if (null != p && p.IsValidOnProject(m_Order.Project))
						m_Order.Lines[0].Product = p;

					m_EDT_OrderLinesListEx.Order = m_Order;
					m_EDT_OrderLinesListEx.RefreshProducts();
				}
			}

			if ((EDLibrary.ReuseDataFromLastWeighing | (card != null)) && (null != m_EDT_OrderCounty))
			{
				// The postcode and county number are chosen in order of preference. If the current
				// order's project has a postcode, the earlier project's postcode is used.
				// Otherwise, if the client has one, the earlier client's postcode is used when
				// either the earlier order's postcode or the current project's postcode is new,
				// and the earlier order's own postcode is used when neither is. If neither the
				// project nor the client has a postcode, nothing is copied, but the editor is
				// still rebound.
				if (!m_Order.Project.PostCode.IsNew)
				{
					// `CountyNo` is stored as text, converted from the postcode's calculated
					// county number.
					m_Order.CountyNo = last.Project.PostCode.CalculatedCountyNo.ToString();
					m_Order.PostCode = last.Project.PostCode;
				}
				else if (!m_Order.Client.PostCode.IsNew)
				{
					if (last.PostCode.IsNew | m_Order.Project.PostCode.IsNew)
					{
						m_Order.CountyNo = last.Client.PostCode.CalculatedCountyNo.ToString();
						m_Order.PostCode = last.Client.PostCode;
					}
					else
					{
						m_Order.CountyNo = last.PostCode.CalculatedCountyNo.ToString();
						m_Order.PostCode = last.PostCode;
					}
				}
				m_EDT_OrderCounty.Order = m_Order;
			}

			// Notes are copied only when project remarks are not in use for the notes field.
			if ((EDLibrary.ReuseDataFromLastWeighing | (card != null)) && (null != m_EDT_OrderNotes) && !EDLibrary.UseProjectRemarks)
			{
				m_Order.Notes = last.Notes;
				m_EDT_OrderNotes.Order = m_Order;
			}

			// `Notes2` is taken only from an earlier order that has no linked order, and only if
			// that earlier order is itself saved (not new). The editor is rebound in either case.
			if ((EDLibrary.ReuseDataFromLastWeighing | (card != null)) && (null != m_EDT_OrderNotes2) && last.LinkedOrder.IsNew)
			{
				if (!last.IsNew)
					m_Order.Notes2 = last.Notes2;

				m_EDT_OrderNotes2.Order = m_Order;
			}


			// A haulier is reused only if it is not deleted and bit value 4 is set in its
			// `ClientType`.
			if ((EDLibrary.ReuseDataFromLastWeighing | (card != null)) && (null != m_EDT_OrderHaulier) &&
				(!last.Haulier.IsDeleted) && (0 != ((int)last.Haulier.ClientType & 4)))
			{
				m_Order.Haulier = last.Haulier;
				m_EDT_OrderHaulier.Order = m_Order;
			}

			// The from and to locations are each copied only when the earlier order has one (not
			// new).
			if ((EDLibrary.ReuseDataFromLastWeighing | (card != null)) && (null != m_EDT_OrderLocationFrom) && !last.SupplierLocation.IsNew)
			{
				m_Order.SupplierLocation = last.SupplierLocation;
				m_EDT_OrderLocationFrom.Order = m_Order;
			}

			if ((EDLibrary.ReuseDataFromLastWeighing | (card != null)) && (null != m_EDT_OrderLocationTo) && !last.CustomerLocation.IsNew)
			{
				m_Order.CustomerLocation = last.CustomerLocation;
				m_EDT_OrderLocationTo.Order = m_Order;
			}

			// The driver and the transport zone depend only on the global setting; a passed card
			// does not enable them.
			if (EDLibrary.ReuseDataFromLastWeighing && (null != m_EDT_OrderVehicle) && (last.VehicleDriver.Length > 0))
			{
				m_Order.VehicleDriver = last.VehicleDriver;
				m_EDT_OrderVehicle.Order = m_Order;
			}

			// Zone data is reused only for a vehicle whose group is marked Transport and when
			// `last` has a `ZoneKm` value. A defined zone is copied as a whole. Without one, the
			// kilometre value and fixed price are copied instead.
			if (EDLibrary.ReuseDataFromLastWeighing && (m_EDT_OrderTransportZone != null) && !string.IsNullOrEmpty(last.ZoneKm) && m_Order.Vehicle.VehicleGroup.Transport)
			{
				if (!last.Zone.IsNew)
					m_Order.Zone = last.Zone;
				else
				{
					m_Order.ZoneKm = last.ZoneKm;
					m_Order.FixedPrice = last.FixedPrice;
				}

				m_EDT_OrderTransportZone.Order = m_Order;
			}

			if (EDLibrary.ReuseDataFromLastWeighing && EDLibrary.ReuseCustomFieldsFromLastWeighing && (m_EDT_OrderCustomFields != null))
			{
				// The department's custom field names are read in the order the query returns
				// them, and the first five rows are taken as fields 1 to 5. A field is copied only
				// when its name differs from the default label. For example, if row 1 reads
				// "Batch", `Custom2` is copied; if it still reads "Custom 2", `Custom2` is left
				// unchanged.
				DataSet ds = TelreTia.Common.DBEngine.Engine.ExtecuteSQLReturnDataset("SELECT Name FROM CustomFields WHERE DepartmentID = " + m_Order.Department.ID);
				String Custom1 = ds.Tables[0].Rows[0][0].ToString();
				String Custom2 = ds.Tables[0].Rows[1][0].ToString();
				String Custom3 = ds.Tables[0].Rows[2][0].ToString();
				String Custom4 = ds.Tables[0].Rows[3][0].ToString();
				String Custom5 = ds.Tables[0].Rows[4][0].ToString();

				if (Custom1 != "Custom 1")
				{
					m_Order.Custom1 = last.Custom1;
				}
				if (Custom2 != "Custom 2")
				{
					m_Order.Custom2 = last.Custom2;
				}
				if (Custom3 != "Custom 3")
				{
					m_Order.Custom3 = last.Custom3;
				}
				if (Custom4 != "Custom 4")
				{
					m_Order.Custom4 = last.Custom4;
				}
				if (Custom5 != "Custom 5")
				{
					m_Order.Custom5 = last.Custom5;
				}

				m_EDT_OrderCustomFields.Order = m_Order;
			}


			// This is the normal exit: the cache flag is reset and focus returns to the control.
			DBAccess.UseCachedObjects = false;
			Focus();
		}

		/// <summary>
		/// Restores the unit chosen on the matching line of `last` and flags a manual unit price
		/// when needed. The caller must already have set the row's product and price.
		/// </summary>
		private void ReuseChosenUnit(Order last, int row)
		{
			Unit u = new Unit();

			// Fetches the newest row (highest ID) among the earlier order's lines that share this
			// row's `WheighingNo`.
			DataSet ds = Engine.ExtecuteSQLReturnDataset("SELECT TOP 1 * FROM OrderLines WHERE OrderID = " + last.ID + " AND WheighingNo = " + m_Order.Lines[row].WheighingNo
				+ " ORDER BY ID DESC");

			// `ChosenUnitID` is preferred. When it is `DBNull`, the line's base `UnitID` is read
			// instead.
			if (System.DBNull.Value.Equals(ds.Tables[0].Rows[0]["ChosenUnitID"]))
				u.Read(Convert.ToInt32(ds.Tables[0].Rows[0]["UnitID"]));
			else
				u.Read(Convert.ToInt32(ds.Tables[0].Rows[0]["ChosenUnitID"]));

			m_Order.Lines[row].ChosenUnit = u;
			// `Manual_UP` becomes true when the reused price differs from the product's list
			// price. For example, a list price of 10 and a reused price of 12 give true; 10 and 10
			// give false.
			if (EDLibrary.ReuseUnitPriceFromLastWeighing)
				m_Order.Lines[row].Manual_UP = ((m_Order.Lines[row].ProdUnitPrice == m_Order.Lines[row].Product.UnitPrice) ? 0 : 1) != 0;
		}

		/// <summary>
		/// Works like the method above but uses the project-level reuse setting. It also copies the
		/// vehicle, and it replaces the client and supplier only when their IDs differ from the
		/// current ones. The project block here does not call `ProjectChanged`.
		/// </summary>
		private void ReuseDataFromLastWeighingOfProject(Order last, Card card)
		{
			DBAccess.UseCachedObjects = true;

			// The vehicle is copied first, so the client-remarks popup below uses the newly reused
			// vehicle's remarks. A vehicle with ID 0 is skipped.
			if ((EDLibrary.ReuseDataFromLastWeighingOfProject | (card != null)) && (null != m_EDT_OrderVehicle) && (!last.Vehicle.IsDeleted) && (last.Vehicle.ID != 0))
			{
				m_Order.Vehicle = last.Vehicle;
				m_EDT_OrderVehicle.Order = m_Order;

				VehicleChanged();
			}

			if ((EDLibrary.ReuseDataFromLastWeighingOfProject | (card != null)) && (null != m_EDT_OrderCustomer) && (!last.Client.IsDeleted) && (last.Client.ID != 0))
			{
				// The ID comparison avoids rerunning `CustomerChanged` and the popup when the same
				// client is already on the order.
				if (m_Order.Client.ID != last.Client.ID)
				{
					m_Order.Client = last.Client;
					m_EDT_OrderCustomer.Order = m_Order;

					CustomerChanged();

					if (EDLibrary.PopupClientRemarks & (!string.IsNullOrEmpty(m_Order.Client.Remarks)))
					{
						EDLibrary.DisplayInfoPopup(null);
						
						if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
							EDLibrary.DisplayInfoPopup(m_Order.Client.Remarks);                       

						EDLibrary.DisplayInfoPopup(
							(string.IsNullOrEmpty(m_Order.Vehicle.Remarks) ? string.Empty : m_Order.Vehicle.Remarks + "\r\n\r\n") + m_Order.Client.Remarks);
					}
				}

			}

			if ((EDLibrary.ReuseDataFromLastWeighingOfProject | (card != null)) && (null != m_EDT_OrderSupplier) && (!last.Supplier.IsDeleted))
			{
				// `SupplierChanged` fires only for an actual change of supplier.
				if (m_Order.Supplier.ID != last.Supplier.ID)
				{
					m_Order.Supplier = last.Supplier;
					m_EDT_OrderSupplier.Order = m_Order;

					SupplierChanged();
				}
			}

			// This uses the same `Reaction` paths as the first method: 1 shows remarks and
			// assigns, 2 shows an error and clears the project, any other value assigns silently.
			if ((EDLibrary.ReuseDataFromLastWeighingOfProject | (card != null)) && (null != m_EDT_OrderProject) && !m_Order.Client.IsNew && !last.Project.IsNew && (!last.Project.IsDeleted))
			{
				if (last.Project.ProjectType.Reaction == 1)
				{
					MessageBox.Show(last.Project.ProjectType.Remarks, Resources.ProjectMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
					m_Order.Project = last.Project;
					m_EDT_OrderProject.Order = m_Order;
				}
				else if (last.Project.ProjectType.Reaction == 2)
				{
					MessageBox.Show(Resources.ProjectFullStopMessage, Resources.ProjectFullStop, MessageBoxButtons.OK, MessageBoxIcon.Error);
					m_Order.Project = null;
                }
                else
                {
                    m_Order.Project = last.Project;
                    m_EDT_OrderProject.Order = m_Order;
                }
			}

			if ((EDLibrary.ReuseDataFromLastWeighingOfProject | (card != null)) && (null != m_EDT_OrderLinesList))
			{
				if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
				{
					// These lines are rebuilt exactly as in the first method; see the rules there.
					foreach (OrderLine ol in m_Order.Lines)
						if (ol.Product.ID != 0)
							ol.Product = null;

					m_EDT_OrderLinesList.DeleteEmptyLines();

					int row = 0;
					foreach (OrderLine ol in last.Lines)
					{
						m_EDT_OrderLinesList.AddNewOrderLine(false);
						m_Order.Lines[row].Product = ol.Product;
						m_Order.Lines[row].Order_MaxWeight = m_Order.VehicleWeight.MaxWeight;

						if (EDLibrary.ReuseUnitPriceFromLastWeighing)
							m_Order.Lines[row].ProdUnitPrice = ol.ProdUnitPrice;

						//Reuse chosen unit
						if (BOLibrary.ChooseUnit)
							ReuseChosenUnit(last, row);

						//ReUse qty and unit for products sold by count
						if (ol.M3stk > 0 && ol.Category == ProductCategory.Normal )
						{
							if (ol.Product.Unit.Name == "Count" || ol.Product.Unit.Name == "Cubic yard")
								m_Order.Lines[row].M3stk = ol.M3stk;
							else if (BOLibrary.ChooseUnit && (ol.ChosenUnit.ID == 6 || ol.ChosenUnit.ID == 14))
								m_Order.Lines[row].M3stk = ol.M3stk;
						}

						row++;
					}
				}
				else
					m_Order.Lines[0].Product = last.Lines.GetNonTransportFirstLine().Product;

				// Rebinding and refreshing follow either branch. In the non-weighing branch the
				// first non-transport product is set without a project validity check.
				m_EDT_OrderLinesList.Order = m_Order;
				m_EDT_OrderLinesList.RefreshProducts();
			}

			// The scrap list takes the first line's product when `last` has any lines.
			if ((EDLibrary.ReuseDataFromLastWeighingOfProject | (card != null)) && (null != m_EDT_OrderLinesListScrap) && (last.Lines.Count > 0))
			{
				m_Order.Lines[0].Product = last.Lines[0].Product;

				m_EDT_OrderLinesListScrap.Order = m_Order;
				m_EDT_OrderLinesListScrap.RefreshProducts();
			}

			

			if ((EDLibrary.ReuseDataFromLastWeighingOfProject | (card != null)) && (null != m_EDT_OrderLinesListEx))
			{
				if (last.Lines.Count > 0)
				{
					// The product is copied here without the validity check used in the first
					// method.
					m_Order.Lines[0].Product = last.Lines[0].Product;

					m_EDT_OrderLinesListEx.Order = m_Order;
					m_EDT_OrderLinesListEx.RefreshProducts();
				}
			}

			// This uses the same postcode precedence as the first method.
			if ((EDLibrary.ReuseDataFromLastWeighingOfProject | (card != null)) && (null != m_EDT_OrderCounty))
			{
				if (!m_Order.Project.PostCode.IsNew)
				{
					m_Order.CountyNo = last.Project.PostCode.CalculatedCountyNo.ToString();
					m_Order.PostCode = last.Project.PostCode;
				}
				else if (!m_Order.Client.PostCode.IsNew)
				{
					if (last.PostCode.IsNew | m_Order.Project.PostCode.IsNew)
					{
						m_Order.CountyNo = last.Client.PostCode.CalculatedCountyNo.ToString();
						m_Order.PostCode = last.Client.PostCode;
					}
					else
					{
						m_Order.CountyNo = last.PostCode.CalculatedCountyNo.ToString();
						m_Order.PostCode = last.PostCode;
					}
				}
				m_EDT_OrderCounty.Order = m_Order;
			}

			// Notes follow the same project-remarks rule as in the first method.
			if ((EDLibrary.ReuseDataFromLastWeighingOfProject | (card != null)) && (null != m_EDT_OrderNotes) && !EDLibrary.UseProjectRemarks)
			{
				m_Order.Notes = last.Notes;
				m_EDT_OrderNotes.Order = m_Order;
			}

			// `Notes2` is copied only from a saved earlier order without a linked order, and the
			// editor is rebound regardless.
			if ((EDLibrary.ReuseDataFromLastWeighingOfProject | (card != null)) && (null != m_EDT_OrderNotes2) && last.LinkedOrder.IsNew)
			{
				if (!last.IsNew)
					m_Order.Notes2 = last.Notes2;

				m_EDT_OrderNotes2.Order = m_Order;
			}


			// Unlike the first method, any non-deleted haulier is reused, with no `ClientType` bit
			// check.
			if ((EDLibrary.ReuseDataFromLastWeighingOfProject | (card != null)) && (null != m_EDT_OrderHaulier) && (!last.Haulier.IsDeleted))
			{
				m_Order.Haulier = last.Haulier;
				m_EDT_OrderHaulier.Order = m_Order;
			}

			// Locations are copied only when the earlier order has them.
			if ((EDLibrary.ReuseDataFromLastWeighingOfProject | (card != null)) && (null != m_EDT_OrderLocationFrom) && !last.SupplierLocation.IsNew)
			{
				m_Order.SupplierLocation = last.SupplierLocation;
				m_EDT_OrderLocationFrom.Order = m_Order;
			}

			if ((EDLibrary.ReuseDataFromLastWeighingOfProject | (card != null)) && (null != m_EDT_OrderLocationTo) && !last.CustomerLocation.IsNew)
			{
				m_Order.CustomerLocation = last.CustomerLocation;
				m_EDT_OrderLocationTo.Order = m_Order;
			}

			// The driver and the zone ignore the card and depend only on the project reuse
			// setting.
			if (EDLibrary.ReuseDataFromLastWeighingOfProject && (null != m_EDT_OrderVehicle) && (last.VehicleDriver.Length > 0))
			{
				m_Order.VehicleDriver = last.VehicleDriver;
				m_EDT_OrderVehicle.Order = m_Order;
			}

			// The zone is copied as a whole if defined; otherwise the kilometre value and fixed
			// price are copied, and only for vehicles in a Transport group.
			if (EDLibrary.ReuseDataFromLastWeighingOfProject && (m_EDT_OrderTransportZone != null) && !string.IsNullOrEmpty(last.ZoneKm) && m_Order.Vehicle.VehicleGroup.Transport)
			{
				if (!last.Zone.IsNew)
					m_Order.Zone = last.Zone;
				else
				{
					m_Order.ZoneKm = last.ZoneKm;
					m_Order.FixedPrice = last.FixedPrice;
				}

				m_EDT_OrderTransportZone.Order = m_Order;
			}

			// Custom fields also need the shared custom-fields setting. Names are read in query
			// order, and a field is copied only when it has been renamed from its default label.
			if (EDLibrary.ReuseDataFromLastWeighingOfProject && EDLibrary.ReuseCustomFieldsFromLastWeighing && (m_EDT_OrderCustomFields != null))
			{
				DataSet ds = TelreTia.Common.DBEngine.Engine.ExtecuteSQLReturnDataset("SELECT Name FROM CustomFields WHERE DepartmentID = " + m_Order.Department.ID);
				String Custom1 = ds.Tables[0].Rows[0][0].ToString();
				String Custom2 = ds.Tables[0].Rows[1][0].ToString();
				String Custom3 = ds.Tables[0].Rows[2][0].ToString();
				String Custom4 = ds.Tables[0].Rows[3][0].ToString();
				String Custom5 = ds.Tables[0].Rows[4][0].ToString();

				if (Custom1 != "Custom 1")
				{
					m_Order.Custom1 = last.Custom1;
				}
				if (Custom2 != "Custom 2")
				{
					m_Order.Custom2 = last.Custom2;
				}
				if (Custom3 != "Custom 3")
				{
					m_Order.Custom3 = last.Custom3;
				}
				if (Custom4 != "Custom 4")
				{
					m_Order.Custom4 = last.Custom4;
				}
				if (Custom5 != "Custom 5")
				{
					m_Order.Custom5 = last.Custom5;
				}

				m_EDT_OrderCustomFields.Order = m_Order;
			}

			// The cache flag is reset and focus returned on the single exit of this method.
			DBAccess.UseCachedObjects = false;
			Focus();
		}
	}
}
