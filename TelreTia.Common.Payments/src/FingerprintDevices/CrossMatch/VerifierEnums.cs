using System.ComponentModel;

namespace TelreTia.Common.Payments.FingerprintDevices.CrossMatch
{
    /// <summary>
    /// Only LiveImage and StillImage are handled when retrieving images.
    /// </summary>
    public enum ImageType
    {
        LiveImage,
        StillImage,
        CroppedLiveImage,
        CroppedStillImage
    }

    [TypeConverter(typeof(ImageRotationConverter))]
    public enum ImageRotation
    {
        /// <summary>
        /// The numeric order 0 to 3 must match what the driver expects for rotation values.
        /// </summary>
        UsbRotation0,    //  No image rotation
        UsbRotation90,   //  90 degree clockwise image rotation
        UsbRotation180,  //  180 degree clockwise image rotation
        UsbRotation270,  //  270 degree clockwise image rotation
    }

    /// <summary>
    /// Finger detect status 
    /// </summary>
	public enum FingerState : int
    {
        /// <summary>
        /// Finger up
        /// </summary>
        Up,
        /// <summary>
        /// Finger down
        /// </summary>
        Down,
        /// <summary>
        /// Status not available
        /// </summary>
        StatusNotAvailable
    }
}
