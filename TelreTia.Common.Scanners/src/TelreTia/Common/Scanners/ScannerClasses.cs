/*
 * Lists scanner classes as an enum; ScanShell, its only member, has value 0.
 */
namespace TelreTia.Common.Scanners
{
	public enum ScannerClasses  
	{
		ScanShell,
	}
}
