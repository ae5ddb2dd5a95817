// Stand-in for the ePad Vision signature pad COM component (eSign3) and its wrapper namespaces (eSignWrapper,
// eSignWrapper.eSign). No pad is connected: ConnectedDevice is empty and signing returns no button press.
using System;

namespace eSign3
{
    public enum ButtonPressed
    {
        btnNone = 0,
        btnOk = 1,
        OK = btnOk
    }

    public enum ButtonStyle
    {
        btnStyleOkClear = 0,
        BS_OKCLEARCANCEL = 1
    }

    public enum FILETYPE
    {
        SJPEG = 0,
        WMF = 1
    }

    public class esCaptureClass
    {
        private string m_AffirmationText = string.Empty;

        public string ConnectedDevice { get; private set; } = string.Empty;
        public bool ShowSignerName { get; set; }
        public string SignDlgCaption { get; set; }

        public void SetAffirmationText(string text) { m_AffirmationText = text ?? string.Empty; }

        /// <summary>Without a pad no button can be pressed.</summary>
        public ButtonPressed StartSign(ButtonStyle style, int option) { return ButtonPressed.btnNone; }

        public void ClearSign() { }

        public byte[] GetImageBytes(int width, int height, FILETYPE fileType, int colors, int option)
        {
            throw new InvalidOperationException("No ePad Vision device connected");
        }

        public void CloseConnection() { ConnectedDevice = string.Empty; }
    }
}

namespace eSignWrapper
{
    /// <summary>Placeholder: the wrapper namespace is imported but none of its members are used.</summary>
    internal static class Placeholder { }
}

namespace eSignWrapper.eSign
{
    /// <summary>Placeholder: the wrapper namespace is imported but none of its members are used.</summary>
    internal static class Placeholder { }
}
