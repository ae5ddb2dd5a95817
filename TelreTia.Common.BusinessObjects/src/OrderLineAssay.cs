/*
 * Stores one assay of an order line in the OrderLineAssay table: a sample tray, two timed
 * weighings S1 and S2 each with a manual flag, an assay number and a validity flag. The linked
 * OrderLine is loaded from OrderLineID when first asked for, and assigning a line also records its
 * order's ID. Tara, Brut and Net are derived from the two weights whatever order they were taken
 * in. Write saves only rows that carry a sample tray ID.
 */
using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    public class OrderLineAssay : PersistentObject
    {
        #region Private Varibles

        private const string m_TableName = "OrderLineAssay";

        private const string m_OrderID_ColumnName = "OrderID";
        private const string m_SampleTrayID_ColumnName = "SampleTrayID";
        private const string m_OrderLineID_ColumnName = "OrderLineID";

        private const string m_S1_Weight_ColumnName = "S1_Weight";
        private const string m_S1_Datetime_ColumnName = "S1_Datetime";

        private const string m_S2_Weight_ColumnName = "S2_Weight";
        private const string m_S2_Datetime_ColumnName = "S2_Datetime";

        private const string m_Manuel_S1_ColumnName = "ManualS1";
        private const string m_Manuel_S2_ColumnName = "ManualS2";

        private const string m_AssayNo_ColumnName = "AssayNo";

        private const string m_IsValid_ColumnName = "IsValid";
        #endregion

        #region Object Variables

        private OrderLine m_OrderLine;
        private int m_FakeID = 0;
        #endregion

        #region Construction

        public OrderLineAssay() : base(m_TableName) {}
        #endregion

        #region Properties
        public string SampleTrayID {
            get {
                return this[m_SampleTrayID_ColumnName].ValueAsString();
            }
            set {
                this[m_SampleTrayID_ColumnName].Value = value;
            }
        }

        /// <summary>
        /// An empty OrderLine is created on first use. It is read only while it is still new and
        /// OrderLineID is positive, so a loaded line is kept even if the column changes later.
        /// </summary>
        public OrderLine OrderLine {
            get {
                if(m_OrderLine == null) {

                    m_OrderLine = new OrderLine();

                }

                if (m_OrderLine.IsNew && this[m_OrderLineID_ColumnName].ValueAsInt32() > 0)
                {
                    m_OrderLine.Read(this[m_OrderLineID_ColumnName].ValueAsInt32());

                }
                return m_OrderLine;
            }
            // A non-null line stores its own ID and the ID of its Order, which may read that order
            // through OrderLine.Order. Null clears only OrderLineID to DBNull; OrderID keeps its
            // value.
            set {
                if(value == null) {
                    m_OrderLine = new OrderLine();
                    this[m_OrderLineID_ColumnName].Value = System.DBNull.Value;
                } else {
                    m_OrderLine = value;
                    this[m_OrderLineID_ColumnName].Value = m_OrderLine.ID;
                    this[m_OrderID_ColumnName].Value = m_OrderLine.Order.ID;
                }
            }
        }

        public decimal S1_Weight {
            get {
                return this[m_S1_Weight_ColumnName].ValueAsDecimal();
            }
            set {
                this[m_S1_Weight_ColumnName].Value = value;
            }
        }

        public decimal S2_Weight {
            get {
                return this[m_S2_Weight_ColumnName].ValueAsDecimal();
            }
            set {
                this[m_S2_Weight_ColumnName].Value = value;
            }
        }

        public DateTime S1_Datetime {
            get {
                return this[m_S1_Datetime_ColumnName].ValueAsDate();
            }
            set {
                this[m_S1_Datetime_ColumnName].Value = value;
            }
        }

        public DateTime S2_Datetime {
            get {
                return this[m_S2_Datetime_ColumnName].ValueAsDate();
            }
            set {
                this[m_S2_Datetime_ColumnName].Value = value;
            }
        }

        public bool Manuel_S1 {
            get {
                return this[m_Manuel_S1_ColumnName].ValueAsBoolean();
            }
            set {
                this[m_Manuel_S1_ColumnName].Value = value;
            }
        }

        public bool Manuel_S2 {
            get {
                return this[m_Manuel_S2_ColumnName].ValueAsBoolean();
            }
            set {
                this[m_Manuel_S2_ColumnName].Value = value;
            }
        }

        public int AssayNo {
            get {
                return this[m_AssayNo_ColumnName].ValueAsInt32();
            }
            set {
                this[m_AssayNo_ColumnName].Value = value;
            }
        }

        public bool IsValid {
            get {
                return this[m_IsValid_ColumnName].ValueAsBoolean();
            }
            set {
                this[m_IsValid_ColumnName].Value = value;
            }
        }

        /// <summary>
        /// Tara is the lower weight, Brut the higher and Net the difference, so Net is never
        /// negative. S1 12480 and S2 4210 give Tara 4210, Brut 12480 and Net 8270, and swapping the
        /// two gives the same result. Equal weights give Net 0.
        /// </summary>
        public decimal Tara => (S1_Weight > S2_Weight ? S2_Weight : S1_Weight);

        public decimal Brut => (S1_Weight > S2_Weight ? S1_Weight : S2_Weight);

        public decimal Net => (Brut - Tara);

        #endregion

        #region Overrides

        /// <summary>
        /// Empty for an unsaved row. Otherwise it gives the order line's ProductCode, which may
        /// trigger the line read.
        /// </summary>
        public override string ToString() {
            return IsNew ? string.Empty : OrderLine.ProductCode;
        }

        /// <summary>
        /// Without a SampleTrayID nothing is saved and the call still returns true. With one, the
        /// result of base.Write is returned.
        /// </summary>
        public override bool Write() {
            if(!string.IsNullOrEmpty(SampleTrayID)) return base.Write();
            else return true;
        }
        #endregion
    }
}
