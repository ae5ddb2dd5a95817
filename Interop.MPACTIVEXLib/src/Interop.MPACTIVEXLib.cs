/*
 * Receives events through the _DMPActiveXEvents interface and hands each one to a matching public
 * delegate field, so .NET code can handle them. Each of the ten event methods checks its own
 * delegate for null and, if one is set, invokes it with the same arguments. No event shares state
 * with another, and the methods have no required call order. The int field is carried alongside
 * the delegates but is only set to zero here.
 */
namespace MPACTIVEXLib
{
    /// <summary>
    /// FHidden marks the type as hidden in a type library, and ClassInterfaceType.None stops a
    /// class interface being generated, so only _DMPActiveXEvents is exposed to COM.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DMPActiveXEvents_SinkHelper : _DMPActiveXEvents
    {
        /// <summary>
        /// Each delegate field serves exactly one event method; a null field means that event is
        /// dropped.
        /// </summary>
        public _DMPActiveXEvents_OnEventEventHandler m_OnEventDelegate;
        public _DMPActiveXEvents_BadgeEventHandler m_BadgeDelegate;
        public _DMPActiveXEvents_StabilityEventHandler m_StabilityDelegate;
        public _DMPActiveXEvents_ObjectOnScaleEventHandler m_ObjectOnScaleDelegate;
        public _DMPActiveXEvents_ScaleEmptyEventHandler m_ScaleEmptyDelegate;
        public _DMPActiveXEvents_KeyboardInputEventHandler m_KeyboardInputDelegate;
        public _DMPActiveXEvents_ModeChangeEventHandler m_ModeChangeDelegate;
        public _DMPActiveXEvents_OnDefaultEventHandler m_OnDefaultDelegate;
        public _DMPActiveXEvents_KeypressedEventHandler m_KeypressedDelegate;
        public _DMPActiveXEvents_InputsChangedEventHandler m_InputsChangedDelegate;
        /// <summary>
        /// Set to zero by the constructor and not read or changed anywhere else in this class.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Passes data and extra by ref, so any value a handler assigns is seen by the caller after
        /// Invoke returns. With a multicast delegate, each handler runs in turn and sees changes
        /// made by the ones before it.
        /// </summary>
        public void OnEvent(short index, ref string data, ref string extra) {
            if (m_OnEventDelegate != null) {
                m_OnEventDelegate.Invoke(index, ref data, ref extra);
                return;
            } else return;
        }
        public void Badge(short index, ref string data) {
            if (m_BadgeDelegate != null) {
                m_BadgeDelegate.Invoke(index, ref data);
                return;
            } else return;
        }
        public void Stability(short index, ref string data) {
            if (m_StabilityDelegate != null) {
                m_StabilityDelegate.Invoke(index, ref data);
                return;
            } else return;
        }
        /// <summary>
        /// Carries only the index, so there is no data for a handler to change.
        /// </summary>
        public void ObjectOnScale(short index) {
            if (m_ObjectOnScaleDelegate != null) {
                m_ObjectOnScaleDelegate.Invoke(index);
                return;
            } else return;
        }
        public void ScaleEmpty(short index) {
            if (m_ScaleEmptyDelegate != null) {
                m_ScaleEmptyDelegate.Invoke(index);
                return;
            } else return;
        }
        public void KeyboardInput(short index, ref string data) {
            if (m_KeyboardInputDelegate != null) {
                m_KeyboardInputDelegate.Invoke(index, ref data);
                return;
            } else return;
        }
        public void ModeChange(short index, ref string data) {
            if (m_ModeChangeDelegate != null) {
                m_ModeChangeDelegate.Invoke(index, ref data);
                return;
            } else return;
        }
        public void OnDefault(short index, ref string data) {
            if (m_OnDefaultDelegate != null) {
                m_OnDefaultDelegate.Invoke(index, ref data);
                return;
            } else return;
        }
        public void Keypressed(short index, ref string data) {
            if (m_KeypressedDelegate != null) {
                m_KeypressedDelegate.Invoke(index, ref data);
                return;
            } else return;
        }
        public void InputsChanged(short index, ref string data) {
            if (m_InputsChangedDelegate != null) {
                m_InputsChangedDelegate.Invoke(index, ref data);
                return;
            } else return;
        }
        /// <summary>
        /// Only code in this assembly can create a sink. Every delegate starts null, so all events
        /// are ignored until a handler is assigned.
        /// </summary>
        internal _DMPActiveXEvents_SinkHelper() {
            m_dwCookie = 0;
            m_OnEventDelegate = null;
            m_BadgeDelegate = null;
            m_StabilityDelegate = null;
            m_ObjectOnScaleDelegate = null;
            m_ScaleEmptyDelegate = null;
            m_KeyboardInputDelegate = null;
            m_ModeChangeDelegate = null;
            m_OnDefaultDelegate = null;
            m_KeypressedDelegate = null;
            m_InputsChangedDelegate = null;
        }
    }
}
