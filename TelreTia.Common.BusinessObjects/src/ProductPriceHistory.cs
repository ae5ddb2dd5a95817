/*
 * Records one price of a product in the ProductPriceHistory table, with a reference number, the
 * user who edited it, remarks, and bitumen and oil price adjustments. Scalar properties go
 * straight through the PersistentObject column indexer. Product and User are loaded from the
 * ProductID and EditedBy columns the first time they are asked for. RefNo numbers new records on
 * demand.
 */
using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    public class ProductPriceHistory : PersistentObject
    {
        #region Private Varibles

        // Table
        private const string m_TableName = "ProductPriceHistory";

        // Columns
        private const string m_RefNo_ColumnName = "RefNo";
        private const string m_ProductId_ColumnName = "ProductID";
        private const string m_Price_ColumnName = "Price";
        private const string m_EditedBy_ColumnName = "EditedBy";
        private const string m_Remarks_ColumnName = "Remarks";
        private const string m_BitumenPriceAdj_ColumnName = "BitumenPriceAdj";
        private const string m_OilPriceAdj_ColumnName = "OilPriceAdj";

        #endregion


        #region Object Variables

        private Product m_Product;
        private User m_User;
        #endregion

        #region Construction

        public ProductPriceHistory() : base(m_TableName) {

        }
        #endregion

        #region Properties

        public int RefNo {
            get {
                // While the object is new and has no number, a read fetches a number from
                // DBAccess.GetNextRefNo for the current company and then restores IsDirty. Reading
                // the number alone does not mark the object changed.
                if(IsNew && this[m_RefNo_ColumnName].ValueAsInt32() <= 0) {
                    bool wasDirty = IsDirty;
                    this[m_RefNo_ColumnName].Value = DBAccess.GetNextRefNo(m_TableName, BOLibrary.CurrentCompany);
                    IsDirty = wasDirty;
                }

                return this[m_RefNo_ColumnName].ValueAsInt32();
            }
            // Any value can be set. A positive one stops the getter from drawing a number, while 0
            // or less on a new record is replaced at the next read.
            set {
                this[m_RefNo_ColumnName].Value = value;
            }
        }

        public decimal Price {
            get {
                return this[m_Price_ColumnName].ValueAsDecimal();
            }
            set {
                this[m_Price_ColumnName].Value = value;
            }
        }

        public string Remarks {
            get {
                return this[m_Remarks_ColumnName].ValueAsString();
            }
            set {
                this[m_Remarks_ColumnName].Value = value;
            }
        }

        /// <summary>
        /// Creates an empty Product on first use and reads it only while it is new and ProductID is
        /// positive, so a loaded product is kept after later column changes.
        /// </summary>
        public Product Product {
            get {
                if(m_Product == null) m_Product = new Product();
                if(m_Product.IsNew && this[m_ProductId_ColumnName].ValueAsInt32() > 0) {
                    m_Product.Read(this[m_ProductId_ColumnName].ValueAsInt32());
                }
                return m_Product;
            }
            // Null clears ProductID to DBNull and caches an empty Product. Otherwise the product's
            // current ID is stored.
            set {
                if(value == null) {
                    m_Product = new Product();
                    this[m_ProductId_ColumnName].Value = System.DBNull.Value;
                } else {
                    m_Product = value;
                    this[m_ProductId_ColumnName].Value = m_Product.ID;
                }
            }
        }

        /// <summary>
        /// The user lives in the EditedBy column. Its ID is stored there and read back to load the
        /// user, only while the cached user is new and the ID is positive.
        /// </summary>
        public User User {
            get {
                if(m_User == null) m_User = new User();
                if(m_User.IsNew && this[m_EditedBy_ColumnName].ValueAsInt32() > 0) {
                    m_User.Read(this[m_EditedBy_ColumnName].ValueAsInt32());
                }
                return m_User;
            }
            // Null clears EditedBy to DBNull. Otherwise the given user is cached and its ID
            // stored.
            set {
                if(value == null) {
                    m_User = new User();
                    this[m_EditedBy_ColumnName].Value = System.DBNull.Value;
                } else {
                    m_User = value;
                    this[m_EditedBy_ColumnName].Value = m_User.ID;
                }
            }
        }

        /// <summary>
        /// Price is returned as stored. Neither this value nor OilPriceAdjustment is applied to it
        /// anywhere in this class.
        /// </summary>
        public decimal BitumenPriceAdjustment {
            get {
                return this[m_BitumenPriceAdj_ColumnName].ValueAsDecimal();
            }
            set {
                this[m_BitumenPriceAdj_ColumnName].Value = value;
            }
        }

        public decimal OilPriceAdjustment {
            get {
                return this[m_OilPriceAdj_ColumnName].ValueAsDecimal();
            }
            set {
                this[m_OilPriceAdj_ColumnName].Value = value;
            }
        }


        #endregion
    }
}
