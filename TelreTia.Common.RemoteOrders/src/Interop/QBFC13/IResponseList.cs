/*
 * Indexed access to a COM list of responses; GetAt returns the IResponse at the given position as
 * a COM interface pointer.
 */
namespace Interop.QBFC13
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, TypeIdentifier, Guid("E324CBA9-DB3A-47A0-8AA5-CA6B898E28F8")]
	public interface IResponseList
	{
		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
		IResponse GetAt(int index);
	}
}
