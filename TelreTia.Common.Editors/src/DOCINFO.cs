/*
 * A struct for native calls whose three string fields are each marshaled as a pointer to a
 * null-terminated UTF-16 string.
 */
using System.Runtime.InteropServices;

namespace TelreTia.Common.Editors
{
	public struct DOCINFO
	{
		[MarshalAs(UnmanagedType.LPWStr)]
		public string pDocName;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string pOutputFile;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string pDataType;
	}
}
