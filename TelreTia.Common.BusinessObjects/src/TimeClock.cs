/*
 * TimeClock maps a row of the TimeClock table that holds a user's login and logout times and a
 * ClockRunningNo counter. UpdateLogin stamps the login time only when none is stored yet, tells
 * the user through a message box either way, and saves nothing. Write does not save the fields; it
 * increments ClockRunningNo for this row with one SQL string and reports whether a value came
 * back.
 */
using System;
using TelreTia.Common.DBEngine;
using System.ComponentModel;
using System.Windows.Forms;

namespace TelreTia.Common.BusinessObjects
{
    public class TimeClock : PersistentObject, INotifyPropertyChanged
    {

        private const string m_TableName = "TimeClock";
        private const string m_UserID_ColumnName = "UserID";
        private const string m_ClockRunningNo_ColumnName = "ClockRunningNo";
        private const string m_TimeClockLogin_ColumnName = "TimeClockLogin";
        private const string m_TimeClockLogout_ColumnName = "TimeClockLogout";
        /// <summary>
        /// m_UserID caches the object that the UserID property returns and is reset by Initialize,
        /// and Reload clears m_TimeClock.
        /// </summary>
        TimeClock m_TimeClock;
        TimeClock m_UserID;
        TimeClock ClockRunningNo;
        private TimeClock m_TimeClockLogout;
        private TimeClock m_TimeClockLogin;
        public TimeClock() :
            base(m_TableName)
        {
            Initialize();
        }
        private void Initialize()
        {
            this.m_UserID = null;

        }

        /// <summary>
        /// The property is typed as TimeClock. The getter reads and caches the TimeClock record
        /// whose ID equals the UserID column, and the setter stores that object's ID as UserID or
        /// DBNull for null.
        /// </summary>
        public TimeClock UserID
        {
            get
            {
                if (this.m_UserID == null)
                    this.m_UserID = new TimeClock();
                if (this.m_UserID.IsNew && this[m_UserID_ColumnName].ValueAsInt32() > 0)
                {
                    this.m_UserID.Read(this[m_UserID_ColumnName].ValueAsInt32());
                }
                return this.m_UserID;
            }
            set
            {
                if (value == null)
                {
                    this.m_UserID = new TimeClock();
                    this[m_UserID_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    this.m_UserID = value;
                    this[m_UserID_ColumnName].Value = this.m_UserID.ID;
                }
            }
        }
        public DateTime TimeClockLogout
        {
            get { return this[m_TimeClockLogout_ColumnName].ValueAsDate(); }
            set { this[m_TimeClockLogout_ColumnName].Value = value; }
        }
        public DateTime TimeClockLogin
        {
            get { return this[m_TimeClockLogin_ColumnName].ValueAsDate(); }
            set { this[m_TimeClockLogin_ColumnName].Value = value; }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        private void Notify(string propName)
        {
            // PropertyChanged is raised only when a handler is attached.
            if (this.PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }
        public void UpdateLogin(DateTime login, String user, Int32 userID)
        {
            // Convert.ToString turns both null and DBNull into an empty string, so either one
            // counts as not yet clocked in.
            if (Convert.ToString(this[m_TimeClockLogin_ColumnName].Value) == string.Empty)
            {
                this[m_UserID_ColumnName].Value = userID;
                this[m_TimeClockLogin_ColumnName].Value = login;
                // The message reads the time back through TimeClockLogin, so it shows the value
                // just stored.
                MessageBox.Show(user + ".\nYou Have clocked in: " + TimeClockLogin.ToString() + ".\n.", "Clock In", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            }
            else
                MessageBox.Show(user + ".\nYou already clocked in at: " + TimeClockLogin.ToString() + ".\n.", "Clock In", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
        }
        public override bool Write()
        {

            bool returnValue;

            string sql;

            // The UPDATE and the SELECT go in one SQL string on the row with this record's ID, so
            // the SELECT returns the counter after the increment; for example, 4 becomes 5 and "5"
            // comes back. base.Write is not called, so this method saves no other field changes.
            sql = "UPDATE TimeClock "
                + "SET ClockRunningNo = ClockRunningNo + 1 "
                + "WHERE ID = " + this.ID.ToString() + " "
                + "SELECT ClockRunningNo FROM TimeClock "
                + "WHERE ID = " + this.ID.ToString();
            string result = Engine.ExtecuteSQLReturnResult(sql);

            // A null or empty result gives false; any returned counter value gives true.
            returnValue = !string.IsNullOrEmpty(result);

            return returnValue;

        }
        public override void UpdateField(string fieldName)
        {
            base.UpdateField(fieldName);
        }
        public override void Reload()
        {
            // Initialize and the cleared m_TimeClock drop the cached objects before base.Reload,
            // so the UserID getter re-reads from the reloaded column.
            this.Initialize();

            this.m_TimeClock = null;
            base.Reload();
        }
        public bool IsValidToDelete
        {
            get
            {
                // This is true while the base object has not marked the record as deleted.
                return !base.IsDeleted;
            }
        }
    }
}
