/*
 * Helper part of TerminalController. It sends replies to the terminal (lists, weighing data,
 * batcher progress) through the terminal's HardwareCommunicator, picks one card among several
 * matches, checks the site schedule and controlled storages, saves camera pictures as order media,
 * and handles card events from the ANPR and Gardiane readers. Replies to TCP/IP terminals take the
 * form Name|Guid|Command|payload|Guid followed by ManagerLibrary.EOF. The card helpers share
 * m_ValidCards: GetValidCard fills it when several cards remain, and GetValidCardOnDepartment and
 * GetCardWithFirstWeighing then choose from it.
 */
namespace TelreTia.Devices
{
	using System;
	using System.Windows.Forms;
	using System.Net.Sockets;
	using System.Threading;
	using System.Data;
	using VALMENO.LPR;
	using System.IO;

	using TelreTia.Common.AppManagement;
	using TelreTia.Common.Editors;
	using TelreTia.Common.UIControls;
	using TelreTia.Common.Localization;
	using TelreTia.Common.BusinessObjects ;
	using TelreTia.Common.DBEngine;
	using TelreTia.Common.Payments;
	using TelreTia.Common.RemoteOrders;

	using TelreTia.Devices.Common;

	using TelreTia.Devices.Properties;

	public partial class TerminalController
	{
		/// <summary>
		/// Sends one page of the list for the program's current step. It builds a condition per
		/// step, then reads the page ordered by RefNo and the total count under the same condition,
		/// and writes them in the format of the terminal's communicator. Single quotes in the
		/// search text are doubled first, so O'Neil is searched as O''Neil. A step not listed
		/// leaves data null, which sends an empty list to a TCP/IP terminal.
		/// </summary>
		internal void SendList(int pageNo, int pageSize, string filter)
		{
			// Each list request sets the shared elapsed counter back to zero.
			elapsed = 0;
			String message = string.Empty;
			DataTable data = null;
			int totalRecordCount = 0;

			string condCompanyID = String.Empty;
			string condProjects = String.Empty;
			string condFilter = String.Empty;

			if(filter != null)
				filter = filter.Replace("'", "''");

			switch(CurrentStep)
			{
				// Clients and orders both list client records with the status codes given here.
				// The company condition is dropped when clients or all data are shared between
				// companies. With more than one project in m_ProjectsColl, only clients owning one
				// of those projects remain.
				case TerminalProgramSteps.Client:
				case TerminalProgramSteps.Order:
					string cond = string.Empty;
					if(m_ProjectsColl != null && m_ProjectsColl.Count > 1)
						cond =  " AND ID IN (SELECT ClientID FROM Projects WHERE " + m_ProjectsColl.Criteria + ")";
					condCompanyID = EDLibrary.ShareClientsBetweenCompanies | EDLibrary.ShareDataBetweenCompanies? String.Empty: " AND CompanyID = " + m_Order.Department.Company.ID;
					// When the card has client filter rows, only the clients linked to the card
					// are offered.
					if(Engine.Exists("CardFilters", "CardID = " + m_Card.ID + " AND NOT ClientID IS NULL"))
						condFilter = " AND Clients.ID IN (SELECT ClientID FROM CardFilters WHERE CardID = " + m_Card.ID + ")";
					
					// Search text that EDLibrary.IsNumeric accepts matches RefNo, and any other
					// text matches Name: 12 adds RefNo like '%12%', while North adds Name like
					// '%North%'.
					data = Engine.GetPagedTableOrderByRefNo(pageNo, pageSize, 
						"Clients", 
						"RecordDeleted = 0 AND Status IN (1, 3, 5, 7) " + condCompanyID + cond + condFilter + (string.IsNullOrEmpty(filter) ? string.Empty : " AND " + (EDLibrary.IsNumeric(filter) ? " RefNo like '%" + filter + "%'" : " Name like '%" + filter + "%'")));
					totalRecordCount = Engine.GetCount(
						"Clients", 
						"RecordDeleted = 0 AND Status IN (1, 3, 5, 7) " + condCompanyID + cond + condFilter + (string.IsNullOrEmpty(filter) ? string.Empty : " AND " + (EDLibrary.IsNumeric(filter) ? " RefNo like '%" + filter + "%'" : " Name like '%" + filter + "%'")));
					break;
				// Suppliers and hauliers read the same Clients table with their own status codes,
				// without the project and card filters.
				case TerminalProgramSteps.Supplier:
					condCompanyID = EDLibrary.ShareClientsBetweenCompanies | EDLibrary.ShareDataBetweenCompanies? String.Empty: " AND CompanyID = " + m_Order.Department.Company.ID;
					data = Engine.GetPagedTableOrderByRefNo(pageNo, pageSize, 
						"Clients", 
						"RecordDeleted = 0 AND Status IN (2, 3, 6, 7) " + condCompanyID + (string.IsNullOrEmpty(filter) ? string.Empty : " AND " + (EDLibrary.IsNumeric(filter) ? " RefNo like '%" + filter + "%'" : " Name like '%" + filter + "%'")));
					totalRecordCount = Engine.GetCount(
						"Clients", 
						"RecordDeleted = 0 AND Status IN (2, 3, 6, 7) " + condCompanyID + (string.IsNullOrEmpty(filter) ? string.Empty : " AND " + (EDLibrary.IsNumeric(filter) ? " RefNo like '%" + filter + "%'" : " Name like '%" + filter + "%'")));
					break;
				case TerminalProgramSteps.Haulier:
					condCompanyID = EDLibrary.ShareClientsBetweenCompanies | EDLibrary.ShareDataBetweenCompanies? String.Empty: " AND CompanyID = " + m_Order.Department.Company.ID;
					data = Engine.GetPagedTableOrderByRefNo(pageNo, pageSize, 
						"Clients", 
						"RecordDeleted = 0 AND Status IN (4, 5, 6, 7) " + condCompanyID + (string.IsNullOrEmpty(filter) ? string.Empty : " AND " + (EDLibrary.IsNumeric(filter) ? " RefNo like '%" + filter + "%'" : " Name like '%" + filter + "%'")));
					totalRecordCount = Engine.GetCount(
						"Clients", 
						"RecordDeleted = 0 AND Status IN (4, 5, 6, 7) " + condCompanyID + (string.IsNullOrEmpty(filter) ? string.Empty : " AND " + (EDLibrary.IsNumeric(filter) ? " RefNo like '%" + filter + "%'" : " Name like '%" + filter + "%'")));
					break;
				// Products exclude types with Flag1 = 1 and any product restricted for the order's
				// department. In credit card reader mode they are further limited to types with
				// Flag1 = 0.
				case TerminalProgramSteps.Product:
					string condProductTypeID = (m_Terminal.CardReaderMode == CardReaderModes.UseCreditCard)? " AND ProductTypeID IN (SELECT ID FROM ProductTypes WHERE Flag1 = 0)" : string.Empty;
					condProductTypeID += " AND ID NOT IN (SELECT ProductID FROM DepartmentProductRestrictions WHERE RecordDeleted = 0 AND DepartmentID = " + m_Order.Department.ID +
										")";
					condCompanyID = EDLibrary.ShareProductsBetweenCompanies | EDLibrary.ShareDataBetweenCompanies? String.Empty: " AND CompanyID = " + m_Order.Department.Company.ID;
					// Card product filters narrow the list the same way client filters do.
					if(Engine.Exists("CardFilters", "CardID = " + m_Card.ID + " AND NOT ProductID IS NULL"))
						condFilter = " AND Products.ID IN (SELECT ProductID FROM CardFilters WHERE CardID = " + m_Card.ID + ")";
					data = Engine.GetPagedTableOrderByRefNo(pageNo, pageSize, 
						"Products", 
						"ProductTypeID NOT IN (SELECT ID FROM ProductTypes WHERE Flag1 = 1) AND RecordDeleted = 0 " + condCompanyID + condFilter + (string.IsNullOrEmpty(filter) ? string.Empty : " AND " + (EDLibrary.IsNumeric(filter) ? " RefNo like '%" + filter + "%'" : " Name like '%" + filter + "%'")) + condProductTypeID);
					totalRecordCount = Engine.GetCount(
						"Products", 
						"ProductTypeID NOT IN (SELECT ID FROM ProductTypes WHERE Flag1 = 1) AND RecordDeleted = 0 " + condCompanyID + condFilter + (string.IsNullOrEmpty(filter) ? string.Empty : " AND " + (EDLibrary.IsNumeric(filter) ? " RefNo like '%" + filter + "%'" : " Name like '%" + filter + "%'")) + condProductTypeID);
					break;
				// Projects belong to the order's client unless that client is still new, in which
				// case all projects are listed. No company condition applies.
				case TerminalProgramSteps.Project:
					if(Engine.Exists("CardFilters", "CardID = " + m_Card.ID + " AND NOT ProjectID IS NULL"))
						condFilter = " AND Projects.ID IN (SELECT ProjectID FROM CardFilters WHERE CardID = " + m_Card.ID + ")";
					data = Engine.GetPagedTableOrderByRefNo(pageNo, pageSize, 
						"Projects", 
						"RecordDeleted = 0 " + (m_Order.Client.IsNew? string.Empty : "AND ClientID = " + m_Order.Client.ID) + condFilter + (string.IsNullOrEmpty(filter)? string.Empty : " AND " + (EDLibrary.IsNumeric(filter)? " RefNo like '%" + filter + "%'" : " Name like '%" + filter + "%'")));
					totalRecordCount = Engine.GetCount(
						"Projects", 
						"RecordDeleted = 0 " + (m_Order.Client.IsNew? string.Empty : "AND ClientID = " + m_Order.Client.ID) + condFilter + (string.IsNullOrEmpty(filter)? string.Empty : " AND " + (EDLibrary.IsNumeric(filter)? " RefNo like '%" + filter + "%'" : " Name like '%" + filter + "%'")));
					break;
				// Vehicles are searched by RegNo instead of Name when the text is not numeric.
				case TerminalProgramSteps.Vehicle:
					condCompanyID = EDLibrary.ShareVehiclesBetweenCompanies | EDLibrary.ShareDataBetweenCompanies? String.Empty: " AND CompanyID = " + m_Order.Department.Company.ID;
					data = Engine.GetPagedTableOrderByRefNo(pageNo, pageSize, 
						"Vehicles", 
						"RecordDeleted = 0 " + condCompanyID + (string.IsNullOrEmpty(filter)? string.Empty : " AND " + (EDLibrary.IsNumeric(filter)? " RefNo like '%" + filter + "%'" : " RegNo like '%" + filter + "%'")));
					totalRecordCount = Engine.GetCount(
						"Vehicles", 
						"RecordDeleted = 0 " + condCompanyID + (string.IsNullOrEmpty(filter)? string.Empty : " AND " + (EDLibrary.IsNumeric(filter)? " RefNo like '%" + filter + "%'" : " RegNo like '%" + filter + "%'")));
					break;
				// Storages are those holding the product of the first order line, so the order
				// must already have a line with a product.
				case TerminalProgramSteps.Storage:
					condCompanyID = EDLibrary.ShareStoragesBetweenCompanies | EDLibrary.ShareDataBetweenCompanies? String.Empty: " AND CompanyID = " + m_Order.Department.Company.ID;
					data = Engine.GetPagedTableOrderByRefNo(pageNo, pageSize, 
						"Storages", 
						"RecordDeleted = 0 AND ProductID = " + m_Order.Lines[0].Product.ID + (string.IsNullOrEmpty(filter) ? string.Empty : " AND " + (EDLibrary.IsNumeric(filter) ? " RefNo like '%" + filter + "%'" : " Name like '%" + filter + "%'")));
					totalRecordCount = Engine.GetCount(
						"Storages", 
						"RecordDeleted = 0 AND ProductID = " + m_Order.Lines[0].Product.ID + (string.IsNullOrEmpty(filter) ? string.Empty : " AND " + (EDLibrary.IsNumeric(filter) ? " RefNo like '%" + filter + "%'" : " Name like '%" + filter + "%'")));
					break;
			}

			#region Prepare message
			// TCP/IP terminals get one TakeList reply. Each row is ID§§RefNo§§Name§§§, vehicle
			// rows are ID§§RegNo§§ §§§ with a blank name, and the total record count follows the
			// last row. Two client rows with a total of 2 give
			// 10§§001§§North§§§11§§002§§South§§§2. An empty result sends an empty payload with no
			// count.
			if(m_Terminal.HardwareCommunicator is TerminalHardwareTCPIPCommunication)
			{
				if (data != null && data.Rows.Count > 0)
				{
					foreach (DataRow dr in data.Rows)
						if(CurrentStep == TerminalProgramSteps.Vehicle)
							message += dr["ID"] + "§§" + dr["RegNo"] + "§§ §§§";
						else
							message += dr["ID"] + "§§" + dr["RefNo"] + "§§" + dr["Name"] + "§§§";
					m_Terminal.HardwareCommunicator.Write(m_Terminal.Name + "|" + m_Terminal.Guid + "|TakeList|" + message + totalRecordCount.ToString() + "|" + m_Terminal.Guid + ManagerLibrary.EOF);
		}
			else
					m_Terminal.HardwareCommunicator.Write(m_Terminal.Name + "|" + m_Terminal.Guid + "|TakeList|" + string.Empty + "|" + m_Terminal.Guid + ManagerLibrary.EOF);

			}
			#endregion
			else if(m_Terminal.HardwareCommunicator is TerminalHardwareOPCCommunicator)
			{
				// OPC terminals get the list through string variables whose addresses start at 406
				// and step by 42. The loop first writes empty text to 406, 448, 490, 532 and 574,
				// and then writes RefNo - Name of row i to the address for i.
				for (int i = 0; i < 5; i++)
					((TerminalHardwareOPCCommunicator)m_Terminal.HardwareCommunicator).WriteVariable("S7 connection_1.db1." + (406+(42*i)) + ",s40", string.Empty);
				if (data != null && data.Rows.Count > 0)
				{
					for (int i = 0; i < data.Rows.Count; i++)
						((TerminalHardwareOPCCommunicator)m_Terminal.HardwareCommunicator).WriteVariable("S7 connection_1.db1." + (406+(42*i)) + ",s40", data.Rows[i]["RefNo"].ToString() + " - " + data.Rows[i]["Name"].ToString());
				}
			}
		}

		/// <summary>
		/// Sends the card RefNo, client RefNo, client name and project text, separated by
		/// semicolons. m_Card and m_Order must be set.
		/// </summary>
		internal void SendWeighingData()
		{
			String message = m_Card.RefNo + ";" + 
							m_Order.ClientRefNo + ";" + 
							m_Order.ClientName + ";" + 
							m_Order.Project.ToString();
			m_Terminal.HardwareCommunicator.Write(m_Terminal.Name + "|" + m_Terminal.Guid + "|WeighingData|" + message + "|" + m_Terminal.Guid + ManagerLibrary.EOF);
		}

		/// <summary>
		/// Same reply without the project, under the WeighingDataProjectInput command.
		/// </summary>
		internal void SendProjectInputRequest()
		{
			String message = m_Card.RefNo + ";" + 
							m_Order.ClientRefNo + ";" + 
							m_Order.ClientName;
			m_Terminal.HardwareCommunicator.Write(m_Terminal.Name + "|" + m_Terminal.Guid + "|WeighingDataProjectInput|" + message + "|" + m_Terminal.Guid + ManagerLibrary.EOF);
		}

		/// <summary>
		/// A batcher with an empty Guid takes its figures from BatchController's Total and Ordered;
		/// otherwise the batcher's Delivered and Ordered are sent. The format ###,##0.00 turns
		/// 1234.5 into 1,234.50 where the culture groups with commas.
		/// </summary>
		internal void SendBatcherProgress()
		{
			String message = string.Empty;
			if(m_Terminal.Batcher.Guid == new Guid())
				message = m_Terminal.BatchController.Total.ToString("###,##0.00") + ";" + m_Terminal.BatchController.Ordered.ToString("###,##0.00");
			else
				message = m_Terminal.Batcher.Delivered.ToString("###,##0.00") + ";" + m_Terminal.Batcher.Ordered.ToString("###,##0.00");
			m_Terminal.HardwareCommunicator.Write(m_Terminal.Name + "|" + m_Terminal.Guid + "|BatcherProgress|" + message + "|" + m_Terminal.Guid + ManagerLibrary.EOF);
		}

		/// <summary>
		/// The condition binds as follows: the print timer is enabled, the program is idle and an
		/// order is present, and the order is either completed, or partial with a card whose
		/// TicketsIn is set. When allowed, exactly one ticket is printed; otherwise a not-allowed
		/// message is shown. The step restarts in both cases.
		/// </summary>
		internal void PrintLastTicket()
		{
			// Sets the calling thread's UI culture so the resource texts follow
			// LocLibrary.CultureInfo.
			Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo;
			if(tmr_Print.Enabled & m_TerminalProgram.CurrentStep == TerminalProgramSteps.Idle && m_Order != null && m_Order.Status == OrderStatuses.Completed | (m_Order.Status == OrderStatuses.Partial & m_Card != null && m_Card.TicketsIn))
			{
				if(m_Card != null)
					m_Card.NoOfTickets = 1;
				Print();
			}
			else
				OnShowMessage(Properties.Resources.TerminalMessage_NotAllowed2);
			m_TerminalProgram.RestartStep();
		}



		/// <summary>
		/// Picks one card from the cards read for a card number. A single card valid now is
		/// returned at once. Otherwise the cards valid now are kept, and if exactly one remains it
		/// is returned. With none or several, they are stored in m_ValidCards, and the one card
		/// whose department is new, has no SQL server name, or names the current server (compared
		/// without case) is chosen. Any other outcome returns a new Card.
		/// </summary>
		private TelreTia.Common.BusinessObjects.Card GetValidCard(GenericCollection col)
		{
			if(col.Count == 1 && (col[0] as TelreTia.Common.BusinessObjects.Card).IsValidOnDate(DateTime.Now))
				return col[0] as TelreTia.Common.BusinessObjects.Card;
			else
			{
				GenericCollection cards = new GenericCollection("Cards");

				foreach(TelreTia.Common.BusinessObjects.Card card in col)
					if(card.IsValidOnDate(DateTime.Now))
						cards.Add(card);
				if(cards.CountElements == 1 && (cards[0] as TelreTia.Common.BusinessObjects.Card).IsValidOnDate(DateTime.Now))
					return cards[0] as TelreTia.Common.BusinessObjects.Card;
				else
				{
					m_ValidCards = cards;
					int count = 0;
					// The current server name comes from the database through SELECT @@SERVERNAME.
					string companyServerName = Engine.ExtecuteSQLReturnResult("SELECT @@SERVERNAME");
					TelreTia.Common.BusinessObjects.Card retCard = null;
					foreach (TelreTia.Common.BusinessObjects.Card card in cards)
					{
						if(card.Department.IsNew)
						{
							count++;
							retCard = card;
						}
						else if (String.IsNullOrEmpty(card.Department.SQLServerName) || card.Department.SQLServerName.ToLower() == companyServerName.ToLower())
						{
							count++;
							retCard = card;
						}
					}
					// With two valid cards, one for a department on this server and one on another
					// server, count is 1 and the first card is returned. Two cards on this server
					// give count 2 and a new Card.
					if (count == 1)
						return retCard;
					else
					{
						return new TelreTia.Common.BusinessObjects.Card();
					}
				}
			}

		}

		/// <summary>
		/// Chooses from m_ValidCards, which GetValidCard fills. The last card of the given
		/// department wins; if none matched, the last card with a new department is used; otherwise
		/// a new Card is returned.
		/// </summary>
		private TelreTia.Common.BusinessObjects.Card GetValidCardOnDepartment(Department department)
		{
			TelreTia.Common.BusinessObjects.Card retCard = new TelreTia.Common.BusinessObjects.Card();
			foreach(TelreTia.Common.BusinessObjects.Card card in m_ValidCards)
				if(card.Department.ID == department.ID)
					retCard = card;
			if(retCard.IsNew)
			{
				foreach(TelreTia.Common.BusinessObjects.Card card in m_ValidCards)
					if(card.Department.IsNew)
						retCard = card;
			}
			return retCard;
		}

		/// <summary>
		/// Looks for an order on this card number that is not deleted, has a Status other than 2
		/// and no S2_DateTime. The first such order's department selects the card from
		/// m_ValidCards, with the same fallback as GetValidCardOnDepartment. When no order matches,
		/// a new Card is returned.
		/// </summary>
		private TelreTia.Common.BusinessObjects.Card GetCardWithFirstWeighing(string cardNo)
		{
			TelreTia.Common.BusinessObjects.Card retCard = new TelreTia.Common.BusinessObjects.Card();
			GenericCollection orders = new GenericCollection("Orders");
			orders.Criteria = "RecordDeleted = 0 AND CardRefNo = '" + (cardNo == null ? cardNo : cardNo.Replace("'", "''")) + "' AND Status <> 2 AND S2_DateTime IS NULL";
			orders.ReadCollection();

			if(orders.Count > 0)
			{
				foreach(TelreTia.Common.BusinessObjects.Card card in m_ValidCards)
					if(card.Department.ID == (orders[0] as Order).Department.ID)
						retCard = card;

				if(retCard.IsNew)
				{
					foreach(TelreTia.Common.BusinessObjects.Card card in m_ValidCards)
						if(card.Department.IsNew)
							retCard = card;
				}
			}
			return retCard;
		}


		/// <summary>
		/// A new card skips the check. When the main schedule is not valid now, the card must have
		/// a ValidFromTime (isNullOrEmptyFromTimeCard is true when it has text) and be valid now;
		/// otherwise SiteClosed is thrown.
		/// </summary>
		private void CheckMainScheduler()
		{
			if(m_Card.IsNew)
				return;
			bool validByCard = m_Card.IsValidOnDate(DateTime.Now);
			bool isNullOrEmptyFromTimeCard = !String.IsNullOrEmpty(m_Card.ValidFromTime);
			if(!DevicesLibrary.DeviceManagerSchedule.ValidOnDate(DateTime.Now))
				if(!isNullOrEmptyFromTimeCard | ((isNullOrEmptyFromTimeCard) & !validByCard))
					throw new Exception(Resources.SiteClosed);
		}

		/// <summary>
		/// Builds the payment text as 40-column lines: labels padded right to 30 and values padded
		/// left to 10, except the product line, which is 10 plus 30. The net weight is Net divided
		/// by m_DisplayUnitConversionFactor times m_DefaultUnit.BaseFactor with no decimals, so Net
		/// 12000, factor 1000 and base factor 1 print 12. PadLeft never truncates, so a value wider
		/// than its column widens the line.
		/// </summary>
		private string GetPaymentDetails()
		{
			string details;
			details = Resources.Ticket_Product.PadRight(10) + m_OrderLine.Product.ToString().PadLeft(30) + "\r\n" +
				Resources.Ticket_WeightNett.PadRight(30) + ((m_OrderLine.Net / m_DisplayUnitConversionFactor * m_DefaultUnit.BaseFactor).ToString("###,##0") + "  " + m_Terminal.Scale.MeasurementUnit.ToString()).PadLeft(10) + "\r\n" +
				new string('-', 40) + "\r\n" +
				Resources.Ticket_Total.PadRight(30) + (m_OrderLine.TotalNetPrice().ToString(m_PricesFormat) + " " + EDLibrary.DefaultCurrencySymbol).PadLeft(10) + "\r\n" +
				Resources.Ticket_VAT.PadRight(30) + m_OrderLine.TotalVAT().ToString(m_PricesFormat + " " + EDLibrary.DefaultCurrencySymbol).PadLeft(10) + "\r\n" +
				new string('=', 40) + "\r\n" +
				Resources.Ticket_TotalWithVAT.PadRight(30) + (m_OrderLine.TotalPrice().ToString(m_PricesFormat) + " " + EDLibrary.DefaultCurrencySymbol).PadLeft(10);
			return details;
		}

		/// <summary>
		/// Throws when the product sits in a storage that has a Controller and another order with
		/// Status 1 has a line for any product held in such a storage. The second check is not
		/// limited to this product.
		/// </summary>
		internal void CheckProductStorageIn(Product product)
		{
			bool inUse = DBAccess.Exists("Storages", "RecordDeleted = 0 AND NOT Controller IS NULL AND ProductID = " + product.ID);
			if(!inUse)
				return;
			bool pltUsed = DBAccess.Exists("Orders" , "Status = 1 AND ID <> " + m_Order.ID + " AND ID IN (SELECT OrderID FROM OrderLines WHERE ProductID IN (SELECT ProductID FROM Storages WHERE RecordDeleted = 0 AND NOT Controller IS NULL))");
			if (inUse & pltUsed)
				throw new Exception(product.ToString() + "\r\n" + Resources.TerminalMessage_NotAllowed2);
		}

		public Terminal Terminal
		{
			get{return m_Terminal;}
			set{m_Terminal = value;}
		}

		public string Message
		{
			get{return m_Message;}
		}

		
		public TelreTia.Common.BusinessObjects.Order Order
		{
			get{return m_Order;}
		}

		public TelreTia.Common.BusinessObjects.Storage Storage
		{
			get{return m_Storage;}
			set{m_Storage = value;}
		}

		/// <summary>
		/// The step comes from m_TerminalProgram, and SendList chooses its list by it.
		/// </summary>
		public TerminalProgramSteps CurrentStep
		{
			get{return m_TerminalProgram.CurrentStep;}
		}

		/// <summary>
		/// Skipped for a one-step weighing program until the order is completed. For each started
		/// camera, the DeviceManagerUseCamera setting of the order's department must parse as true.
		/// Then every target pointing at this terminal's scale takes and saves a photo, and after a
		/// one-second wait the camera's pictures are moved, even when no target matched. Any
		/// exception, including a setting that does not parse as bool, is recorded and ends the
		/// pass.
		/// </summary>
		private void TakePictures()
		{
			try
			{
				if(m_TerminalProgram.Contains(TerminalProgramSteps.WeighingOneStep) && m_Order.Status != OrderStatuses.Completed)
					return;
				foreach(TelreTia.Devices.Camera cameraController in TerminalLibrary.CameraControllers.Values)
				{
					if(cameraController.IsStarted && bool.Parse(DBAccess.GetAppSetting("DeviceManagerUseCamera", true, null, m_Order.Department, null).Value))
					{
						if(cameraController.Target1 != null && cameraController.Target1.Guid.CompareTo(m_Terminal.Scale.Guid) == 0)
							SaveMedia(cameraController.AquirePhotoAndSave(1));
						if(cameraController.Target2 != null && cameraController.Target2.Guid.CompareTo(m_Terminal.Scale.Guid) == 0)
							SaveMedia(cameraController.AquirePhotoAndSave(2));
						if(cameraController.Target3 != null && cameraController.Target3.Guid.CompareTo(m_Terminal.Scale.Guid) == 0)
							SaveMedia(cameraController.AquirePhotoAndSave(3));
						if(cameraController.Target4 != null && cameraController.Target4.Guid.CompareTo(m_Terminal.Scale.Guid) == 0)
							SaveMedia(cameraController.AquirePhotoAndSave(4));
						Thread.Sleep(1000);
						cameraController.MovePictures();
					}
				}
			}
			catch(Exception exception)
			{
				OnRecordException(exception);
			}

		}

		/// <summary>
		/// Static, so the value is shared by every TerminalController in the process.
		/// </summary>
		private static int elapsed = 0;


		/// <summary>
		/// Records a picture as OrderMedia of the current order line, with ScaleName set to the
		/// scale's Guid|name. An existing file in the camera Media folder gets the order's
		/// DepRunningNo prefix unless it already has it, so cam1.jpg for number 57 becomes 57 -
		/// cam1.jpg. MediaName takes the name after any move, since MoveTo updates the FileInfo.
		/// Errors are recorded, not thrown.
		/// </summary>
		private void SaveMedia(string mediaName)
		{
			try
			{
				TelreTia.Common.BusinessObjects.OrderMedia media = new TelreTia.Common.BusinessObjects.OrderMedia();
				media.OrderLine = m_OrderLine;
				media.ScaleName = m_Terminal.Scale.Guid.ToString() + "|" + m_Terminal.Scale.Name;
			
				String mediaPath = DevicesLibrary.GetDevicePath(DeviceType.Camera) + "Media";
				FileInfo info = new FileInfo(mediaPath + "\\" + mediaName);
				if(info.Exists)
					if(!info.Name.StartsWith(Order.DepRunningNo + " - "))
						info.MoveTo(mediaPath + "\\" + m_Order.DepRunningNo + " - " + mediaName);
				media.MediaName = info.Name;
				media.MediaDate = DateTime.Now;
				media.Write();
			}
			catch (Exception exception)
			{
				OnRecordException(exception);
			}
		}

		/// <summary>
		/// The sender's text goes to DoCardAction. On success the program type is set from the
		/// card, the card reader is locked and the keyboard unlocked. A completed automatic
		/// weighing waits LightWaitTime seconds when the scale has DigitalIO and then resets;
		/// otherwise the program moves to its next step. A rejected card prepares the device again
		/// and returns the terminal to Ready. Any exception is shown with the sender's text and
		/// resets the terminal.
		/// </summary>
		void m_ANPRController_NumberPlateAquired(object sender, EventArgs e)
		{
			try
			{
				System.Globalization.CultureInfo culture = LocLibrary.CultureInfo;
				Thread.CurrentThread.CurrentUICulture = culture;
				
				if(DoCardAction(sender.ToString()))
				{
					m_TerminalProgram.SetProgramType(m_Card, ref m_Order, ref m_RemoteOrder);
					m_Terminal.LockCardReader(true);
					m_Terminal.LockKeyboard(false);
					if (DoAutoWeighing())
					{
						if(m_Terminal.Scale.DigitalIO != null)
							Thread.Sleep(m_Terminal.Scale.LightWaitTime * 1000);
						Reset();
					}
					else
						m_TerminalProgram.NextStep();
				}
				else
				{
					PrepareDevice();
					m_TerminalProgram.RestartStep();
					m_Terminal.TerminalStatus = TerminalStatuses.Ready;
				}
			}
			catch(Exception ex)
			{
				OnShowMessage(ex.Message, true, sender.ToString());
				OnShowError(ex);
				Reset();
			}
		}

		/// <summary>
		/// Returns empty when no ANPR controller is set.
		/// </summary>
		internal string GetANPRTest()
		{
			if(m_ANPRController != null)
				return m_ANPRController.GetANPRTest();
			else
				return string.Empty;
		}

		/// <summary>
		/// Follows the same flow as the ANPR handler, but also locks Gardiane's own card reader for
		/// the run. Without DigitalIO on the scale, a completed automatic weighing switches
		/// Gardiane output 1 on and output 2 off for 9 seconds and then reverses them. The reader
		/// is unlocked after Reset or an error, and stays locked when the program simply continues
		/// to its next step.
		/// </summary>
		void m_Gardiane_BadgeAquired(object sender, EventArgs e)
		{
			try
			{
				System.Globalization.CultureInfo culture = LocLibrary.CultureInfo;
				Thread.CurrentThread.CurrentUICulture = culture;
				
				if(DoCardAction(sender.ToString()))
				{
					m_TerminalProgram.SetProgramType(m_Card, ref m_Order, ref m_RemoteOrder);
					m_Terminal.LockCardReader(true);
					m_Terminal.LockKeyboard(false);
					m_Terminal.Gardiane.LockCardReader = true;
					if (DoAutoWeighing())
					{
						if(m_Terminal.Scale.DigitalIO != null)
							Thread.Sleep(m_Terminal.Scale.LightWaitTime * 1000);
						else
						{
							m_Terminal.Gardiane.SetOutput(1, true);
							m_Terminal.Gardiane.SetOutput(2, false);
							Thread.Sleep(9000);
							m_Terminal.Gardiane.SetOutput(2, true);
							m_Terminal.Gardiane.SetOutput(1, false);
						}
						Reset();
						m_Terminal.Gardiane.LockCardReader = false;
					}
					else
						m_TerminalProgram.NextStep();
				}
				else
				{
					PrepareDevice();
					m_TerminalProgram.RestartStep();
					m_Terminal.TerminalStatus = TerminalStatuses.Ready;
				}
			}
			catch(Exception ex)
			{
				OnShowMessage(ex.Message, true, sender.ToString());
				OnShowError(ex);
				Reset();
				if(m_Terminal.Gardiane != null)
					m_Terminal.Gardiane.LockCardReader = false;
			}
		}
	}
}
