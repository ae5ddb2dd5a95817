using System;
using System.Globalization;

namespace TelreTia.Common.Localization
{
	/// <summary>
	/// Holds the culture the applications show their texts in. The settings library sets it from
	/// the stored Language setting, the terminal from the language a driver picks; until then it
	/// is the culture the program started with.
	/// </summary>
	public static class LocLibrary
	{
		private static System.Globalization.CultureInfo m_CultureInfo = System.Globalization.CultureInfo.CurrentCulture;

		/// <summary>
		/// The culture used to look up localized texts, such as the names, descriptions and
		/// categories a GlobalizedObject shows in a property grid.
		/// </summary>
		public static System.Globalization.CultureInfo CultureInfo
		{
			get { return m_CultureInfo; }
			set { m_CultureInfo = value; }
		}
	}
}
