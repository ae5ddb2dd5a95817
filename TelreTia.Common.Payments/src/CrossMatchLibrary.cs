/*
 * Wraps the CrossMatch verifier's native USB calls to connect a fingerprint scanner, keep live
 * imaging running and fetch images as Bitmaps. ConnectVerifier builds a VerifierCallback, hooks
 * its connect and disconnect events, and registers the native connect callbacks. It then
 * initializes the scanner and turns on live mode with an image-ready callback. ProcessDisconnect
 * removes the image-ready registration and uninitializes the scanner. Every image path (live,
 * still, finger-up and capture) ends in GetImage, which stores its result in the shared bmpImage
 * field.
 */
using System;
using System.Media;
using System.Diagnostics;
using TelreTia.Common.Payments.FingerprintDevices.CrossMatch;
using System.Drawing;

namespace TelreTia.Common.Payments
{
    public class CrossMatchLibrary
    {
        static bool InitializeComponentComplete;

        /// <summary>
        /// A new instance is created by each ConnectVerifier call; the disconnect and live-mode
        /// methods use the latest one and throw NullReferenceException if ConnectVerifier never
        /// ran.
        /// </summary>
        private VerifierCallback VerifierCB;
        /// <summary>
        /// Last retrieved image; each GetImage call replaces it, and ProcessDisconnect replaces it
        /// with a blank 64×64 8-bit indexed bitmap.
        /// </summary>
        Bitmap bmpImage;
        /// <summary>
        /// Tracks whether live mode was last switched on by ConnectVerifier or the live and capture
        /// handlers.
        /// </summary>
        private bool mbLiveMode = false;
        private Stopwatch stopWatch;
        

        public bool ConnectVerifier()
        {
            VerifierCB = new VerifierCallback();
            // The managed handlers are attached before the native callbacks are registered, so a
            // connect or disconnect reported right away already reaches them.
            VerifierCB.Connected += new VerifierCallback.ConnectedEventHandler(this.VerifierCB_OnConnected);
            VerifierCB.Disconnected += new VerifierCallback.ConnectedEventHandler(this.VerifierCB_OnDisconnected);
            VerifierCB.Initialize();

            // The status from this registration is replaced by the live-mode call below.
            VerifierStatus status = VeriferNativeMethods.USB_RegisterCallbacks(VerifierCB.GetCallbackConnect, VerifierCB.GetCallbackDisconnect);

            bool result = true;

            // If InitializeScanner reports failure, the method returns false before live mode
            // starts; the connect and disconnect registrations made above remain.
            if (InitializeScanner())
                result = true;
            else
                return false;

            status = VeriferNativeMethods.USB_SetLiveMode(true);
            mbLiveMode = true;
            // Live mode is on before the image-ready callback is registered; each ready image then
            // runs VerifierCB_OnImageReady, which fetches a live image into bmpImage.
            VerifierCB.ImageReady += new VerifierCallback.ImageReadyEventHandler(this.VerifierCB_OnImageReady);
            status = VeriferNativeMethods.USB_RegisterLiveImageReadyCallback(VerifierCB.GetCallbackImageReady);

            // The result is true whenever InitializeScanner succeeded, whatever status the later
            // native calls returned.
            return result;
        }

        public void ProcessDisconnect()
        {
            // Removing a newly created delegate works because delegate equality compares target
            // and method, so it matches the one added earlier.
            VerifierCB.ImageReady -= new VerifierCallback.ImageReadyEventHandler(this.VerifierCB_OnImageReady);
            VerifierStatus status = VeriferNativeMethods.USB_RegisterLiveImageReadyCallback(null);

            // The blank bitmap replaces the last image before the scanner is uninitialized, so
            // later GetImage-free reads of bmpImage see no old fingerprint.
            bmpImage = new Bitmap(64, 64, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
            UninitializeScanner();
        }

        public Bitmap GetImage(ImageType type)
        {
            // The success flag is not consulted; the method returns whatever ImageHandler assigned
            // to the out parameter.
            bool success = ImageHandler.RetrieveImage(type, out bmpImage);
            return bmpImage;
        }


        private void ProcessOnImageReady()
        {
            try
            {
                // Any exception from fetching the live image is discarded here.
                GetImage(ImageType.LiveImage);
            }
            catch (Exception)
            { }
        }

        private void ProcessAutoCaptureComplete(bool TimeoutState)
        {
            try
            {
                // On timeout the method only logs; otherwise it fetches the still image.
                if (TimeoutState)
                    this.LogStatus(" Auto Capture timeout!");
                else
                {
                            this.LogStatus("Auto Capture complete");
                    GetImage(ImageType.StillImage);
                }
            }
            catch (Exception)
            { }
        }

        private void ProcessFingerDetections(FingerState fingerStatus)
        {
            try
            {
                VerifierStatus status;
                  
                // Finger down restarts live mode and image-ready events; a failing status throws
                // VerifierException, which the catch below discards, leaving any earlier step in
                // place.
                if (fingerStatus == FingerState.Down)
                {
                    this.LogStatus("Finger down");
                    status = VeriferNativeMethods.USB_SetLiveMode(true); 
                    if (VeriferNativeMethods.USBFailed(status))
                        throw new VerifierException(status);

                    // Each finger-down adds another ImageReady subscription, and each finger-up
                    // removes one, so repeated downs without ups stack handlers.
                    this.VerifierCB.ImageReady += new VerifierCallback.ImageReadyEventHandler(this.VerifierCB_OnImageReady);
                    status = VeriferNativeMethods.USB_RegisterLiveImageReadyCallback(this.VerifierCB.GetCallbackImageReady);

                    if (VeriferNativeMethods.USBFailed(status))
                        throw new VerifierException(status);

                }
                else if (fingerStatus == FingerState.Up)
                {
                    this.LogStatus("Finger up");
                    status = VeriferNativeMethods.USB_SetLiveMode(false); 
                    
                    this.VerifierCB.ImageReady -= new VerifierCallback.ImageReadyEventHandler(this.VerifierCB_OnImageReady);
                    status = VeriferNativeMethods.USB_RegisterLiveImageReadyCallback(null);

                    // After live mode stops, the still image is fetched into bmpImage.
                    GetImage(ImageType.StillImage);
                }
            }
            catch (Exception)
            { }
        }

        public bool InitializeScanner()
        {
            bool result = true;

            VerifierStatus status = VeriferNativeMethods.USB_Initialize(0, 0, IntPtr.Zero);

            // Only NotReady counts as failure; every other status, including other error codes,
            // yields true.
            if (status == VerifierStatus.NotReady)
                result = false;

            return result;
        }

        private bool UninitializeScanner()
        {
            bool result = true;

            // The uninitialize status is not examined; the method always returns true.
            VerifierStatus status = VeriferNativeMethods.USB_Uninitialize();

            return result;
        }

        /// <summary>
        /// Queries image size, inverse, flips and rotation. Failure on size or inverse returns
        /// false at once, while failure on a flip or rotation sets false and continues. The queried
        /// values are not kept, and an exception returns the result reached so far.
        /// </summary>
        public bool InitializeDialogs()
        {
            bool result = true;
            try
            {
                VerifierStatus status;
                short nWidths = 0;
                short nHeights = 0;

                status = VeriferNativeMethods.USB_GetImageSize(ref nWidths, ref nHeights);
                if (VeriferNativeMethods.USBFailed(status))
                {
                    result = false;
                    return result;
                }

                bool isInverse = false;
                status = VeriferNativeMethods.USB_GetInverse(out isInverse);
                if (VeriferNativeMethods.USBFailed(status))
                {
                    result = false;
                    return result;
                }

                isInverse = false;

                status = VeriferNativeMethods.USB_GetFlipHorizontal(out isInverse);
                if (VeriferNativeMethods.USBFailed(status))
                {
                    result = false;
                }
                isInverse = false;

                status = VeriferNativeMethods.USB_GetFlipVertical(out isInverse);
                if (VeriferNativeMethods.USBFailed(status))
                {
                    result = false;
                }
                ImageRotation rotation = ImageRotation.UsbRotation0;
                status = VeriferNativeMethods.USB_GetRotation(ref rotation);
                if (VeriferNativeMethods.USBFailed(status))
                {
                    result = false;
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        public void EnableControls(bool enabled)
        {
        }

        private void UpdateImageWindow()
        {
        }

        private void LogStatus(String eventName)
        {
            // Returns at once while InitializeComponentComplete is false and has no further
            // statements, so the message is neither shown nor stored.
            if (!InitializeComponentComplete)
                return;
        }

        // Live button
        private void GoLiveBtn_Click(object sender, EventArgs e)
        {
            try
            {
                VerifierStatus status;
                // mbLiveMode is set only after live mode is switched on; a VerifierException at
                // either step skips the steps after it.
                if (VeriferNativeMethods.USBFailed(status = VeriferNativeMethods.USB_SetLiveMode(true)))
                    throw new VerifierException(status);
                mbLiveMode = true;
                VerifierCB.ImageReady += new VerifierCallback.ImageReadyEventHandler(VerifierCB_OnImageReady);
                 status = VeriferNativeMethods.USB_RegisterLiveImageReadyCallback(VerifierCB.GetCallbackImageReady);
                if (VeriferNativeMethods.USBFailed(status))
                    throw new VerifierException(status);
                this.LogStatus("USB SDK: LiveImageReady Events started!");
            }
            catch (VerifierException)
            {
            }
        }

        private void CaptureBtn_Click(object sender, EventArgs e)
        {
            try
            {
                VerifierStatus status = VerifierStatus.Ok;
                VerifierCB.ImageReady -= new VerifierCallback.ImageReadyEventHandler(VerifierCB_OnImageReady);
                status = VeriferNativeMethods.USB_RegisterLiveImageReadyCallback(null);


                // Fail is logged the same as Ok; any other status is appended to the message.
                if ((status == VerifierStatus.Fail) || (status == VerifierStatus.Ok))
                {
                    this.LogStatus("USB SDK: LiveImageReady events stopped!");
                }
                else
                {
                    this.LogStatus("USB SDK: LiveImageReady events stopped! with" + status.ToString());
                }
                mbLiveMode = false;
                // A failure to leave live mode is ignored, and the still image is fetched
                // regardless.
                if (VeriferNativeMethods.USBFailed(status = VeriferNativeMethods.USB_SetLiveMode(mbLiveMode)))
                {
                }

                GetImage(ImageType.StillImage);
            }
            catch (Exception)
            {
            }
        }

        // Initialize Scanner
        private void InitScannerBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // Both a false result and any exception from ConnectVerifier are discarded.
                ConnectVerifier();
            }
            catch (Exception)
            {
            }
        }

        private void InvertCheckBox_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void FlipHorzCheckBox_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void FlipVertCheckBox_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void EnableFSCheckBox_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void IACEnableCheckBox_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void Rotate0RadioButton_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void Rotate90RadioButton_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void Rotate180RadioButton_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void Rotate270RadioButton_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void SaveImageBtn_Click(object sender, EventArgs e)
        {
        }

        private void ChangeSizeBtn_Click(object sender, EventArgs e)
        {
        }

        private void SaveSettingsBtn_Click(object sender, EventArgs e)
        {
        }

        private void ImageWindow_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        private void VerifierCB_OnConnected(Object sender, ConnectedEventArgs e)
        {
            // A connect notification reruns the whole ConnectVerifier, which creates a fresh
            // VerifierCallback and registers the native callbacks again.
            ConnectVerifier();
        }

        private void VerifierCB_OnDisconnected(Object sender, ConnectedEventArgs e)
        {
            this.ProcessDisconnect();
        }

        private void VerifierCB_OnImageReady(Object sender, ImageReadyEventArgs e)
        {
            ProcessOnImageReady();
        }

        private void VerifierCB_OnAutoCaptureComplete(Object sender, AutoCaptureCompleteEventArgs e)
        {
            // Passes only the timeout flag; ProcessAutoCaptureComplete decides between logging and
            // fetching the still image.
            ProcessAutoCaptureComplete(e.IsTimeout);
        }

        private void VerifierCB_OnFingerDetection(Object sender, FingerDetectionEventArgs e)
        {
            // The finger state decides whether live mode starts or stops.
            ProcessFingerDetections(e.FingerStatus);
        }

        /// <summary>
        /// Shows an OK-only error box on the default desktop, right-aligned and right-to-left when
        /// IsRightToLeft says so.
        /// </summary>
        private static class ExceptionMessageBox
        {
            public static System.Windows.Forms.DialogResult Show(System.Windows.Forms.IWin32Window owner, string text, string caption)
            {
                System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK;
                System.Windows.Forms.MessageBoxDefaultButton defaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
                System.Windows.Forms.MessageBoxOptions options = System.Windows.Forms.MessageBoxOptions.DefaultDesktopOnly;
                System.Windows.Forms.MessageBoxIcon icon = System.Windows.Forms.MessageBoxIcon.Hand;
                if (IsRightToLeft(owner))
                {
                    options |= System.Windows.Forms.MessageBoxOptions.RightAlign | System.Windows.Forms.MessageBoxOptions.RtlReading;
                }
                return System.Windows.Forms.MessageBox.Show(text, caption, buttons, icon, defaultButton, options);
            }
            private static bool IsRightToLeft(System.Windows.Forms.IWin32Window owner)
            {
                // A null owner or a non-Control owner makes c null, so the current UI culture
                // decides the direction.
                System.Windows.Forms.Control c = owner as System.Windows.Forms.Control;
                if (c != null)
                {
                    return (c.RightToLeft == System.Windows.Forms.RightToLeft.Yes);
                }
                return System.Globalization.CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft;
            }
        }
    }
}
