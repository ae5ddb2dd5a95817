// Stand-in for the DirectShow still-frame capture class (the DxSnap sample class the camera code
// uses for local USB cameras): there is no DirectShow capture graph here, so a capture device can
// never be opened and the constructor reports the camera as not connected.
using System;
using System.Runtime.InteropServices;
using DirectShowLib;

namespace TelreTia.Devices
{
    public class Capture : IDisposable
    {
        private IntPtr m_BufferPtr = IntPtr.Zero;
        private int m_Stride;

        /// <summary>
        /// Opens video input device number <paramref name="device"/> (0-based, in DirectShow
        /// enumeration order) at the given size and bits per pixel.
        /// </summary>
        public Capture(int device, int width, int height, short bitsPerPixel)
        {
            DsDevice[] devices = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);
            if (device < 0 || device >= devices.Length)
                throw new InvalidOperationException("Video input device " + device + " is not connected.");
            throw new NotSupportedException("Video input device " + devices[device].Name + " is not connected: no DirectShow capture graph is available.");
        }

        /// <summary>Bytes per row of the frame buffer.</summary>
        public int Stride
        {
            get { return m_Stride; }
        }

        /// <summary>Native frame buffer of the last captured frame.</summary>
        public IntPtr BufferPtr
        {
            get { return m_BufferPtr; }
        }

        public void Dispose()
        {
            if (m_BufferPtr != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(m_BufferPtr);
                m_BufferPtr = IntPtr.Zero;
            }
        }
    }
}
