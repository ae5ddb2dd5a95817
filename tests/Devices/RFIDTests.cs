/*
 * Checks that an RFID reader survives a save and load, that its editor refuses to save a TCP
 * reader without a port, and that the RFID window converts a scale's reading into the database
 * unit. The first test registers its scale in the static RFIDLibrary.Scales table and removes it
 * afterwards, and both save tests delete the device file they wrote, so no state is left for other
 * tests.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TelreTia.Common.DBEngine;
using TelreTia.Devices;
using TelreTia.Devices.Common;
using Xunit;

namespace Tests.Devices
{
    /// <summary>
    /// The database test needs the shared SQL Server fixture, so the whole class joins that
    /// collection.
    /// </summary>
    [Collection("SqlServer")]
    public class RFIDTests
    {
        readonly SqlServerFixture server;
        public RFIDTests(SqlServerFixture server) { this.server = server; }

        // A reader saved with its scale finds that scale again among the loaded scales by the
        // stored file name, and keeps its link and card settings.
        [Fact]
        public void SavedReader_LoadsWithItsScale()
        {
            Scale scale = new Scale();
            scale.Guid = Guid.NewGuid();
            scale.FileName = scale.Guid.ToString();
            // Load looks the scale up in this table, so the scale must be registered before Load
            // runs.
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
                // The file name is the Guid that Save gave the reader, which is also how the
                // settings file is named.
                loaded.FileName = reader.Guid.ToString();
                loaded.Load();

                // Same rather than Equal proves that the registered scale instance was found, not
                // a new scale.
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
                // The path is built the same way as the file the reader is saved to.
                string file = DevicesLibrary.GetDevicePath(DeviceType.RFID) + reader.Guid + DevicesLibrary.GetDeviceExtension();
                if (File.Exists(file)) File.Delete(file);
            }
        }

        // The reader's editor saves nothing for a TCP reader without a numeric port (the
        // next start would fail on it), and saves it once the port is given.
        [Fact]
        public void EditorSave_RefusesTcpReaderWithoutPort()
        {
            RFID reader = new RFID();
            using (RFIDForm form = new RFIDForm(reader))
            {
                Func<string, object> field = name => typeof(RFIDForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                ((TextBox)field("txtName")).Text = "Gate 1";
                ((ComboBox)field("cmbConnType")).SelectedItem = "TCPIP";
                ((TextBox)field("txtIPAddress")).Text = "127.0.0.4";
                ((ToolStripButton)field("tsbSave")).PerformClick();
                // A refused save leaves the Guid empty, so no settings file exists yet.
                Assert.Equal(Guid.Empty, reader.Guid);

                ((TextBox)field("txtTCPPort")).Text = "9201";
                ((ToolStripButton)field("tsbSave")).PerformClick();
                string file = DevicesLibrary.GetDevicePath(DeviceType.RFID) + reader.Guid + DevicesLibrary.GetDeviceExtension();
                try
                {
                    Assert.True(File.Exists(file));
                }
                finally
                {
                    if (File.Exists(file)) File.Delete(file);
                }
            }
        }

        // The RFID window's automatic weighing takes its scale's reading into the database unit (tonnes,
        // as shipped; a unit's BaseFactor is in grams) whatever unit the scale weighs in.
        [Theory]
        [InlineData(MeasurementUnits.Kg, 2200, "2.2")]
        [InlineData(MeasurementUnits.g, 2200000, "2.2")]
        [InlineData(MeasurementUnits.lb, 1000, "0.45359237")]
        [InlineData(MeasurementUnits.Ton_US, 2, "1.81436948")]
        public void AutomaticWeighing_TakesTheScalesWeightInTheDatabaseUnit(MeasurementUnits unit, int reading, string tonnes)
        {
            // The window reads the database unit through the engine's connection, so a database
            // with the shipped schema is set first.
            Engine.ConnectionString = Tests.Database.SchemaTests.ShippedDatabase(server);
            Scale scale = new Scale { Guid = Guid.NewGuid(), MeasurementUnit = unit, Weight = reading };
            using (var window = new Weighing_System.RFIDReaders())
            {
                ((RFID)typeof(Weighing_System.RFIDReaders).GetField("m_RFID", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window)).Scale = scale;
                Func<string, object> run = name => typeof(Weighing_System.RFIDReaders).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, null);
                // The units must be loaded before AquireWeightInDefaultMU can convert.
                run("SetMeasurementUnits");

                // Worked example: 1000 lb times 453.59237 g is 453592.37 g, which is 0.45359237 t;
                // 2 US tons times 907184.74 g is 1.81436948 t.
                Assert.Equal(decimal.Parse(tonnes, System.Globalization.CultureInfo.InvariantCulture), (decimal)run("AquireWeightInDefaultMU"));
            }
        }
    }
}
