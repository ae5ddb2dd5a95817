/*
 * Checks three things: a Display's settings, including its serial communicator, survive Save and
 * Load through the per-device config file; Load without a file name changes nothing; and unit
 * conversion gives exact decimal results. Save assigns the Guid that names the file. A fresh
 * instance finds the file when FileName is set to that Guid text.
 */
using System;
using System.IO;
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
            // A new Display comes with a serial communicator. The cast throws if any other kind is
            // there.
            HardwareSerialCommunicator serial = (HardwareSerialCommunicator)display.HardwareCommunicator;
            serial.PortName = "COM7";
            serial.BaudRates = BaudRates.Br9600;
            serial.ReadTimeout = 500;
            try
            {
                // Save must leave a non-empty Guid, which becomes the file's name.
                display.Save();
                Assert.NotEqual(Guid.Empty, display.Guid);

                Display loaded = new Display();
                // FileName is the bare Guid text. The full path is the device-type folder plus
                // that text plus the device extension, as rebuilt in finally.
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
                // Rebuilds the path Save wrote to and deletes the file whether the asserts passed
                // or not.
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

            // FileName is still null, so Load has nothing to read and the values set above remain.
            display.Load();

            Assert.Null(display.FileName);
            Assert.Equal("Exit display", display.Name);
            Assert.Equal(5, display.StartChar);
        }

        // Unit conversion goes through grams: 2 lb is 0.90718474 kg, 1 t is 1000 kg.
        [Fact]
        public void ToMeasurementUnit_ConvertsThroughGrams()
        {
            // 2 lb is 2 × 0.45359237 kg = 0.90718474 kg. Decimal arithmetic keeps all eight
            // places, so Equal compares exactly.
            Assert.Equal(0.90718474m, DevicesLibrary.ToMeasurementUnit(MeasurementUnits.lb, MeasurementUnits.Kg, 2m));
            Assert.Equal(1000m, DevicesLibrary.ToMeasurementUnit(MeasurementUnits.Tonn, MeasurementUnits.Kg, 1m));
        }
    }
}
