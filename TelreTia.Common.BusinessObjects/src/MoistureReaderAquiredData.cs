namespace TelreTia.Common.BusinessObjects
{
    /// <summary>
    /// Plain holder for one reading from a moisture instrument. Nothing here is stored in the
    /// database. Numbers start at zero and strings at empty rather than null, so a value the
    /// instrument left out reads as 0 or "".
    /// </summary>
    public class MoistureReaderAquiredData
    {
        private decimal m_TestWeight = 0;
        private decimal m_MoisturePercent = 0;
        private decimal m_Temperature = 0;

        private string m_MoistureID = string.Empty;
        private string m_Message = string.Empty;

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public MoistureReaderAquiredData()
        {
        }

        #region Properties
        /// <summary>
        /// Gets or sets the Test Weight.
        /// </summary>
        public decimal TestWeight
        {
            get { return m_TestWeight; }
            set { m_TestWeight = value; }
        }

        /// <summary>
        /// Gets or sets the Moisture Precent.
        /// </summary>
        public decimal MoisturePercent
        {
            get { return m_MoisturePercent; }
            set { m_MoisturePercent = value; }
        }

        /// <summary>
        /// Gets or sets the Temprature.
        /// </summary>
        public decimal Temperature
        {
            get { return m_Temperature; }
            set { m_Temperature = value; }
        }

        /// <summary>
        /// Gets or sets the Moisture Test ID.
        /// </summary>
        public string MoistureID
        {
            get { return m_MoistureID; }
            set { m_MoistureID = value; }
        }

        /// <summary>
        /// Gets or sets the message sent by the instrument.
        /// </summary>
        public string Message
        {
            get { return m_Message; }
            set { m_Message = value; }
        }

        #endregion
    }
}
