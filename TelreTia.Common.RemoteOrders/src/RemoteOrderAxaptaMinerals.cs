/*
 * Connects the weighing system to a remote order service through a WSLibrary web-service client.
 * It checks customer credit, pulls transportation orders and client, project and product data into
 * local records, and sends each finished weighing back as one '#'-separated record per order line.
 * CheckRemoteOrder fetches an order, keeps the tab-separated table rows of the answer in the
 * axapta* arrays and fills the inherited field buffer; WriteToDatabase and BuildOutput then read
 * that buffer, so they depend on running after it on the same instance. EndWeighing, under
 * m_OutputLock, re-reads the order through ProcessOutput, sends the queued records one by one and
 * stamps each sent line, so a retry sends only what is left. ProcessOtherInputFields starts a
 * thread that repeats that export for pending orders, and StartProcessPrimaryData imports clients
 * changed since the last stored sync time.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Data;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AppManagement;
using TelreTia.Common.DBEngine;

using TelreTia.Common.AxaptaWSClient;

namespace TelreTia.Common.RemoteOrders
{
	/// <summary>
	/// State lives on the instance and is shared across calls: the field buffer reached through
	/// this[...], the cached table rows and the output queue. CheckRemoteOrder, ProcessInput and
	/// ProcessOutput each overwrite the buffer, and BuildOutput reads whatever the last of them
	/// left there.
	/// </summary>
	public class RemoteOrderAxaptaMinerals : RemoteOrder
	{
		#region Private fields
		/// <summary>
		/// Replaced by a fresh, newly initialized WSLibrary before every service call, so no call
		/// depends on a client left over from another method.
		/// </summary>
		private WSLibrary m_AxaptaClient = null;

		/// <summary>
		/// Together with the next four fields, loaded per department by ReadWebServiceParameters;
		/// every service call passes user name, user type, password and company in that order.
		/// </summary>
		private string m_WSAddress = null;
		private string m_WSUserName = null;
		private string m_WSPassword = null;
		private string m_WSUserType = null;
		private string m_WSCompany = null;
		/// <summary>
		/// When true, EndWeighing returns false without sending anything unless ExportOnlySelected
		/// is set.
		/// </summary>
		private bool m_WSNoSaveDirectly = false;
		/// <summary>
		/// Simple logs only failures; All also logs every outgoing request and every answer, as the
		/// checks before each service call show.
		/// </summary>
		private LogType m_LogType = LogType.Simple;
		/// <summary>
		/// Holds one built record per order line in the same order as order.Lines; EndWeighing
		/// recreates it on each call and pairs its i-th entry with order.Lines[i].
		/// </summary>
		private Queue m_AxaptaOutput = null;
		/// <summary>
		/// Start of the client import window; only its day, month and year reach the request built
		/// in GetClients.
		/// </summary>
		private DateTime m_LastSyncDate = DateTime.MinValue;
		/// <summary>
		/// Loaded by StartProcessPrimaryData before ImportClients runs; ProcessClient(string) gives
		/// new clients the first group in this collection.
		/// </summary>
		private GenericCollection m_ColClientGroups = null;
		/// <summary>
		/// Post codes loaded once per import so that each client row is matched in memory instead
		/// of by a query per row.
		/// </summary>
		private GenericCollection m_PostCodes = null;
		/// <summary>
		/// True only while ProcessOutput re-reads the remote order, so that CheckRemoteOrder fills
		/// the fields and arrays but does not insert another ExternalOrder.
		/// </summary>
		private bool m_ProcessingOutput = false;
		/// <summary>
		/// Taken by EndWeighing and SendCompletedAndNotExported; the lock is reentrant, so the
		/// retry pass can call EndWeighing on its own thread while holding it.
		/// </summary>
		private readonly object m_OutputLock = new object();
		#endregion

		#region Axapata Table reference strings
		/// <summary>
		/// Each array is one row of the last CheckRemoteOrder answer, split on tabs with the table
		/// name at index 0; all five are set to null at the start of every CheckRemoteOrder call.
		/// </summary>
		private string[] axaptaTraSalesTable = null;
		private string[] axaptaCustTable = null;
		private string[] axaptaTraCustTable = null;
		private string[] axaptaTraAnlegg = null;
		private string[] axaptaTraSalesLine = null;
		#endregion

		#region Overriden Constructors
		/// <summary>
		/// The department is needed before anything else, because ReadWebServiceParameters reads
		/// its settings by department ID.
		/// </summary>
		public RemoteOrderAxaptaMinerals (Department department, bool importLocally) : base (department, importLocally)
		{
            // The unit with ID 1 supplies the MeasurementUnit text that ProcessOutput writes into
            // every record.
            RemoteOrderUnit = new Unit();
            RemoteOrderUnit.Read(1);
            // "00.00" keeps at least two integer digits and two decimals: 5 becomes "05.00" and
            // 1234.5 becomes "1234.50".
            WeightsFormat = "00.00";
            ReadWebServiceParameters(department);
            // Created here so ProcessOutput can enqueue even if EndWeighing has not yet replaced
            // it.
            m_AxaptaOutput = new Queue();
            ProcessPrimaryData = true;
		}
		#endregion


		#region Private Methods
		/// <summary>
		/// Reads web service parameters
		/// </summary>
		private void ReadWebServiceParameters(Department department)
		{
			// Each setting falls back to the default given in the call when the department has no
			// value stored.
			int departmentIndex = department.ID;
			m_WSAddress  = Engine.GetDBSettings(departmentIndex, "WSUrl", "www");
			m_WSUserName = Engine.GetDBSettings(departmentIndex, "WSLogin", "tot");
			m_WSPassword = Engine.GetDBSettings(departmentIndex, "WSPassword", "test");
			m_WSUserType = Engine.GetDBSettings(departmentIndex, "WSUserType", "user");
			m_WSCompany  = Engine.GetDBSettings(departmentIndex, "WSCompany", "ts2");
			// Only the exact text "True" turns this on; "true" or "1" leave it false.
			m_WSNoSaveDirectly = Engine.GetDBSettings(departmentIndex, "WSNoSaveDirectly", "False") == "True";
			// Convert.ToInt32 throws on non-numeric text, and that exception leaves the
			// constructor, since nothing here catches it.
			m_LogType = (LogType) Convert.ToInt32(Engine.GetDBSettings(departmentIndex, "LogType", "1"));
		}

		/// <summary>
		/// Escapes a value to be placed inside quotes in a criteria
		/// </summary>
		private static string EscapeSql(string value)
		{
			// Doubles each single quote so the value can sit inside '...' in a criteria string;
			// "a'b" becomes "a''b", and null becomes an empty string.
			return value == null ? string.Empty : value.Replace("'", "''");
		}
		#endregion


		#region Overriden Methods
		/// <summary>
		/// Asks the service for the client's credit data and returns false only when the answer
		/// shows the credit above an active limit. Empty answers, unparsable numbers and a zero
		/// credit all return true; error answers and service failures are logged and thrown.
		/// </summary>
		public override bool ClientCreditOK(Order order)
		{
			m_AxaptaClient = new WSLibrary();
			m_AxaptaClient.Initialize(m_WSAddress);
			try
			{
				if (m_LogType == LogType.All) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, "Axapta", "<Web service output :  CustomerCredit> " + order.Client.RefNo.ToString(), string.Empty, order.Department, order, string.Empty);
				string result = m_AxaptaClient.CustomerCredit(m_WSUserName, m_WSUserType, m_WSPassword, m_WSCompany, order.Client.RefNo.ToString());
				if (m_LogType == LogType.All) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, "Axapta", "<Web service answer :  CustomerCredit> " + result, string.Empty, order.Department, order, string.Empty);
				// Checked before the general "error" test below, which would also match this text
				// and throw.
				if (result.IndexOf("error 13") >= 0) return true;
				if ((result.IndexOf("error") >= 0) | (result.IndexOf("Feil!") >= 0)) 
				{
					throw new Exception(result);
				}
				else if (result.Trim().Length == 0) return true;

				// The answer is tab-separated: field 1 is the credit, field 3 is the flag ("Ja"
				// turns the limit check on) and field 5 is the limit. Commas are turned into
				// points because decimal.Parse here reads them with the invariant culture.
				string[] info = result.Split('\t');
				decimal credit = 0;
				decimal creditLimit = 0;
				// If a field is missing or does not parse, the exception is swallowed and the
				// value stays 0; a zero credit then returns true just below.
				try
				{
					credit = decimal.Parse(info[1].Replace(",", "."), CultureInfo.InvariantCulture);
					creditLimit = decimal.Parse(info[5].Replace(",", "."), CultureInfo.InvariantCulture);
				} catch {}
				// Customer credit is 0 do not check
				if (credit == decimal.Zero) return true;

				// Check credit
				if ((info[3] == "Ja") && (credit > 0) && (creditLimit > 0) && (credit > creditLimit)) return false;
			}
			catch (Exception exception)
			{
				// Failures are logged at both Simple and All, then rethrown with the same message
				// and the original kept as the inner exception.
				if ((m_LogType == LogType.All) || (m_LogType == LogType.Simple)) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer :  Axapta error> " + exception.ToString(), string.Empty, order.Department, order, string.Empty);
				throw new Exception(exception.Message, exception);
			}
			return true;
		}

		/// <summary>
		/// Used to build the output text to write into axapta
		/// </summary>
		private string BuildOutput(Order order)
		{
			// Field Handling 
			string strOutput = (this[RemoteOrderFields.OrderNo].FieldValueTrimmed == "" ? "#CUSTOMER#VERSION_004#" : "#TRANSPORTATIONORDER#VERSION_004#") ;
			strOutput += order.Department.Name + "#";
			// Both branches yield the trimmed order number, which is empty for a weighing without
			// a remote order.
			strOutput += (this[RemoteOrderFields.OrderNo].FieldValueTrimmed == "" ? "" : this[RemoteOrderFields.OrderNo].FieldValueTrimmed) + "#";
			strOutput += "#";
			strOutput += this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed + "#";
			strOutput += "#"; 
			strOutput += "#"; 
			strOutput += "#"; 
			strOutput += "#";
			strOutput += "#";
			strOutput += "#";
			// Local project number for a weighing without a remote order, otherwise column 20 of
			// the cached sales-table row.
			strOutput += (this[RemoteOrderFields.OrderNo].FieldValueTrimmed == string.Empty ? this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed + "#" : axaptaTraSalesTable[20] + "#");
			strOutput += "#";
			strOutput += this[RemoteOrderFields.Payment].FieldValueTrimmed + "#";
			strOutput += "#";
			strOutput += this[RemoteOrderFields.VehicleRefNo].FieldValueTrimmed + "#";
			strOutput += this[RemoteOrderFields.WeighingNo].FieldValueTrimmed + "#";
			// With an order, the raw column 16 is sent, still carrying the "s-" that
			// CheckRemoteOrder strips for the local ProductRefNo field.
			strOutput += (this[RemoteOrderFields.OrderNo].FieldValueTrimmed == string.Empty ? this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed + "#" : axaptaTraSalesLine[16] + "#");
			strOutput += this[RemoteOrderFields.ProductName].FieldValueTrimmed + "#";
			strOutput += this[RemoteOrderFields.MeasurementUnit].FieldValueTrimmed + "#";
			// NetWeight is written here and again at the position after WeightOut.
			strOutput += this[RemoteOrderFields.NetWeight].FieldValueTrimmed + "#";
			strOutput += this[RemoteOrderFields.DateIn].FieldValueTrimmed + "#";
			strOutput += this[RemoteOrderFields.TimeIn].FieldValueTrimmed + "#";
			strOutput += this[RemoteOrderFields.WeightIn].FieldValueTrimmed + "#";
			strOutput += this[RemoteOrderFields.DateOut].FieldValueTrimmed + "#";
			strOutput += this[RemoteOrderFields.TimeOut].FieldValueTrimmed + "#";
			strOutput += this[RemoteOrderFields.WeightOut].FieldValueTrimmed + "#";
			strOutput += this[RemoteOrderFields.NetWeight].FieldValueTrimmed + "#";
			strOutput += this[RemoteOrderFields.Notes].FieldValueTrimmed + "#";
			// Taken from the order itself, untrimmed, unlike the field-buffer values around it.
			strOutput += order.Notes2 + "#";
			// The only cached-row access that checks for null; when no row is cached this position
			// stays empty.
			strOutput += (axaptaTraSalesLine == null ? string.Empty : axaptaTraSalesLine[2]) + "#";
			// Without a remote order, six empty positions are followed by seven "0" values and an
			// "N".
			if (this[RemoteOrderFields.OrderNo].FieldValueTrimmed == string.Empty)
			{
				strOutput += "#"; 
				strOutput += "#"; 
				strOutput += "#";
				strOutput += "#";
				strOutput += "#"; 
				strOutput += "#"; 
				strOutput += "0#";
				strOutput += "0#";
				strOutput += "0#";
				strOutput += "0#";
				strOutput += "0#";
				strOutput += "0#";
				strOutput += "0#";
				strOutput += "N#";
			}
			else
			{
				// With a remote order these positions are copied from fixed columns of the cached
				// rows, so the rows must be at least as long as CheckRemoteOrder requires.
				strOutput += axaptaTraSalesTable[24] + "#";
				strOutput += "#"; 
				strOutput += "#"; 
				strOutput += "#";
				strOutput += "#"; 
				strOutput += "#"; 
				strOutput += axaptaTraSalesLine[19] + "#";
				strOutput += axaptaTraSalesLine[21] + "#";
				strOutput += axaptaTraSalesLine[18] + "#";
				strOutput += axaptaTraSalesLine[22] + "#";
				strOutput += axaptaTraSalesLine[5] + "#";
				strOutput += axaptaTraSalesLine[4] + "#";
				strOutput += axaptaTraSalesLine[39] + "#";
				strOutput += axaptaTraSalesLine[37] + "#";
			}
			strOutput += "#"; 
			strOutput += "#"; 
			// Same split as above for the block before the two closing fields: "N" and two empties
			// without an order, or two cached line columns and one empty with one.
			if (this[RemoteOrderFields.OrderNo].FieldValueTrimmed == string.Empty)
			{
				strOutput += "N#";
				strOutput += "#";
				strOutput += "#";
			}
			else
			{
				strOutput += axaptaTraSalesLine[69] + "#";
				strOutput += axaptaTraSalesLine[2] + "#";
				strOutput += "#"; 
            }
            // Two empty closing fields, so the record always ends with "#".
            strOutput += "#";
            strOutput += "#";
            return strOutput;
        }

		/// <summary>
		/// Imports all clients from the external database
		/// </summary>
		public override void StartProcessPrimaryData()
		{
            // The "WSDateFormat" setting holds the last sync time as "yyyy-MM-dd HH:mm"; a missing
            // or unreadable value falls back to 2000-01-01.
            AppSetting setting = DBAccess.GetAppSetting("WSDateFormat", "2000-01-01 00:00", null, BOLibrary.CurrentDepartment, null);
            try
            {
                m_LastSyncDate = DateTime.ParseExact(setting.Value, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
            }
            catch
            {
                m_LastSyncDate = new DateTime(2000, 1, 1);
            }
            // Both caches must be loaded before ImportClients, because ProcessClient(string) reads
            // them for every row.
            m_ColClientGroups = new GenericCollection("ClientGroups");
            m_ColClientGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
            m_ColClientGroups.ReadCollection();
            m_PostCodes = new GenericCollection("PostCodes");
            m_PostCodes.Criteria = "RecordDeleted = 0";
            m_PostCodes.ReadCollection(false);

			ImportClients();
			// The new time is stored only after ImportClients returns, so an exception from
			// GetClients leaves the old value and the next run asks again from the same day.
			setting.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
			setting.Write();
		}
		private void ImportClients()
		{
			// GetClients has already cut the last character off the answer; an answer of one
			// character or less imports nothing.
			string clients = GetClients();
			if (clients.Length > 1)
			{
				// CRLF is first turned into LF so that rows split the same way whichever line
				// ending the service uses.
				string[] clientData = clients.Replace("\r\n", "\n").Split('\n');
				// ProcessClient swallows its own errors, so one bad row does not stop the rows
				// after it.
				foreach (string c in clientData) ProcessClient(c);
			}
		}
		private void ProcessClient(string clientData)
		{
			try
			{
				// Fields arrive in the order GetClients requests them: account number, name,
				// street, zip code, city.
				string[] c = clientData.Split('\t');
				string clientRefno = c[0];
				// Rows whose account number ROLibrary.NumericValue reads as 0 are skipped.
				if (ROLibrary.NumericValue(clientRefno) == 0) return;
				// At least four fields are needed, since index 3 holds the zip code.
				if (c.GetUpperBound(0) >= 3)
				{
					GenericCollection clientCol = new GenericCollection("Clients");
					clientCol.Criteria = "RecordDeleted = 0 AND RefNo = '" + EscapeSql(clientRefno) + "' AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
					clientCol.ReadCollection();
					Client Client = null;
					// Exactly one match is updated; no match or several matches lead to a new
					// client.
					if (clientCol.Count == 1)
						Client = (Client) clientCol[0];
					else
					{
						Client = new Client();
						// Convert.ToInt32 throws on a number that is not a valid int, and the
						// outer catch then skips the row.
						Client.RefNo = Convert.ToInt32(clientRefno);
						Client.Payment = false;
						if (m_ColClientGroups.Count > 0) Client.ClientGroup = m_ColClientGroups[0] as ClientGroup;
						Client.Company = BOLibrary.CurrentCompany;
					}
					// Existing clients are also reset to Normal and marked as not deleted on every
					// import.
					Client.ClientType = ClientType.Normal;
					Client.IsDeleted = false;
					Client.Name = c[1];
					Client.Address1 = c[2];
                    // A zip code that reads as 0 leaves the client's post code unchanged.
                    int postCode = ROLibrary.NumericValue(c[3]);
					if (postCode != 0)
					{
						try
						{
							// The DataTable filter does the first pass, and the text comparison
							// below keeps only a row whose stored value reads exactly as the
							// parsed number; the PostCode object is then taken from the cache by
							// the key "k" plus the row ID.
							DataRow[] drss = this.m_PostCodes.TableValue.Select("PostCode = " + postCode.ToString());
							foreach (DataRow dr in drss)
							{
								if (dr["PostCode"].ToString() == postCode.ToString())
								{
									Client.PostCode = m_PostCodes["k" + dr["ID"].ToString()] as PostCode;
									// The post office comes from the matched post code, not from
									// the city field of the row.
									Client.PostOffice = Client.PostCode.PostOffice;
									break;
								}
							}
						}
						catch {}
					}
					// Any failure in the lookup above is swallowed, so the client is still saved,
					// with its post code unchanged.
					Client.Write();
				}
			}
			catch (Exception) {}
		}
		/// <summary>
		/// Gets product name from axapta
		/// </summary>
		private string GetProductName(string prodRefNo)
		{
			// Sends a '#'-delimited table query, e.g.
			// "#TABLE#InventTable#FIELD#ItemName#RANGE#ItemId#1001#" for item 1001, and returns
			// the answer untrimmed as the name.
			m_AxaptaClient = new WSLibrary();
			m_AxaptaClient.Initialize(m_WSAddress);
			string productName = string.Empty;
            string tableDescription = "#TABLE#InventTable";
            tableDescription += "#FIELD#ItemName";
            tableDescription += "#RANGE#ItemId#" + prodRefNo;
			tableDescription += "#";
			try
			{
                string result = m_AxaptaClient.GetData(m_WSUserName, m_WSUserType, m_WSPassword, m_WSCompany, tableDescription);
				// An answer containing "error" or "Feil!" is turned into an exception, logged and
				// rethrown; ProcessProduct catches it.
				if ((result.IndexOf("error") >= 0) | (result.IndexOf("Feil!") >= 0)) throw new Exception(result);
				productName = result;
			}
			catch (Exception ex)
			{
				if ((m_LogType == LogType.All) || (m_LogType == LogType.Simple)) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer :  GetProductName> " + ex.Message, string.Empty, null, null, string.Empty);
				throw ex;
			}
			return productName;

		}
		/// <summary>
		/// Gets product group from axapta
		/// </summary>
		private string GetProductGroup(string prodRefNo)
		{
			// Same query pattern as GetProductName, with two ranges that must both match and a
			// sort index; the answer is returned as it comes.
			m_AxaptaClient = new WSLibrary();
			m_AxaptaClient.Initialize(m_WSAddress);
			string productGroup = string.Empty;
            string tableDescription = "#TABLE#Trc_ContainerAvfallsKodeVare";
            tableDescription += "#SORTINDEX#KodeTypeVareNr";
            tableDescription += "#FIELD#KodeAvfall";
            tableDescription += "#RANGE#KodeType#NS";
            tableDescription += "#RANGE#VareNr#" + prodRefNo;
			tableDescription += "#";
			try
			{
                string result = m_AxaptaClient.GetData(m_WSUserName, m_WSUserType, m_WSPassword, m_WSCompany, tableDescription);
				if ((result.IndexOf("error") >= 0) | (result.IndexOf("Feil!") >= 0)) throw new Exception(result);
				productGroup = result;
			}
			catch (Exception ex)
			{
				if ((m_LogType == LogType.All) || (m_LogType == LogType.Simple)) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer :  GetProductGroup> " + ex.Message, string.Empty, null, null, string.Empty);
				throw ex;
			}
			return productGroup;

		}
		/// <summary>
		/// Gets client info from axapta
		/// </summary>
		private string GetClient(string clientRefNo)
		{
			// The answer holds Name, Street, ZipCode and City in that order, separated by tabs;
			// the last character is cut off before it is returned.
			m_AxaptaClient = new WSLibrary();
			m_AxaptaClient.Initialize(m_WSAddress);
			string clientInfo = string.Empty;
            string tableDescription = "#TABLE#CustTable";
            tableDescription += "#FIELD#Name";
            tableDescription += "#FIELD#Street";
            tableDescription += "#FIELD#ZipCode";
            tableDescription += "#FIELD#City";
            tableDescription += "#RANGE#AccountNum#" + clientRefNo;
			tableDescription += "#";
			try
			{
                string result = m_AxaptaClient.GetData(m_WSUserName, m_WSUserType, m_WSPassword, m_WSCompany, tableDescription);
                // An empty answer makes Substring throw; the catch below logs it and the method
                // returns an empty string without rethrowing.
                clientInfo = result.Substring(0, result.Length - 1);
			}
			catch(Exception ex)
			{
				if ((m_LogType == LogType.All) || (m_LogType == LogType.Simple)) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer :  GetProductGroup> " + ex.Message, string.Empty, null, null, string.Empty);
			}
			return clientInfo;
		}
		/// <summary>
		/// Gets info of clients modified since the last synchronization from axapta
		/// </summary>
		private string GetClients()
		{
			// This query uses '/' instead of '#' as its delimiter. The ModifiedDate range is the
			// day, month and year of m_LastSyncDate followed by "..", so 2000-01-01 gives
			// "1.1.2000..", a range from that day onward.
			m_AxaptaClient = new WSLibrary();
			m_AxaptaClient.Initialize(m_WSAddress);
			string clientInfo = string.Empty;
			string tableDescription = "/TABLE/CustTable";
			tableDescription += "/FIELD/AccountNum";
			tableDescription += "/FIELD/Name";
			tableDescription += "/FIELD/Street";
			tableDescription += "/FIELD/ZipCode";
			tableDescription += "/FIELD/City";
			tableDescription += "/RANGE/ModifiedDate/" + string.Format("{0}.{1}.{2}..", m_LastSyncDate.Day, m_LastSyncDate.Month, m_LastSyncDate.Year);
			tableDescription += "/DATESEQUENCE/123";
			tableDescription += "/DATEDAY/1";
			tableDescription += "/DATESEPARATOR1/1";
			tableDescription += "/DATEMONTH/4";
			tableDescription += "/DATESEPARATOR2/1";
			tableDescription += "/DATEYEAR/4";
			tableDescription += "/";
			try
			{
				string result = m_AxaptaClient.GetData(m_WSUserName, m_WSUserType, m_WSPassword, m_WSCompany, tableDescription);
                // An empty answer is returned as an empty string; otherwise the last character is
                // cut off.
                if (result.Length > 0) clientInfo = result.Substring(0, result.Length - 1);
            }
			catch(Exception ex)
			{
				if ((m_LogType == LogType.All) || (m_LogType == LogType.Simple)) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer :  GetClients> " + ex.Message, string.Empty, null, null, string.Empty);
				// Unlike GetClient, failures are rethrown, so StartProcessPrimaryData stops before
				// it stores a new sync time.
				throw;
			}
			return clientInfo;
		}
		/// <summary>
		/// Gets client project info from axapta
		/// </summary>
		private string GetProjects(string clientRefNo)
		{
			// Each answer row holds the project number and name separated by a tab; only projects
			// matching the client number with Avsluttet equal to 0 are requested.
			m_AxaptaClient = new WSLibrary();
			m_AxaptaClient.Initialize(m_WSAddress);
			string projectInfo = string.Empty;
            string tableDescription = "#TABLE#Tra_Anlegg";
            tableDescription += "#FIELD#TraAnlegg";
            tableDescription += "#FIELD#TraNavn";
            tableDescription += "#RANGE#TraKundenr#" + clientRefNo;
            tableDescription += "#RANGE#Avsluttet#0";
			tableDescription += "#";
			try
			{
                string result = m_AxaptaClient.GetData(m_WSUserName, m_WSUserType, m_WSPassword, m_WSCompany, tableDescription);
                // As in GetClient, an empty answer makes Substring throw, which is logged and
                // yields an empty string.
                projectInfo = result.Substring(0, result.Length - 1);
            }
			catch(Exception ex)
			{
				if ((m_LogType == LogType.All) || (m_LogType == LogType.Simple)) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer :  GetProductGroup> " + ex.Message, string.Empty, null, null, string.Empty);
			}
			return projectInfo;
		}
		/// <summary>
		/// Finds the two markers without regard to case but cuts the slice from the original text,
		/// then trims leading tabs. ("Name\tAbc\tEnd", "name", "end") gives start 0, end 9,
		/// Substring(4, 5) = "\tAbc\t", returned as "Abc\t". An empty searchTo runs to the end; any
		/// exception gives an empty string.
		/// </summary>
		private string GetSubData(string stringToSearch, string searchFrom, string searchTo)
		{
			try
			{
				string res = stringToSearch;
				stringToSearch = stringToSearch.ToLower();
				searchFrom = searchFrom.ToLower();
				searchTo = searchTo.ToLower();
				int s = stringToSearch.IndexOf(searchFrom);
				int e = searchTo != string.Empty ? stringToSearch.IndexOf(searchTo) : stringToSearch.Length;
				return res.Substring(s + searchFrom.Length, e - s - searchFrom.Length).TrimStart('\t');
			} 
			catch 
			{
				return string.Empty;
			}
		}
		/// <summary>
		/// Returns a table from table names array by the table name
		/// </summary>
		private string[] GetTableByName(string[] tables, string tableName)
		{
			// The first row whose start matches the name, ignoring case, wins; the row comes back
			// split on tabs, and null is returned when no row matches.
			foreach (string t in tables)
			{
				if (t.ToLower().StartsWith(tableName.ToLower())) return t.Split('\t');
			}
			return null;
		}
		#endregion


		#region Virtual Methods
		/// <summary>
		/// Does nothing; orders are fetched one at a time by number through CheckRemoteOrder.
		/// </summary>
		public override void ReadRemoteOrders()
		{
		}
	
		/// <summary>
		/// Build fields that will be filled for each weighing
		/// </summary>
		protected override void BuildFields()
		{
			// Each entry gives a field, a width and the side to pad, plus the pad character '0'
			// for the first LineNo entry.
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderNo, 10, PadDirection.PadLeft));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineNo, 7, PadDirection.PadLeft, '0'));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientRefNo, 15, PadDirection.PadLeft));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientName, 45, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientAddress1, 45, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientAddress2, 45, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPostNo, 20, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPostOffice, 45, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPhone, 20, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientFax, 20, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientEmail, 30, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientWWW, 50, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientBetBet, 15, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientOrgNo, 15, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductRefNo, 30, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductName, 45, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.MeasurementUnit, 6, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductGroup, 10, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DeliveryDate, 6, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ExportDate, 6, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.NetWeight, 22, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.VehicleRegNo, 10, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeighingID, 10, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectName, 30, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.CountyNo, 10, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.Payment, 1, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.VehicleRefNo, 15, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectRefNo, 30, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.Notes, 255, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DateIn, 6, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TimeIn, 5, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeightIn, 22, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DateOut, 6, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TimeOut, 5, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeightOut, 22, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.InvoiceNotes, 100, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineNo, 10, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectCode, 10, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.Driver, 10, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectName, 50, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectAddress1, 30, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectAddress2, 30, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectPostNo, 10, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectPostOffice, 50, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductUnitPrice, 22, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DiscountValue, 22, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DiscountPercent, 22, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TotalValue, 22, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TransporterValue, 22, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.AdministrativePercent, 22, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.IncludeProduct, 1, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.AddProduct, 1, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeighingNo, 10, PadDirection.PadRight));
		}
		/// <summary>
		/// Looks up a local ExternalOrder by order number, restricted to the RecordStatus "N" and
		/// RecordInfo "1" that WriteToDatabase sets, copies it into the field buffer and marks it
		/// OnTransport; returns null when none matches.
		/// </summary>
		protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
		{
			GenericCollection collection = new GenericCollection("ExternalOrders");
			collection.Criteria = "Processed < 2 AND RecordDeleted = 0 AND OrderNo = '" + EscapeSql(remoteOrderNumber) + "' AND RecordStatus = 'N' AND RecordInfo = '1'";
			collection.ReadCollection();
			
			ExternalOrder externalOrder = null;
			// When several rows match, the first one read is used.
			if (collection.Count > 0)
				externalOrder = collection[0] as ExternalOrder;
			else
				return null;

			this[RemoteOrderFields.RecordStatus].FieldValue = externalOrder.RecordStatus;
			this[RemoteOrderFields.RecordInfo].FieldValue = externalOrder.RecordInfo;
			this[RemoteOrderFields.OrderComments].FieldValue = externalOrder.OrderComments;
			this[RemoteOrderFields.OrderNo].FieldValue = externalOrder.OrderNo;
			this[RemoteOrderFields.ClientRefNo].FieldValue = externalOrder.ClientRefNo.ToString();
			this[RemoteOrderFields.ClientName].FieldValue = externalOrder.ClientName;
			this[RemoteOrderFields.ClientAddress1].FieldValue = externalOrder.ClientAddress1;
			this[RemoteOrderFields.ClientAddress2].FieldValue = externalOrder.ClientAddress2;
			this[RemoteOrderFields.ClientPostNo].FieldValue = externalOrder.ClientPostNo;
			this[RemoteOrderFields.ClientPostOffice].FieldValue = externalOrder.ClientPostOffice;
			this[RemoteOrderFields.ClientPhone].FieldValue = externalOrder.ClientPhone;
			this[RemoteOrderFields.ClientFax].FieldValue = externalOrder.ClientFax;
			this[RemoteOrderFields.ProductRefNo].FieldValue = externalOrder.ProductRefNo.ToString();
			this[RemoteOrderFields.ProductName].FieldValue = externalOrder.ProductName.ToString();
			this[RemoteOrderFields.DeliveryDate].FieldValue = externalOrder.DeliveryDate.ToString();
			this[RemoteOrderFields.VehicleRefNo].FieldValue = externalOrder.VehicleRefNo.ToString();
			this[RemoteOrderFields.VehicleRegNo].FieldValue = externalOrder.VehicleRegNo.ToString();
			// With no project number greater than 0, the project fields keep whatever earlier
			// calls left in the buffer.
			if (externalOrder.ClientProjectRefNo > 0)
			{
				this[RemoteOrderFields.ClientProjectRefNo].FieldValue = externalOrder.ClientProjectRefNo.ToString();
				this[RemoteOrderFields.ClientProjectName].FieldValue = externalOrder.ClientProjectName;
			}

			// The state change is saved at once.
			externalOrder.Processed = ProcessStates.OnTransport;
			externalOrder.Write();

			return externalOrder;
		}
		
		/// <summary>
		/// Does nothing; the export work is in ProcessOutput(Order), which EndWeighing calls.
		/// </summary>
		protected override void ProcessOutput()
		{
		}

		/// <summary>
		/// Sends the weighing into the output table
		/// </summary>
		private void ProcessOutput(Order order)
		{
			try
			{
				// For an order taken from a remote order, its data is fetched again so that
				// BuildOutput has fresh cached rows; the flag stops CheckRemoteOrder from
				// inserting another ExternalOrder, and finally clears it even if the call throws.
				m_ProcessingOutput = true;
				if (!order.ExternalOrder.IsNew) CheckRemoteOrder(order.ExternalOrder.OrderNo, order.ExternalOrder.OrderNo, "1");
			}
			finally
			{
				m_ProcessingOutput = false;
			}
			// Counts lines from 1; the count becomes LineNo only when there is no remote order
			// number, otherwise LineNo keeps the value CheckRemoteOrder took from the sales line.
			int i = 1;
			foreach (OrderLine orderLine in order.Lines)
			{
				this[RemoteOrderFields.OrderNo].FieldValue = order.ExternalOrder.IsNew ? string.Empty : order.ExternalOrder.OrderNo;
				this[RemoteOrderFields.ClientRefNo].FieldValue = order.Client.RefNo.ToString();
				this[RemoteOrderFields.ClientName].FieldValue = order.Client.Name;
				this[RemoteOrderFields.ClientAddress1].FieldValue = order.Client.Address1;
				this[RemoteOrderFields.ClientAddress2].FieldValue = order.Client.Address2;
				this[RemoteOrderFields.ClientPostNo].FieldValue = order.Client.PostCode.Code;
				this[RemoteOrderFields.ClientPostOffice].FieldValue = order.Client.PostOffice;
				this[RemoteOrderFields.ClientOrgNo].FieldValue = order.Client.OrgNo.ToString();
				this[RemoteOrderFields.ClientPhone].FieldValue = order.Client.Tel1;
				this[RemoteOrderFields.ClientFax].FieldValue = order.Client.Fax1;
				this[RemoteOrderFields.ClientEmail].FieldValue = order.Client.Email;
				this[RemoteOrderFields.ClientWWW].FieldValue = order.Client.Web;
				this[RemoteOrderFields.ClientBetBet].FieldValue = "";
				this[RemoteOrderFields.ProductRefNo].FieldValue = orderLine.Product.RefNo.ToString();
				this[RemoteOrderFields.ProductName].FieldValue = orderLine.Product.Name;
				this[RemoteOrderFields.MeasurementUnit].FieldValue = RemoteOrderUnit.Name.ToUpper();
				this[RemoteOrderFields.ProductGroup].FieldValue = orderLine.Product.ProductGroup.RefNo.ToString();
				this[RemoteOrderFields.DeliveryDate].FieldValue = DateTime.Now.ToString("yyMMdd");
				this[RemoteOrderFields.ExportDate].FieldValue = DateTime.Now.ToString("yyMMdd");
				// M3stk is used when positive, otherwise Net, negated when order.DFD is set: Net
				// 12.5 with DFD gives "-12.50". The comma replace keeps a point as decimal mark
				// whatever the culture.
				this[RemoteOrderFields.NetWeight].FieldValue = (orderLine.M3stk > decimal.Zero ? orderLine.M3stk * (order.DFD ? -1 : 1) : orderLine.Net * (order.DFD ? -1 : 1)).ToString(WeightsFormat).Replace(",", ".");
				this[RemoteOrderFields.VehicleRegNo].FieldValue = order.Vehicle.RegNo;
				this[RemoteOrderFields.WeighingID].FieldValue = order.DepRunningNo.ToString();
				this[RemoteOrderFields.ClientProjectName].FieldValue = order.Project.Name;
				this[RemoteOrderFields.CountyNo].FieldValue = order.CountyNo;
				this[RemoteOrderFields.Payment].FieldValue = order.Payment ? "J" : "N";
				this[RemoteOrderFields.VehicleRefNo].FieldValue = System.Convert.ToString(order.Vehicle.RefNo);
				this[RemoteOrderFields.ClientProjectRefNo].FieldValue = System.Convert.ToString(order.Project.RefNo);
				this[RemoteOrderFields.Notes].FieldValue = order.Notes;
				this[RemoteOrderFields.DateIn].FieldValue = order.S1_Datetime.ToString("yyMMdd");
				this[RemoteOrderFields.TimeIn].FieldValue = order.S1_Datetime.ToString("HH:mm");
				this[RemoteOrderFields.WeightIn].FieldValue = orderLine.S1_Weight.ToString(WeightsFormat).Replace(",", ".");
				// DeliveryDate is used when set, otherwise the time of the second weighing; the
				// time on the next line follows the same choice.
				this[RemoteOrderFields.DateOut].FieldValue = (order.DeliveryDate > DateTime.MinValue ? order.DeliveryDate : order.S2_Datetime).ToString("yyMMdd");
				this[RemoteOrderFields.TimeOut].FieldValue = (order.DeliveryDate > DateTime.MinValue ? order.DeliveryDate : order.S2_Datetime).ToString("HH:mm");
				this[RemoteOrderFields.WeightOut].FieldValue = orderLine.S2_Weight.ToString(WeightsFormat).Replace(",", ".");
				this[RemoteOrderFields.InvoiceNotes].FieldValue = order.OrderTxt;
				if (string.IsNullOrEmpty(this[RemoteOrderFields.OrderNo].FieldValue))
					this[RemoteOrderFields.LineNo].FieldValue = i.ToString();
				this[RemoteOrderFields.ClientProjectCode].FieldValue = string.Empty;
				this[RemoteOrderFields.Driver].FieldValue = string.Empty;
				this[RemoteOrderFields.ClientProjectName].FieldValue = order.Project.Name;
				this[RemoteOrderFields.ClientProjectAddress1].FieldValue = order.Project.Address1;
				this[RemoteOrderFields.ClientProjectAddress2].FieldValue = order.Project.Address2;
				this[RemoteOrderFields.ClientProjectPostNo].FieldValue = order.Project.PostCode.Code;
				this[RemoteOrderFields.ClientProjectPostOffice].FieldValue = order.Project.PostOffice;
				this[RemoteOrderFields.ProductUnitPrice].FieldValue = orderLine.ProdUnitPrice.ToString("#0.00").Replace(",", ".");
				// Percent discounts go only to DiscountPercent and every other type only to
				// DiscountValue: 10 percent gives DiscountValue "00.00" and DiscountPercent
				// "10.00".
				this[RemoteOrderFields.DiscountValue].FieldValue = (orderLine.DiscountType != DiscountType.Percent ? orderLine.DiscountValue : decimal.Zero).ToString("00.00").Replace(",", ".");
				this[RemoteOrderFields.DiscountPercent].FieldValue = (orderLine.DiscountType == DiscountType.Percent ? orderLine.DiscountValue : decimal.Zero).ToString("00.00").Replace(",", ".");
				// Total and transporter amounts carry the same DFD sign as the weight.
				this[RemoteOrderFields.TotalValue].FieldValue = (orderLine.BaseAmount * (order.DFD ? -1 : 1)).ToString("00.00").Replace(",", ".");
				this[RemoteOrderFields.TransporterValue].FieldValue = (orderLine.CostPrice * (order.DFD ? -1 : 1)).ToString("00.00").Replace(",", ".");
				this[RemoteOrderFields.AdministrativePercent].FieldValue = string.Empty;
				// AddProduct follows IncludeTransport, while IncludeProduct is always "0".
				this[RemoteOrderFields.AddProduct].FieldValue = orderLine.IncludeTransport ? "1" : "0";
				this[RemoteOrderFields.IncludeProduct].FieldValue = "0";
				this[RemoteOrderFields.WeighingNo].FieldValue = order.DepRunningNo.ToString();

				// BuildOutput reads the fields just set together with the cached rows; one entry
				// is queued per line, in the same order as order.Lines.
				m_AxaptaOutput.Enqueue(BuildOutput(order));
				i++;
			}
		}
		#endregion

		#region Class Cleanup
		/// <summary>
		/// Does nothing; every service client is created locally for each call.
		/// </summary>
		public override void Dispose()
		{

        }
		#endregion
		
		#region Public Methods
		/// <summary>
		/// Runs entirely under m_OutputLock. It rebuilds the queue, marks the ExternalOrder
		/// OnComplete before sending, and sends each unsent line. A line is stamped and saved as
		/// soon as the service accepts it, so after a failure a later call resends only the rest.
		/// On full success the order gets a date stamp and the ExternalOrder becomes Processed.
		/// </summary>
		public override bool EndWeighing(Order order)
		{
			lock (m_OutputLock)
			{
			// Do not write if set not to save directly
			if (m_WSNoSaveDirectly & (!ExportOnlySelected))
				return false;
			// A new queue so that records left from an earlier call are never sent again.
			m_AxaptaOutput = new Queue();
			// Outside the try below: a failure while re-reading the remote order leaves this
			// method without logging here and without marking anything.
			ProcessOutput(order);

			if (!order.ExternalOrder.IsNew)
			{
				order.ExternalOrder.Processed = ProcessStates.OnComplete;
				order.ExternalOrder.Write();
			}
			try
			{
				// i pairs each queued record with the order line it was built from.
				int i = 0;
				foreach (string output in m_AxaptaOutput)
				{
					// A line the service accepted on an earlier attempt is not sent again.
					if (order.Lines[i].ExportedID > DateTime.MinValue)
					{
						i++;
						continue;
					}
					m_AxaptaClient = new WSLibrary();
					m_AxaptaClient.Initialize(m_WSAddress);
					if (m_LogType == LogType.All) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, "Axapta", "<Web service output :  CreateWeight> ", output, order.Department, order, string.Empty);
					string result = m_AxaptaClient.CreateWeight(m_WSUserName, m_WSUserType, m_WSPassword, m_WSCompany, output);
					// An answer containing "error" or "Feil!" stops the loop; lines before it keep
					// their stamps.
					if ((result.IndexOf("error") >= 0) | (result.IndexOf("Feil!") >= 0)) 
					{
						throw new Exception(result);
					}
					order.Lines[i].ExportedID = DateTime.Now;
					order.Lines[i].Write();
					if (m_LogType == LogType.All) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, "Axapta", "<Web service answer :  CreateWeight> " + result, string.Empty, order.Department, order, string.Empty);
					i++;
				}
			}
			catch (Exception exception)
			{
				// The error is logged with the weighing number, then rethrown with the same note
				// added to the message.
				if ((m_LogType == LogType.All) || (m_LogType == LogType.Simple)) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer :  Axapta error> " + exception.ToString(), "Weighing " + order.DepRunningNo.ToString() + " was not exported!", order.Department, order, string.Empty);
				throw new Exception(exception.Message + "\r\nWeighing " + order.DepRunningNo.ToString() + " was not exported!", exception);
			}
			// The stamp is the current date read as an integer, e.g. 2000-01-01 becomes 20000101.
			order.ExportedID = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"));
			order.Write();
			if (!order.ExternalOrder.IsNew)
			{
				order.ExternalOrder.Processed = ProcessStates.Processed;
				order.ExternalOrder.Write();
			}
			return true;
			}
		}
		/// <summary>
		/// Fetches the remote order, caches its table rows and, when both the sales table and the
		/// sales line are present and long enough, fills the field buffer and returns true. Only
		/// the order number is sent to the service.
		/// </summary>
		public override bool CheckRemoteOrder(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
		{
			m_AxaptaClient = new WSLibrary();
			m_AxaptaClient.Initialize(m_WSAddress);
			string customerData = string.Empty;
			// Cleared first so that no row from an earlier order survives into this one.
			axaptaTraSalesTable = null;
			axaptaCustTable = null;
			axaptaTraCustTable = null;
			axaptaTraAnlegg = null;
			axaptaTraSalesLine = null;
			try
			{
				if (m_LogType == LogType.All) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, "Axapta", "<Web service output :  TransportationOrder> " + remoteOrderNumber, string.Empty, null, null, string.Empty);
				try
				{
					customerData = m_AxaptaClient.GetCustomerData(m_WSUserName, m_WSUserType, m_WSPassword, m_WSCompany, "#TransportationOrder#" + remoteOrderNumber + "#VERSION_002#");
				}
				catch (Exception exception)
				{
					if (m_LogType == LogType.All) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service output :  TransportationOrder> " + exception.Message, string.Empty, null, null, string.Empty);
					// Only exceptions whose message contains "Axapta error" are rethrown here; any
					// other failure leaves the answer empty, which then fails the table check
					// below.
					if (exception.Message.IndexOf("Axapta error") >= 0)
						throw new Exception(exception.Message);
				}
				// The answer has one row per table, each starting with the table name.
				string[] results = customerData.Split('\n');
				axaptaTraSalesTable = GetTableByName(results, "Tra_SalesTable");
				axaptaCustTable = GetTableByName(results, "CustTable");
				axaptaTraCustTable = GetTableByName(results, "Tra_CustTable");
				axaptaTraAnlegg = GetTableByName(results, "Tra_Anlegg");
				axaptaTraSalesLine = GetTableByName(results, "Tra_SalesLine");
				// Without both of these rows the call fails with "Web service error!", logged and
				// rethrown by the outer catch.
				if ((axaptaTraSalesTable == null) | (axaptaTraSalesLine == null)) 
					throw new Exception("Web service error!");
				// Rows shorter than these lengths make the method return false without touching
				// the fields.
				bool orderOK = (axaptaTraSalesTable.Length >= 222) & (axaptaTraSalesLine.Length >= 100);
				if (orderOK)
				{
					this[RemoteOrderFields.OrderNo].FieldValue = remoteOrderNumber;
					this[RemoteOrderFields.Payment].FieldValue = "N";
					this[RemoteOrderFields.ClientRefNo].FieldValue = axaptaCustTable[1].Trim();
					this[RemoteOrderFields.ClientName].FieldValue = axaptaCustTable[2];
					// A street with a comma is split: "Main St 1, 5003 Town" gives Address1 "Main
					// St 1" and post number "5003", the first four characters of the second part.
					// Without a comma the whole street goes into Address1 and the post fields are
					// left as they were.
					string[] street = axaptaCustTable[3].Split(',');
					if (street.Length > 1)
					{
						this[RemoteOrderFields.ClientAddress1].FieldValue = street[0];
						this[RemoteOrderFields.ClientAddress2].FieldValue = string.Empty;
						this[RemoteOrderFields.ClientPostNo].FieldValue = street[1].Trim().Length >= 4 ? street[1].Trim().Substring(0, 4) : string.Empty;
						this[RemoteOrderFields.ClientPostOffice].FieldValue = axaptaCustTable[77];
					}
					else
					{
						this[RemoteOrderFields.ClientAddress1].FieldValue = axaptaCustTable[3];
						this[RemoteOrderFields.ClientAddress2].FieldValue = string.Empty;
					}
					this[RemoteOrderFields.ClientPhone].FieldValue = axaptaCustTable[4];
					this[RemoteOrderFields.ClientFax].FieldValue = axaptaCustTable[5];
					this[RemoteOrderFields.ClientEmail].FieldValue = axaptaCustTable[37];
					this[RemoteOrderFields.ClientWWW].FieldValue = axaptaCustTable[36];
					this[RemoteOrderFields.ClientBetBet].FieldValue = axaptaCustTable[9];
					this[RemoteOrderFields.ClientOrgNo].FieldValue = axaptaCustTable[34];
					// Project data is read only when the row has at least 50 fields.
					if ((axaptaTraAnlegg != null) && (axaptaTraAnlegg.GetUpperBound(0) >= 49))
					{
						this[RemoteOrderFields.ClientProjectRefNo].FieldValue = axaptaTraAnlegg[2];
						this[RemoteOrderFields.ClientProjectName].FieldValue = axaptaTraAnlegg[3];
					}
					// Removes every "s-" in the value, so "s-1001" becomes "1001".
					this[RemoteOrderFields.ProductRefNo].FieldValue = axaptaTraSalesLine[16].Replace("s-", string.Empty);
					this[RemoteOrderFields.ProductName].FieldValue = axaptaTraSalesLine[23];
					this[RemoteOrderFields.LineNo].FieldValue = axaptaTraSalesLine[2];
					this[RemoteOrderFields.Notes].FieldValue = axaptaTraSalesTable[14];
					// During ProcessOutput the data is only needed for BuildOutput, so no
					// ExternalOrder is written.
					if (!m_ProcessingOutput)
						WriteToDatabase();
					return true;
				}
				return false;
			}
			catch (Exception exception)
			{
				// Every failure, including the inner rethrow, is logged and rethrown with the
				// original as inner exception.
				if ((m_LogType == LogType.All) || (m_LogType == LogType.Simple)) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer :  Axapta error> " + exception.ToString(), string.Empty, null, null, string.Empty);
				throw new Exception(exception.Message, exception);
			}
		}
		
		private void WriteToDatabase()
		{
			// Each call inserts a new ExternalOrder from the field buffer; RecordStatus "N" and
			// RecordInfo "1" are the values ProcessInput filters on.
			ExternalOrder externalOrder = new ExternalOrder();
			externalOrder.RecordStatus = "N";
			externalOrder.RecordInfo = "1";
			externalOrder.OrderComments = this[RemoteOrderFields.OrderComments].FieldValueTrimmed;
			externalOrder.GroupOrderNo = externalOrder.OrderNo = this[RemoteOrderFields.OrderNo].FieldValueTrimmed;
			// Numeric references are set only when ROLibrary.NumericValue reads them as non-zero;
			// otherwise the record keeps its default.
			if (ROLibrary.NumericValue(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed) != 0) externalOrder.ClientRefNo = Convert.ToInt32(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed);
			// Name and both address lines are cut to 30 characters.
			externalOrder.ClientName = TrimTo(this[RemoteOrderFields.ClientName].FieldValueTrimmed, 30);
			externalOrder.ClientAddress1 = TrimTo(this[RemoteOrderFields.ClientAddress1].FieldValueTrimmed, 30);
			externalOrder.ClientAddress2 = TrimTo(this[RemoteOrderFields.ClientAddress2].FieldValueTrimmed, 30);
			externalOrder.ClientPostNo = this[RemoteOrderFields.ClientPostNo].FieldValueTrimmed;
			externalOrder.ClientPostOffice = this[RemoteOrderFields.ClientPostOffice].FieldValueTrimmed;
			externalOrder.ClientPhone = this[RemoteOrderFields.ClientPhone].FieldValueTrimmed;
			externalOrder.ClientFax = this[RemoteOrderFields.ClientFax].FieldValueTrimmed;
			if (ROLibrary.NumericValue(this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed) != 0) externalOrder.ClientProjectRefNo = Convert.ToInt32(this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed);
			externalOrder.ClientProjectName = this[RemoteOrderFields.ClientProjectName].FieldValueTrimmed;
			if (ROLibrary.NumericValue(this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed) != 0) externalOrder.ProductRefNo = Convert.ToInt32(this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed);
			externalOrder.ProductName = this[RemoteOrderFields.ProductName].FieldValueTrimmed;
			externalOrder.Write();
		}

		private void SendCompletedAndNotExported()
		{
			// Holding the lock keeps this pass from running beside an EndWeighing on another
			// thread; its own EndWeighing calls take the same lock again on this thread, which the
			// lock allows.
			lock (m_OutputLock)
			try
			{
				GenericCollection collection = new GenericCollection("Orders");
				// Processed = 2 picks orders that were completed but not fully sent; each is
				// pushed again through EndWeighing, and a failure skips only that order.
				collection.Criteria = "RecordDeleted = 0 AND ExternalOrderID IN (SELECT ID FROM ExternalOrders WHERE RecordDeleted = 0 AND Processed = 2)";
				collection.ReadCollection();
				foreach (Order order in collection)
				{
					try
					{
						// EndWeighing skips lines already stamped, so only lines that were not
						// accepted before are sent again.
						EndWeighing(order);
					}
					catch (Exception) {}
				}
			}
			catch (Exception) {}
		}
		#endregion
		#region Axapta specific processing methods
		/// <summary>
		/// Does nothing; vehicles are not synchronized with the service.
		/// </summary>
		protected override void ProcessVehicle()
		{
		}
		/// <summary>
		/// Reads the client number from the field buffer and the company from Order, which the
		/// caller must set, as ProcessClientInfo does. Fetches the client through GetClient,
		/// creates or updates the local client, and calls the base version only after a successful
		/// write; every failure is swallowed.
		/// </summary>
		protected override void ProcessClient()
		{
			try
			{
				string clientRefNo = this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed;
				string clientInfo = GetClient(clientRefNo);
				if (clientInfo.Length > 1)
				{
					string[] c = clientInfo.Split('\t');
					// At least four fields are needed: name, street, zip code and city.
					if (c.GetUpperBound(0) >= 3)
					{
						GenericCollection clientCol = new GenericCollection("Clients");
						clientCol.Criteria = "RecordDeleted = 0 AND RefNo = '" + EscapeSql(clientRefNo) + "' AND CompanyID = " + Order.Department.Company.ID.ToString();
						clientCol.ReadCollection();
						Client Client = null;
						if (clientCol.Count == 1)
							Client = (Client) clientCol[0];
						else
						{
							// A new client gets the first client group of the order's company, if
							// there is one.
							Client = new Client();
							Client.RefNo = Convert.ToInt32(clientRefNo);
							Client.Payment = false;
							GenericCollection clientGroupCol = new GenericCollection("ClientGroups");
							clientGroupCol.Criteria = "RecordDeleted = 0 AND CompanyID = " + Order.Department.Company.ID.ToString();
							clientGroupCol.ReadCollection();
							if (clientGroupCol.Count > 0) Client.ClientGroup = clientGroupCol[0] as ClientGroup;
							Client.Company = Order.Department.Company;
						}
						Client.IsDeleted = false;
						Client.Name = c[0];
						Client.Address1 = c[1];
						// With an empty zip code, post code and post office are left unchanged.
						if (!string.IsNullOrEmpty(c[2]))
						{
							try
							{
								GenericCollection col = new GenericCollection("PostCodes");
								// The post code is matched by its text, and only the first match
								// is read.
								col.Criteria = col.Criteria + "PostCode = '" + EscapeSql(c[2]) + "'";
								col.TopCount = 1;
								col.ReadCollection();
								if (col.Count > 0)
								{
									Client.PostCode = col[0] as PostCode;
								}
								// The post office is set from the city field even when no post
								// code matched.
								Client.PostOffice = c[3];
							}
							catch {}
						}
						Client.Write();
						base.ProcessClient();
					}
				}
			}
			catch (Exception) {}
		}

		/// <summary>
		/// Needs the client to exist locally already, so ProcessClient must run first, as it does
		/// in ProcessClientInfo. Each project row is matched by client number and project number,
		/// then created or updated; a failing row is skipped on its own, and the base version runs
		/// once after all rows.
		/// </summary>
		protected override void ProcessClientProject()
		{
			try
			{
				string clientRefNo = this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed;
				string projectInfo = GetProjects(clientRefNo);
				if (projectInfo.Length > 1)
				{
					string[] projects = projectInfo.Replace("\r\n", "\n").Split('\n');
					GenericCollection clientCol = new GenericCollection("Clients");
					clientCol.Criteria = "RecordDeleted = 0 AND RefNo = '" + EscapeSql(clientRefNo) + "' AND CompanyID = " + Order.Department.Company.ID.ToString();
					clientCol.ReadCollection();
					if (clientCol.Count > 0)
					{
						Client client = clientCol[0] as Client;
						foreach (string pRow in projects)
						{
							string[] project = pRow.Split('\t');
							try
							{
								// At least two fields are needed, number and name.
								if (project.GetUpperBound(0) > 0)
								{
									GenericCollection col = new GenericCollection("Projects");
									col.Criteria = "ClientID IN (SELECT Id from Clients WHERE RecordDeleted = 0 AND RefNo = '" + EscapeSql(clientRefNo) + "' AND CompanyID = " + Order.Department.Company.ID.ToString() + ")";
									col.Criteria = col.Criteria + " AND RefNo = '" + EscapeSql(project[0]) + "'";
									col.ReadCollection();
									Project prj = null;
									if (col.Count > 0)
									{
										prj = (Project) col[0];
									}
									else
									{
										prj = new Project();
										prj.RefNo = Convert.ToInt32(project[0]);
										// The new project is linked to the client through its
										// ClientId value.
										prj["ClientId"].Value = client.ID;
									}
									prj.IsDeleted = false;
									// The name is cut to 50 characters.
									prj.Name = TrimTo(project[1], 50);
									prj.Write();
								}
							}
							catch (Exception) {}
						}
						base.ProcessClientProject();
					}
				}
			}
			catch (Exception) {}
		}

		/// <summary>
		/// Uses the item name from GetProductName as the product name; an answer of one character
		/// or less changes nothing. New products get Direction 1, the first product group and type
		/// of the order's company, and the unit with ID 1.
		/// </summary>
		protected override void ProcessProduct()
		{
			try
			{
				string prodRefno = this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed;
				string prodInfo = GetProductName(prodRefno);
				if (prodInfo.Length > 1)
				{
					GenericCollection collection = new GenericCollection("Products");
					collection.Criteria = "RecordDeleted = 0 AND RefNo = '" + EscapeSql(prodRefno) + "' AND CompanyID = " + Order.Department.Company.ID.ToString();
					collection.ReadCollection();
					
					Product Product = null;
					if (collection.Count == 1)
						Product = (Product) collection[0];
					else
					{
						Product = new Product();
						Product.Direction = 1;
						// Convert.ToInt32 throws on a non-integer number, and the outer catch then
						// skips the product.
						Product.RefNo = Convert.ToInt32(prodRefno);
						GenericCollection col = new GenericCollection("ProductGroups");
						col.Criteria = "RecordDeleted = 0 AND CompanyID = " + Order.Department.Company.ID.ToString();
						col.ReadCollection();
						if (col.Count > 0) Product.ProductGroup = col[0] as ProductGroup;
						GenericCollection colt = new GenericCollection("ProductTypes");
						colt.Criteria = "RecordDeleted = 0 AND CompanyID = " + Order.Department.Company.ID.ToString();
						colt.ReadCollection();
						if (colt.Count > 0) Product.ProductType = colt[0] as ProductType;
						Unit unitLocal = new Unit();
						unitLocal.Read(1);
						Product.Unit = unitLocal;
					}
					Product.IsDeleted = false;
					Product.Name = prodInfo;
					Product.Write();
					base.ProcessProduct();
				}
			}
			catch (Exception) {}
		}
		#endregion
		#region Methods sent to Axapta
		/// <summary>
		/// Get the current status of the customer order
		/// </summary>
		public string GetOrderStatus(string orderNo)
		{
			// Reads the Overfort field for the order and maps it to "0", "1" or "2", as the inline
			// notes show.
			m_AxaptaClient = new WSLibrary();
			m_AxaptaClient.Initialize(m_WSAddress);
			string status = string.Empty;
            string tableDescription = "#TABLE#Trc_ContainerVekt";
            tableDescription += "#FIELD#Overfort";
            tableDescription += "#RANGE#TransportOrdreNr#" + orderNo;
			tableDescription += "#";
			try
			{
                string result = m_AxaptaClient.GetData(m_WSUserName, m_WSUserType, m_WSPassword, m_WSCompany, tableDescription);
                if (result.Length > 0)
                {
                    // Only the first line of the trimmed answer counts, compared without regard to
                    // case.
                    string[] results = result.Trim().Split('\n');
                    if (results[0].ToUpper() == "NEI") status = "0"; // Not exported
                    else if (results[0].ToUpper() == "JA") status = "1"; // Exported
                    else status = "2"; // In progress or error
                }
                else status = "2"; // In progress or error
            }
			catch(Exception ex)
			{
                // A failed call reports "0", the same as not exported.
                status = "0";
                if ((m_LogType == LogType.All) || (m_LogType == LogType.Simple)) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer :  GetOrderStatus> " + ex.Message, string.Empty, null, null, string.Empty);
			}
			return status;
		}
		#endregion

        /// <summary>
        /// Fills the client number and a new Order that carries the department, because
        /// ProcessClient and ProcessClientProject take the company from Order.Department; the
        /// client runs first because the project step looks the client up.
        /// </summary>
        public void ProcessClientInfo(Department department, string Text)
        {
            this[RemoteOrderFields.ClientRefNo].FieldValue = Text;
            this.Order = new Order();
            this.Order.Department = department;
            this.ProcessClient();
            this.ProcessClientProject();
        }

        protected override void ProcessOtherInputFields(Order order)
        {
            // Runs the retry on its own thread so a slow web service does not hold up the weighing
            // that triggered it; each start makes a new thread, and runs take turns.
            ThreadStart task = new ThreadStart(this.SendCompletedAndNotExported);
            // A new Thread is a foreground thread unless IsBackground is set, so the process keeps
            // running until the retry pass ends.
            Thread thread = new Thread(task);
            thread.Name = "Send not exported orders";
            thread.Start();
        }
	}
}
