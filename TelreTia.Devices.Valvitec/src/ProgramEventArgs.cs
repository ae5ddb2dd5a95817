using System;

namespace TelreTia.Devices
{
	/// <summary>
	/// Represents the method that will handle events raised by the <see cref="ValvitecProgram"/>
	/// </summary>
	public delegate void ProgramEventHandler(object sender, ProgramEventArgs e);


	/// <summary>
	/// Contains the events and associated data that can be raised by the <see cref="ValvitecProgram"/>
	/// </summary>
	[Serializable]
	public class ProgramEventArgs : EventArgs
	{
		/// <summary>
		/// Holds the live program, so a handler reading CurrentStep gets the index at the moment it
		/// reads, which NextStep sets before raising.
		/// </summary>
		private ValvitecProgram program;
		private ProgramEvents programEvent;
		/// <summary>
		/// Initializes a new instance of the ProgramEventArgs reference object
		/// </summary>
		public ProgramEventArgs(ValvitecProgram program, ProgramEvents pe)
		{
			this.program = program;
			this.programEvent = pe;
		}

		/// <summary>
		/// Get the <see cref="ValvitecProgram">ValvitecProgram</see> that raised the event
		/// </summary>
		public ValvitecProgram Program
		{
			get
			{
				return program;
			}
		}

		/// <summary>
		/// Get the <see cref="ProgramEvents"/> raised by the <see cref="ValvitecProgram"/>
		/// </summary>
		public ProgramEvents Event
		{
			get
			{
				return this.programEvent;
			}
		}

	} // end class ProgramEventArgs
}
