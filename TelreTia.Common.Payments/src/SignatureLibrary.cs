using System;

namespace TelreTia.Common.Payments
{
    /// <summary>
    /// Static front end for one signature pad, which Initialize chooses once.
    /// </summary>
    public class SignatureLibrary
    {
        static private ISignatureDevice SignatureDevice;

        public static event EventHandler SignatureChanged;
        public static event EventHandler SignatureEnd;

        public static void Initialize()
        {
            // Ink is tried first, then Vision. The first that reports a device is kept.
            try
            {
                // Initialize EPAD Ink plugin
                SignatureDevice = new EPadInkForm();
                if (!SignatureDevice.isConnected())
                {
                    // if initialization failed - try to initialize EPAD Vision plugin
                    SignatureDevice = new EPadVisionForm();
                    if (!SignatureDevice.isConnected())
                    {
                        // if initialization failed - throw an exception
                       throw new Exception("No suitable device found in your system");
                    }
                }
            }
            catch(Exception ex)
            {
                // Any failure while probing, including a device constructor error, becomes this
                // same message, and the original exception is not kept.
                throw new Exception("No suitable device found in your system");
            }
        }

        public static void SignatureDevice_SignatureChanged(object sender, System.EventArgs e)
        {
            if (SignatureChanged != null) SignatureChanged(sender, new System.EventArgs());
        }

        public static void SignatureDevice_SignatureEnd(object sender, System.EventArgs e)
        {
            if (SignatureEnd != null) SignatureEnd(sender, new System.EventArgs());
        }

        // Start the signature device and prompt for the signature
        public static int StartSigning(string AffirmationText)
        {
            // Each call adds the handlers again, so every StartSigning must be paired with
            // StopSigning or events arrive more than once. With no device, 0 is returned.
            if (SignatureDevice != null)
            {
                SignatureDevice.SignatureChanged += new System.EventHandler(SignatureDevice_SignatureChanged);
                SignatureDevice.SignatureEnd += new System.EventHandler(SignatureDevice_SignatureEnd);
                SignatureDevice.OpenConnection(AffirmationText);
            }
            // adjust return values for different signature plugins
            // if Ink is used e.g. EPadInkForm will be loaded and the value 0 should be returned
            // if no software pen is used e.g. EPad Vision will be loaded and the value 1 should be returned
            if (SignatureDevice is EPadVisionForm)
            { 
                   return 1;
            }
            else return 0;
        }

        // Release the device
        public static void StopSigning()
        {
            if (SignatureDevice != null) 
            {
                SignatureDevice.CloseConnection();
                // Removing with a new delegate works because delegates compare equal by target and
                // method.
                SignatureDevice.SignatureChanged -= new System.EventHandler(SignatureDevice_SignatureChanged);
                SignatureDevice.SignatureEnd -= new System.EventHandler(SignatureDevice_SignatureEnd);
            }
        }

        public static ARHScanner ARHScanner = new ARHScanner();
    }
}
