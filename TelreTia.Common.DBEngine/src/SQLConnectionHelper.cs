using System;
using System.Data;
using System.Data.SqlClient;

namespace TelreTia.Common.DBEngine
{
	/// <summary>
	/// Holds the SQL connection of one thread and its (nested) transaction
	/// </summary>
	internal class SQLConnectionHelper : IDisposable
	{
		private readonly int m_ThreadID;
		private readonly string m_ConnectionString;
		private SqlConnection m_Connection;
		private SqlTransaction m_Transaction;
		private int m_TransactionsCount;

		public SQLConnectionHelper(int threadID, string connectionString)
		{
			m_ThreadID = threadID;
			m_ConnectionString = connectionString;
		}

		/// <summary>
		/// Gets the thread's connection, opened
		/// </summary>
		public SqlConnection Connection
		{
			get
			{
				if (m_Connection == null)
					m_Connection = new SqlConnection(m_ConnectionString);
				if (m_Connection.State != ConnectionState.Open)
					m_Connection.Open();
				return m_Connection;
			}
		}

		/// <summary>
		/// Gets the transaction in progress, or null
		/// </summary>
		public SqlTransaction Transaction
		{
			get { return m_Transaction; }
		}

		/// <summary>
		/// Gets how many BeginTransaction calls are not yet committed
		/// </summary>
		public int TransactionsCount
		{
			get { return m_TransactionsCount; }
		}

		/// <summary>
		/// Starts the transaction on the first call; later calls only nest
		/// </summary>
		public void BeginTransaction()
		{
			if (m_TransactionsCount == 0)
				m_Transaction = Connection.BeginTransaction();
			m_TransactionsCount++;
		}

		/// <summary>
		/// Commits the transaction when the outermost call commits
		/// </summary>
		public void CommitTransaction()
		{
			if (m_TransactionsCount == 0)
				return;
			m_TransactionsCount--;
			if (m_TransactionsCount == 0)
			{
				m_Transaction.Commit();
				m_Transaction = null;
			}
		}

		/// <summary>
		/// Rolls back the whole transaction, nested calls included
		/// </summary>
		public void RollbackTransaction()
		{
			if (m_TransactionsCount == 0)
				return;
			m_TransactionsCount = 0;
			m_Transaction.Rollback();
			m_Transaction = null;
		}

		public void Dispose()
		{
			if (m_Transaction != null)
				m_Transaction.Dispose();
			m_Transaction = null;
			m_TransactionsCount = 0;
			if (m_Connection != null)
				m_Connection.Dispose();
			m_Connection = null;
		}
	}
}
