/*
 * Runs a moisture-measuring device on top of the shared Device base. The constructor sets a serial
 * communicator and adds the MoistureReader table to DeviceConfiguration. Load restores Class and
 * may switch to a TCP/IP communicator, and Save writes Class back. Start attaches to the
 * communicator's incoming data, starts it, then either fixes Stability for two named classes or
 * sends an identification query; Stop undoes this. Each incoming data event raises
 * MoistureAquired, while command results and measurements sit in fields that callers read and
 * reset through properties and the Get/Reset methods.
 */
using System;
using System.Data;

using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
	public class MoistureReader : Device
	{
		//Event and Delegate declarations
		public event MoistureReaderEventHandler MoistureAquired;

		//Class level variables
		private MoistureReaderStatuses m_MoistureReaderStatus;
		private MoistureReaderStatuses m_PreviousStatus;
		private DeviceStatus m_PreviousDeviceStatus;
		private string m_Make;
		private string m_Model;
		private string m_SoftwareVersion; 
		private string m_SerialNumber;
		private string m_LastCommand;
		private string m_CommandResults;
		private string m_ErrorMessage;
		private decimal m_MoisturePercentage;
		private decimal m_TestWeight;
		private decimal m_Temperature;
		private int m_Stability;
		private string m_MoistureID;
		private string m_Class;

		public MoistureReader()
		{
			//Initial values
			m_PreviousStatus = MoistureReaderStatuses.Disconnected;
			m_PreviousDeviceStatus = DeviceStatus.Disconnected;
			m_Make = string.Empty;
			m_Model = string.Empty;
			m_SoftwareVersion = string.Empty;
			m_SerialNumber = string.Empty;
			m_LastCommand = string.Empty;
			m_CommandResults = string.Empty;
			m_ErrorMessage = string.Empty;
			// -99.9 marks a value never read, while ResetResults uses -1, so the two states differ
			// by value.
			m_MoisturePercentage = -99.9M;
			m_TestWeight = 0;
			m_Temperature = 0;
			m_Stability = 0;
			m_MoistureID = string.Empty;
			m_Class = string.Empty;

			//Inherited properties
			DeviceType = DeviceType.MoistureReader;
			DeviceClass = new MoistureReaderClass();
			// Serial is the default; Load swaps in a TCP/IP communicator when the saved
			// configuration asks for one.
			HardwareCommunicator = new MoistureReaderHardwareSerialCommunicator();

			//Tables
			MoistureReaderDefinition definition = new MoistureReaderDefinition();
			DataTable table = definition.Tables["MoistureReader"];
			// A DataTable can belong to only one DataSet, so it is removed from the definition
			// before Add, which would otherwise throw.
			definition.Tables.Remove(table);
			DeviceConfiguration.Tables.Add(table);
		}

		public override void Load()
		{
			base.Load();

			// Without a FileName nothing was loaded, and the serial communicator from the
			// constructor stays.
			if (FileName == null) return;

			DataTable table = DeviceConfiguration.Tables["MoistureReader"];
			// Enum.Parse throws for text matching no CommunicationType name; this read and the
			// ones below need row 0 to exist.
			CommunicationType communicationType = (CommunicationType)Enum.Parse(typeof(CommunicationType), DeviceConfiguration.Tables["Device"].Rows[0]["CommunicationType"].ToString());

			if (communicationType == CommunicationType.TCPIP)
			{
				DataTable hardwareCommunicator = DeviceConfiguration.Tables["HardwareTCPIPCommunicator"];
				// Start subscribes to whichever communicator is current, so if Load runs after
				// Start the handler stays on the old one.
				HardwareCommunicator = new MoistureReaderTCPIPCommunication();
				(HardwareCommunicator as HardwareTCPIPCommunicator).IPAddress = hardwareCommunicator.Rows[0]["IPAddress"].ToString();
				(HardwareCommunicator as HardwareTCPIPCommunicator).TCPPort = Convert.ToInt32(hardwareCommunicator.Rows[0]["TCPPort"]);
			}

			Class = table.Rows[0]["Class"].ToString();
		}

		public override void Save()
		{
			DataTable table = DeviceConfiguration.Tables["MoistureReader"];
			// Adds row 0 on a new, empty configuration so the assignment below has a row; Class is
			// set before base.Save so it gets written.
			if (table.Rows.Count == 0) table.Rows.Add(table.NewRow());

			table.Rows[0]["Class"] = Class;

			base.Save();
		}

		public override void Start()
		{
			try
			{
				if (IsStarted) return;		//Already started

				// Attached before the communicator starts, so data arriving at once still raises
				// MoistureAquired.
				HardwareCommunicator.DataReceived += new EventHandler(HardwareCommunicator_DataReceived);
				HardwareCommunicator.Start();

				base.Start();

				EDLibrary.UseMoistureReader = true;
				System.Threading.Thread.Sleep(100);

				// These two classes get Stability 1 without any query; every other class is sent
				// the identification command and its Stability is left unchanged here.
				if(Class == "DICKEY-john GAC2100" || Class == "Perten AM 5200-A")
				{	// Automatically sets the Stability to 1.
					Stability = 1;
				}
				else
				{
					WriteCommand("*IDN?");			//Retrieve device information
				}

				// With the earlier pause, Start blocks for about 1.1 s.
				System.Threading.Thread.Sleep(1000);

				ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.SuccessAudit, Name, "Moisture reader started", string.Empty, null, null, string.Empty);
			}
			catch (Exception ex)
			{
				// Failures are logged with message and stack trace, then rethrown to the caller.
				ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.Error, Name, ex.Message, ex.StackTrace, null, null, string.Empty);
				throw ex;
			}
		}

		public override void Stop()
		{
			try
			{
				if (IsStarted == false) return;		//Already stopped

				// Mirrors Start: the two classes whose Stability was set automatically go back to
				// 0.
				if (Class == "DICKEY-john GAC2100" || Class == "Perten AM 5200-A")
				{	// Automatically set the Stability to 0
					Stability = 0;
				}

				// A new delegate still detaches the one added in Start, because delegate removal
				// matches by target and method.
				HardwareCommunicator.DataReceived -= new EventHandler(HardwareCommunicator_DataReceived);
				HardwareCommunicator.Stop();

				base.Stop();

				m_PreviousStatus = MoistureReaderStatuses.Disconnected;

				ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.SuccessAudit, Name, "Moisuter reader stopped", string.Empty, null, null, string.Empty);
			}
			catch (Exception ex)
			{
				ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.Error, Name, ex.Message, ex.StackTrace, null, null, string.Empty);
				throw ex;
			}
		}

		private void m_LogTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e) 
		{
		}

		private void HardwareCommunicator_DataReceived(object sender, EventArgs e)
		{
			// Only ReadingComplete is signalled and nothing is parsed here, so listeners read the
			// result properties themselves.
			if (MoistureAquired != null) MoistureAquired(this, new MoistureReaderEventArgs(MoistureReaderEvents.ReadingComplete));
		}

		/// <summary>
		/// Each command is terminated with CR LF; it goes out on the serial or the TCP/IP link.
		/// </summary>
		public void WriteCommand(string command)
		{
			HardwareCommunicator.Write((command + '\r' + '\n'));
		}

		public string GetResults()
		{
			return m_CommandResults;
		}

		public string GetMoistureID()
		{
			return m_MoistureID.ToString();
		}
		public string CheckForErrors()
		{
			return m_ErrorMessage;
		}

		public void ResetResults()
		{
			// Sets the measurements to -1 but leaves CommandResults; ResetData clears only
			// CommandResults.
			m_MoisturePercentage = -1M;
			m_Temperature = -1M;
			m_TestWeight = -1M;
		}

		public void ResetData()
		{
			CommandResults = string.Empty;
		}

		public int GetStability()
		{
			return m_Stability;
		}

		#region Properties
		public MoistureReaderStatuses MoistureReaderStatus
		{
			get { return m_MoistureReaderStatus; }
			set { m_MoistureReaderStatus = value; }
		}

		public string Make
		{
			get { return m_Make; }
			set { m_Make = value; }
		}

		public string Model
		{
			get { return m_Model; }
			set { m_Model = value; }
		}
		public string SoftwareVersion
		{
			get { return m_SoftwareVersion; }
			set { m_SoftwareVersion = value; }
		}

		public string SerialNumber
		{
			get { return m_SerialNumber; }
			set { m_SerialNumber = value; }
		}

		public string LastCommand
		{
			get { return m_LastCommand; }
			set { m_LastCommand = value; }
		}

		public string CommandResults
		{
			get { return m_CommandResults; }
			set { m_CommandResults = value; }
		}

		public string ErrorMessage
		{
			get { return m_ErrorMessage; }
			set { m_ErrorMessage = value; }
		}

		public decimal MoisturePercentage
		{
			get { return m_MoisturePercentage; }
			set { m_MoisturePercentage = value; }
		}

		public decimal TestWeight
		{
			get { return m_TestWeight; }
			set { m_TestWeight = value; }
		}

		public decimal Temperature
		{
			get { return m_Temperature; }
			set { m_Temperature = value; }
		}
		public string MoistureID
		{
			get { return m_MoistureID; }
			set { m_MoistureID = value; }
		}

		public int Stability
		{
			get { return m_Stability; }
			set { m_Stability = value; }
		}

		public string Class
		{
			get { return m_Class; }
			set { m_Class = value; }
		}
		#endregion

		#region Signals
		public void WeighingComplete()
		{
			// The shorter overloads forward with orderID 0 and Directions.Unknown as defaults.
			WeighingComplete(0, Directions.Unknown);
		}

		public void WeighingComplete(int orderID)
		{
			WeighingComplete(orderID, Directions.Unknown);
		}

		public void WeighingComplete(int orderID, Directions terminalDirection)
		{
		}
		#endregion
	}
}//Close Namespace
