namespace Weighing_System
{
    /// <summary>
    /// In-memory state and last reading of one moisture reader, as the moisture readers window
    /// lists it. Like ScaleReader, it reads or writes no table.
    /// </summary>
    public class MoistureReaderReader
    {
        private string m_RefID = string.Empty;
        private string m_Name = string.Empty;
        private int m_Stability = 0;
        private decimal m_MoisturePercentage = 0;
        private decimal m_Temperature = 0;
        private decimal m_TestWeight = 0;
        private string m_MoistureID = string.Empty;
        private string m_ProductName = string.Empty;
        private string m_Message = string.Empty;

        public MoistureReaderReader()
        {
        }

        /// <summary>
        /// The reader's Guid as text; rows in the list are matched on it.
        /// </summary>
        public string RefID
        {
            get { return m_RefID; }
            set { m_RefID = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public int Stability
        {
            get { return m_Stability; }
            set { m_Stability = value; }
        }

        public decimal MoisturePercentage
        {
            get { return m_MoisturePercentage; }
            set { m_MoisturePercentage = value; }
        }

        public decimal Temperature
        {
            get { return m_Temperature; }
            set { m_Temperature = value; }
        }

        public decimal TestWeight
        {
            get { return m_TestWeight; }
            set { m_TestWeight = value; }
        }

        public string MoistureID
        {
            get { return m_MoistureID; }
            set { m_MoistureID = value; }
        }

        public string ProductName
        {
            get { return m_ProductName; }
            set { m_ProductName = value; }
        }

        public string Message
        {
            get { return m_Message; }
            set { m_Message = value; }
        }
    }
}
