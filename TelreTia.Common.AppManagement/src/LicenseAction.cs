namespace TelreTia.Common.AppManagement
{
	/// <summary>
	/// What the last licence check did
	/// </summary>
	public enum LicenseAction
	{
		None,
		Registered,
		Renewed
	}
}
