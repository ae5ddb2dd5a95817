using System;
using System.Linq;
using System.Text;

namespace VALMENO.LPR
{
	/// <summary>
	/// Wrapper over a native settings object. It either creates its own handle or wraps one
	/// returned by an engine.
	/// </summary>
	public class LPRSettings : IDisposable
	{
		RecognitionZone m_RecognitionZone;
		CountryCodeCollection m_CountryCodeCollection;
		internal IntPtr hSettings = IntPtr.Zero;

		/// <summary>
		/// LPRSettings constructor
		/// </summary>
		public LPRSettings()
		{
			// Runs before the native settings object is created.
			DTKLPRDLL.LibraryVersionCheck();

			DTKLPRDLL.LPRSettings_Create(ref hSettings);

			IntPtr hZone = IntPtr.Zero;
			// The zone wrapper is built once here. The RecognitionZone getter returns this cached
			// object and does not re-query.
			DTKLPRDLL.LPRSettings_get_RecognitionZone(hSettings, ref hZone);
			if (hZone == IntPtr.Zero)
			{
				m_RecognitionZone = null;
			}
			else
			{
				m_RecognitionZone = new RecognitionZone(hZone);
			}
		}

		/// <summary>
		/// Wraps an existing handle without creating a new native object; only the recognition zone
		/// is read here.
		/// </summary>
		internal LPRSettings(IntPtr hSettings)
		{
			this.hSettings = hSettings;
			IntPtr hZone = IntPtr.Zero;
			DTKLPRDLL.LPRSettings_get_RecognitionZone(hSettings, ref hZone);
			if (hZone == IntPtr.Zero)
			{
				m_RecognitionZone = null;
			}
			else
			{
				m_RecognitionZone = new RecognitionZone(hZone);
			}
		}

		~LPRSettings()
		{
			Dispose(false);
		}

		/// <summary>
		/// LPRSettings destructor
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Zeroing the handle turns repeated Dispose calls and the finalizer into no-ops.
			if (hSettings != IntPtr.Zero)
			{
				DTKLPRDLL.LPRSettings_Destroy(hSettings);
				hSettings = IntPtr.Zero;
			}
		}

		/// <summary>
		/// Minimal possible character height in pixels
		/// </summary>
		/// <remarks>Default value is 16 pixels for CIF (352x288) resolution</remarks>
		public int MinCharHeight
		{
			get
			{
				// Each getter starts from a default that comes back unchanged if the native call
				// writes nothing; here 0.
				int val = 0;
				DTKLPRDLL.LPRSettings_get_MinCharHeight(hSettings, ref val);
				return val;
			}
			// Passed straight through; no range check is made on this side.
			set { DTKLPRDLL.LPRSettings_put_MinCharHeight(hSettings, value); }
		}

		/// <summary>
		/// Maximal possible character height in pixels
		/// </summary>
		/// <remarks>Default value is 96 pixels for CIF (352x288) resolution</remarks>
		public int MaxCharHeight
		{
			get
			{
				int val = 0;
				DTKLPRDLL.LPRSettings_get_MaxCharHeight(hSettings, ref val);
				return val;
			}
			// At the CIF defaults, characters from 16 to 96 pixels tall are searched, a sixfold
			// span.
			set { DTKLPRDLL.LPRSettings_put_MaxCharHeight(hSettings, value); }
		}

		/// <summary>
		/// Minimal plate characters count. 4 or more.
		/// </summary>
		public int MinCharCount
		{
			get
			{
				int val = 0;
				DTKLPRDLL.LPRSettings_get_MinCharCount(hSettings, ref val);
				return val;
			}
			set { DTKLPRDLL.LPRSettings_put_MinCharCount(hSettings, value); }
		}

		/// <summary>
		/// Maximal plate characters count. 10 or less.
		/// </summary>
		public int MaxCharCount
		{
			get
			{
				int val = 0;
				DTKLPRDLL.LPRSettings_get_MaxCharCount(hSettings, ref val);
				return val;
			}
			set { DTKLPRDLL.LPRSettings_put_MaxCharCount(hSettings, value); }
		}

		/// <summary>
		/// License plate color schema.
		/// </summary>
		public PlateColorSchemaEnum PlateColorSchema
		{
			get
			{
				// Undefined is returned if the native call writes nothing.
				PlateColorSchemaEnum val = PlateColorSchemaEnum.Undefined;
				DTKLPRDLL.LPRSettings_get_PlateColorSchema(hSettings, ref val);
				return val;
			}
			set { DTKLPRDLL.LPRSettings_put_PlateColorSchema(hSettings, value); }
		}

		/// <summary>
		/// Image contrast level
		/// </summary>
		/// <remarks>Default value is Medium contrast. Increase this value only when you are sure it is necessary</remarks>
		public ImageContrastLevelEnum ImageContrastLevel
		{
			get
			{
				// Medium here is only the fallback when the native call writes nothing.
				ImageContrastLevelEnum val = ImageContrastLevelEnum.Medium;
				DTKLPRDLL.LPRSettings_get_ImageContrastLevel(hSettings, ref val);
				return val;
			}
			set { DTKLPRDLL.LPRSettings_put_ImageContrastLevel(hSettings, value); }
		}

		/// <summary>
		/// Recognition precise mode
		/// </summary>
		/// <remarks>Default value is Normal precise mode</remarks>
		public PreciseModeEnum PreciseMode
		{
			get
			{
				// Normal here is only the fallback when the native call writes nothing.
				PreciseModeEnum val = PreciseModeEnum.Normal;
				DTKLPRDLL.LPRSettings_get_PreciseMode(hSettings, ref val);
				return val;
			}
			set { DTKLPRDLL.LPRSettings_put_PreciseMode(hSettings, value); }
		}

		/// <summary>
		/// Collection of country codes you want to analyze/filter, get list of countries and numeric country codes
		/// via LPRUtils.GetCountryCode method
		/// </summary>
		/// <remarks>Default empty list. It means search license plates via all country codes;
		/// enter 840 to look for US plates only</remarks>
		public CountryCodeCollection CountryCodes
		{
			get
			{
				IntPtr hCountryCodeCollection = IntPtr.Zero;
				// Queried on every read. A new wrapper is made only when the handle differs from
				// the cached one, so repeated reads return the same object.
				DTKLPRDLL.LPRSettings_get_CountryCodes(hSettings, ref hCountryCodeCollection);
				if (hCountryCodeCollection == IntPtr.Zero)
				{
					return null;
				}
				else
				{
					if (m_CountryCodeCollection == null || m_CountryCodeCollection.hCountryCodeCollection != hCountryCodeCollection)
					{
						m_CountryCodeCollection = new CountryCodeCollection(hCountryCodeCollection);
					}
					return m_CountryCodeCollection;
				}
			}
			set
			{
				// The cache is replaced before the handle is handed over; null passes IntPtr.Zero.
				m_CountryCodeCollection = value;
				if (m_CountryCodeCollection != null)
				{
					DTKLPRDLL.LPRSettings_put_CountryCodes(hSettings, m_CountryCodeCollection.hCountryCodeCollection);
				}
				else
				{
					DTKLPRDLL.LPRSettings_put_CountryCodes(hSettings, IntPtr.Zero);
				}
			}
		}

		/// <summary>
		/// License plate deviation angle in degrees in range (-90; 90).
		/// </summary>
		/// <remarks> This is rotation angle around center point; or: number of degrees from 0 if top plate line is curved;
		/// plate with central point in left-top or right-bottom corner have angle = +45;
		/// plate with central point in left-bottom or right-top corner have angle = -45;
		/// </remarks>
		public int DeviationAngle
		{
			get
			{
				int val = 0;
				DTKLPRDLL.LPRSettings_get_DeviationAngle(hSettings, ref val);
				return val;
			}
			// Not clamped to (-90; 90) here; the value reaches the native side as given.
			set { DTKLPRDLL.LPRSettings_put_DeviationAngle(hSettings, value); }
		}

		/// <summary>
		/// Image global rotation
		/// </summary>
		/// <remarks> It rotates all image content around center point</remarks>
		public int RotateAngle
		{
			get
			{
				int val = 0;
				DTKLPRDLL.LPRSettings_get_RotateAngle(hSettings, ref val);
				return val;
			}
			set { DTKLPRDLL.LPRSettings_put_RotateAngle(hSettings, value); }
		}

		/// <summary>
		/// Enable automatic deinterlace conversion
		/// </summary>
		/// <remarks>May be useful for playing this interlaced video file recorded
		/// by DVR or analog camera. Not for live frame processing. Source will be deinterlaced</remarks>
		public bool Deinterlace
		{
			get
			{
				bool val = false;
				DTKLPRDLL.LPRSettings_get_Deinterlace(hSettings, ref val);
				return val;
			}
			set { DTKLPRDLL.LPRSettings_put_Deinterlace(hSettings, value); }
		}

		/// <summary>
		/// Source is already deinterlaced
		/// </summary>
		/// <remarks>Set true if frames are already deinterlaced by DirectShow
		/// deinterlace decoder filter or H.264/MJPEG decoder inside IP camera</remarks>
		public bool DeinterlacedSource
		{
			get
			{
				bool val = false;
				DTKLPRDLL.LPRSettings_get_DeinterlacedSource(hSettings, ref val);
				return val;
			}
			set { DTKLPRDLL.LPRSettings_put_DeinterlacedSource(hSettings, value); }
		}

		/// <summary>
		/// Search zone where to search license plates in image
		/// </summary>
		/// <remarks>Set RecognitionZone object with dimensions, if the search area is smaller than frame 
		/// This speeds up the recognition and eliminates false detection</remarks>
		public RecognitionZone RecognitionZone
		{
			get
			{
				// Returns the wrapper cached at construction or by the last set, not a fresh
				// native read.
				return m_RecognitionZone;
			}
			set
			{
				// Same order as CountryCodes: cache first, then the native handle or IntPtr.Zero.
				m_RecognitionZone = value;
				if (m_RecognitionZone != null)
				{
					DTKLPRDLL.LPRSettings_put_RecognitionZone(hSettings, m_RecognitionZone.hRecognitionZone);
				}
				else
				{
					DTKLPRDLL.LPRSettings_put_RecognitionZone(hSettings, IntPtr.Zero);
				}
			}
		}

		/// <summary>
		/// Recognition accuracy level (automatic/ultra/high/medium/low/verylow).
		/// </summary>
		/// <remarks>Higher accuracy requires more time</remarks>
		public AccuracyLevelEnum AccuracyLevel
		{
			get
			{
				// Medium is only the fallback when nothing is written. Automatic is 0 in the enum.
				AccuracyLevelEnum val = AccuracyLevelEnum.Medium;
				DTKLPRDLL.LPRSettings_get_AccuracyLevel(hSettings, ref val);
				return val;
			}
			set { DTKLPRDLL.LPRSettings_put_AccuracyLevel(hSettings, value); }
		}

		/// <summary>
		/// Processing timeout in milliseconds
		/// </summary>
		/// <remarks>Default value is 2000 ms</remarks>
		public int Timeout
		{
			get
			{
				int val = 0;
				DTKLPRDLL.LPRSettings_get_Timeout(hSettings, ref val);
				return val;
			}
			// Milliseconds, passed as given; e.g. 2000 is two seconds.
			set { DTKLPRDLL.LPRSettings_put_Timeout(hSettings, value); }
		}

		/// <summary>
		/// License plate presence time in milliseconds in range (100; 2000)
		/// </summary>
		/// <remarks>
		///	Every recognized license plate is send to callback in the form of a "package" - a collection
		///	of plate representations including different recognition accuracies, colors, brightness and so on;
		///	You set the delay time when the SDK should wait for more recognize plates of the same license 
		///	plate between the first plate detection and the complete collection
		/// </remarks>
		public int PlatePresenceTime
		{
			get
			{
				int val = 0;
				DTKLPRDLL.LPRSettings_get_PlatePresenceTime(hSettings, ref val);
				return val;
			}
			// Not clamped to (100; 2000) here.
			set { DTKLPRDLL.LPRSettings_put_PlatePresenceTime(hSettings, value); }
		}

		/// <summary>
		/// Sets advanced settings in XML string
		/// </summary>
		/// <param name="xmlString">UTF-8 encoded XML string</param>
		public void SetConfigXml(string xmlString)
		{
			DTKLPRDLL.LPRSettings_SetConfigXml(hSettings, xmlString);
		}

		/// <summary>
		/// Gets advanced settings in xml string
		/// </summary>
		/// <param name="xmlConfig">UTF-8 encoded XML string on output</param>
		/// <returns>0 if successfull or code of error</returns>
		public int GetConfigXml(out string xmlConfig)
		{
			// The native side is told the buffer holds 2048 characters. Check the result code
			// before trusting the text.
			StringBuilder sb = new StringBuilder(2048);
			int res = DTKLPRDLL.LPRSettings_GetConfigXml(hSettings, sb, 2048);
			xmlConfig = sb.ToString();
			return res;
		}
	}
}
