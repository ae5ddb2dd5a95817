/*
 * Excel workbook collection exposing only Add, which takes an optional VARIANT Template and
 * returns the new Workbook.
 */
namespace Microsoft.Office.Interop.Excel
{
	using System;
	using System.Collections;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security.Permissions;

	[ComImport, DefaultMember("_Default"), Guid("000208DB-0000-0000-C000-000000000046"), TypeIdentifier]
	public interface Workbooks : IEnumerable
	{
		/// <summary>
		/// LCIDConversion(1) places the locale ID after Template in the unmanaged call.
		/// </summary>
		[DispId(0xb5), MethodImpl(MethodImplOptions.InternalCall), LCIDConversion(1)] [return: MarshalAs(UnmanagedType.Interface)]
		Workbook Add([In, Optional, MarshalAs(UnmanagedType.Struct)] object Template);
	}
}
