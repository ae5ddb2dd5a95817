/*
 * Declares the managed side of a native COM interface whose many read-only properties return text
 * fields as strings and whose methods take file paths, a state name or a license as ANSI strings
 * and return an int. No code here runs in .NET: every member is handled by the runtime's COM
 * interop layer, which forwards the call to the native object. Late-bound calls are dispatched by
 * each member's DispId. Property results arrive as BSTRs and are converted to managed strings. The
 * interface attaches no meaning to any int result.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NetScanW
{
    /// <summary>
    /// ComImport means no managed class implements this; instances only ever wrap COM objects. With
    /// TypeIdentifier, the Guid also makes this type equivalent to any other interface declared
    /// with the same Guid, so changing the Guid breaks both the native binding and that
    /// equivalence.
    /// </summary>
    [ComImport]
    [Guid("8AA8953F-CBED-499B-8001-BD49BAAEE280")]
    [TypeIdentifier]
    public interface IIdData
    {
        /// <summary>
        /// Each DispId must equal the member's id in the native type library, because late-bound
        /// calls are dispatched by this number rather than by the name. The ids here are not
        /// consecutive, so a new member needs the id the native library assigns, not the next free
        /// number.
        /// </summary>
        [DispId(1)]
        string Name
        {
            // InternalCall with MethodCodeType.Runtime leaves the body to the runtime's COM call
            // stub. The BStr return makes it copy the native BSTR into a managed string and free
            // the BSTR. A null BSTR comes back as null, so callers must allow for null as well as
            // empty text.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// The int is returned unchanged. A failing HRESULT from the native side surfaces as a
        /// COMException from the interop layer, not as a value here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        int RefreshData();

        [DispId(3)]
        string Address
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(3)]
            get;
        }

        [DispId(4)]
        string City
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        string State
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(5)]
            get;
        }

        [DispId(6)]
        string Zip
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(6)]
            get;
        }

        [DispId(7)]
        string Id
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(7)]
            get;
        }

        /// <summary>
        /// Dates come back as plain text, not DateTime. Any parsing or format checking is left to
        /// the caller, and nothing here fixes the format.
        /// </summary>
        [DispId(8)]
        string IssueDate
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(8)]
            get;
        }

        [DispId(9)]
        string ExpirationDate
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(9)]
            get;
        }
        [DispId(10)]
        string DateOfBirth
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(10)]
            get;
        }

        /// <summary>
        /// FileName is marshalled In as a null-terminated ANSI string in the system code page.
        /// Characters that code page cannot hold are not passed through unchanged, and changes the
        /// native side makes to the buffer are not copied back. idState is a plain int passed by
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(11)]
        int ProcState([In][MarshalAs(UnmanagedType.LPStr)] string FileName, int idState);

        /// <summary>
        /// Takes two ANSI input strings and an int and returns only an int. No image data crosses
        /// this call as a managed value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(12)]
        int GetFaceImage([In][MarshalAs(UnmanagedType.LPStr)] string Source, [In][MarshalAs(UnmanagedType.LPStr)] string Dest, int idState);

        /// <summary>
        /// The license is passed as ANSI input only. This is the only member of the interface that
        /// takes a license value in; the license property at DispId 15 is a separate read-only
        /// getter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(14)]
        int InitLibrary([In][MarshalAs(UnmanagedType.LPStr)] string license);

        /// <summary>
        /// COM dispatch uses DispId 15, not this lowercase name. Renaming it in C# would leave the
        /// native call the same but break managed callers.
        /// </summary>
        [DispId(15)]
        string license
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(15)]
            get;
        }

        [DispId(16)]
        string Class
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(16)]
            get;
        }

        [DispId(20)]
        string Eyes
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(20)]
            get;
        }

        [DispId(21)]
        string Hair
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(21)]
            get;
        }

        [DispId(22)]
        string Height
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(22)]
            get;
        }

        [DispId(23)]
        string Sex
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(23)]
            get;
        }

        [DispId(24)]
        string Weight
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(24)]
            get;
        }

        [DispId(25)]
        string Dup_Test
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(25)]
            get;
        }

        [DispId(26)]
        string County
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(26)]
            get;
        }

        [DispId(27)]
        string CSC
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(27)]
            get;
        }

        [DispId(28)]
        string Fee
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(28)]
            get;
        }

        [DispId(29)]
        string Restriction
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(29)]
            get;
        }

        [DispId(30)]
        string Type
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(30)]
            get;
        }

        [DispId(31)]
        string Endorsements
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(31)]
            get;
        }

        [DispId(32)]
        string SigNum
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(32)]
            get;
        }

        /// <summary>
        /// Takes a state string as ANSI input and returns an int. That is the same type as the
        /// idState parameters of ProcState, GetFaceImage and GetSignImage, though this interface
        /// itself does not link them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(34)]
        int State2Id([In][MarshalAs(UnmanagedType.LPStr)] string State);

        /// <summary>
        /// Has the same parameter layout and marshalling as GetFaceImage. At the COM level only the
        /// DispId differs, 37 instead of 12.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(37)]
        int GetSignImage([In][MarshalAs(UnmanagedType.LPStr)] string Source, [In][MarshalAs(UnmanagedType.LPStr)] string Dest, int idState);

        /// <summary>
        /// NameFirst, NameMiddle, NameLast and NameSuffix are separate getters. Each read is its
        /// own call into the native object, and each result may be null or empty.
        /// </summary>
        [DispId(39)]
        string NameFirst
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(39)]
            get;
        }

        [DispId(40)]
        string NameMiddle
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(40)]
            get;
        }

        [DispId(41)]
        string NameLast
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(41)]
            get;
        }

        [DispId(42)]
        string NameSuffix
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(42)]
            get;
        }

        [DispId(43)]
        string SocialSecurity
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(43)]
            get;
        }

        [DispId(50)]
        string Address2
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(50)]
            get;
        }

        [DispId(51)]
        string Address3
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(51)]
            get;
        }

        [DispId(52)]
        string Address4
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(52)]
            get;
        }

        [DispId(53)]
        string Text1
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(53)]
            get;
        }

        [DispId(54)]
        string Text2
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(54)]
            get;
        }

        [DispId(55)]
        string Text3
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(55)]
            get;
        }

        [DispId(57)]
        string Audit
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(57)]
            get;
        }

        /// <summary>
        /// Takes a file path with the same ANSI input marshalling as ProcState's FileName and
        /// returns an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(58)]
        int AutoDetectState([In][MarshalAs(UnmanagedType.LPStr)] string file);

        [DispId(59)]
        string Address5
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(59)]
            get;
        }
    }
}
