/*
 * Wraps the SCANWLib and SCANWEXLib COM objects for the scanners and card readers: it creates and
 * initialises them, scans ID documents to bitmap files, pulls ID fields, text, barcode and
 * magnetic data, and edits images. LoadSDK must run first, because every other method works on
 * objects that are null until it creates them. UnLoadSdk sets them back to null. Scan sets the
 * resolution, colour scheme, scan area and feed flags from the document type and the detected
 * model, then writes a timestamped BMP. Failures mostly surface as MessageBox dialogs and empty
 * returns rather than exceptions, so callers see results only through return values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using SCANWLib;
using SCANWEXLib;
using System.Windows.Forms;
using System.IO;
using CardTrackerWin;
using Microsoft.Win32;

/*
* Main class that do all the operations done with the scanners
* SnapShell and ScanShell
*/
namespace TelreTia.Common.Scanners
{
    /// <summary>
    /// Holds one set of SDK objects plus the last resolved scanner name; every public method
    /// reports problems to the user directly through message boxes, so it is meant to be driven
    /// from a Windows Forms UI thread.
    /// </summary>
    public class Scanner
    {
        /// <summary>
        /// The same key is passed to every library's InitLibrary or Init call in LoadSDK.
        /// </summary>
        private const string SdkLicenseKey = "YOUR-SDK-LICENSE-KEY";

        /// <summary>
        /// SDK wrapper objects stay null until LoadSDK creates them and become null again after
        /// UnLoadSdk. The SCANWLib objects do the scanning, state detection and image work, while
        /// the SCANWEXLib counterparts that are used carry extended settings and fields such as
        /// InOutScan, Duplex, DefaultScanner, Address6 and the four-digit-year dates.
        /// </summary>
        private SCANWLib.CBarCodeClass mBarCode;
        private SCANWEXLib.CBarCodeClass mBarCodeEx;
        private SCANWLib.CImageClass mImage;
        private SCANWEXLib.CImageClass mImageEx;
        private SCANWLib.COcrClass mOcr;
        private SCANWLib.CPassportClass mPassport;
        private SCANWEXLib.CPassportClass mPassportEx;
        private SCANWLib.IdDataClass mIdData;
        private SCANWEXLib.IdDataClass mIdDataEx;
        private SCANWLib.MagLibClass mMagLib;
        private SCANWEXLib.MagLibClass mMagLibEx;
        private SCANWLib.SLibExClass mSLib;
        private SCANWEXLib.SLibExClass mSLibEx;
        #region Public Fields
        /// <summary>
        /// Set by GetScannerName and LoadSDK. Scan tests this string for substrings to choose scan
        /// geometry, so changing a model's display text in GetScannerName also changes which size
        /// branch that model takes.
        /// </summary>
        private string m_ScannerName = string.Empty;

        public string ScannerName
        {
            get { return m_ScannerName; }
            set { m_ScannerName = value; }
        }
        #endregion

        #region Private Fields
        private string m_ConnectDate = string.Empty;

        public string ConnectDate
        {
            get { return m_ConnectDate; }
            set { m_ConnectDate = value; }
        }

        private bool m_Connected = false;

        private ScannerClasses m_ScannerClass = ScannerClasses.ScanShell;
        #endregion

        #region Constructors
        /// <summary>
        /// Builds a ScannerDefinition and detaches its table named "Scanner". No SDK object exists
        /// after construction; LoadSDK must be called before any scanning or extraction method.
        /// </summary>
        public Scanner()
        {
            ScannerDefinition definition = new ScannerDefinition();
            DataTable scannerTable = definition.Tables["Scanner"];
            definition.Tables.Remove(scannerTable);
        }

        #endregion

        /// <summary>
        /// Returns false only when an exception escapes the creation or initialisation calls. A
        /// library that reports an error code still leaves the method returning true after showing
        /// its message, so true does not mean every library initialised.
        /// </summary>
        public bool LoadSDK()
        {
            int retVal;
            bool bRet = true;

            // Objects are created in a fixed order before any InitLibrary call, so a COM creation
            // failure (for example an unregistered library) jumps to the catch and returns false
            // before the scanner name is resolved.
            try
            {
                {
                    // Create new Object
                    mSLib = new SCANWLib.SLibExClass();
                    mSLibEx = new SCANWEXLib.SLibExClass();
                    mIdData = new SCANWLib.IdDataClass();
                    mIdDataEx = new SCANWEXLib.IdDataClass();
                    mImage = new SCANWLib.CImageClass();
                    mImageEx = new SCANWEXLib.CImageClass();
                    mOcr = new SCANWLib.COcrClass();
                    mBarCode = new SCANWLib.CBarCodeClass();
                    mBarCodeEx = new SCANWEXLib.CBarCodeClass();
                    mPassport = new SCANWLib.CPassportClass();
                    mPassportEx = new SCANWEXLib.CPassportClass();
                    mMagLib = new SCANWLib.MagLibClass();
                    mMagLibEx = new SCANWEXLib.MagLibClass();

                    // Set debug flags, user feedback while debugging is not required.
                    mSLib.DebugFlag = 0;
                    // Only the three base objects get DebugFlag set to 0; the others keep whatever
                    // default the SDK gives them.
                    mIdData.DebugFlag = 0;
                    mImage.DebugFlag = 0;

                    // The default scanner type is set on the extended object before the base
                    // library is initialised.
                    mSLibEx.DefaultScanner = (Int16)enumScanner.tcScanShell3000;

                    // Init SLib library
                    retVal = mSLib.InitLibrary(SdkLicenseKey);
                    // A return of 1 is success. Each failure code listed below only shows a dialog
                    // or is ignored, and initialisation continues with the next library either
                    // way. Codes not listed fall through silently.
                    if (retVal != 1)
                    {
                        switch (retVal)
                        {
                            case -14:		// SLibErr_DriverNotFound
                                {
                                    // Can not continue without TAPI22AU driver...
                                    MessageBox.Show("Error: The scanner's driver was not found. Please re-install the driver and re-start the application.", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    break;
                                }
                            // Already-initialised and no-scanner codes are tolerated, so calling
                            // LoadSDK twice, or with no device attached, still reaches the
                            // remaining libraries.
                            case -4:		// SLibErr_AlreadyInit
                                {
                                    // This info could be ignored...	
                                    break;
                                }
                            case -13:		// SLibErr_NoScannerFoud												
                                {
                                    // This info could be ignored...	
                                    break;
                                }
                            case -20:		// SLibErr_LicenceExpire
                                {
                                    MessageBox.Show("Error: License Expired! - Library not loaded (SLib)", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                        }
                    }

                    // Init IdData library
                    retVal = mIdData.InitLibrary(SdkLicenseKey);
                    // IdData init uses the same success value of 1; its license failures are
                    // reported but do not stop OCR, image or barcode initialisation below.
                    if (retVal != 1)
                    {
                        switch (retVal)
                        {
                            case -20:		// SLibErr_LicenceExpire
                                {
                                    MessageBox.Show("Error: License Expired! - Library not loaded (SLib)", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                            case -21:		// IdStrErr_SDKLicense
                                {
                                    MessageBox.Show("Error: License Invalid for SDK (IdData)", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                            case -22:		// IdStrErr_IdLicense
                                {
                                    MessageBox.Show("Error: License Invalid for ID Library!  (IdData)", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                        }
                    }
                    // Init Image library
                    retVal = mImage.InitLibrary(SdkLicenseKey);
                    // Image library init: its failure leaves the rotate, convert and concatenate
                    // methods to report errors later through CheckForError.
                    if (retVal != 1)
                    {
                        switch (retVal)
                        {

                            case -20:		// SLibErr_LicenceExpire
                                {
                                    MessageBox.Show("Error: License Expired! - Library not loaded (Image)", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                            case -21:		// IdStrErr_SDKLicense
                                {
                                    MessageBox.Show("Error: License Invalid for SDK (Image)", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;

                                }
                            case -22:		// IdStrErr_IdLicense
                                {
                                    MessageBox.Show("Error: License Invalid for ID Library!  (Image)", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                        }
                    }

                    // Init Ocr library
                    retVal = mOcr.InitLibrary(SdkLicenseKey);
                    // OCR library init: same pattern of error codes and dialogs as the other
                    // libraries.
                    if (retVal != 1)
                    {
                        switch (retVal)
                        {
                            case -20:		// SLibErr_LicenceExpire
                                {
                                    MessageBox.Show("Error: License Expired! - Library not loaded (Ocr)", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                            case -21:		// IdStrErr_SDKLicense
                                {
                                    MessageBox.Show("Error: License Invalid for SDK (Ocr)", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                            case -22:		// IdStrErr_IdLicense
                                {
                                    MessageBox.Show("Error: License Invalid for ID Library!  (Ocr)", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                        }
                    }

                    // Init BarCode library
                    retVal = mBarCode.InitLibrary(SdkLicenseKey);
                    // Barcode library init: same handling; ExtractBarCodeRawData depends on this
                    // object.
                    if (retVal != 1)
                    {
                        switch (retVal)
                        {
                            case -20:		// SLibErr_LicenceExpire
                                {
                                    MessageBox.Show("Error: License Expired! - Library not loaded (BarCode)", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                            case -21:		// IdStrErr_SDKLicense
                                {
                                    MessageBox.Show("Error: License Invalid for SDK (BarCode)", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                            case -22:		// IdStrErr_IdLicense
                                {
                                    MessageBox.Show("Error: License Invalid for ID Library!  (BarCode)", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                        }
                    }

                    // Init Passport library
                    retVal = mPassport.Init(SdkLicenseKey);
                    // The passport object is initialised through Init rather than InitLibrary, but
                    // its return codes are checked the same way.
                    if (retVal != 1)
                    {
                        switch (retVal)
                        {
                            case -20:		// SLibErr_LicenceExpire
                                {
                                    MessageBox.Show("Error: License Expired! - Library not loaded (Passport)", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                            case -21:		// IdStrErr_SDKLicense
                                {
                                    MessageBox.Show("Error: License Invalid for SDK (Passport)", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                            case -22:		// IdStrErr_IdLicense
                                {
                                    MessageBox.Show("Error: License Invalid for ID Library!  (Passport)", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                        }
                    }

                    // Init MagLib library 
                    retVal = mMagLib.InitLibrary(SdkLicenseKey);
                    // Magnetic reader init: a missing reader is treated as non-fatal here, because
                    // ID scanning does not depend on it.
                    if (retVal != 1)
                    {
                        switch (retVal)
                        {
                            case -20:		// SLibErr_LicenceExpire
                                {
                                    MessageBox.Show("Error: License Expired! - Library not loaded (MagLib)", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                            case -21:		// IdStrErr_SDKLicense
                                {
                                    MessageBox.Show("Error: License Invalid for SDK (MagLib)", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                            case -22:		// IdStrErr_IdLicense
                                {
                                    MessageBox.Show("Error: License Invalid for ID Library!  (MagLib)", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;
                                }
                            case -200:
                                {
                                    retVal = 1;
                                    break;
                                }
                            case -31:		// MagLibErr_MagReaderNotFound
                                {
                                    // Continue - not needed for ID library
                                    retVal = 1;
                                    break;
                                }
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                // The exception is discarded. m_ScannerName is not refreshed on this path, so it
                // keeps any earlier value.
                return false;
            }

            //End using license
            m_ScannerName = this.GetScannerName();

            // After the try block the name is resolved from the freshly initialised library. That
            // call can itself show the no-scanner dialog, but bRet is still returned as true.
            return bRet;
        }


        //***************************************************************************

        // This function is used to uninitialize all of the libraries.

        //***************************************************************************

        public void UnLoadSdk()
        {
            // Only the extended scanner library gets an explicit UnInit call, and the magnetic
            // port is released on the extended reader. Every other object is just dropped, so the
            // public methods that dereference them will throw or fall into their catch blocks
            // until LoadSDK runs again.
            try
            {

                // UnInit SPlus library
                if (null != mSLibEx)
                    mSLibEx.UnInit();

                // Destroy the objects.
                mSLibEx = null;
                mSLib = null;
                mIdDataEx = null;
                mIdData = null;
                mImageEx = null;
                mImage = null;
                mOcr = null;
                mBarCodeEx = null;
                mBarCode = null;
                mPassportEx = null;
                mPassport = null;
                // The port is released before mMagLibEx is nulled, because the reference is needed
                // for the call; the null check keeps a second UnLoadSdk from failing here.
                if (mMagLibEx != null) mMagLibEx.ReleasePort();
                mMagLibEx = null;
                mMagLib = null;

            }
            catch (Exception ex)
            {

            }

        }


        //***************************************************************************

        // This function is used to get the name of the currently scanner 

        //***************************************************************************

        public string GetScannerName()
        {
            // Maps the numeric ScannerType into m_ScannerName and returns it. A type code not
            // listed leaves the previous name in place, and an exception (for instance when mSLib
            // is null because LoadSDK has not run) is swallowed and also returns the previous
            // name.
            try
            {
                // Get scaner type
                    switch (mSLib.ScannerType)
                    {
                        // Type 0 shows a modal dialog on every call. Because Scan calls this
                        // method before each scan, a missing scanner triggers the dialog each time
                        // a scan is attempted.
                        case (0):
                            MessageBox.Show("No Scanner found application will close", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // The settings and the scanner window read this name as "no scanner".
                            m_ScannerName = "No Scanner Found";
                            break;
                        case (1):
                            m_ScannerName = "ScanShell 600";
                            break;
                        case (2):
                            m_ScannerName = "ScanShell 800";
                            break;
                        case (3):
                            m_ScannerName = "ScanShell 800N";
                            break;
                        case (5):
                            m_ScannerName = "ScanShell 2000";

                            break;
                        case (6):
                            m_ScannerName = "ScanShell 2000N";
                            break;
                        case (7):
                            m_ScannerName = "ScanShell 800E";
                            break;
                        case (8):
                            m_ScannerName = "ScanShell 800EN";
                            break;
                        case (11):
                            m_ScannerName = "ScanShell 800G";
                            break;
                        case (4):
                            m_ScannerName = "ScanShell 1000";
                            break;
                        case (10):
                            m_ScannerName = "ScanShell 4000";
                            break;
                        case (13):
                            m_ScannerName = "SnapShell IDR";
                            break;
                        case (16):
                            m_ScannerName = "SnapShell FDA";
                            break;
                        case (17):
                            m_ScannerName = "SnapShell TWN";
                            break;
                        case (9):
                            m_ScannerName = "ScanShell 3000";
                            break;
                        case (29):
                            m_ScannerName = "ScanShell 3100";
                            break;
                        case (12):
                            m_ScannerName = "ScanShell 5000";
                            break;
                    }
                }
            catch (Exception ex)
            {
            }
            // The same value is kept in the field, so ScannerName reflects the last successful
            // lookup.
            return m_ScannerName;
        }

        //***************************************************************************

        // This function is use to scan an ID document.

        //***************************************************************************

        public string Scan(string path, string type, bool bIsDuplex, string fileName)
        {
            // Returns the full path of the written bitmap only when the SDK reports status 1 after
            // the scan. Every validation failure, unsupported passport model, invalid scanner or
            // scan error yields an empty string.
            string sRet = "";
            // First check if the image save path is valid
            if (fileName == "_") fileName = DateTime.Now.ToString("MMddyyyyHHmmss");
            else fileName = fileName + DateTime.Now.ToString("MMddyyyyHHmmss");
            // Strips separators from the name after the timestamp is appended. For example, "Card
            // A, 1" becomes "Card A, 1" plus 14 timestamp digits, and the space and comma removals
            // then leave "CardA1" followed by those digits.
            fileName = fileName.Replace("/", "");
            fileName = fileName.Replace(":", "");
            fileName = fileName.Replace(" ", "");
            fileName = fileName.Replace(",", "");

            // The path check runs after the name is built, so an empty path still returns "" with
            // no file written; a null path would throw here, outside the try.
            if(path == "")
            {
                MessageBox.Show("Please set the image path and name where you want to save the scanned image.","Scanner Error",MessageBoxButtons.OK,MessageBoxIcon.Information);
                return "";
            }

            // Ensures a trailing backslash so the returned path, which concatenates path and
            // fileName directly, forms a valid file path.
            if(path.EndsWith("\\") == false) path = path + "\\";

            // Check if a scan type is selected.
            if(type == "")
            {
                MessageBox.Show("Please select the type of document to be scanned.","Scanner Error",MessageBoxButtons.OK,MessageBoxIcon.Information);
                return "";
            }

            // Perform the scan operation.

            try
            {
                // IsScannerValid is read before refreshing the name. A value of -1 skips all
                // configuration and scanning, and sRet stays empty.
                int nRet = mSLib.IsScannerValid;
                m_ScannerName = GetScannerName();
                // The -1 branch is empty, so an invalid scanner yields "" with no message from
                // this method; only GetScannerName may have shown one.
                if(nRet == -1)
                {
                }
                else
                {

                    // Check if the user select the Drivers License type.
                    switch (type)
                    {
                        // Document types are matched as exact, case-sensitive strings; any other
                        // non-empty type, including misspellings, takes the default branch, which
                        // configures the same as a driver's license.
                        case "Drivers License":
                                mSLib.Resolution = 300;  // Size = 3 inches x 2 inches
                                mSLib.ScannerColorScheme = 4;  // We scan image in color mode
                                // Models whose name lacks "1000", "4000" and the third checked
                                // substring use -1 for both dimensions, which per the existing
                                // comments selects the default 2 x 3 inch area; the rest get
                                // per-type sizes below.
                                if (!(m_ScannerName.Contains("1000") || m_ScannerName.Contains("4000") || m_ScannerName.Contains("SnapShell")))
                                {
                                    mSLib.ScanHeight = -1;  // Default height (2 Inch)
                                    mSLib.ScanWidth = -1;  // Default width (3 Inch)
                                }
                                else
                                {
                                    // Sizes follow the hundredths-of-an-inch scale given in the
                                    // comments here: 500 x 300 is 5 x 3 inches, and 840 x 1188 is
                                    // 8.4 x 11.88 inches.
                                    switch ((enumScanner)(mSLib.ScannerType))
                                    {
                                        case (enumScanner.tcScanShell1000):
                                            mSLib.ScanHeight = 500;  // 5 Inch
                                            mSLib.ScanWidth = 300;    // 3 Inch
                                            break;
                                        case (enumScanner.tcScanShell4000):  //4000
                                            mSLib.ScanHeight = 600;  // 6 Inch
                                            mSLib.ScanWidth = 400;    // 4 Inch
                                            break;
                                        case (enumScanner.tcScanShell800):
                                        case (enumScanner.tcScanShell800N):
                                        case (enumScanner.tcScanShell800E):
                                        case (enumScanner.tcScanShell800EN):
                                        case (enumScanner.tcScanShell800G):
                                        case (enumScanner.tcSnapShellIDI):
                                        case (enumScanner.tcSnapShellFDA):
                                        case (enumScanner.tcSnapShellTWN):
                                            mSLib.ScanHeight = 360;  // Portrait, Max SS800
                                            mSLib.ScanWidth = 220;   // Picture is 2.5 inch
                                            break;
                                        case (enumScanner.tcScanShell2000):
                                        case (enumScanner.tcScanShell2000N):
                                        case (enumScanner.tcScanShell3000):
                                            // This case can only be reached when the model's name
                                            // contains one of the three checked substrings; other
                                            // names were already given the -1 defaults.
                                            mSLib.ScanHeight = 840;	// Max size for SS2000 & SS3000
                                            mSLib.ScanWidth = 1188;
                                            break;
                                        default:
                                            mSLib.ScanHeight = 360;
                                            mSLib.ScanWidth = 220;
                                            break;
                                    }
                                }

                                // This parameter is Supported for SS3000,SnapshellDuplex,SS3100
                                switch ((enumScanner)(mSLib.ScannerType))
                                {
                                    // InOutScan is set to 1 only for these two types and reset to
                                    // 0 for all others, so a value left by an earlier scan never
                                    // carries over.
                                    case (enumScanner.tcScanShell3100):
                                    case (enumScanner.tcScanShell3000):
                                        mSLibEx.InOutScan = 1;
                                        break;
                                    default:
                                        mSLibEx.InOutScan = 0;
                                        break;
                                }
                            break;
                        // Passport support is decided by the type code alone. Only four types are
                        // accepted, and every other type returns "" before any scan property is
                        // touched.
                        case "Passport":
                            // Different properties if user is using SS4000 than another scanner
                            switch((enumScanner)(mSLib.ScannerType))
                            {
                                case (enumScanner.tcScanShell1000):
                                case (enumScanner.tcScanShell4000):
                                    mSLibEx.InOutScan = 0;
                                    break;
                                case (enumScanner.tcScanShell3000):
                                case (enumScanner.tcScanShell3100):
                                    mSLibEx.InOutScan = 1;
                                    break;
                                default:
                                    // Returning here skips the Duplex setting and the scan, so no
                                    // file is created for an unsupported passport model.
                                    MessageBox.Show("The scanner you using cannot scan passports","Scanner Error",MessageBoxButtons.OK,MessageBoxIcon.Information);
                                    return "";
                            }
                                // Every accepted passport model gets the same fixed 500 x 300
                                // area, regardless of the name-based rule used for other document
                                // types.
                                mSLib.Resolution = 300;     // Size = 6  x 6 cm
                                mSLib.ScannerColorScheme = 4;  // We scan image in color mode
                                mSLib.ScanHeight = 500;		// Passport size
                                mSLib.ScanWidth = 300;
                            break;
                        case "Barcode":
                            // Barcode scans use twice the resolution of the other types (600
                            // against 300); the name-based models all share one fixed portrait
                            // area instead of per-type sizes.
                            mSLib.Resolution = 600;  // Size = 3 inches x 2 inches
                            mSLib.ScannerColorScheme = 4;  // We scan image in color mode
                            // Same substring test as the license branch; models that fail it fall
                            // back to the -1 default dimensions.
                            if (!(m_ScannerName.Contains("1000") || m_ScannerName.Contains("4000") || m_ScannerName.Contains("SnapShell")))
                            {
                                mSLib.ScanHeight = -1;  // Default height (2 Inch)
                                mSLib.ScanWidth = -1;  // Default width (3 Inch)
                            }
                            else
                            {
                                mSLib.ScanHeight = 360;  // Portrait, Max SS800
                                mSLib.ScanWidth = 220;   // Picture is 2.5 inch

                            }

                            // This parameter is Supported for SS3000,SnapshellDuplex,SS3100
                            switch ((enumScanner)(mSLib.ScannerType))
                            {
                                case (enumScanner.tcScanShell3100):
                                case (enumScanner.tcScanShell3000):
                                    mSLibEx.InOutScan = 1;
                                    break;
                                default:
                                    mSLibEx.InOutScan = 0;
                                    break;
                            }
                            break;
                        // The fallback duplicates the driver's license configuration exactly, so
                        // license scans and unknown types produce identical settings.
                        default:
                            mSLib.Resolution = 300;  // Size = 3 inches x 2 inches
                            mSLib.ScannerColorScheme = 4;  // We scan image in color mode
                            if (!(m_ScannerName.Contains("1000") || m_ScannerName.Contains("4000") || m_ScannerName.Contains("SnapShell")))
                            {
                                mSLib.ScanHeight = -1;  // Default height (2 Inch)
                                mSLib.ScanWidth = -1;  // Default width (3 Inch)
                            }
                            else
                            {
                                switch ((enumScanner)(mSLib.ScannerType))
                                {
                                    case (enumScanner.tcScanShell1000):
                                        mSLib.ScanHeight = 500;  // 5 Inch
                                        mSLib.ScanWidth = 300;    // 3 Inch
                                        break;
                                    case (enumScanner.tcScanShell4000):  //4000
                                        mSLib.ScanHeight = 600;  // 6 Inch
                                        mSLib.ScanWidth = 400;    // 4 Inch
                                        break;
                                    case (enumScanner.tcScanShell800):
                                    case (enumScanner.tcScanShell800N):
                                    case (enumScanner.tcScanShell800E):
                                    case (enumScanner.tcScanShell800EN):
                                    case (enumScanner.tcScanShell800G):
                                    case (enumScanner.tcSnapShellIDI):
                                    case (enumScanner.tcSnapShellFDA):
                                    case (enumScanner.tcSnapShellTWN):
                                        mSLib.ScanHeight = 360;  // Portrait, Max SS800
                                        mSLib.ScanWidth = 220;   // Picture is 2.5 inch
                                        break;
                                    case (enumScanner.tcScanShell2000):
                                    case (enumScanner.tcScanShell2000N):
                                    case (enumScanner.tcScanShell3000):
                                        mSLib.ScanHeight = 840;	// Max size for SS2000 & SS3000
                                        mSLib.ScanWidth = 1188;
                                        break;
                                    default:
                                        mSLib.ScanHeight = 360;
                                        mSLib.ScanWidth = 220;
                                        break;
                                }
                            }
                                // This parameter is Supported for SS3000,SnapshellDuplex,SS3100
                                switch ((enumScanner)(mSLib.ScannerType))
                                {
                                    case (enumScanner.tcScanShell3100):
                                    case (enumScanner.tcScanShell3000):
                                        mSLibEx.InOutScan = 1;
                                        break;
                                    default:
                                        mSLibEx.InOutScan = 0;
                                        break;
                                }

                            break;
                    }

                    // If document has more than one side
                    if (bIsDuplex == true) mSLibEx.Duplex = 1;
                    else mSLibEx.Duplex = 0;
                    
                    // Duplex is set from the caller's flag just before this call, after the
                    // per-type settings; the scan result is read from LastErrorStatus rather than
                    // from a return value.
                    mSLib.ScanToFileEx(path + "\\" + fileName + ".bmp");

                    // Status 1 is success. Each listed negative code shows its own dialog, and an
                    // unlisted non-1 status returns "" without any message.
                    int lastStatus = mSLib.LastErrorStatus;
                    if (lastStatus != 1)
                    {
                        switch (lastStatus)
                        {
                            case (-20):
                                MessageBox.Show("ERROR: License expired!", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case (-21):
                                MessageBox.Show("ERROR: License does not match this type of library", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case (-2):
                                MessageBox.Show("ERROR: General failure", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case (-3):
                                MessageBox.Show("ERROR: Scan canceled by the user", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case (-4):
                                MessageBox.Show("ERROR: Scanner not found", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case (-5):
                                MessageBox.Show("ERROR: Hardware failure", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case (-6):
                                MessageBox.Show("ERROR: Paper feed problem", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case (-7):
                                MessageBox.Show("ERROR: Scanner aborted", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case (-8):
                                MessageBox.Show("ERROR: No paper found", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case (-9):
                                MessageBox.Show("ERROR: Paper Jammed", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case (-10):
                                MessageBox.Show("ERROR: Hardware IO failure", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case (-11):
                                MessageBox.Show("ERROR: Printer port already used by other utility (for parallel models only)", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case (-12):
                                MessageBox.Show("ERROR: Out of memory", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case (-1):
                                MessageBox.Show("ERROR: Scanner type is not supported", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                        }
                    }
                    else
                    {
                        // Only this branch sets a non-empty result, built from the normalised path
                        // and the sanitised name with the .bmp extension.
                        sRet = path + fileName + ".bmp";
                    }
                }
                

            }
            catch(Exception ex)
            {
                // COM or runtime exceptions are shown with their message and the method still
                // returns whatever sRet held, which is "" because success is set only after the
                // status check.
                MessageBox.Show(ex.Message,"Scanner Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
            // The caller distinguishes success from failure only by an empty or non-empty string.
            return sRet;
        }


        //***************************************************************************

        // This function is use to extract OCR Data.

        //***************************************************************************

        public string ExtractOCRData(string path, bool bIsDuplex)
        {
            // Detects the document's state template, then reads the ID fields into one
            // comma-joined string. lRet starts at 0 and only Id2State or RefreshData change it, so
            // a detection failure that shows a dialog still leaves lRet at 0 and falls into the
            // default branch below, which reads the fields anyway.
            long lRet;
            int Ret, ref_state, State, i1Side;
            int h = 0, i = 0, j = 0;
            lRet = 0;
            string str;
            string sData = "";
            // mIdDataEx and mIdData must both exist; before LoadSDK the first field access throws,
            // and the catch shows the message and returns "".
            try
            {
                    // Duplex documents use the combined detect-and-process call on the extended
                    // object; single-sided ones use auto-detection on the base object.
                    if (bIsDuplex)
                    {
                        /// Detect and process in one command

                        //  Use auto detection (set the first parameter to -1),
                        //  or state value of the last state detection.
                        Ret = -1;
                        // Passing -1 as the state requests auto-detection, as the existing comment
                        // says. h, i and j are filled by reference but not read afterwards.
                        Ret = mIdDataEx.DetectProcessDuplexEX("", "", Ret, ref h, ref i, ref j, 0);
                        switch (Ret)
                        {
                            case -200:
                                MessageBox.Show("ERROR: Plug (scanner) not found", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case -132:
                                MessageBox.Show("ERROR: No image found in the scanner's image buffer - using the current state from the list", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case -16:
                                MessageBox.Show("ERROR: USA template database file not found - using the current state from the list", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case -15:
                                MessageBox.Show("ERROR: State recognition failed - using the current state from the list", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case -2:
                                MessageBox.Show("ERROR: State recognition failed - using the current state from the list", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case -21:
                                MessageBox.Show("ERROR: Invalid license - using the current state from the list", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            // In the duplex path any code not listed, including other negatives,
                            // is passed to Id2State as a state number; the single-sided path below
                            // guards against negatives first.
                            default:
                                lRet = mIdData.Id2State(Ret, out str);
                                break;
                        }

                    }
                    else
                    {
                        
                        // The detected state comes back as the return value; ref_state is an out
                        // parameter and is not used afterwards.
                        Ret = mIdData.AutoDetectStateEx("", out ref_state);
                        switch (Ret)
                        {
                            case -200:
                                MessageBox.Show("ERROR: Plug (scanner) not found", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case -132:
                                MessageBox.Show("ERROR: No image found in the scanner's image buffer - using the current state from the list", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case -16:
                                MessageBox.Show("ERROR: USA template database file not found - using the current state from the list", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case -15:
                                MessageBox.Show("ERROR: State recognition failed - using the current state from the list", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case -2:
                                MessageBox.Show("ERROR: State recognition failed - using the current state from the list", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case -21:
                                MessageBox.Show("ERROR: Invalid license - using the current state from the list", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            default:
                                // Unlisted negatives get a generic dialog and skip Id2State, so
                                // lRet stays 0 and extraction still proceeds with whatever state
                                // the library already holds.
                                if (Ret < 0)
                                {
                                    // ID does not have a multi-state template
                                    MessageBox.Show("ERROR: State recognition failed (-13) - using the current state from the list", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                    lRet = mIdData.Id2State(Ret, out str);
                                break;
                        }
                    }


                    // lRet is either 0 from a skipped Id2State or its result; only the listed
                    // codes stop extraction, and any other value refreshes and reads the fields.
                    switch (lRet)
                    {
                        case (-200):
                            MessageBox.Show("ERROR: Plug (scanner) not found", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        case (-20):
                            MessageBox.Show("ERROR: Licance expired!", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        case (-21):
                            MessageBox.Show("ERROR: Licence does not match this type of library", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        case (-1):
                            MessageBox.Show("ERROR: Scanner is not connected/responding", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        case (-2):
                            MessageBox.Show("ERROR: State type is not supported", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        default:
                            // RefreshData's result overwrites lRet but is not checked; the fields
                            // are read whatever it returns.
                            lRet = mIdData.RefreshData();

                        // Fields are appended in a fixed order, each followed by a comma. A
                        // consumer must split by position, so inserting, removing or reordering a
                        // line here shifts every later column.
                        sData = sData + mIdData.Address + ",";
                        sData = sData + mIdData.Address2 + ",";
                        sData = sData + mIdData.Address3 + ",";
                        sData = sData + mIdData.Address4 + ",";
                        sData = sData + mIdData.Address5 + ",";
                        sData = sData + mIdDataEx.Address6 + ",";
                        sData = sData + mIdData.Audit + ",";
                        sData = sData + mIdData.City + ",";
                        sData = sData + mIdData.Class + ",";
                        sData = sData + mIdData.County + ",";
                        sData = sData + mIdDataEx.CountryShort + ",";
                        sData = sData + mIdData.CSC + ",";
                        sData = sData + mIdData.DateOfBirth + ",";
                        sData = sData + mIdDataEx.DateOfBirth4 + ",";
                        sData = sData + mIdDataEx.DocType + ",";
                        sData = sData + mIdData.Dup_Test + ",";
                        sData = sData + mIdData.Endorsements + ",";
                        sData = sData + mIdData.ExpirationDate + ",";
                        sData = sData + mIdDataEx.ExpirationDate4 + ",";
                        sData = sData + mIdData.Eyes + ",";
                        sData = sData + mIdData.Fee + ",";
                        sData = sData + mIdData.NameFirst + ",";
                        sData = sData + mIdData.Hair + ",";
                        sData = sData + mIdData.Height + ",";
                        sData = sData + mIdData.Id + ",";
                        sData = sData + mIdData.IssueDate + ",";
                        sData = sData + mIdDataEx.IssueDate4 + ",";
                        sData = sData + mIdData.NameLast + ",";
                        sData = sData + mIdData.license + ",";
                        sData = sData + mIdData.NameMiddle + ",";
                        sData = sData + mIdData.Name + ",";
                        sData = sData + mIdData.NameSuffix + ",";
                        sData = sData + mIdData.Restriction + ",";
                        sData = sData + mIdData.Sex + ",";
                        sData = sData + mIdData.SigNum + ",";
                        sData = sData + mIdData.SocialSecurity + ",";
                        sData = sData + mIdData.State + ",";
                        sData = sData + mIdData.Text1 + ",";
                        sData = sData + mIdData.Text2 + ",";
                        sData = sData + mIdData.Text3 + ",";
                        sData = sData + mIdData.Type + ",";
                        sData = sData + mIdData.Weight + ",";
                        sData = sData + mIdData.Zip + ",";
                        // The last field ends with ", END" rather than a comma, so the string
                        // holds 44 field values followed by a space and END.
                        sData = sData + mIdDataEx.Original + ", END";
                        break;
                    }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Returns "" when an exception occurred or when lRet matched one of the listed error
            // codes.
            return sData;
        }

        //***************************************************************************

        // This function is use to extract Raw OCR Data.

        //***************************************************************************

        public void ExtractOCRRawData()
        {
            // Runs OCR on the current image; on success the text goes into a local and is not
            // returned or stored, so callers get only the dialogs.
            string s = "";
            try
            {
                // An empty string is passed as the source argument; the result code selects
                // between the error dialogs and reading mText.
                int lRet = mOcr.ExtractTextEx("");
                switch (lRet)
                {
                    case (-20):
                        MessageBox.Show("ERROR: License expired!", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case (-21):
                        MessageBox.Show("ERROR: Licence does not match this type of library", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case (-2):
                        MessageBox.Show("ERROR: OCR was not able to complete job", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case (-3):
                        MessageBox.Show("ERROR: Bad text type parameter", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    default:
                        // Any code not listed, including ones not documented here, is treated as
                        // success and mText is read.
                        s = mOcr.mText; break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        public void IsScannerValid()
        {
            try
            {
                // Only a value of exactly 1 counts as connected; any other value shows the
                // not-connected dialog.
                if (mSLib.IsScannerValid == 1) MessageBox.Show("Scanner connected", "Scanner Connected", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else MessageBox.Show("Scanner is not connected", "Scanner No Connected", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void ExtractMagData()
        {
            // Exatract mag data from a MRZ Compliant document
            try
            {
                // Processing happens only when WasCardSweeped returns 2; other values do nothing
                // and show nothing. The result of Process is not acted on.
                if (mMagLib.WasCardSweeped() == 2)
                {
                    if (mMagLib.Process() == 0)
                    {

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        public void IsReaderValid()
        {
            try
            {
                // Like IsScannerValid, a result of exactly 1 is the only one reported as
                // connected.
                if (mMagLib.IsReaderValid() == 1)
                {
                    MessageBox.Show("Magnetic stripe connected", "Connected", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Magnetic stripe is not connected", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        public void RotateImage(string path)
        {
            int Ret;

            // An empty path shows a prompt and does nothing; a null path is not caught and reaches
            // the SDK call.
            if (path == "")
            {
                MessageBox.Show("Enter File Prefix!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The same path is given as source and destination, so on success the file at path
                // is replaced by the result.
                Ret = mImage.RotateImage(path, 1, 0, path);
                Ret = CheckForError(Ret);
                // CheckForError turns known failure codes into -1 after its dialog, so
                // DisplayImage runs only for results it did not recognise as errors.
                if (Ret != -1)
                {
                    DisplayImage(path);
                }
            }
        }


        public void ConvertImage(string path)
        {
            string fName;
            int Ret;

            if (path == "")
            {
                MessageBox.Show("Enter File Prefix!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The JPEG name is formed by appending to the whole path, for example "scan1.bmp"
                // becomes "scan1.bmp.jpg"; the display call afterwards opens the source path, not
                // this file.
                fName = path + ".jpg";
                Ret = mImage.ReformatImage(path, 0, 100, fName);
                Ret = CheckForError(Ret);
                if (Ret != -1)
                {
                    DisplayImage(path);
                }
            }
        }

        public void CopyToClipboard(string path)
        {
            // An empty destination is passed, and there is no empty-path check and no try block,
            // so SDK or COM exceptions propagate to the caller.
            int Ret = mImage.RotateImage(path, 0, 1, "");
            Ret = CheckForError(Ret);
            if (Ret != -1)
            {
                DisplayImage(path);
            }
        }

        public void ConcatVerticaly(string path)
        {
            int Ret;
            string fName;

            if (path == "")
            {
                MessageBox.Show("Enter File Prefix!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The same image is passed as both inputs, and the output name appends to the full
                // path, for example "a.bmp" gives "a.bmp-V.bmp". The new file, not the source, is
                // displayed.
                fName = path + "-V.bmp";
                Ret = mImage.ConatenateImage(path, 0, path, 0, 0, 0, fName);
                Ret = CheckForError(Ret);
                if (Ret != -1)
                {
                    DisplayImage(fName);
                }
            }

        }

        public void ConcatHorizontly(string path)
        {
            int Ret;
            string fName;

            if (path == "")
            {
                MessageBox.Show("Enter File Prefix!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                fName = path + "-H.bmp";
                // Identical to the vertical version except for the flag value of 1 in the fifth
                // argument and the "-H.bmp" suffix.
                Ret = mImage.ConatenateImage(path, 0, path, 0, 1, 0, fName);
                Ret = CheckForError(Ret);
                if (Ret != -1)
                {
                    DisplayImage(fName);
                }
            }
        }

        //***************************************************************************

        // This function is use to get the Face image from the ID .

        //***************************************************************************

        public string GetFaceImage(string filePath)
        {
            long lRet;
            int Ret;
            // Create the face image file, 
            //I rename the original file to <originalname>-FaceImage.bmp
            //Then in my application I use the original file name.
            string sSignatureFile = filePath.Replace(".bmp", "-FaceImage.bmp");
            // The destination is derived by replacing ".bmp", so "x.bmp" becomes
            // "x-FaceImage.bmp". This check is true only when filePath itself is "", since a
            // non-empty path never becomes empty; a path without ".bmp" yields a destination equal
            // to the source.
            if (sSignatureFile == "")
            {
                MessageBox.Show("You must set a file name and path to save the face image", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }
            
            else
            {
                Ret = -1;
                // Passes -1 as the state argument. There is no try block, so COM exceptions, or a
                // null mIdData before LoadSDK, propagate to the caller.
                lRet = mIdData.GetFaceImage(filePath, sSignatureFile, Ret);
                switch (lRet)
                {
                    case (-14):
                        MessageBox.Show("ERROR: Face image not found in template (is the state id correct?)", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case (-12):
                        MessageBox.Show("ERROR: Face image not found in template (is the state id correct?)", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case (-13):
                        MessageBox.Show("ERROR: Cannot copy Face image to destination", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case (-2):
                        MessageBox.Show("ERROR: State is not supported", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case (-6):
                        MessageBox.Show("ERROR: Bad destination directory", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case (-5):
                        MessageBox.Show("ERROR: Cannot open source file", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case (-132):
                        MessageBox.Show("ERROR: Invalid internal image", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case (0):
                        MessageBox.Show("ERROR: Internal processing error", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    // Every code not listed, including unexpected negatives, is reported as
                    // success and the output file is opened.
                    default:
                        MessageBox.Show("Face image extracted successfully. See the results in the Images tab at the Signature Image tab.", "Face Image", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        DisplayFaceImage(sSignatureFile);
                        break;
                }
                // The derived path is returned for both success and error codes, so the caller
                // cannot tell from the return value whether the file was written.
                return sSignatureFile;
            }
           
        }

        public void GetSignatureImage(string filePath)
        {
            long lRet;
            int Ret;
            // Save a file with the sign image
            System.Windows.Forms.SaveFileDialog oSave = new SaveFileDialog();
            // The dialog starts with a default name, and its DialogResult is ignored, so the name
            // in FileName is used whether the user pressed Save or not.
            oSave.Filter = "Bitmap files (*.bmp)|*.bmp";
            oSave.FileName = "SignatureImage.bmp";
            oSave.ShowDialog();
            string sSignatureFile = oSave.FileName;
            oSave.Dispose();
            oSave = null;
            // Only an empty FileName is rejected; any other value goes straight to the SDK as the
            // destination.
            if (sSignatureFile == "")
            {
                MessageBox.Show("You must set a file name and path to save the Signature image", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            else
            {
                Ret = -1;
                // Same state argument of -1 and the same error table as GetFaceImage, except that
                // each error returns immediately.
                lRet = mIdData.GetSignImage(filePath, sSignatureFile, Ret);
                switch (lRet)
                {
                    case (-14):
                        MessageBox.Show("ERROR: Signature image not found in template (is the state id correct?)", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    case (-12):
                        MessageBox.Show("ERROR: Signature image not found in template (is the state id correct?)", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    case (-13):
                        MessageBox.Show("ERROR: Cannot copy signature image to destination", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    case (-2):
                        MessageBox.Show("ERROR: State is not supported", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    case (-6):
                        MessageBox.Show("ERROR: Bad destination directory", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    case (-5):
                        MessageBox.Show("ERROR: Cannot open source file", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    case (-132):
                        MessageBox.Show("ERROR: Invalid internal image", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    case (0):
                        MessageBox.Show("ERROR: Internal processing error", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    // Unlisted codes count as success; the method returns nothing, so success is
                    // visible only through the dialog.
                    default:
                        MessageBox.Show("Signature image extracted successfully. See the results in the Images tab at the Signature Image tab.", "Signature Image", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        DisplaySignatureImage(sSignatureFile);
                        break;
                }
            }
        }

        public int Calibrate()
        {
            try
            {
                // Calibration runs first and the flag is read afterwards. A return of 0 means
                // calibration is no longer needed, 1 means it is still needed, and -1 means an
                // exception occurred.
                mSLib.CalibrateScanner();
                if (mSLib.IsNeedCalibration == 0) return 0;
                else return 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return -1;
        }

        public void ExtractBarCodeRawData()
        {
            string s = "";
            try
            {
                string fData;


                // ProcImage's result is overwritten by GetRawData without being checked; the raw
                // text ends up in a local variable and is not returned.
                long lRet = mBarCode.ProcImage("");
                lRet = mBarCode.GetRawData(out fData);

                s = fData;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        public void ExtractMagneticRawData()
        {
            string s = "";
            try
            {
                string fData = "";
                // Raw track data is read only when WasCardSweeped returns 2 and is kept only when
                // GetRawData returns 1; in both cases it stays in a local.
                if (mMagLib.WasCardSweeped() == 2)
                {
                    if (mMagLib.GetRawData(ref fData) == 1) s = fData; 
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void GetMagComPort()
        {
            // There is no null check or try block, so calling this before LoadSDK or after
            // UnLoadSdk throws a NullReferenceException to the caller.
            MessageBox.Show(mMagLibEx.GetMagneticCOMPort().ToString(),"COM Port",MessageBoxButtons.OK,MessageBoxIcon.Information);
        }

        //***************************************************************************

        // This function is use to display the scanned image.

        //***************************************************************************
        private void DisplayImage(string strImagePath)
        {
            // Opens the file for reading and closes it at once. Its only visible effect is an
            // error dialog when the file is missing or locked. An empty path returns silently.
            if (strImagePath == "")
            {
                return;
            }
            try
            {
                Stream stImage = new FileStream(strImagePath, FileMode.Open, FileAccess.Read);
                stImage.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Same open-and-close check as DisplayImage, used after a face image extraction.
        /// </summary>
        private void DisplayFaceImage(string strImagePath)
        {
            if (strImagePath == "")
            {
                return;
            }
            try
            {
                Stream stImage = new FileStream(strImagePath, FileMode.Open, FileAccess.Read);
                stImage.Close();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Same open-and-close check, used after a signature extraction.
        /// </summary>
        private void DisplaySignatureImage(string strImagePath)
        {
            if (strImagePath == "")
            {
                return;
            }
            try
            {
                Stream stImage = new FileStream(strImagePath, FileMode.Open, FileAccess.Read);
                stImage.Close();
                

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        //***************************************************************************

        // This function is use to check if thes scanner has a duplex reader.

        //***************************************************************************

        public bool IsDuplex()
        {
            // Only the two types in the 3000 and 3100 group and the 5000 type return true. Every
            // other listed type, and any type not listed, returns false.
            bool bIsDuplex = false;
            switch ((enumScanner)(mSLib.ScannerType))
            {
                case (enumScanner.tcScanShell600):
                case (enumScanner.tcScanShell800):
                case (enumScanner.tcScanShell800N):
                case (enumScanner.tcScanShell2000):
                case (enumScanner.tcScanShell2000N):
                case (enumScanner.tcScanShell800E):
                case (enumScanner.tcScanShell800EN):
                case (enumScanner.tcScanShell800G):
                    bIsDuplex = false;
                    break;
                case (enumScanner.tcScanShell1000):
                case (enumScanner.tcScanShell4000):
                case (enumScanner.tcSnapShellIDI):
                case (enumScanner.tcSnapShellFDA):
                case (enumScanner.tcSnapShellTWN):
                    bIsDuplex = false;
                    break;
                case (enumScanner.tcScanShell3000):
                case (enumScanner.tcScanShell3100):
                    bIsDuplex = true;
                    break;
                case (enumScanner.tcScanShell5000):
                    bIsDuplex = true;
                    break;
            }
            return bIsDuplex;
        }

        //***************************************************************************

        // This function is used to know if there was an error in scanning.

        //***************************************************************************

        private int CheckForError(int retVal)
        {
            // Maps image-library result codes to a dialog and -1. Every other value, including
            // unlisted negatives, shows the success dialog and returns 1, so callers compare only
            // against -1.
            switch (retVal)
            {
                case (-20):
                    MessageBox.Show("EERROR: License expired!", "Sanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return -1;
                case (-21):
                    MessageBox.Show("ERROR: License does not match this type of library", "Sanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return -1;
                case (-101):
                    MessageBox.Show("ERROR: Bad rotation angle for first image!", "Sanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return -1;
                case (-102):
                    MessageBox.Show("ERROR: Bad rotation angle for second image!", "Sanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return -1;
                case (-100):
                    MessageBox.Show("ERROR: Can not open source image", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return -1;
                case (-106):
                    MessageBox.Show("ERROR: Can not open source image 0", "Sanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return -1;
                case (-107):
                    MessageBox.Show("ERROR: Can not open source image 1", "Sanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return -1;
                case (-104):
                    MessageBox.Show("ERROR: Can not save dest image to file", "Sanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return -1;
                case (-103):
                    MessageBox.Show("ERROR: Destination is neither file nor clipboard", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return -1;
                case (-105):
                    MessageBox.Show("ERROR: Can not save dest image to clipboard", "Scanner Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return -1;
            }
            // This success dialog also appears for CopyToClipboard and the concatenation methods,
            // not just for conversions.
            MessageBox.Show("Image converted successfuly", "Converted", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return 1;
        }
    }

}
