/*
 * Gives read-only access to one VINData row describing a vehicle. Its identity, title details,
 * disposition and export, trailer and exempt flags come from the inherited indexer, and the two
 * linked parties are read lazily as Client objects from their ID columns. No property has a
 * setter, so this class presents values loaded from the database and offers no way to change them.
 */
using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    /// <summary>
    /// Vehicle identification data for a scrapped or sold vehicle on an order line (OrderLine.VIN_ID).
    /// Disposition: 0 crush, 1 scrap, 2 sold, 3 other. PurchasedFrom and SoldTo are clients.
    /// </summary>
    public class VINData : PersistentObject
    {
        #region Private Variables

        /// <summary>
        /// Column names of the VINData table read by the getters below; Year is read as text, not
        /// as a number.
        /// </summary>
        private const string m_TableName = "VINData";
        private const string m_VIN_ColumnName = "VIN";
        private const string m_Make_ColumnName = "Make";
        private const string m_Model_ColumnName = "Model";
        private const string m_Color_ColumnName = "Color";
        private const string m_Year_ColumnName = "Year";
        private const string m_Remarks_ColumnName = "Remarks";
        private const string m_TitleJurisdiction_ColumnName = "TitleJurisdiction";
        private const string m_TitleNumber_ColumnName = "TitleNumber";
        private const string m_Disposition_ColumnName = "Disposition";
        private const string m_IntendedForExport_ColumnName = "IntendedForExport";
        private const string m_IsATrailer_ColumnName = "IsATrailer";
        private const string m_IsExempt_ColumnName = "IsExempt";
        private const string m_PurchasedFromID_ColumnName = "PurchasedFromID";
        private const string m_SoldToID_ColumnName = "SoldToID";

        /// <summary>
        /// Cached clients for PurchasedFromID and SoldToID, created blank on first get.
        /// </summary>
        private Client m_PurchasedFrom;
        private Client m_SoldTo;

        #endregion

        #region Construction

        public VINData() : base(m_TableName) { }

        #endregion

        #region Properties

        /// <summary>
        /// Each of these getters reads the current column value on every call; nothing is cached.
        /// </summary>
        public string VIN { get { return this[m_VIN_ColumnName].ValueAsString(); } }

        public string Make { get { return this[m_Make_ColumnName].ValueAsString(); } }

        public string Model { get { return this[m_Model_ColumnName].ValueAsString(); } }

        public string Color { get { return this[m_Color_ColumnName].ValueAsString(); } }

        public string Year { get { return this[m_Year_ColumnName].ValueAsString(); } }

        public string Remarks { get { return this[m_Remarks_ColumnName].ValueAsString(); } }

        public string TitleJurisdiction { get { return this[m_TitleJurisdiction_ColumnName].ValueAsString(); } }

        public string TitleNumber { get { return this[m_TitleNumber_ColumnName].ValueAsString(); } }

        /// <summary>
        /// Returned as a plain integer; nothing here checks it against a set of codes.
        /// </summary>
        public int Disposition { get { return this[m_Disposition_ColumnName].ValueAsInt32(); } }

        public bool IntendedForExport { get { return this[m_IntendedForExport_ColumnName].ValueAsBoolean(); } }

        public bool IsATrailer { get { return this[m_IsATrailer_ColumnName].ValueAsBoolean(); } }

        public bool IsExempt { get { return this[m_IsExempt_ColumnName].ValueAsBoolean(); } }

        public Client PurchasedFrom
        {
            // A PurchasedFromID not above 0 yields a blank Client; the read happens only while the
            // cached client is still new, so after that the cached object is returned as it is.
            get
            {
                if (m_PurchasedFrom == null) m_PurchasedFrom = new Client();
                if (m_PurchasedFrom.IsNew && this[m_PurchasedFromID_ColumnName].ValueAsInt32() > 0)
                    m_PurchasedFrom.Read(this[m_PurchasedFromID_ColumnName].ValueAsInt32());
                return m_PurchasedFrom;
            }
        }

        public Client SoldTo
        {
            // Same lazy read as PurchasedFrom, using SoldToID.
            get
            {
                if (m_SoldTo == null) m_SoldTo = new Client();
                if (m_SoldTo.IsNew && this[m_SoldToID_ColumnName].ValueAsInt32() > 0)
                    m_SoldTo.Read(this[m_SoldToID_ColumnName].ValueAsInt32());
                return m_SoldTo;
            }
        }

        #endregion

        #region Overrides

        public override string ToString()
        {
            // Unsaved records show as an empty string, saved ones as their VIN.
            return IsNew ? string.Empty : VIN;
        }

        #endregion
    }
}
