/*
 * Declares two Excel workbook calls, Close and SaveAs, whose arguments are optional and may be
 * left out. Each carries LCIDConversion, so the runtime adds a locale ID to the call; for Close it
 * follows the three arguments as the fourth unmanaged parameter.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Microsoft.Office.Interop.Excel
{
	[ComImport, Guid("000208DA-0000-0000-C000-000000000046"), TypeIdentifier]
	public interface _Workbook
	{
		// Methods
		[LCIDConversion(3), DispId(0x115), MethodImpl(MethodImplOptions.InternalCall)]
		void Close([In, Optional, MarshalAs(UnmanagedType.Struct)] object SaveChanges, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object RouteWorkbook);
		/// <summary>
		/// LCIDConversion(12) puts the locale ID after all twelve arguments. AccessMode alone is a
		/// typed enum rather than a VARIANT, and when left out it defaults to xlNoChange, which is
		/// 1.
		/// </summary>
		[LCIDConversion(12), DispId(0x785), MethodImpl(MethodImplOptions.InternalCall)]
		void SaveAs([In, Optional, MarshalAs(UnmanagedType.Struct)] object Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object FileFormat, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Password, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ReadOnlyRecommended, [In, Optional, MarshalAs(UnmanagedType.Struct)] object CreateBackup, [In, Optional, DefaultParameterValue(XlSaveAsAccessMode.xlNoChange)] XlSaveAsAccessMode AccessMode, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ConflictResolution, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AddToMru, [In, Optional, MarshalAs(UnmanagedType.Struct)] object TextCodepage, [In, Optional, MarshalAs(UnmanagedType.Struct)] object TextVisualLayout, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Local);
	}
}
