using System;
using System.Collections.Generic;

namespace TelreTia.Devices
{
    /// <summary>
    /// Static registry of the scales known to the camera devices, keyed by scale Guid and filled by
    /// the device controller; the cameras look their target scales up in it.
    /// </summary>
    public class CameraLibrary
    {
        public static Dictionary<Guid, Scale> Scales = new Dictionary<Guid, Scale>();
    }
}
