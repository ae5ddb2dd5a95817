/*
 * Runs a parameterised SQL query through the shared Engine connection and returns every row in a
 * DataTable, joining any transaction that is open and calling Engine.CloseConnection afterwards.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Editors
{
    public partial class EDLibrary
    {
        /// <summary>
        /// Runs a query whose values are passed as parameters @p0, @p1, ... and returns its rows.
        /// </summary>
        internal static DataTable ReadTable(string sql, params object[] values)
        {
            DataTable rows = new DataTable();
            try
            {
                using (SqlCommand cmd = new SqlCommand(sql, Engine.DBConnection))
                {
                    // Joins the running transaction so the query can see rows it has not yet
                    // committed.
                    if (Engine.TransactionInProgress) cmd.Transaction = Engine.Transaction;
                    for (int i = 0; i < values.Length; i++)
                        cmd.Parameters.AddWithValue("@p" + i.ToString(), values[i] ?? DBNull.Value);
                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                        adapter.Fill(rows);
                }
            }
            finally
            {
                // In the finally block, so it runs even when the query throws.
                Engine.CloseConnection();
            }
            return rows;
        }
    }
}
