using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Holds the moisture readers window (an IMoistureReaderManager) the editors ask for
    /// readings, as ScaleWeightsManager holds the scales window; it never creates or disposes it.
    /// </summary>
    public class MoistureReaderManager : object
    {
        private Content m_MoistureReaderForm = null;

        public MoistureReaderManager(Content moistureReaderForm)
        {
            m_MoistureReaderForm = moistureReaderForm;
        }

        /// <summary>The moisture readers window of this manager.</summary>
        public Content MoistureReaderForm
        {
            get { return m_MoistureReaderForm; }
            set { m_MoistureReaderForm = value; }
        }
    }
}
