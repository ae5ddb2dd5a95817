using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace TelreTia.Common.Tools
{
    public class Win32WebcamCapture
    {
        public class WebcamCapture
        {
            public static List<WebcamCapture> GetWebcams()
            {
                var result = new List<WebcamCapture>();
                // Probes driver indexes 0 to 4 only; an index whose description call returns zero
                // is skipped, so the list may have gaps in device IDs.
                for (ushort i = 0; i < maxDevices; i++)
                {
                    var name = new StringBuilder(200);
                    var desc = new StringBuilder(200);
                    if (Avicap32.capGetDriverDescription(i, name, 200, desc, 200).ToInt32() > 0)
                        result.Add(new WebcamCapture(i, name.ToString(), desc.ToString()));
                }
                return result;
            }

            private int deviceID;
            private string name;
            private string description;
            private IntPtr handle;
            private static int maxDevices = 5;

            /// <summary>
            /// Capture messages are offsets from WM_USER (0x0400), as defined for the avicap32
            /// capture window.
            /// </summary>
            public const uint CONNECT = 0x0400 + 10;
            public const uint DISCONNECT = 0x0400 + 11;
            public const uint EDIT_COPY = 0x0400 + 30;
            public const uint SET_PREVIEW = 0x0400 + 50;
            public const uint SET_OVERLAY = 0x0400 + 51;
            public const uint SET_PREVIEWRATE = 0x0400 + 52;
            public const uint SET_SCALE = 0x0400 + 53;

            public const uint STYLE_CHILDWINDOW = 0x40000000;
            public const uint STYLE_VISIBLE = 0x10000000;

            public string Name { get => name; set => name = value; }

            private WebcamCapture(ushort id, string name, string description)
            {
                deviceID = id;
                this.name = name;
                this.description = description;

            }

            public void Start(PictureBox control)
            {
                // The capture window is created as a visible child of the picture box, sized to
                // its current client size; later resizes of the box are not followed.
                handle = Avicap32.capCreateCaptureWindow("", STYLE_CHILDWINDOW | STYLE_VISIBLE, 0, 0, control.Width, control.Height, control.Handle, 0);
                var test = User32.SendMessage(handle, CONNECT, new IntPtr(deviceID), new IntPtr(0));
                // Preview settings are only sent when connecting to the driver succeeded;
                // otherwise the empty child window stays.
                if (test.ToInt32() > 0)
                {
                    User32.SendMessage(handle, SET_SCALE, new IntPtr(-1), new IntPtr(0));
                    // Preview rate is in milliseconds per frame, so 66 gives about 15 frames per
                    // second.
                    User32.SendMessage(handle, SET_PREVIEWRATE, new IntPtr(66), new IntPtr(0));
                    User32.SendMessage(handle, SET_PREVIEW, new IntPtr(-1), new IntPtr(0));
                    // Flags 0x0002 and 0x0004 keep the current position and Z order, so only the
                    // size is applied.
                    User32.SetWindowPos(handle, new IntPtr(0), 0, 0, control.Width, control.Height, 0x0002 | 0x0004);
                }
            }

            public void Stop()
            {

                // Calling Stop again after a stop does nothing besides clearing the handle.
                if (handle.ToInt32() != 0)
                {
                    User32.SendMessage(handle, DISCONNECT, new IntPtr(deviceID), new IntPtr(0));
                    User32.DestroyWindow(handle);
                }
                handle = new IntPtr(0);
            }

            public System.Drawing.Bitmap Capture()
            {
                if (handle.ToInt32() != 0)
                {
                    // The frame is copied to the clipboard, overwriting whatever the user had
                    // there, and then read back.
                    User32.SendMessage(handle, EDIT_COPY, new IntPtr(0), new IntPtr(0));
                    // Wrapping in a new Bitmap gives the caller its own copy rather than the
                    // clipboard image.
                    return new System.Drawing.Bitmap(Clipboard.GetImage());
                }
                else
                    return null;
            }
        }
        internal class Avicap32
        {

            [DllImport("avicap32.dll", EntryPoint = "capGetDriverDescription")]
            public static extern IntPtr capGetDriverDescription(ushort index, StringBuilder name, int nameCap, StringBuilder desc, int descCap);

            [DllImport("avicap32.dll", EntryPoint = "capCreateCaptureWindow")]
            public static extern IntPtr capCreateCaptureWindow(string title, uint style, int x, int y, int width, int height, IntPtr hWnd, int id);

        }
        internal class User32
        {
            [DllImport("user32.dll", EntryPoint = "SendMessage")]
            public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

            [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
            public static extern IntPtr SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

            [DllImport("user32", EntryPoint = "DestroyWindow")]
            public static extern IntPtr DestroyWindow(IntPtr hWnd);


        }
    }
}
