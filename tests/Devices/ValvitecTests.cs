using TelreTia.Devices;
using Xunit;

namespace Tests.Devices
{
    public class ValvitecTests
    {
        // A session over a modem dials after opening the port and hangs up before closing it;
        // without a modem those four steps are left out.
        [Fact]
        public void Program_AddsModemStepsOnlyWhenModemUsed()
        {
            Valvitec direct = new Valvitec();
            Assert.Equal(14, new ValvitecProgram(direct).Count);

            Valvitec modem = new Valvitec();
            modem.UseModem = true;
            ValvitecProgram program = new ValvitecProgram(modem);
            Assert.Equal(18, program.Count);
            Assert.Equal(ValvitecActions.OpenPort, program[1]);
            Assert.Equal(ValvitecActions.InitializeModem, program[2]);
            Assert.Equal(ValvitecActions.DialModem, program[3]);
            Assert.Equal(ValvitecActions.CloseModem, program[15]);
            Assert.Equal(ValvitecActions.CloseModemWait, program[16]);
            Assert.Equal(ValvitecActions.ClosePort, program[17]);
        }
    }
}
