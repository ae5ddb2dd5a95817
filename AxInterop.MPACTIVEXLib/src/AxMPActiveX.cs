// Stand-in for the missing part of the ActiveX wrapper of the Precia-Molen MPActiveX weighing-terminal
// control: the AxHost control AxMPActiveX (only the members the callers in TelreTia.Devices.PreciaMolen and the in-tree
// AxMPActiveXEventMulticaster use), its 10 event-argument classes and their delegates, in the form
// the wrapper generator gives. The control's class id is not known and is not made up: the wrapper
// names the empty class id, so on Windows creating the control fails with "class not registered",
// as on a machine without the component. While no control is attached every method throws
// InvalidActiveXStateException, as a generated wrapper does.
namespace AxMPACTIVEXLib {
[System.Windows.Forms.AxHost.ClsidAttribute("{00000000-0000-0000-0000-000000000000}")]
[System.ComponentModel.DesignTimeVisibleAttribute(true)]
public class AxMPActiveX : System.Windows.Forms.AxHost {
        /// <summary>
        /// Interface of the hosted control. It stays null until AttachInterfaces succeeds, and
        /// every public method checks it first.
        /// </summary>
        MPACTIVEXLib._DMPActiveX ocx;
        /// <summary>
        /// Target that receives the control's events; created in CreateSink.
        /// </summary>
        AxMPActiveXEventMulticaster eventMulticaster;
        /// <summary>
        /// Connection to the control's event source; DetachSink disconnects it.
        /// </summary>
        System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
    /// <summary>
    /// Passes the class id to AxHost, which uses it to create the hosted control.
    /// </summary>
    public AxMPActiveX() : base("00000000-0000-0000-0000-000000000000"){}
    /// <summary>
    /// Each public event is raised only through its internal RaiseOn method below; with no
    /// subscribers, raising it does nothing.
    /// </summary>
    public event _DMPActiveXEvents_OnEventEventHandler OnEvent;
    public event _DMPActiveXEvents_BadgeEventHandler Badge;
    public event _DMPActiveXEvents_StabilityEventHandler Stability;
    public event _DMPActiveXEvents_ObjectOnScaleEventHandler ObjectOnScale;
    public event _DMPActiveXEvents_ScaleEmptyEventHandler ScaleEmpty;
    public event _DMPActiveXEvents_KeyboardInputEventHandler KeyboardInput;
    public event _DMPActiveXEvents_ModeChangeEventHandler ModeChange;
    public event _DMPActiveXEvents_OnDefaultEventHandler OnDefault;
    public event _DMPActiveXEvents_KeypressedEventHandler Keypressed;
    public event _DMPActiveXEvents_InputsChangedEventHandler InputsChanged;
    /// <summary>
    /// Forwards to the control. weight and status are passed by ref so the control's values come
    /// back in the caller's variables. Throws InvalidActiveXStateException while ocx is null, which
    /// happens before the control is attached or when the cast in AttachInterfaces did not succeed.
    /// </summary>
    public virtual  void GetWeight(short machineNum, ref string weight, ref string status) {
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetWeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    this.ocx.GetWeight(machineNum, ref weight, ref status);
    }
    /// <summary>
    /// Forwards the machine number, line number and message to the control under the same null
    /// guard as GetWeight.
    /// </summary>
    public virtual  void Display(short machineNum, short lineNo, ref string message) {
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Display", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    this.ocx.Display(machineNum, lineNo, ref message);
    }
    /// <summary>
    /// Forwards the message by ref under the same null guard, so the control can hand a value back
    /// in it.
    /// </summary>
    public virtual  void Ask(short machineNum, ref string message) {
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Ask", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    this.ocx.Ask(machineNum, ref message);
    }
    /// <summary>
    /// Forwards the machine number under the same null guard.
    /// </summary>
    public virtual  void ClearScreen(short machineNum) {
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ClearScreen", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    this.ocx.ClearScreen(machineNum);
    }
    /// <summary>
    /// Forwards the ticket text by ref under the same null guard.
    /// </summary>
    public virtual  void PrintTicket(short machineNum, ref string ticket) {
    if ((object)(this.ocx) == null) {
      throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PrintTicket", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
    }
    this.ocx.PrintTicket(machineNum, ref ticket);
    }

    /// <summary>
    /// Called by AxHost when it hooks up events. It wraps this control in the multicaster and
    /// connects it to the control's _DMPActiveXEvents connection point. A failure is swallowed,
    /// leaving methods usable but no events delivered.
    /// </summary>
    protected override void CreateSink() {
        try {
            this.eventMulticaster = new AxMPActiveXEventMulticaster(this);
            this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(MPACTIVEXLib._DMPActiveXEvents));
        }
        catch (System.Exception ) {
        }
    }

    /// <summary>
    /// Ends the connection made in CreateSink; any error, such as a cookie never created, is
    /// ignored.
    /// </summary>
    protected override void DetachSink() {
        try {
            this.cookie.Disconnect();
        }
        catch (System.Exception ) {
        }
    }

    /// <summary>
    /// Caches the control's interface from GetOcx. If the object does not implement _DMPActiveX the
    /// exception is swallowed and ocx stays null, so the methods above throw
    /// InvalidActiveXStateException.
    /// </summary>
    protected override void AttachInterfaces() {
        try {
            this.ocx = ((MPACTIVEXLib._DMPActiveX)(this.GetOcx()));
        }
            catch (System.Exception ) {
        }
    }

    /// <summary>
    /// The raise helpers are internal so code in this assembly that receives the control's events
    /// can fire the public events; sender and arguments pass through unchanged.
    /// </summary>
    internal void RaiseOnOnEvent(object sender, _DMPActiveXEvents_OnEventEvent e) {
        if ((this.OnEvent != null)) {
            this.OnEvent(sender, e);
        }
    }

    internal void RaiseOnBadge(object sender, _DMPActiveXEvents_BadgeEvent e) {
        if ((this.Badge != null)) {
            this.Badge(sender, e);
        }
    }

    internal void RaiseOnStability(object sender, _DMPActiveXEvents_StabilityEvent e) {
        if ((this.Stability != null)) {
            this.Stability(sender, e);
        }
    }

    internal void RaiseOnObjectOnScale(object sender, _DMPActiveXEvents_ObjectOnScaleEvent e) {
        if ((this.ObjectOnScale != null)) {
            this.ObjectOnScale(sender, e);
        }
    }

    internal void RaiseOnScaleEmpty(object sender, _DMPActiveXEvents_ScaleEmptyEvent e) {
        if ((this.ScaleEmpty != null)) {
            this.ScaleEmpty(sender, e);
        }
    }

    internal void RaiseOnKeyboardInput(object sender, _DMPActiveXEvents_KeyboardInputEvent e) {
        if ((this.KeyboardInput != null)) {
            this.KeyboardInput(sender, e);
        }
    }

    internal void RaiseOnModeChange(object sender, _DMPActiveXEvents_ModeChangeEvent e) {
        if ((this.ModeChange != null)) {
            this.ModeChange(sender, e);
        }
    }

    internal void RaiseOnOnDefault(object sender, _DMPActiveXEvents_OnDefaultEvent e) {
        if ((this.OnDefault != null)) {
            this.OnDefault(sender, e);
        }
    }

    internal void RaiseOnKeypressed(object sender, _DMPActiveXEvents_KeypressedEvent e) {
        if ((this.Keypressed != null)) {
            this.Keypressed(sender, e);
        }
    }

    internal void RaiseOnInputsChanged(object sender, _DMPActiveXEvents_InputsChangedEvent e) {
        if ((this.InputsChanged != null)) {
            this.InputsChanged(sender, e);
        }
    }
}

/// <summary>
/// Each control event has a delegate and an argument class whose public fields are filled by the
/// constructor in parameter order.
/// </summary>
public delegate void _DMPActiveXEvents_OnEventEventHandler(object sender, _DMPActiveXEvents_OnEventEvent e);

public class _DMPActiveXEvents_OnEventEvent {
    public short machineNum;
    public string eventType;
    public string eventData;
    public _DMPActiveXEvents_OnEventEvent(short machineNum, string eventType, string eventData) {
        this.machineNum = machineNum;
        this.eventType = eventType;
        this.eventData = eventData;
    }
}

public delegate void _DMPActiveXEvents_BadgeEventHandler(object sender, _DMPActiveXEvents_BadgeEvent e);

public class _DMPActiveXEvents_BadgeEvent {
    public short machineNum;
    public string badge;
    public _DMPActiveXEvents_BadgeEvent(short machineNum, string badge) {
        this.machineNum = machineNum;
        this.badge = badge;
    }
}

public delegate void _DMPActiveXEvents_StabilityEventHandler(object sender, _DMPActiveXEvents_StabilityEvent e);

public class _DMPActiveXEvents_StabilityEvent {
    public short machineNum;
    public string weight;
    public _DMPActiveXEvents_StabilityEvent(short machineNum, string weight) {
        this.machineNum = machineNum;
        this.weight = weight;
    }
}

public delegate void _DMPActiveXEvents_ObjectOnScaleEventHandler(object sender, _DMPActiveXEvents_ObjectOnScaleEvent e);

/// <summary>
/// Carries only the machine number, with no further data.
/// </summary>
public class _DMPActiveXEvents_ObjectOnScaleEvent {
    public short machineNum;
    public _DMPActiveXEvents_ObjectOnScaleEvent(short machineNum) {
        this.machineNum = machineNum;
    }
}

public delegate void _DMPActiveXEvents_ScaleEmptyEventHandler(object sender, _DMPActiveXEvents_ScaleEmptyEvent e);

/// <summary>
/// Like ObjectOnScale, it carries only the machine number.
/// </summary>
public class _DMPActiveXEvents_ScaleEmptyEvent {
    public short machineNum;
    public _DMPActiveXEvents_ScaleEmptyEvent(short machineNum) {
        this.machineNum = machineNum;
    }
}

public delegate void _DMPActiveXEvents_KeyboardInputEventHandler(object sender, _DMPActiveXEvents_KeyboardInputEvent e);

public class _DMPActiveXEvents_KeyboardInputEvent {
    public short machineNum;
    public string inputValue;
    public _DMPActiveXEvents_KeyboardInputEvent(short machineNum, string inputValue) {
        this.machineNum = machineNum;
        this.inputValue = inputValue;
    }
}

public delegate void _DMPActiveXEvents_ModeChangeEventHandler(object sender, _DMPActiveXEvents_ModeChangeEvent e);

public class _DMPActiveXEvents_ModeChangeEvent {
    public short machineNum;
    public string newMode;
    public _DMPActiveXEvents_ModeChangeEvent(short machineNum, string newMode) {
        this.machineNum = machineNum;
        this.newMode = newMode;
    }
}

public delegate void _DMPActiveXEvents_OnDefaultEventHandler(object sender, _DMPActiveXEvents_OnDefaultEvent e);

public class _DMPActiveXEvents_OnDefaultEvent {
    public short machineNum;
    /// <summary>
    /// The @ prefix makes the C# keyword default usable as a field and parameter name.
    /// </summary>
    public string @default;
    public _DMPActiveXEvents_OnDefaultEvent(short machineNum, string @default) {
        this.machineNum = machineNum;
        this.@default = @default;
    }
}

public delegate void _DMPActiveXEvents_KeypressedEventHandler(object sender, _DMPActiveXEvents_KeypressedEvent e);

public class _DMPActiveXEvents_KeypressedEvent {
    public short machineNum;
    public string key;
    public _DMPActiveXEvents_KeypressedEvent(short machineNum, string key) {
        this.machineNum = machineNum;
        this.key = key;
    }
}

public delegate void _DMPActiveXEvents_InputsChangedEventHandler(object sender, _DMPActiveXEvents_InputsChangedEvent e);

public class _DMPActiveXEvents_InputsChangedEvent {
    public short machineNum;
    public string newInputs;
    public _DMPActiveXEvents_InputsChangedEvent(short machineNum, string newInputs) {
        this.machineNum = machineNum;
        this.newInputs = newInputs;
    }
}
}
