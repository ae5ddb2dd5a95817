/*
 * Read-only view of one COM response: a numeric status code, severity and message strings, and a
 * Detail object reached through IQBBase.
 */
namespace Interop.QBFC13
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, TypeIdentifier, Guid("E6B8B892-9537-4FEB-A75E-1B0C9095A7BE")]
	public interface IResponse
	{
		[DispId(1)]
		int StatusCode
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			get;
		}

		[DispId(2)]
		string StatusSeverity
		{
			[DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(3)]
		string StatusMessage
		{
			[DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Detail comes back as a COM interface pointer and is exposed only through the IQBBase
		/// type.
		/// </summary>
		[DispId(4)]
		IQBBase Detail
		{
			[DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
