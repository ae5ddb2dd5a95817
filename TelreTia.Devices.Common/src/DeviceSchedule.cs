/*
 * Holds a weekly working-time schedule made of a master switch plus one ScheduleDayInfo per day,
 * keyed by DayOfWeek. Save writes both into a DataSet with a one-row Main table and a seven-row
 * Schedule table, stored as XML with its schema in the application base directory. Load reads that
 * file back into the existing day entries. ValidOnDate answers whether a moment falls inside the
 * schedule, and answers true for any moment while the master switch is off. All three look days up
 * by key, so all seven keys must stay present.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace TelreTia.Devices.Common
{
    /// <summary>
    /// Information about working time of DeviceManager application
    /// </summary>
    public class DeviceSchedule
    {
        /// <summary>
        /// Sorted by DayOfWeek value, so enumeration starts with Sunday (0) even though Monday is
        /// added first.
        /// </summary>
        private SortedList<DayOfWeek, ScheduleDayInfo> m_Schedules = new SortedList<DayOfWeek, ScheduleDayInfo>();
        /// <summary>
        /// False by default, which makes ValidOnDate accept every date until the schedule is
        /// switched on.
        /// </summary>
        private bool m_Enabled = false;

        /// <summary>
        /// Initial values apply. Enabled - False, 
        /// every day of the week Enabled - True from 700 to 1700
        /// </summary>
        public DeviceSchedule()
        {
            // Each day starts from the ScheduleDayInfo defaults (enabled, 07:00 to 17:00); all
            // seven days are added because the key lookups in Load, Save and ValidOnDate throw for
            // a missing day.
            m_Schedules.Add(DayOfWeek.Monday, new ScheduleDayInfo());
            m_Schedules.Add(DayOfWeek.Tuesday, new ScheduleDayInfo());
            m_Schedules.Add(DayOfWeek.Wednesday, new ScheduleDayInfo());
            m_Schedules.Add(DayOfWeek.Thursday, new ScheduleDayInfo());
            m_Schedules.Add(DayOfWeek.Friday, new ScheduleDayInfo());
            m_Schedules.Add(DayOfWeek.Saturday, new ScheduleDayInfo());
            m_Schedules.Add(DayOfWeek.Sunday, new ScheduleDayInfo());
        }

        /// <summary>
        /// Enable - True value when schedule is in force
        /// </summary>
        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }
        /// <summary>
        /// Schedules information stored in SortedList with key DayOfWeek
        /// </summary>
        public SortedList<DayOfWeek, ScheduleDayInfo> Schedules
        {
            get { return m_Schedules; }
            // A replacement list must contain all seven days, or Load, Save and ValidOnDate throw
            // KeyNotFoundException for the missing one.
            set { m_Schedules = value; }
        }

        public void Load()
        {
            DataSet dsSchedule = new DataSet();
            // When no file exists, the current values are kept unchanged, whether they are the
            // defaults or earlier settings.
            FileInfo fi = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "\\DeviceManagerSchedule.config");
            if (!fi.Exists) return;
            // ReadSchema restores the Boolean column types written by Save, so the (bool) casts
            // below act on typed values.
            dsSchedule.ReadXml(fi.FullName, XmlReadMode.ReadSchema);
            // A file that lacks the Main table or its first row makes this line throw.
            m_Enabled = (bool)dsSchedule.Tables["Main"].Rows[0]["Enabled"];
            DataTable mtSchedule = dsSchedule.Tables["Schedule"];
            // Days are taken by row position, from row 0 Monday through row 6 Sunday, matching the
            // order Save writes; the Weekday column is not read.
            m_Schedules[DayOfWeek.Monday].Enabled = (bool)mtSchedule.Rows[0]["Enabled"];
            // From and To hold "HH:mm" text; Convert.ToDateTime turns, for example, "07:00" into
            // 07:00 on the current date, and ValidOnDate later uses only the time of day.
            m_Schedules[DayOfWeek.Monday].StartHour = Convert.ToDateTime(mtSchedule.Rows[0]["From"]);
            m_Schedules[DayOfWeek.Monday].EndHour = Convert.ToDateTime(mtSchedule.Rows[0]["To"]);
            m_Schedules[DayOfWeek.Tuesday].Enabled = (bool)mtSchedule.Rows[1]["Enabled"];
            m_Schedules[DayOfWeek.Tuesday].StartHour = Convert.ToDateTime(mtSchedule.Rows[1]["From"]);
            m_Schedules[DayOfWeek.Tuesday].EndHour = Convert.ToDateTime(mtSchedule.Rows[1]["To"]);
            m_Schedules[DayOfWeek.Wednesday].Enabled = (bool)mtSchedule.Rows[2]["Enabled"];
            m_Schedules[DayOfWeek.Wednesday].StartHour = Convert.ToDateTime(mtSchedule.Rows[2]["From"]);
            m_Schedules[DayOfWeek.Wednesday].EndHour = Convert.ToDateTime(mtSchedule.Rows[2]["To"]);
            m_Schedules[DayOfWeek.Thursday].Enabled = (bool)mtSchedule.Rows[3]["Enabled"];
            m_Schedules[DayOfWeek.Thursday].StartHour = Convert.ToDateTime(mtSchedule.Rows[3]["From"]);
            m_Schedules[DayOfWeek.Thursday].EndHour = Convert.ToDateTime(mtSchedule.Rows[3]["To"]);
            m_Schedules[DayOfWeek.Friday].Enabled = (bool)mtSchedule.Rows[4]["Enabled"];
            m_Schedules[DayOfWeek.Friday].StartHour = Convert.ToDateTime(mtSchedule.Rows[4]["From"]);
            m_Schedules[DayOfWeek.Friday].EndHour = Convert.ToDateTime(mtSchedule.Rows[4]["To"]);
            m_Schedules[DayOfWeek.Saturday].Enabled = (bool)mtSchedule.Rows[5]["Enabled"];
            m_Schedules[DayOfWeek.Saturday].StartHour = Convert.ToDateTime(mtSchedule.Rows[5]["From"]);
            m_Schedules[DayOfWeek.Saturday].EndHour = Convert.ToDateTime(mtSchedule.Rows[5]["To"]);
            m_Schedules[DayOfWeek.Sunday].Enabled = (bool)mtSchedule.Rows[6]["Enabled"];
            m_Schedules[DayOfWeek.Sunday].StartHour = Convert.ToDateTime(mtSchedule.Rows[6]["From"]);
            m_Schedules[DayOfWeek.Sunday].EndHour = Convert.ToDateTime(mtSchedule.Rows[6]["To"]);
        }

        public void Save()
        {
            DataSet dsSchedule = new DataSet();
            // Main holds the single master Enabled flag, which Load reads back from row 0.
            DataTable mtSchedule = new DataTable("Main");
            mtSchedule.Columns.Add(new DataColumn("Enabled", Type.GetType("System.Boolean")));
            DataRow mrSchedule = mtSchedule.NewRow();
            mrSchedule["Enabled"] = m_Enabled;
            mtSchedule.Rows.Add(mrSchedule);

            DataTable dtSchedule = new DataTable("Schedule");
            // Weekday only labels each row in the file; Load relies on row order instead.
            dtSchedule.Columns.Add(new DataColumn("Weekday"));
            dtSchedule.Columns.Add(new DataColumn("Enabled", Type.GetType("System.Boolean")));
            dtSchedule.Columns.Add(new DataColumn("From"));
            dtSchedule.Columns.Add(new DataColumn("To"));
            DataRow dr = dtSchedule.NewRow();
            dr["Weekday"] = DayOfWeek.Monday;
            dr["Enabled"] = m_Schedules[DayOfWeek.Monday].Enabled;
            // Only hours and minutes are kept, so seconds and the date part are dropped: 07:30:45
            // is stored as "07:30".
            dr["From"] = m_Schedules[DayOfWeek.Monday].StartHour.ToString("HH:mm");
            dr["To"] = m_Schedules[DayOfWeek.Monday].EndHour.ToString("HH:mm");
            dtSchedule.Rows.Add(dr);
            dr = dtSchedule.NewRow();
            dr["Weekday"] = DayOfWeek.Tuesday;
            dr["Enabled"] = m_Schedules[DayOfWeek.Tuesday].Enabled;
            dr["From"] = m_Schedules[DayOfWeek.Tuesday].StartHour.ToString("HH:mm");
            dr["To"] = m_Schedules[DayOfWeek.Tuesday].EndHour.ToString("HH:mm");
            dtSchedule.Rows.Add(dr);
            dr = dtSchedule.NewRow();
            dr["Weekday"] = DayOfWeek.Wednesday;
            dr["Enabled"] = m_Schedules[DayOfWeek.Wednesday].Enabled;
            dr["From"] = m_Schedules[DayOfWeek.Wednesday].StartHour.ToString("HH:mm");
            dr["To"] = m_Schedules[DayOfWeek.Wednesday].EndHour.ToString("HH:mm");
            dtSchedule.Rows.Add(dr);
            dr = dtSchedule.NewRow();
            dr["Weekday"] = DayOfWeek.Thursday;
            dr["Enabled"] = m_Schedules[DayOfWeek.Thursday].Enabled;
            dr["From"] = m_Schedules[DayOfWeek.Thursday].StartHour.ToString("HH:mm");
            dr["To"] = m_Schedules[DayOfWeek.Thursday].EndHour.ToString("HH:mm");
            dtSchedule.Rows.Add(dr);
            dr = dtSchedule.NewRow();
            dr["Weekday"] = DayOfWeek.Friday;
            dr["Enabled"] = m_Schedules[DayOfWeek.Friday].Enabled;
            dr["From"] = m_Schedules[DayOfWeek.Friday].StartHour.ToString("HH:mm");
            dr["To"] = m_Schedules[DayOfWeek.Friday].EndHour.ToString("HH:mm");
            dtSchedule.Rows.Add(dr);
            dr = dtSchedule.NewRow();
            dr["Weekday"] = DayOfWeek.Saturday;
            dr["Enabled"] = m_Schedules[DayOfWeek.Saturday].Enabled;
            dr["From"] = m_Schedules[DayOfWeek.Saturday].StartHour.ToString("HH:mm");
            dr["To"] = m_Schedules[DayOfWeek.Saturday].EndHour.ToString("HH:mm");
            dtSchedule.Rows.Add(dr);
            dr = dtSchedule.NewRow();
            dr["Weekday"] = DayOfWeek.Sunday;
            dr["Enabled"] = m_Schedules[DayOfWeek.Sunday].Enabled;
            dr["From"] = m_Schedules[DayOfWeek.Sunday].StartHour.ToString("HH:mm");
            dr["To"] = m_Schedules[DayOfWeek.Sunday].EndHour.ToString("HH:mm");
            dtSchedule.Rows.Add(dr);
            // These table names must match the "Main" and "Schedule" names that Load looks up.
            dsSchedule.Tables.Add(mtSchedule);
            dsSchedule.Tables.Add(dtSchedule);

            // WriteSchema embeds the column types so Load can read Enabled back as Boolean; an
            // existing file at this path is overwritten.
            dsSchedule.WriteXml(AppDomain.CurrentDomain.BaseDirectory + "\\DeviceManagerSchedule.config", XmlWriteMode.WriteSchema);
        }
        /// <summary>
        /// Returns whether the schedule allows work at the current date and time
        /// </summary>
        /// <returns>True when work is allowed now</returns>
        public bool ValidOnDate()
        {
            // Checks against local time taken from DateTime.Now.
            return ValidOnDate(DateTime.Now);
        }
        /// <summary>
        /// Returns whether the schedule allows work at the given date and time
        /// </summary>
        /// <param name="date">Date to compare</param>
        /// <returns>True when work is allowed at the given date</returns>
        public bool ValidOnDate(DateTime date)
        {
            // With the schedule switched off, any date is accepted. Otherwise the day must be
            // enabled and its time of day must lie between StartHour and EndHour, inclusive: with
            // 07:00 to 17:00, 17:00 passes and 17:01 fails. A StartHour later than EndHour matches
            // no time at all.
            if (!m_Enabled) return true;
            else return m_Schedules[date.DayOfWeek].Enabled &&
                date.TimeOfDay >= m_Schedules[date.DayOfWeek].StartHour.TimeOfDay &
                date.TimeOfDay <= m_Schedules[date.DayOfWeek].EndHour.TimeOfDay;
        }
    }
}
