using System;

namespace TelreTia.Devices
{
    /// <summary>
    /// Represents terminal stream properties.
    /// These definitions are used in the terminal class definition.
    /// </summary>
    public class TerminalClassStreamProperties
    {
        #region Data Fields

        /// <summary>
        /// Keyed by TerminalStreamProperties value, with one entry per name.
        /// </summary>
        private System.Collections.Hashtable m_Properties = new System.Collections.Hashtable();

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs terminal class stream properties based on the given stream definitions
        /// </summary>
        /// <param name="tableProperties">Terminal stream definitions</param>
        public TerminalClassStreamProperties(TerminalClassStreamDefinition.StreamDefinitionDataTable tableProperties)
        {
            foreach (TerminalClassStreamDefinition.StreamDefinitionRow row in tableProperties.Rows)
            {
                // Enum.Parse throws on a name outside TerminalStreamProperties, and Hashtable.Add
                // throws on a duplicate name.
                m_Properties.Add(Enum.Parse(typeof(TerminalStreamProperties), row[tableProperties.NameColumn] as string), new TerminalClassStreamProperty(row));
            }

            //Add default terminal stream properties if they don't exist
            foreach (string item in Enum.GetNames(typeof(TerminalStreamProperties)))
            {
                // For each missing name, a row is added to the caller's table, so the table ends
                // with a row for every enum name.
                if (!m_Properties.ContainsKey(Enum.Parse(typeof(TerminalStreamProperties), item)))
                {
                    System.Data.DataRow row = tableProperties.NewRow();
                    row[tableProperties.NameColumn] = item;
                    tableProperties.Rows.Add(row);
                    m_Properties.Add(Enum.Parse(typeof(TerminalStreamProperties), item), new TerminalClassStreamProperty(row as TerminalClassStreamDefinition.StreamDefinitionRow));
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the definition of the given terminal stream property
        /// </summary>
        /// <param name="property">Terminal stream property</param>
        /// <returns>Terminal class stream property</returns>
        public TerminalClassStreamProperty this[TerminalStreamProperties property]
        {
            get { return m_Properties[property] as TerminalClassStreamProperty; }
            // The setter only replaces the wrapper; the row in the table is not changed.
            set { m_Properties[property] = value; }
        }

        #endregion
    }
}
