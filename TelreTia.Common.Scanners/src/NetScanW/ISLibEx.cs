/*
 * Declares a second native COM interface, with its own Guid, for scanner control. It exposes
 * short-valued settings that can be read and written, read-only short status values, and methods
 * that take a license or an output file name as ANSI strings and return an int. All calls go
 * through the runtime's COM interop stubs, and late-bound dispatch uses each member's DispId.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NetScanW
{
    [ComImport]
    [Guid("8D4747F6-64C0-4BD6-B759-6B3592B7D1E7")]
    [TypeIdentifier]
    public interface ISLibEx
    {
        /// <summary>
        /// The setter's value is marshalled In only. Because the type is short, values above 32767
        /// cannot be expressed from managed code.
        /// </summary>
        [DispId(1)]
        short Resolution
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1)]
            [param: In]
            set;
        }

        [DispId(2)]
        short ScanWidth
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(2)]
            [param: In]
            set;
        }

        [DispId(3)]
        short ScanHeight
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(3)]
            [param: In]
            set;
        }

        /// <summary>
        /// These status values are shorts, not bools, and are read-only here. Nothing in this
        /// interface says which numbers mean what.
        /// </summary>
        [DispId(7)]
        short IsScannerValid
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(7)]
            get;
        }

        [DispId(8)]
        short IsNeedCalibration
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(8)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(13)]
        int InitLibrary([In][MarshalAs(UnmanagedType.LPStr)] string license);

        /// <summary>
        /// FileName has no [In] attribute, but a string parameter is still marshalled in only by
        /// default, here as a null-terminated ANSI string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(19)]
        int ScanToFileEx([MarshalAs(UnmanagedType.LPStr)] string FileName);

        [DispId(21)]
        short ScannerType
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(21)]
            get;
        }
    }
}
