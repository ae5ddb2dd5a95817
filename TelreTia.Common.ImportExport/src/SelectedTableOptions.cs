namespace TelreTia.Common.ImportExport
{
    /// <summary>
    /// A source table with the options of its copy: the rows to read (criteria, only rows missing
    /// in the destination, the destination's replication identity range), whether the destination
    /// rows are deleted first and whether identity values are inserted as they are. A new table
    /// starts with the options the form shows before any table is chosen: only missing rows, with
    /// identity insert.
    /// </summary>
    public class SelectedTableOptions
    {
        private string m_TableName;
        private string m_Criteria = string.Empty;
        private bool m_DeleteRowsInDestination;
        private bool m_EnforceReplicationIdentityRange;
        private bool m_OnlyRowsMissingInDestination = true;
        private bool m_IdentityInsert = true;

        public SelectedTableOptions(string tableName)
        {
            m_TableName = tableName;
        }

        public string TableName
        {
            get { return m_TableName; }
        }

        public string Criteria
        {
            get { return m_Criteria; }
            set { m_Criteria = value; }
        }

        public bool DeleteRowsInDestination
        {
            get { return m_DeleteRowsInDestination; }
            set { m_DeleteRowsInDestination = value; }
        }

        public bool EnforceReplicationIdentityRange
        {
            get { return m_EnforceReplicationIdentityRange; }
            set { m_EnforceReplicationIdentityRange = value; }
        }

        public bool OnlyRowsMissingInDestination
        {
            get { return m_OnlyRowsMissingInDestination; }
            set { m_OnlyRowsMissingInDestination = value; }
        }

        public bool IdentityInsert
        {
            get { return m_IdentityInsert; }
            set { m_IdentityInsert = value; }
        }

        /// <summary>
        /// The list boxes show, and DataCopy reads back, the table name.
        /// </summary>
        public override string ToString()
        {
            return m_TableName;
        }
    }
}
