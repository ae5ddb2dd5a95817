/*
 * COM string property with a setter and getter, extending IBasicPropertyType.
 */
namespace Interop.QBFC13
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, Guid("AB6669C8-5AE2-4EAF-A0E1-060E1422AE8E"), TypeIdentifier]
	public interface IQBStringType : IBasicPropertyType
	{
		/// <summary>
		/// Values cross as BSTRs; DispIds 5 and 6 must match the COM type's dispatch IDs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		void SetValue([In, MarshalAs(UnmanagedType.BStr)] string val);
		[DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
		string GetValue();
	}
}
