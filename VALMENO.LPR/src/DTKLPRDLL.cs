/*
 * Loads the native DTKLPR library and exposes its flat C entry points to managed code as static
 * P/Invoke methods, grouped by object kind: engine, video engine, license manager, plate and
 * country-code collections, plates, recognition zones, settings and utilities. The static
 * constructor runs before any of these methods is first called. It loads the DLL from the
 * subfolder that matches the process bitness, then records the managed assembly's product version
 * and the version reported by the native side. LibraryVersionCheck compares the two and throws if
 * they differ. Each native function returns an int status and passes objects as opaque IntPtr
 * handles, so callers check results and pair each Create with its Destroy.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Reflection;

namespace VALMENO.LPR
{
    /// <summary>
    /// Declared without an access modifier at namespace level, so it is internal and these raw
    /// entry points are reachable only from inside this assembly; every member is static.
    /// </summary>
    class DTKLPRDLL
    {
        /// <summary>
        /// Product version of the managed assembly file, set by the static constructor and compared
        /// in LibraryVersionCheck.
        /// </summary>
        static string assemblyVersion = "";
        /// <summary>
        /// Version text obtained from LPRUtils.LibraryVersion, set once in the static constructor
        /// and reused by every later check.
        /// </summary>
        static string nativeVersion = "";
       
        /// <summary>
        /// Win32 loader call used here only to preload the native library before any DllImport
        /// below is bound; it returns IntPtr.Zero when the module cannot be loaded.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern IntPtr LoadLibrary(string dllToLoad);

        /// <summary>
        /// A static constructor runs once, before the first access to any static member, including
        /// the extern methods. That means this preload happens before the first P/Invoke call
        /// through this class. Once a module named DTKLPR.dll is in the process, the DllImport
        /// bindings below can resolve to that already-loaded module instead of searching again.
        /// </summary>
        static DTKLPRDLL()
        {
            // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one, so this reflects the
            // bitness of the running process, which decides which DLL build it can load.
            bool Is64BitSystem = IntPtr.Size == 8;
            // For example, a 64-bit process tries x64/DTKLPR.dll and a 32-bit process tries
            // Win32/DTKLPR.dll.
            IntPtr pDLL = LoadLibrary(Is64BitSystem ? "x64/DTKLPR.dll" : "Win32/DTKLPR.dll");
            // A zero handle means the architecture subfolder did not yield a loadable library; the
            // code falls back instead of throwing.
            if (pDLL == IntPtr.Zero)
            {
                // Fallback to the bare file name, which lets the loader look for DTKLPR.dll on its
                // default search path.
                LoadLibrary("DTKLPR.dll");
            }
            
            // The executing assembly is this managed wrapper, so its own file's version resource
            // is what gets compared with the native library.
            Assembly assembly = Assembly.GetExecutingAssembly();
            // GetVersionInfo reads the Win32 version resource of the file at the assembly's
            // location on disk.
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(assembly.Location);
            assemblyVersion = info.ProductVersion;

            // The native version is read only after the preload steps above have run.
            LPRUtils lprutils = new LPRUtils();
            // Cached for the lifetime of the process; LibraryVersionCheck reads this value rather
            // than asking the native library again.
            nativeVersion = lprutils.LibraryVersion;
            
        }

        internal static void LibraryVersionCheck()
        {
            if (assemblyVersion == "1.0.0.0")
                return;

            if (assemblyVersion != nativeVersion)
                throw new DTKLPRException("The version numbers of DTKLPR.dll (" + nativeVersion + ") and VALMENO.LPR.dll (" + assemblyVersion + ") does not match");
        }

        /// <summary>
        /// CharSet.Unicode on these imports makes string and StringBuilder arguments cross as
        /// UTF-16 wide strings. LPREngine_Create writes the new engine handle into hEngine, and
        /// that handle is what the other LPREngine_ functions and LPREngine_Destroy take.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPREngine_Create(
				ref IntPtr				hEngine);

        /// <summary>
        /// Takes the handle by value, since it only releases the object and produces no new handle.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPREngine_Destroy(
				IntPtr					hEngine);

        /// <summary>
        /// Writes the engine's settings handle into hSettings; that handle is read and changed
        /// through the LPRSettings_ functions.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPREngine_get_Settings(
                IntPtr                  hEngine,
                ref IntPtr              hSettings);

        /// <summary>
        /// Hands a settings handle to the engine by value; LPRSettings_Create is the way to make a
        /// fresh one.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPREngine_put_Settings(
                IntPtr                  hEngine,
                IntPtr                  hSettings);

        /// <summary>
        /// Recognizes plates in an image file given by path. The results come back as a collection
        /// handle that LicensePlateCollection_GetCount and LicensePlateCollection_GetItem read and
        /// LicensePlateCollection_Destroy releases.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPREngine_ReadFromFile(
				IntPtr					hEngine,
				string					fileName,
				ref IntPtr				hPlateCollection);

        /// <summary>
        /// In-memory variant of ReadFromFile that takes the file's bytes. The array is marshaled as
        /// a COM SAFEARRAY of unsigned bytes (VT_UI1). Because the parameter is ref, native code
        /// receives a pointer to the SAFEARRAY pointer, and [In] keeps any change from being copied
        /// back into the managed array.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPREngine_ReadFromMemFile(
				IntPtr					hEngine,
				[In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] 
				ref byte[]				fileData,
				ref IntPtr				hPlateCollection);

        /// <summary>
        /// Takes the image as a native bitmap handle passed through unchanged as an IntPtr.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPREngine_ReadFromBitmap(
				IntPtr					hEngine,
				IntPtr					hBitmap,
				ref IntPtr				hPlateCollection);

        /// <summary>
        /// Reads plates from raw pixels at pBuffer. width and height are in pixels, stride is
        /// passed separately from width so each row's length is given explicitly, and pixFormat
        /// tells the native code how to read each pixel. The memory behind pBuffer must stay valid
        /// and unmoved during the call, for example by pinning a managed array.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPREngine_ReadFromImageBuffer(
                IntPtr                  hEngine,
                IntPtr                  pBuffer,
                Int32                   width,
                Int32                   height,
                Int32                   stride,
                ImagePixelFormatEnum    pixFormat,
                ref IntPtr              hPlateCollection);

        //
        //		LPREngineVideo - functions
        //

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPREngineVideo_Create(
				ref IntPtr				hEngine);

        /// <summary>
        /// Releases a handle written by LPREngineVideo_Create. Unlike the LPREngine_ReadFrom
        /// functions, the video put functions return only a status and no plate collection; this
        /// API instead offers two callback registrations, one for frame completion and one for
        /// plate detection.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPREngineVideo_Destroy(
				IntPtr					hEngine);

        /// <summary>
        /// Settings access for the video engine, following the same handle pattern as
        /// LPREngine_get_Settings.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPREngineVideo_get_Settings(
                IntPtr                  hEngine,
                ref IntPtr              hSettings);

        /// <summary>
        /// Video-engine counterpart of LPREngine_put_Settings.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPREngineVideo_put_Settings(
                IntPtr                  hEngine,
                IntPtr                  hSettings);

        /// <summary>
        /// StdCall is declared so the delegate's calling convention matches the one the native side
        /// uses to invoke it. C# long is 64 bits, which matches the Int64 frameId passed to the put
        /// functions.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void FrameProcessingCompletedNative(
                IntPtr  engine,
		        long    frameId);

        /// <summary>
        /// The callback is passed as a raw IntPtr, so callers obtain it with
        /// Marshal.GetFunctionPointerForDelegate. They must keep the delegate instance referenced
        /// for as long as native code may call it; otherwise the garbage collector can reclaim it
        /// and leave the pointer invalid.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPREngineVideo_SetFrameProcessingCompletedCallback(
                IntPtr                          hEngine,
                IntPtr                          callback);

        /// <summary>
        /// Receives the video engine handle, an opaque plate handle and the 64-bit id of the frame
        /// the plate belongs to.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void LicensePlateDetectedNative(
                IntPtr  engine,
                IntPtr  plate,
		        long    frameId);

        /// <summary>
        /// The same delegate lifetime rule as the frame callback applies: the pointer must come
        /// from a delegate that stays reachable.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPREngineVideo_SetLicensePlateDetectedCallback(
                IntPtr          hEngine,
                IntPtr          callback);
        
        /// <summary>
        /// The getter writes the thread limit into val through a reference.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPREngineVideo_get_MaxThreadsCount(
                IntPtr          hEngine,
                ref int         val);
        
        /// <summary>
        /// The setter passes the new thread limit by value; the result is reported only through the
        /// returned status.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPREngineVideo_put_MaxThreadsCount(
                IntPtr          hEngine,
                int             val);

        /// <summary>
        /// Submits one frame as a native bitmap handle together with a caller-chosen Int64 frameId.
        /// Both callbacks carry a frameId, so distinct ids let results be matched back to their
        /// frames.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPREngineVideo_PutFrameBitmap(
				IntPtr					hEngine,
				IntPtr					hBitmap,
				Int64					frameId);

        /// <summary>
        /// Raw-buffer variant of PutFrameBitmap. width, height, stride and pixFormat have the same
        /// roles as in LPREngine_ReadFromImageBuffer, and frameId is added.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPREngineVideo_PutFrameImageBuffer(
                IntPtr                  hEngine,
                IntPtr                  pBuffer,
                Int32                   width,
                Int32                   height,
                Int32                   stride,
                ImagePixelFormatEnum    pixFormat,
                Int64                   frameId);

        //
        //		licManager - functions
        //
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LicManager_Create(
                ref IntPtr              hLicManager);

        /// <summary>
        /// Releases the handle written by LicManager_Create.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LicManager_Destroy(
                IntPtr                  hLicManager);

        /// <summary>
        /// developerKey is passed as a wide string because of CharSet.Unicode.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LicManager_SetDeveloperKey(
                IntPtr                  hLicManager,
                string                  developerKey);

        /// <summary>
        /// Writes into trialKey, a StringBuilder allocated by the caller. maxLen should not exceed
        /// the builder's capacity so native code stays within the buffer; for example, pass new
        /// StringBuilder(256) with maxLen 256.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LicManager_RequestTrialLicense(
                IntPtr                  hLicManager,
                StringBuilder           trialKey,
                int                     maxLen);

        /// <summary>
        /// Online activation returns only an int status; no key or link comes back.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LicManager_ActivateLicenseOnline(
                IntPtr                  hLicManager,
                string                  licenseKey);

        /// <summary>
        /// Writes a link for licenseKey into activationLink, using the same capacity and maxLen
        /// rule as the other StringBuilder outputs.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LicManager_GetActivationLink(
                IntPtr                  hLicManager,
                string                  licenseKey,
                StringBuilder           activationLink,
                int                     maxLen);

        /// <summary>
        /// Offline activation takes an activation code string rather than the license key itself.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LicManager_ActivateLicenseOffline(
                IntPtr                  hLicManager,
                string                  activationCode);

        /// <summary>
        /// The license key comes back through the buffer, and the type and expiration date through
        /// out parameters. Out parameters are marshaled only from native to managed, so their
        /// starting values are not sent.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LicManager_GetActivatedLicenseInfo(
                IntPtr                  hLicManager,
                StringBuilder           licenseKey,
                int                     maxLen,
                out int                 licenseType,
                out DateTime            expirationDate);

        //
        //		LicensePlateCollection - functions
        //

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LicensePlateCollection_Destroy(
				IntPtr					hPlateCollection);

        /// <summary>
        /// Writes the number of plates into count; that number bounds the index passed to
        /// LicensePlateCollection_GetItem.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LicensePlateCollection_GetCount(
				IntPtr					hPlateCollection, 
				ref int					count);

        /// <summary>
        /// Writes the plate at index into hPlate as a handle that the LicensePlate_ functions
        /// accept.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LicensePlateCollection_GetItem(
				IntPtr					hPlateCollection, 
				Int32					index, 
				ref IntPtr				hPlate);

        //
        //		CountryCodeCollection - functions
        //
        
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int CountryCodeCollection_Create(ref IntPtr hCountryCodeCollection);
        
        /// <summary>
        /// Releases a handle written by CountryCodeCollection_Create.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int CountryCodeCollection_Destroy(IntPtr hCountryCodeCollection);
        
        /// <summary>
        /// Writes the number of stored codes into count, which bounds the index used by get_Item
        /// and RemoveAt.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int CountryCodeCollection_get_Count(IntPtr hCountryCodeCollection, ref int count);
        
        /// <summary>
        /// Writes the code at a position into countryCode through a reference.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int CountryCodeCollection_get_Item(IntPtr hCountryCodeCollection, Int32 index, ref int countryCode);
        
        /// <summary>
        /// Adds a code by value; what happens on a duplicate is decided by the native side.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int CountryCodeCollection_Add(IntPtr hCountryCodeCollection, int countryCode);
        
        /// <summary>
        /// Remove identifies the entry by its code value, whereas RemoveAt below identifies it by
        /// position.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int CountryCodeCollection_Remove(IntPtr hCountryCodeCollection, int countryCode);

        /// <summary>
        /// Removes by position within the range given by get_Count.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int CountryCodeCollection_RemoveAt(IntPtr hCountryCodeCollection, Int32 index);
        
        /// <summary>
        /// Empties the collection while keeping its handle usable.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int CountryCodeCollection_Clear(IntPtr hCountryCodeCollection);
        
        //
        //		LicensePlate - functions
        //

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LicensePlate_Destroy(
				IntPtr					hPlate);


        /// <summary>
        /// Copies the plate text into the caller's buffer, with maxLen bounding how much is
        /// written.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LicensePlate_GetText(
				IntPtr					hPlate, 
				StringBuilder			plateText,
                int                     maxLen);

        /// <summary>
        /// Second text getter with the same buffer and maxLen rule as LicensePlate_GetText.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LicensePlate_GetText2(
                IntPtr                  hPlate,
                StringBuilder           plateText,
                int                     maxLen);

        /// <summary>
        /// Writes a numeric country code; LPRUtils_GetCountryName and LPRUtils_GetCountryCode take
        /// a code of this kind and return text.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LicensePlate_GetCountryCode(
				IntPtr					hPlate, 
				ref int					countryCode);

        /// <summary>
        /// Writes the state as text, using the same buffer and maxLen rule.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LicensePlate_GetState(
                IntPtr                  hPlate,
                StringBuilder           state,
                int                     maxLen);

        /// <summary>
        /// The four edge getters each write one int through a reference and together give an
        /// axis-aligned bounding box.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LicensePlate_GetLeft(
				IntPtr					hPlate, 
				ref int					left);
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LicensePlate_GetTop (
				IntPtr					hPlate, 
				ref int					top);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LicensePlate_GetRight(
				IntPtr					hPlate, 
				ref int					right);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LicensePlate_GetBottom(
				IntPtr					hPlate, 
				ref int					bottom);

        /// <summary>
        /// Writes four corner points as eight ints, an x and y for each point 1 to 4. Unlike the
        /// edge getters, these can describe a tilted quadrilateral.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LicensePlate_GetPolygonPoints(
				IntPtr					hPlate,
                ref int                 x1,
                ref int                 y1,
				ref int					x2,
				ref int					y2,
				ref int					x3,
				ref int					y3,
				ref int					x4,
				ref int					y4);

        /// <summary>
        /// Writes the confidence as an int through a reference.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LicensePlate_GetConfidenceLevel(
				IntPtr					hPlate, 
				ref int					confLevel);

        /// <summary>
        /// Returns the color schema as a plain int, while the settings functions use
        /// PlateColorSchemaEnum for the same kind of value.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LicensePlate_GetPlateColorSchema(
                IntPtr 	                hPlate,
                ref int                 colorSchema);

		/// <summary>
		/// Int64 here matches the frameId given to the video put functions and reported to the
		/// callbacks.
		/// </summary>
		[DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
		public static extern int LicensePlate_GetFrameId(
				IntPtr 					hPlate,
				ref Int64				frameId);

        //
        //		RecognitionZone - functions
        //

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int RecognitionZone_Create(
				ref IntPtr				hRecognitionZone);
        
        /// <summary>
        /// Releases a handle written by RecognitionZone_Create.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int RecognitionZone_Destroy(
				IntPtr					hRecognitionZone);

        /// <summary>
        /// A zone is described both by a rectangle (the RectX, RectY, RectWidth and RectHeight
        /// getter and setter pairs) and by a list of polygon pixels.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int RecognitionZone_get_RectX(
				IntPtr					hRecognitionZone,
				ref int					pVal);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int RecognitionZone_put_RectX(
				IntPtr					hRecognitionZone,
				int						newVal);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int RecognitionZone_get_RectY(
				IntPtr					hRecognitionZone,
				ref int					pVal);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int RecognitionZone_put_RectY(
				IntPtr					hRecognitionZone,
				int						newVal);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int RecognitionZone_get_RectWidth(
				IntPtr					hRecognitionZone,
				ref int					pVal);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int RecognitionZone_put_RectWidth(
				IntPtr					hRecognitionZone,
				int						newVal);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int RecognitionZone_get_RectHeight(
				IntPtr					hRecognitionZone,
				ref int					pVal);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int RecognitionZone_put_RectHeight(
				IntPtr					hRecognitionZone,
				int						newVal);

        /// <summary>
        /// Appends one point to the polygon. The remove, get and set functions below address points
        /// by index within the count from PolygonGetPixelCount.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int RecognitionZone_PolygonAddPixel(
				IntPtr					hRecognitionZone,
				int						x,
				int						y);

        /// <summary>
        /// Removes the point at index.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int RecognitionZone_PolygonRemovePixel(
				IntPtr					hRecognitionZone,
				int						index);

        /// <summary>
        /// Writes the coordinates of the point at index into x and y.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int RecognitionZone_PolygonGetPixel(
				IntPtr					hRecognitionZone,
				int						index,
				ref int					x,
				ref int					y);

        /// <summary>
        /// Overwrites the point at index with new coordinates.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int RecognitionZone_PolygonSetPixel(
				IntPtr					hRecognitionZone,
				int						index,
				int						x,
				int						y);

        /// <summary>
        /// Writes the number of polygon points into count.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int RecognitionZone_PolygonGetPixelCount(
				IntPtr					hRecognitionZone,
				ref int					count);

        
        /// <summary>
        /// Replaces the whole zone configuration from an XML string in one call.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int RecognitionZone_SetConfigXml(
                IntPtr					hRecognitionZone,
                string					xmlString);

        /// <summary>
        /// Writes the zone configuration as XML into the caller's buffer; the buffer's capacity and
        /// maxLen must be large enough for the full document.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int RecognitionZone_GetConfigXml(
                IntPtr					hRecognitionZone,
                StringBuilder			xmlString,
                int						maxLen);

        //
        //		LPRSettings - functions
        //

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_Create(
				ref IntPtr				hSettings);
        
        /// <summary>
        /// Releases a handle written by LPRSettings_Create.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_Destroy(
				IntPtr					hSettings);

        /// <summary>
        /// Each setting below has a get_ function that writes through a reference and a put_
        /// function that takes the new value by value.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_get_MinCharHeight(
				IntPtr					hSettings,
				ref	int					pVal);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_put_MinCharHeight(
				IntPtr					hSettings,
				int						newVal);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_get_MaxCharHeight(
				IntPtr					hSettings,
				ref	int					pVal);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_put_MaxCharHeight(
				IntPtr					hSettings,
				int						newVal);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_get_MinCharCount(
				IntPtr					hSettings,
				ref int					pVal);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_put_MinCharCount(
				IntPtr					hSettings,
				int						newVal);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_get_MaxCharCount(
				IntPtr					hSettings,
				ref int					pVal);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_put_MaxCharCount(
				IntPtr					hSettings,
				int						newVal);
                
        /// <summary>
        /// Enum parameters cross as their underlying integer type, so their width must match what
        /// the native side expects.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_get_PlateColorSchema(
                IntPtr                  hSettings, 
                ref PlateColorSchemaEnum pVal);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_put_PlateColorSchema(
                IntPtr                  hSettings,
                PlateColorSchemaEnum    newVal);
        
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_get_ImageContrastLevel(
                IntPtr						hSettings,
                ref ImageContrastLevelEnum	pVal);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_put_ImageContrastLevel(
                IntPtr						hSettings,
                ImageContrastLevelEnum		newVal);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_get_PreciseMode(
                IntPtr						hSettings,
                ref PreciseModeEnum			pVal);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_put_PreciseMode(
                IntPtr						hSettings,
                PreciseModeEnum				newVal);

		/// <summary>
		/// Int32 is the same type as int; the angle functions use the explicit name.
		/// </summary>
		[DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
		public static extern int LPRSettings_get_DeviationAngle(
			IntPtr						hSettings,
			ref Int32			        pVal);

		[DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
		public static extern int LPRSettings_put_DeviationAngle(
			IntPtr						hSettings,
			Int32 			            newVal);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_get_RotateAngle(
            IntPtr hSettings,
            ref Int32 pVal);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_put_RotateAngle(
            IntPtr hSettings,
            Int32 newVal);

        /// <summary>
        /// A bool parameter without MarshalAs is marshaled as a 4-byte Win32 BOOL, so the native
        /// side reads and writes a 4-byte value.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_get_Deinterlace(
            IntPtr hSettings,
            ref bool pVal);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_put_Deinterlace(
            IntPtr hSettings,
            bool newVal);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_get_DeinterlacedSource(
            IntPtr hSettings,
            ref bool pVal);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_put_DeinterlacedSource(
            IntPtr hSettings,
            bool newVal);

        /// <summary>
        /// Applies the whole settings configuration from an XML string, as an alternative to the
        /// individual put_ functions.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_SetConfigXml(
                IntPtr						hSettings,
                string						xmlString);

        /// <summary>
        /// Writes the whole settings configuration as XML into the caller's buffer, using the same
        /// maxLen rule.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_GetConfigXml(
                IntPtr						hSettings,
                StringBuilder				xmlString,
                int							maxLen);

        /// <summary>
        /// Writes the settings' recognition zone handle, which the RecognitionZone_ functions
        /// accept.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_get_RecognitionZone(
                IntPtr						hSettings,
                ref IntPtr					hRecognitionZone);

        /// <summary>
        /// Assigns a zone handle to the settings.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_put_RecognitionZone(
                IntPtr						hSettings,
                IntPtr						hRecognitionZone);

        /// <summary>
        /// Writes the settings' country code collection handle, which the CountryCodeCollection_
        /// functions accept.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_get_CountryCodes(
                IntPtr						hSettings,
                ref IntPtr					hCountryCodeCollection);

        /// <summary>
        /// Assigns a country code collection handle to the settings.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_put_CountryCodes(
                IntPtr						hSettings,
                IntPtr						newVal);

        /// <summary>
        /// Accuracy level crosses as an enum, following the enum width rule above.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_get_AccuracyLevel(
                IntPtr						hSettings,
                ref AccuracyLevelEnum		val);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_put_AccuracyLevel(
                IntPtr						hSettings,
                AccuracyLevelEnum			val);

        /// <summary>
        /// Plate presence time is a plain int in both directions.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_get_PlatePresenceTime(
                IntPtr						hSettings,
                ref int						val);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_put_PlatePresenceTime(
                IntPtr						hSettings,
                int							val);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_get_Timeout(
                IntPtr						hSettings,
                ref int						val);

        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRSettings_put_Timeout(
                IntPtr						hSettings,
                int							val);

        //
        //		LPRUtils - functions
        //
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRUtils_Create(
				ref IntPtr				hUtils);
        
        /// <summary>
        /// Releases a handle written by LPRUtils_Create.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRUtils_Destroy(
				IntPtr					hUtils);

        /// <summary>
        /// String is the same type as string; the trace file path is passed as a wide string.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRUtils_SetTraceFile(
				IntPtr					hUtils,
				String					traceFileName);

        /// <summary>
        /// Turns a numeric country code into a name written to the caller's buffer.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRUtils_GetCountryName(
				IntPtr					hUtils,
				int						countryCode,
				StringBuilder			name,
                int                     maxLen);

        /// <summary>
        /// Turns a numeric country code into its code text, written to the caller's buffer.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRUtils_GetCountryCode(
				IntPtr					hUtils,
				int						countryCode,
				StringBuilder			code,
                int                     maxLen);

        /// <summary>
        /// bSupported is a 4-byte BOOL by reference, following the same bool marshaling rule as the
        /// settings.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRUtils_IsSupportedCountry(
				IntPtr					hUtils,
				int						countryCode,
				ref bool				bSupported);

        /// <summary>
        /// Writes the library version text into strVersion, using the same capacity and maxLen rule
        /// as the other StringBuilder outputs.
        /// </summary>
        [DllImport("DTKLPR.dll", CharSet = CharSet.Unicode)]
        public static extern int LPRUtils_GetLibraryVersion(
            IntPtr hUtils,
            StringBuilder strVersion,
            int maxLen);

    };
    
}
