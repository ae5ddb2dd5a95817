/*
 * Links a product to a supplying client in the ProductSuppliers table, with a code and remarks.
 * Client is kept in the SupplierID column and Product in ProductID, and both are loaded when first
 * asked for. Write saves any cached client and product before the link row, all in one
 * transaction.
 */
using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    public class ProductSupplier : PersistentObject
    {
        #region Private Variables

        // Table
        private const string m_TableName = "ProductSuppliers";

        // Columns
        private const string m_Code_ColumnName = "Code";
        private const string m_ClientId_ColumnName = "SupplierID";
        private const string m_ProductId_ColumnName = "ProductID";
        private const string m_Remarks_ColumnName = "Remarks";

        #endregion

        #region Object Variables

        private Client m_Client;
        private Product m_Product;
        #endregion

        #region Construction

        public ProductSupplier() : base(m_TableName) {

        }
        #endregion

        #region Properties

        public string Code {
            get {
                return this[m_Code_ColumnName].ValueAsString();
            }
            set {
                this[m_Code_ColumnName].Value = value;
            }
        }

        /// <summary>
        /// Reads and writes SupplierID. An empty Client is created on first use and read only while
        /// it is new and the ID is positive.
        /// </summary>
        public Client Client {
            get {
                if(m_Client == null) m_Client = new Client();
                if(m_Client.IsNew && this[m_ClientId_ColumnName].ValueAsInt32() > 0) {
                    m_Client.Read(this[m_ClientId_ColumnName].ValueAsInt32());
                }
                return m_Client;
            }
            set {
                if(value == null) {
                    m_Client = new Client();
                    this[m_ClientId_ColumnName].Value = System.DBNull.Value;
                } else {
                    m_Client = value;
                    this[m_ClientId_ColumnName].Value = m_Client.ID;
                }
            }
        }

        /// <summary>
        /// Same loading rule for ProductID. A product already loaded is returned even if the column
        /// changes later.
        /// </summary>
        public Product Product {
            get {
                if(m_Product == null) m_Product = new Product();
                if(m_Product.IsNew && this[m_ProductId_ColumnName].ValueAsInt32() > 0) {
                    m_Product.Read(this[m_ProductId_ColumnName].ValueAsInt32());
                }
                return m_Product;
            }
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

        public string Remarks {
            get {
                return this[m_Remarks_ColumnName].ValueAsString();
            }
            set {
                this[m_Remarks_ColumnName].Value = value;
            }
        }
        #endregion

        #region Overrider Methods
        public override bool Write() {
            bool success = true;

            try {
                Engine.BeginTransaction();

                // Only cached objects are written, the client first, then the product, then the
                // link row. A false from any of them makes the result false, but the transaction
                // still commits. An exception rolls everything back and is rethrown.
                if(m_Client != null) success &= Client.Write();
                if(m_Product != null) success &= Product.Write();
                success &= base.Write();

                Engine.CommitTransaction();

            } catch(Exception ex) {
                Engine.RollbackTransaction();

                throw ex;
            }

            return success;
        }

        public override string ToString() {
            // Gives an empty string for an unsaved row. Otherwise it joins the code and product
            // name, so Code "S-04" with product "Sand" gives "S-04 - Sand". Reading Product here
            // may trigger its load.
            return IsNew ? string.Empty : Code + " - " + Product.Name;
        }
        #endregion
    }
}
