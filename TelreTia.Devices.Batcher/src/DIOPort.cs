/*
 * Holds one batcher input's wiring: its contact number, input type and whether it is normally
 * closed, filled from values that may be null or DBNull.
 */
namespace TelreTia.Devices
{
    public class DIOPort
    {
        
        /// <summary>
        /// -1 marks a port with no contact assigned.
        /// </summary>
        private int m_INContact = -1;
        private BatcherInputTypes m_InputType = BatcherInputTypes.None;
        private bool m_NormallyClosed = true;
        
        public DIOPort() { }
        public DIOPort(object inContact, object inType, object inNormallyClosed)
        {
            // A null or DBNull argument leaves its field at the default; any other value is
            // converted or cast, and a mismatched type throws.
            if (inContact != null & inContact != System.DBNull.Value) m_INContact = System.Convert.ToInt32(inContact);
            if (inType != null & inType != System.DBNull.Value) m_InputType = (BatcherInputTypes)inType;
            if (inNormallyClosed != null & inNormallyClosed != System.DBNull.Value) m_NormallyClosed = (bool)inNormallyClosed;
        }
        
        public int INContact
        {
            get { return m_INContact; }
            set { m_INContact = value; }
        }
        
        public BatcherInputTypes InputType
        {
            get { return m_InputType; }
            set { m_InputType = value; }
        }
        
        public bool NormallyClosed
        {
            get { return m_NormallyClosed; }
            set { m_NormallyClosed = value; }
        }
    }
}
