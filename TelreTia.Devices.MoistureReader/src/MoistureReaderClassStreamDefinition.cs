/*
 * Typed DataSet holding a single StreamDefinition table, whose rows give each named field's start
 * and end position and a Samples text. The table overrides the DataTable factory hooks so that new
 * rows, clones and copies come back as StreamDefinitionDataTable and StreamDefinitionRow. The
 * row's typed properties look their columns up through the table that owns the row.
 */
using System;
using System.Data;

namespace TelreTia.Devices
{
    /// <summary>
    /// Stream definition set of a moisture reader class: one StreamDefinition row per stream field
    /// (Name, Start, End, Samples). MoistureReaderClass moves the table into its class definition.
    /// </summary>
    [Serializable]
    public class MoistureReaderClassStreamDefinition : DataSet
    {
        /// <summary>
        /// Created once in the constructor and also registered in Tables, so the property and
        /// Tables["StreamDefinition"] are the same table.
        /// </summary>
        private StreamDefinitionDataTable m_StreamDefinition;

        public MoistureReaderClassStreamDefinition()
        {
            DataSetName = "MoistureReaderClassStreamDefinition";
            m_StreamDefinition = new StreamDefinitionDataTable();
            Tables.Add(m_StreamDefinition);
        }

        public StreamDefinitionDataTable StreamDefinition { get { return m_StreamDefinition; } }

        public class StreamDefinitionDataTable : DataTable
        {
            private DataColumn m_NameColumn;
            private DataColumn m_StartColumn;
            private DataColumn m_EndColumn;
            private DataColumn m_SamplesColumn;

            public StreamDefinitionDataTable()
                : base("StreamDefinition")
            {
                m_NameColumn = Columns.Add("Name", typeof(string));
                m_StartColumn = Columns.Add("Start", typeof(int));
                m_EndColumn = Columns.Add("End", typeof(int));
                m_SamplesColumn = Columns.Add("Samples", typeof(string));
            }

            /// <summary>
            /// Name has no typed row property; read it through NameColumn.
            /// </summary>
            public DataColumn NameColumn { get { return m_NameColumn; } }
            public DataColumn StartColumn { get { return m_StartColumn; } }
            public DataColumn EndColumn { get { return m_EndColumn; } }
            public DataColumn SamplesColumn { get { return m_SamplesColumn; } }

            /// <summary>
            /// Clone and Copy create their new table through this, so copies keep the typed column
            /// properties and row class.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new StreamDefinitionDataTable();
            }

            /// <summary>
            /// Makes every row this table creates a StreamDefinitionRow, which the typed properties
            /// and the StreamTable cast depend on.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new StreamDefinitionRow(builder);
            }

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
            /// The cast holds because the internal constructor and NewRowFromBuilder mean only this
            /// table creates such rows.
            /// </summary>
            private StreamDefinitionDataTable StreamTable { get { return (StreamDefinitionDataTable)Table; } }

            // An unset field reads as 0 / empty, as a new row's stream positions are not set yet.
            public int Start
            {
                get { return IsNull(StreamTable.StartColumn) ? 0 : (int)this[StreamTable.StartColumn]; }
                set { this[StreamTable.StartColumn] = value; }
            }

            public int End
            {
                // A stored 0 and an unset value both read as 0, so use IsNull(EndColumn) where the
                // two must be told apart.
                get { return IsNull(StreamTable.EndColumn) ? 0 : (int)this[StreamTable.EndColumn]; }
                set { this[StreamTable.EndColumn] = value; }
            }

            public string Samples
            {
                get { return IsNull(StreamTable.SamplesColumn) ? string.Empty : (string)this[StreamTable.SamplesColumn]; }
                set { this[StreamTable.SamplesColumn] = value; }
            }
        }
    }
}
