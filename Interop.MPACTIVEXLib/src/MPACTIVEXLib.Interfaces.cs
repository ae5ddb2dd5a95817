// Stand-in for the missing part of the imported type library of the Precia-Molen MPActiveX
// weighing-terminal control: the control interface _DMPActiveX (only the members the callers in
// TelreTia.Devices.PreciaMolen use), the events interface _DMPActiveXEvents and its 10 event delegates. The control's
// type library is not to be had, so its IIDs and DispIds are not known and are not made up: the
// interfaces carry no [Guid]/[DispId], and no COM object here can be cast to them. The control
// cannot be created without the real component (see AxMPActiveX in AxInterop.MPACTIVEXLib).
namespace MPACTIVEXLib
{
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _DMPActiveX
    {
        void GetWeight(short machineNum, ref string weight, ref string status);
        void Display(short machineNum, short lineNo, ref string message);
        void Ask(short machineNum, ref string message);
        void ClearScreen(short machineNum);
        void PrintTicket(short machineNum, ref string ticket);
    }

    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _DMPActiveXEvents
    {
        void OnEvent(short machineNum, ref string eventType, ref string eventData);
        void Badge(short machineNum, ref string badge);
        void Stability(short machineNum, ref string weight);
        void ObjectOnScale(short machineNum);
        void ScaleEmpty(short machineNum);
        void KeyboardInput(short machineNum, ref string inputValue);
        void ModeChange(short machineNum, ref string newMode);
        void OnDefault(short machineNum, ref string @default);
        void Keypressed(short machineNum, ref string key);
        void InputsChanged(short machineNum, ref string newInputs);
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DMPActiveXEvents_OnEventEventHandler(short machineNum, ref string eventType, ref string eventData);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DMPActiveXEvents_BadgeEventHandler(short machineNum, ref string badge);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DMPActiveXEvents_StabilityEventHandler(short machineNum, ref string weight);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DMPActiveXEvents_ObjectOnScaleEventHandler(short machineNum);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DMPActiveXEvents_ScaleEmptyEventHandler(short machineNum);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DMPActiveXEvents_KeyboardInputEventHandler(short machineNum, ref string inputValue);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DMPActiveXEvents_ModeChangeEventHandler(short machineNum, ref string newMode);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DMPActiveXEvents_OnDefaultEventHandler(short machineNum, ref string @default);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DMPActiveXEvents_KeypressedEventHandler(short machineNum, ref string key);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _DMPActiveXEvents_InputsChangedEventHandler(short machineNum, ref string newInputs);
}
