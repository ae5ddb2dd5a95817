using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using TelreTia.Devices;
using TelreTia.Devices.Common;
using System.Windows.Forms;
using Xunit;

namespace Tests.Devices
{
    public class CardReaderTests
    {
        // Serial line for the test: Read hands out the text given to Receive and raises DataReceived.
        private class LineCommunicator : HardwareCommunicator
        {
            private string m_Pending = string.Empty;
            public override event EventHandler DataReceived;
            public override event EventHandler DataSent;
            public override void Start() { }
            public override void Stop() { }
            public override object Read() { string s = m_Pending; m_Pending = string.Empty; return s; }
            public override void Write(object objectToWrite) { }
            public override void Write(byte[] buffer, int offset, int count) { }
            public void Receive(string text) { m_Pending += text; DataReceived?.Invoke(this, EventArgs.Empty); }
        }

        // A HEX reader's frame, split over two reads, is decoded once the carriage return arrives:
        // hex digits 3..9 give the card number, digits 2..5 and 6.. joined give the alternate code.
        [Fact]
        public void HexFrame_DecodedToCardNumberAndAlternateCode()
        {
            LineCommunicator line = new LineCommunicator();
            CardReader reader = new CardReader();
            reader.HardwareCommunicator = line;
            reader.HEXReader = true;
            reader.HEXReaderAltCode = true;
            string card = null;
            ManualResetEvent acquired = new ManualResetEvent(false);
            reader.CardAquired += (sender, e) => { card = e.Message; acquired.Set(); };
            reader.Start();

            // The rest of the access check (no database here) runs on after the card event.
            Task.Run(() =>
            {
                line.Receive("\x02" + "000A0");
                line.Receive("000FF\x03\r\n");
            });

            Assert.True(acquired.WaitOne(5000));
            Assert.Equal("167772415/256000255", card);
        }

        // The reader's editor shows and saves the second failure output and its time; it
        // used to handle the first failure output twice instead.
        [Fact]
        public void Editor_ShowsAndSavesOutput2Failure()
        {
            DigitalIO io = new DigitalIO();
            io.Guid = Guid.NewGuid();
            io.Name = "Gate IO";
            io.FileName = io.Guid.ToString();
            CardReaderLibrary.DigitalIOs[io.Guid] = io;
            CardReader reader = new CardReader();
            reader.DigitalIO = io;
            reader.Output2Failure = 1;
            reader.Output2FailureTime = 2500;
            try
            {
                using (CardReaderForm form = new CardReaderForm(reader))
                {
                    Func<string, object> field = name => typeof(CardReaderForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    form.Show();
                    Assert.Equal(1, ((ComboBox)field("cmbOutput2Failure")).SelectedIndex);
                    Assert.Equal(2500m, ((NumericUpDown)field("nupOutput2FailureTime")).Value);

                    ((TextBox)field("txtCardReaderName")).Text = "Gate reader";
                    ((ComboBox)field("cmbOutput2Failure")).SelectedIndex = 3;
                    ((NumericUpDown)field("nupOutput2FailureTime")).Value = 300;
                    ((ToolStripButton)field("tsbSave")).PerformClick();
                    form.Close();
                }
                Assert.Equal(3, reader.Output2Failure);
                Assert.Equal(300, reader.Output2FailureTime);
            }
            finally
            {
                CardReaderLibrary.DigitalIOs.Remove(io.Guid);
                string file = DevicesLibrary.GetDevicePath(DeviceType.CardReader) + reader.Guid + DevicesLibrary.GetDeviceExtension();
                if (File.Exists(file)) File.Delete(file);
            }
        }
    }
}
