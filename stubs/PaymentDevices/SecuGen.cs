// Stand-in for the SecuGen FDx SDK Pro fingerprint reader library (SecuGen.FDxSDKPro.Windows). No reader is
// attached: enumeration finds no device and opening a device answers "device not found".
namespace SecuGen.FDxSDKPro.Windows
{
    public enum SGFPMError
    {
        ERROR_NONE = 0,
        ERROR_DEVICE_NOT_FOUND = 55
    }

    public enum SGFPMDeviceName
    {
        DEV_UNKNOWN = 0,
        DEV_AUTO = 0xFF
    }

    public enum SGFPMPortAddr
    {
        USB_AUTO_DETECT = 0x255
    }

    public class SGFPMDeviceList
    {
        public SGFPMDeviceName DevName;
        public int DevID;
    }

    public class SGFPMDeviceInfoParam
    {
        public int ImageWidth;
        public int ImageHeight;
    }

    public class SGFingerPrintManager
    {
        private bool m_Open;

        public int NumberOfDevice { get; private set; }

        public int EnumerateDevice()
        {
            NumberOfDevice = 0;
            return (int)SGFPMError.ERROR_NONE;
        }

        public int GetEnumDeviceInfo(int index, SGFPMDeviceList info)
        {
            return (int)SGFPMError.ERROR_DEVICE_NOT_FOUND;
        }

        public int Init(SGFPMDeviceName name)
        {
            return (int)SGFPMError.ERROR_NONE;
        }

        /// <summary>
        /// Always answers ERROR_DEVICE_NOT_FOUND and leaves the device closed, so GetDeviceInfo and
        /// GetImage fail as well.
        /// </summary>
        public int OpenDevice(int id)
        {
            m_Open = false;
            return (int)SGFPMError.ERROR_DEVICE_NOT_FOUND;
        }

        public int GetDeviceInfo(SGFPMDeviceInfoParam info)
        {
            return m_Open ? (int)SGFPMError.ERROR_NONE : (int)SGFPMError.ERROR_DEVICE_NOT_FOUND;
        }

        public int GetImage(byte[] buffer)
        {
            return m_Open ? (int)SGFPMError.ERROR_NONE : (int)SGFPMError.ERROR_DEVICE_NOT_FOUND;
        }

        public int CloseDevice()
        {
            m_Open = false;
            return (int)SGFPMError.ERROR_NONE;
        }
    }
}
