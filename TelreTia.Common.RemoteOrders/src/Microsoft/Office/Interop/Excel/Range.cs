/*
 * Excel cell range declared as an IDispatch-only interface, so every call is dispatched by DispId
 * rather than by vtable slot.
 */
namespace Microsoft.Office.Interop.Excel
{
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security.Permissions;

	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("00020846-0000-0000-C000-000000000046"), TypeIdentifier]
	public interface Range : IEnumerable
	{
		/// <summary>
		/// The default member, DispId 0, gets or sets a value by row and column, all passed as
		/// VARIANTs; either index may be omitted.
		/// </summary>
		[IndexerName("_Default")]
		[DispId(0)]
		object this[[In, Optional, MarshalAs(UnmanagedType.Struct)] object RowIndex, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ColumnIndex]
		{
			[DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
			get;
			[param: In, Optional, MarshalAs(UnmanagedType.Struct)]
			[DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			set;
		}
	}
}
