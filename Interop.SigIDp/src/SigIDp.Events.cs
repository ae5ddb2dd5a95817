// The three SigIDp interop types missing from the tree, written in the imported-interop form of
// Interop.SigIDp.cs and SigIDp.cs: the source (events) interface __SigIDp1, which has no methods,
// its event interface __SigIDp1_Event, and the coclass interface SigIDp1. IIDs are the ones the
// tree already uses: __SigIDp1 from the bytes in __SigIDp1_EventProvider.Init, SigIDp1 from the
// default interface _SigIDp1.
namespace SigIDp
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("8B684F9A-5B78-48D4-A940-B453842CC4F8"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType((short) 0x1090)]
    public interface __SigIDp1
    {
    }

    [ComEventInterface(typeof(__SigIDp1), typeof(__SigIDp1_EventProvider)), ComVisible(false), TypeLibType((short) 0x10)]
    public interface __SigIDp1_Event
    {
    }

    [ComImport, Guid("41579FFF-0B89-4924-ACF4-2C04E6318E32"), CoClass(typeof(SigIDp1Class))]
    public interface SigIDp1 : _SigIDp1, __SigIDp1_Event
    {
    }
}
