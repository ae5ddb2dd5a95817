/*
 * Hand-written typed DataSet holding one StreamDefinition table, with a name, a rectangle
 * X1/Y1/X2/Y2 and a Samples string per entry. The table overrides CreateInstance,
 * NewRowFromBuilder and GetRowType so that NewRow, Clone and Copy produce
 * StreamDefinitionDataTable and StreamDefinitionRow rather than plain types. The row's properties
 * read their columns through Field, which rejects DBNull.
 */
using System;
using System.Data;

namespace TelreTia.Devices
{
    /// <summary>
    /// Stream definition set of a terminal class: one StreamDefinition row per
    /// TerminalStreamProperties name (Name, the area X1/Y1/X2/Y2 and Samples). TerminalClass
    /// moves the table into its class definition.
    /// </summary>
    [Serializable]
    public class TerminalClassStreamDefinition : DataSet
    {
        private StreamDefinitionDataTable m_StreamDefinition;

        public TerminalClassStreamDefinition()
        {
            DataSetName = "TerminalClassStreamDefinition";
            // The table is created once and kept in the field, so StreamDefinition returns the
            // instance held in Tables.
            m_StreamDefinition = new StreamDefinitionDataTable();
            Tables.Add(m_StreamDefinition);
        }

        public StreamDefinitionDataTable StreamDefinition { get { return m_StreamDefinition; } }

        public class StreamDefinitionDataTable : DataTable
        {
            private DataColumn m_NameColumn;
            private DataColumn m_X1Column;
            private DataColumn m_Y1Column;
            private DataColumn m_X2Column;
            private DataColumn m_Y2Column;
            private DataColumn m_SamplesColumn;

            public StreamDefinitionDataTable()
                : base("StreamDefinition")
            {
                // The columns are kept in fields so the row accessors address them by DataColumn
                // instead of by name.
                m_NameColumn = Columns.Add("Name", typeof(string));
                m_X1Column = Columns.Add("X1", typeof(int));
                m_Y1Column = Columns.Add("Y1", typeof(int));
                m_X2Column = Columns.Add("X2", typeof(int));
                m_Y2Column = Columns.Add("Y2", typeof(int));
                m_SamplesColumn = Columns.Add("Samples", typeof(string));
                // A new row starts at the origin with no samples.
                m_X1Column.DefaultValue = 0;
                m_Y1Column.DefaultValue = 0;
                m_X2Column.DefaultValue = 0;
                m_Y2Column.DefaultValue = 0;
                m_SamplesColumn.DefaultValue = string.Empty;
            }

            public DataColumn NameColumn { get { return m_NameColumn; } }
            public DataColumn X1Column { get { return m_X1Column; } }
            public DataColumn Y1Column { get { return m_Y1Column; } }
            public DataColumn X2Column { get { return m_X2Column; } }
            public DataColumn Y2Column { get { return m_Y2Column; } }
            public DataColumn SamplesColumn { get { return m_SamplesColumn; } }

            /// <summary>
            /// Clone and Copy create the new table through this, so a copy stays a
            /// StreamDefinitionDataTable.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new StreamDefinitionDataTable();
            }

            /// <summary>
            /// NewRow builds rows through this, so rows of this table are StreamDefinitionRow
            /// instances.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new StreamDefinitionRow(builder);
            }

            /// <summary>
            /// Reports the row type the table uses when it creates typed row arrays.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(StreamDefinitionRow);
            }
        }

        public class StreamDefinitionRow : DataRow
        {
            internal StreamDefinitionRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// Rows are created by StreamDefinitionDataTable, so Table is that type and the cast
            /// holds.
            /// </summary>
            private StreamDefinitionDataTable StreamTable { get { return (StreamDefinitionDataTable)Table; } }

            private object Field(DataColumn column)
            {
                // Like a generated typed row: a null value (a field missing from a loaded file)
                // cannot be read as a typed value.
                if (IsNull(column))
                    throw new StrongTypingException("The value for column '" + column.ColumnName + "' in table 'StreamDefinition' is DBNull.");
                return this[column];
            }

            /// <summary>
            /// Getters throw when the field is DBNull. Setters store the value directly, so
            /// assigning a value also replaces a DBNull.
            /// </summary>
            public int X1
            {
                get { return (int)Field(StreamTable.X1Column); }
                set { this[StreamTable.X1Column] = value; }
            }

            public int Y1
            {
                get { return (int)Field(StreamTable.Y1Column); }
                set { this[StreamTable.Y1Column] = value; }
            }

            public int X2
            {
                get { return (int)Field(StreamTable.X2Column); }
                set { this[StreamTable.X2Column] = value; }
            }

            public int Y2
            {
                get { return (int)Field(StreamTable.Y2Column); }
                set { this[StreamTable.Y2Column] = value; }
            }

            public string Samples
            {
                get { return (string)Field(StreamTable.SamplesColumn); }
                set { this[StreamTable.SamplesColumn] = value; }
            }
        }
    }
}
