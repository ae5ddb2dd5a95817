/*
 * Declares two more native COM interfaces that reuse the names IIdData and ISLibEx in another
 * namespace but carry different Guids, so both COM and the runtime treat them as distinct. The
 * IIdData here adds more read-only string fields. The ISLibEx here adds an UnInit call, a
 * write-only DefaultScanner setting and a calibration call. A reference typed in one namespace
 * reaches the other namespace's interface only through a cast, which becomes a QueryInterface on
 * the native object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NetScanWex
{
    [ComImport]
    [Guid("A3D13F9A-EBD2-43DB-89AE-91CC1FDC2269")]
    [TypeIdentifier]
    public interface IIdData
    {
        /// <summary>
        /// DispIds are local to each interface, so DispId 12 here does not clash with
        /// GetFaceImage's DispId 12 in NetScanW.IIdData.
        /// </summary>
        [DispId(12)]
        string CountryShort
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(12)]
            get;
        }

        [DispId(13)]
        string DocType
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(13)]
            get;
        }

        [DispId(17)]
        string Original
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(17)]
            get;
        }

        [DispId(18)]
        string Address6
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(18)]
            get;
        }

        [DispId(23)]
        string DateOfBirth4
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(23)]
            get;
        }

        [DispId(24)]
        string ExpirationDate4
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(24)]
            get;
        }

        [DispId(25)]
        string IssueDate4
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(25)]
            get;
        }
    }

    [ComImport]
    [Guid("A7BAE800-F1D0-4CF2-847D-25B41E108158")]
    [TypeIdentifier]
    public interface ISLibEx
    {
        /// <summary>
        /// Returns a raw int like the other methods. A failure reported through the HRESULT
        /// surfaces as an exception instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        int UnInit();

        /// <summary>
        /// Write-only: with no getter, the current value cannot be read back through this
        /// interface.
        /// </summary>
        [DispId(10)]
        short DefaultScanner
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(10)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(35)]
        int CalibrateScannerEx();
    }
}
