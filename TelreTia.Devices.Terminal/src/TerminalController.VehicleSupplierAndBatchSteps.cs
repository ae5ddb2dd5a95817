/*
 * Handles the text entered at each step of a weighing terminal's sequence. Each handler looks up
 * or builds the matching records, fills the shared m_Order and m_OrderLine, and shows feedback on
 * the terminal. The vehicle step creates or loads m_Order and m_OrderLine, and the haulier,
 * supplier, project type and batch handlers dereference them. Most handlers return false after
 * showing a rejection or an error, but SQL exceptions are rethrown to the caller. The batch
 * handlers convert the ordered quantity to database units and mark the order Reweighing1, and the
 * one-step handler saves, weighs and finishes the order.
 */
using System;
using System.Timers;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors;
using TelreTia.Common.Payments;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.Settings;
using TelreTia.Devices.Common;
using TelreTia.Devices.PreciaMolen;
using VALMENO.LPR;

namespace TelreTia.Devices
{
	public partial class TerminalController
	{
		#region Actions

		/// <summary>
		/// Turns a supply weight typed in display units into base units on the current line. Empty
		/// input clears both SupplyWeight and Deviation and succeeds. A null input is not equal to
		/// string.Empty, so it fails at Replace and is shown through the catch.
		/// </summary>
		private bool DoSupplyWeightAction(string supplyWeight)
		{
			try
			{
				if (supplyWeight == string.Empty)
				{
					m_OrderLine.SupplyWeight = m_OrderLine.Deviation = decimal.Zero;
					return true;
				}

				// Both '.' and ',' become the culture's decimal separator, so either can be typed;
				// in a culture using ',', "12.5" becomes "12,5" before Convert.ToDecimal.
				string separator = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
				// Worked example: 12.5 with m_DisplayUnitConversionFactor 1000 and a BaseFactor of
				// 1 stores 12500.
				m_OrderLine.SupplyWeight = Convert.ToDecimal(supplyWeight.Replace(".", separator).Replace(",", separator)) * m_DisplayUnitConversionFactor / m_DefaultUnit.BaseFactor;
			}
			catch (Exception ex)
			{
				OnShowError(ex, true);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Resolves a product-supplier code to its product, checks that the product is valid for
		/// the order's department and the current date, then copies product, code and VAT to the
		/// line and sets the order's client from the record.
		/// </summary>
		private bool DoSupplierProductCodeAction(string supplierProductCode)
		{
			try
			{
				// Empty input is accepted only while S1_Weight is still zero. Once a first weight
				// exists, an empty code reaches the length test below and is rejected.
				if ((supplierProductCode.Length == 0) & (m_OrderLine.S1_Weight == decimal.Zero))
					return true;

				TerminalLibrary.Test(supplierProductCode.Length > 0, Properties.Resources.InvalidInput);

				if (m_Terminal.Gardiane != null)
					OnShowMessageNoWait(Properties.Resources.WaitAMomentGardiane + "\r\n" + Properties.Resources.ComputerWorkingGardiane);
				else
					OnShowMessageNoWait(Properties.Resources.WaitAMoment + "\r\n" + Properties.Resources.ComputerWorking);

				GenericCollection productSuppliers = new GenericCollection("ProductSuppliers");
				// Doubling single quotes keeps the code inside the SQL string literal.
				productSuppliers.Criteria = "RecordDeleted = 0 AND Code = '" + supplierProductCode.Replace("'", "''") + "'";
				productSuppliers.ReadCollection();

				if (productSuppliers.Count == 0)
				{
					OnShowMessage(Properties.Resources.TerminalMessage_ProductNotExist1 + "\r\n" +
								  Properties.Resources.TerminalMessage_ProductNotExist2, true, supplierProductCode);
					// Blocks the calling thread for five seconds while the message stays shown,
					// then reports failure.
					System.Threading.Thread.Sleep(5000);
					return false;
				}

				//Check whether the product's department and creation date is valid
				ProductSupplier productSupplier = (ProductSupplier)productSuppliers[0];
				Product product = productSupplier.Product;
				// The non-short-circuit | evaluates both validity checks before deciding.
				if (!product.IsValidOnDepartment(m_Order.Department) | !product.IsValidOnDate(DateTime.Now))
				{
					OnShowMessage(Properties.Resources.StepMessage_ProductProhibited1 + "\r\n" +
								  Properties.Resources.StepMessage_ProductProhibited2, true, supplierProductCode);
					System.Threading.Thread.Sleep(5000);
					return false;
				}

				m_OrderLine.Product = productSupplier.Product;
				m_OrderLine.ProductCode = productSupplier.Code;
				m_OrderLine.VATPercent = productSupplier.Product.VATPercent;
				// The order's client is overwritten with the client linked to this
				// product-supplier record.
				m_Order.Client = productSupplier.Client;

				if (EDLibrary.CurrentApplication == TelreTiaApplications.TelreTiaMultitrade)
				{
					OnShowMessage(Properties.Resources.Product + ": " + m_OrderLine.Product.RefNo + " - " + m_OrderLine.Product.Name + "\r\n"
								  + Properties.Resources.Seller + ": " + m_Order.Client.RefNo + " - " + m_Order.Client.Name);
				}
				else
				{
					OnShowMessage(Properties.Resources.Product + ": " + m_OrderLine.Product.RefNo + " - " + m_OrderLine.Product.Name + "\r\n"
								  + Properties.Resources.Supplier + ": " + m_Order.Client.RefNo + " - " + m_Order.Client.Name);
				}
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				// Database errors leave the method instead of being shown, so the caller deals
				// with them.
				throw ex;
			}
			catch (CustomException ex)
			{
				OnShowMessage(ex.Message, true, supplierProductCode);
				OnShowError(ex);
				return false;
			}
			catch (Exception ex)
			{
				OnShowMessage(ex.Message);
				OnShowError(ex, true);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Resolves a registration number to a vehicle, creating one when none exists and the
		/// terminal allows it. It then resumes an open order for that vehicle or starts a new one
		/// with a single line, and lets the terminal program adjust both.
		/// </summary>
		private bool DoVehicleAction(string vehicleNumber)
		{

			try
			{
				TerminalLibrary.Test(vehicleNumber.Length > 0, Properties.Resources.InvalidInput);

				if (m_Terminal.Gardiane != null)
					OnShowMessageNoWait(Properties.Resources.WaitAMomentGardiane + "\r\n" + Properties.Resources.ComputerWorkingGardiane);
				else
					OnShowMessageNoWait(Properties.Resources.WaitAMoment + "\r\n" + Properties.Resources.ComputerWorking);

				Vehicle vehicle = null;

				GenericCollection col = new GenericCollection("Vehicles");
				// Spaces and hyphens are removed on both sides, so an entry of "AB-12 34" matches
				// a stored "AB 1234".
				col.Criteria = "RecordDeleted = 0 AND replace(replace(regno, ' ', ''), '-', '') = '" +
				             vehicleNumber.Replace(" ", "").Replace("-", "").Replace("'", "''") + "'";
				col.ReadCollection();

				if (col.Count == 0)
				{
					// The searches for deleted vehicles compare RegNo exactly, without stripping
					// characters. For a new order, this search excludes vehicles referenced by
					// orders with Status 1.
					col.Criteria = "RecordDeleted = 1 AND RegNo = '" + vehicleNumber.Replace("'", "''") + "'";
					if (m_Order.IsNew) col.Criteria += "AND ID NOT IN (SELECT VehicleID FROM Orders WHERE Status = 1)";
					col.ReadCollection();

					if (col.Count == 0)
					{
						col.Criteria = "RecordDeleted = 1 AND RegNo = '" + vehicleNumber.Replace("'", "''") + "'";
						// This search keeps only vehicles referenced by such orders. Finding one
						// rejects the entry instead of creating a duplicate.
						if (m_Order.IsNew) col.Criteria += "AND ID IN (SELECT VehicleID FROM Orders WHERE Status = 1)";
						col.ReadCollection();

						if (col.Count > 0)
						{
							OnShowMessage(Properties.Resources.TerminalMessage_NotAllowed1 + "\r\n" + Properties.Resources.TerminalMessage_NotAllowed2);
							System.Threading.Thread.Sleep(5000);
							return false;
						}

						// With ReadOnlyVehicles set, an unknown number becomes an error rather
						// than a new vehicle.
						if (m_Terminal.ReadOnlyVehicles) throw new Exception(vehicleNumber + " " + Properties.Resources.TerminalMessage_ClientNotExist2);

						vehicle = new Vehicle();
						vehicle.RefNo = vehicle.RefNo;
						vehicle.RegNo = vehicleNumber;
						vehicle.Company = BOLibrary.CurrentCompany;
						GenericCollection vgs = new GenericCollection("VehicleGroups");
						vgs.ReadCollection();
						// The new vehicle gets the first group returned by an unfiltered read.
						vehicle.VehicleGroup = vgs[0] as VehicleGroup;
						// Numbers shorter than two characters after trimming are still written,
						// but flagged as deleted.
						vehicle.IsDeleted = vehicleNumber.Trim().Length < 2;
						vehicle.UseSubRecords = true;
						// On ScannerMode terminals the vehicle is created as a trailer, which the
						// final message shows as CONTAINER.
						vehicle.IsTrailer = m_Terminal.ScannerMode;
						vehicle.Write();
					}
					else vehicle = col[0] as Vehicle;
				}
				else vehicle = col[0] as Vehicle;

				GenericCollection ords = new GenericCollection("Orders");
				// An open order is one for this vehicle with status New, Reweighing1 or
				// Reweighing2, in the card's department (the current one if the card's department
				// is new), and with at least one line whose S2_Weight is zero or null.
				ords.Criteria = "VehicleID = " + vehicle.ID + " AND (Status = " + (int)OrderStatuses.New + " OR Status = " +
				                (int)OrderStatuses.Reweighing1 + " OR Status = " + (int)OrderStatuses.Reweighing2 + ") " +
				                "AND DepartmentID = " + (m_Card.Department.IsNew ? BOLibrary.CurrentDepartment.ID : m_Card.Department.ID) + " AND EXISTS (SELECT * FROM OrderLines WHERE OrderID = Orders.ID AND (S2_Weight = 0 OR S2_Weight IS NULL))";
				ords.ReadCollection();
		
				if (ords.Count == 0)
				{
					// No open order: start a new one with a single first-weighing line without
					// screens.
					m_Order = new Order();
					m_Order.Department = m_Card.Department.IsNew ? BOLibrary.CurrentDepartment : m_Card.Department;
					m_Order.Vehicle = vehicle;

					if (!m_Order.ValidForReplicationOnDepartment())
						throw new InvalidOperationException(Properties.Resources.StepMessage_DepartmentReplication1 + "\r\n" + Properties.Resources.StepMessage_DepartmentReplication2);

					m_OrderLine = new OrderLine();
					m_OrderLine.CalcFormula = 0;
					m_OrderLine.TypeOfWeighing = WeighingType.WithoutScreens;
					m_OrderLine.AdjustmentWeight = decimal.Zero;
					m_OrderLine.WheighingNo = 1;
					m_Order.Lines.AddLine(m_OrderLine);
				}
				else
				{
					// Otherwise the first matching order and its first line are resumed, and
					// defaultDepartmentID follows that order's department.
					m_Order = (Order)ords[0];
					defaultDepartmentID = m_Order.Department.ID;
					m_OrderLine = m_Order.Lines[0];
					// Resumed orders in New or Reweighing2 are marked Finished here; Reweighing1
					// keeps its status.
					if (m_Order.Status == OrderStatuses.New || m_Order.Status == OrderStatuses.Reweighing2)
						m_Order.Status = OrderStatuses.Finished;
					// In a Delivery program with the Intake special type, a resumed line whose
					// RejectedPercent is still decimal.MinValue is refused, and the controller is
					// reset.
					if (m_TerminalProgram.BusinessType == BusinessTypes.Delivery 
						&& m_TerminalProgram.SpecialType == SpecialTypes.Intake
						&& m_OrderLine.RejectedPercent == decimal.MinValue)
					{
						OnShowMessage(Properties.Resources.TerminalMessage_LoadNotAccepted1 + "\r\n"
						              + Properties.Resources.TerminalMessage_LoadNotAccepted2);
						System.Threading.Thread.Sleep(5000);
						Reset();
						return false;
					}
				}
				
				// Passed by ref, so the program can replace m_Order and m_RemoteOrder before the
				// vehicle is shown.
				m_TerminalProgram.SetProgramType(m_Card, ref m_Order, ref m_RemoteOrder);
				OnShowMessage((m_Order.Vehicle.IsTrailer ? "CONTAINER" : Properties.Resources.Vehicle) + " - " + m_Order.Vehicle.RegNo);
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				throw ex;
			}
			catch (CustomException ex)
			{
				OnShowMessage(ex.Message, true, vehicleNumber);
				OnShowError(ex);
				return false;
			}
			catch (Exception ex)
			{
				OnShowMessage(ex.Message);
				OnShowError(ex, true);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Stores the entered text as the order text; only SQL errors escape.
		/// </summary>
		private bool DoDeliveryNoteAction(string notes)
		{
			try
			{
				m_Order.OrderTxt = notes;
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				OnShowError(ex, true);
				return false;
			}

			return true;
		}

		private bool DoHaulierAction(string haulierNumber)
		{
			try
			{
				// The number must be non-empty and numeric because it is concatenated unquoted
				// into the RefNo criterion.
				TerminalLibrary.Test(haulierNumber.Length > 0, Properties.Resources.InvalidInput);
				TerminalLibrary.Test(EDLibrary.IsNumeric(haulierNumber), Properties.Resources.InvalidInput);

				GenericCollection haulCol = new GenericCollection("Clients");
				// Only clients with Status 4, 5, 6 or 7 qualify as hauliers here.
				haulCol.Criteria = "RecordDeleted = 0 AND Status IN (4, 5, 6, 7) AND RefNo = " + haulierNumber;
				// Results are limited to the department's company unless data or clients are
				// shared between companies.
				if (!EDLibrary.ShareDataBetweenCompanies & !EDLibrary.ShareClientsBetweenCompanies) haulCol.Criteria += " AND CompanyID = " + m_Order.Department.Company.ID;
				haulCol.ReadCollection();

				if (haulCol.Count == 0)
				{
					OnShowMessage(Properties.Resources.TerminalMessage_HaulierNotExist1 + "\r\n" +
								  Properties.Resources.TerminalMessage_HaulierNotExist2, true, haulierNumber);
					System.Threading.Thread.Sleep(5000);
					return false;
				}

				Client haulier = (Client)haulCol[0];
				m_Order.Haulier = haulier;
				
				// Sales_Payment departments label the haulier as Payer on the display.
				string displayText = m_Order.Department.BusinessType == BusinessTypes.Sales_Payment
					? Properties.Resources.Payer
					: Properties.Resources.Haulier;
  
				OnShowMessage(displayText + " - " + m_Order.Haulier.RefNo + "\r\n" + m_Order.Haulier.Name);
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				OnShowError(ex, true);
				OnShowMessage(ex.Message);
				return false;
			}

			return true;
		}

		private bool DoSupplierAction(string supplierNumber)
		{
			try
			{
				TerminalLibrary.Test(supplierNumber.Length > 0, Properties.Resources.InvalidInput);
				TerminalLibrary.Test(EDLibrary.IsNumeric(supplierNumber), Properties.Resources.InvalidInput);

				GenericCollection suppCol = new GenericCollection("Clients");
				// Same lookup as the haulier step, but with Status 2, 3, 6 or 7, and the result is
				// stored as the order's supplier.
				suppCol.Criteria = "RecordDeleted = 0 AND Status IN (2, 3, 6, 7) AND RefNo = " + supplierNumber;
				if (!EDLibrary.ShareDataBetweenCompanies & !EDLibrary.ShareClientsBetweenCompanies) suppCol.Criteria += " AND CompanyID = " + m_Order.Department.Company.ID;
				suppCol.ReadCollection();

				if (suppCol.Count == 0)
				{
					OnShowMessage(Properties.Resources.TerminalMessage_SupplierNotExist1 + "\r\n" +
								  Properties.Resources.TerminalMessage_SupplierNotExist2, true, supplierNumber);
					System.Threading.Thread.Sleep(5000);
					return false;
				}

				Client supplier = (Client)suppCol[0];
				m_Order.Supplier = supplier;

				if (EDLibrary.CurrentApplication == TelreTiaApplications.TelreTiaMultitrade)
				{
					OnShowMessage(
						Properties.Resources.Seller + " - " + m_Order.Supplier.RefNo + "\r\n" + m_Order.Supplier.Name);
				}
				else
				{
					OnShowMessage(Properties.Resources.Supplier + " - " + m_Order.Supplier.RefNo + "\r\n" +
								  m_Order.Supplier.Name);
				}
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				OnShowError(ex, true);
				OnShowMessage(ex.Message);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Validates an ordered batch quantity, converts it to database units and records it as the
		/// line's first weight. The order is set to Reweighing1, and the order is saved and
		/// batching started when the program has a control step.
		/// </summary>
		private bool DoBatchOrderAction(string quantity)
		{
			try
			{
				// Normalises '.' and ',' to the culture's separator before the numeric tests, as
				// in the supply weight step.
				quantity = quantity.Replace(".", System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator)
								   .Replace(",", System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
				TerminalLibrary.Test(quantity.Length > 0, Properties.Resources.InvalidInput);
				TerminalLibrary.Test(EDLibrary.IsNumeric(quantity), Properties.Resources.InvalidInput);

				// The maximum applies only when a Batcher is configured, and a MaxOrderQuantity of
				// zero means no limit; with a maximum of 30, an entry of 35 fails.
				if (m_Terminal.Batcher.Guid != Guid.Empty)
					TerminalLibrary.Test(Convert.ToDecimal(quantity) <= m_Terminal.Batcher.MaxOrderQuantity | m_Terminal.Batcher.MaxOrderQuantity == decimal.Zero,
						Properties.Resources.InvalidInput + "\r\n< " + m_Terminal.Batcher.MaxOrderQuantity + " (" + m_Terminal.Batcher.Scale.MeasurementUnit + ")");

				m_BatchOrderedQuantity = Convert.ToDecimal(quantity);

				// A configured BatchController takes precedence over the Batcher.
				if (m_Terminal.BatchController.Guid != Guid.Empty)
				{
					// A controller that is not started or already has a batch running is reported
					// out of order, and the controller resets.
					if (!m_Terminal.BatchController.IsStarted | m_Terminal.BatchController.BatchInProgress)
					{
						OnShowMessage(m_Terminal.BatchController.Name + " - " + Properties.Resources.OutOfOrder);
						System.Threading.Thread.Sleep(5000);
						Reset();
						return false;
					}

					// Litres scale by 1000 and kilograms or tonnes by 1000000 before dividing by
					// the database unit's BaseFactor; 2.5 Kg with a BaseFactor of 1000 gives 2500.
					if (m_Terminal.BatchController.MeasurementUnit == MeasurementUnits.L)
						m_BatchOrderedQuantity = m_BatchOrderedQuantity * 1000 / BOLibrary.DatabaseMU.BaseFactor;
					else if ((m_Terminal.BatchController.MeasurementUnit == MeasurementUnits.Kg) | (m_Terminal.BatchController.MeasurementUnit == MeasurementUnits.Tonn))
						m_BatchOrderedQuantity = m_BatchOrderedQuantity * 1000000 / BOLibrary.DatabaseMU.BaseFactor;

					// The minimum load is checked after conversion, so it is compared in database
					// units. A MinLoad of zero disables the check.
					TerminalLibrary.Test(m_BatchOrderedQuantity >= m_Terminal.BatchController.MinLoad | m_Terminal.BatchController.MinLoad == decimal.Zero,
						Properties.Resources.InvalidInput + "\r\n> " + m_Terminal.BatchController.MinLoad + " (" + m_Terminal.BatchController.MeasurementUnit + ")");
				}
				else if (m_Terminal.Batcher.Guid != Guid.Empty)
				{
					if (!m_Terminal.Batcher.IsStarted)
					{
						OnShowMessage(m_Terminal.Batcher.Name + " - " + Properties.Resources.OutOfOrder);
						System.Threading.Thread.Sleep(5000);
						Reset();
						return false;
					}

					if (m_Terminal.Batcher.Scale.MeasurementUnit == MeasurementUnits.L)
						m_BatchOrderedQuantity = m_BatchOrderedQuantity * 1000 / BOLibrary.DatabaseMU.BaseFactor;
					else if ((m_Terminal.Batcher.Scale.MeasurementUnit == MeasurementUnits.Kg) | (m_Terminal.Batcher.Scale.MeasurementUnit == MeasurementUnits.Tonn))
						m_BatchOrderedQuantity = m_BatchOrderedQuantity * 1000000 / BOLibrary.DatabaseMU.BaseFactor;
				}

				// The first and second order timestamps and the line's first timestamp share one
				// DateTime.Now.
				m_Order.S1_Datetime = m_Order.S2_Datetime = m_OrderLine.S1_Datetime = DateTime.Now;

				// With fast tara on this department and exactly one stored vehicle weight, the
				// order takes that weight record and its maximum. The S1_Weight set in this block
				// is replaced by the ordered quantity just after.
				if (m_Order.Vehicle.UseFastTaraOnDepartment(m_Order.Department.ID) &&
				    m_Order.Vehicle.VehicleWeights.Count == 1)
				{
					m_Order.VehicleWeight = m_Order.Vehicle.LastVehicleWeight;
					m_OrderLine.S1_Weight = m_Order.VehicleWeight.TaraWeight;
					m_OrderLine.Order_MaxWeight = m_Order.VehicleWeight.MaxWeight;
				}

				m_OrderLine.S1_Weight = m_BatchOrderedQuantity;
				// Records which device's Guid supplied the first weight, using the same precedence
				// as above.
				m_OrderLine.S1_ScaleID = ((m_Terminal.BatchController.Guid != Guid.Empty) ? m_Terminal.BatchController.Guid : m_Terminal.Batcher.Guid).ToString();
				m_BatchOrderedWeighingNo = 1;

				m_Order.Status = OrderStatuses.Reweighing1;

				// The order is saved and batch weighing started only when the program includes a
				// BatchOrderControl step; otherwise nothing is saved here.
				if (m_TerminalProgram.Contains(TerminalProgramSteps.BatchOrderControl))
				{
					SaveOrder();
					StartBatchWeighing();
				}

				// Stops tmr, then pauses one second before reporting success.
				tmr.Enabled = false;
				System.Threading.Thread.Sleep(1000);
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
				OnShowError(ex, true);
				OnShowMessage(ex.Message);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Asks the Batcher to stop when empty, or else aborts the BatchController's batch. It
		/// always returns false.
		/// </summary>
		private bool DoBatchOrderControlAction(string quantity)
		{
			if (m_Terminal.Batcher.Guid != Guid.Empty) m_Terminal.Batcher.StopBatchWhenEmpty();
			else if (m_Terminal.BatchController.Guid != Guid.Empty) m_Terminal.BatchController.AbortBatch();

			return false;
		}

		private bool DoProjectTypeAction(string projectTypeNumber)
		{
			try
			{
			    // Empty input is accepted when the order already has a project type that is not
			    // new. A null input with a new project type fails at Length and is shown as an
			    // error.
			    if (string.IsNullOrEmpty(projectTypeNumber) && !m_Order.ProjectType.IsNew) return true; 

                TerminalLibrary.Test(projectTypeNumber.Length > 0, Properties.Resources.InvalidInput);
				TerminalLibrary.Test(EDLibrary.IsNumeric(projectTypeNumber), Properties.Resources.InvalidInput);

                if (m_Terminal.Gardiane != null)
                    OnShowMessageNoWait(Properties.Resources.WaitAMomentGardiane + "\r\n" + Properties.Resources.ComputerWorkingGardiane);
                else
                    OnShowMessageNoWait(Properties.Resources.WaitAMoment + "\r\n" + Properties.Resources.ComputerWorking);

				GenericCollection projTypes = new GenericCollection("ProjectTypes");
				// The reference number must pass the numeric test because it goes unquoted into
				// the criterion.
				projTypes.Criteria = "RecordDeleted = 0 AND RefNo = " + projectTypeNumber;
				projTypes.ReadCollection();

				if (projTypes.Count == 0)
				{
					// TreatmentCenter departments call the project type Treatment in both the
					// error and the success messages.
					OnShowMessage((m_Order.Department.BusinessType == BusinessTypes.TreatmentCenter ? Properties.Resources.Treatment : Properties.Resources.TerminalMessage_ProjectTypeNotExist1) + "\r\n" + Properties.Resources.TerminalMessage_ProjectTypeNotExist2, true, projectTypeNumber);
					System.Threading.Thread.Sleep(5000);
					return false;
				}

				m_Order.ProjectType = (ProjectType)projTypes[0];

				OnShowMessage((m_Order.Department.BusinessType == BusinessTypes.TreatmentCenter ? Properties.Resources.Treatment : Properties.Resources.ProjectType) + " - " + m_Order.ProjectType.RefNo + "\r\n" +
							  m_Order.ProjectType.Name);
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				throw ex;
			}
			catch (CustomException ex)
			{
				OnShowMessage(ex.Message, true, projectTypeNumber);
				OnShowError(ex);
				return false;
			}
			catch (Exception ex)
			{
				OnShowMessage(ex.Message);
				OnShowError(ex, true);
				return false;
			}

			return true;
		}

		/// <summary>
		/// For a one-step weighing, optionally reads the weight, then saves the order, runs the
		/// weighing action, finishes and saves the order again, and switches barriers, lights and
		/// alarm off.
		/// </summary>
		private bool DoWeighingOneStepAction(string input)
		{
			if (m_Terminal.Scale.DeviceClass.Name.ToLower() == "valvitec")
			{
				// Terminals whose name contains "(M)" skip reading the Valvitec weight and keep the
				// S2_Weight already present.
				if (!m_Terminal.Name.Contains("(M)"))
				{
					// The scale's WeightID is read before the weight is acquired, and it is kept
					// as a receipt number in Notes when it is present.
					string recordNo = m_Terminal.Scale.WeightID;
					m_OrderLine.S2_Weight = AquireWeightInDefaultMU();
					if (!string.IsNullOrEmpty(recordNo)) m_Order.Notes = m_Terminal.Scale.Name + " Recipt: " + recordNo;
				}
			}

			// Returns false before touching m_SingleStepWeightAcquired when the line has neither a
			// net weight nor a total price.
			if (m_OrderLine.Net == decimal.Zero & m_OrderLine.TotalPrice() == decimal.Zero) return false;

			try
			{
				// The flag is set before saving and cleared in both catch blocks, so it stays true
				// only when the whole sequence succeeds.
				m_SingleStepWeightAcquired = true;
				SaveOrder();
				// The weighing action runs between two saves; the second save stores the Finished
				// status.
				DoWeighingAction(string.Empty);
				m_Order.Status = OrderStatuses.Finished;
				SaveOrder();
				OnShowLog();
				m_Terminal.Scale.SetBarriers(false);
				m_Terminal.Scale.SetLights(false);
				m_Terminal.Scale.SetAlarm(false);
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				m_SingleStepWeightAcquired = false;
				throw ex;
			}
			catch (Exception ex)
			{
				m_SingleStepWeightAcquired = false;
				OnShowMessage(ex.Message);
				OnShowError(ex, true);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Sends a receipt for the order to the address or number typed at the terminal. The text
		/// is also stored lowercased in Notes.
		/// </summary>
		private bool DoSendReceiptAction(string terminalText)
		{

            try
            {
                if (!string.IsNullOrEmpty(terminalText))
                {
                    m_Order.Notes = terminalText.ToLower();

                    // Text containing "@" is treated as an email address; anything else goes to
                    // SMS.
                    if (terminalText.Contains("@"))
                    {
                        GenericCollection col = new GenericCollection("AppSettings");
                        // The email settings are found by an AppSetting named after this machine
                        // plus " DMRecipt", for the order's department and this device class. If
                        // none exists, no email is sent and the step still succeeds.
                        col.Criteria = "Name = '" + Environment.MachineName + " DMRecipt' AND DepartmentID = "
                                       + m_Order.Department.ID + " AND Type = '" + m_Terminal.DeviceClass.Name + "'";
                        col.ReadCollection();

						if (col.Count > 0) EDLibrary.SendEmailsWithAttchamentFile(m_Order, col[0] as AppSetting, terminalText);
                    }
					else EDLibrary.SendSMS(m_Order, terminalText);
                }

            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                OnShowMessage(ex.Message);
                OnShowError(ex, true);
                return false;
            }

		    // The timer is stopped only when no exception occurred, including when the text was
		    // empty and nothing was sent.
		    tmr.Enabled = false;
			return true;
		}

		#endregion
	}
}
