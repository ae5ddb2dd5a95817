using TelreTia.Devices;
using Xunit;

namespace Tests.Devices
{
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
    }
}
