/*
 * Builds a typed DataSet with a single StreamDefinition table whose five columns all hold text.
 * The table creates StreamDefinitionRow objects, and those rows read Block, ByteOffset, Size and
 * Samples through the table's column fields, returning an empty string for any unset value. The
 * set must be built with its constructor, so the table exists and is in Tables before any row is
 * made.
 */
using System;
using System.Data;

namespace TelreTia.Devices
{
    /// <summary>
    /// Stream definition set of a batch controller class: one StreamDefinition row per command or
    /// memory-map entry (Name, Block, ByteOffset, Size, Samples = the command code or value).
    /// BatchControllerClass moves the table into its class definition.
    /// </summary>
    [Serializable]
    public class BatchControllerClassStreamDefinition : DataSet
    {
        /// <summary>
        /// Same object the constructor adds to Tables; the StreamDefinition property hands it out
        /// without a lookup by name.
        /// </summary>
        private StreamDefinitionDataTable m_StreamDefinition;

        public BatchControllerClassStreamDefinition()
        {
            DataSetName = "BatchControllerClassStreamDefinition";
            // The table names itself StreamDefinition in its own constructor, so the set holds it
            // under that name once it is added.
            m_StreamDefinition = new StreamDefinitionDataTable();
            Tables.Add(m_StreamDefinition);
        }

        public StreamDefinitionDataTable StreamDefinition { get { return m_StreamDefinition; } }

        public class StreamDefinitionDataTable : DataTable
        {
            private DataColumn m_NameColumn;
            private DataColumn m_BlockColumn;
            private DataColumn m_ByteOffsetColumn;
            private DataColumn m_SizeColumn;
            private DataColumn m_SamplesColumn;

            /// <summary>
            /// Column order is fixed here: Name, Block, ByteOffset, Size, Samples. Every column is
            /// typed string, so offsets and sizes are kept as text, and any numeric reading is left
            /// to whoever uses the row.
            /// </summary>
            public StreamDefinitionDataTable()
                : base("StreamDefinition")
            {
                m_NameColumn = Columns.Add("Name", typeof(string));
                m_BlockColumn = Columns.Add("Block", typeof(string));
                m_ByteOffsetColumn = Columns.Add("ByteOffset", typeof(string));
                m_SizeColumn = Columns.Add("Size", typeof(string));
                m_SamplesColumn = Columns.Add("Samples", typeof(string));
            }

            public DataColumn NameColumn { get { return m_NameColumn; } }
            public DataColumn BlockColumn { get { return m_BlockColumn; } }
            public DataColumn ByteOffsetColumn { get { return m_ByteOffsetColumn; } }
            public DataColumn SizeColumn { get { return m_SizeColumn; } }
            public DataColumn SamplesColumn { get { return m_SamplesColumn; } }

            /// <summary>
            /// DataTable calls this when it needs a new table of the same kind, as in Clone;
            /// returning this type keeps the new table's rows typed.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new StreamDefinitionDataTable();
            }

            /// <summary>
            /// NewRow and every other row the table builds come through here, so each row of this
            /// table is a StreamDefinitionRow and the cast in the row's accessors holds.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new StreamDefinitionRow(builder);
            }

            /// <summary>
            /// Tells DataTable the row type, which has to match what NewRowFromBuilder creates.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(StreamDefinitionRow);
            }
        }

        public class StreamDefinitionRow : DataRow
        {
            /// <summary>
            /// Only the table makes these rows, through a DataRowBuilder; callers get one from
            /// StreamDefinition.NewRow and cast it.
            /// </summary>
            internal StreamDefinitionRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// Cast to the typed table to reach its column fields; it holds because only
            /// StreamDefinitionDataTable creates this row type.
            /// </summary>
            private StreamDefinitionDataTable StreamTable { get { return (StreamDefinitionDataTable)Table; } }

            // An unset field reads as empty text, as a new row's entries are not defined yet.
            public string Block
            {
                // Example: a row just returned by NewRow has no Block yet, so IsNull is true and
                // the getter returns an empty string instead of failing to cast DBNull to string.
                get { return IsNull(StreamTable.BlockColumn) ? string.Empty : (string)this[StreamTable.BlockColumn]; }
                set { this[StreamTable.BlockColumn] = value; }
            }

            public string ByteOffset
            {
                get { return IsNull(StreamTable.ByteOffsetColumn) ? string.Empty : (string)this[StreamTable.ByteOffsetColumn]; }
                set { this[StreamTable.ByteOffsetColumn] = value; }
            }

            public string Size
            {
                get { return IsNull(StreamTable.SizeColumn) ? string.Empty : (string)this[StreamTable.SizeColumn]; }
                set { this[StreamTable.SizeColumn] = value; }
            }

            public string Samples
            {
                get { return IsNull(StreamTable.SamplesColumn) ? string.Empty : (string)this[StreamTable.SamplesColumn]; }
                set { this[StreamTable.SamplesColumn] = value; }
            }
        }
    }
}
