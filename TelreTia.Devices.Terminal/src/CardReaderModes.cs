/*
 * Five card reader modes, numbered implicitly from UseCardReader = 0 to UseCreditCard = 4.
 */
namespace TelreTia.Devices
{
    public enum CardReaderModes
    {
        UseCardReader,
        DoNotUseCardReader,
        UseCardReaderAndKeypad,
        UseStartButton,
        UseCreditCard
    }
}
