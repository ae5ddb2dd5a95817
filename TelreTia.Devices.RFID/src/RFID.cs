using System;
using System.IO;
using System.Data;
using System.Diagnostics;
using System.Timers;
using System.Threading;
using RfidApiLib;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AppManagement;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
	public class RFID : Device
	{
		#region Constructor

		public RFID()
		{
			DeviceType = DeviceType.RFID;
			// A DataTable can belong to only one DataSet, so it must be removed from the
			// definition before being added to DeviceConfiguration.
			RFIDDefinition d = new RFIDDefinition();
			DataTable table = d.Tables["RFID"];
			d.Tables.Remove(table);
			DeviceConfiguration.Tables.Add(table);
			timerEPC.Enabled = false;
			timerISO.Enabled = false;
			this.m_RFIDController = new RFIDController(this);
			// No handler can be attached during construction, so only an override of OnRFIDTrigger
			// sees this event.
			OnRFIDTrigger(new RFIDEventArgs(RFIDEvents.RFIDLoaded));
		}

		#endregion Constructor

		#region Event Handlers

		#region base.RFID Specific Event(s)


		public event RFIDEventHandler ShowText;
		public event RFIDEventHandler ShowMessage;
		public event RFIDEventHandler RFIDLoaded;
		public event RFIDEventHandler SettingsChanged;
		public event RFIDEventHandler ShowLog;

		protected virtual void OnRFIDTrigger(RFIDEventArgs e)
		{
			// ShowMessage and ShowLog are not raised from here.
			switch (e.Event)
			{
				case RFIDEvents.TextChanged:
					if (ShowText != null)
						ShowText(this, e);
					break;
				case RFIDEvents.RFIDLoaded:
					if (RFIDLoaded != null)
						RFIDLoaded(this, e);
					break;
				case RFIDEvents.SettingsChanged:
					if (SettingsChanged != null)
						SettingsChanged(this, e);
					break;
			}

		}

		#endregion 

		#region Presentation Event(s)
		private void RFID_ShowLog(RFID sender, RFIDEventArgs e)
		{
			if (ShowLog != null)
				ShowLog(sender, e);
		}
		#endregion
		#endregion Event Handlers

		#region Properties

		//property to access the status of RFID objects
		public RFIDStatuses RFIDStatuses
		{
			get { return m_RFIDStatus; }
			set
			{
				m_RFIDStatus = value;
				OnRFIDTrigger(new RFIDEventArgs(RFIDEvents.SettingsChanged));
			}
		}

		//property to access the Text property of RFID objects
		public string Text
		{
			get { return m_Text; }
			set
			{
				m_Text = value;
				OnRFIDTrigger(new RFIDEventArgs(RFIDEvents.SettingsChanged));
			}
		}

		//property to access the Message property of RFID objects
		public string Message
		{
			get
			{
				// Every read raises SettingsChanged, so a SettingsChanged handler that reads
				// Message re-enters itself.
				OnRFIDTrigger(new RFIDEventArgs(RFIDEvents.SettingsChanged));
				return m_RFIDStatus.ToString();
			}
		}

		//property to access the Scale property of RFID objects
		public Scale Scale
		{
			get { return m_Scale; }
			set
			{
				m_Scale = value;
				OnRFIDTrigger(new RFIDEventArgs(RFIDEvents.SettingsChanged));
			}
		}

		//property to access the rfidController property of RFID objects
		public RFIDController RFIDController
		{
			get { return m_RFIDController; }
		}

		//property to access the COMPort property of RFID objects
		public string CommPort
		{
			get { return m_CommPort; }
			set { m_CommPort = value; }
		}

		//property to access the TCPPort property of RFID objects
		public string TCPPort
		{
			get { return m_TCPPort; }
			set { m_TCPPort = value; }
		}

		//property to access the IPAddress property of RFID objects
		public string IPAddress
		{
			get { return m_IPAddress; }
			set { m_IPAddress = value; }
		}

		//property to access the ReaderAddr property of RFID objects
		public string ReaderAddr
		{
			get { return m_ReaderAddr; }
			set { m_ReaderAddr = value; }
		}

		//property to access the BaudRate property of RFID objects
		public string BaudRate
		{
			get { return m_BaudRate; }
			set { m_BaudRate = value; }
		}

		//property to access the OutputPort property of RFID objects
		public string OutputPort
		{
			get { return m_OutputPort; }
			set { m_OutputPort = value; }
		}

		//property to access the FirmwareVersion property of RFID objects
		public string FirmwareVersion
		{
			get { return m_FirmwareVersion; }
			set { m_FirmwareVersion = value; }
		}

		//property to access the Antena property of RFID objects
		public string Antena
		{
			get { return m_Antena; }
			set { m_Antena = value; }
		}

		//property to access the Power property of RFID objects
		public byte Power
		{
			get{ return m_Power;}
			set{ m_Power = Convert.ToByte(value);}
		}

		//property to access the Frequency property of RFID objects
		public byte Frequncy
		{
			// Set only through GetRF or SetRF.
			get { return m_Frequency; }
		}

		//property to access the CARD_ID property of RFID objects
		public string CARD_ID
		{
			get { return m_CARD_ID; }
			set { m_CARD_ID = value; }
		}

		//property to access the ReadTime property of RFID objects
		public int ReadTime
		{
			get { return m_ReadTime; }
			set { m_ReadTime = value; }
		}

		//property to access the ReadInterval property of RFID objects
		public int ReadInterval
		{
			get { return m_ReadInterval; }
			set { m_ReadInterval = value; }
		}

		//property to access the TagCount property of RFID objects
		public int TagCount
		{
			get { return m_TagCount; }
			// Any assignment resets the count to 0, whatever value is given.
			set { m_TagCount = 0; }
		}

		//property to access the AutoWeighing property of RFID objects
		public bool AutoWeighing
		{
			get { return m_AutoWeighing; }
			set
			{
				m_AutoWeighing = value;
				OnRFIDTrigger(new RFIDEventArgs(RFIDEvents.SettingsChanged));
			}
		}

		//property to access the PrintTicket property of RFID objects
		public bool PrintTicket
		{
			get { return m_PrintTicket; }
			set { m_PrintTicket = value; }
		}

		//property to access the ConnType property of RFID objects
		public string ConnType
		{
			get { return m_ConnType; }
			set { m_ConnType = value; }
		}

		//property to access the CardType property of RFID objects
		public string CardType
		{
			get { return m_CardType; }
			set { m_CardType = value; }
		}
		#endregion

		#region methods

		//start the rfid system over serial
		public void StartSerial(string cardType, string commPort)
		{
			try
			{
				if (IsStarted)
					return;
				if (!OpenCommPort(commPort))
				{
					try
					{
						LogRFID("EVENT: Unable to open port: " + commPort);
					}
					catch
					{

					}
					return;
				}

				// Spaces are removed before the case-sensitive match, so "EPC GEN2" selects EPC.
				// Any other value, empty included, selects ISO.
				if (cardType.Replace(" ", "") == CardTypes.EPCGEN2.ToString())
				{
					timerEPC.Start();

					// Each start adds one Elapsed handler and Stop removes one. Stop must get the
					// same card type used to start, or that timer's handler stays attached and a
					// later start adds a second.
					this.timerEPC.Elapsed += new ElapsedEventHandler(this.timerEPC_Tick);
					GetEPCID();
				}
				else
				{
					timerISO.Start();

					this.timerISO.Elapsed += new ElapsedEventHandler(this.timerISO_Tick);
					GetISOID();
				}

				this.Start();
				ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, Name, "RFID started", string.Empty, null, null, string.Empty);
			}
			catch (Exception ex)
			{
				ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, Name, ex.Message, ex.StackTrace, null, null, string.Empty);
				// The stack trace is logged before rethrowing, because throw ex makes callers see
				// the trace begin in this method.
				throw ex;
			}
		}

		//start the rfid system over tcpip
		public void StartTCPIP(string cardType, string tcpPort, string IPAddress)
		{
			try
			{
				if (IsStarted)
					return;
				else if (!TCPConnect(IPAddress, tcpPort))
				{
					LogRFID("EVENT: Unable to open port: " + tcpPort);
					return;
				}

				if (cardType.Replace(" ", "") == CardTypes.EPCGEN2.ToString())
				{
					timerEPC.Start();

					this.timerEPC.Elapsed += new ElapsedEventHandler(this.timerEPC_Tick);
					LogRFID("EVENT: Timer EPC has been started.");
					GetEPCID();
				}
				else
				{
					timerISO.Start();

					this.timerISO.Elapsed += new ElapsedEventHandler(this.timerISO_Tick);
					LogRFID("EVENT: Timer ISO has been started.");
					GetISOID();
				}

				this.Start();
				ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, Name, "RFID started", string.Empty, null, null, string.Empty);
			}
			catch (Exception ex)
			{
				ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, Name, ex.Message, ex.StackTrace, null, null, string.Empty);
				throw ex;
			}
		}

		//stop the rfid system
		public void Stop(string cardType)
		{
			try
			{
				if (!IsStarted)
					return;

				CloseCommPort();
				if (m_TcpConnected)
					TCPDisconnect();

				if (cardType.Replace(" ", "") == CardTypes.EPCGEN2.ToString())
				{
					timerEPC.Stop();
					m_EpcReading = 0;

					// Removing with a new delegate works because delegates compare equal by target
					// and method.
					this.timerEPC.Elapsed -= new ElapsedEventHandler(this.timerEPC_Tick);
					LogRFID("EVENT: Timer EPC has been stopped.");
				}
				else
				{
					timerISO.Stop();
					m_IsoReading = 0;

					this.timerISO.Elapsed -= new ElapsedEventHandler(this.timerISO_Tick);
					LogRFID("EVENT: Timer ISO has been stopped.");
				}

				this.Stop();
				ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, Name, "RFID stopped", string.Empty, null, null, string.Empty);
			}
			catch (Exception ex)
			{
				ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, Name, ex.Message, ex.StackTrace, null, null, string.Empty);
				throw ex;
			}
		}

		//load/read the rfid settings from disk
		public override void Load()
		{
			base.Load();

			if (FileName == null)
				return;

			DataTable t = DeviceConfiguration.Tables["RFID"];
			// Row 0 must exist. The saved scale file name is matched against each scale's Guid
			// after stripping the device extension, so it must be the Guid plus that extension.
			if (t.Rows[0]["Scale"] != DBNull.Value && t.Rows[0]["Scale"].ToString().Length > 0)
			{
				//set the pointer of the scale
				foreach (Scale sc in RFIDLibrary.Scales.Values)
				{
					if (sc.Guid.ToString() == t.Rows[0]["Scale"].ToString().Replace(DevicesLibrary.GetDeviceExtension(), string.Empty))
					{
						Scale = sc;
						break;
					}
				}
			}

			m_AutoWeighing = t.Columns.Contains("AutoWeighing") && t.Rows[0]["AutoWeighing"] != DBNull.Value ?
				Convert.ToBoolean(t.Rows[0]["AutoWeighing"]) : false;

			m_PrintTicket = t.Columns.Contains("PrintTicket") && t.Rows[0]["PrintTicket"] != DBNull.Value ?
				Convert.ToBoolean(t.Rows[0]["PrintTicket"]) : false;

			Name = t.Columns.Contains("Name") && t.Rows[0]["Name"] != DBNull.Value ?
				Convert.ToString(t.Rows[0]["Name"]) : "";

			m_CommPort = t.Columns.Contains("COMPort") && t.Rows[0]["COMPort"] != DBNull.Value ?
				Convert.ToString(t.Rows[0]["COMPort"]) : "";

			m_BaudRate = t.Columns.Contains("Baudrate") && t.Rows[0]["Baudrate"] != DBNull.Value ?
				Convert.ToString(t.Rows[0]["Baudrate"]) : "";

			m_TCPPort = t.Columns.Contains("TCPPort") && t.Rows[0]["TCPPort"] != DBNull.Value ?
				Convert.ToString(t.Rows[0]["TCPPort"]) : "";

			m_IPAddress = t.Columns.Contains("IPAddress") && t.Rows[0]["IPAddress"] != DBNull.Value ?
				Convert.ToString(t.Rows[0]["IPAddress"]) : "";

			m_CardType = t.Columns.Contains("CardType") && t.Rows[0]["CardType"] != DBNull.Value ?
				Convert.ToString(t.Rows[0]["CardType"]) : "";

			m_Power = t.Columns.Contains("RFPower") && t.Rows[0]["RFPower"] != DBNull.Value ?
				Convert.ToByte(t.Rows[0]["RFPower"]) : Convert.ToByte(0);

			m_ConnType = t.Columns.Contains("ConnType") && t.Rows[0]["ConnType"] != DBNull.Value ?
				Convert.ToString(t.Rows[0]["ConnType"]) : "";

			// A connection type starting with "S" means serial; anything else, empty included,
			// means TCP.
			if (AutoStart)
			{
				if (m_ConnType.StartsWith("S"))
					StartSerial(m_CardType, m_CommPort);
				else
					StartTCPIP(m_CardType, m_TCPPort, m_IPAddress);
			}

			OnRFIDTrigger(new RFIDEventArgs(RFIDEvents.SettingsChanged));
		}

		//save the RFID settings onto disk
		public override void Save()
		{
			DataTable t = DeviceConfiguration.Tables["RFID"];
			if (t.Rows.Count == 0)
				t.Rows.Add(t.NewRow());

			// A default Guid means no scale is linked, stored as an empty string.
			t.Rows[0]["Scale"] = Scale.Guid == default(Guid) ? string.Empty : Scale.FileName;

			t.Rows[0]["AutoWeighing"] = m_AutoWeighing;
			t.Rows[0]["Name"] = Name;
			t.Rows[0]["COMPort"] = CommPort;
			t.Rows[0]["Baudrate"] = BaudRate;
			t.Rows[0]["TCPPort"] = TCPPort;
			t.Rows[0]["IPAddress"] = IPAddress;
			t.Rows[0]["RFPower"] = Power;
			t.Rows[0]["ConnType"] = ConnType.ToString();
			t.Rows[0]["CardType"] = CardType.ToString();
			t.Rows[0]["PrintTicket"] = m_PrintTicket;

			// SetRF pushes the power and the last frequency read from the reader. Any exception is
			// swallowed and the result is ignored, so settings still save when the reader is not
			// connected.
			try
			{
				SetRF(Power, Frequncy);
			}
			catch
			{
			}

			base.Save();
		}

		//get the firmware version
		public bool GetFirmwareVersion()
		{
			// These starting values are replaced only when the reader answers with code 0.
			byte major = 4, minor = 4;
			int errorcode = 0;
			string errstr = "";

			//if the port is open then get the firmware version
			if (this.oRFID.Opened)
			{
				errorcode = this.oRFID.GetFirmwareVersion(ref major, ref minor);
				if (errorcode != 0) return false;
				{
					m_FirmwareVersion = major + "." + minor;
					this.Text = "Version: " + major + "." + minor;
					return true;
				}
			}

			return false;
		}

		//open the serial comm port
		public bool OpenCommPort(string port)
		{
			int errorcode = 0;

			try
			{
				errorcode = this.oRFID.OpenCommPort((port));
				// The status is marked READY before the open result is checked; every failure path
				// below resets it to DISCONNECTED through CloseCommPort.
				m_RFIDStatus = RFIDStatuses.READY;

				if (errorcode != 0)
				{
					LogRFID("EVENT: Unable to open COM port " + port + ".");
					CloseCommPort();
					return false;
				}


				if (!GetRF())
				{
					LogRFID("EVENT: Unable to get RF setting.");
					CloseCommPort();
					return false;
				}

				if (!GetFirmwareVersion())
				{
					LogRFID("EVENT: Unable to get Firmware Version.");
					CloseCommPort();
					return false;
				}

				LogRFID("EVENT: COM Port " + port + " open.");
				return true;
			}
			catch { return false; }
		}

		//close the serial communication port
		public void CloseCommPort()
		{
			timerEPC.Enabled = false;
			timerISO.Enabled = false;
			m_RFIDStatus = RFIDStatuses.DISCONNECTED;
			this.Text = "";
			// This runs on every stop, including TCP, and it is also what a code 4 in either tick
			// calls.
			this.oRFID.ClearIdBuf();
			LogRFID("EVENT: ID Buffer cleared.");
			this.oRFID.CloseCommPort();
			LogRFID("EVENT: COM Port " + CommPort + " closed.");
		}


		//clear the card id buffer
		public void ClearBuffer()
		{
			this.oRFID.ClearIdBuf();
			LogRFID("EVENT: ID Buffer cleared.");
		}


		//connect to the RFID via tcp
		public bool TCPConnect(string address, string port)
		{
			int errorcode = this.oRFID.TcpConnectReader(address, Convert.ToInt32(port));
			// A non-numeric port makes Convert.ToInt32 throw before this point, which StartTCPIP
			// logs and rethrows.
			m_RFIDStatus = RFIDStatuses.READY;

			if (errorcode != 0)
			{
				LogRFID("EVENT: Unable to open TCP Port " + port + " at " + address + ".");
				TCPDisconnect();
				return false;
			}
			else if (!GetFirmwareVersion())
			{
				LogRFID("EVENT: Unable to get Firmware Version.");
				TCPDisconnect();
				return false;
			}
			else if (!GetRF())
			{
				LogRFID("EVENT: Unable to get RF setting.");
				TCPDisconnect();
				return false;
			}
			else
			{
				LogRFID("EVENT: TCP Port " + port + " at " + address + " open.");
				m_TcpConnected = true;
				return true;
			}
		}

		//disconnect from the rfid via tcp
		public void TCPDisconnect()
		{
			this.oRFID.ClearIdBuf();
			LogRFID("EVENT: ID Buffer cleared.");
			this.oRFID.TcpCloseConnect();
			LogRFID("EVENT: TCP Port closed.");
			m_RFIDStatus = RFIDStatuses.DISCONNECTED;
			m_TcpConnected = false;
		}


		//get the rf power
		private bool GetRF()
		{
			byte power = 0, freq = 0;

			//get the rf power
			int errorcode = this.oRFID.GetRf(ref power, ref freq);
			if (errorcode != 0) return false;
			else
			{
				m_Power = power;
				m_Frequency = freq;
				return true;
			}
		}

		//method to set the rf
		public bool SetRF(byte power, byte freq)
		{
			m_Power = power;
			m_Frequency = freq;

			//set the rf power
			int errorcode = this.oRFID.SetRf(m_Power, m_Frequency);
			if (errorcode != 0) return false;
			else return true;
		}

		//read the ISO card
		public string IsoRead(string isoAddr, string isoCount)
		{
			int address, count;
			int i = 0;
			int errorcode = 0;
			byte[] cdata = new byte[32];
			string datastr = "";
			string datastr1 = "";

			try
			{
				address = int.Parse(isoAddr);
				count = int.Parse(isoCount);
			}
			catch (Exception)
			{
				return "";
			}

			// The reader returns 8 bytes per call, and the inner break stops at exactly count
			// bytes. With count 10 the first call adds 8 bytes and the second adds 2, giving 20
			// hex characters. Unparsable arguments or any reader error return "".
			for (i = 0; i < count; i += 8)
			{
				errorcode = this.oRFID.IsoRead((byte)(address + i), ref cdata);
				if (errorcode != 0) return "";

				for (int j = 0; j < 8; j++)
				{
					datastr = string.Format("{0:X2}", cdata[j]);
					datastr1 += datastr;

					if (i + j >= count - 1)
					{
						break;
					}
				}
			}

			if (errorcode != 0)
			{
				return "";
			}

			return datastr1;
		}

		//read an EPC tags data
		public string EpcRead(int membank, int wordptr, int wordcnt)
		{
			string datastr1 = "";
			int errorcode = 0;
			byte[] cdata = new byte[16];
			string datastr;

			errorcode = this.oRFID.EpcRead((byte)(membank), (byte)(wordptr), (byte)(wordcnt), ref cdata);
			if (errorcode != 0) return "";
			else
			{
				// Each word is 2 bytes, so wordcnt 3 yields 6 bytes and 12 hex characters. The
				// buffer holds 16 bytes, which is 8 words.
				for (int j = 0; j < wordcnt * 2; j++)
				{
					datastr = string.Format("{0:X2}", cdata[j]);
					datastr1 += datastr;
				}

				return datastr1;
			}
		}


		public void GetISOID()
		{
			// This is a toggle. The first call clears the reader buffer, zeroes the tag count and
			// polls every 1000 ms, and the next call stops polling.
			if (m_IsoReading == 0)
			{
				this.oRFID.ClearIdBuf();
				m_TagCount = 0;
				m_IsoReading = 1;
				timerISO.Interval = 1000;
				timerISO.Enabled = true;
			}
			else
			{
				timerISO.Enabled = false;
				m_IsoReading = 0;
			}
		}

		//read the ISO ID
		private void timerISO_Tick(object sender, EventArgs e)
		{
			int errorcode, i, j;
			byte[,] cardids = new byte[100, 12];
			byte totalcont = 0;
			string datastr = "";
			string datastr1 = "";

			//check for an error
			errorcode = this.oRFID.IsoMultiTagIdentify(ref cardids, ref totalcont);
			// Code 4 closes the port, which also disables both timers. Any other nonzero code is
			// not acted on, and the tick simply reports no card.
			if (errorcode == 4)
			{
				CloseCommPort();
			}
			else
			{
				//when an ISO16 card is scanned
				if (totalcont > 0)
				{
					// Every tag found in this poll is appended to one string, so the last 8 digits
					// kept by ConvertHexToString come from the last tag. ISO tags contribute their
					// first 8 bytes of the 12-byte row.
					for (i = 0; i < totalcont; i++)
					{
						for (j = 0; j < 8; j++)
						{
							datastr = string.Format("{0:X2} ", cardids[i, j]);
							datastr1 += datastr;
						}
						m_TagCount++;
					}
				}

				//Display the Card ID
				if (datastr1 != string.Empty)
				{
					// The timer is held off while the card ID is published and logged, so a
					// System.Timers.Timer tick on another pool thread cannot overlap this one.
					// Re-enabling it starts a fresh 1 s interval.
					timerISO.Enabled = false;
					this.Text = ConvertHexToString(datastr1);
					m_CARD_ID = ConvertHexToString(datastr1);
					LogRFID("EVENT: Card ID " + m_CARD_ID + " has been read.");
					timerISO.Enabled = true;
				}
			}

			m_CARD_ID = datastr1 != string.Empty ? ConvertHexToString(datastr1) : m_CARD_ID;
		}


		/// <summary>
		/// Same toggle as GetISOID, for the EPC timer.
		/// </summary>
		public void GetEPCID()
		{
			if (m_EpcReading == 0)
			{
				this.oRFID.ClearIdBuf();
				m_TagCount = 0;
				m_EpcReading = 1;
				timerEPC.Interval = 1000;
				timerEPC.Enabled = true;
			}
			else
			{
				timerEPC.Enabled = false;
				m_EpcReading = 0;
			}
		}

		//read the EPC ID
		private void timerEPC_Tick(object sender, EventArgs e)
		{
			int errorcode, i, j;
			byte[,] cardids = new byte[100, 12];
			byte totalcont = 0, cardLen = 0;
			string datastr = "";
			string datastr1 = "";

			//check for an error
			errorcode = oRFID.EpcMultiTagIdentify(ref cardids, ref totalcont, ref cardLen);
			if (errorcode == 4)
			{
				CloseCommPort();
				return;
			}

			//when an EPC card is scanned
			if (totalcont > 0)
			{
				// EPC tags contribute all 12 bytes of their row.
				for (i = 0; i < totalcont; i++)
				{
					for (j = 0; j < 12; j++)
					{
						datastr = string.Format("{0:X2} ", cardids[i, j]);
						datastr1 += datastr;
					}

					m_TagCount++;
				}
			}

			//Display the Card ID
			if (datastr1 != string.Empty)
			{
				timerEPC.Enabled = false;
				this.Text = ConvertHexToString(datastr1);
				m_CARD_ID = ConvertHexToString(datastr1);
				LogRFID("EVENT: Card ID " + m_CARD_ID + " has been read.");
				timerEPC.Enabled = true;
			}

			totalcont = 0;
			cardLen = 0;
		}

		//method to reset the rfid sytem
		public void Reset(string cardType, string connType, string comPort, string IPAddress)
		{
			if (connType.StartsWith("S"))
			{
				this.Stop(cardType);
				// This blocks the calling thread for 5 seconds between stop and restart.
				Thread.Sleep(5000);
				this.StartSerial(cardType, comPort);
				LogRFID("EVENT: COM Port " + comPort + " has been reset.");
			}
			else
			{
				this.Stop(cardType);
				Thread.Sleep(5000);
				// In TCP mode the comPort argument is passed as the TCP port.
				this.StartTCPIP(cardType, comPort, IPAddress);
				LogRFID("EVENT: TCP Port " + comPort + " has been reset.");
			}
		}

		//method to pause scanning of card id's
		public void PauseScanning()
		{
			this.timerEPC.Enabled = false;
			this.timerISO.Enabled = false;
			LogRFID("EVENT: Timers Paused.");
		}

		//method to resume scanning of card id's
		public void ResumeScanning(string cardType)
		{
			if (cardType.Replace(" ", "") == CardTypes.EPCGEN2.ToString())
			{
				this.timerEPC.Enabled = true;
				LogRFID("EVENT: Timer EPC Resumed.");
			}
			else
			{
				this.timerISO.Enabled = true;
				LogRFID("EVENT: Timer ISO Resumed.");
			}
		}

		//convert a string of hex characters into a string of decimal values (last 8 digits)
		private string ConvertHexToString(string str)
		{
			string[] hexBytes = str.Split(' ');
			string newstring = "";
			int newnumb = 0;
			Int32 x;

			foreach (string s in hexBytes)
			{
				if (s != string.Empty)
				{
					x = Convert.ToInt32(s, 16);
					newstring += x.ToString();
					newnumb += x;
				}
			}

			// Each space-separated hex byte becomes its decimal value, the values are joined, and
			// only the last 8 digits are kept. For example "E2 00 1A FF " gives 226, 0, 26 and
			// 255, which join to "226026255" and come back as "26026255". Shorter results are
			// returned whole, and an empty input returns "".
			if (newstring.Length > 8) return newstring.Substring(newstring.Length - 8); else return newstring;
		}

		//converts a string of chars into a string of hex values
		private string ConvertStringToHex(string str)
		{
			char[] ch = str.ToCharArray();
			string newstring = "";
			Int32 x;

			foreach (char c in ch)
			{
				x = Convert.ToInt32(c);
				// Each character becomes its hex code plus a space, so "AB" gives "41 42 ", the
				// same spaced form ConvertHexToString splits.
				newstring += string.Format("{0:X} ", x);
			}

			return (newstring);
		}

		//write a message to the log file of the rfid system
		public void LogRFID(string message)
		{
			string filePath = AppDomain.CurrentDomain.BaseDirectory + "\\Logs\\";
			// One file per device name per day, named with the yyyy.MM.dd date. The whole file is
			// read and rewritten on every call.
			string path = filePath + Name + " " + DateTime.Now.ToString("yyyy.MM.dd") + ".Log";
			int __count = 0;

			DirectoryInfo logDirInfo = new DirectoryInfo(filePath);
			if (!logDirInfo.Exists) logDirInfo.Create();

			RFIDLog rfidLog = new RFIDLog();

			if (File.Exists(path))
				rfidLog.ReadXml(path, XmlReadMode.ReadSchema);

			DataRow _row = rfidLog.Tables[0].NewRow();

			_row["EventDate"] = DateTime.Now;
			_row["Message"] = DateTime.Now.ToString() + "-" + message;

			rfidLog.Tables[0].Rows.Add(_row);

			//Check the rows to ensure that we have no more than 1000 rows of logs.
			try
			{
				// x is how many rows are over the 1000 cap. Each pass looks at the row at __count.
				// An ordinary row is deleted in place, while a row containing "WEIGHING:" is
				// stepped over, so weighing entries outlive the cap. The loop runs x times either
				// way, so fewer than x rows go when weighing rows are skipped.
				for (int x = (rfidLog.Tables[0].Rows.Count - 1000), j = 0; j < x; j++)
				{
					//Remove only ordinary logs
					if (rfidLog.Tables[0].DefaultView[__count].Row["Message"].ToString().Contains("WEIGHING:") == false)
						rfidLog.Tables[0].Rows[__count].Delete();
					else
						__count++;
				}
			}
			catch (Exception)
			{
				//we can get a concurrency error saying that we have records already
			}


			rfidLog.WriteXml(path, XmlWriteMode.WriteSchema);
		}

		#endregion methods

		#region private member(s)

		private RFIDController m_RFIDController;
		private RfidApi oRFID = new RfidApi();
		private Scale m_Scale = new Scale();
		private RFIDStatuses m_RFIDStatus = RFIDStatuses.DISCONNECTED;
		private string m_CommPort = "";
		private string m_TCPPort = "";
		private string m_ReaderAddr = "";
		private string m_BaudRate = "";
		private string m_OutputPort = "";
		private string m_IPAddress = "";
		private string m_FirmwareVersion = "";
		private string m_Antena = "";
		private byte m_Power = 0;
		private byte m_Frequency = 0;
		private string m_CARD_ID = "";
		private int m_ReadTime = 0;
		private int m_ReadInterval = 0;
		private byte m_IsoReading = 0;
		private byte m_EpcReading = 0;
		private int m_TagCount = 0;
		private bool m_AutoWeighing = false;
		private string m_Text = "";
		private System.Timers.Timer timerISO = new System.Timers.Timer();
		private System.Timers.Timer timerEPC = new System.Timers.Timer();
		private string m_ConnType = "";
		private string m_CardType = "";
		private RFIDLog rfidLog = new RFIDLog();
		private bool m_PrintTicket = false;
		private bool m_TcpConnected = false;

		#endregion
	}


	#region RFID Event Args

	//this is the RFID Event that will be interacting with the RFIDs manager.cs.  Note that this part is outside
	//the RFID class, making it accessible to all!
	public class RFIDEventArgs : EventArgs
	{
		private RFIDEvents m_RFIDEvent;
		private string m_RFIDMessage;
		public RFIDEventArgs(RFIDEvents se)
		{
			m_RFIDEvent = se;
		}
		public RFIDEventArgs(RFIDEvents se, string message)
			: this(se)
		{
			m_RFIDMessage = message;
		}
		public RFIDEvents Event
		{
			get
			{
				return m_RFIDEvent;
			}
		}
		public string Message
		{
			get
			{
				return m_RFIDMessage;
			}
		}
	}

	#endregion

	#region class RFIDController {...}

	/*==========================================================================================
	 * class RFIDController
	 * used to listen to the events from the RFIDs and control them accordingly
	 * (=sends commands to the RFIDs)
	 *========================================================================================*/
	public class RFIDController
	{
		private RFID m_RFID;

		#region construction and destruction
		/// <summary>
		/// This only clears the back reference; it holds no unmanaged resource.
		/// </summary>
		~RFIDController()
		{
			m_RFID = null;
		}
		//construction
		public RFIDController(RFID RFID)
		{
			m_RFID = RFID;
		}
		#endregion construction and destruction
	}
	#endregion

}
