/*
 * Describes a scale device's data stream as a table with one row per ScaleStreamProperties member,
 * each row holding Start, End and Samples values. ScaleClass builds that table, hands it to the
 * device class definition and wraps it in a lookup keyed by enum member. Each lookup entry is a
 * thin view whose setters write straight into its row, so edits made through Stream land in the
 * shared table. LoadDeviceClass rebuilds the lookup, and any member still lacking a row then gets
 * a fresh one.
 */
using System;
using System.Data;
using System.Collections;
using TelreTia.Devices.Common;
namespace TelreTia.Devices
{
	public class ScaleClass : DeviceClass
	{
        private ScaleClassStreamDefinition scaleClassStreamDefinition;
        private ScaleClassStreamProperties scaleClassStreamProperties;
		public ScaleClass()
			: base(DeviceType.Scale)
		{
            scaleClassStreamDefinition = new ScaleClassStreamDefinition();
            foreach (string propertyName in Enum.GetNames(typeof(ScaleStreamProperties)))
            {
                DataRow dataRow = scaleClassStreamDefinition.StreamDefinition.NewRow();
                dataRow[scaleClassStreamDefinition.StreamDefinition.NameColumn] = propertyName;
                scaleClassStreamDefinition.StreamDefinition.Rows.Add(dataRow);
            }
            // A DataTable can belong to only one DataSet, so it is detached from its own set
            // first; adding it to DeviceClassDefinition while still attached would throw.
            scaleClassStreamDefinition.Tables.Clear();
            DeviceClassDefinition.Tables.Add(scaleClassStreamDefinition.StreamDefinition);
            scaleClassStreamProperties = new ScaleClassStreamProperties(scaleClassStreamDefinition
                .StreamDefinition);
		}
        public ScaleClassStreamProperties Stream
        {
            get { return scaleClassStreamProperties; }
            set { scaleClassStreamProperties = value; }
        }
        public override void LoadDeviceClass()
        {
            base.LoadDeviceClass();
            // Rebuilt after the base load so the entries wrap the rows the table holds at that
            // point, not the rows from construction.
            scaleClassStreamProperties = new ScaleClassStreamProperties(scaleClassStreamDefinition
                .StreamDefinition);
        }
    }
    public class ScaleClassStreamProperties
    {
        /// <summary>
        /// Maps each ScaleStreamProperties value to the ScaleClassStreamProperty that views its
        /// row.
        /// </summary>
        private Hashtable m_Properties = new Hashtable();
        public ScaleClassStreamProperties(ScaleClassStreamDefinition.StreamDefinitionDataTable
            tableProperties)
        {
            // Add all properties
            foreach (ScaleClassStreamDefinition.StreamDefinitionRow dataRow in
                tableProperties.Rows)
            {
                // Enum.Parse throws on a row name that is not an enum member, and Hashtable.Add
                // throws if two rows share a name.
                m_Properties.Add(Enum.Parse(typeof(ScaleStreamProperties),
                    (string)dataRow[tableProperties.NameColumn]),
                    new ScaleClassStreamProperty(dataRow));
            }
            // Check if all standard properties are also added
            foreach (string propertyName in Enum.GetNames(typeof(ScaleStreamProperties)))
            {
                // A member with no row, such as one absent from loaded data, gets a new row added
                // to the table with only its name set.
                if (!m_Properties.ContainsKey(Enum.Parse(typeof(ScaleStreamProperties), propertyName)))
                {
                    DataRow dataRow = tableProperties.NewRow();
                    dataRow[tableProperties.NameColumn] = propertyName;
                    tableProperties.Rows.Add(dataRow);
                    m_Properties.Add(Enum.Parse(typeof(ScaleStreamProperties), propertyName),
                        new ScaleClassStreamProperty(dataRow as ScaleClassStreamDefinition
                        .StreamDefinitionRow));
                }
            }
        }
        public ScaleClassStreamProperty this[ScaleStreamProperties property]
        {
            // Returns null for a key with no entry; the setter replaces the entry without changing
            // the table.
            get { return m_Properties[property] as ScaleClassStreamProperty; }
            set { m_Properties[property] = value; }
        }
    }
    public class ScaleClassStreamProperty
    {
        ScaleClassStreamDefinition.StreamDefinitionRow m_DataRow;
        public ScaleClassStreamProperty(ScaleClassStreamDefinition.StreamDefinitionRow dataRow)
        {
            m_DataRow = dataRow;
        }
        public int Start
        {
            get { return m_DataRow.Start; }
            set { m_DataRow.Start = value; }
        }
        public int End
        {
            get { return m_DataRow.End; }
            set { m_DataRow.End = value; }
        }
        public string Samples
        {
            get { return m_DataRow.Samples; }
            set { m_DataRow.Samples = value; }
        }
    }
}
