/*
 * Chooses between a SecuGen and a CrossMatch fingerprint reader and sends image requests and
 * disconnects to the chosen one. IsConnected tries SecuGen first on every call. It falls back to
 * CrossMatch only when no SecuGen device is enumerated and BOLibrary.FingerprintReader equals 1.
 * The chosen instance sits in a static field that GetImage and Disconect read.
 */
using System;
using TelreTia.Common.Payments.FingerprintDevices.CrossMatch;
using SecuGen.FDxSDKPro.Windows;
using System.Drawing;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Payments
{
    public class FingerprintLibrary
    {
        /// <summary>
        /// Holds null when no reader is available; otherwise a SecuGenLibrary or a
        /// CrossMatchLibrary.
        /// </summary>
        static object FingerPrintDeveice;
        public static void Initialize()
        { }

        public static bool IsConnected()
        {
            try
            {
                // Each call builds a new SecuGenLibrary, whose constructor enumerates and opens
                // devices, and replaces the instance held before.
                FingerPrintDeveice = new SecuGenLibrary();
                if (!(FingerPrintDeveice as SecuGenLibrary).IsConnected())
                {
                    if (BOLibrary.FingerprintReader == 1)
                    {
                        FingerPrintDeveice = new CrossMatchLibrary();
                        if (!(FingerPrintDeveice as CrossMatchLibrary).ConnectVerifier())
                        {
                            FingerPrintDeveice = null;
                            return false;
                        }
                    }
                    else
                    {
                        FingerPrintDeveice = null;
                        return false;
                    }
                }
                // Reached with SecuGen when it enumerated at least one device, or with CrossMatch
                // after ConnectVerifier returned true.
                return true;
            }
            catch (Exception)
            {
                FingerPrintDeveice = null;
                return false;
            }
        }

        public static Bitmap GetImage()
        {
            // Returns null until IsConnected has chosen a reader; CrossMatch supplies its still
            // image.
            if (FingerPrintDeveice == null)
                return null;
            else
                if (FingerPrintDeveice is CrossMatchLibrary)
                return (FingerPrintDeveice as CrossMatchLibrary).GetImage(ImageType.StillImage);
            else
                return (FingerPrintDeveice as SecuGenLibrary).GetImage();
        }

        public static void Disconect()
        {
            // When no reader is held, neither branch matches and nothing happens.
            if (FingerPrintDeveice is CrossMatchLibrary)
                (FingerPrintDeveice as CrossMatchLibrary).ProcessDisconnect();
            else if (FingerPrintDeveice is SecuGenLibrary)
                (FingerPrintDeveice as SecuGenLibrary).CloseDevice();
        }
    }
}
