/*
 * Runs a serial or modem conversation with a Valvitec device as a step program and saves the
 * device's reply to a file. Start builds a ValvitecProgram whose current step drives everything:
 * each StepStart runs ExecuteAction, where action steps write to the communicator and advance
 * themselves, while wait steps return true and idle. HardwareCommunicator_DataReceived buffers
 * incoming text until the reply the current wait step expects, then calls ValvitecDataReceived,
 * which advances or restarts the step. At program end the saved file name is sent over the socket
 * server, and settings round-trip through row 0 of the "Valvitec" configuration table.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TelreTia.Devices.Common;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using System.Data;
using System.IO;
using System.Net;
using System.Diagnostics;

namespace TelreTia.Devices
{
	public class Valvitec : Device
	{
		#region Events
		/// <summary>
		/// Only set between Start and Stop; Message, DoAction and both handlers dereference it, so
		/// they need the device started.
		/// </summary>
		private ValvitecProgram m_ValvitecProgram;

		/// <summary>
		/// Every event carries ValvitecEventArgs; DataSent and DataReceived are raised again with
		/// empty text afterwards, which clears what a listener shows.
		/// </summary>
		public event ValvitecEventHandler ShowMessage = null;
		public event ValvitecEventHandler DataReceived = null;
		public event ValvitecEventHandler DataSent = null;
		public event ValvitecEventHandler ShowLog = null;
		public event ValvitecEventHandler ShowError = null;
		public event ValvitecEventHandler ProgramConpleted = null;

		#endregion

		#region Properties
		/// <summary>
		/// Set to Working by DoAction and back to Ready by Start and ValvitecProgramEnd.
		/// </summary>
		private ValvitecStatuses m_ValvitecStatus = ValvitecStatuses.Ready;

		private bool m_UseModem = false;
		private string m_PhoneNumber = string.Empty;
		/// <summary>
		/// Hayes AT defaults; Load replaces them from configuration, and the dial prefix is sent
		/// directly followed by PhoneNumber.
		/// </summary>
		private string m_ModemInitCommand = "ATH";
		private string m_ModemDialCommand = "ATDT";
		private string m_ModemHangupCommand = "ATH0";

		private string m_UserName = string.Empty;
		private string m_Password = string.Empty;

		private int m_Retries = 1;

		private string m_Message = string.Empty;
		/// <summary>
		/// Accumulates serial chunks across events until the current wait step sees its expected
		/// reply; it is cleared after each match, and in the single-character wait steps also on
		/// any mismatch.
		/// </summary>
		private string m_ReceivedData = string.Empty;

		/// <summary>
		/// Set when a login prompt is seen and cleared at ProgramStart; when still false at the
		/// ready marker, the four following steps are skipped.
		/// </summary>
		private bool m_LoginUsed = false;

		/// <summary>
		/// Cleared by DoAction and set by SaveDataToFile; stays empty when no data was saved and is
		/// then sent empty in the completion message.
		/// </summary>
		private string m_FileName = string.Empty;

		public ValvitecStatuses ValvitecStatus
		{
			get{return m_ValvitecStatus;}
			set{m_ValvitecStatus = value;}
		}

		public bool UseModem
		{
			get{return m_UseModem;}
			set{m_UseModem = value;}
		}

		public string PhoneNumber
		{
			get{return m_PhoneNumber;}
			set{m_PhoneNumber = value;}
		}

		public string ModemInitCommand
		{
			get{return m_ModemInitCommand;}
			set{m_ModemInitCommand = value;}
		}
		public string ModemDialCommand
		{
			get{return m_ModemDialCommand;}
			set{m_ModemDialCommand = value;}
		}
		public string ModemHangupCommand
		{
			get{return m_ModemHangupCommand;}
			set{m_ModemHangupCommand = value;}
		}


		public string UserName
		{
			get{return m_UserName;}
			set{m_UserName = value;}
		}
		public string Password
		{
			get{return m_Password;}
			set{m_Password = value;}
		}
 
		public int Retries
		{
			get{return m_Retries;}
			set{m_Retries = value;}
		}

		public string Message
		{
			// Reads the live step text from the program rather than the cached m_Message.
			get{return m_ValvitecProgram.StepMessage();}
		}
		#endregion
 
		public Valvitec()
		{
			this.DeviceType = DeviceType.Valvitec;

			this.HardwareCommunicator = new ValvitecHardwareSerialCommunicator();

			//reset device settings
			ValvitecDefinition td = new ValvitecDefinition();
			DataTable dt = td.Tables["Valvitec"];
			// A DataTable can belong to only one DataSet, so it must leave the definition set
			// before Add, which would otherwise throw ArgumentException.
			td.Tables.Remove(dt);
			this.DeviceConfiguration.Tables.Add(dt); // copy schema to device manager - not overwriting!
		}

		#region Methods

		/// <summary>
		/// A fresh program on each start means step state always begins from the first step; all
		/// three events share one handler that switches on e.Event. Errors are logged to the
		/// database and rethrown.
		/// </summary>
		public override void Start()
		{
			try
			{
				if(this.IsStarted){return;}

				m_ValvitecStatus = ValvitecStatuses.Ready;

				m_ValvitecProgram = new ValvitecProgram(this);

				m_ValvitecProgram.ProgramStart += new ProgramEventHandler(m_ValvitecProgram_Event);
				m_ValvitecProgram.ProgramEnd += new ProgramEventHandler(m_ValvitecProgram_Event);
				m_ValvitecProgram.StepStart += new ProgramEventHandler(m_ValvitecProgram_Event);

				base.Start();

				ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.SuccessAudit, this.Name, "Valvitec started", string.Empty, null, null, string.Empty);
			}
			catch(Exception e)
			{
				ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.Error, this.Name, e.Message, e.StackTrace, null, null, string.Empty);
				throw e;
			}
		}

		public override void Stop()
		{
			try
			{
				if(!this.IsStarted){return;}

				base.Stop();

				// Removing with a new delegate works because delegates compare by target and
				// method, matching the ones added in Start.
				m_ValvitecProgram.ProgramStart -= new ProgramEventHandler(m_ValvitecProgram_Event);
				m_ValvitecProgram.ProgramEnd -= new ProgramEventHandler(m_ValvitecProgram_Event);
				m_ValvitecProgram.StepStart -= new ProgramEventHandler(m_ValvitecProgram_Event);

				m_ValvitecProgram = null;

				(this.HardwareCommunicator as ValvitecHardwareSerialCommunicator).DataReceived -= new EventHandler(HardwareCommunicator_DataReceived);
				
				(this.HardwareCommunicator as ValvitecHardwareSerialCommunicator).Stop();

				ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.SuccessAudit, this.Name, "Valvitec stopped", string.Empty, null, null, string.Empty);
			}
			catch(Exception e)
			{
				ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.Error, this.Name, e.Message, e.StackTrace, null, null, string.Empty);
				throw e;
			}
		}

		/// <summary>
		/// A null FileName means a new device, so defaults stay; otherwise row 0 must exist and
		/// every cast column must hold a non-null value of that type, or the cast throws.
		/// </summary>
		public override void Load()
		{

			base.Load();

			if(base.FileName == null){return;}//exit for new file

			//get datatable
			DataTable dt = this.DeviceConfiguration.Tables["Valvitec"];

			UseModem = (bool)dt.Rows[0]["UseModem"];
			PhoneNumber = (string)dt.Rows[0]["PhoneNumber"];
			ModemInitCommand = (string)dt.Rows[0]["ModemInitCommand"];
			ModemDialCommand = (string)dt.Rows[0]["ModemDialCommand"];
			ModemHangupCommand = (string)dt.Rows[0]["ModemHangupCommand"];
			UserName = (string)dt.Rows[0]["UserName"];
			Password = (string)dt.Rows[0]["Password"];
			Retries = (int)dt.Rows[0]["Retries"];
		}

		public override void Save()
		{
			//get datatable
			DataTable dt = this.DeviceConfiguration.Tables["Valvitec"];

			// Ensures row 0 exists so the assignments below have a row to write into on a first
			// save.
			if(dt.Rows.Count == 0){dt.Rows.Add(dt.NewRow());}

			dt.Rows[0]["UseModem"] = this.UseModem;
			dt.Rows[0]["PhoneNumber"] = this.PhoneNumber;
			dt.Rows[0]["ModemInitCommand"] = this.ModemInitCommand;
			dt.Rows[0]["ModemDialCommand"] = this.ModemDialCommand;
			dt.Rows[0]["ModemHangupCommand"] = this.ModemHangupCommand;
			dt.Rows[0]["UserName"] = this.UserName;
			dt.Rows[0]["Password"] = this.Password;
			dt.Rows[0]["Retries"] = this.Retries;

			base.Save();}
		#endregion

		#region Implementation

		/// <summary>
		/// ProgramStart moves to the first step; StepStart shows the step text and runs it,
		/// restarting the step when the action reports failure (for example the port not opening).
		/// </summary>
		private void m_ValvitecProgram_Event(object sender, ProgramEventArgs e)
		{
			try
			{
				switch(e.Event)
				{
					case ProgramEvents.ProgramEnd:
						ValvitecProgramEnd(); ;
						break;
					case ProgramEvents.ProgramStart:
						m_ValvitecProgram.NextStep();
						m_LoginUsed = false;
						break;
					default: //ProgramEvents.StepStart:
						this.OnShowMessage();//show current action
						if(!this.ExecuteAction(string.Empty)){m_ValvitecProgram.RestartStep();}//do current action
						break;
				}
			}
			catch(Exception ex)
			{
				// Any failure is logged locally, shown in upper case, reported over the socket,
				// and after a 3 s pause ends the program.
				ManagerLibrary.LogEventLocally(EventLogEntryType.Error, this.Name, ex.Message, string.Empty, null, null, string.Empty);

				//show error
				if(this.ShowMessage != null){this.ShowMessage(this, new ValvitecEventArgs(ValvitecEvents.MessageShown, ex.Message.ToUpper()));}

				// Pipe-delimited fields: name, device GUID, ERROR, message, host name, the GUID
				// again and a fixed GUID, ended by EOF.
				string message = this.Name + "|" + this.Guid.ToString() + "|ERROR|" + ex.Message + "|" + Dns.GetHostName() + "|" +  this.Guid.ToString() + "|" + "{01BC4E3D-D5B2-456b-B4A3-A4180A802F20}" + ManagerLibrary.EOF;
				ManagerLibrary.SocketServer.Send(message);

				System.Threading.Thread.Sleep(3000);
				ValvitecProgramEnd(); 
			}
		}

		private void HardwareCommunicator_DataReceived(object sender, EventArgs e)
		{
			// The sender's text is the received chunk; e.g. chunks "O" then "K\r\n" give "OK\r\n",
			// which contains "ok" and completes InitializeModemWait.
			m_ReceivedData += sender.ToString();

			//process received text
			switch(m_ValvitecProgram.CurrentStep)
			{
				case ValvitecActions.InitializeModemWait:
					if(m_ReceivedData.ToLower().Contains("ok"))
					{
						this.ValvitecDataReceived(m_ReceivedData);
						m_ReceivedData = string.Empty;
					}
					break;
				case ValvitecActions.CloseModemWait:
					if(m_ReceivedData.ToLower().Contains("ok"))
					{
						this.ValvitecDataReceived(m_ReceivedData);
						m_ReceivedData = string.Empty;
					}
					break;
				case ValvitecActions.ReadyWait:
					if(m_ReceivedData.ToLower().Contains("login"))
					{
						this.ValvitecDataReceived(m_ReceivedData);
						m_ReceivedData = string.Empty;

						m_LoginUsed = true;
					}
					else if(m_ReceivedData.ToLower().Contains("aaa") | m_ReceivedData.ToLower().Contains("ttt"))
					{
						//skip login if not used
						if(!m_LoginUsed)
						{
							m_ValvitecProgram.SkipStep();
							m_ValvitecProgram.SkipStep();
							m_ValvitecProgram.SkipStep();
							m_ValvitecProgram.SkipStep();
						}

						this.ValvitecDataReceived(m_ReceivedData);

						m_ReceivedData = string.Empty;
					}
					break;
				case ValvitecActions.LogInUserWait:
					if(m_ReceivedData.ToLower().Contains("password"))
					{
						this.ValvitecDataReceived(m_ReceivedData);
						m_ReceivedData = string.Empty;
					}
					break;
				case ValvitecActions.SendCommandWait:
					// The whole buffer must be "v" in any case; a reply split across chunks or
					// with extra characters is discarded. "V" is written only after the step has
					// advanced.
					if(m_ReceivedData.ToLower() == "v")
					{
						this.ValvitecDataReceived(m_ReceivedData);

						(this.HardwareCommunicator as ValvitecHardwareSerialCommunicator).Write("V"); //force positive answer

						m_ReceivedData = string.Empty;
					}
					else
					{
						m_ReceivedData = string.Empty;
					}
					break;
				case ValvitecActions.SendReceivedOKWait:
					// Accepts exactly "v" or "t", case-insensitive; anything else is dropped.
					if(m_ReceivedData.ToLower() == "v" | m_ReceivedData.ToLower() == "t")
					{
						this.ValvitecDataReceived(m_ReceivedData);

						m_ReceivedData = string.Empty;
					}
					else
					{
						m_ReceivedData = string.Empty;
					}
					break;
				case ValvitecActions.SendReceiveDataEndWait:
					System.Diagnostics.Debug.WriteLine(m_ReceivedData);

					//way to process received data here
					if(m_ReceivedData.Contains("&&&#")
						&& m_ReceivedData.IndexOf("&&&#") != m_ReceivedData.LastIndexOf("&&&#"))
					{
						//check for total length received
						if(m_ReceivedData.LastIndexOf("&&&#") + 4 < m_ReceivedData.Length)
						{
							int totalLength = 0;
							try
							{
								totalLength = Convert.ToInt32(m_ReceivedData.Substring(m_ReceivedData.LastIndexOf("&&&#") + 4, m_ReceivedData.Length - m_ReceivedData.LastIndexOf("&&&#") - 4 - 1).TrimStart(' '));
							}
							catch
							{
								
							}

							if(totalLength > 0 && totalLength != m_ReceivedData.LastIndexOf("&&&#") + 4)
							{
								throw new Exception("Error");
							}
						}

						this.ValvitecDataReceived(m_ReceivedData);

						m_ReceivedData = string.Empty;
					}
					else
					{
                        // While incomplete, listeners get the buffered length as progress.
                        if(this.DataReceived != null){this.DataReceived(this, new ValvitecEventArgs(ValvitecEvents.MessageShown, m_ReceivedData.Length.ToString()));}
                    }
					break;
				case ValvitecActions.LogInPassword:
				case ValvitecActions.SendCommand:
				case ValvitecActions.SendUploadData:
				case ValvitecActions.SendReceivedOK:
				default:
					break;
			}
		}

		/// <summary>
		/// Reports the data, or its length once it reaches 100 characters, then runs the current
		/// wait step with it: true advances, false restarts. For SendReceiveDataEndWait the result
		/// is SaveDataToFile's.
		/// </summary>
		private void ValvitecDataReceived(string data)
		{
			if(this.DataReceived != null){this.DataReceived(this, new ValvitecEventArgs(ValvitecEvents.MessageShown, data.Length < 100 ? data : data.Length.ToString()));}

			if(this.ExecuteAction(data))
			{
				m_ValvitecProgram.NextStep();
			}
			else
			{
				m_ValvitecProgram.RestartStep();
			}

			if(this.DataReceived != null){this.DataReceived(this, new ValvitecEventArgs(ValvitecEvents.MessageShown, string.Empty));}
		}

		/// <summary>
		/// Failures are swallowed so a display problem never stops step execution.
		/// </summary>
		protected void OnShowMessage()
		{
			try
			{
				m_Message = m_ValvitecProgram.StepMessage();
				if(this.ShowMessage != null){this.ShowMessage(this, new ValvitecEventArgs(ValvitecEvents.MessageShown, m_Message));}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// "RESET" stops and starts the device, replacing the program; any other text becomes the
		/// program type and starts a job.
		/// </summary>
		public void DoAction(string action)
		{
			if(action == "RESET")
			{
				this.Stop();
				this.Start();
			}
			else
			{
				//reset file name
				m_FileName = string.Empty;

				this.ValvitecStatus = ValvitecStatuses.Working;

				m_ValvitecProgram.SetProgramType(action);

				m_ValvitecProgram.StartJob();
			}
		}

		/// <summary>
		/// Runs on the calling thread, so its 4 s of sleeps block it; failures are swallowed. The
		/// completion message has the form WeighingComplete|file|guid followed by EOF.
		/// </summary>
		private void ValvitecProgramEnd()
		{
			try
			{

				System.Threading.Thread.Sleep(1000);

				this.ValvitecStatus = ValvitecStatuses.Ready;

				if(this.ShowMessage != null){this.ShowMessage(this, new ValvitecEventArgs(ValvitecEvents.MessageShown, "DONE"));}

				m_ValvitecProgram.Reset();

				System.Threading.Thread.Sleep(3000);

				if(this.ProgramConpleted != null){this.ProgramConpleted(this, new ValvitecEventArgs(ValvitecEvents.MessageShown));}

				//send file name to Application
				ManagerLibrary.SocketServer.Send("WeighingComplete|" + m_FileName + "|" + this.Guid + ManagerLibrary.EOF);
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Action steps advance the program themselves and return true; wait steps return true so
		/// ValvitecDataReceived can move past them. Steps not listed leave false, which restarts
		/// the step.
		/// </summary>
		private bool ExecuteAction(string data)
		{
			bool result=false;
			switch(m_ValvitecProgram.CurrentStep)
			{
				case ValvitecActions.OpenPort:
					result = DoOpenPort();
					break;
				case ValvitecActions.InitializeModem:
					result = DoInitializeModem();
					break;
				case ValvitecActions.DialModem:
					result = DoDialModem();
					break;
				case ValvitecActions.LogInUser:
					result = DoLogInUser();
					break;
				case ValvitecActions.LogInPassword:
					result = DoLogInPassword();
					break;
				case ValvitecActions.SendCommand:
					result = DoSendCommand();
					break;
				case ValvitecActions.SendReceivedOK:
					result = DoSendReceivedOK(data);
					break;
				case ValvitecActions.ClosePort:
					result = DoClosePort();
					break;
				case ValvitecActions.CloseModem:
					result = DoCloseModem();
					break;
				case ValvitecActions.SendUploadData:
					result = DoSendUploadData();
					break;
				case ValvitecActions.InitializeModemWait:
				case ValvitecActions.CloseModemWait:
				case ValvitecActions.LogInUserWait:
				case ValvitecActions.ReadyWait:
				case ValvitecActions.SendCommandWait:
				case ValvitecActions.SendReceivedOKWait:
					result = true; // wait for data!
					break;
				case ValvitecActions.SendReceiveDataEndWait:
					result = SaveDataToFile(data);
					break;
			}

			return result;
		}

		/// <summary>
		/// Sends the user name with CR; the 1 s pause keeps the sent text visible before it is
		/// cleared.
		/// </summary>
		private bool DoLogInUser()
		{
			(this.HardwareCommunicator as ValvitecHardwareSerialCommunicator).Write(this.UserName + "\r");
			if(this.DataSent != null){this.DataSent(this, new ValvitecEventArgs(ValvitecEvents.MessageShown, this.UserName));}
			System.Threading.Thread.Sleep(1000);
			if(this.DataSent != null){this.DataSent(this, new ValvitecEventArgs(ValvitecEvents.MessageShown, string.Empty));}

			m_ValvitecProgram.NextStep();

			return true;
		}

		private bool DoLogInPassword()
		{
			(this.HardwareCommunicator as ValvitecHardwareSerialCommunicator).Write(this.Password + "\r");
			if(this.DataSent != null){this.DataSent(this, new ValvitecEventArgs(ValvitecEvents.MessageShown, this.Password));}
			System.Threading.Thread.Sleep(1000);
			if(this.DataSent != null){this.DataSent(this, new ValvitecEventArgs(ValvitecEvents.MessageShown, string.Empty));}

			m_ValvitecProgram.NextStep();

			return true;
		}

		/// <summary>
		/// Removing before adding keeps a restarted open step from attaching the handler twice.
		/// </summary>
		private bool DoOpenPort()
		{
			(this.HardwareCommunicator as ValvitecHardwareSerialCommunicator).DataReceived -= new EventHandler(HardwareCommunicator_DataReceived);
			(this.HardwareCommunicator as ValvitecHardwareSerialCommunicator).DataReceived += new EventHandler(HardwareCommunicator_DataReceived);
			(this.HardwareCommunicator as ValvitecHardwareSerialCommunicator).Start();

			// The step advances only when the port reports Idle (open). Otherwise the step is
			// restarted.
			if((this.HardwareCommunicator as ValvitecHardwareSerialCommunicator).Status == DeviceStatus.Idle)
			{
				m_ValvitecProgram.NextStep();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Detaching first means no later chunk reaches the buffer while the port closes.
		/// </summary>
		private bool DoClosePort()
		{
			(this.HardwareCommunicator as ValvitecHardwareSerialCommunicator).DataReceived -= new EventHandler(HardwareCommunicator_DataReceived);
			(this.HardwareCommunicator as ValvitecHardwareSerialCommunicator).Stop();

			// The step advances only when the port reports Disconnected (closed).
			if((this.HardwareCommunicator as ValvitecHardwareSerialCommunicator).Status == DeviceStatus.Disconnected)
			{
				m_ValvitecProgram.NextStep();
				return true;
			}
			return false;
		}

		private bool DoInitializeModem()
		{
			(this.HardwareCommunicator as ValvitecHardwareSerialCommunicator).Write(this.ModemInitCommand + "\r");
			if(this.DataSent != null){this.DataSent(this, new ValvitecEventArgs(ValvitecEvents.MessageShown, this.ModemInitCommand));}
			System.Threading.Thread.Sleep(2000);
			if(this.DataSent != null){this.DataSent(this, new ValvitecEventArgs(ValvitecEvents.MessageShown, string.Empty));}

			m_ValvitecProgram.NextStep();

			return true;
		}

		private bool DoDialModem()
		{
			(this.HardwareCommunicator as ValvitecHardwareSerialCommunicator).Write(this.ModemDialCommand + this.PhoneNumber + "\r");
			if(this.DataSent != null){this.DataSent(this, new ValvitecEventArgs(ValvitecEvents.MessageShown, this.ModemDialCommand + this.PhoneNumber));}
			System.Threading.Thread.Sleep(2000);
			if(this.DataSent != null){this.DataSent(this, new ValvitecEventArgs(ValvitecEvents.MessageShown, string.Empty));}

			m_ValvitecProgram.NextStep();

			return true;
		}

		/// <summary>
		/// Sends the first two characters of the program Action, with CR only in modem mode; an
		/// Action shorter than two characters throws ArgumentOutOfRangeException.
		/// </summary>
		private bool DoSendCommand()
		{
			(this.HardwareCommunicator as ValvitecHardwareSerialCommunicator).Write(m_ValvitecProgram.Action.Substring(0, 2) + (m_UseModem ? "\r" : string.Empty));
			if(this.DataSent != null){this.DataSent(this, new ValvitecEventArgs(ValvitecEvents.MessageShown, m_ValvitecProgram.Action.Substring(0, 2)));}
			//no pause to see data
			if(this.DataSent != null){this.DataSent(this, new ValvitecEventArgs(ValvitecEvents.MessageShown, string.Empty));}

			m_ValvitecProgram.NextStep();

			return true;
		}

		/// <summary>
		/// The data argument is not used; the reply is always "E".
		/// </summary>
		private bool DoSendReceivedOK(string data)
		{
			(this.HardwareCommunicator as ValvitecHardwareSerialCommunicator).Write("E");
			if(this.DataSent != null){this.DataSent(this, new ValvitecEventArgs(ValvitecEvents.MessageShown, "E"));}
			System.Threading.Thread.Sleep(1000);
			if(this.DataSent != null){this.DataSent(this, new ValvitecEventArgs(ValvitecEvents.MessageShown, string.Empty));}

			m_ValvitecProgram.NextStep();

			return true;
		}

		/// <summary>
		/// The 5 s silences around "+++" give the guard time the Hayes escape sequence needs before
		/// the hang-up command is accepted.
		/// </summary>
		private bool DoCloseModem()
		{
			System.Threading.Thread.Sleep(5000);
			
			(this.HardwareCommunicator as ValvitecHardwareSerialCommunicator).Write("+++");
			System.Threading.Thread.Sleep(5000);
			(this.HardwareCommunicator as ValvitecHardwareSerialCommunicator).Write(this.ModemHangupCommand + "\r\n");
			if(this.DataSent != null){this.DataSent(this, new ValvitecEventArgs(ValvitecEvents.MessageShown, this.ModemHangupCommand));}
			System.Threading.Thread.Sleep(1000);
			if(this.DataSent != null){this.DataSent(this, new ValvitecEventArgs(ValvitecEvents.MessageShown, string.Empty));}

			m_ValvitecProgram.NextStep();

			return true;
		}

		/// <summary>
		/// An Action starting with "K" sends nothing and just advances. Otherwise the text from
		/// index 2 is sent (e.g. "XY123" sends "123"), then one step is skipped and the next is
		/// started.
		/// </summary>
		private bool DoSendUploadData()
		{
			if(m_ValvitecProgram.Action.StartsWith("K"))
			{
				m_ValvitecProgram.NextStep();
			}
			else
			{
				(this.HardwareCommunicator as ValvitecHardwareSerialCommunicator).Write(m_ValvitecProgram.Action.Substring(2) + (m_UseModem ? "\r" : string.Empty));
				if(this.DataSent != null){this.DataSent(this, new ValvitecEventArgs(ValvitecEvents.MessageShown, "DATA"));}
				System.Threading.Thread.Sleep(2000);
				if(this.DataSent != null){this.DataSent(this, new ValvitecEventArgs(ValvitecEvents.MessageShown, string.Empty));}

				//skip answer
				m_ValvitecProgram.SkipStep();

				//next send commend step
				m_ValvitecProgram.NextStep();
			}
			return true;
		}

		/// <summary>
		/// Null or empty data writes nothing yet returns true, leaving m_FileName empty; any
		/// exception returns false, which restarts the step.
		/// </summary>
		private bool SaveDataToFile(string data)
		{
			try
			{
				if(!string.IsNullOrEmpty(data))
				{
					DirectoryInfo di = new DirectoryInfo(DevicesLibrary.GetDevicePath(this.DeviceType) + "\\Data\\" + this.Name);
					if(!di.Exists){di.Create();}

					// Names have one-second resolution, so two saves within the same second write
					// the same path and the second overwrites the first.
					m_FileName = di.FullName + "\\" + this.Name + " " + System.DateTime.Now.ToString("yyyyMMdd HHmmss") + ".dat";

					// Writes with Windows code page 1252, replacing any existing file.
					TextWriter tw = new StreamWriter(m_FileName, false, Encoding.GetEncoding(1252));
					tw.Write(data);
					tw.Flush();
					tw.Close();
				}
			}
			catch(Exception)
			{
				return false;
			}

			return true;
		}

		#endregion
	}
}
