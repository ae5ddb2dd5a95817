using System;
using System.IO;
using TelreTia.Devices;
using TelreTia.Devices.Common;
using Xunit;

namespace Tests.Devices
{
    public class MoistureReaderTests
    {
        // A reader saved with a network link loads back on the TCP/IP communicator, with its
        // address, port and analyser class.
        [Fact]
        public void SavedNetworkReader_LoadsOnTcpCommunicator()
        {
            MoistureReader reader = new MoistureReader();
            reader.Name = "Grain analyser";
            reader.Class = "DICKEY-john GAC2100";
            MoistureReaderTCPIPCommunication tcp = new MoistureReaderTCPIPCommunication();
            tcp.IPAddress = "127.0.0.1";
            tcp.TCPPort = 10001;
            reader.HardwareCommunicator = tcp;
            try
            {
                reader.Save();

                MoistureReader loaded = new MoistureReader();
                loaded.FileName = reader.Guid.ToString();
                loaded.Load();

                MoistureReaderTCPIPCommunication loadedTcp = Assert.IsType<MoistureReaderTCPIPCommunication>(loaded.HardwareCommunicator);
                Assert.Equal("127.0.0.1", loadedTcp.IPAddress);
                Assert.Equal(10001, loadedTcp.TCPPort);
                Assert.Equal("DICKEY-john GAC2100", loaded.Class);
            }
            finally
            {
                string file = DevicesLibrary.GetDevicePath(DeviceType.MoistureReader) + reader.Guid + DevicesLibrary.GetDeviceExtension();
                if (File.Exists(file)) File.Delete(file);
            }
        }
    }
}
