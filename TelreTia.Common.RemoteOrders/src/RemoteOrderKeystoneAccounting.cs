/*
 * Writes a chosen set of orders to a CSV file inside a database transaction, one row per order in
 * the ungrouped path. ExportTransactionsWithIDs loads the orders, opens the writer and reads the
 * tax and unit settings, then walks the clients and projects and hands each set to a grouping
 * routine. GroupTransactionsByNone builds each row through WriteInvoiceHeader and
 * WriteInvoiceLine, which append to the shared m_InvoiceRow field, and then writes the row out.
 * Quantities and unit prices depend on the unit from GetDBUnit and on the department. When the
 * orders were picked by ID list, an ExportedData record is inserted and its identity is stored on
 * every order.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.RemoteOrders
{
	public class RemoteOrderKeystoneAccounting : RemoteOrder
	{
		private string QUOTE = "\"";
		private string ESCAPED_QUOTE = "\"\"";
		/// <summary>
		/// Escape wraps a value in quotes when, after truncation, it holds any of these characters.
		/// </summary>
		private char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };

		/// <summary>
		/// Clients and projects from the loaded orders, keyed by ID so that each one is added only
		/// once.
		/// </summary>
		private Dictionary<int, Client> m_Clients = new Dictionary<int, Client>();
		private Dictionary<int, Project> m_Projects = new Dictionary<int, Project>();

		private Dictionary<int, Client> m_NoProjectClients = new Dictionary<int, Client>();

		private TextWriter m_ExportWriterInvoices = null;

		private ArrayList clientsWOproject = new ArrayList();
		private Project m_Project = null;
		/// <summary>
		/// Counts the lines written; the export returns this count.
		/// </summary>
		private int m_Transactions = 0;
        private int m_InvoiceCounter = 0;

		private decimal m_TotalTax = 0;

		private string m_dbUnit = string.Empty;

		/// <summary>
		/// Holds the row being built: WriteInvoiceHeader starts it, WriteInvoiceLine appends to it,
		/// and GroupTransactionsByNone writes and clears it.
		/// </summary>
		private string m_InvoiceRow = string.Empty;

		private string m_SalesTaxName = string.Empty;
		private string m_SalesTaxVendor = string.Empty;

		/// <summary>
		/// Sets the smallest number of line slots per row; GroupTransactionsByNone raises it to the
		/// largest line count, so every row has the same number of columns.
		/// </summary>
		private int maxOrderLines = 4;

		private DateTime m_FromDate = DateTime.MinValue;
		private DateTime m_ToDate = DateTime.MinValue;
		private string m_FileName = "";
		private int m_UserId = 0;
		private int m_departmentID = 0;

		public RemoteOrderKeystoneAccounting(Department department, bool importLocally) : base(department, importLocally) { }

		public override void ReadRemoteOrders() { }

		protected override void BuildFields() { }
		protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber) { return null; }
		protected override void ProcessOutput() { }

		public override void Dispose() { }


		public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo,
                                                      int exportedID, string OrderIDs, int userID)
		{
			try
			{
				GenericCollection colOrders = new GenericCollection("Orders");
                // A positive exportedID re-exports the orders already stamped with that ID;
                // otherwise the ID list is cleaned first, so "5, x,7" becomes "5,7".
                colOrders.Criteria = exportedID > 0
                    ? "RecordDeleted = '0'  AND ExportedID = " + exportedID
                    : "Id in (" + SanitizeIdList(OrderIDs) + ")";
				colOrders.ReadCollection();

				// When no orders match, nothing is written and no file is created.
				if (colOrders.Count == 0)
					return 0;

				m_FromDate = dateFrom;
				m_ToDate = dateTo;
				m_UserId = userID;
				m_departmentID = department.ID;
				m_FileName = "Telretia_Tickets_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".csv";
				
					
				// The file name is stamped to the second, and the false argument overwrites any
				// file with the same name.
				m_ExportWriterInvoices = new StreamWriter(WorkingPath + "\\" + m_FileName, false,
				    System.Text.Encoding.GetEncoding("Windows-1252"));

				m_SalesTaxName = DBAccess.GetAppSetting("SalesTax", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();
				m_SalesTaxVendor = DBAccess.GetAppSetting("SalesTaxVendor", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();

				// Read before any row is built, because GetQnty and GetLineUnitPrice branch on it.
				m_dbUnit = GetDBUnit();

				// Everything up to the commit runs in one transaction, which the catch block rolls
				// back before rethrowing.
				Engine.BeginTransaction();

				// For one particular department name, all orders go through a single unfiltered
				// pass with a null client.
				if (BOLibrary.CurrentDepartment.ToString() == "Renmevo, Inc.")
				{
					GroupTransactionsByNone(colOrders, null, null);
				}
				else
				{
					foreach (Order ord in colOrders)
					{
						if (!m_Clients.ContainsKey(ord.Client.ID))
							m_Clients.Add(ord.Client.ID, ord.Client);
						if (!m_Projects.ContainsKey(ord.Project.ID))
							m_Projects.Add(ord.Project.ID, ord.Project);

						if (!m_NoProjectClients.ContainsKey(ord.Client.ID))
							m_NoProjectClients.Add(ord.Client.ID, ord.Client);
					}

					//Cycling through clients with Orders without Project
					foreach (Client cl in m_NoProjectClients.Values)
					{
						if (BOLibrary.CurrentDepartment.GroupInvoiceLinesBy == GroupInvoiceLinesBy.Product)
						{
								GroupTransactionsByProduct(colOrders, cl);
						}
						else if (BOLibrary.CurrentDepartment.GroupInvoiceLinesBy == GroupInvoiceLinesBy.ProjectProd)
						{
								GroupTransactionsByProjectProduct(colOrders, cl);
						}
						else
							GroupTransactionsByNone(colOrders, cl, null);

						m_TotalTax = 0;

						m_InvoiceCounter++;
					}
					//Cycling through clients with projects
					foreach (Client cl in m_Clients.Values)
					{
						foreach (Project pr in m_Projects.Values)
						{
							// Project ID 0 marks orders without a project; the first loop already
							// wrote those, because its filter compares each order's project ID
							// against 0.
							if (pr.ID != 0)//if not No project
							{
								if (pr.Client.ID == cl.ID)
								{
									m_Project = pr;
									if (BOLibrary.CurrentDepartment.GroupInvoiceLinesBy == GroupInvoiceLinesBy.Product)
									{
											GroupTransactionsByProduct(colOrders, cl);
									}
									else if (BOLibrary.CurrentDepartment.GroupInvoiceLinesBy == GroupInvoiceLinesBy.ProjectProd)
									{
											GroupTransactionsByProjectProduct(colOrders, cl);
									}
									else
										GroupTransactionsByNone(colOrders, cl, pr);
								}
							}
							m_TotalTax = 0;

							m_InvoiceCounter++;
						}

						m_InvoiceCounter++;
					}
				}

				// Only exports picked by ID list are registered; a re-export keeps the orders'
				// existing ExportedID.
				if (exportedID == 0)
					RegisterExportTransactions(colOrders);

				m_ExportWriterInvoices.Flush();
				m_ExportWriterInvoices.Close();

				Engine.CommitTransaction();

				return m_Transactions;
			}
			catch (Exception ex)
			{
				Engine.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// Keeps only the trimmed entries that parse as integers, so " 3,a, 9 " gives "3,9"; null
		/// input, or input with no valid entry, gives an empty string.
		/// </summary>
		private static string SanitizeIdList(string ids)
		{
			List<string> parts = new List<string>();
			if (ids != null)
			{
				foreach (string part in ids.Split(','))
				{
					int id;
					if (int.TryParse(part.Trim(), out id))
						parts.Add(id.ToString());
				}
			}
			return string.Join(",", parts.ToArray());
		}

		#region GroupByMethods

		private void GroupTransactionsByProduct(GenericCollection colOrders, Client client)
		{
		}

		private void GroupTransactionsByProjectProduct(GenericCollection colOrders, Client client)
		{
		}

		/// <summary>
		/// With a null client every order is written; otherwise only that client's orders whose
		/// project ID equals project's ID, or 0 when project is null.
		/// </summary>
		private void GroupTransactionsByNone(GenericCollection colOrders, Client client, Project project)
		{
			// This first pass sets maxOrderLines across the whole collection, not just the orders
			// that pass the filter.
			foreach (Order ord in colOrders)
			{
				if (ord.Lines.Count > maxOrderLines)
					maxOrderLines = ord.Lines.Count;
			}

			foreach (Order ord in colOrders)
			{
				if (client != null && (ord.Client.ID != client.ID || ord.Project.ID != (project == null ? 0 : project.ID)))
					continue;

				WriteInvoiceHeader(ord.Client, ord, GroupInvoiceLinesBy.None);

				foreach (OrderLine ol in ord.Lines)
				{
					WriteInvoiceLine(ol.Order.Client, ol, GroupInvoiceLinesBy.None);

					m_Transactions++;
				}

				// Pads each missing line slot with three empty fields, matching the three fields
				// WriteInvoiceLine adds; an order with 2 lines and maxOrderLines 4 gets six
				// commas.
				for (int i = ord.Lines.Count; i < maxOrderLines; i++)
				{
					m_InvoiceRow += ",,,";
				}

				m_ExportWriterInvoices.WriteLine(m_InvoiceRow);
				m_InvoiceRow = string.Empty;
			}
		}
		#endregion

		/// <summary>
		/// Starts a new row with ten header fields, each followed by a comma; Escape cuts the text
		/// fields to fixed widths.
		/// </summary>
		private void WriteInvoiceHeader(Client client,
			Order ticket,
			GroupInvoiceLinesBy groupLinesBy)
		{
			m_InvoiceRow = ticket.Finish_DateTime.ToString("MM/dd/yyyy") + ",";
			m_InvoiceRow += ticket.DepRunningNo.ToString() + ",";
			m_InvoiceRow += ticket.Finish_DateTime.ToString("HH:mm") + ",";
			m_InvoiceRow += Escape(client.Name, 10) + ",";
			m_InvoiceRow += Escape(ticket.Project.Name, 18) + ",";
			m_InvoiceRow += Escape(ticket.VehicleRegNo, 20) + ",";
			m_InvoiceRow += Escape(ticket.VehicleDriver, 10) + ",";

			// The project's Address2 is used when present; an empty one falls back to the order's
			// Custom2.
			if (ticket.Project.Address2 != "")
				m_InvoiceRow += Escape(ticket.Project.Address2.ToString(), 16) + ",";
			else
				m_InvoiceRow += Escape(ticket.Custom2, 16) + ",";

			m_InvoiceRow += Escape(ticket.Vehicle.RegNo.ToString(), 10) + ",";
			m_InvoiceRow += Escape(ticket.Notes, 30) + ",";
		}

		/// <summary>
		/// Adds the product reference, quantity and unit price; any double quotes that Escape
		/// produced in the reference become pairs of single quotes.
		/// </summary>
		private void WriteInvoiceLine(Client client, OrderLine ol, GroupInvoiceLinesBy groupLinesBy)
		{
			//Use Product Nr
			m_InvoiceRow += Escape(ol.Product.RefNo.ToString(), 7).Replace("\"", "''") + ",";
			m_InvoiceRow += GetQnty(ol) + ",";

			m_InvoiceRow += GetLineUnitPrice(ol) + ",";
		}

		/// <summary>
		/// When M3stk is positive, the price is BaseAmount per M3stk, except for non-material
		/// products with the Pounds unit outside one department: there BaseAmount 300 over M3stk
		/// 4000 gives 300/(4000/2000) = 150.00. Otherwise the price is per Net, with three decimals
		/// for one department name and two elsewhere.
		/// </summary>
		private string GetLineUnitPrice(OrderLine ol)
		{
			if (ol.M3stk > 0)
			{
				if (ol.Product.Category != ProductCategory.IsMaterial)
				{
					if (BOLibrary.CurrentDepartment.ToString() == "Renmevo, Inc.")
						return (ol.BaseAmount / ol.M3stk).ToString("0.00");
					else
						if (m_dbUnit == "Pounds")//only for non-material lines (m3)
							return (ol.BaseAmount / (ol.M3stk / 2000)).ToString("0.00");
						else
							return (ol.BaseAmount / ol.M3stk).ToString("0.00");
				}

				else
					return (ol.BaseAmount / ol.M3stk).ToString("0.00");
			}
			else
			{
				// For this department, a product with a non-zero Unit2 uses its stored
				// ProdUnitPrice as it is.
				if (BOLibrary.CurrentDepartment.ToString() == "DormeTra Inc.")
				{
					if (ol.Product.Unit2.ID != 0)//siteworks
						return ol.ProdUnitPrice.ToString("0.000");
					else
					{
							if (m_dbUnit == "Pounds")//force tonnage unit
								return (ol.BaseAmount / (ol.Net / 2000)).ToString("0.000");
							else
								return (ol.BaseAmount / ol.Net).ToString("0.000");
					}
				}
				else
				{
						if (m_dbUnit == "Pounds")
						return (ol.BaseAmount / (ol.Net / 2000)).ToString("0.00");
					else
						return (ol.BaseAmount / ol.Net).ToString("0.00");
				}
			}
		}
		/// <summary>
		/// Uses M3stk when it is positive, otherwise Net; with the Pounds unit a Net of 40000 gives
		/// 20.00, and with "Tonn" 4408 gives 2.00.
		/// </summary>
		private string GetQnty(OrderLine ol)
		{

			if (ol.M3stk > 0)
			{
				if (ol.Product.Category != ProductCategory.IsMaterial)
				{
					if (BOLibrary.CurrentDepartment.ToString() == "Renmevo, Inc.")//per cubic yards for m3 products
						return ol.M3stk.ToString("0.00");
					else
						if (m_dbUnit == "Pounds")
						return (ol.M3stk / 2000).ToString("0.00");
					else if
						(m_dbUnit == "Tonn")
						return (ol.M3stk / 2204).ToString("0.00");
					else
						return ol.M3stk.ToString("0.00");
				}
				else
					return ol.M3stk.ToString("0.00");
			}
			else
			{
				if (m_dbUnit == "Pounds")
					return (ol.Net / 2000).ToString("0.00");
				else if (m_dbUnit == "Tonn")
					return Math.Round((ol.Net / 2204), 2, MidpointRounding.AwayFromZero).ToString("0.00");
				else
					return ol.Net.ToString("0.00");
			}
		}

		/// <summary>
		/// Truncates before escaping, so the doubled quotes and wrapping quotes can push the result
		/// past length; null gives an empty field, and a,b becomes "a,b".
		/// </summary>
		private string Escape(string s, int length)
		{
			string r = "";
			if (s != null)
			{
				r = s.Substring(0, Math.Min(s.Length, length));
				if (r.Contains(QUOTE))
					r = r.Replace(QUOTE, ESCAPED_QUOTE);
				if (r.IndexOfAny(CHARACTERS_THAT_MUST_BE_QUOTED) > -1)
					r = QUOTE + r + QUOTE;
			}
			return r;
		}

		/// <summary>
		/// Maps the AppDBUnit setting to a unit name; each value it does not recognize shows a
		/// message box and leaves the name unchanged, and with no setting the result is empty.
		/// </summary>
		private string GetDBUnit()
		{
			string u = string.Empty;

			GenericCollection appSetts = new GenericCollection("AppSettings");
			appSetts.Criteria = "RecordDeleted = 0 AND Name = 'AppDBUnit'";
			appSetts.ReadCollection();

			foreach (AppSetting appSett in appSetts)
			{
				if (appSett.Value == "12")
					u = "Tons";
				else if (appSett.Value == "8")
					u = "Pounds";
				else
					MessageBox.Show("DB Unit is unknown.");
			}

			return u;
		}

		/// <summary>
		/// Inserts one ExportedData record and reads back its new identity, which is stored on
		/// every exported order and saved by WriteCollection, so a later export by that ID finds
		/// them again.
		/// </summary>
		private void RegisterExportTransactions(GenericCollection colOrders)
		{
			string Query = "INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) " +
				"VALUES (" + m_departmentID + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId + ",'" + m_FileName + "','Keystone Accounting') SELECT SCOPE_IDENTITY()";

			string exportedID = Engine.ExtecuteSQLReturnResult(Query);
			foreach(Order o in colOrders)
				o.ExportedID = Convert.ToInt32(exportedID);

			colOrders.WriteCollection();
		}
	}
}
