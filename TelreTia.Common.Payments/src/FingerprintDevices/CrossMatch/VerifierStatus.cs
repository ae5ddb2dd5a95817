using System.Windows.Forms;

namespace TelreTia.Common.Payments.FingerprintDevices.CrossMatch
{
    /// <summary>
    /// Members take implicit values counted from zero in declaration order, so inserting or
    /// reordering any member above OwnedByAnotherProcess shifts every later number and breaks any
    /// stored or compared integer status.
    /// </summary>
    public enum VerifierStatus
    {
        /// <summary>
        /// Ok is 0, which is also the value of an uninitialised VerifierStatus field.
        /// </summary>
        Ok,
        Fail,	// no match
        NotReady,
        OutOfRange,		// out of range image
        RotOutOfRange,	// out of range rotation
        LenOutOfRange,	// out of range length
        InvalidData,	// failed on original verifier (don't know what happened)
        IOFailed,		// darware protocol internal
        SettingsErr,	// device ini file setting error
        MV5NoCapturedImage, // no captured image from mv5 fingerprint
        MV5CapturedImage,  // last capture is a valid image
        MV5ForcedCapture,  // mv5 fingerprint forced to capture image in the middle
        // of capturing, the image is invalid.
        LiveMode,		// valid image data comes from auto capture
        InvalidSerialNumber, // valid firmware, invalid serial number
        OldEEVersion, // old EEPROM version cause auto capture works differently
        // customer need to update eeprom to work correctly (X500, V500)
        ThreadTailed, // the verification thread crashed.  All further captures will not work.
        /// <summary>
        /// From here on the implicit count continues unbroken, so MV5Only is 16.
        /// </summary>
        MV5Only,                        // Not MV-5 fingerprint
        V500Only,                        // Not V-500 camera connected
        MV5InvalidImageNumber,            // Wanted to capture image number 0, or request number of
        // images more than the fingerprint reader can support
        MV52XOnly,						 // Not mv-200 or mv-5200, some call it mv5 2x, some call it mv52x, all are same.
        MV5CaptureBarcode,					// MV-5200 can capture barcode
        MV5BCOnly,							// this firmware can capture barcode only on MV-5200
        AllocateMemoryFailed,				// Cannot create image
        IncorrectImageWidth,				// Incorrect image width (employee to change image size for platfrom that not equal 512x512)
        NoInverseImage,					// No inverse image returned
        AutoCaptureOnly,					// Only uses in X500 reader (live mode)
        ACBlackLargerWhite,				// Black pixel value cannot be larger than white
        ACWhiteLarger255,					// White pixel value cannot be larger than 255,
        ACBlackSmaller0,					// Black pixel value cannot be smaller than 0
        V300LCInitFailed,					// V300LC cannot be initialized
        InitFailFingerPresent,				// Reader in failure state as fingerprint is presented at power up
        DeviceParseFailed,				// Device parse failed, MVIO and firmware mismatch.
        HighSpeedUsbHubRequired,			// High speed hub is requried for auto capture & send mode
        MinimumOSNotMet,					// Minimum XP or W2K requried
        USB2ScannerOnly,					// Only USB 2.0 Slap scanner is supported
        /// <summary>
        /// NotSupported is the last implicit value and equals 35.
        /// </summary>
        NotSupported,						// No supported
        /// <summary>
        /// Pinned explicitly, which leaves 36 with no member; a value of 36 casts without error but
        /// matches no name.
        /// </summary>
        OwnedByAnotherProcess = 37,		// Device acquired by another process (Cannot be grabbed by current process)
        /// <summary>
        /// Pinned as well, so it stays at 38 even if implicit members above change.
        /// </summary>
        OutdatedSoftware = 38			// CMIODispatcher is missing. COurrent API installed on PC is outdated.
    }
}
