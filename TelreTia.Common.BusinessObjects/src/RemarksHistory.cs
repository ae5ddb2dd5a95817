using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects {
    /// <summary>
    /// A row of RemarksHistory, made by the collection factory.
    /// </summary>
    public class RemarksHistory: PersistentObject {
        private const string m_TableName = "RemarksHistory";

        public RemarksHistory() : base(m_TableName) {

        }
    }
}
