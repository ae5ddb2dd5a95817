/*
 * Declares an empty definition class whose constructor does nothing and which, unlike the global
 * class of the same name, holds no tables.
 */
using TelreTia.Common.Scanners;

namespace TelreTia.Devices.Scanners.Scanner
{
	public class ScannerDefinition
	{
		public ScannerDefinition( )
		{
	
		}
	}
}
