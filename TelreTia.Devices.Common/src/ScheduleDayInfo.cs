using System;

namespace TelreTia.Devices.Common
{
    /// <summary>
    /// Represents Schedule Info for one day
    /// </summary>
    public class ScheduleDayInfo
    {
        private bool m_Enabled = true;
        /// <summary>
        /// Only the time part matters; the fixed date just gives a valid DateTime. Defaults give a
        /// working day of 07:00 to 17:00.
        /// </summary>
        private DateTime m_StartHour = new DateTime(2000, 01, 01, 07, 0, 0);
        private DateTime m_EndHour = new DateTime(2000, 01, 01, 17, 0, 0);

        /// <summary>
        /// Enabled - True value when schedule is in force
        /// </summary>
        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }
        /// <summary>
        /// Start hour of worktime
        /// </summary>
        public DateTime StartHour
        {
            get { return m_StartHour; }
            set { m_StartHour = value; }
        }
        /// <summary>
        /// Finish hour of worktime
        /// </summary>
        public DateTime EndHour
        {
            get { return m_EndHour; }
            set { m_EndHour = value; }
        }
    }
}
