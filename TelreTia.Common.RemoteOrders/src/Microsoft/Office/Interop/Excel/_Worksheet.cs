/*
 * Excel worksheet with a read-write Name and a Cells range for cell access.
 */
namespace Microsoft.Office.Interop.Excel
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security.Permissions;

	[ComImport, Guid("000208D8-0000-0000-C000-000000000046"), TypeIdentifier]
	public interface _Worksheet
	{
		[DispId(110)]
		string Name
		{
			[DispId(110), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: In, MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
			set;
		}

		/// <summary>
		/// Cells returns a Range whose default indexer reads and writes individual cells by row and
		/// column.
		/// </summary>
		[DispId(0xee)]
		Range Cells
		{
			[DispId(0xee), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
