namespace TelreTia.Common.AppManagement.Properties {
	using System;

	/// <summary>
	///   A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class Resources {

		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Resources() {
		}

		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null))
					resourceMan = new global::System.Resources.ResourceManager("TelreTia.Common.AppManagement.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static global::System.Globalization.CultureInfo Culture {
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string ActivationKey {
			get { return ResourceManager.GetString("ActivationKey", resourceCulture); }
		}

		internal static string AppRegistration {
			get { return ResourceManager.GetString("AppRegistration", resourceCulture); }
		}

		internal static string CannotRenewLicense {
			get { return ResourceManager.GetString("CannotRenewLicense", resourceCulture); }
		}

		internal static string ErrorRenewLicense1 {
			get { return ResourceManager.GetString("ErrorRenewLicense1", resourceCulture); }
		}

		internal static string ErrorRenewLicense2 {
			get { return ResourceManager.GetString("ErrorRenewLicense2", resourceCulture); }
		}

		internal static string Information {
			get { return ResourceManager.GetString("Information", resourceCulture); }
		}

		internal static string InvalidLicenseKey {
			get { return ResourceManager.GetString("InvalidLicenseKey", resourceCulture); }
		}

		internal static string InvalidRegistration {
			get { return ResourceManager.GetString("InvalidRegistration", resourceCulture); }
		}

		internal static string InvalidRegistrationKey {
			get { return ResourceManager.GetString("InvalidRegistrationKey", resourceCulture); }
		}

		internal static string LicenseExpired {
			get { return ResourceManager.GetString("LicenseExpired", resourceCulture); }
		}

		internal static string LicenseKey {
			get { return ResourceManager.GetString("LicenseKey", resourceCulture); }
		}

		internal static string LicenseRenewedWillExpireOn {
			get { return ResourceManager.GetString("LicenseRenewedWillExpireOn", resourceCulture); }
		}

		internal static string ThisWillRemoveLicense {
			get { return ResourceManager.GetString("ThisWillRemoveLicense", resourceCulture); }
		}

		internal static string Warning {
			get { return ResourceManager.GetString("Warning", resourceCulture); }
		}
	}
}
