/*
 * Declares nested delegate types that fix the void-returning signatures for MainForm's callbacks;
 * this part of the partial class holds no state or logic of its own.
 */
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.CompetitorImport;
using TelreTia.Common.Cryptography;
using TelreTia.Common.DBEngine;
using TelreTia.Common.DDL;
using TelreTia.Common.Editors;
using TelreTia.Common.iW8Sync;
using TelreTia.Common.Localization;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.Replication;
using TelreTia.Common.Scanners;
using TelreTia.Common.Settings;
using TelreTia.Common.UIControls;
using TelreTia.Devices;
using TelreTia.Devices.Common;
using TelreTia.Devices.Controller;
using System.Runtime.Versioning;
using System.Windows.Forms;

namespace Weighing_System
{
    public partial class MainForm : Content, IUICustomize
    {
        private delegate void MessageClearCallback();

        private delegate void ChangeMessageColorCallback();

        private delegate void PrintOrderCallback(Order order, bool sendEmail);

        private delegate void SetOnHoldStatusCallback(bool licenseOnHold);

        /// <summary>
        /// Internal, unlike most of its neighbours, so other types in the same assembly can name
        /// it; it takes the order ID as an int.
        /// </summary>
        internal delegate void RefreshUICallback(int orderID);

        private delegate void DoRemoteOrderDoneCallback(string message);

        private delegate void DoWeighingCompletedCallback(string message);

        /// <summary>
        /// Also internal; it passes the camera information as a string array.
        /// </summary>
        internal delegate void ShowCameraControllerCallback(string[] cameraInfo);
    }
}
