/*
 * Lets property grids and designers convert ImageRotation values to and from their names.
 */
using System;
using System.ComponentModel;

namespace TelreTia.Common.Payments.FingerprintDevices.CrossMatch
{
    [Serializable]
    public class ImageRotationConverter : EnumConverter
    {
        public ImageRotationConverter() : 
            base(typeof(ImageRotation))
        {
        }
    }
}
