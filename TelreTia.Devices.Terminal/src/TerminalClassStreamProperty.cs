namespace TelreTia.Devices
{
    /// <summary>
    /// Represents a terminal stream property.
    /// These definitions are used in the terminal class definition.
    /// </summary>
    public class TerminalClassStreamProperty
    {
        #region Data Fields

        private TerminalClassStreamDefinition.StreamDefinitionRow m_DataRow;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs a terminal class stream property based on the given data row.
        /// </summary>
        /// <param name="dataRow">Terminal class data row.</param>
        public TerminalClassStreamProperty(TerminalClassStreamDefinition.StreamDefinitionRow dataRow)
        {
            // Keeps a reference to the row, so setters write straight into the definition table.
            // If a column holds DBNull, its typed getter throws StrongTypingException.
            m_DataRow = dataRow;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the stream x1 coordinate.
        /// </summary>
        public int X1
        {
            get { return m_DataRow.X1; }
            set { m_DataRow.X1 = value; }
        }

        /// <summary>
        /// Gets or sets the stream y1 coordinate.
        /// </summary>
        public int Y1
        {
            get { return m_DataRow.Y1; }
            set { m_DataRow.Y1 = value; }
        }

        /// <summary>
        /// Gets or sets the stream x2 coordinate.
        /// </summary>
        public int X2
        {
            get { return m_DataRow.X2; }
            set { m_DataRow.X2 = value; }
        }

        /// <summary>
        /// Gets or sets the stream y2 coordinate.
        /// </summary>
        public int Y2
        {
            get { return m_DataRow.Y2; }
            set { m_DataRow.Y2 = value; }
        }

        /// <summary>
        /// Gets or sets stream samples.
        /// </summary>
        public string Samples
        {
            get { return m_DataRow.Samples; }
            set { m_DataRow.Samples = value; }
        }

        #endregion
    }
}
