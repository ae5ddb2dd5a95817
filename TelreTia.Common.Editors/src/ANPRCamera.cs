/*
 * Plain data holder for an ANPR camera's network address, login, scale and class values.
 */
using TelreTia.Common.AppManagement;

namespace TelreTia.Common.Editors
{
    public class ANPRCamera
    {
        public string ANPRCameraIPAddress;
        public string ANPRCameraUserName;
        public string ANPRCameraPassword;
        public string Scale;
        public string ANPRClass;        
    }
}
