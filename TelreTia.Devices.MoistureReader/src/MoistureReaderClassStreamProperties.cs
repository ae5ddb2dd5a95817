/*
 * Maps each MoistureReaderStreamProperties member to a wrapper around one row of a stream
 * definition table. The constructor wraps the existing rows, then appends a row for every enum
 * name still missing, so each member ends up with an entry backed by a row in the caller's table.
 * The wrappers read and write that row directly.
 */
namespace TelreTia.Devices {
    using System.Collections;
    
    
    public class MoistureReaderClassStreamProperties {
        private System.Collections.Hashtable m_Properties = new Hashtable();
        
        public MoistureReaderClassStreamProperties(MoistureReaderClassStreamDefinition.StreamDefinitionDataTable tableProperties) {
            string p;
            System.Data.DataRow q;
            foreach (MoistureReaderClassStreamDefinition.StreamDefinitionRow e in tableProperties.Rows) {
            // Enum.Parse throws if a row's Name matches no enum member, and Hashtable.Add throws
            // if two rows share a name.
            m_Properties.Add(System.Enum.Parse(typeof(MoistureReaderStreamProperties), ((string)(e[tableProperties.NameColumn]))), new MoistureReaderClassStreamProperty(e));
            }

            string[] stringProperties = System.Enum.GetNames(typeof(MoistureReaderStreamProperties));
            for (int i = 0; (i < stringProperties.Length); i++) {
                p = stringProperties[i];
                if ((m_Properties.ContainsKey(System.Enum.Parse(typeof(MoistureReaderStreamProperties), p)) == false)) {
                    q = tableProperties.NewRow();
                    q[tableProperties.NameColumn] = p;
                    // The new row is added to the caller's table, so building this object changes
                    // that table.
                    tableProperties.Rows.Add(q);
                    m_Properties.Add(System.Enum.Parse(typeof(MoistureReaderStreamProperties), p), new MoistureReaderClassStreamProperty((q as MoistureReaderClassStreamDefinition.StreamDefinitionRow)));
                }
            }
        }
        
        public MoistureReaderClassStreamProperty this[MoistureReaderStreamProperties property] {
            get {
                // The as cast yields null for a key that has no entry.
                return (m_Properties[property] as MoistureReaderClassStreamProperty);
            }
            set {
                // Replacing an entry does not touch the table, and the old row stays in it.
                m_Properties[property] = value;
            }
        }
    }
    
    
    public class MoistureReaderClassStreamProperty 
	{
        private MoistureReaderClassStreamDefinition.StreamDefinitionRow m_DataRow;
        
        public MoistureReaderClassStreamProperty(MoistureReaderClassStreamDefinition.StreamDefinitionRow dataRow) {
            // Every getter and setter below passes straight through to this row, so no value is
            // cached here.
            m_DataRow = dataRow;
        }


        public int Start {
            get {
                return m_DataRow.Start;
            }
            set {
                m_DataRow.Start = value;
            }
        }
        
        
        public int End {
            get {
                return m_DataRow.End;
            }
            set {
                m_DataRow.End = value;
            }
        }
        
        
        public string Samples {
            get {
                return m_DataRow.Samples;
            }
            set {
                m_DataRow.Samples = value;
            }
        }
    }
}
