namespace TelreTia.Devices
{
	/// <summary>
	/// The order of these values does not set the step order; the ValvitecProgram constructor does.
	/// </summary>
	public enum ValvitecActions
	{
		Ready,
		InitializeModem,
		InitializeModemWait,
		DialModem,
		CloseModem,
		CloseModemWait,
		OpenPort,
		ClosePort,
		LogInUser,
		LogInUserWait,
		LogInPassword,
		ReadyWait,
		SendCommand,
		SendReceiveDataEndWait,
		SendUploadData,
		SendCommandWait,
		SendReceivedOK,
		SendReceivedOKWait
	}
}
