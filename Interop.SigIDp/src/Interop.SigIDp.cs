/*
 * Declares a COM interface, imported by its GUID, through which managed code calls a COM component
 * whose operations cover a connection check, a dialog delay, fingerprint validation and
 * identification, image files in several formats, and bitmap buffers read whole or byte by byte.
 * No method has a managed body; the runtime forwards each call to the COM object that a caller has
 * cast to this interface. Strings cross as BSTRs and object results as VARIANTs. Most operations
 * report through a short code whose meaning is set by the component. Nothing in this declaration
 * fixes an order of calls; any order the component needs is kept on its side.
 */
namespace SigIDp
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with no InterfaceType attribute makes the runtime treat this as a dual interface,
    /// so the method declaration order must match the slot order of the COM interface. Moving,
    /// adding or removing a member shifts every later call to the wrong slot. The DispId values
    /// matter only for late-bound calls.
    /// </summary>
    [ComImport, Guid("41579FFF-0B89-4924-ACF4-2C04E6318E32"), TypeLibType((short) 0x10d0)]
    public interface _SigIDp1
    {
        /// <summary>
        /// The delay is passed by reference as a 16-bit value, so only -32768 to 32767 fits, and
        /// the component may overwrite the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030005)]
        void SetDialogDelay([In, Out] ref short milliseconds);
        [DispId(0x60030006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ConnectQuery();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030007)]
        short GetDialogDelay();
        /// <summary>
        /// The BSTR is marshaled in and out, so the component may hand back a different string and
        /// the caller's variable then holds the returned text; pass a separate variable if the
        /// original value must be kept.
        /// </summary>
        [DispId(0x60030008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short ValidateFingerprintString([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strFingerprint);
        [DispId(0x60030009), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short SetIdentificationFingerprint();
        [DispId(0x6003000a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short CloseIdentificationFingerprint();
        [DispId(0x6003000b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short IdentifyUser([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strFingerprint);
        [DispId(0x6003000c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetFingerprintFile([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strFile);
        /// <summary>
        /// The returned BSTR is converted to a managed string, and the marshaler frees the native
        /// copy.
        /// </summary>
        [DispId(0x6003000d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]
        string GetFingerprintString();
        [DispId(0x6003000e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short ValidateFingerprintFile([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strFile);
        [DispId(0x6003000f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short CreateBmp([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strFile);
        [DispId(0x60030010), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short CreateJpg([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strFile);
        [DispId(0x60030011), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short CreateLowResBmp([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strFile);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030012)]
        short CreateLowResJpg([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strFile);
        [DispId(0x60030013), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short CreateTif([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strFile);
        [DispId(0x60030014), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short CreateLowResTif([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strFile);
        [DispId(0x60030015), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]
        string GetBmpString();
        /// <summary>
        /// UnmanagedType.Struct on an object return means a VARIANT. The caller receives whatever
        /// type the component stores in it and must check that type before casting.
        /// </summary>
        [DispId(0x60030016)][return: MarshalAs(UnmanagedType.Struct)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object GetBmpBufferBytesLowRes();
        [DispId(0x60030017), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Struct)]
        object GetBmpBufferBytes();
        [DispId(0x60030018), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short SetBmpString([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strBmpString, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strFile);
        [DispId(0x6003001e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool BitmapBufferWrite();
        [DispId(0x6003001f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool BmpBufferClose();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030020)]
        int BmpBufferSize();
        /// <summary>
        /// The index is passed by reference, so C# callers must supply an assignable int variable
        /// rather than a literal or expression, and the component may change its value.
        /// </summary>
        [DispId(0x60030021), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        byte GetBmpBufferByte([In, Out] ref int Index);
        [DispId(0x60030022), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool BitmapBufferWriteLowRes();
        [DispId(0x60030023), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool BmpBufferCloseLowRes();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030024)]
        int BmpBufferSizeLowRes();
        [DispId(0x60030025), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        byte GetBitmapBufferByteLowRes([In, Out] ref int ByteIndex);
        /// <summary>
        /// This takes the same by-reference index as the byte-returning method above, but its
        /// result arrives as a VARIANT. It therefore needs a runtime type check before it can be
        /// used as a number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Struct)][DispId(0x60030026)]
        object GetBmpBufferByteLowRes([In, Out] ref int ByteIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Struct)][DispId(0x60030027)]
        object BmpBufferWrite();
        [DispId(0x60030028), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Struct)]
        object BmpBufferWriteLowRes();
        /// <summary>
        /// This returns a plain int, unlike the VARIANT-returning write methods just above, so its
        /// result needs no type check.
        /// </summary>
        [DispId(0x60030029), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetBmpBufferSizeLowRes();
    }
}
