using System.Globalization;
using System.Resources;
using Stimulsoft.Report;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Gives a report the program's texts: report text named in a globalised report is looked up
    /// in the named resources of this assembly, in the given culture.
    /// </summary>
    public class GlobalizationManager : IStiGlobalizationManager
    {
        private readonly ResourceManager m_ResourceManager;
        private readonly CultureInfo m_Culture;

        public GlobalizationManager(string baseName, CultureInfo culture)
        {
            m_ResourceManager = new ResourceManager(baseName, typeof(GlobalizationManager).Assembly);
            m_Culture = culture;
        }

        public string GetString(string propertyName)
        {
            return m_ResourceManager.GetString(propertyName, m_Culture);
        }

        public object GetObject(string propertyName)
        {
            return m_ResourceManager.GetObject(propertyName, m_Culture);
        }
    }
}
