using System;

namespace TelreTia.Devices.Common
{
    /// <summary>
    /// Marks a device property that must be given a value; Integrate tells that the value is
    /// taken over when the device is integrated.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class MandatoryAttribute : Attribute
    {
        private bool m_Integrate;

        public bool Integrate { get { return m_Integrate; } set { m_Integrate = value; } }
    }

    /// <summary>
    /// Marks a device property that describes the device (true) or not (false).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal class DescriptionAttribute : Attribute
    {
        private bool m_IsDescription;

        public DescriptionAttribute(bool isDescription)
        {
            m_IsDescription = isDescription;
        }

        public bool IsDescription { get { return m_IsDescription; } }
    }
}
