using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;

namespace VALMENO.LPR
{
	/// <summary>
	/// Run time license plate recognition.
	/// Use Read methods to recognise license plates on different input sources
	/// </summary>
	public class LPREngine : IDisposable
	{
		/// <summary>
		/// Native engine handle; zero after Dispose.
		/// </summary>
		private IntPtr hEngine = IntPtr.Zero;
		private LPRSettings m_settings;

		/// <summary>
		/// LPREngine constructor
		/// </summary>
		public LPREngine()
		{
			DTKLPRDLL.LibraryVersionCheck();

			// Fails on either a nonzero code or a missing handle. The code is shown as eight hex
			// digits, e.g. -1 becomes "FFFFFFFF".
			int res = DTKLPRDLL.LPREngine_Create(ref hEngine);
			if (res != 0 || hEngine == IntPtr.Zero)
				throw new Exception("LRR engine initialization error. Code " + res.ToString("X8"));

			IntPtr hSettings = IntPtr.Zero;
			// Wraps the handle the engine returns rather than creating a new native settings
			// object. Settings is null when none comes back.
			DTKLPRDLL.LPREngine_get_Settings(hEngine, ref hSettings);
			if (hSettings == IntPtr.Zero)
			{
				m_settings = null;
			}
			else
			{
				m_settings = new LPRSettings(hSettings);
			}
		}

		~LPREngine()
		{
			Dispose(false);
		}

		/// <summary>
		/// LPREngine destructor
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (hEngine != IntPtr.Zero)
			{
				DTKLPRDLL.LPREngine_Destroy(hEngine);
				hEngine = IntPtr.Zero;
			}
		}

		/// <summary>
		/// License plate recognition settings
		/// </summary>
		public LPRSettings Settings
		{
			get { return m_settings; }
			set 
			{ 
				// The managed reference is replaced first; null hands IntPtr.Zero to the engine.
				m_settings = value;
				if (m_settings != null)
				{
					DTKLPRDLL.LPREngine_put_Settings(hEngine, m_settings.hSettings);
				}
				else
				{
					DTKLPRDLL.LPREngine_put_Settings(hEngine, IntPtr.Zero);
				}
			}
		}

		/// <summary>
		/// Gets list of plates detected in an image or video file
		/// </summary>
		/// <param name="fileName">Full path and file name with extension e.g. "C:\image.jpg"</param>
		/// <returns>List of detected license plates</returns>
		public List<LicensePlate> ReadFromFile(string fileName)
		{
			IntPtr hPlates = IntPtr.Zero;
			// A nonzero code yields null, while success with no collection yields an empty list.
			// Callers must handle both.
			int res = DTKLPRDLL.LPREngine_ReadFromFile(hEngine, fileName, ref hPlates);
			if (res == 0)
				return CreatePlateList(hPlates);
			return null;
		}

		/// <summary>
		/// Gets list of plates detected in an image in memory
		/// </summary>
		/// <param name="fileData">Binary file data as a byte array</param>
		/// <returns>List of detected license plates</returns>
		/// <remarks>Image can be in the form of a byte array</remarks>
		public List<LicensePlate> ReadFromMemFile(byte[] fileData)
		{
			IntPtr hPlates = IntPtr.Zero;
			// The array is passed to the native call by ref.
			int res = DTKLPRDLL.LPREngine_ReadFromMemFile(hEngine, ref fileData, ref hPlates);
			if (res == 0)
				return CreatePlateList(hPlates);
			return null;
		}

		/// <summary>
		/// Gets list of plates detected in an image bitmap
		/// </summary>
		/// <param name="bitmap">System.Drawing.Bitmap object with image data</param>
		/// <returns>List of detected license plates</returns>
		public List<LicensePlate> ReadFromBitmap(Bitmap bitmap)
		{
			IntPtr hPlates = IntPtr.Zero;
			// GetHbitmap creates a GDI bitmap the caller owns. It is deleted right after the read,
			// before the result is examined, so it is freed on both outcomes.
			IntPtr hBitmap = bitmap.GetHbitmap();
			int res = DTKLPRDLL.LPREngine_ReadFromBitmap(hEngine, hBitmap, ref hPlates);
			DeleteObject(hBitmap);

			if (res == 0)
				return CreatePlateList(hPlates);
			return null;
		}

        /// <summary>
        /// Gets list of plates detected in raw image buffer
        /// </summary>
        /// <param name="pBuffer">Pointer to image buffer</param>
        /// <param name="width">Image width</param>
        /// <param name="height">Image height</param>
        /// <param name="stride">Image stride (length of one line in pixels, could differ from width value)</param>
        /// <returns>List of detected license plates</returns>
        /// <remarks>
        /// This method could be invoked when developing a special
        /// optimized camera drivers.</remarks>
        public List<LicensePlate> ReadFromImageBuffer(IntPtr pBuffer, int width, int height, int stride, ImagePixelFormatEnum pixFormat)
        {
            IntPtr hPlates = IntPtr.Zero;
            int res = DTKLPRDLL.LPREngine_ReadFromImageBuffer(hEngine, pBuffer, width, height, stride, pixFormat, ref hPlates);

            if (res == 0)
                return CreatePlateList(hPlates);

            return null;
        }

        /// <summary>
        /// Turns a native collection into managed plates and destroys every native handle it
        /// receives. Items whose fetch fails are skipped, so the list can be shorter than count.
        /// </summary>
        private List<LicensePlate> CreatePlateList(IntPtr hPlates)
		{
			List<LicensePlate> plates = new List<LicensePlate>();

			if(hPlates == IntPtr.Zero)
				return plates;

			int count = 0;
			DTKLPRDLL.LicensePlateCollection_GetCount(hPlates, ref count);
			for (int i = 0; i < count; ++i)
			{
				IntPtr hPlate = IntPtr.Zero;
				if (DTKLPRDLL.LicensePlateCollection_GetItem(hPlates, i, ref hPlate) == 0)
				{
					plates.Add(new LicensePlate(hPlate));
					// The plate already holds copies of all its values, so its native handle can
					// go now.
					DTKLPRDLL.LicensePlate_Destroy(hPlate);
				}
			}

			// Destroyed only after every item has been read.
			DTKLPRDLL.LicensePlateCollection_Destroy(hPlates);
			return plates;
		}

		/// <summary>
		/// Frees the GDI handles made by Bitmap.GetHbitmap.
		/// </summary>
		[DllImport("gdi32.dll")]
		public static extern bool DeleteObject(IntPtr hObject);
	}
}
