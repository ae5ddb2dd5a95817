namespace TelreTia.Devices
{
	/// <summary>
	/// The kind of notice a ValvitecEventArgs carries, with its text in Message.
	/// </summary>
	public enum ValvitecEvents
	{
		MessageShown,
		ErrorLogEntryGenerated,
		InfoLogEntryGenerated
	}
}
