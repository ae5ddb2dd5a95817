/*
 * Receives events from the COM object through the _DMPActiveXEvents interface and passes each one
 * on to the AxMPActiveX wrapper. Each method wraps its arguments in a matching event-args object
 * and calls the parent's Raise method for that event, with the parent as sender. For string
 * parameters passed by ref, the value is copied back from the args object after the handlers
 * return, so handlers can change what the caller receives.
 */
using MPACTIVEXLib;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxMPACTIVEXLib
{
	/// <summary>
	/// ClassInterfaceType.None exposes no class interface, so COM reaches this object only through
	/// _DMPActiveXEvents.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxMPActiveXEventMulticaster : _DMPActiveXEvents
	{
		/// <summary>
		/// Set once in the constructor and used as both target and sender; a null parent makes
		/// every event throw.
		/// </summary>
		private AxMPActiveX parent;

		public AxMPActiveXEventMulticaster(AxMPActiveX parent)
		{
			this.parent = parent;
		}

		public virtual void OnEvent(short machineNum, ref string eventType, ref string eventData)
		{
			_DMPActiveXEvents_OnEventEvent e = new _DMPActiveXEvents_OnEventEvent(machineNum, eventType, eventData);
			this.parent.RaiseOnOnEvent(this.parent, e);
			// Copying back after raising passes handler edits to the caller; a handler that sets
			// e.eventData to "X" leaves the caller's eventData as "X".
			eventType = e.eventType;
			eventData = e.eventData;
		}

		public virtual void Badge(short machineNum, ref string badge)
		{
			_DMPActiveXEvents_BadgeEvent e = new _DMPActiveXEvents_BadgeEvent(machineNum, badge);
			this.parent.RaiseOnBadge(this.parent, e);
			badge = e.badge;
		}

		public virtual void Stability(short machineNum, ref string weight)
		{
			_DMPActiveXEvents_StabilityEvent e = new _DMPActiveXEvents_StabilityEvent(machineNum, weight);
			this.parent.RaiseOnStability(this.parent, e);
			weight = e.weight;
		}

		/// <summary>
		/// With no ref parameter, nothing flows back to the caller.
		/// </summary>
		public virtual void ObjectOnScale(short machineNum)
		{
			_DMPActiveXEvents_ObjectOnScaleEvent e = new _DMPActiveXEvents_ObjectOnScaleEvent(machineNum);
			this.parent.RaiseOnObjectOnScale(this.parent, e);
		}

		public virtual void ScaleEmpty(short machineNum)
		{
			_DMPActiveXEvents_ScaleEmptyEvent e = new _DMPActiveXEvents_ScaleEmptyEvent(machineNum);
			this.parent.RaiseOnScaleEmpty(this.parent, e);
		}

		public virtual void KeyboardInput(short machineNum, ref string inputValue)
		{
			_DMPActiveXEvents_KeyboardInputEvent e = new _DMPActiveXEvents_KeyboardInputEvent(machineNum, inputValue);
			this.parent.RaiseOnKeyboardInput(this.parent, e);
			inputValue = e.inputValue;
		}

		public virtual void ModeChange(short machineNum, ref string newMode)
		{
			_DMPActiveXEvents_ModeChangeEvent e = new _DMPActiveXEvents_ModeChangeEvent(machineNum, newMode);
			this.parent.RaiseOnModeChange(this.parent, e);
			newMode = e.newMode;
		}

		/// <summary>
		/// The @ prefix lets the keyword default serve as a parameter and field name.
		/// </summary>
		public virtual void OnDefault(short machineNum, ref string @default)
		{
			_DMPActiveXEvents_OnDefaultEvent e = new _DMPActiveXEvents_OnDefaultEvent(machineNum, @default);
			this.parent.RaiseOnOnDefault(this.parent, e);
			@default = e.@default;
		}

		public virtual void Keypressed(short machineNum, ref string key)
		{
			_DMPActiveXEvents_KeypressedEvent e = new _DMPActiveXEvents_KeypressedEvent(machineNum, key);
			this.parent.RaiseOnKeypressed(this.parent, e);
			key = e.key;
		}

		public virtual void InputsChanged(short machineNum, ref string newInputs)
		{
			_DMPActiveXEvents_InputsChangedEvent e = new _DMPActiveXEvents_InputsChangedEvent(machineNum, newInputs);
			this.parent.RaiseOnInputsChanged(this.parent, e);
			newInputs = e.newInputs;
		}
	}
}
