using System;
using System.Data;

namespace TelreTia.Devices
{
    /// <summary>
    /// Definition set holding the Camera table (address, log-in, picture settings, the four target
    /// scales) of a camera configuration; the camera devices move the table into their device
    /// configuration.
    /// </summary>
    [Serializable]
    public class CameraDefinition : DataSet
    {
        public CameraDefinition()
        {
            DataSetName = "CameraDefinition";

            DataTable camera = Tables.Add("Camera");
            camera.Columns.Add("IPAddress", typeof(string));
            camera.Columns.Add("UserName", typeof(string));
            camera.Columns.Add("Password", typeof(string));
            camera.Columns.Add("ImageQuality", typeof(string));
            camera.Columns.Add("ImageSize", typeof(string));
            camera.Columns.Add("CameraClass", typeof(string));
            camera.Columns.Add("RefreshInterval", typeof(int));
            camera.Columns.Add("SavePath", typeof(string));
            camera.Columns.Add("Scale1", typeof(string));
            camera.Columns.Add("Scale2", typeof(string));
            camera.Columns.Add("Scale3", typeof(string));
            camera.Columns.Add("Scale4", typeof(string));
            camera.Columns.Add("IsFacialCamera", typeof(bool));
            camera.Columns.Add("CameraName", typeof(string));
            camera.Columns.Add("Touchless", typeof(bool));
        }
    }
}
