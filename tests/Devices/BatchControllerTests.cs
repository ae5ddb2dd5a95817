using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TelreTia.Common.UIControls;
using TelreTia.Devices;
using TelreTia.Devices.Common;
using Xunit;

namespace Tests.Devices
{
    [Collection("WinForms")]
    public class BatchControllerTests
    {
        // Quantities go to the controller with one decimal as hex, least significant byte first:
        // 12.5 becomes 125 = 0x007D and is sent as "7D00"; the reply is read back the same way.
        [Fact]
        public void Quantity_EncodedWithOneDecimalLsbFirst_AndReadBack()
        {
            string sent = BatchControllerLibrary.ReverseLSBMSB(BatchControllerLibrary.DecimalToHexa(12.5m, 2));
            Assert.Equal("7D00", sent);
            Assert.Equal(125, BatchControllerLibrary.HexaToInt(BatchControllerLibrary.ReverseLSBMSB(sent)));
        }

        // The editor docks at a side of the main window (it never floats): it opens there, the mouse
        // can pass over its toolbar, and once closed the controller no longer holds it.
        [Fact]
        public void Editor_DockedInMainWindow_OpensAndIsReleasedOnClose()
        {
            BatchController batch = new BatchController();
            batch.Name = "Mixer 1";
            using (Form main = new Form { ClientSize = new Size(800, 600) })
            {
                DockManager dock = new DockManager { Dock = DockStyle.Fill };
                main.Controls.Add(dock);
                main.Show();

                BatchControllerForm form = new BatchControllerForm(batch);
                form.Show(dock);
                Assert.Null(form.ContentWindow.FloatWindow);

                typeof(BatchControllerForm).GetMethod("ControlMouseEnter", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { null, EventArgs.Empty });

                form.Close();
                Assert.True(form.IsDisposed);
                Assert.Null(typeof(BatchController).GetField("StatusChanged", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(batch));
                Assert.Null(typeof(Device).GetField("DeviceEvent", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(batch));
            }
        }

        // OK with the class name typed but no file name keeps the class editor open, so the error
        // shows and nothing typed is lost.
        [Fact]
        public void ClassEditor_OkWithoutFileName_StaysOpen()
        {
            using (BatchControllerClassEditor editor = new BatchControllerClassEditor(new BatchControllerClass()))
            {
                Func<string, object> field = name => typeof(BatchControllerClassEditor).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor);
                editor.Show();
                ((TextBox)field("txtBatchControllerClassFileName")).Text = "  ";
                ((TextBox)field("txtBatchControllerClassName")).Text = "Mixer";
                ((Button)field("btnOK")).PerformClick();

                Assert.False(editor.IsDisposed);
                Assert.True(editor.Visible);
                Assert.Equal("Mixer", ((TextBox)field("txtBatchControllerClassName")).Text);
                editor.Close();
            }
        }
    }
}
