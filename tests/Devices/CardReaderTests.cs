using System;
using System.Threading;
using System.Threading.Tasks;
using TelreTia.Devices;
using TelreTia.Devices.Common;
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
    }
}
