/*
 * Enumerates SecuGen devices through one static SGFingerPrintManager shared by all instances,
 * opens a device and captures a grayscale fingerprint as a Bitmap. The constructor lists the
 * devices and calls OpenDevice. When opening succeeds, OpenDevice calls GetInfo, which records the
 * image size that GetImage and DrawImage use for the buffer and the bitmap. Any exception in the
 * constructor sets isNull, after which GetImage returns null.
 */
using System;
using System.Drawing;
using SecuGen.FDxSDKPro.Windows;
using TelreTia.Common.Payments.FingerprintDevices.CrossMatch;

namespace TelreTia.Common.Payments
{
    public  class SecuGenLibrary
    {
        /// <summary>
        /// Static, so the manager is created by the first instance and reused by later ones.
        /// </summary>
        static SGFingerPrintManager m_Manager;

        private SGFPMDeviceList[] m_DevList;
        private int m_ImageWidth;
        private int m_ImageHeight;
        private byte[] m_RegMin1;
        private byte[] m_RegMin2;
        private byte[] m_VrfMin;
        private bool m_LedOn = false;
        /// <summary>
        /// Set when the constructor throws; GetImage then returns null without touching the device.
        /// </summary>
        bool isNull = false;

        public SecuGenLibrary()
        {
            try
            {
                m_RegMin1 = new byte[400];
                m_RegMin2 = new byte[400];
                m_VrfMin = new byte[400];

                if (m_Manager == null)
                    m_Manager = new SGFingerPrintManager();
                int numDevice;

                numDevice = m_Manager.EnumerateDevice();
                // The array is sized from NumberOfDevice after EnumerateDevice has filled it.
                m_DevList = new SGFPMDeviceList[m_Manager.NumberOfDevice];
                string propStr;
                for (int i = 0; i < m_Manager.NumberOfDevice; i++)
                {
                    m_DevList[i] = new SGFPMDeviceList();
                    m_Manager.GetEnumDeviceInfo(i, m_DevList[i]);
                    propStr = m_DevList[i].DevName.ToString() + " : " + m_DevList[i].DevID.ToString();
                }

                OpenDevice();
            }
            catch (Exception)
            {
                isNull = true;
            }
        }

        public void OpenDevice()
        {
            // With no devices nothing is opened, and the image width and height stay 0.
            if (m_Manager.NumberOfDevice == 0)
                return;

            int error;
            SGFPMDeviceName name;
            int id;

            int devCnt = m_DevList.Length;
            int devNum = 0;

            // With devNum fixed at 0, auto-detect is chosen only when exactly one device was
            // listed; with two devices, the first listed device's name and ID are used.
            bool autoDetect = devNum == devCnt - 1;

            if (autoDetect)
            {
                name = SGFPMDeviceName.DEV_AUTO;
                id = (int)SGFPMPortAddr.USB_AUTO_DETECT;
            }
            else
            {
                name = m_DevList[devNum].DevName;
                id = m_DevList[devNum].DevID;
            }

            error = m_Manager.Init(name);
            // Init's error code is overwritten, so only OpenDevice's result decides whether
            // GetInfo runs.
            error = m_Manager.OpenDevice(id);

            if (error == (int)SGFPMError.ERROR_NONE)
            {
                GetInfo();
            }
        }

        public void CloseDevice()
        {
            m_Manager.CloseDevice();
        }

        public void GetInfo()
        {
            SGFPMDeviceInfoParam pInfo = new SGFPMDeviceInfoParam();

            int error = m_Manager.GetDeviceInfo(pInfo);

            // On failure, the width and height keep their previous values, which are 0 for a new
            // instance.
            if (error == (int)SGFPMError.ERROR_NONE)
            {
                m_ImageWidth = pInfo.ImageWidth;
                m_ImageHeight = pInfo.ImageHeight;
            }
        }

        public bool IsConnected()
        {
            // True when enumeration found at least one device, whether or not OpenDevice
            // succeeded.
            if (m_DevList != null && m_DevList.Length > 0)
                return true;
            else
                return false;
        }

        public Bitmap GetImage()
        {
            int error;
            Bitmap bitmap=null;

            if (!isNull && m_Manager.NumberOfDevice > 0)
            {
                // The buffer holds one byte per pixel; a size of 0 gives an empty buffer.
                Byte[] imgData = new Byte[(m_ImageWidth) * (m_ImageHeight)];
                try
                {
                    error = m_Manager.GetImage(imgData);

                    // Any other error, or an exception, leaves bitmap null.
                    if (error == (int)SGFPMError.ERROR_NONE)
                        bitmap = DrawImage(imgData);
                                      
                }
                catch
                {
                }
            }
            return bitmap;
        }




        /// <summary>
        /// Reads the buffer row by row, with the byte at y*width+x giving the same value to red,
        /// green and blue; e.g. width 260 and pixel (3,2) read imgData[523].
        /// </summary>
        public Bitmap DrawImage(Byte[] imgData)
        {
            int i;
            Bitmap srcImage = new Bitmap(m_ImageWidth, m_ImageHeight);
            for (int x = 0; x < srcImage.Width; x++)
            {
                for (int y = 0; y < srcImage.Height; y++)
                {
                    i = imgData[y * m_ImageWidth + x];
                    srcImage.SetPixel(x, y, Color.FromArgb(i, i, i));
                }
            }
            return srcImage;
        }

    }
}
