/*
 * CashDrawer holds one cash drawer row (name, remarks, balance, warning level, deleted flag and
 * RefNo) and saves it inside a database transaction. RefNo is numbered lazily through DBAccess
 * with no company argument. GetCashDrawerBalance reads a drawer's balance straight from the table
 * by name, and the static RoundedCashAmount rounds money by the BOLibrary.RoundUpDecimals setting.
 */
using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    public class CashDrawer : PersistentObject
    {
        private const string m_TableName = "CashDrawer";
        private const string m_Name_ColumnName = "Name";
        private const string m_Remarks_ColumnName = "Remarks";
        private const string m_Balance_ColumnName = "Balance";
        private const string m_WarningLevel_ColumnName = "WarningLevel";
        private const string m_RecordDeleted_ColumnName = "RecordDeleted";
        private const string m_RefNo_ColumnName = "RefNo";


        public CashDrawer()
            : base(m_TableName)
        {
            // The record starts as not dirty, whatever the base constructor left, so an untouched
            // new drawer does not count as edited.
            this.IsDirty = false;
        }

        /// <summary>
        /// While the record is new and has no number, a read fetches the next RefNo and clears IsDirty, so reading
        /// it does not count as an edit.
        /// </summary>
        public int RefNo
        {
            get
            {
                if (this.IsNew && this[m_RefNo_ColumnName].ValueAsInt32() <= 0)
                {
                    bool wasDirty = this.IsDirty;
                    this[m_RefNo_ColumnName].Value = DBAccess.GetNextRefNo(m_TableName, null);
                    this.IsDirty = wasDirty;
                }
                return this[m_RefNo_ColumnName].ValueAsInt32();
            }
            set { this[m_RefNo_ColumnName].Value = value; }
        }
        public bool RecordDeleted
        {
            get { return this[m_RecordDeleted_ColumnName].ValueAsBoolean(); }
            set { this[m_RecordDeleted_ColumnName].Value = value; }
        }
        public string Remarks
        {
            get { return this[m_Remarks_ColumnName].ValueAsString(); }
            set { this[m_Remarks_ColumnName].Value = value; }
        }
        public string Name
        {
            get { return this[m_Name_ColumnName].ValueAsString(); }
            set { this[m_Name_ColumnName].Value = value; }
        }
        public decimal Balance
        {
            get { return this[m_Balance_ColumnName].ValueAsDecimal(); }
            set { this[m_Balance_ColumnName].Value = value; }
        }
        public decimal WarningLevel
        {
            get { return this[m_WarningLevel_ColumnName].ValueAsDecimal(); }
            set { this[m_WarningLevel_ColumnName].Value = value; }
        }
        public override bool Write()
        {
            bool result = true;
            try
            {
                // base.Write runs between BeginTransaction and CommitTransaction. An exception
                // rolls the work back and is thrown again, while a false result from base.Write is
                // still committed and returned.
                Engine.BeginTransaction();
                result &= base.Write();
                Engine.CommitTransaction();
            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();
                throw ex;
            }
            return result;
        }

        public decimal GetCashDrawerBalance(string name)
        {
            // Single quotes are doubled so that a name such as O'Neil stays inside the SQL string
            // literal. A null name concatenates as nothing, which gives WHERE Name = ''.
            string safeName = name == null ? null : name.Replace("'", "''");
            // The result goes through Convert.ToDecimal, which turns a null string into 0. The
            // method uses no instance data, so any CashDrawer object can look up any drawer by
            // name.
            return Convert.ToDecimal (TelreTia.Common.DBEngine.Engine.ExtecuteSQLReturnResult("SELECT Balance FROM CashDrawer WHERE Name = '" + safeName + "'"));
        }


        public static decimal RoundedCashAmount(decimal cashAmount)
        {
            // Codes 0 to 2 round to that many decimals. Codes 3, 4 and 5 round to the nearest
            // 0.05, 0.25 and 0.5 by scaling, rounding to a whole number and dividing back.
            // Midpoints go away from zero in every case.
            switch (BOLibrary.RoundUpDecimals)
            {
                case 0:
                    cashAmount = Math.Round(cashAmount, 0, MidpointRounding.AwayFromZero);
                    break;
                case 1:
                    cashAmount = Math.Round(cashAmount, 1, MidpointRounding.AwayFromZero);
                    break;
                case 2:
                    cashAmount = Math.Round(cashAmount, 2, MidpointRounding.AwayFromZero);
                    break;
                case 3:
                    // For example, 12.37 × 20 = 247.4, which rounds to 247, and 247 ÷ 20 = 12.35;
                    // 12.375 × 20 = 247.5 rounds to 248, giving 12.4.
                    cashAmount = Math.Round(cashAmount * 20, MidpointRounding.AwayFromZero) / 20;
                    break;
                case 4:
                    cashAmount = Math.Round(cashAmount * 4, MidpointRounding.AwayFromZero) / 4;
                    break;
                case 5:
                    cashAmount = Math.Round(cashAmount * 2, MidpointRounding.AwayFromZero) / 2;
                    break;
                default:
                    // Any other code is used as a decimal count, so Math.Round throws
                    // ArgumentOutOfRangeException when it is below 0 or above 28.
                    cashAmount = Math.Round(cashAmount, BOLibrary.RoundUpDecimals, MidpointRounding.AwayFromZero);
                    break;
            }
            return cashAmount;
        }
    }
}
