using System;
using System.IO;
using TelreTia.Devices;
using TelreTia.Devices.Common;
using Xunit;

namespace Tests.Devices
{
    public class RFIDTests
    {
        // A reader saved with its scale finds that scale again among the loaded scales by the
        // stored file name, and keeps its link and card settings.
        [Fact]
        public void SavedReader_LoadsWithItsScale()
        {
            Scale scale = new Scale();
            scale.Guid = Guid.NewGuid();
            scale.FileName = scale.Guid.ToString();
            RFIDLibrary.Scales[scale.Guid] = scale;

            RFID reader = new RFID();
            reader.Name = "Gate reader";
            reader.AutoStart = false;
            reader.Scale = scale;
            reader.ConnType = "SERIAL";
            reader.CommPort = "COM3";
            reader.CardType = "EPCGEN2";
            reader.AutoWeighing = true;
            try
            {
                reader.Save();

                RFID loaded = new RFID();
                loaded.FileName = reader.Guid.ToString();
                loaded.Load();

                Assert.Same(scale, loaded.Scale);
                Assert.Equal("Gate reader", loaded.Name);
                Assert.Equal("SERIAL", loaded.ConnType);
                Assert.Equal("COM3", loaded.CommPort);
                Assert.Equal("EPCGEN2", loaded.CardType);
                Assert.True(loaded.AutoWeighing);
            }
            finally
            {
                RFIDLibrary.Scales.Remove(scale.Guid);
                string file = DevicesLibrary.GetDevicePath(DeviceType.RFID) + reader.Guid + DevicesLibrary.GetDeviceExtension();
                if (File.Exists(file)) File.Delete(file);
            }
        }
    }
}
