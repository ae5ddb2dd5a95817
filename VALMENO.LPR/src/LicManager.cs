using System;
using System.Linq;
using System.Text;

namespace VALMENO.LPR
{
	/// <summary>
	/// Licensing manager
	/// </summary>
	public class LicManager : IDisposable
	{
		/// <summary>
		/// Native licence manager handle; zero after Dispose. Every method passes it to the native
		/// side as is.
		/// </summary>
		private IntPtr hLicManager = IntPtr.Zero;

		/// <summary>
		/// LicManager constructor
		/// </summary>
		public LicManager()
		{
			// Runs before the native manager is created.
			DTKLPRDLL.LibraryVersionCheck();

			DTKLPRDLL.LicManager_Create(ref hLicManager);
		}

		~LicManager()
		{
			// Finalizer path: only the native handle is released.
			Dispose(false);
		}

		/// <summary>
		/// LicManager destructor
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// The handle is already released, so finalization is not needed.
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Zeroing the handle after destroy turns repeated Dispose calls and a later finalizer
			// into no-ops.
			if (hLicManager != IntPtr.Zero)
			{
				DTKLPRDLL.LicManager_Destroy(hLicManager);
				hLicManager = IntPtr.Zero;
			}
		}

		/// <summary>
		/// Unlocks full features of the library
		/// </summary>
		/// <param name="developerKey">UTF-8 string with developer key</param>
		/// <returns>Activation result</returns>
		/// <remarks>
		/// Developer key is not necessary; it can grant extended license for developer beta-testing;
		/// set null if you have no developer key
		/// </remarks>
		public int SetDeveloperKey(string developerKey)
		{
			return DTKLPRDLL.LicManager_SetDeveloperKey(hLicManager, developerKey);
		}

		/// <summary>
		/// Requests 30-day extended trial for integrator
		/// </summary>
		/// <param name="trialKey">UTF-8 string with trial license key on output</param>
		/// <returns>0 is OK, other code if error happened</returns>
		/// <remarks>Needs internet connection to server. Same integrator can request trial once per year!</remarks>
		public int RequestTrialLicense(out string trialKey)
		{
			// The native side is told the buffer holds 100 characters. The key is empty if nothing
			// was written, so check the result code first.
			StringBuilder buf = new StringBuilder(100);
			int res = DTKLPRDLL.LicManager_RequestTrialLicense(hLicManager, buf, 100);
			trialKey = buf.ToString();
			return res;
		}
	
		/// <summary>
		/// Activates license online
		/// </summary>
		/// <param name="licenseKey">Activated license key</param>
		/// <returns>Activation result</returns>
		public int ActivateLicenseOnline(string licenseKey)
		{
			return DTKLPRDLL.LicManager_ActivateLicenseOnline(hLicManager, licenseKey);
		}

		/// <summary>
		/// Creates url for activating license from an external browser
		/// </summary>
		/// <param name="licenseKey">License key</param>
		/// <param name="activationLink">Activation link</param>
		/// <returns>0 if successfull, code of error otherwise</returns>
		public int GetActivationLink(string licenseKey, out string activationLink)
		{
			StringBuilder buf = new StringBuilder(255);
			// The link is copied even when the result is nonzero, so check the code before using
			// it.
			int result = DTKLPRDLL.LicManager_GetActivationLink(hLicManager, licenseKey, buf, 255);
			activationLink = buf.ToString();
			return result;
		}
		/// <summary>
		/// Activates license offline
		/// </summary>
		/// <param name="activationCode">Activation code</param>
		/// <returns>Activation result</returns>
		public int ActivateLicenseOffline(string activationCode)
		{
			return DTKLPRDLL.LicManager_ActivateLicenseOffline(hLicManager, activationCode);
		}

		/// <summary>
		/// Gets information about current activated license
		/// </summary>
		/// <param name="licenseKey">License key</param>
		/// <param name="licenseType">License type</param>
		/// <param name="expirationDate">Expiration date</param>
		/// <returns>0 if successfull, code of error otherwise</returns>
		/// <remarks>License type and expiration date are available only for subscription-based licensing model</remarks>
		public int GetActivatedLicenseInfo(out string licenseKey, out int licenseType, out DateTime expirationDate)
		{
			StringBuilder buf = new StringBuilder(255);
			// licenseType and expirationDate are filled directly by the native call through out
			// marshalling.
			int result = DTKLPRDLL.LicManager_GetActivatedLicenseInfo(hLicManager, buf, 255, out licenseType, out expirationDate);
			licenseKey = buf.ToString();
			return result;
		}
	}
}
