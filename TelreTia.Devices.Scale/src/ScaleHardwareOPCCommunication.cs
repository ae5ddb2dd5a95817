using System;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    /// <summary>
    /// Scale reached through an OPC server (address and endpoint in HardwareOPCCommunicator).
    /// </summary>
    public class ScaleHardwareOPCCommunication : HardwareOPCCommunicator
    {
        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
