/*
 * Checks that the radiation monitor editor loads a monitor's second failure output and its time
 * into its controls, and that it writes edited values back when Save is clicked. The test first
 * registers a digital IO in the shared RadiationMonitorLibrary dictionary. It then reaches the
 * form's private controls by reflection. Afterwards it removes that registration and deletes any
 * device file the save wrote.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TelreTia.Devices;
using TelreTia.Devices.Common;
using Xunit;

namespace Tests.Devices
{
    public class RadiationMonitorTests
    {
        // The monitor's editor shows and saves the second failure output and its time; it
        // used to handle the first failure output twice instead.
        [Fact]
        public void Editor_ShowsAndSavesOutput2Failure()
        {
            DigitalIO io = new DigitalIO();
            io.Guid = Guid.NewGuid();
            io.Name = "Gate IO";
            io.FileName = io.Guid.ToString();
            // The monitor refers to this IO, so the entry must be in the shared dictionary before
            // the form is built. The finally block removes it so that other tests do not see it.
            RadiationMonitorLibrary.DigitalIOs[io.Guid] = io;
            RadiationMonitor monitor = new RadiationMonitor();
            monitor.DigitalIO = io;
            monitor.Output2Failure = 1;
            monitor.Output2FailureTime = 2500;
            try
            {
                using (RadiationMonitorForm form = new RadiationMonitorForm(monitor))
                {
                    // Reads a private instance field of the form by its name. GetField returns
                    // null for a name that does not exist, so a renamed control shows up here as a
                    // NullReferenceException.
                    Func<string, object> field = name => typeof(RadiationMonitorForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    form.Show();
                    Assert.Equal(1, ((ComboBox)field("cmbOutput2Failure")).SelectedIndex);
                    Assert.Equal(2500m, ((NumericUpDown)field("nupOutput2FailureTime")).Value);

                    ((TextBox)field("txtRadiationMonitorName")).Text = "Gate monitor";
                    ((ComboBox)field("cmbOutput2Failure")).SelectedIndex = 3;
                    ((NumericUpDown)field("nupOutput2FailureTime")).Value = 300;
                    ((ToolStripButton)field("tsbSave")).PerformClick();
                    form.Close();
                }
                // Checked after the form is disposed. This shows that the save click copied the
                // values into the monitor object.
                Assert.Equal(3, monitor.Output2Failure);
                Assert.Equal(300, monitor.Output2FailureTime);
            }
            finally
            {
                RadiationMonitorLibrary.DigitalIOs.Remove(io.Guid);
                // Save writes the monitor to a file named by its Guid in the device folder.
                // Deleting that file leaves the folder as it was before the test.
                string file = DevicesLibrary.GetDevicePath(DeviceType.RadiationMonitor) + monitor.Guid + DevicesLibrary.GetDeviceExtension();
                if (File.Exists(file)) File.Delete(file);
            }
        }
    }
}
