/*
 * Turns text from a serial card reader into access decisions. CardReader collects incoming text
 * until a carriage return arrives and can convert a hexadecimal card code to decimal. It then
 * looks the number up in the "Cards" collection, trying each connection string in
 * CardReaderLibrary.DatabaseConnections. The matching card, its department's server and the device
 * manager's schedule decide whether GrantAccess or DenyAccess runs. Both raise events, switch on
 * the configured DigitalIO outputs and start per-group timers, whose elapsed handlers switch the
 * outputs off and raise AccessCompleted. Settings move through the "CardReader" table of the
 * device configuration in Load and Save.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Diagnostics;
using System.Xml.Serialization;

using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Devices.Common;

using TelreTia.Devices.Properties;

namespace TelreTia.Devices
{
	/// <summary>
	/// Shared lookup state. DatabaseConnections holds the connection strings tried in order for
	/// each card. DigitalIOs is searched by Load for the DigitalIO whose Guid matches the saved
	/// reference.
	/// </summary>
	public class CardReaderLibrary
	{
		public static ArrayList DatabaseConnections;

		public static Hashtable DigitalIOs = new Hashtable();
	}
	
	#region Card Reader
	public class CardReader : Device
	{
		private DigitalIO m_DigitalIO;		
		public event CardReaderEventHandler CardAquired;
		public event CardReaderEventHandler AccessGranted;
		public event CardReaderEventHandler AccessDenied;
		public event CardReaderEventHandler AccessCompleted;

		public event CardReaderEventHandler ShowLog;
		public event CardReaderEventHandler ShowError;

		private bool m_HEXReader = false;

		/// <summary>
		/// Output values are DigitalIO output indexes, and -1 leaves that output unused. A group (1
		/// or 2) only acts when its success or failure index is zero or more. The times below are
		/// milliseconds, used as timer intervals.
		/// </summary>
		private int m_Output1Success = -1;
		private int m_Output2Success = -1;

		private int m_Output1Failure = -1;
		private int m_Output2Failure = -1;

		private int m_Output1SuccessTime = 1000;
		private int m_Output2SuccessTime = 1000;

		private int m_Output1FailureTime = 1000;
		private int m_Output2FailureTime = 1000;

		private bool m_HEXReaderAltCode = false;
		/// <summary>
		/// There is one timer per output group, and its interval is reset to the success or failure
		/// time on each decision.
		/// </summary>
		private System.Timers.Timer m_Action1Timer = new System.Timers.Timer();
		private System.Timers.Timer m_Action2Timer = new System.Timers.Timer();

		public CardReader()
		{
			this.DeviceType = DeviceType.CardReader;
			this.HardwareCommunicator = new CardReaderHardwareSerialCommunicator();
			CardReaderDefinition CardReaderDefinition = new CardReaderDefinition();
			System.Data.DataTable Table = CardReaderDefinition.Tables["CardReader"];
			// A DataTable can belong to only one DataSet, so the table is removed from the
			// definition before it is added to DeviceConfiguration.
			CardReaderDefinition.Tables.Remove(Table);
			this.DeviceConfiguration.Tables.Add(Table);
		}
        public bool HEXReaderAltCode
        {
            get { return m_HEXReaderAltCode; }
            set { m_HEXReaderAltCode = value; }
        }
        
        #region IDevice Members

		public override void Start()
		{
			try
			{
				// Repeated Start calls return early, so the DataReceived handler is attached only
				// once.
				if(this.IsStarted) return;
				this.HardwareCommunicator.DataReceived += new EventHandler(HardwareCommunicator_DataReceived);
				this.HardwareCommunicator.Start();

				base.Start();
				ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, this.Name, "CardReader started", string.Empty);
			}
			catch(Exception err)
			{
				ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, this.Name, err.Message, err.StackTrace);
				throw err;
			}
		}		
		
		public override void Stop()
		{
			try
			{
				if(!this.IsStarted) return;
				// A new delegate for the same method compares equal, so this detaches the handler
				// attached in Start.
				this.HardwareCommunicator.DataReceived -= new EventHandler(HardwareCommunicator_DataReceived);
				this.HardwareCommunicator.Stop();

				base.Stop();
				ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, this.Name, "CardReader stopped", string.Empty);
			}
			catch(Exception err)
			{
				ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, this.Name, err.Message, err.StackTrace);
				throw err;
			}
		}

		public override void Load()
		{
			base.Load();
			// Without a file name nothing is read and the defaults stay in place.
			if(this.FileName == null) return;
				
			DataTable CardReader = this.DeviceConfiguration.Tables["CardReader"];
			try
			{
				foreach(DigitalIO digitalIO in CardReaderLibrary.DigitalIOs.Values)
				{
					// Save writes the DigitalIO's FileName. Here the device extension is stripped
					// and the rest is compared with each registered Guid. If none matches,
					// DigitalIO keeps its previous value.
					if(digitalIO.Guid.ToString() == CardReader.Rows[0]["DigitalIO"].ToString().Replace(DevicesLibrary.GetDeviceExtension(), string.Empty))
					{
						this.DigitalIO = digitalIO;
						break;
					}
				}
				
				// A missing column, a null value or a failed cast jumps to the empty catch, so
				// this setting and the ones after it stay unchanged.
				this.Output1Success = (int)CardReader.Rows[0]["Output1Success"];
				this.Output2Success = (int)CardReader.Rows[0]["Output2Success"];

				this.Output1Failure = (int)CardReader.Rows[0]["Output1Failure"];
				this.Output2Failure = (int)CardReader.Rows[0]["Output2Failure"];

				this.Output1SuccessTime = (int)CardReader.Rows[0]["Output1SuccessTime"];
				this.Output2SuccessTime = (int)CardReader.Rows[0]["Output2SuccessTime"];

				this.Output1FailureTime = (int)CardReader.Rows[0]["Output1FailureTime"];
				this.Output2FailureTime = (int)CardReader.Rows[0]["Output2FailureTime"];					

				// Both HEX flags tolerate a missing column or DBNull and fall back to false.
				this.HEXReader = (CardReader.Columns.Contains("HEXReader") && CardReader.Rows[0]["HEXReader"] != System.DBNull.Value) ? System.Convert.ToBoolean(CardReader.Rows[0]["HEXReader"]) : false;
				this.HEXReaderAltCode = (CardReader.Columns.Contains("HEXReaderAltCode") && CardReader.Rows[0]["HEXReaderAltCode"] != System.DBNull.Value) ? System.Convert.ToBoolean(CardReader.Rows[0]["HEXReaderAltCode"]) : false;
			}
			catch{}
		}

		public override void Save()
		{
			DataTable CardReader = this.DeviceConfiguration.Tables["CardReader"];

			// Save creates the single settings row if it is absent; every setting lives in row 0.
			if(CardReader.Rows.Count == 0) CardReader.Rows.Add(CardReader.NewRow());
			CardReader.Rows[0]["DigitalIO"] = (this.DigitalIO == null) ? string.Empty : this.DigitalIO.FileName;
			CardReader.Rows[0]["Output1Success"] = Output1Success;
			CardReader.Rows[0]["Output2Success"] = Output2Success;

			CardReader.Rows[0]["Output1Failure"] = Output1Failure;
			CardReader.Rows[0]["Output2Failure"] = Output2Failure;
			
			CardReader.Rows[0]["Output1SuccessTime"] = Output1SuccessTime;
			CardReader.Rows[0]["Output2SuccessTime"] = Output2SuccessTime;
			
			CardReader.Rows[0]["Output1FailureTime"] = Output1FailureTime;
			CardReader.Rows[0]["Output2FailureTime"] = Output2FailureTime;			

			CardReader.Rows[0]["HEXReader"] = this.HEXReader;
			CardReader.Rows[0]["HEXReaderAltCode"] = this.HEXReaderAltCode;

			base.Save();
		}
		#endregion 
		
		/// <summary>
		/// Holds partial reads across DataReceived calls and is cleared after each card.
		/// DoActionCardAquired shares it, and GrantAccess and DenyAccess use it in their log lines.
		/// </summary>
		string input = string.Empty;
		private void HardwareCommunicator_DataReceived(object sender, EventArgs e)
		{			
			input += this.HardwareCommunicator.Read();

			// NUL characters are dropped before looking for the terminator.
			input = input.Replace("\0",string.Empty) ;

			// A card only completes when a carriage return follows at least one character. A lone
			// CR at index 0 leaves the buffer waiting for more input.
			if (input.LastIndexOf('\r') > 0)
			{				
				input = input.Replace("\r",string.Empty).Replace("\n",string.Empty) ;
				// The whole decision, including its sleeps, runs synchronously inside this
				// handler.
				DoActionCardAquired();
				input = string.Empty;
			}
		}

		#region Properties
		public DigitalIO DigitalIO
		{
			get { return m_DigitalIO; }
			set { m_DigitalIO = value; }
		}
		public int Output1Success
		{
			get { return m_Output1Success; }
			set { m_Output1Success = value; }
		}
		public int Output1SuccessTime
		{
			get { return m_Output1SuccessTime; }
			set { m_Output1SuccessTime = value; }
		}
		public int Output2Success
		{
			get { return m_Output2Success; }
			set { m_Output2Success = value; }
		}
		public int Output2SuccessTime
		{
			get { return m_Output2SuccessTime; }
			set { m_Output2SuccessTime = value; }
		}
		public int Output1Failure
		{
			get { return m_Output1Failure; }
			set { m_Output1Failure = value; }
		}
		public int Output1FailureTime
		{
			get { return m_Output1FailureTime; }
			set { m_Output1FailureTime = value; }
		}
		public int Output2Failure
		{
			get { return m_Output2Failure; }
			set { m_Output2Failure = value; }
		}
		public int Output2FailureTime
		{
			get { return m_Output2FailureTime; }
			set { m_Output2FailureTime = value; }
		}
		public bool HEXReader
		{
			get { return m_HEXReader ; }
			set { m_HEXReader = value; }
		}
		#endregion

		private void DoActionCardAquired()
		{
			string inputAlt = string.Empty;

			try
			{
				// Hex decoding applies only to codes longer than four characters. Shorter codes
				// pass through unchanged and are checked as decimal numbers at the ToInt32 step.
				if((input.Length > 4) && (this.HEXReader == true))
				{
					// STX (2) and ETX (3) framing characters are removed, along with surrounding
					// whitespace.
					input = input.Replace("\n",string.Empty).Replace("\r",string.Empty).Replace(Convert.ToString((char)02),string.Empty).Replace(Convert.ToString((char)3),string.Empty).Trim();
					
					// Alternate code: the 4 hex digits at index 2 in decimal, then the rest in
					// decimal padded to 5 digits. For example "000A0000FF" gives "2560" + "00255" =
					// "256000255". It must be computed before input is overwritten on the next line.
					if(this.HEXReaderAltCode)
						inputAlt = int.Parse(input.Substring(2,4), System.Globalization.NumberStyles.HexNumber).ToString() + int.Parse(input.Substring(6), System.Globalization.NumberStyles.HexNumber).ToString("00000");
					
					// Skips the first three hex digits and reads up to seven more as one hex
					// number. For "000A0000FF", Substring(3,7) is "A0000FF", giving 167772415. For
					// "0012AB" it reads "2AB", giving 683. Non-hex text throws and takes the
					// invalid-input path below.
					input = int.Parse(((input.Length >= 10) ? input.Substring(3,7) : input.Substring(3)), System.Globalization.NumberStyles.HexNumber).ToString();
				}

                // The event shows both codes as "decimal/alternate" when an alternate code exists.
                string inputMark = input + (string.IsNullOrEmpty(inputAlt) ? string.Empty : "/" + inputAlt);

                if (CardAquired != null)
                    CardAquired(this, new CardReaderEventArgs(CardReaderEvents.CardAquired, inputMark));
				// Pauses for a second after announcing the card, before the lookup.
				System.Threading.Thread.Sleep(1000);
			}
			catch(Exception)
			{
				// Parse failures report the raw input through ShowLog and ShowError, wait three
				// seconds, then raise AccessCompleted without granting or denying.
				if (ShowLog != null)
					ShowLog(this, new CardReaderEventArgs(CardReaderEvents.CardAquired,Resources.InvalidInput + " (" + input + ")\r\n" + Resources.PleaseTryAgain));

				if (ShowError != null)
					ShowError(this, new CardReaderEventArgs(CardReaderEvents.CardAquired,Resources.InvalidInput + " (" + input + ")\r\n" + Resources.PleaseTryAgain));

				System.Threading.Thread.Sleep(3000);

				if (AccessCompleted != null)
					AccessCompleted(this, new CardReaderEventArgs(CardReaderEvents.AccessCompleted));

				return;
			}

			try
			{
				// With no databases configured, the reader reports OutOfOrder through the outer
				// catch.
				if(CardReaderLibrary.DatabaseConnections.Count == 0) 
				{
					throw new CustomException(Resources.OutOfOrder, string.Empty);
				}

				// Any code that is not a 32-bit decimal number, such as raw text from a non-hex
				// reader, is denied without a lookup.
				try{Convert.ToInt32(input);}
				catch
				{
					DenyAccess();
					return;
				}

				GenericCollection collection = new GenericCollection("Cards");

				foreach(string databaseConnection in CardReaderLibrary.DatabaseConnections)
				{
					// The loop stops at the first database with a matching, undeleted card, and
					// DBAccess.ConnectionString stays set to that database. If nothing matches, it
					// stays at the last one.
					DBAccess.ConnectionString = databaseConnection;

					collection.Criteria = "RefNo = '" + input + "' AND RecordDeleted = 0";
						collection.ReadCollection();

					if(collection.Count != 0)
					{			
						break;     
					}

					// When the main code finds nothing, the alternate code is tried in the same
					// database before moving to the next one.
					if((collection.Count == 0) && (this.HEXReaderAltCode == true))
					{
						// Verifica si se ha ledo correctamente con los 4 primeros digitos limpios
						collection.Criteria = "RefNo = '" + inputAlt + "' AND RecordDeleted = 0";
						collection.ReadCollection();

						if(collection.Count != 0)
						{			
							break;     
						}
					}
				}

				// From here on, input carries both codes so the grant and deny log lines show
				// them.
				if(this.HEXReaderAltCode)
					input = input + "/" + inputAlt;

				if(collection.Count == 0) 
					DenyAccess();
				else
				{
					Card validCard = null;
					// Count is the number of cards valid now, and validCard is the last of them.
					int Count = 0;
					
					foreach(Card card in collection)
					{
						if(card.IsValidOnDate(DateTime.Now))
						{
							validCard = card;
							Count ++;
						}
					}
	
					// The connected server's name is compared case-insensitively with each card
					// department's SQLServerName below.
					string sqlSeverConnectedTo = Engine.ExtecuteSQLReturnResult("SELECT @@SERVERNAME").ToString();

					// Access goes straight to the schedule check only when exactly one card is
					// valid now and its department is new, has no server name or matches the
					// connected server. The schedule check can still deny with " (T)".
					if(validCard == null) DenyAccess();
					else if(
						(Count == 1) && 
						((validCard.Department.IsNew == true || string.IsNullOrEmpty(validCard.Department.SQLServerName)) || validCard.Department.SQLServerName.ToLower() == sqlSeverConnectedTo.ToLower())
						)
					{					
						if(this.CheckMainScheduler(validCard)) 
							GrantAccess();
						else DenyAccess(" (T)");
					}
					else
					{
						// Check login from the same database the card was created
						foreach(Card card in collection)
						{
							if(card.Department.IsNew == false &&
								!string.IsNullOrEmpty(card.Department.SQLServerName) &&
								card.Department.SQLServerName.ToLower() == sqlSeverConnectedTo.ToLower()
								)
							{
								if(card.IsValidOnDate(DateTime.Now))
								{
									if(this.CheckMainScheduler(card)) 
										GrantAccess();									
									else DenyAccess(" (T)");
								}
								else DenyAccess();

								// The first card whose department matches the connected server
								// decides on its own, even when it is not valid now.
								return;
							}
						}

						// Check login for the cardno that is not assigned to any employees. 3rd party
						foreach(Card card in collection)
						{
							// Otherwise the first card with a new department decides. If neither
							// kind exists, access is denied at the end.
							if(card.Department.IsNew == true) 
							{
								if(card.IsValidOnDate(DateTime.Now))
								{
									if(this.CheckMainScheduler(card)) 
										GrantAccess();
									else DenyAccess(" (T)");
								} 
								else DenyAccess();

								return;
							}
						}

						DenyAccess();
					}
				}
			}
			catch(Exception err) 
			{
				// Database and OutOfOrder errors get the same reporting, three-second pause and
				// AccessCompleted as invalid input.
				if (ShowLog != null)
					ShowLog(this, new CardReaderEventArgs(CardReaderEvents.CardAquired, err.Message));

				if (ShowError != null)
					ShowError(this, new CardReaderEventArgs(CardReaderEvents.CardAquired, err.Message));

				System.Threading.Thread.Sleep(3000);

				if (AccessCompleted != null)
					AccessCompleted(this, new CardReaderEventArgs(CardReaderEvents.AccessCompleted));
			}
		}

		/// <summary>
		/// Raises AccessGranted, writes the log line, then pulses the outputs. Intervals are set
		/// before Start so each group's pulse lasts its success time.
		/// </summary>
		private void GrantAccess()
		{
			if (AccessGranted != null)
				AccessGranted(this, new CardReaderEventArgs(CardReaderEvents.AccessGranted));

			if (ShowLog != null)
				ShowLog(this, new CardReaderEventArgs(CardReaderEvents.AccessGranted, input + "\t" + Resources.AccessGranted));

			m_Action1Timer.Interval = Output1SuccessTime;
			m_Action2Timer.Interval = Output2SuccessTime;

			// The handlers attached here are detached by the elapsed handlers when the timers
			// fire.
			m_Action1Timer.Elapsed += new System.Timers.ElapsedEventHandler (Action1Timer_Elapsed);
			m_Action2Timer.Elapsed += new System.Timers.ElapsedEventHandler (Action2Timer_Elapsed);

			// A group runs if either of its indexes is configured, and it then switches on the
			// success output.
			if((m_Output1Success >= 0)|(m_Output1Failure >= 0))
			{
				m_Action1Timer.Start();
				m_DigitalIO.SetOutput(m_Output1Success, true);
			}
			if((m_Output2Success >= 0)|(m_Output2Failure >= 0))
			{
				m_Action2Timer.Start();
				m_DigitalIO.SetOutput(m_Output2Success, true);
			}
		}
		
		private void DenyAccess(){DenyAccess(string.Empty);}
		/// <summary>
		/// Mirrors GrantAccess but uses the failure outputs and times. extraInfo, such as " (T)"
		/// for a schedule refusal, is appended to the log line.
		/// </summary>
		private void DenyAccess(string extraInfo)
		{
			if (AccessDenied != null)
				AccessDenied(this, new CardReaderEventArgs(CardReaderEvents.AccessDenied));

			if (ShowLog != null)
				ShowLog(this, new CardReaderEventArgs(CardReaderEvents.AccessDenied, input + "\t"  + Resources.AccessDenied + extraInfo));
				
			m_Action1Timer.Interval = Output1FailureTime;
			m_Action2Timer.Interval = Output2FailureTime;

			m_Action1Timer.Elapsed += new System.Timers.ElapsedEventHandler (Action1Timer_Elapsed);
			m_Action2Timer.Elapsed += new System.Timers.ElapsedEventHandler (Action2Timer_Elapsed);

			if((m_Output1Success >= 0)|(m_Output1Failure >= 0))
			{
				m_Action1Timer.Start();
				m_DigitalIO.SetOutput(m_Output1Failure, true);
			}
			if((m_Output2Success >= 0)|(m_Output2Failure >= 0))
			{
				m_Action2Timer.Start();
				m_DigitalIO.SetOutput(m_Output2Failure, true);
			}
		}

		/// <summary>
		/// Switches off both of group 1's outputs and stops its timer. It raises AccessCompleted
		/// only when group 2's timer is no longer running. If neither group is configured, no timer
		/// starts and no AccessCompleted follows.
		/// </summary>
		private void Action1Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if(m_Output1Success >= 0) m_DigitalIO.SetOutput(m_Output1Success, false);
			if(m_Output1Failure >= 0) m_DigitalIO.SetOutput(m_Output1Failure, false);

			m_Action1Timer.Elapsed -= new System.Timers.ElapsedEventHandler (Action1Timer_Elapsed);
			m_Action1Timer.Stop();

			if (AccessCompleted != null)
				if(!m_Action2Timer.Enabled)
					AccessCompleted(this, new CardReaderEventArgs(CardReaderEvents.AccessCompleted));
		}
		/// <summary>
		/// Does the same for group 2, and waits on group 1's timer before raising AccessCompleted.
		/// </summary>
		private void Action2Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if(m_Output2Success >= 0) m_DigitalIO.SetOutput(m_Output2Success, false);
			if(m_Output2Failure >= 0) m_DigitalIO.SetOutput(m_Output2Failure, false);

			m_Action2Timer.Elapsed -= new System.Timers.ElapsedEventHandler (Action2Timer_Elapsed);
			m_Action2Timer.Stop();

			if (AccessCompleted != null)
				if(!m_Action1Timer.Enabled)
					AccessCompleted(this, new CardReaderEventArgs(CardReaderEvents.AccessCompleted));
		}

		/// <summary>
		/// New cards pass. Otherwise a card passes whenever DeviceManagerSchedule is valid now.
		/// Outside the schedule, it passes only if it has a ValidFromTime and IsValidOnDate is true
		/// now. For example, a card without ValidFromTime outside the schedule returns false, which
		/// callers report as " (T)".
		/// </summary>
		private bool CheckMainScheduler(Card card)
		{
			if(card.IsNew) return true;

			bool BelongsToInterval = card.IsValidOnDate(DateTime.Now);
			bool WasSpecified = !string.IsNullOrEmpty(card.ValidFromTime);

			if(!(DevicesLibrary.DeviceManagerSchedule.ValidOnDate(DateTime.Now)))
			{
				if(!(WasSpecified) | ((WasSpecified) & !(BelongsToInterval)))
					return false;
			}
			return true;
		}	
	}
	#endregion

	#region Card Reader Events
	/// <summary>
	/// These are the event kinds carried in CardReaderEventArgs. CardReader raises only
	/// CardAquired, AccessGranted, AccessDenied and AccessCompleted.
	/// </summary>
	public enum CardReaderEvents
	{
		CardAquired,
		AccessGranted,
		AccessDenied,
		AccessCompleted,
		ShowInfo,
		ShowWarning,
		ShowError
	}

	/// <summary>
	/// Handlers receive the CardReader itself rather than an object.
	/// </summary>
	public delegate void CardReaderEventHandler(CardReader sender, CardReaderEventArgs e);
	public class CardReaderEventArgs: EventArgs
	{
		private CardReaderEvents m_CardReaderEvent;
		private string m_CardReaderMessage;

		/// <summary>
		/// Message stays null when this constructor is used.
		/// </summary>
		public CardReaderEventArgs(CardReaderEvents se)
		{
			this.m_CardReaderEvent = se;
		}
		public CardReaderEventArgs(CardReaderEvents se, string message):this(se)
		{
			this.m_CardReaderMessage = message;
		}
	
		public CardReaderEvents Event{get{return m_CardReaderEvent;}}
		public string Message{get{return m_CardReaderMessage;}}
	}
	#endregion
}
