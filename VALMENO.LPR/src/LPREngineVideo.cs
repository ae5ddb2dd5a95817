using System;
using System.Linq;
using System.Drawing;
using System.Runtime.InteropServices;

namespace VALMENO.LPR
{
	/// <summary>
	/// This delegate is invoked when a license plate is detected on a video frame
	/// </summary>
	public delegate void LicensePlateDetected(LPREngineVideo source, LicensePlate plate, Int64 frameId);

	/// <summary>
	/// This delegate is invoked when video frame processing is finished
	/// </summary>
	public delegate void FrameProcessingCompleted(LPREngineVideo source, Int64 frameId);

	/// <summary>
	/// Run time license plate recognition on video.
	/// Use PutFrame methods to send video frames for recognition.
	/// </summary>
	public class LPREngineVideo : IDisposable
	{
		IntPtr hEngine = IntPtr.Zero;

		public event LicensePlateDetected OnLicensePlateDetected;
		public event FrameProcessingCompleted OnFrameProcessingCompleted;
		LPRSettings m_settings;

		/// <summary>
		/// Kept in fields so the garbage collector cannot reclaim the delegates while native code
		/// still holds their function pointers. A collected delegate would leave the native side
		/// calling freed code.
		/// </summary>
		DTKLPRDLL.LicensePlateDetectedNative licensePlateDetectedCallback;
		DTKLPRDLL.FrameProcessingCompletedNative frameProcessingCompletedCallback;

		/// <summary>
		/// LPREngineVideo constructor
		/// </summary>
		public LPREngineVideo()
		{
			DTKLPRDLL.LibraryVersionCheck();

			// init
			int res = DTKLPRDLL.LPREngineVideo_Create(ref hEngine);
			// Callbacks are registered only when the engine exists. Otherwise the constructor
			// throws, with the code as eight hex digits.
			if (res == 0 && hEngine != IntPtr.Zero)
			{
				licensePlateDetectedCallback = new DTKLPRDLL.LicensePlateDetectedNative(this.LPREngineVideo_OnLicensePlateDetected);
				frameProcessingCompletedCallback = new DTKLPRDLL.FrameProcessingCompletedNative(this.LPREngineVideo_OnFrameProcessingCompleted);

				// The completion callback is registered before the detection callback.
				DTKLPRDLL.LPREngineVideo_SetFrameProcessingCompletedCallback(hEngine, Marshal.GetFunctionPointerForDelegate(frameProcessingCompletedCallback));
				DTKLPRDLL.LPREngineVideo_SetLicensePlateDetectedCallback(hEngine, Marshal.GetFunctionPointerForDelegate(licensePlateDetectedCallback)); 
			}
			else
				throw new Exception("LRR engine initialization error. Code " + res.ToString("X8"));

			// get settings
			IntPtr hSettings = IntPtr.Zero;
			// As with LPREngine, this wraps the engine's own settings handle; null when none is
			// returned.
			DTKLPRDLL.LPREngineVideo_get_Settings(hEngine, ref hSettings);
			if (hSettings == IntPtr.Zero)
			{
				m_settings = null;
			}
			else
			{
				m_settings = new LPRSettings(hSettings);
			}
		}

		~LPREngineVideo()
		{
			Dispose(false);
		}

		/// <summary>
		/// LPREngineVideo destructor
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
				DTKLPRDLL.LPREngineVideo_Destroy(hEngine);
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
					DTKLPRDLL.LPREngineVideo_put_Settings(hEngine, m_settings.hSettings);
				}
				else
				{
					DTKLPRDLL.LPREngineVideo_put_Settings(hEngine, IntPtr.Zero);
				}
			}
		}

		/// <summary>
		/// Max frame processing threads
		/// </summary>
		public int MaxThreadsCount
		{
			get 
			{
				// 0 is returned if the native call writes nothing.
				int count = 0;
				DTKLPRDLL.LPREngineVideo_get_MaxThreadsCount(hEngine, ref count);
				return count;
			}
			set { DTKLPRDLL.LPREngineVideo_put_MaxThreadsCount(hEngine, value); }
		}

		/// <summary>
		/// Calls the recognizer service to analyze a video frame bitmap
		/// </summary>
		/// <param name="bitmap">System.Drawing.Bitmap with the video frame snapshot</param>
		/// <param name="frameId">Numeric zero-based identifier. Subsequent frames must have incremented frameId.
		/// The library calls OnLicensePlateDetected event with this Id. The library always receives frames
		/// in incremented order</param>
		/// <returns>0 if successful, code of error otherwise</returns>
		public int PutFrameBitmap(Bitmap bitmap, Int64 frameId)
		{
			// The GDI handle is freed right after the frame is handed over, whatever the result.
			IntPtr hBitmap = bitmap.GetHbitmap();
			int result = DTKLPRDLL.LPREngineVideo_PutFrameBitmap(hEngine, hBitmap, frameId);
			DeleteObject(hBitmap);
			return result;
		}

        /// <summary>
        /// Calls the recognizer service to analyze a raw image buffer
        /// </summary>
        /// <param name="pBuffer">Pointer to image buffer</param>
        /// <param name="width">Image width</param>
        /// <param name="height">Image height</param>
        /// <param name="stride">Image stride (length of one line in pixels, could differ from width value)</param>
        /// <param name="frameId">Numeric zero-based identifier. Subsequent frames must have incremented frameId.
        /// The library calls OnLicensePlateDetected event with this Id. The library always receives frames
        /// in incremented order</param>
        /// <returns>0 if successful, code of error otherwise</returns>
        public int PutFrameImageBuffer(IntPtr pBuffer, int width, int height, int stride, ImagePixelFormatEnum pixFormat, Int64 frameId)
        {
            // Width, height, stride and pixFormat go through unchanged and must describe the
            // buffer at pBuffer.
            return DTKLPRDLL.LPREngineVideo_PutFrameImageBuffer(hEngine, pBuffer, width, height, stride, pixFormat, frameId);
        }

		/// <summary>
		/// Native callback target; raises the managed event only when there is a subscriber.
		/// </summary>
		void LPREngineVideo_OnFrameProcessingCompleted(IntPtr engine, Int64 frameId)
		{
			if (OnFrameProcessingCompleted != null)
			{
				OnFrameProcessingCompleted(this, frameId);
			}
		}

		void LPREngineVideo_OnLicensePlateDetected(IntPtr engine, IntPtr plate, Int64 frameId)
		{
			// Values are copied out even with no subscriber, so the event argument stays valid
			// after this callback returns.
			LicensePlate lp = new LicensePlate(plate);
			if (OnLicensePlateDetected != null)
			{
				OnLicensePlateDetected(this, lp, frameId);
			}
		}

		[DllImport("gdi32.dll")]
		public static extern bool DeleteObject(IntPtr hObject);
	}
}
