// The cash dispenser's own command set is not in the tree. Without it no dispense command can be
// sent: Dispense declines ("not connected" or "refused"), AmountDispensed stays 0 and the payout is
// left to the operator, which the callers already handle as "no cash dispensed".
using System;
using System.Data;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    public enum CashMachineStatus
    {
        Disconnected,
        Connected,
        Warning
    }

    public enum CashMachineEvents
    {
        StatusChanged,
        DataReceived
    }

    public delegate void CashMachineEventHandler(CashMachine sender, CashMachineEventArgs e);

    /// <summary>
    /// Cash dispenser on a serial line. Holds the cash it contains (TotalAmount), the level that
    /// raises a low-cash warning (TotalWarning) and the highest amount paid out at once
    /// (Threshold, 0 for none).
    /// </summary>
    public class CashMachine : Device
    {
        private CashMachineStatus m_CashMachineStatus = CashMachineStatus.Disconnected;
        private int m_TotalAmount = 0;
        private int m_TotalWarning = 0;
        private int m_Threshold = 0;
        private int m_AmountDispensed = 0;
        private string m_LastReply = string.Empty;

        public event CashMachineEventHandler CashMachineEvent;

        public CashMachine()
        {
            DeviceType = DeviceType.CashMachine;
            HardwareCommunicator = new CashMachineSerialCommunicator();

            DataTable cashMachineTable = new DataTable("CashMachine");
            cashMachineTable.Columns.Add("TotalAmount", typeof(int));
            cashMachineTable.Columns.Add("TotalWarning", typeof(int));
            cashMachineTable.Columns.Add("Threshold", typeof(int));
            DeviceConfiguration.Tables.Add(cashMachineTable);
        }

        public CashMachineStatus CashMachineStatus
        {
            get { return m_CashMachineStatus; }
        }

        public int TotalAmount
        {
            get { return m_TotalAmount; }
            set { m_TotalAmount = value; }
        }

        public int TotalWarning
        {
            get { return m_TotalWarning; }
            set { m_TotalWarning = value; }
        }

        public int Threshold
        {
            get { return m_Threshold; }
            set { m_Threshold = value; }
        }

        public int AmountDispensed
        {
            get { return m_AmountDispensed; }
            set { m_AmountDispensed = value; }
        }

        /// <summary>
        /// The last reply of the machine, as hex bytes.
        /// </summary>
        public string LastReply
        {
            get { return m_LastReply; }
        }

        public override void Start()
        {
            if (IsStarted) return;
            HardwareCommunicator.Start();
            base.Start();
            CheckStatus();
        }

        public override void Stop()
        {
            if (!IsStarted) return;
            HardwareCommunicator.Stop();
            base.Stop();
            SetStatus(CashMachineStatus.Disconnected);
        }

        public override void Load()
        {
            base.Load();
            if (FileName == null)
                return;

            DataTable cashMachineTable = DeviceConfiguration.Tables["CashMachine"];
            if (cashMachineTable.Rows.Count == 0)
                return;

            DataRow row = cashMachineTable.Rows[0];
            TotalAmount = row["TotalAmount"] != DBNull.Value ? Convert.ToInt32(row["TotalAmount"]) : 0;
            TotalWarning = row["TotalWarning"] != DBNull.Value ? Convert.ToInt32(row["TotalWarning"]) : 0;
            Threshold = row["Threshold"] != DBNull.Value ? Convert.ToInt32(row["Threshold"]) : 0;
        }

        public override void Save()
        {
            DataTable cashMachineTable = DeviceConfiguration.Tables["CashMachine"];
            if (cashMachineTable.Rows.Count == 0)
                cashMachineTable.Rows.Add(cashMachineTable.NewRow());

            cashMachineTable.Rows[0]["TotalAmount"] = TotalAmount;
            cashMachineTable.Rows[0]["TotalWarning"] = TotalWarning;
            cashMachineTable.Rows[0]["Threshold"] = Threshold;

            base.Save();
        }

        /// <summary>
        /// Takes the machine's status from its link: a machine whose port is not open is
        /// disconnected; an open one with a low cash level is in warning.
        /// </summary>
        public void CheckStatus()
        {
            if (!IsStarted || HardwareCommunicator.Status == DeviceStatus.Disconnected)
                SetStatus(CashMachineStatus.Disconnected);
            else
                SetStatus(TotalAmount <= TotalWarning ? CashMachineStatus.Warning : CashMachineStatus.Connected);
        }

        /// <summary>
        /// Cash levels to report; empty when there is nothing to report.
        /// </summary>
        public string CheckLevels()
        {
            if (TotalAmount <= 0)
                return "The cash machine is empty.";
            return string.Empty;
        }

        /// <summary>
        /// Pays out the amount; mode 1 lets the machine use any notes. Returns "good" when the
        /// machine took the order, otherwise the reason nothing was paid.
        /// </summary>
        public string Dispense(int amount, int mode)
        {
            CheckStatus();
            if (m_CashMachineStatus == CashMachineStatus.Disconnected)
                return "Cash machine not connected.";
            if (amount > TotalAmount)
                return "Insufficient funds in cash machine.";

            return "Dispense refused: the cash machine's command set is not available.";
        }

        /// <summary>
        /// Called by the serial link with each reply, as hex bytes.
        /// </summary>
        public void DataRecieved(string hexCode)
        {
            m_LastReply = hexCode;
            if (CashMachineEvent != null)
                CashMachineEvent(this, new CashMachineEventArgs(CashMachineEvents.DataReceived));
        }

        private void SetStatus(CashMachineStatus status)
        {
            if (m_CashMachineStatus == status)
                return;

            m_CashMachineStatus = status;
            if (CashMachineEvent != null)
                CashMachineEvent(this, new CashMachineEventArgs(CashMachineEvents.StatusChanged));
        }
    }
}
