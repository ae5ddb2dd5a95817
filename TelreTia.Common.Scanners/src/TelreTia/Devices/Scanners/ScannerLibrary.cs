/*
 * Holds a public static CurrentUser field shared across the process, null until assigned, and an
 * empty static Main.
 */
using System.Windows.Forms;

using TelreTia.Devices.Scanners.Scanner;

using TelreTia.Common.BusinessObjects;

namespace TelreTia.Devices.Scanners
{
	internal static class ScannerLibrary
	{
		public static User CurrentUser;

		static void Main()
		{
		}
	}
}
