/*
 * Declares the managed side of a COM component named SigIDp. SigIDp1Class is a creatable coclass
 * whose extern methods the runtime forwards to the COM object, passing strings as BSTRs and
 * returning several results as VARIANTs. SigIDp1___v0 is a hidden interface with the same members
 * and dispatch ids. __SigIDp1_EventProvider wraps the object as an IConnectionPointContainer; its
 * Init looks up the event connection point and starts an empty list for sink helpers, each
 * carrying a cookie field that starts at zero.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
namespace SigIDp
{
	/// <summary>
	/// Hidden in the type library and given no generated class interface, so COM sees this sink
	/// only through the __SigIDp1 interface it implements.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
	public sealed class __SigIDp1_SinkHelper : System.Object, SigIDp.__SigIDp1
	{
		/// <summary>
		/// Set to zero by the constructor, and nothing in this class changes it afterwards; being
		/// public, other code can store a connection-point cookie here.
		/// </summary>
		public int m_dwCookie;
		
		/// <summary>
		/// Internal, so only code in this assembly can create sink helpers.
		/// </summary>
		internal __SigIDp1_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
	
	/// <summary>
	/// Holds the COM object's connection-point container and, once Init has run, the connection
	/// point found for the event interface.
	/// </summary>
	internal sealed class __SigIDp1_EventProvider : __SigIDp1_Event, System.IDisposable
	{
		/// <summary>
		/// Set only by the constructor, and must be non-null before Init runs.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Null until Init runs; it is untyped, so entries are not checked when added.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null until Init succeeds.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		
		/// <summary>
		/// Requires the constructor to have stored a valid container: a null container makes the
		/// FindConnectionPoint call throw NullReferenceException.
		/// </summary>
		private void  Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp;
			// The 16 bytes form the interface id passed to FindConnectionPoint; the Guid(byte[])
			// constructor throws unless the array holds exactly 16 bytes.
			System.Guid tmpGuid = new System.Guid(new byte[]{(byte) 154, (byte) 79, (byte) 104, (byte) 139, (byte) 120, (byte) 91, (byte) 212, (byte) 72, (byte) 169, (byte) 64, (byte) 180, (byte) 83, (byte) 132, (byte) 44, (byte) 196, (byte) 248});
			// A failing HRESULT from the container surfaces as an exception, which leaves both
			// m_ConnectionPoint and the sink list unset.
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tmp);
			m_ConnectionPoint = tmp;
			
			// The list is created only after the lookup succeeds, so its being non-null shows that
			// Init completed.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		
		/// <summary> 
		/// Event interface __SigIDp1 source
		/// </summary>
		public __SigIDp1_EventProvider(object container)
		{
			// The cast runs a QueryInterface on a COM object and throws InvalidCastException if
			// the interface is missing; a null argument passes the cast and fails only later, in
			// Init.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
		}
		
		public void  Dispose()
		{
			// Stops the garbage collector from finalizing this object; Dispose does no other
			// cleanup.
			System.GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// ComImport with this Guid makes "new SigIDp1Class()" create the COM object through the
	/// runtime. The source-interface string lists event interface names ended by a double null.
	/// </summary>
	[ComImport, Guid("9012363A-66F2-49A0-B4CA-04782547BAB0"), ComSourceInterfaces("SigIDp.__SigIDp1\0\0"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FControl)]
	public class SigIDp1Class : System.Object, SigIDp._SigIDp1, SigIDp.SigIDp1, SigIDp.__SigIDp1_Event
	{
		
		/// <summary>
		/// InternalCall on an extern method means there is no managed body; the runtime routes the
		/// call to the COM object. The ref short must be a variable, and the callee may change its
		/// value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050005)]
		public virtual extern void  SetDialogDelay([In, Out] ref short milliseconds);
		
		/// <summary>
		/// With COM interop's default bool marshaling, the native result is a VARIANT_BOOL,
		/// converted here to true or false.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050006)]
		public virtual extern bool ConnectQuery();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050007)]
		public virtual extern short GetDialogDelay();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050008)]
		public virtual extern short ValidateFingerprintString([In, Out, MarshalAs(UnmanagedType.BStr)] ref System.String strFingerprint);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050009)]
		public virtual extern short SetIdentificationFingerprint();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6005000A)]
		public virtual extern short CloseIdentificationFingerprint();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6005000B)]
		public virtual extern short IdentifyUser([In, Out, MarshalAs(UnmanagedType.BStr)] ref System.String strFingerprint);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6005000C)]
		public virtual extern short GetFingerprintFile([In, Out, MarshalAs(UnmanagedType.BStr)] ref System.String strFile);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6005000D)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern System.String GetFingerprintString();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6005000E)]
		public virtual extern short ValidateFingerprintFile([In, Out, MarshalAs(UnmanagedType.BStr)] ref System.String strFile);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6005000F)]
		public virtual extern short CreateBmp([In, Out, MarshalAs(UnmanagedType.BStr)] ref System.String strFile);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050010)]
		public virtual extern short CreateJpg([In, Out, MarshalAs(UnmanagedType.BStr)] ref System.String strFile);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050011)]
		public virtual extern short CreateLowResBmp([In, Out, MarshalAs(UnmanagedType.BStr)] ref System.String strFile);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050012)]
		public virtual extern short CreateLowResJpg([In, Out, MarshalAs(UnmanagedType.BStr)] ref System.String strFile);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050013)]
		public virtual extern short CreateTif([In, Out, MarshalAs(UnmanagedType.BStr)] ref System.String strFile);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050014)]
		public virtual extern short CreateLowResTif([In, Out, MarshalAs(UnmanagedType.BStr)] ref System.String strFile);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050015)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern System.String GetBmpString();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050016)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetBmpBufferBytesLowRes();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050017)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetBmpBufferBytes();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050018)]
		public virtual extern short SetBmpString([In, Out, MarshalAs(UnmanagedType.BStr)] ref System.String strBmpString, [In, Out, MarshalAs(UnmanagedType.BStr)] ref System.String strFile);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6005001E)]
		public virtual extern bool BitmapBufferWrite();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6005001F)]
		public virtual extern bool BmpBufferClose();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050020)]
		public virtual extern int BmpBufferSize();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050021)]
		public virtual extern byte GetBmpBufferByte([In, Out] ref int Index);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050022)]
		public virtual extern bool BitmapBufferWriteLowRes();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050023)]
		public virtual extern bool BmpBufferCloseLowRes();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050024)]
		public virtual extern int BmpBufferSizeLowRes();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050025)]
		public virtual extern byte GetBitmapBufferByteLowRes([In, Out] ref int ByteIndex);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050026)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetBmpBufferByteLowRes([In, Out] ref int ByteIndex);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050027)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object BmpBufferWrite();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050028)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object BmpBufferWriteLowRes();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050029)]
		public virtual extern int GetBmpBufferSizeLowRes();
	}

	/// <summary>
	/// A ComImport interface with no InterfaceType attribute is treated as dual, so the order of
	/// its members fixes their vtable slots; reordering, inserting or removing members would
	/// misroute calls.
	/// </summary>
	[ComImport, Guid("3D00A3DA-3E1C-47E7-8540-0FF93B8180CE"), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface SigIDp1___v0
	{
		/// <summary>
		/// Each member repeats the signature and dispatch id of the matching SigIDp1Class method,
		/// so a change to one must be made in both places.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050005)]
		void  SetDialogDelay([In, Out] ref short milliseconds);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050006)]
		bool ConnectQuery();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050007)]
		short GetDialogDelay();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050008)]
		short ValidateFingerprintString([In, Out, MarshalAs(UnmanagedType.BStr)] ref System.String strFingerprint);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050009)]
		short SetIdentificationFingerprint();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6005000A)]
		short CloseIdentificationFingerprint();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6005000B)]
		short IdentifyUser([In, Out, MarshalAs(UnmanagedType.BStr)] ref System.String strFingerprint);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6005000C)]
		short GetFingerprintFile([In, Out, MarshalAs(UnmanagedType.BStr)] ref System.String strFile);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6005000D)]
		[return: MarshalAs(UnmanagedType.BStr)]
		System.String GetFingerprintString();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6005000E)]
		short ValidateFingerprintFile([In, Out, MarshalAs(UnmanagedType.BStr)] ref System.String strFile);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6005000F)]
		short CreateBmp([In, Out, MarshalAs(UnmanagedType.BStr)] ref System.String strFile);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050010)]
		short CreateJpg([In, Out, MarshalAs(UnmanagedType.BStr)] ref System.String strFile);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050011)]
		short CreateLowResBmp([In, Out, MarshalAs(UnmanagedType.BStr)] ref System.String strFile);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050012)]
		short CreateLowResJpg([In, Out, MarshalAs(UnmanagedType.BStr)] ref System.String strFile);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050013)]
		short CreateTif([In, Out, MarshalAs(UnmanagedType.BStr)] ref System.String strFile);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050014)]
		short CreateLowResTif([In, Out, MarshalAs(UnmanagedType.BStr)] ref System.String strFile);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050015)]
		[return: MarshalAs(UnmanagedType.BStr)]
		System.String GetBmpString();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050016)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetBmpBufferBytesLowRes();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050017)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetBmpBufferBytes();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050018)]
		short SetBmpString([In, Out, MarshalAs(UnmanagedType.BStr)] ref System.String strBmpString, [In, Out, MarshalAs(UnmanagedType.BStr)] ref System.String strFile);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6005001E)]
		bool BitmapBufferWrite();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x6005001F)]
		bool BmpBufferClose();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050020)]
		int BmpBufferSize();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050021)]
		byte GetBmpBufferByte([In, Out] ref int Index);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050022)]
		bool BitmapBufferWriteLowRes();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050023)]
		bool BmpBufferCloseLowRes();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050024)]
		int BmpBufferSizeLowRes();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050025)]
		byte GetBitmapBufferByteLowRes([In, Out] ref int ByteIndex);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050026)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetBmpBufferByteLowRes([In, Out] ref int ByteIndex);
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050027)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object BmpBufferWrite();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050028)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object BmpBufferWriteLowRes();
		
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050029)]
		int GetBmpBufferSizeLowRes();
	}
}
