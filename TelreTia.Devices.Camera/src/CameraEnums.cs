using System;
using System.Linq;
using System.Drawing;

namespace TelreTia.Devices
{
    /// <summary>
    /// Enumeration, cameras list.
    /// </summary>
    public enum Cameras
    {
        /// <summary>
        /// Numbering starts at 1, so default(Cameras), which is 0, matches no named camera.
        /// </summary>
        Camera1 = 1,
        Camera2 = 2,
        Camera3 = 3,
        Camera4 = 4,
        /// <summary>
        /// CameraAll is a member like the others, so a switch over Cameras must handle it too.
        /// </summary>
        CameraAll = 5,
    }

    /// <summary>
    /// Enumeration, camera statuses.
    /// </summary>
    public enum CameraStatuses
    {
        /// <summary>
        /// Disconnected is 0, so it is the value of a new or unset CameraStatuses.
        /// </summary>
        Disconnected = 0,
        Connected = 1,
        AcquiringInage = 2,
        RecordingVideo = 3,
    }

    /// <summary>
    /// Enumeration, camera types.
    /// </summary>
    public enum CameraClasses : int
    {
        /// <summary>
        /// Every value is explicit, so adding or moving a member does not change the number of any
        /// existing one.
        /// </summary>
        IQeye = 0,
        Moxa = 1,
        Sanyo = 2,
        Axis = 3,
        Toshiba = 4,
        VivoTek = 5,
        Panasonic = 6,
        ACTi = 7,
        IntelliNet = 8,
        Standard = 9,
        Other = 10,
        ParkIT = 11,
        Grandstream = 12,
        Grandstream2 = 13,
        Standard2 = 14,
        SonySNCEB60X = 15,
        DLink = 16,
        TRENDNet = 17,
    }

    /// <summary>
    /// Enumeration, camera modes.
    /// </summary>
    public enum CameraModes : int
    {
        /// <summary>
        /// Regular is 0, so it is the value of an unset mode.
        /// </summary>
        Regular = 0,
        Surveillance = 1,
    }

    /// <summary>
    /// Enumeration, image file types.
    /// </summary>
    public enum FileTypes : int
    {
        /// <summary>
        /// Bitmap is 0, so an unset FileTypes means Bitmap.
        /// </summary>
        Bitmap = 0,
        Jpeg = 1,
        Gif = 2,
        Wmf = 3,
        Emf = 4,
        Tiff = 5,
        Png = 6,
    }

    /// <summary>
    /// Enumeration, image quality
    /// </summary>
    public enum Qualities : int
    {
        /// <summary>
        /// Numbering starts at 1, so default(Qualities), which is 0, is not a named quality.
        /// </summary>
        Medium = 1,
        Standard = 2,
        Good = 3,
        Detailed = 4,
        Excellent = 5,
    }

    /// <summary>
    /// Enumeration, image size.
    /// </summary>
    public enum ImageSizes : int
    {
        /// <summary>
        /// Numbering starts at 1, so default(ImageSizes), which is 0, is not a named size.
        /// </summary>
        Half = 1,
        Standard = 2,
        Doubled = 3,
    }

    /// <summary>
    /// Event handler type, applied for new image acquired from camera stream.
    /// </summary>
    public delegate void FrameGrabbedEventHandler(object sender, FrameGrabbedEventArgs e);

    /// <summary>
    /// Event handler type, applied for new status of camera connection.
    /// </summary>
    public delegate void ConnectionStatusChangedEventHandler(object sender, VideoConnectionEventArgs e);

    /// <summary>
    /// Event handler type, applied when status of picture saving changes.
    /// </summary>
    public delegate void PictureSavedEventHandler(object sender, PictureSavedEventArgs e);

    /// <summary>
    /// Event handler type, applied when status of video recording changes.
    /// </summary>
    public delegate void RecordingStatusChangedEventHandler(object sender, VideoRecordingEventArgs e);
}
