/*
 * Computes the stock balance of one storage's product up to a given moment. The latest inventory
 * record in StorageHistory gives the starting amount, and database functions supply the quantities
 * in and out. Callers construct the object, call Calculate, then read the public totals.
 */
using System;
using System.Data;
using System.Data.Common;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
	public class StorageInformation
	{
		//	Private
		private Storage m_Storage;
		private DateTime m_OnDate;

		//	Public
		public decimal TotalIn = 0;
		public decimal TotalOut = 0;
		public decimal Total = 0;
		public decimal InventoryAmount = 0;
		public DateTime InventoryDate = new DateTime(2000, 1, 1);

		public StorageInformation(Storage storage, DateTime onDate)
		{
			this.m_Storage = storage;
			// The queries use the moment one second later; for example, 23:59:59 is passed on as
			// 00:00:00 of the next day.
			this.m_OnDate = onDate.AddSeconds(1);
		}

		public void Calculate()
		{
			// Returns early for a missing storage or one without a saved product, leaving every
			// total at its earlier value.
			if(this.m_Storage == null ||
				this.m_Storage.Product.IsNew) return;
			this.FindLastInventory();
			this.TotalIn = Convert.ToDecimal(Engine.ExtecuteSQLReturnResult("SELECT dbo.Fn_StockInOnDate(" + m_Storage.ID.ToString() + ", '" + m_OnDate.ToString("yyyy-MM-dd HH:mm:ss.fff") + "')"));
			this.TotalOut = Convert.ToDecimal(Engine.ExtecuteSQLReturnResult("SELECT dbo.Fn_StockOutOnDate(" + m_Storage.ID.ToString() + ", '" + m_OnDate.ToString("yyyy-MM-dd HH:mm:ss.fff") + "')"));
			// For example, an inventory of 100 with 40 in and 25 out gives a Total of 115.
			this.Total = this.InventoryAmount + this.TotalIn - this.TotalOut;
		}

		private void FindLastInventory()
		{
			// Picks the DocumentType 0 or 1 row with the highest RefNo for this storage and
			// product. If no row exists, or a conversion fails (the error is shown in a message
			// box), both fields keep their earlier values.
			DataSet ds = Engine.ExtecuteSQLReturnDataset("SELECT TOP 1 * FROM StorageHistory WHERE DocumentType In (0,1) AND StorageID = " + m_Storage.ID.ToString() + " AND RelatedID = " + m_Storage.Product.ID.ToString() + " ORDER BY RefNo DESC");
			if(ds.Tables[0].Rows.Count > 0)
			{
				try
				{
					this.InventoryAmount = Convert.ToDecimal(ds.Tables[0].Rows[0]["AmountIn"]);
					this.InventoryDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["DocumentDate"]);
				}
				catch(Exception err)
				{
                    System.Windows.Forms.MessageBox.Show(err.Message + "\n" + m_Storage.ID.ToString() + "\n" + m_Storage.Product.ID.ToString(), "FindLastInventory()");
				}
			}
		}

		public void UpdateLastInventory(DateTime documentDate, string remark)
		{
			try
			{
				// Doubling single quotes keeps the remark inside its SQL string literal, and a
				// null remark becomes an empty string.
				string safeRemark = (remark ?? string.Empty).Replace("'", "''");
				// Targets the same row that FindLastInventory reads. Only SqlException is caught,
				// and the button the user picks in the message box is ignored.
				Engine.ExtecuteSQLReturnResult("UPDATE StorageHistory SET DocumentDate = '" + documentDate.ToString("yyyy-MM-dd HH:mm:ss.fff tt") + "', Remarks = '" + safeRemark + "' WHERE ID = (SELECT TOP 1 ID FROM StorageHistory WHERE DocumentType In (0,1) AND StorageID = " + m_Storage.ID.ToString() + " AND RelatedID = " + m_Storage.Product.ID.ToString() + " ORDER BY RefNo DESC)");
			}
			catch(System.Data.SqlClient.SqlException err)
			{
                System.Windows.Forms.MessageBox.Show(err.ToString(), "Updating Document Date Failed", System.Windows.Forms.MessageBoxButtons.OKCancel);
			}
		}
	}
}
