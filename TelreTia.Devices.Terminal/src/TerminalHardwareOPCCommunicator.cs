/*
 * Runs a terminal over OPC. Start calls the base start, then creates a subscription and registers
 * eight data items under names such as EnterPressed and CardNumber, and finally marks the device
 * Idle. Stop marks it Disconnected.
 */
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    public class TerminalHardwareOPCCommunicator : HardwareOPCCommunicator
    {
        public const string System_Info = "0";

        #region Service member functions

        public override void Start()
        {
            base.Start();
            // Items are added only after base.Start has run, and the subscription is created
            // before any item is added to it.
            InitializeMonitoringItems();
            m_Status = DeviceStatus.Idle;

        }

        public override void Stop()
        {
            try
            {
                base.Stop();
            }
            catch (System.Exception)
            {
            }

            // The empty catch above discards any exception from base.Stop, so the status still
            // ends up Disconnected.
            m_Status = DeviceStatus.Disconnected;

        }

        #endregion

        private void InitializeMonitoringItems()
        {
            AddSubscription();
            AddMonitoredItem("S7 connection_1.db1.896,b", "EnterPressed");
            AddMonitoredItem("S7 connection_1.db1.897,b", "AbortPressed");
            AddMonitoredItem("S7 connection_1.db1.3552,b", "PrintPressed");
            AddMonitoredItem("S7 connection_1.db1.3551,b", "BackspacePressed");
            AddMonitoredItem("S7 connection_1.db1.3550,b", "SearchPressed");
            AddMonitoredItem("S7 connection_1.db1.620,s32", "CardNumber");
            AddMonitoredItem("S7 connection_1.db1.32,b", "LanguageChanged");
            AddMonitoredItem("S7 connection_1.db1.3554,s25", "UserInput");
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
        }

    }
}
