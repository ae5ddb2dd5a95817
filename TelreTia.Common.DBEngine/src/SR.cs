using System.Resources;

namespace TelreTia.Common.DBEngine
{
	/// <summary>
	/// Looks up the assembly's texts by key; a key with no text is its own text
	/// </summary>
	internal static class SR
	{
		private static readonly ResourceManager m_Resources = new ResourceManager("TelreTia.Common.DBEngine.SR", typeof(SR).Assembly);

		public static string GetString(string name)
		{
			try
			{
				return m_Resources.GetString(name) ?? name;
			}
			catch (MissingManifestResourceException)
			{
				return name;
			}
		}
	}
}
