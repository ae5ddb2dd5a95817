// Stand-in for the Interlink ePad-ink ActiveX control (AxEpadInkLib). No pad is connected: the data ranges
// are all 0, which the callers read as "no device", and no pad data is ever fired by the stand-in.
using System;
using System.Windows.Forms;

namespace AxEpadInkLib
{
    public class _DEpadInkEvents_FirePadDataEvent
    {
        public _DEpadInkEvents_FirePadDataEvent(int absX, int absY, int touch) { abs_x = absX; abs_y = absY; fTouch = touch; }
        public int abs_x;
        public int abs_y;
        public int fTouch;
    }

    public delegate void _DEpadInkEvents_FirePadDataEventHandler(object sender, _DEpadInkEvents_FirePadDataEvent e);

    /// <summary>A plain control in place of the ActiveX host, which needs the registered control.</summary>
    public class AxEpadInk : Control, System.ComponentModel.ISupportInitialize
    {
        public event _DEpadInkEvents_FirePadDataEventHandler FirePadData;

        public AxHost.State OcxState { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        public void OpenConnection(int port) { }
        public void CloseConnection() { }
        public void connClearInk() { }
        public int connGetDataRangeMinX() { return 0; }
        public int connGetDataRangeMaxX() { return 0; }
        public int connGetDataRangeMinY() { return 0; }
        public int connGetDataRangeMaxY() { return 0; }
    }
}
