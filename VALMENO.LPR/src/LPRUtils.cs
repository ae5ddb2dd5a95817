using System;
using System.Text;

namespace VALMENO.LPR
{
	/// <summary>
	/// License plate recognition utilities
	/// </summary>
	public class LPRUtils : IDisposable
	{
		/// <summary>
		/// Native utilities handle; zero after Dispose.
		/// </summary>
		IntPtr hUtils = IntPtr.Zero;

		/// <summary>
		/// LPRUtils constructor
		/// </summary>
		public LPRUtils()
		{
			DTKLPRDLL.LPRUtils_Create(ref hUtils);
		}

		~LPRUtils()
		{
			Dispose(false);
		}

		/// <summary>
		/// LPRUtils destructor
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Zeroing the handle turns repeated Dispose calls and the finalizer into no-ops.
			if (hUtils != IntPtr.Zero)
			{
				DTKLPRDLL.LPRUtils_Destroy(hUtils);
				hUtils = IntPtr.Zero;
			}
		}

		/// <summary>
		/// Set trace file for debugging purposes
		/// </summary>
		/// <param name="traceFileName">Trace file name</param>
		public void SetTraceFile(string traceFileName)
		{
			// The file name goes to the native side as given.
			DTKLPRDLL.LPRUtils_SetTraceFile(hUtils, traceFileName);
		}

		/// <summary>
		///  Gets UTF-8 country name by country code.
		/// </summary>
		/// <param name="countryCode">Numeric ISO 3166-1 standard country code. Unknown = 0; Canada = 124, Finland = 246,  
		/// </param>
		/// <returns>UTF-8 string with country name</returns>
		public string GetCountryName(CountryCodeEnum countryCode)
		{
			StringBuilder buf = new StringBuilder(255);
			// The enum is cast to its numeric ISO 3166-1 code, e.g. 246 for Finland.
			DTKLPRDLL.LPRUtils_GetCountryName(hUtils, ((int)countryCode), buf, 255);
			return buf.ToString();
		}

		/// <summary>
		/// Gets two-letter UTF-8 country code by country code
		/// </summary>
		/// <param name="countryCode">Numeric ISO 3166-1 standard country code</param>
		/// <returns>UTF-8 string with two-letter country code</returns>
		public string GetCountryCode(CountryCodeEnum countryCode)
		{
			// A 32-character buffer is passed for a two-letter code.
			StringBuilder buf = new StringBuilder(32);
			DTKLPRDLL.LPRUtils_GetCountryCode(hUtils, ((int)countryCode), buf, 32);
			return buf.ToString();
		}

		/// <summary>
		/// Checks if country is supported by auto recognition
		/// </summary>
		/// <param name="countryCode">Numeric ISO 3166-1 standard country code</param>
		/// <returns>True if country is supported</returns>
		public bool IsSupportedCountry(CountryCodeEnum countryCode)
		{
			bool isSupported = false;
			// false is returned whenever the native call does not set the flag.
			DTKLPRDLL.LPRUtils_IsSupportedCountry(hUtils, ((int)countryCode), ref isSupported);
			return isSupported;
		}

		/// <summary>
		/// Gets library version
		/// </summary>
		/// <returns>UTF-8 library version string</returns>
		public string LibraryVersion
		{
			get
			{
				// The native side is told the buffer holds 20 characters, which bounds the version
				// string.
				StringBuilder buf = new StringBuilder(20);
				DTKLPRDLL.LPRUtils_GetLibraryVersion(hUtils, buf, 20);
				return buf.ToString();
			}
		}
	}
}
