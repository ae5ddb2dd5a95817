using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using TelreTia.Common.AppManagement;
using TelreTia.Devices;
using TelreTia.Devices.Common;
using Xunit;

namespace Tests.Devices
{
    public class DeviceConfigurationTests
    {
        // Device settings are kept in <exe dir>\<DeviceType>\<guid>.config: a saved display, with its
        // serial link, reads back the same.
        [Fact]
        public void Display_SavedAndLoaded_KeepsItsSettings()
        {
            Display display = new Display();
            display.Name = "Entry display";
            display.Description = "Lane 1";
            display.Mask = "W:#####";
            display.StartChar = 5;
            HardwareSerialCommunicator serial = (HardwareSerialCommunicator)display.HardwareCommunicator;
            serial.PortName = "COM7";
            serial.BaudRates = BaudRates.Br9600;
            serial.ReadTimeout = 500;
            try
            {
                display.Save();
                Assert.NotEqual(Guid.Empty, display.Guid);

                Display loaded = new Display();
                loaded.FileName = display.Guid.ToString();
                loaded.Load();

                Assert.Equal(display.Guid, loaded.Guid);
                Assert.Equal("Entry display", loaded.Name);
                Assert.Equal("Lane 1", loaded.Description);
                Assert.Equal("W:#####", loaded.Mask);
                Assert.Equal(5, loaded.StartChar);
                HardwareSerialCommunicator loadedSerial = (HardwareSerialCommunicator)loaded.HardwareCommunicator;
                Assert.Equal("COM7", loadedSerial.PortName);
                Assert.Equal(BaudRates.Br9600, loadedSerial.BaudRates);
                Assert.Equal(500, loadedSerial.ReadTimeout);
            }
            finally
            {
                string file = DevicesLibrary.GetDevicePath(DeviceType.Display) + display.Guid + DevicesLibrary.GetDeviceExtension();
                if (File.Exists(file)) File.Delete(file);
            }
        }

        // A device not saved yet has no file name: loading it reads nothing and keeps its settings.
        [Fact]
        public void Display_NotSavedYet_LoadKeepsItsSettings()
        {
            Display display = new Display();
            display.Name = "Exit display";
            display.StartChar = 5;

            display.Load();

            Assert.Null(display.FileName);
            Assert.Equal("Exit display", display.Name);
            Assert.Equal(5, display.StartChar);
        }

        // A scale or digital I/O added in Settings is offered to the batch controllers as a loaded
        // one is, and once deleted it is no longer.
        [Fact]
        public void Devices_AddedAndRemoved_BatchControllerTablesFollow()
        {
            Scale scale = new Scale { Guid = Guid.NewGuid() };
            DigitalIO io = new DigitalIO { Guid = Guid.NewGuid() };
            TelreTia.Devices.Controller.Devices devices = new TelreTia.Devices.Controller.Devices();

            devices.Add(scale);
            devices.Add(io);
            bool added = BatchControllerLibrary.Scales[scale.Guid] == scale && BatchControllerLibrary.DigitalIOs[io.Guid] == io;
            devices.Remove(scale);
            devices.Remove(io);

            Assert.True(added);
            Assert.False(BatchControllerLibrary.Scales.ContainsKey(scale.Guid));
            Assert.False(BatchControllerLibrary.DigitalIOs.ContainsKey(io.Guid));
        }

        // A camera, moisture reader, batch controller or RFID reader added in Settings is listed
        // for the windows that use it as a loaded one is, and once deleted it is no longer.
        [Fact]
        public void Devices_AddedAndRemoved_SharedTablesFollow()
        {
            Camera camera = new Camera { Guid = Guid.NewGuid() };
            MoistureReader moisture = new MoistureReader { Guid = Guid.NewGuid() };
            BatchController controller = new BatchController { Guid = Guid.NewGuid() };
            RFID rfid = new RFID { Guid = Guid.NewGuid() };
            TelreTia.Devices.Controller.Devices devices = new TelreTia.Devices.Controller.Devices();

            foreach (Device device in new Device[] { camera, moisture, controller, rfid })
                devices.Add(device);
            bool added = TerminalLibrary.CameraControllers[camera.Guid] == camera && RFIDLibrary.CameraControllers[camera.Guid] == camera
                && MoistureReaderLibrary.MoistureReaders[moisture.Guid] == moisture && TerminalLibrary.BatchControllers[controller.Guid] == controller
                && RFIDLibrary.RFIDs[rfid.Guid] == rfid;
            foreach (Device device in new Device[] { camera, moisture, controller, rfid })
                devices.Remove(device);

            Assert.True(added);
            Assert.False(TerminalLibrary.CameraControllers.ContainsKey(camera.Guid) || RFIDLibrary.CameraControllers.ContainsKey(camera.Guid));
            Assert.False(MoistureReaderLibrary.MoistureReaders.ContainsKey(moisture.Guid) || TerminalLibrary.BatchControllers.ContainsKey(controller.Guid));
            Assert.False(RFIDLibrary.RFIDs.ContainsKey(rfid.Guid));
        }

        // The scale wizard drops the whole set before loading it again: a dropped scale is
        // stopped, and what it raises later no longer reaches the set.
        [Fact]
        public void Devices_RemoveAll_StopsAndUnhooksTheDevices()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Scale scale = new Scale { Name = "Bridge 1" };
            TcpScaleTests.UseShippedClass(scale);
            scale.HardwareCommunicator = new ScaleHardwareTCPIPCommunication { IPAddress = "127.0.0.1", TCPPort = ((IPEndPoint)listener.LocalEndpoint).Port };
            TelreTia.Devices.Controller.Devices devices = new TelreTia.Devices.Controller.Devices();
            devices.Add(scale);
            int events = 0;
            try
            {
                scale.Start();
                devices.RemoveAll();
                Assert.False(scale.IsStarted);

                devices.DeviceGenericEvent += delegate { events++; };
                scale.Start();
                Assert.Equal(0, events);
            }
            finally
            {
                scale.Stop();
                listener.Stop();
                ManagerLibrary.SocketClients.Clear();
            }
        }

        // Unit conversion goes through grams: 2 lb is 0.90718474 kg, 1 t is 1000 kg.
        [Fact]
        public void ToMeasurementUnit_ConvertsThroughGrams()
        {
            Assert.Equal(0.90718474m, DevicesLibrary.ToMeasurementUnit(MeasurementUnits.lb, MeasurementUnits.Kg, 2m));
            Assert.Equal(1000m, DevicesLibrary.ToMeasurementUnit(MeasurementUnits.Tonn, MeasurementUnits.Kg, 1m));
        }
    }
}
