namespace TelreTia.Devices
{
	/// <summary>
	/// Selects which of the four ValvitecProgram events OnProgramTrigger raises.
	/// </summary>
	public enum ProgramEvents
	{
		ProgramStart,
		ProgramEnd,
		StepStart,
		StepComplete
	}
}
