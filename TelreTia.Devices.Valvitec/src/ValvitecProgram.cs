/*
 * Holds the ordered steps of one Valvitec session and tracks the current one, raising events as a
 * caller moves through them. The constructor fixes the order: open the port, optionally dial a
 * modem, log in, send a command, upload and receive data, then close. Callers start with StartJob,
 * then call NextStep after each step, RestartStep to retry or SkipStep to advance silently.
 * Handlers read CurrentStep or StepMessage to act on or show the step.
 */
using System;
using System.Collections;

namespace TelreTia.Devices
{
	public class ValvitecProgram : CollectionBase
	{
		/// <summary>
		/// This event is triggered when the program is about to start
		/// </summary>
		public event ProgramEventHandler ProgramStart;
		/// <summary>
		/// This event is triggered when the program has ended
		/// </summary>
		public event ProgramEventHandler ProgramEnd;
		/// <summary>
		/// This event is triggered when a program step is about to start
		/// </summary>
		public event ProgramEventHandler StepStart;
		/// <summary>
		/// This event is triggered when a program step is complete
		/// </summary>
		public event ProgramEventHandler StepComplete;

		private int		m_CurrentStep = 0;
		private string	m_Action = string.Empty;

		/// <summary>
		/// Without a modem the list has 14 steps; with UseModem it has 18, with the modem dialled
		/// right after the port opens and closed just before the port.
		/// </summary>
		public ValvitecProgram(Valvitec valvitec)
		{
			// Clear any items currently in the list
			base.List.Clear();

			this.Add(ValvitecActions.Ready);
			this.Add(ValvitecActions.OpenPort);

			if (valvitec.UseModem)
			{
				this.Add(ValvitecActions.InitializeModem);
				this.Add(ValvitecActions.DialModem);
			}
			// ReadyWait appears twice, before the username and again after the password, so steps
			// must be told apart by index, not by action.
			this.Add(ValvitecActions.ReadyWait);
			
			this.Add(ValvitecActions.LogInUser);
			this.Add(ValvitecActions.LogInUserWait);

			this.Add(ValvitecActions.LogInPassword);
			this.Add(ValvitecActions.ReadyWait);

			this.Add(ValvitecActions.SendCommand);
			this.Add(ValvitecActions.SendCommandWait);

			this.Add(ValvitecActions.SendUploadData);
			this.Add(ValvitecActions.SendReceiveDataEndWait);
			this.Add(ValvitecActions.SendReceivedOK);
			this.Add(ValvitecActions.SendReceivedOKWait);

			if (valvitec.UseModem)
			{
				this.Add(ValvitecActions.CloseModem);
				this.Add(ValvitecActions.CloseModemWait);
			}
			this.Add(ValvitecActions.ClosePort);
		}

		/// <summary>
		/// Private, so only the constructor appends steps; the public indexer setter can still
		/// replace one in place.
		/// </summary>
		private int Add(ValvitecActions value)
		{
			return base.List.Add(value);
		}

		public ValvitecActions this[int index]
		{
			get
			{
				return (ValvitecActions) base.List[index];
			}
			set
			{
				base.List[index] = value;
			}
		}

		/// <summary>
		/// After StartJob or Reset the index is 0, so this returns Ready.
		/// </summary>
		public ValvitecActions CurrentStep
		{
			get
			{
				return this[m_CurrentStep];
			}
		}
		public string StepMessage()
		{
			return this.StepMessage(this[m_CurrentStep]);
		}
		/// <summary>
		/// Each action maps to an upper-cased resource string, and some share one text
		/// (InitializeModemWait and CloseModemWait both give WaitForAnswer); a value outside the
		/// named actions returns the empty string.
		/// </summary>
		public string StepMessage(ValvitecActions action)
		{
			string msg = string.Empty;

			switch (action)
			{
				case ValvitecActions.Ready:
					msg = Properties.Resources.Ready.ToUpper();
					break;
				case ValvitecActions.InitializeModem:
					msg = Properties.Resources.InitializeModem1.ToUpper();
					break;
				case ValvitecActions.InitializeModemWait:
					msg = Properties.Resources.WaitForAnswer.ToUpper();
					break;
				case ValvitecActions.DialModem:
					msg = Properties.Resources.Dialing.ToUpper();
					break;
				case ValvitecActions.CloseModem:
					msg = Properties.Resources.ClosingModem.ToUpper();
					break;
				case ValvitecActions.OpenPort:
					msg = Properties.Resources.OpenPort.ToUpper();
					break;
				case ValvitecActions.LogInUser:
					msg = Properties.Resources.LogInUsername.ToUpper();
					break;
				case ValvitecActions.LogInUserWait:
					msg = Properties.Resources.UsernameSent.ToUpper();
					break;
				case ValvitecActions.ReadyWait:
					msg = Properties.Resources.WaitingForScale.ToUpper();
					break;
				case ValvitecActions.LogInPassword:
					msg = Properties.Resources.PasswordSent.ToUpper();
					break;
				case ValvitecActions.SendCommand:
					msg = Properties.Resources.CommandIssuedToScale.ToUpper();
					break;
				case ValvitecActions.SendCommandWait:
					msg = Properties.Resources.WaitingConfirmation.ToUpper();
					break;
				case ValvitecActions.SendReceiveDataEndWait:
					msg = Properties.Resources.ReceivingData.ToUpper();
					break;
				case ValvitecActions.SendReceivedOK:
					msg = Properties.Resources.CommunicationDone.ToUpper();
					break;
				case ValvitecActions.SendReceivedOKWait:
					msg = Properties.Resources.WaitingConfirmation.ToUpper();
					break;
				case ValvitecActions.CloseModemWait:
					msg = Properties.Resources.WaitForAnswer.ToUpper();
					break;
				case ValvitecActions.ClosePort:
					msg = Properties.Resources.ClosingPort.ToUpper();
					break;
				case ValvitecActions.SendUploadData:
					msg = Properties.Resources.SendingData.ToUpper();
					break;
			}

			return msg;
		}

		/// <summary>
		/// Raises only ProgramStart, not StepStart, so handlers treat step 0 as begun by
		/// ProgramStart.
		/// </summary>
		public void StartJob()
		{
			m_CurrentStep = 0;
			OnProgramTrigger(new ProgramEventArgs(this, ProgramEvents.ProgramStart));
		}
		/// <summary>
		///		In cases where a step can be skipped under certain conditions this call can be made to progress the step count
		///		but not fire any events. The program will then carry on as if no event has occured.
		/// </summary>
		public void SkipStep()
		{
			 // No event is raised; the next NextStep then moves one step past the skipped one.
			 m_CurrentStep++;
		}
		public void NextStep()
		{
			// While steps remain, advances and raises StepStart; at the last index it raises
			// ProgramEnd without moving, so with 14 steps a call at index 13 ends the program and
			// CurrentStep stays ClosePort.
			if (m_CurrentStep < (base.List.Count-1))
			{
				m_CurrentStep++;
                this.OnProgramTrigger(new ProgramEventArgs(this, ProgramEvents.StepStart));
			}
			else
			{
                this.OnProgramTrigger(new ProgramEventArgs(this, ProgramEvents.ProgramEnd));
			}
		}
		public void RestartStep()
		{
            // Same index, so handlers re-run the current step.
            OnProgramTrigger(new ProgramEventArgs(this, ProgramEvents.StepStart));
		}
		public void Reset()
		{
			// Unlike StartJob, returns to step 0 without any event.
			m_CurrentStep = 0;
		}

		protected virtual void OnProgramTrigger(ProgramEventArgs e)
		{
			// The null checks let each event be raised with no subscribers.
			switch (e.Event)
			{
				case ProgramEvents.ProgramStart:
					if (ProgramStart != null)
						this.ProgramStart(this, e);
					break;

				case ProgramEvents.ProgramEnd:
					if (this.ProgramEnd != null)
						this.ProgramEnd(this, e);
					break;

				case ProgramEvents.StepStart:
					if (this.StepStart != null)
						this.StepStart(this, e);
					break;

				case ProgramEvents.StepComplete:
					if (this.StepComplete != null)
						this.StepComplete(this, e);
					break;
			}
		}
		/// <summary>
		/// Sets the label read through Action; the step list is unchanged.
		/// </summary>
		internal void SetProgramType(string action)
		{
			this.m_Action = action;
		}
		public string Action
		{
			get
			{
				return this.m_Action;
			}
		}
	}
}
