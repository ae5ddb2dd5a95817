/*
 * Builds the text frames sent to a batch controller from a per-command definition table. The
 * constructor puts one row per enum name into a typed stream-definition table, moves that table
 * into the device class definition, and wraps every row in a lookup keyed by enum value. Each
 * wrapped property reads and writes its row directly, so edits made through Stream land in the
 * definition table. Every frame method concatenates CR, the address as one char, the command's
 * Value and its payload, then LF. LoadDeviceClass rebuilds the lookup after the base load, so it
 * wraps whatever rows the table holds then.
 */
using System;
using TelreTia.Devices.Common;
using System.Windows.Forms;
using System.Collections;
using TelreTia.Common.BusinessObjects;
using System.Data;

namespace TelreTia.Devices
{
    public class BatchControllerClass : DeviceClass
    {
        BatchControllerClassStreamDefinition BatchControllerClassStreamDefinition = null;
        public BatchControllerClassStreamProperties Stream
        {
            get
            {
                return this.BatchControllerClassStreamProperties;
            }
            set
            {
                this.BatchControllerClassStreamProperties = value;
            }
        }
        /// <summary>
        /// Replaced by LoadDeviceClass and by the Stream setter; all frame methods read it through
        /// Stream.
        /// </summary>
        private BatchControllerClassStreamProperties BatchControllerClassStreamProperties = null;
        private char CR = (char)0x0d;
        private char LF = (char)0x0a;

        public BatchControllerClass()
            : base(DeviceType.BatchController)
        {
            BatchControllerClassStreamDefinition = new BatchControllerClassStreamDefinition();
            // Seeds one row per enum name, so every command and memory map has a row before any
            // load.
            foreach (string commandName in Enum.GetNames(typeof(BatchControllerStreamProperties)))
            {
                DataRow newRow = BatchControllerClassStreamDefinition.StreamDefinition.NewRow();
                newRow[BatchControllerClassStreamDefinition.StreamDefinition.NameColumn] = commandName;
                BatchControllerClassStreamDefinition.StreamDefinition.Rows.Add(newRow);
            }
            // A DataTable can belong to only one DataSet, and Add throws otherwise, so the table
            // is detached from its own set before it joins DeviceClassDefinition.
            BatchControllerClassStreamDefinition.Tables.Clear();
            this.DeviceClassDefinition.Tables.Add(BatchControllerClassStreamDefinition.StreamDefinition);
            BatchControllerClassStreamProperties = new BatchControllerClassStreamProperties(BatchControllerClassStreamDefinition.StreamDefinition);
        }

        public override void LoadDeviceClass()
        {
            base.LoadDeviceClass();
            BatchControllerClassStreamProperties = new BatchControllerClassStreamProperties(BatchControllerClassStreamDefinition.StreamDefinition);
        }
        internal string SetExtendedMemoryByteArray(int scaleAddress, BatchControllerStreamProperties command, BatchControllerStreamProperties memoryMap)
        {
            // The frame ends with the memory map's stored Value text, not a computed number;
            // address 1 becomes the control char 0x01.
            return CR.ToString() + (char)scaleAddress + Stream[command].Value + Stream[memoryMap].Block + Stream[memoryMap].ByteOffset + Stream[memoryMap].Value + LF.ToString();
        }
        internal string SetExtendedMemoryByteArrayValue(int scaleAddress, BatchControllerStreamProperties command, BatchControllerStreamProperties memoryMap, decimal value)
        {
            // The value is scaled by ten, written as Size*2 hex digits, then byte-swapped; for
            // 12.5 with Size "2" that is 125, then "007D", then "7D00". Size must parse as an
            // integer or Convert.ToInt32 throws.
            return CR.ToString() + (char)scaleAddress + Stream[command].Value + Stream[memoryMap].Block + Stream[memoryMap].ByteOffset + BatchControllerLibrary.ReverseLSBMSB(BatchControllerLibrary.DecimalToHexa(value, Convert.ToInt32(Stream[memoryMap].Size))) + LF.ToString();
        }
        internal object GetExtendedMemoryByteArrayValue(int scaleAddress, BatchControllerStreamProperties command, BatchControllerStreamProperties memoryMap)
        {
            // Throws before any frame is built when the map's Block or the command's Value is
            // empty.
            if (string.IsNullOrEmpty(Stream[memoryMap].Block) | string.IsNullOrEmpty(Stream[memoryMap].Block) | string.IsNullOrEmpty(Stream[memoryMap].Block) | string.IsNullOrEmpty(Stream[command].Value))
                throw new InvalidOperationException("Undefined command or memory map!");

            // A read frame carries the Size text where a write frame carries data.
            return CR.ToString() + (char)scaleAddress + Stream[command].Value + Stream[memoryMap].Block + Stream[memoryMap].ByteOffset + Stream[memoryMap].Size + LF.ToString();
        }
        internal object RunCommand(int scaleAddress, BatchControllerStreamProperties command, string commandArgument)
        {
            // The argument is appended verbatim between the command Value and LF.
            return CR.ToString() + (char)scaleAddress + Stream[command].Value + commandArgument + LF.ToString();
        }
    }

    public class BatchControllerClassStreamProperties
    {
        /// <summary>
        /// Keys are boxed enum values; boxed enums compare by value, so a lookup with the same
        /// member finds its entry.
        /// </summary>
        private System.Collections.Hashtable m_Properties = new System.Collections.Hashtable();
        public BatchControllerClassStreamProperties(BatchControllerClassStreamDefinition.StreamDefinitionDataTable tableProperties)
        {
            foreach (BatchControllerClassStreamDefinition.StreamDefinitionRow streamRow in tableProperties.Rows)
            {
                // Enum.Parse throws if a row's name is not an enum member, and Add throws if two
                // rows share a name.
                m_Properties.Add(Enum.Parse(typeof(BatchControllerStreamProperties), (string)streamRow[tableProperties.NameColumn]), new BatchControllerClassStreamProperty(streamRow));
            }
            // Adds rows for missing names to the same table, so afterward both the table and the
            // lookup cover every enum member.
            foreach (string serialEnumName in Enum.GetNames(typeof(BatchControllerStreamProperties)))
            {
                if (!m_Properties.ContainsKey(Enum.Parse(typeof(BatchControllerStreamProperties), serialEnumName)))
                {
                    DataRow newRow = tableProperties.NewRow();
                    newRow[tableProperties.NameColumn] = serialEnumName;
                    tableProperties.Rows.Add(newRow);
                    m_Properties.Add(Enum.Parse(typeof(BatchControllerStreamProperties), serialEnumName), new BatchControllerClassStreamProperty(newRow as BatchControllerClassStreamDefinition.StreamDefinitionRow));
                }
            }
        }
        public BatchControllerClassStreamProperty this[BatchControllerStreamProperties property]
        {
            get
            {
                // Returns null for a key that has no entry.
                return m_Properties[property] as BatchControllerClassStreamProperty;
            }
            set
            {
                // Swaps only the wrapper in the lookup; the old row stays in the table.
                m_Properties[property] = value;
            }
        }
    }
    /// <summary>
    /// Holds no state of its own; every property passes straight through to its definition row.
    /// </summary>
    public class BatchControllerClassStreamProperty
    {
        public BatchControllerClassStreamProperty(BatchControllerClassStreamDefinition.StreamDefinitionRow dataRow)
        {
            m_DataRow = dataRow;
        }
        BatchControllerClassStreamDefinition.StreamDefinitionRow m_DataRow = null;
        public string Block
        {
            get
            {
                return m_DataRow.Block;
            }
            set
            {
                m_DataRow.Block = value;
            }
        }
        public string ByteOffset
        {
            get
            {
                return m_DataRow.ByteOffset;
            }
            set
            {
                m_DataRow.ByteOffset = value;
            }
        }
        public string Size
        {
            get
            {
                return m_DataRow.Size;
            }
            set
            {
                m_DataRow.Size = value;
            }
        }
        public string Value
        {
            get
            {
                // Value is stored in the row's Samples column.
                return m_DataRow.Samples;
            }
            set
            {
                m_DataRow.Samples = value;
            }
        }
    }

}
