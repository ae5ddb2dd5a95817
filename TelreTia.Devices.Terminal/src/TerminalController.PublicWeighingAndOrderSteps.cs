/*
 * Handles the terminal input steps in which a driver enters a vehicle registration, notes, a
 * client number, a weight, a volume, a tare choice or an order number. Each step writes into the
 * controller's shared m_Order and m_OrderLine. A step returns true to let the terminal program
 * move on, or false after a message has been shown. An SqlException is rethrown to the caller
 * instead of being shown on the display. Rejections usually block the thread with Thread.Sleep so
 * the message stays readable. DoOrderAction can replace m_Order entirely, so later steps must read
 * m_Order and m_OrderLine again rather than keep earlier references.
 */
using System;
using System.Timers;
using System.Threading;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Globalization;
using System.Security.Cryptography;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Settings;
using TelreTia.Common.Editors;
using TelreTia.Common.AppManagement;
using TelreTia.Common.Payments;
using TelreTia.Common.RemoteOrders;
using TelreTia.Devices.PreciaMolen;

namespace TelreTia.Devices
{
	/// <summary>
	/// This class encapsulates an access to lowest level objects to get their informations. It uses Chain of responsibility desing pattern.
	/// </summary>
	public partial class TerminalController
	{
		/// <summary>
		/// Resolves the registration in up to three reads: any vehicle with that RegNo, then
		/// deleted vehicles not tied to an order with Status 1, then deleted vehicles that are tied
		/// to one. Only a vehicle found by the first or second read, or one created in anonymous
		/// waste mode, is attached to the order.
		/// </summary>
		private bool DoPublicVehicleAction(string vehicleNo)
		{

			try
			{
				TerminalLibrary.Test(vehicleNo.Length > 0, Properties.Resources.InvalidInput);

				if (m_Terminal.Gardiane != null)
					OnShowMessageNoWait(Properties.Resources.WaitAMomentGardiane + "\r\n" + Properties.Resources.ComputerWorkingGardiane);
				else
                    OnShowMessageNoWait(Properties.Resources.WaitAMoment + "\r\n" + Properties.Resources.ComputerWorking);				
				
				// Doubles single quotes because the registration is embedded in quoted criteria
				// text, so O'B becomes O''B.
				string regNo = vehicleNo.Replace("'", "''");
				Vehicle vehicle = null;
				GenericCollection vehicles = new GenericCollection("Vehicles");
				vehicles.Criteria = "RegNo = '" + regNo + "'";
				vehicles.ReadCollection();
				
				if(vehicles.Count == 0)
				{
					// Reached only when no vehicle matched at all. For a new order, a deleted
					// vehicle already used by an order with Status 1 is excluded here.
					vehicles.Criteria = "RecordDeleted = 1 AND RegNo = '" + regNo + "'";
					if (m_Order.IsNew)
						vehicles.Criteria += "AND ID NOT IN (SELECT VehicleID FROM Orders WHERE Status = 1)";
					vehicles.ReadCollection();
					if (vehicles.Count == 0)
					{
						// Finding a deleted vehicle that is used by an order with Status 1 means
						// the step refuses the registration and keeps the refusal on screen for
						// five seconds.
						vehicles.Criteria = "RecordDeleted = 1 AND RegNo = '" + regNo + "'";
						if (m_Order.IsNew)
							vehicles.Criteria += "AND ID IN (SELECT VehicleID FROM Orders WHERE Status = 1)";
						vehicles.ReadCollection();
						if (vehicles.Count > 0)
						{
							OnShowMessage(Properties.Resources.TerminalMessage_NotAllowed1 + "\r\n" + Properties.Resources.TerminalMessage_NotAllowed2);
							Thread.Sleep(5000);
							return false;
						}
						else if (m_TerminalProgram.BusinessType == BusinessTypes.Public_Waste && m_TerminalProgram.SpecialType == SpecialTypes.AnonymousWaste)
						{
                            // In anonymous public waste mode, an unknown registration creates and
                            // saves a new vehicle for the current company.
                            vehicle = new Vehicle();
                            vehicle.RefNo = vehicle.RefNo;
                            vehicle.RegNo = vehicleNo;
                            vehicle.Company = BOLibrary.CurrentCompany;
                            GenericCollection coll = new GenericCollection("VehicleGroups");
                            coll.ReadCollection();
                            // Takes the first VehicleGroups record, so at least one vehicle group
                            // must exist.
                            vehicle.VehicleGroup = coll[0] as VehicleGroup;

                            // A registration of three or fewer non-blank characters is saved as
                            // deleted. For example, " AB1 " trims to three characters and is
                            // flagged, while "AB123" is not.
                            vehicle.IsDeleted = vehicleNo.Trim().Length <= 3;
                            vehicle.Write();
						}
						else
						{
							OnShowMessage(Properties.Resources.TerminalMessage_NotAllowed1 + "\r\n" + Properties.Resources.TerminalMessage_NotAllowed2);
							Thread.Sleep(5000);
							return false;
						}
					}
					else
						vehicle = vehicles[0] as Vehicle;
				}
				else
					vehicle = vehicles[0] as Vehicle;
				
				m_Order.Vehicle = vehicle;
			}
			catch (SqlException se)
			{
				// Database errors go to the caller. Every other error is shown through OnShowError
				// and makes the step fail.
				throw se;
			}
			catch(Exception ex)
			{
				OnShowError(ex, true);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Stores the free text unchanged; an empty string is accepted.
		/// </summary>
		private bool DoPublicNotesAction(string notes)
		{
			try
			{
				m_Order.Notes = notes;
			}
			catch(SqlException se)
			{
				throw se;
			}
			catch(Exception ex)
			{
				OnShowError(ex, true);
				return false;
			}
			return true;
		}

		private bool DoPublicClient(string clientNo)
		{
			try
			{
				TerminalLibrary.Test(clientNo.Length > 0, Properties.Resources.InvalidInput);
				// The number must be non-empty and numeric because it is concatenated unquoted
				// into the RefNo criteria.
				TerminalLibrary.Test(EDLibrary.IsNumeric(clientNo), Properties.Resources.InvalidInput);
				
				GenericCollection clients = new GenericCollection("Clients");
				clients.Criteria = "RecordDeleted = 0 AND RefNo = " + clientNo;
				clients.ReadCollection();
				
				if(clients.Count == 0)
				{
					OnShowMessage(Properties.Resources.TerminalMessage_ClientNotExist1 + "\r\n" + Properties.Resources.TerminalMessage_ClientNotExist2, true, clientNo);
					Thread.Sleep(5000);
					return false;
				}
				// The first matching client is used, and the order's client group is copied from
				// that client.
				Client client = (Client)clients[0];			
				m_Order.Client = client;
                m_Order.ClientGroup = m_Order.Client.ClientGroup;
				OnShowMessage(Properties.Resources.Client + " - " + m_Order.Client.RefNo + "\r\n" + m_Order.Client.Name);
			}
			catch(SqlException se)
			{
				throw se;
			}
			catch(Exception ex)
			{
				OnShowError(ex, true);
				// The error text is also put on the terminal display, not only reported through
				// OnShowError.
				OnShowMessage(ex.Message);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Commits the weight acquired earlier in m_AcquiredWt and m_AcquisitionDate. The weight
		/// argument is only echoed back in an error message.
		/// </summary>
		private bool DoPublicWeighingAction(string weight)

		{
			try
			{
				if (m_Terminal.Scale == null)
				{
					throw new CustomException(Properties.Resources.ScaleIsMissing + "\r\n" + Properties.Resources.OrNotConfigured, string.Empty);
				}

				// Stops the live weight display and the timer and resets the elapsed counter, so
				// the acquired value is not overwritten while the order is updated.
				m_Terminal.ShowWeightOnTerminalDisplay = false;
				tmr.Enabled = false;
				elapsed = 0;

				m_OrderLine.S1_Weight = m_AcquiredWt;

				// One acquisition timestamp is written to both the first and second weighing times
				// of both the line and the order.
				m_OrderLine.S1_Datetime = m_OrderLine.S2_Datetime = m_Order.S1_Datetime = m_Order.S2_Datetime = m_AcquisitionDate;

				m_OrderLine.RejectedPercent = 0;
				m_Order.Status = OrderStatuses.OnSite_Proceed;
			}
			catch(SqlException se)
			{
				throw se;
			}
			catch(CustomException ce)
			{
				OnShowMessage(ce.Message, true, weight);
				OnShowError(ce);
				return false;
			}
			catch(Exception ex)
			{
				OnShowMessage(ex.Message);
				OnShowError(ex, true);
				return false;
			}
			// The acquired weight and the scale reading are cleared only on success, so a failed
			// attempt keeps the value for another try.
			m_AcquiredWt = 0;
			m_Terminal.WeightClear();
			return true;
		}

		private bool DoCubicAction(string cubic)
		{
			try
			{
				TerminalLibrary.Test(EDLibrary.IsNumeric(cubic), Properties.Resources.InvalidInput);
				try
				{
					// Convert.ToDecimal uses the current culture, so the decimal separator
					// expected depends on the machine's settings.
					decimal m3 = Convert.ToDecimal(cubic);
					m_OrderLine.M3stk = m3;
				}
				catch{}
			}
			catch(SqlException se)
			{
				throw se;
			}
			catch(CustomException ce)
			{
				OnShowMessage(ce.Message, true, cubic);
				OnShowError(ce);
				return false;
			}
			catch(Exception ex)
			{
				OnShowMessage(ex.Message);
				OnShowError(ex, true);
				return false;
			}
			return true;
		}

		/// <summary>
		/// The input either picks one of the vehicle's stored tare records by its 1-based position
		/// or, on terminals whose name contains "(M)", is a tare weight typed by hand.
		/// </summary>
		private bool DoTaraAction(string number)
		{
            // In scanner mode, when the vehicle has no stored tare, the input is a tare weight. It
            // is saved as a new VehicleWeight with remarks "A", the cached VehicleWeights is reset
            // to null, and the selection becomes 1.
            if (m_Terminal.ScannerMode && m_Order.Vehicle.VehicleWeights.Count == 0)
            {
                VehicleWeight vw = new VehicleWeight();
                // Commas become periods before an invariant-culture parse, so both "12,5" and
                // "12.5" give 12.5.
                vw.TaraWeight = Convert.ToDecimal(number.Replace(",", "."), CultureInfo.InvariantCulture);
                vw.MaxWeight = 0;
                vw.Vehicle = m_Order.Vehicle;
                vw.Remarks = "A";
                vw.UseCount = 0;
                vw.TaraDate = DateTime.Now;
                vw.Write();
                m_Order.Vehicle.VehicleWeights = null;
                number = "1";
            }

			// Letters A to D in either case select tare 1 to 4; any other input passes through
			// unchanged.
			if (m_Terminal.HasCharsOnMultiTara)
				switch(number)
				{
					case "A":
					case "a":
						number = "1";
						break;
					case "B":
					case "b":
						number = "2";
						break;
					case "C":
					case "c":
						number = "3";
						break;
					case "D":
					case "d":
						number = "4";
						break;
				}
			
            try
            {
                if (!m_Terminal.Name.Contains("(M)"))
                {
                    // test if the car has tara
                    try
                    {
                        // A value of 0, a value above the number of stored tares, or non-numeric
                        // input raises InvalidInput. For example, with two tares, "3" is rejected.
                        int taraNumber = Convert.ToInt32(number);
                        if (taraNumber == 0 | taraNumber > m_Order.Vehicle.VehicleWeights.Count)
                            throw new CustomException(Properties.Resources.InvalidInput, number);
                    }
                    catch
                    {
                        // Also catches the range CustomException thrown just above, so every bad
                        // input ends with the same message.
                        throw new CustomException(Properties.Resources.InvalidInput, number);
                    }
                    // Walks the collection, counting from 1, to find the record at the chosen
                    // position.
                    int i = 1;
                    foreach (VehicleWeight vw in m_Order.Vehicle.VehicleWeights)
                    {
                        if (Convert.ToInt32(number) == i)
                        {
                            m_Order.VehicleWeight = vw;
                            break;
                        }
                        i++;
                    }
                    // For a product whose unit category is 0, an expired tare is refused. Its ID
                    // is kept in the first line's CarRef, a message shows for three seconds, and
                    // VehicleWeight is cleared, yet the step still returns true.
                    if (m_OrderLine.Product.Unit.Category == 0 && !m_Order.Vehicle.TareValid(m_Order.VehicleWeight, m_Order))
                    {
                        m_Order.Lines[0].CarRef = m_Order.VehicleWeight.ID;
                        OnShowMessage(Properties.Resources.TerminalMessage_TareExpired1 + "\r\n" + Properties.Resources.TerminalMessage_TareExpired2);
                        Thread.Sleep(3000);
                        m_Order.VehicleWeight = null;
                    }
                    else
                    {
                        // For unit ID 7 the tare record's volume is used. For any other unit, its
                        // tare and maximum weights fill the first weight and the line's weight
                        // limit.
                        if (m_OrderLine.Product.Unit.ID == 7)
                            m_OrderLine.M3stk = m_Order.VehicleWeight.Volume;
                        else
                        {
                            m_OrderLine.S1_Weight = m_Order.VehicleWeight.TaraWeight;
                            m_OrderLine.Order_MaxWeight = m_Order.VehicleWeight.MaxWeight;
                        }
                    }
                }
                else
                {
                    // An empty manual entry counts as a tare of zero.
                    if (string.IsNullOrEmpty(number))
                        number = "0";
                    // Converts the entry from the display unit to the default unit. For example,
                    // "1.5" with a conversion factor of 1000 and a base factor of 1 gives 1500.
                    m_OrderLine.S1_Weight = decimal.Parse(number, CultureInfo.InvariantCulture.NumberFormat) * m_DisplayUnitConversionFactor / m_DefaultUnit.BaseFactor;
                }
            }
            catch (SqlException se)
            {
                throw se;
            }
            catch (CustomException ce)
            {
                OnShowMessage(ce.Message, true, number);
                OnShowError(ce);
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
		/// Accepts either a plain order number or "order.line". If no order is found, the same
		/// input is treated as a client reference number.
		/// </summary>
		private bool DoOrderAction(string orderNumber)
		{
			try
			{
				
				TerminalLibrary.Test(orderNumber.Length > 0, Properties.Resources.InvalidInput);
				// Dots are removed only for the numeric check, so "500.2" passes.
				TerminalLibrary.Test(EDLibrary.IsNumeric(orderNumber.Replace(".", string.Empty)), Properties.Resources.InvalidInput);
				bool orderAvailable = false;
                bool databaseReq = false;
				try
				{
					// For both Axapta sources, a remote status of "1" throws an exception that the
					// local catch absorbs, as it does any call failure. Either case sets
					// databaseReq, which skips the lookup so the input falls through to the client
					// path.
					if (m_RemoteOrder != null && m_RemoteOrder is RemoteOrderAxaptaMinerals)
					{
						try
						{
							if ((m_RemoteOrder as RemoteOrderAxaptaMinerals).GetOrderStatus(orderNumber) == "1")
								throw new Exception(Properties.Resources.OrderAlreadyUsed);
						}
						catch
						{
							databaseReq = true;
						}
					}
					else if (m_RemoteOrder != null && m_RemoteOrder is RemoteOrderAxaptaWaste)
					{
						try
						{
							if ((m_RemoteOrder as RemoteOrderAxaptaWaste).GetOrderStatus(orderNumber) == "1")
								throw new Exception(Properties.Resources.OrderAlreadyUsed);
						}
						catch
						{
							databaseReq = true;
						}
					}
					
                    if(!databaseReq)
                    {
    				
    					GenericCollection externalOrders = new GenericCollection("ExternalOrders");
    					externalOrders.Criteria = "RecordDeleted = 0 AND Processed < 2 AND OrderNo = '" + orderNumber + "'";
    					if (orderNumber.Contains("."))
    					{
    						string[] splits = orderNumber.Split(new char[]{'.'});
    						// Exactly one dot with numeric parts on both sides searches by order
    						// and line. For example, "500.2" gives OrderNo '500' and OrderLineNo
    						// '2'.
    						if (splits.GetUpperBound(0) == 1 && EDLibrary.IsNumeric(splits[0]) && EDLibrary.IsNumeric(splits[1]))
    							externalOrders.Criteria = "RecordDeleted = 0 AND Processed < 2 AND OrderNo = '" + splits[0] + "' AND OrderLineNo = '" + splits[1] + "'";
    					}
    					if (m_RemoteOrder != null && m_RemoteOrder is RemoteOrderAxaptaWaste)
    						externalOrders.Criteria = externalOrders.Criteria + " AND GroupOrderComments = '" + (m_RemoteOrder as RemoteOrderAxaptaWaste).WSCompany + "'";
    					// Without a remote source the processed filter is removed, so processed
    					// orders are also found and are then judged by Processed and
    					// AllowMultipleUse below.
    					if (m_RemoteOrder == null)
    						externalOrders.Criteria = externalOrders.Criteria.Replace("AND Processed < 2", string.Empty);
    
    					externalOrders.ReadCollection(false);
    					if(externalOrders.Count == 0)
    					{
                            // With no local match, the remote source decides whether the order
                            // exists.
                            if (m_RemoteOrder != null)
                                orderAvailable = m_RemoteOrder.CheckRemoteOrder(orderNumber, orderNumber, string.Empty);
                            else
                                orderAvailable = false;
    					}
    					else
    						orderAvailable = true;
                    }
				}
				catch (Exception ex)
				{
					// Only a failure with the message "CustomerCredit" is reported here; it resets
					// the terminal. Other failures leave orderAvailable as it was and processing
					// continues.
					if (ex.Message == "CustomerCredit")
					{
						OnShowError(new Exception(Properties.Resources.TerminalMessage_CustomerCredit1 + "\r\n" + Properties.Resources.TerminalMessage_CustomerCredit2),true);
						Reset();
						return false;
					}
				}
					
				if (orderAvailable)
				{
					if(!CheckCreditLimit(true))
						return false;
					
					Order order = null;
					
					// A remote source that does not use internal orders builds the order itself,
					// and a dotted number is passed as order and line.
					if (m_RemoteOrder != null && !m_RemoteOrder.UseInternalOrders)
					{
						if (orderNumber.Contains("."))
						{
							string[] splits = orderNumber.Split(new char[]{'.'});
							order = m_RemoteOrder.ReadRemoteOrder(splits[0], splits[0], splits[1]);
						}
						else 
							order = m_RemoteOrder.ReadRemoteOrder(orderNumber, orderNumber, string.Empty);
					}
					else
					{
						GenericCollection externalOrders = new GenericCollection("ExternalOrders");
						externalOrders.Criteria = "RecordDeleted = 0 AND OrderNo = '" + orderNumber + "'";
						if (orderNumber.Contains("."))
						{
							string[] splits = orderNumber.Split(new char[]{'.'});
							if (splits.GetUpperBound(0) == 1 && EDLibrary.IsNumeric(splits[0]) && EDLibrary.IsNumeric(splits[1]))
								externalOrders.Criteria = "RecordDeleted = 0 AND OrderNo = '" + splits[0] + "' AND OrderLineNo = '" + splits[1] + "'";
						}
						externalOrders.ReadCollection(false);
					
						// The internal path reads the matching external order and fills the
						// current m_Order in place.
						ExternalOrder eo = (ExternalOrder)externalOrders[0];
						
						if(eo.Processed == ProcessStates.Processed && !eo.AllowMultipleUse)
							throw new Exception(Properties.Resources.OrderAlreadyUsed);
						
						order = m_Order;
						
						// Without braces, only the vehicle assignment depends on this condition;
						// the lines below always run.
						if(!eo.Vehicle.IsNew & order.Vehicle.IsNew)
						
							order.Vehicle = eo.Vehicle;
						
							// Each reference is copied only when the external order's record is
							// not new; otherwise the order's field is set to null.
							order.Client = !eo.Client.IsNew ? eo.Client : null;
							order.Project = !eo.Project.IsNew ? eo.Project : null;
							order.Supplier = !eo.Supplier.IsNew ? eo.Supplier : null;
							order.SupplierProject = !eo.SupplierProject.IsNew ? eo.SupplierProject : null;
							order.Haulier = !eo.Haulier.IsNew ? eo.Haulier : null;
							order.Lines[0].Product = !eo.Product.IsNew ? eo.Product : null;
							order.Notes = eo.OrderComments;
							order.ExternalOrder = eo;
					}

					if (m_RemoteOrder is RemoteOrderPKLWS && order == null)
						throw new Exception("Vehicle is missing from order " + orderNumber + "!");
					
					// When UseDeliveryDateLimits is "1", d_deliv is the days until delivery
					// rounded up and d_deliv1 the days since delivery rounded down. With min 1 and
					// max 2, a delivery 36 hours ahead gives 2, which is over 1, and one 3.5 days
					// past gives 3, which is over 2; both are refused.
					if(order.ExternalOrder.DeliveryDate != DateTime.MinValue && DBAccess.GetAppSetting("UseDeliveryDateLimits","0", null,m_Order.Department,null).Value == "1")
					{
						double d_deliv = Math.Ceiling(order.ExternalOrder.DeliveryDate.Subtract(DateTime.Now).TotalDays);
						double d_deliv1 = Math.Floor(DateTime.Now.Subtract(order.ExternalOrder.DeliveryDate).TotalDays);
						
						double minval = Convert.ToInt32(DBAccess.GetAppSetting("UseDeliveryDateLimitsMin","0", null,m_Order.Department,null).Value);
						double maxval = Convert.ToInt32(DBAccess.GetAppSetting("UseDeliveryDateLimitsMax","0", null,m_Order.Department,null).Value);
						
						if(d_deliv > minval | d_deliv1 > maxval)
						{
							OnShowMessage(Properties.Resources.TerminalMessage_OrderDeliveryDate + "\r\n" + order.ExternalOrder.DeliveryDate.ToString("dd.MM.yyyy") +
							              " (" + order.ExternalOrder.DeliveryDate.AddDays(-1 * minval).ToString("dd.MM.yyyy") + " - " + order.ExternalOrder.DeliveryDate.AddDays(maxval).ToString("dd.MM.yyyy") + ")");
							Thread.Sleep(7000);
							Reset();
							return false;
						}
					}					
					
					
					OnShowMessage(Properties.Resources.OrderNo + " " + orderNumber.ToString() + "\r\n" + (!string.IsNullOrEmpty(order.ClientName) ? Properties.Resources.Client + ": " + order.ClientRefNo + " - " + order.ClientName : string.Empty));
					Thread.Sleep(3000);
					// Keeps the card reference, vehicle and department of the current order so the
					// replacement order inherits them.
					int cardRefNo = m_Order.CardRefNo;
					Vehicle orVeh = m_Order.Vehicle;
					Department orDep = m_Order.Department;
					
					m_Order = order;
					m_Order.CardRefNo = cardRefNo;
					m_Order.Department = orDep;
				// A PKLWS order keeps its own vehicle; other sources get the vehicle the driver
				// entered.
				if(m_RemoteOrder == null || (m_RemoteOrder != null && !(m_RemoteOrder is RemoteOrderPKLWS)))
					m_Order.Vehicle = orVeh;
					m_OrderLine = m_Order.Lines[0];
					// A saved tare on the order becomes the first weight and the weight limit, and
					// the line is marked as an inbound weighing.
					if(!m_Order.VehicleWeight.IsNew)
					{
						m_OrderLine.S1_Weight = m_Order.VehicleWeight.TaraWeight;
						m_OrderLine.Order_MaxWeight = m_Order.VehicleWeight.MaxWeight;
					}
					m_OrderLine.TypeOfWeighing = WeighingType.Inbound;

					// For PKLWS, exactly one open order for this vehicle with Status 1, 10 or 11
					// and a line lacking a second weight replaces m_Order. Its department becomes
					// defaultDepartmentID, and a status of Basic_Proceed or DriverOnsite_Proceed
					// moves to OnSite_Proceed.
					if (m_RemoteOrder is RemoteOrderPKLWS)
					{
						GenericCollection orders = new GenericCollection("Orders");
						orders.Criteria = "VehicleID = " + m_Order.Vehicle.ID +
							" AND (Status = 1 OR Status = 10 OR Status = 11) AND DepartmentID = " + (!m_Card.Department.IsNew ? m_Card.Department.ID : BOLibrary.CurrentDepartment.ID) + " AND EXISTS (SELECT * FROM OrderLines WHERE OrderID = Orders.ID AND (S2_Weight = 0 OR S2_Weight IS NULL))";
						orders.ReadCollection();

						if (orders.Count == 1)
						{
							m_Order = (Order)orders[0];
							defaultDepartmentID = m_Order.Department.ID;
							
							m_OrderLine = m_Order.Lines[0];

							if (m_Order.Status == OrderStatuses.Basic_Proceed || m_Order.Status == OrderStatuses.DriverOnsite_Proceed) m_Order.Status = OrderStatuses.OnSite_Proceed;
							
						}
					}
				}
				else
				{
					// From here the input is treated as a client reference number, and the card's
					// external order text is cleared.
					m_Card.ExternalOrderTXT = string.Empty;
					// The ExternalOrdersUseOnly setting, when "1", forbids falling back to a
					// client lookup.
					if(DBAccess.GetAppSetting("ExternalOrdersUseOnly",0, null,m_Order.Department,null).Value == "1")
					{
						OnShowMessage(Properties.Resources.Order + "\r\n" + Properties.Resources.TerminalMessage_OrderClientNotExist2, true, orderNumber);
						Thread.Sleep(5000);
						return false;
					}
                    if (m_RemoteOrder != null && !string.IsNullOrEmpty(orderNumber) && m_RemoteOrder is RemoteOrderAxaptaMinerals)
                    {
                        // Any error from ProcessClientInfo is discarded, and the local client
                        // lookup still runs.
                        try
                        {
                            (m_RemoteOrder as RemoteOrderAxaptaMinerals).ProcessClientInfo(m_Order.Department, orderNumber);
                        }
                        catch(Exception) { }
                    }
					GenericCollection clients = new GenericCollection("Clients");
					clients.Criteria = "RecordDeleted = 0 AND RefNo = " + orderNumber;
					// Clients are limited to the department's company unless data or clients are
					// shared between companies.
					if (!EDLibrary.ShareDataBetweenCompanies & !EDLibrary.ShareClientsBetweenCompanies) clients.Criteria += " AND CompanyID = " + m_Order.Department.Company.ID;
					clients.ReadCollection();
					
					if(clients.Count == 0)
					{
						OnShowMessage(Properties.Resources.TerminalMessage_OrderClientNotExist1 + "\r\n" + Properties.Resources.TerminalMessage_OrderClientNotExist2, true, orderNumber);
						Thread.Sleep(5000);
						return false;
					}
					
					m_Order.Client = (Client)clients[0];
					
					// When the program has a County step, the county number and post code are
					// copied from the client.
					if (m_TerminalProgram.Contains(TerminalProgramSteps.County) && !m_Order.Client.PostCode.IsNew)
					{
						m_Order.CountyNo = m_Order.Client.PostCode.CountyNo.ToString();
						m_Order.PostCode = m_Order.Client.PostCode;
					}
					
					if(!m_Order.Client.IsValidOnDepartment(m_Order.Department) | !m_Order.Client.IsValidOnDate(DateTime.Now))
						throw new Exception(Properties.Resources.StepMessage_ClientProhibited1 + "\r\n" + Properties.Resources.StepMessage_ClientProhibited2);
					// With CheckCreditOnTerminal set to "1" (the default is 1), an invalid balance
					// stops the step if the reaction is Warning or Prohibited. CheckCreditLimit
					// then runs as a separate check.
					if (DBAccess.GetAppSetting("CheckCreditOnTerminal",1, null,m_Order.Department,null).Value == "1" && !EDLibrary.IsValidBalance(m_Order, false) && (m_Order.Client.CreditLimit.Reaction == CreditReaction.Warning | m_Order.Client.CreditLimit.Reaction == CreditReaction.Prohibited))
						throw new Exception(Properties.Resources.TerminalMessage_CustomerCredit1 + "\r\n" + Properties.Resources.TerminalMessage_CustomerCredit2);
					if(!CheckCreditLimit(true))
						return false;
					
					OnShowMessage(Properties.Resources.Client + " " + m_Order.Client.RefNo + "\r\n" + m_Order.Client.Name);
				}
			}
			catch(SqlException se)
			{
				throw se;
			}
			catch(CustomException ce)
			{
				OnShowMessage(ce.Message, true, orderNumber);
				OnShowError(ce);
				return false;
			}
			catch(Exception ex)
			{
				OnShowMessage(ex.Message);
				OnShowError(ex, true);
				return false;
			}
			return true;
		}

	}
}
