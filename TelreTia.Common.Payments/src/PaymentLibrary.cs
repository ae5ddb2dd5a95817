/*
 * Holds the single active card payment device for the process and replaces it by device type.
 * Initialize stops any current device and waits half a second. It then creates the matching
 * ICardPayment but does not start communication, so calling StartCommunication on
 * CardPaymentDevice is left to the caller.
 */
namespace TelreTia.Common.Payments
{
    public class PaymentLibrary
    {
        public static void Initialize(CardPaymentDevices deviceType)
        {
            if (CardPaymentDevice != null)
            {
                CardPaymentDevice.StopCommunication();
                CardPaymentDevice = null;
                System.Threading.Thread.Sleep(500);
            }
            switch (deviceType)
            {
                case CardPaymentDevices.Series10:
                    CardPaymentDevice = new SteriaPayment();
                    break;
                case CardPaymentDevices.SDM:
                    CardPaymentDevice = new PayPointPayment();
                    break;
                case CardPaymentDevices.Steria:
                    CardPaymentDevice = new PayPointPaymentEx();
                    break;
                case CardPaymentDevices.EnNetter:
                    CardPaymentDevice = new NetsPayment();
                    break;
                case CardPaymentDevices.VeriFone:
                    CardPaymentDevice = new VerifonePayment();
                    break;
                // Any type not listed leaves CardPaymentDevice null, so callers must check it
                // before use.
                default:
                    CardPaymentDevice = null;
                    break;
            }
        }

        public static ICardPayment CardPaymentDevice;

    }
}
