/*
 * Static hub for process-wide services: a shared socket server, a table of socket clients, license
 * and OEM objects, and event logging. Exceptions pass through ShowException or RecordException
 * into LogEventIntoDatabase. That method filters by LogType and writes an Event, or falls back to
 * an XML file under Logs when WorkDisconnected is set or SQL Server fails with certain error
 * numbers. MoveEventsIntoDatabase later replays that file in one transaction.
 * InitializeSocketClients builds clients keyed "ip:port" from explicit values or database settings
 * prefixed with ComputerNameInRealEnvironment, and the license members delegate to LicenseManager.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Management;
using System.Threading;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Reflection;

namespace TelreTia.Common.AppManagement
{
	public class ManagerLibrary
	{
		/// <summary>
		/// The default Important lets only Error events through the filters in LogEventIntoDatabase
		/// and LogEventLocally.
		/// </summary>
		static private TelreTia.Common.BusinessObjects.LogType m_LogType = LogType.Important;

		public static SocketServer SocketServer = new SocketServer();
		/// <summary>
		/// Keys are "ip:port" strings built in InitializeSocketClients; values are the started
		/// SocketClient objects.
		/// </summary>
		public static Hashtable SocketClients = new Hashtable();
		public static LicenseManager LicenseManager = new LicenseManager();
		public static LicenseManagerEx LicenseManagerEx = new LicenseManagerEx();
		public static OEMInfo OEMInfo = new OEMInfo();
		private static DataSet m_LocalErrorsDataSet = null;
		/// <summary>
		/// A new Guid is generated per process, so it differs on every run.
		/// </summary>
		public static Guid AppGuid = System.Guid.NewGuid();
		public static string EOF = "###!!!";
		/// <summary>
		/// When true, LogEventIntoDatabase skips the database entirely and goes straight to the
		/// local XML file.
		/// </summary>
		private static bool m_WorkDisconnected = false;
		/// <summary>
		/// Cache for ComputerNameInRealEnvironment; empty means not yet resolved, and
		/// ResetComputerName returns it to that state.
		/// </summary>
		private static string m_ComputerName = string.Empty;

		public static string SystemID
		{
			get
			{
				return LicenseManager.SystemID;
			}
		}

		public static TelreTia.Common.BusinessObjects.LogType LogType
		{
			get
			{
				return m_LogType;
			}
			set
			{
				m_LogType = value;
			}
		}

		public static bool WorkDisconnected
		{
			get
			{
				return m_WorkDisconnected;
			}
			set
			{
				m_WorkDisconnected = value;
			}
		}

		public static void ShowException(Exception exc,Department currentDepartment,string userName)
		{
			ShowException(exc, false,currentDepartment,userName);
		}

		/// <summary>
		/// Passes a null owner, so the message appears in a parentless MessageBox.
		/// </summary>
		public static void ShowException(Exception exc, bool displayForAdmin,Department currentDepartment,string userName)
		{
			ShowException(null,exc,false,currentDepartment,userName);
		}

		/// <summary>
		/// The event is logged before any dialog is shown, and the user sees only exc.Message; with
		/// an owner, display goes through ShowErrorMessage so it runs on the owner's UI thread.
		/// </summary>
		public static void ShowException(Form owner,Exception exc, bool displayForAdmin,Department currentDepartment,string userName)
		{
			StringBuilder excStr = new StringBuilder(exc.Message);
			if (displayForAdmin && exc.InnerException != null)
				excStr.Append("\r\n" + exc.Source + "\r\n -------------- Inner exception:" + exc.InnerException.Message);

            LogEventIntoDatabase(EventLogEntryType.Error, exc.Source, exc.Message, exc.StackTrace, currentDepartment, null, userName);

			if (owner == null)
				MessageBox.Show(exc.Message, AppDomain.CurrentDomain.FriendlyName + ": unexpected error ocurred!", MessageBoxButtons.OK, MessageBoxIcon.Error);
			else
				ShowErrorMessage(owner, exc.Message);
		}

		/// <summary>
		/// Logs as an Error with no department, order or user and shows no UI.
		/// </summary>
		public static void RecordException(Exception exc)
		{
			StringBuilder excStr = new StringBuilder(exc.Message);
			if (exc.InnerException != null)
				excStr.Append("\r\n" + exc.Source + "\r\n -------------- Inner exception:" + exc.InnerException.Message);

			LogEventIntoDatabase(EventLogEntryType.Error, exc.Source, exc.Message, exc.StackTrace, null, null, string.Empty);
		}

		/// <summary>
		/// The caller picks the entry type, so under LogType Important a Warning passed here is
		/// filtered out.
		/// </summary>
		public static void RecordException(Exception exc, EventLogEntryType entryType)
		{
			StringBuilder excStr = new StringBuilder(exc.Message);
			if (exc.InnerException != null)
				excStr.Append("\r\n" + exc.Source + "\r\n -------------- Inner exception:" + exc.InnerException.Message);

			LogEventIntoDatabase(entryType, exc.Source, exc.Message, exc.StackTrace, null, null, string.Empty);
		}

		private delegate void ShowErrorMessageCallback(Form owner, string message);
		/// <summary>
		/// From a non-UI thread this re-enters itself on the owner's thread through Invoke, which
		/// waits until the dialog is closed; any exception from Invoke is swallowed and the message
		/// is not shown.
		/// </summary>
		private static void ShowErrorMessage(Form owner, string message)
		{
			if (owner.InvokeRequired)
			{
				try
				{
					ShowErrorMessageCallback cb = new ShowErrorMessageCallback(ShowErrorMessage);
					owner.Invoke(cb, new object[] { owner, message });
				}
				catch { }
			}
			else
				MessageBox.Show(owner, message, "Unexpected error ocurred!", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Filter: None logs nothing, Extreme logs all, Important logs only Error, Errors logs
		/// Error and Warning; any other LogType value logs nothing. For example, LogType Errors
		/// with an Information event is dropped. The disconnected branch comes first, but
		/// LogEventLocally applies the same filter.
		/// </summary>
		public static void LogEventIntoDatabase(EventLogEntryType eventType, string module, string description, string extraInfo = "", Department department = null, Order order = null, string userName = "")
		{
			if (m_WorkDisconnected)
			{
				LogEventLocally(eventType, module, description, extraInfo, department, order, userName);
				return;
			}

			try
			{
				if (LogType == LogType.None)
					return;
				if (LogType == LogType.Extreme ||
					(LogType == LogType.Important && eventType == EventLogEntryType.Error) ||
					(LogType == LogType.Errors && (eventType == EventLogEntryType.Error || eventType == EventLogEntryType.Warning)))
				{
					Event evt = new Event();
					evt.EventType = eventType;
					evt.EventDate = DateTime.Now;
					// Resolves "LocalHost" to its host name, then resolves that name for
					// addresses; the loop does not break, so the last IPv4 address wins, and the
					// text stays empty if there is none.
					IPHostEntry hostEntry = Dns.GetHostEntry(Dns.GetHostEntry("LocalHost").HostName);
					IPAddress[] lstAddress = hostEntry.AddressList;

					string strIPAddress = string.Empty;
					foreach (IPAddress address in lstAddress)
					{
						if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
							strIPAddress = address.ToString();
					}

					// Host text has the form "name (ip)" followed by two spaces.
					evt.Host = Dns.GetHostEntry("LocalHost").HostName + " (" + strIPAddress + ")  ";
					// Keeps the friendly name up to its first dot, so "App.exe" becomes "App".
					evt.ApplicationName = AppDomain.CurrentDomain.FriendlyName.Split('.')[0];
					evt.Module = module;
					// A null description throws here and lands in the final catch, so the event is
					// not written.
					evt.Description = description.Trim();
					evt.ExtraInfo = string.IsNullOrEmpty(extraInfo) ? string.Empty : extraInfo.Trim();
					evt.Department = department;
					evt.Order = order;
					evt.UserName = userName;
					evt.Write();
				}
			}
			//SQLServer is stopped
			catch (System.Data.SqlClient.SqlException exc)
			{
				// Only these four SQL error numbers divert the event to the local file; any other
				// SqlException, and any other exception, drops the event silently.
				if (exc.Number == 11 || exc.Number == 17142 || exc.Number == 17 || exc.Number == 2)
				{
					LogEventLocally(eventType, module, description, extraInfo, department, order, userName);
				}
			}
			catch (Exception)
			{ }
		}

		public static void LogEventLocally(EventLogEntryType eventType, string module, string description, string extraInfo)
		{
			LogEventLocally(eventType, module, description, extraInfo, null, null, string.Empty);
		}

		/// <summary>
		/// The file-backed dataset is loaded once and cached in m_LocalErrorsDataSet. Each accepted
		/// event rewrites the whole file, so it grows until MoveEventsIntoDatabase clears it.
		/// </summary>
		public static void LogEventLocally(EventLogEntryType eventType, string module, string description, string extraInfo, Department department, Order order, string userName)
		{
			if (LogType == LogType.None)
				return;
			if (LogType == LogType.Extreme ||
				(LogType == LogType.Important && eventType == EventLogEntryType.Error) ||
				(LogType == LogType.Errors && (eventType == EventLogEntryType.Error || eventType == EventLogEntryType.Warning)))
			{
				if(m_LocalErrorsDataSet == null)
					m_LocalErrorsDataSet = GetLocalEventsDataSet();

                object dep = DBNull.Value;
                if (department != null)
                    dep = department.ID;

                object ord = DBNull.Value;
                if (order != null)
                    ord = order.ID;

                // If loading failed, the event is lost; the field stays null, so the next call
                // retries loading.
                if (m_LocalErrorsDataSet == null)
					return;

				// Values are positional and must follow the column order built in
				// GetLocalEventsDataSet. The host here uses the first address of any family,
				// unlike the IPv4 pick in the database path.
				m_LocalErrorsDataSet.Tables["Events"].Rows.Add(new object[] {(int)eventType, DateTime.Now,
								Dns.GetHostEntry("LocalHost").HostName + " (" + Dns.GetHostEntry(Dns.GetHostEntry("LocalHost").HostName).AddressList[0].ToString() + ")  ",
								AppDomain.CurrentDomain.FriendlyName.Split('.')[0],module,description,extraInfo,dep,ord, userName});
				// The Logs folder is created on first use so that WriteXml has a directory to
				// write into.
				DirectoryInfo dirInfo = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + @"\Logs");
				if (!dirInfo.Exists)
					dirInfo.Create();
				// Writing the schema lets GetLocalEventsDataSet read it back with ReadSchema and
				// restore the column types.
				m_LocalErrorsDataSet.WriteXml(AppDomain.CurrentDomain.BaseDirectory + @"\Logs\EventsLog.Log", XmlWriteMode.WriteSchema);
			}
		}

		/// <summary>
		/// Reads the file afresh rather than the cached dataset and writes every row inside one
		/// transaction. On any failure it rolls back, keeping both the file and the cache. Only
		/// after the commit are the file deleted and the cache cleared.
		/// </summary>
		public static void MoveEventsIntoDatabase()
		{
			Thread.Sleep(500);
			// With no file present this is an empty schema-only dataset, so the loop does nothing
			// and the empty transaction still commits.
			DataSet dsErrors = GetLocalEventsDataSet();
			if (dsErrors == null)
				return;

			bool doSuccess = false;
			try
			{
				DBAccess.BeginTransaction();
				foreach (DataRow row in dsErrors.Tables["Events"].Rows)
				{
					Event evt = new Event();
					evt.EventType = (EventLogEntryType)row["EventType"];
					evt.EventDate = Convert.ToDateTime(row["EventDate"]);
					string value = row["Host"].ToString();
					// A host longer than 50 characters is cut to its first 49, so a 60-character
					// host keeps 49; exactly 50 passes unchanged.
					evt.Host = value.Length > 50 ? value.Substring(0, 49) : value;
					evt.ApplicationName = row["ApplicationName"].ToString();
					evt.Module = row["Module"].ToString();
					value = row["Description"].ToString();
					// The same rule applies with 3000 and 2999: a 3500-character description keeps
					// 2999 characters.
					evt.Description = value.Length > 3000 ? value.Substring(0, 2999) : value;

					value = row["ExtraInfo"].ToString();
					evt.ExtraInfo = value.Length > 3000 ? value.Substring(0, 2999) : value;

					// DBNull in the file means no department or order was recorded, so the event's
					// default is left alone.
					if (row["DepartmentID"] != DBNull.Value)
						evt.Department.ID = Convert.ToInt32(row["DepartmentID"]);

					if (row["OrderID"] != DBNull.Value)
						evt.Order.ID = Convert.ToInt32(row["OrderID"].ToString());
					evt.UserName = row["UserName"].ToString();
					evt.Write();
				}
				DBAccess.CommitTransaction();
				FileInfo fileInfo = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + @"\Logs\EventsLog.Log");
				if (fileInfo.Exists)
					fileInfo.Delete();
				doSuccess = true;
			}
			catch (Exception)
			{
				try
				{
					DBAccess.RollbackTransaction();
				}
				catch
				{
				}
			}

			// Clearing the cache makes the next local event start from a fresh schema instead of
			// re-adding rows that were already moved.
			if (doSuccess)
				m_LocalErrorsDataSet = null;
		}

		/// <summary>
		/// Returns the logged events if the file exists, otherwise a new empty Events table. Any
		/// read error, such as malformed XML, yields null, which callers treat as "cannot log
		/// locally".
		/// </summary>
		public static DataSet GetLocalEventsDataSet()
		{
			try
			{
				FileInfo fileInfo = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + @"\Logs\EventsLog.Log");
				if (fileInfo.Exists)
				{
					DataSet dataSet = new DataSet();
					dataSet.ReadXml(fileInfo.FullName, XmlReadMode.ReadSchema);
					return dataSet;
				}
				else
				{
					DataSet ds = new DataSet("Events");
					DataTable dt = new DataTable("Events");
					dt.Columns.Add("EventType", System.Type.GetType("System.Int32"));
					dt.Columns.Add("EventDate", System.Type.GetType("System.DateTime"));
					dt.Columns.Add("Host", System.Type.GetType("System.String"));
					dt.Columns.Add("ApplicationName", System.Type.GetType("System.String"));
					dt.Columns.Add("Module", System.Type.GetType("System.String"));
					dt.Columns.Add("Description", System.Type.GetType("System.String"));
					dt.Columns.Add("ExtraInfo", System.Type.GetType("System.String"));
					dt.Columns.Add("DepartmentID", System.Type.GetType("System.Int32"));
					dt.Columns.Add("OrderID", System.Type.GetType("System.Int32"));
					dt.Columns.Add("UserName", System.Type.GetType("System.String"));
					ds.Tables.Add(dt);
					return ds;
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		public static void InitializeSocketClients(string setting)
		{
			InitializeSocketClients(setting, null);
		}

		public static void InitializeSocketClients(string setting, string settingValue)
		{
			InitializeSocketClients(setting, settingValue, null);
		}

		public static void InitializeSocketClients(string setting, string settingValue, string delimiter)
		{
			try
			{
				string[] hosts;
				if (string.IsNullOrEmpty(settingValue))
				{
					if (BOLibrary.CurrentApplication == TelreTiaApps.TelreTiaDeviceAgent || BOLibrary.CurrentApplication == TelreTiaApps.TelreTiaCommonWebService)
						//For DeviceAgent
						hosts = DBAccess.GetDBSettings(0, ComputerNameInRealEnvironment + " " + setting, string.Empty).Split(',');
					else
					{
						if (setting == "DeviceManagerIPs")
						{
							hosts = DBAccess.GetDBSettings(0, ComputerNameInRealEnvironment + " " + setting, string.Empty).Split(',');
							if (hosts[0].Length == 0)
								hosts = DBAccess.GetDBSettings(BOLibrary.CurrentDepartment.ID, setting, "127.0.0.1:8001").Split(',');
						}
						else
							hosts = DBAccess.GetDBSettings(0, ComputerNameInRealEnvironment + " " + setting, "127.0.0.1:8001").Split(',');						
					}
				}
				else
					hosts = settingValue.Split(',');

                // With an explicit settingValue, only the key equal to the whole string is
                // removed; each client added below also replaces its own key.
                if (string.IsNullOrEmpty(settingValue))
                {
                    foreach (string host in hosts)
                        SocketClients.Remove(host);
                }
                else
                    SocketClients.Remove(settingValue);

                foreach (string host in hosts)
				{
					if (host.Length == 0)
						continue;

					SocketClient client;
					if (delimiter == null)
						client = new SocketClient();
					else
						client = new SocketClient(delimiter);

					// Every entry needs a port after the colon. An entry without one throws at
					// Convert.ToInt32, and the outer catch shows the error and skips the remaining
					// hosts.
					string[] parsedHost = host.Split(':');
					// "local" or loopback maps to 127.0.0.1. Four or more dot-separated parts are
					// used as a literal address. Anything else goes through DNS, where the first
					// IPv4 address wins, and a DNS failure leaves the address empty so the entry
					// is skipped.
					if (parsedHost[0].ToLower() == "local" || parsedHost[0].ToLower() == "127.0.0.1")
						client.SocketIPAddress = "127.0.0.1";
					else
						if (parsedHost[0].Split('.').Length > 3) //only IP address format, not a doman name 
						client.SocketIPAddress = parsedHost[0];
					else
					{
						try
						{
							IPHostEntry hostEntry = Dns.GetHostEntry(parsedHost[0]);
							if (hostEntry.AddressList != null && hostEntry.AddressList.Length > 0)
							{
								foreach (IPAddress address in hostEntry.AddressList)
								{
									if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
									{
										client.SocketIPAddress = address.ToString();
										break;
									}
								}
							}
						}
						catch (System.Net.Sockets.SocketException)
						{}
					}

					if (!string.IsNullOrEmpty(client.SocketIPAddress))
					{
						client.SocketTCPPort = Convert.ToInt32(parsedHost[1]);
						client.Start();
						SocketClients.Remove(client.SocketIPAddress + ":" + client.SocketTCPPort.ToString());
						SocketClients.Add(client.SocketIPAddress + ":" + client.SocketTCPPort.ToString(), client);
					}
				}
			}
			catch(Exception exc)
			{
				// Errors are shown to the user, not rethrown, so callers continue with whatever
				// clients were added.
				MessageBox.Show(exc.Message);
			}
		}

		#region Environment
		/// <summary>
		/// Defaults to the machine name, overridden by CLIENTNAME from the Citrix ICA session key
		/// when present. If that key is missing, the null-conditional leaves the name as is. If the
		/// key exists without the value, ToString throws and the per-user fallback runs.
		/// </summary>
		public static string ComputerNameInRealEnvironment
		{
			get
			{
				if (!string.IsNullOrEmpty(m_ComputerName))
					return m_ComputerName;

				m_ComputerName = Environment.MachineName;
				try
				{
					RegistryKey HKCU = Registry.LocalMachine.OpenSubKey(@"Software\Citrix\Ica\Session");
					string compName = HKCU?.GetValue("CLIENTNAME").ToString();
					if(!string.IsNullOrEmpty(compName))
						m_ComputerName = compName;
					HKCU?.Close();
				}
				catch
				{
					// Scans each HKCU Volatile Environment subkey for CLIENTNAME, and the first
					// non-empty one wins. A subkey lacking the value throws and ends the scan,
					// keeping the machine name.
					try
					{
						Microsoft.Win32.RegistryKey HKCU = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Volatile Environment");

						string[] subKeys = HKCU.GetSubKeyNames();
						foreach (string subKey in subKeys)
						{
							Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Volatile Environment\" + subKey);
							string compName = Key.GetValue("CLIENTNAME").ToString();
							if (!string.IsNullOrEmpty(compName))
							{
								m_ComputerName = compName;
								Key.Close();
								break;
							}
							Key.Close();
						}
						HKCU.Close();
					}
					catch
					{
					}
				}
				return m_ComputerName;
			}
		}

		/// <summary>
		/// Forces the next ComputerNameInRealEnvironment read to query the registry again.
		/// </summary>
		public static void ResetComputerName()
		{
			m_ComputerName = string.Empty;
		}
		#endregion

		#region Framework
		/// <summary>
		/// Reads TargetFrameworkAttribute from the assembly containing this class; if the attribute
		/// is absent, the cast gives null and the property throws NullReferenceException.
		/// </summary>
		public static string NETFrameworkVersion
		{
			get
			{
				var frameworkAttr = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Runtime.Versioning.TargetFrameworkAttribute), false).SingleOrDefault() as System.Runtime.Versioning.TargetFrameworkAttribute;
				return frameworkAttr.FrameworkDisplayName;
			}
		}
		#endregion

		#region License Registration/Renewal
		
		public static bool ValidateApplication()
		{
			return LicenseManager.ValidateApplication();
		}

		public static LicenseAction LastLicenseAction
		{
			get{ return LicenseManager.LastLicenseAction; }
			set{ LicenseManager.LastLicenseAction = value; }
		}

		/// <summary>
		/// The flag is set before validation so the validation call sees it.
		/// </summary>
		public static void ForceRegister()
		{
			LicenseManager.ForceRegister = true;
			ManagerLibrary.ValidateApplication();
		}
		
		/// <summary>
		/// Sets the flag, validates, then explicitly calls RenewLicense, in that order.
		/// </summary>
		public static void ForceRenew()
		{
			LicenseManager.ForceRenew = true;
			ManagerLibrary.ValidateApplication();
			LicenseManager.RenewLicense();
		}
		#endregion
	}
}
