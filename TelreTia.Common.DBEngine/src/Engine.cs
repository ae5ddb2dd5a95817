/*
 * Engine routes all database work through static helpers. Each query helper builds SQL text and
 * then takes one of two paths. If WebServiceAddrress is empty, it runs the text on the calling
 * thread's SqlConnection, held by a SQLConnectionHelper in m_SQLConnectionHelpers under the
 * managed thread id. Otherwise it passes the text through Encryptor.Encrypt to the WEBBO
 * BusinessObject. Every helper calls CloseConnection in finally, which only closes when no
 * transaction is open, so a BeginTransaction to CommitTransaction or RollbackTransaction span
 * keeps one connection across many helpers. Failed calls retry via the static m_RetriesCount, and
 * table column sets and PersistentObject column values are cached in Hashtables.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using System.Collections;
using System.Data;
using System.Drawing.Imaging;
using System.Threading;

namespace TelreTia.Common.DBEngine
{
	/// <summary>
	/// Its a helper class that can be used whenever ADO access to the Telretia DB is needed
	/// </summary>
	public class Engine
	{
		#region Private members
		/// <summary>
		/// Backing field for ConnectionString; it is only changed through that setter, which also
		/// resets the server name, the column cache and the per-thread helpers.
		/// </summary>
		private static string m_ConnectionString = string.Empty;

		/// <summary>
		/// A non-empty value switches every data helper below from the local SqlConnection path to
		/// the web service path; the check is always String.IsNullOrEmpty on the property.
		/// </summary>
		private static string m_WebServiceAddress = string.Empty;
		/// <summary>
		/// Passed as the first argument on every web service call so the service picks its own
		/// named connection.
		/// </summary>
		private static string m_WebConnectionName = "default";
		
		//resend request for which web service connection failed a count of '3' times
		private static int m_RetriesCount = 0;

		/// <summary>
		/// Maps a table name, with exact key match, to the Columns set built by GetColumns, so the
		/// system-table query runs once per table name.
		/// </summary>
		private static Hashtable m_RepositoryTables = new Hashtable();
		#endregion

		/// <summary>
		/// Every SQL text sent to the web service goes through Encryptor.Encrypt first; the local
		/// path sends plain text.
		/// </summary>
		public static EncryptorEx Encryptor = new EncryptorEx();

		#region Logging Utils
		/// <summary>
		/// Relative path used by LogDBEngineActivity; logging happens only while this names an
		/// existing file.
		/// </summary>
		public static string EngineLog = @"Logs\DBEngineLog.txt";
		#endregion
		
		/// <summary>
		/// Keyed by managed thread id, each thread gets its own SQLConnectionHelper and therefore
		/// its own connection and transaction state; adds and removes are done under SyncRoot.
		/// </summary>
		public static Hashtable m_SQLConnectionHelpers = new Hashtable();

		//whether I use or not a SQLCE database as intermediary database in Replication scenarios
		public static bool UseSQLCE = true;

		//keep the cached table columns when the connection string changes
		public static bool KeepRepositoryTables = false;

		//holds data about the engine
		public struct EngineInfo
		{
			/// <summary>
			/// Refreshed from the connection on every DBConnection access, and set to "N/A" when a
			/// web service address is assigned.
			/// </summary>
			public string DatabaseName;
			/// <summary>
			/// Not assigned anywhere in Engine; the address itself lives in m_WebServiceAddress.
			/// </summary>
			public string WebServiceAddress;
			/// <summary>
			/// Not assigned anywhere in Engine; WebConnectionName holds the value actually sent to
			/// the service.
			/// </summary>
			public string ConnectionName;
			/// <summary>
			/// Set to true by the WebServiceAddrress setter whatever value is assigned, including
			/// an empty string; routing never reads this flag.
			/// </summary>
			public bool ConnectedThroughWebService;
		}

		/// <summary>
		/// Static struct, so its fields are written in place on the shared instance and every
		/// thread sees the last write.
		/// </summary>
		public static EngineInfo EngineInformation;

		#region Replication support

		/// <summary>
		/// Null means the lookup has not run yet; once set, the value stays for the process,
		/// because the ConnectionString setter does not reset it.
		/// </summary>
		private static bool? m_IsReplicationSubscriber = new Nullable<bool>();
		/// <summary>
		/// Same tri-state memo as m_IsReplicationSubscriber, filled by IsReplicationPublication.
		/// </summary>
		private static bool? m_IsReplicationPublication = new Nullable<bool>();

		/// <summary>
		/// True when the current database appears as a merge subscriber on this server that is not
		/// also its own publisher.
		/// </summary>
		public static bool IsReplicationSubscriber
		{
			get
			{
				// Cached answer, so the query below runs at most once per process unless it
				// throws.
				if (m_IsReplicationSubscriber != null)
					return (bool) m_IsReplicationSubscriber;

				try
				{
					// Counts subscription rows for this server and database that have no
					// publication with the same publisher database and server. SELECT 0 covers
					// databases without the replication table, so the result is a count as text
					// and any value other than "0" means subscriber. It reads
					// DBConnection.Database, which throws when no connection string is set, for
					// example in web-only mode.
					string res = Engine.ExtecuteSQLReturnResult(
						"IF EXISTS (SELECT * FROM sysobjects where type = 'u' AND Name = 'sysmergesubscriptions')" +
						"SELECT Count(*) FROM sysmergesubscriptions WHERE subscriber_server = @@SERVERNAME " +
						"AND [db_Name] = '" + DBConnection.Database + "' " +
						"AND NOT EXISTS (SELECT * FROM sysmergepublications WHERE publisher_db = db_name and publisher = subscriber_server) " +
						"ELSE SELECT 0"); //if replication table does not exist
						
					// A count of 2 yields "2", which differs from "0" and gives true.
					m_IsReplicationSubscriber = (res != "0");
				}
				catch
				{
					// Any failure, including an empty connection string or a web service error, is
					// cached as false permanently.
					m_IsReplicationSubscriber = false;
				}
				return (bool) m_IsReplicationSubscriber;
			}
		}

		/// <summary>
		/// True when the current database is listed as a publisher_db and has subscription rows.
		/// </summary>
		public static bool IsReplicationPublication
		{
			get
			{
				// Memoized exactly like IsReplicationSubscriber.
				if (m_IsReplicationPublication != null)
					return (bool) m_IsReplicationPublication;
				try
				{
					// Counts subscription rows whose database is also a publication's
					// publisher_db; like the subscriber query it falls back to SELECT 0 when the
					// replication table is missing.
					string res = Engine.ExtecuteSQLReturnResult(
						"IF EXISTS (SELECT * FROM sysobjects where type = 'u' AND Name = 'sysmergesubscriptions')" +
						"SELECT Count(*) FROM sysmergesubscriptions " +
						" WHERE [db_Name] IN (SELECT [publisher_db] FROM sysmergepublications) " +
						"AND [db_Name] = '" + DBConnection.Database +
						"' ELSE SELECT 0");//if replication table does not exist

					// The count comes back as text; anything but "0" marks the database as a
					// publication.
					m_IsReplicationPublication = (res != "0");
				}
				catch
				{
					// Any error is remembered as false for the rest of the process.
					m_IsReplicationPublication = false;
				}
				return (bool)m_IsReplicationPublication;
			}
		}

		/// <summary>
		/// True when the database is either a publication or a subscriber.
		/// </summary>
		public static bool IsReplication
		{
			get
			{
				// The non-short-circuit | evaluates both properties, so the first access runs both
				// lookups.
				return IsReplicationPublication | IsReplicationSubscriber;
			}
		}

		#endregion

		#region SQL Server related infos

		/// <summary>
		/// Empty means not yet fetched; the ConnectionString setter clears it so the next read asks
		/// the new server.
		/// </summary>
		private static string m_SQLServerName = string.Empty;

		public static string SQLServerName
		{
			get 
			{ 
				// If the query returns an empty string, the field stays empty and the query runs
				// again on every read.
				if (string.IsNullOrEmpty(m_SQLServerName))
					m_SQLServerName = ExtecuteSQLReturnResult("SELECT @@SERVERNAME");
				return m_SQLServerName; 
			}
		}
		#endregion
		
		#region Public members
		/// <summary>
		/// Created on first WEBBO access and then reused.
		/// </summary>
		private static WEBBO.BusinessObject webbo = null;

		/// <summary>
		/// Gets/sets the URL of the WEB service through which data can be accessed
		/// </summary>
		public static string WebServiceAddrress
		{
			// An empty string means local mode.
			get { return m_WebServiceAddress; }
			set
			{
				// Assigning any value, even empty, marks EngineInformation as web-connected; local
				// or web routing still depends only on whether this string is empty.
				m_WebServiceAddress = value;
				EngineInformation.DatabaseName = "N/A";
				EngineInformation.ConnectedThroughWebService = true;
			}
		}

		/// <summary>
		/// Gets/sets the name of the connection from the web.config file used by 'TelreTiaWebServices'
		/// </summary>
		public static string WebConnectionName
		{
			// Read on each call, so changing it affects later calls immediately.
			get { return m_WebConnectionName; }
			set { m_WebConnectionName = value; }
		}
		
		/// <summary>
		/// Gets the TelreTia web service instance
		/// </summary>
		public static WEBBO.BusinessObject WEBBO
		{
			get
			{
				// Lazy creation; the instance is kept for the process.
				if (webbo == null)
				{
					webbo = new TelreTia.Common.DBEngine.WEBBO.BusinessObject();
					// The URL is copied once when the instance is created, so later changes to
					// WebServiceAddrress do not reach this cached object. ExecuteCommand builds a
					// fresh BusinessObject each time instead.
					webbo.Url = WebServiceAddrress;
				}
				return webbo;
			}
		}

		/// <summary>
		/// Gets/sets the connection string used by the ADO access
		/// </summary>
		public static string ConnectionString
		{
			// Raw string as last assigned; DBConnection refuses to work while it is null or empty.
			get { return m_ConnectionString; }
			set 
			{
				// Stored first so any helper created afterwards uses the new string.
				m_ConnectionString = value;
				// Forces SQLServerName to query the new server on next read.
				m_SQLServerName = String.Empty;
				// Column sets survive the change only when KeepRepositoryTables is set, for
				// example when both connections share the same schema.
				if (!KeepRepositoryTables)
					m_RepositoryTables.Clear();

				//try to close all connections
				m_SQLConnectionHelpers.Clear();
			}
		}

		/// <summary>
		/// Returns the calling thread's helper, creating and registering one on first use. Every
		/// caller passes Thread.CurrentThread.ManagedThreadId, and a new helper is always stored
		/// under the current thread's id.
		/// </summary>
		internal static SQLConnectionHelper GetSQLConnectionHelperOnThread(int threadID)
		{
			// The Hashtable is shared by all threads, so lookup and insert happen under one lock
			// to keep two helpers from being added for the same key.
			lock (m_SQLConnectionHelpers.SyncRoot)
			{
				SQLConnectionHelper connHelper = m_SQLConnectionHelpers[threadID] as SQLConnectionHelper;
				if (connHelper == null)
				{
					// The helper captures m_ConnectionString at this moment; a helper created
					// earlier keeps the string it was built with until CloseConnection removes it.
					connHelper = new SQLConnectionHelper(Thread.CurrentThread.ManagedThreadId, m_ConnectionString);

					m_SQLConnectionHelpers.Add(Thread.CurrentThread.ManagedThreadId, connHelper);
				}
				return connHelper;
			}
		}

		/// <summary>
		/// Gets number of SQL connections opened
		/// </summary>
		public static int CurrentSQLConnectionsCount
		{
			// Counts registered helpers, one per thread that has touched the connection and not
			// yet closed it; it is read without the lock.
			get
			{
				return m_SQLConnectionHelpers.Count;
			}
		}


		/// <summary>
		/// Returns a SqlConnection helper based on the connection string
		/// </summary>
		public static SqlConnection DBConnection
		{
			get
			{
				// Fails fast here rather than letting a helper be built with an empty string.
				if (String.IsNullOrEmpty(m_ConnectionString))
					throw new Exception("The connection string was not initialized!");

				// Gets or creates this thread's helper, so each thread works on its own connection
				// object.
				SQLConnectionHelper connHelper = GetSQLConnectionHelperOnThread(Thread.CurrentThread.ManagedThreadId);

				// Side effect: every access refreshes EngineInformation.DatabaseName from the live
				// connection.
				EngineInformation.DatabaseName = connHelper.Connection.Database;

				return connHelper.Connection;
			}
		}

		/// <summary>
		/// Closes all the open helper based connections 
		/// </summary>
		public static void CloseConnection()
		{
			// In web mode there is no local connection to close.
			if (!String.IsNullOrEmpty(WebServiceAddrress))
				return;

			// Calling this on a thread without a helper first creates one and then, if no
			// transaction is open, closes and removes it again.
			SQLConnectionHelper connHelper = GetSQLConnectionHelperOnThread(Thread.CurrentThread.ManagedThreadId);

			//be able to close the connection only if a transaction is not in progress
			if (!TransactionInProgress)
			{
				// Reached only when TransactionsCount is 0; inside a transaction the connection
				// stays open so later helpers reuse it.
				connHelper.Connection.Close();
				// Removal is locked because other threads may be adding helpers at the same time.
				lock (m_SQLConnectionHelpers.SyncRoot)
					m_SQLConnectionHelpers.Remove(Thread.CurrentThread.ManagedThreadId);

				//for sure
				connHelper.Dispose();

				// The count is read after removal, so it reflects the remaining threads.
				LogDBEngineActivity("Connection closed    Connections count: " + m_SQLConnectionHelpers.Count);
			}
		}

		/// <summary>
		/// Starts a database transaction
		/// </summary>
		public static void BeginTransaction()
		{
			// Transactions exist only on the local path; in web mode this is a no-op.
			if (!String.IsNullOrEmpty(WebServiceAddrress))
				return;

			// The transaction belongs to this thread's helper, so only helpers called on the same
			// thread take part in it.
			SQLConnectionHelper connHelper = GetSQLConnectionHelperOnThread(Thread.CurrentThread.ManagedThreadId);

			// Each call raises the helper's TransactionsCount, which the log line reports;
			// TransactionInProgress is true while it is above 0.
			connHelper.BeginTransaction();
			LogDBEngineActivity("BEGIN    transaction, transaction count = " + connHelper.TransactionsCount);
		}

		/// <summary>
		/// Commits a database transaction
		/// </summary>
		public static void CommitTransaction()
		{
			// No-op in web mode, matching BeginTransaction.
			if (!String.IsNullOrEmpty(WebServiceAddrress))
				return;

			SQLConnectionHelper connHelper = GetSQLConnectionHelperOnThread(Thread.CurrentThread.ManagedThreadId);

			// Lowers the helper's TransactionsCount; with two BeginTransaction calls, one commit
			// leaves the count at 1.
			connHelper.CommitTransaction();
			LogDBEngineActivity("COMMIT   transaction, transaction count = " + connHelper.TransactionsCount);
			// The separator line marks the end of the outermost transaction in the log.
			if (connHelper.TransactionsCount == 0)
				LogDBEngineActivity("-------------------------------------------");

			// Closes the connection only once the count is 0; with a count still at 1,
			// CloseConnection leaves it open.
			CloseConnection();
		}

		/// <summary>
		/// Rolls back a database transaction
		/// </summary>
		public static void RollbackTransaction()
		{
			// TransactionInProgress is checked first and looks up, or creates, this thread's
			// helper before the web-mode test runs.
			if (!TransactionInProgress || !String.IsNullOrEmpty(WebServiceAddrress))
				return;

			SQLConnectionHelper connHelper = GetSQLConnectionHelperOnThread(Thread.CurrentThread.ManagedThreadId);

			// The helper's own rollback logic decides the resulting TransactionsCount, which the
			// log line shows.
			connHelper.RollbackTransaction();
			LogDBEngineActivity("ROLLBACK transaction, transaction count = " + connHelper.TransactionsCount);
			if (connHelper.TransactionsCount == 0)
				LogDBEngineActivity("-------------------------------------------");

			// As with commit, the connection closes only when no transaction remains on this
			// thread.
			CloseConnection();
		}

		/// <summary>
		/// Per-thread answer: true only while this thread's helper has a positive
		/// TransactionsCount.
		/// </summary>
		public static bool TransactionInProgress
		{
			get
			{
				// Like every helper lookup, this creates a helper for the thread if it has none
				// yet.
				SQLConnectionHelper connHelper = GetSQLConnectionHelperOnThread(Thread.CurrentThread.ManagedThreadId);
				return connHelper.TransactionsCount > 0;
			}
		}
		
		/// <summary>
		/// Returns the a transaction object associated with a connection
		/// </summary>
		public static SqlTransaction Transaction
		{
			// Commands below attach this value only when it is not null, so they run outside any
			// transaction when none was begun.
			get
			{ 
				SQLConnectionHelper connHelper = GetSQLConnectionHelperOnThread(Thread.CurrentThread.ManagedThreadId);
				return connHelper.Transaction;
			}
		}
	
		/// <summary>
		/// Calculates the sum of a numerical column for the given table and criteria
		/// </summary>
		/// <param name="tableName">table name for which sum should be calculated</param>
		/// <param name="sumField">column name for which sum is calculated</param>
		/// <param name="criteria">Selection criteria </param>
		/// <returns>sum of a numerical column for the given table and criteria</returns>
		public static decimal GetSum(string tableName, string sumField, string criteria)
		{	
			// Each helper from here follows one pattern: build text, run it locally or through the
			// web service, reset m_RetriesCount on success, retry on failure, and close in
			// finally.
			decimal result;

			// WHERE is always appended, so criteria must be a non-empty condition here.
			// isnull(sum(...),0) turns a sum over no matching rows into 0 instead of DBNull, so
			// Convert.ToDecimal always receives a number.
			string sqlQuery = "SELECT isnull(sum(" + sumField + "),0) FROM " + tableName + " WHERE " + criteria;

			try
			{
				//if local execute the query here else call WEB service
				if (String.IsNullOrEmpty(WebServiceAddrress))
				{
					SqlCommand comm = new SqlCommand();
					comm.Connection = DBConnection;
					comm.CommandType = CommandType.Text;
					comm.CommandText = sqlQuery;
					// A command on a connection with a pending local transaction must carry that
					// transaction, or SqlCommand refuses to run it.
					if (Transaction != null)
						comm.Transaction = Transaction;

					result = Convert.ToDecimal(comm.ExecuteScalar());
					// Success resets the shared counter so the next failure, in any helper, gets a
					// full set of retries.
					m_RetriesCount = 0;
				}
				else
				{
					try
					{
						// The service returns a DataSet; the scalar is the first cell of its first
						// table.
						result = Convert.ToDecimal(WEBBO.GetData(WebConnectionName, Encryptor.Encrypt(sqlQuery)).Tables[0].Rows[0][0]);
						m_RetriesCount = 0;
					}
					catch (Exception ex)
					{
						// Wrapping does not stop the retry: the outer catch below receives this
						// exception too.
						throw new Exception("An error has occured while trying to read from database!", ex);
					}
				}
			}
			catch (Exception ex)
			{
				// Retries recurse with the same arguments. m_RetriesCount goes from 0 to 1, 2 and
				// 3, so there are up to four attempts with 200 ms between them. The fourth failure
				// resets the counter to 0 and rethrows. The counter is one static field shared by
				// all helpers and threads.
				if (m_RetriesCount < 3)//retry 3 times to connect
				{
					Thread.Sleep(200);
					m_RetriesCount++;
					return GetSum(tableName, sumField, criteria);
				}
				m_RetriesCount = 0;
				throw ex;
			}
			finally
			{
				// Runs after every attempt, including each nested retry, so each attempt outside a
				// transaction starts from a freshly created helper.
				CloseConnection();
			}

			return result;
		}

		/// <summary>
		/// Evaluates an aggregate function on a column of the given table using the specified criteria
		/// </summary>
		/// <param name="function">SQL aggregate function name</param>
		/// <param name="tableName">table name on which the function is evaluated</param>
		/// <param name="field">column name passed to the function</param>
		/// <param name="criteria">Selection criteria </param>
		/// <returns>the result of the aggregate function</returns>
		public static object GetAgregateFunction(string function, string tableName, string field, string criteria)
		{
			// Unlike GetSum there is no isnull wrapper, so the raw scalar is returned, for example
			// DBNull.Value locally when MAX or MIN finds no rows.
			object result;

			// function and field are placed into the SQL unchanged, for example "AVG" and "Price"
			// give SELECT AVG(Price); criteria must be non-empty because WHERE is always added.
			string sqlQuery = "SELECT " + function + "(" + field + ") FROM " + tableName + " WHERE " + criteria;

			try
			{
				//if local execute the query here else call WEB service
				if (String.IsNullOrEmpty(WebServiceAddrress))
				{
					SqlCommand comm = new SqlCommand();
					comm.Connection = DBConnection;
					comm.CommandType = CommandType.Text;
					comm.CommandText = sqlQuery;
					if (Transaction != null)
						comm.Transaction = Transaction;

					// Returned as object, typed by the server, for example int for COUNT or
					// decimal for a decimal SUM.
					result = comm.ExecuteScalar();
					m_RetriesCount = 0;
				}
				else
				{
					try
					{
						// The web path returns the first cell as typed in the DataSet, DBNull
						// included.
						result = WEBBO.GetData(WebConnectionName, Encryptor.Encrypt(sqlQuery)).Tables[0].Rows[0][0];
						m_RetriesCount = 0;
					}
					catch (Exception ex)
					{
						throw new Exception("An error has occured while trying to read from database!", ex);
					}
				}
			}
			catch (Exception ex)
			{
				// Same shared four-attempt retry as GetSum.
				if (m_RetriesCount < 3)//retry 3 times to connect
				{
					Thread.Sleep(200);
					m_RetriesCount++;
					return GetAgregateFunction(function, tableName, field, criteria);
				}
				m_RetriesCount = 0;
				throw ex;
			}
			finally
			{
				CloseConnection();
			}		

			return result;
		}

		/// <summary>
		/// Counts the records in a given table
		/// </summary>
		/// <param name="tableName">tableName for which count is calculated</param>
		/// <param name="criteria">Selection criteria </param>
		/// <returns>number of the records from the selected table exluding the ones specified by criteria</returns>
		public static int GetCount(string tableName, string criteria)
		{
			// count(*) always returns one row, so the conversion below never sees null.
			int result;

			// Here criteria is optional: null or empty counts the whole table.
			string sqlQuery = "SELECT count(*) FROM " + tableName + (string.IsNullOrEmpty(criteria) ? string.Empty : " WHERE " + criteria);
			
			try
			{
				//if local execute the query here else call WEB service
				if (String.IsNullOrEmpty(WebServiceAddrress))
				{
					SqlCommand comm = new SqlCommand();
					comm.Connection = DBConnection;
					comm.CommandType = CommandType.Text;
					comm.CommandText = sqlQuery;
					if (Transaction != null)
						comm.Transaction = Transaction;

					// ExecuteScalar boxes count(*) as int, so this conversion only unboxes it.
					result = Convert.ToInt32(comm.ExecuteScalar());
					m_RetriesCount = 0;
				}
				else
				{
					try
					{
						result = Convert.ToInt32(WEBBO.GetData(WebConnectionName, Encryptor.Encrypt(sqlQuery)).Tables[0].Rows[0][0]);
						m_RetriesCount = 0;
					}
					catch (Exception ex)
					{
						throw new Exception("An error has occured while trying to read from database!", ex);
					}
				}
			}
			catch (Exception ex)
			{
				// Same retry scheme; an error inside a transaction still retries on the same
				// thread's open connection.
				if (m_RetriesCount < 3)//retry 3 times to connect
				{
					Thread.Sleep(200);
					m_RetriesCount++;
					return GetCount(tableName, criteria);
				}
				m_RetriesCount = 0;
				throw ex;
			}
			finally
			{
				CloseConnection();
			}

			return result;
		}

		/// <summary>
		/// Checks if a record with the specified criteria exists in a given table
		/// </summary>
		/// <param name="tableName">table name for which existence is evaluated</param>
		/// <param name="criteria">SQL condition</param>
		/// <returns>true if record exists or false otherwise</returns>
		public static bool Exists(string tableName, string criteria)
		{
			bool result;

			// The server answers with the text 'true' or 'false', which Convert.ToBoolean parses;
			// empty criteria tests whether the table has any row at all.
			string sqlQuery = "IF EXISTS (SELECT * FROM " + tableName + (string.IsNullOrEmpty(criteria) ? string.Empty : " WHERE " + criteria) +
				") SELECT 'true' ELSE SELECT 'false'";

			try
			{
				//if local execute the query here else call WEB service
				if (String.IsNullOrEmpty(WebServiceAddrress))
				{
					SqlCommand comm = new SqlCommand();
					comm.Connection = DBConnection;
					comm.CommandType = CommandType.Text;
					comm.CommandText = sqlQuery;
					if (Transaction != null)
						comm.Transaction = Transaction;

					// Convert.ToBoolean accepts the returned string "true" or "false"
					// case-insensitively.
					result = Convert.ToBoolean(comm.ExecuteScalar());
					m_RetriesCount = 0;
				}
				else
				{
					try
					{
						result = Convert.ToBoolean(WEBBO.GetData(WebConnectionName, Encryptor.Encrypt(sqlQuery)).Tables[0].Rows[0][0]);
						m_RetriesCount = 0;
					}
					catch (Exception ex)
					{
						throw new Exception("An error has occured while trying to read from database!", ex);
					}
				}
			}
			catch (Exception ex)
			{
				// Same four-attempt retry as the other helpers.
				if (m_RetriesCount < 3)//retry 3 times to connect
				{
					Thread.Sleep(200);
					m_RetriesCount++;
					return Exists(tableName, criteria);
				}
				m_RetriesCount = 0;
				throw ex;
			}
			finally
			{
				CloseConnection();
			}

			return result;
		}

		/// <summary>
		/// Gets the maximum value for a column in a given table using the specify criteria
		/// </summary>
		/// <param name="tableName">table name from which the maximum value is determined</param>
		/// <param name="field">table column name from which to determine the maximum value</param>
		/// <param name="criteria">the SQL condition</param>
		/// <returns>the maximum value</returns>
		public static string GetMax(string tableName, string field, string criteria)
		{
			string max;

			// criteria is optional; with no matching rows MAX yields NULL.
			string sqlQuery = "SELECT max(" + field + ") FROM " + tableName + (string.IsNullOrEmpty(criteria) ? string.Empty : " WHERE " + criteria); 
			try
			{
				//if local execute the query here else call WEB service
				if (String.IsNullOrEmpty(WebServiceAddrress))
				{
					SqlCommand comm = new SqlCommand();
					comm.Connection = DBConnection;
					comm.CommandType = CommandType.Text;
					comm.CommandText = sqlQuery;
					if (Transaction != null)
						comm.Transaction = Transaction;

					// Convert.ToString turns DBNull into an empty string, so an empty result means
					// no rows; other values are formatted as text in the current culture.
					max = Convert.ToString(comm.ExecuteScalar());
					m_RetriesCount = 0;
				}
				else
				{
					try
					{
						// Same conversion on the web path, so both paths return "" for no rows.
						max = Convert.ToString(WEBBO.GetData(WebConnectionName, Encryptor.Encrypt(sqlQuery)).Tables[0].Rows[0][0]);
						m_RetriesCount = 0;
					}
					catch (Exception ex)
					{
						throw new Exception("An error has occured while trying to read from database!", ex);
					}
				}
			}
			catch (Exception ex)
			{
				// Same shared four-attempt retry.
				if (m_RetriesCount < 3)//retry 3 times to connect
				{
					Thread.Sleep(200);
					m_RetriesCount++;
					return GetMax(tableName, field, criteria);
				}
				m_RetriesCount = 0;
				throw ex;
			}
			finally
			{
				CloseConnection();
			}

			return max;
		}

		/// <summary>
		/// Gets the minimum value for a column in a given table using the specify criteria
		/// </summary>
		/// <param name="tableName">table name from which the minimum value is determined</param>
		/// <param name="field">table column name from which to determine the minimum value</param>
		/// <param name="criteria">the SQL condition</param>
		/// <returns>the minimum value</returns>
		public static string GetMin(string tableName, string field, string criteria)
		{
			string min;

			// Mirror of GetMax using MIN; criteria optional, and no rows give "".
			string sqlQuery = "SELECT min(" + field + ") FROM " + tableName + (string.IsNullOrEmpty(criteria) ? string.Empty : " WHERE " + criteria); 
			try
			{
				//if local execute the query here else call WEB service
				if (String.IsNullOrEmpty(WebServiceAddrress))
				{
					SqlCommand comm = new SqlCommand();
					comm.Connection = DBConnection;
					comm.CommandType = CommandType.Text;
					comm.CommandText = sqlQuery;
					if (Transaction != null)
						comm.Transaction = Transaction;

					// DBNull becomes "" through Convert.ToString.
					min = Convert.ToString(comm.ExecuteScalar());
					m_RetriesCount = 0;
				}
				else
				{
					try
					{
						// The web path converts the first cell the same way as the local path.
						min = Convert.ToString(WEBBO.GetData(WebConnectionName, Encryptor.Encrypt(sqlQuery)).Tables[0].Rows[0][0]);
						m_RetriesCount = 0;
					}
					catch (Exception ex)
					{
						throw new Exception("An error has occured while trying to read from database!", ex);
					}
				}
			}
			catch (Exception ex)
			{
				// Same shared four-attempt retry.
				if (m_RetriesCount < 3)//retry 3 times to connect
				{
					Thread.Sleep(200);
					m_RetriesCount++;
					return GetMin(tableName, field, criteria);
				}
				m_RetriesCount = 0;
				throw ex;
			}
			finally
			{
				CloseConnection();
			}

			return min;
		}
		
		/// <summary>
		/// Determines the next available reference number in a given table
		/// </summary>
		/// <param name="tableName">table name from which the reference number is determined</param>
		/// <param name="parentID">order branch ID</param>
		/// <returns>the next available reference number</returns>
		public static long GetNextRefNo(string tableName, int parentID)
		{
			// Defaults to true, so on a replication subscriber the identity-based path is chosen.
			return GetNextRefNo(tableName, parentID, true);
		}

		/// <summary>
		/// Returns the next reference number, taken either from the table's identity or from the
		/// GetNextFreeRefNo procedure.
		/// </summary>
		public static long GetNextRefNo(string tableName, int parentID, bool useIDAsRefNo)
		{
			long value;

			try
			{
				// On a subscriber with useIDAsRefNo, parentID is ignored and the table's identity
				// seed decides.
				if (IsReplicationSubscriber && useIDAsRefNo)
				{
					// If a row already holds IDENT_CURRENT, the next number is one past it:
					// identity 41 with row 41 present gives 42. If no such row exists, as after a
					// reseed or in an empty table, the current identity itself is returned. This
					// goes through ExtecuteSQLReturnResult, which has its own retry and close.
					value = Convert.ToInt32(ExtecuteSQLReturnResult(
						"IF EXISTS (SELECT * FROM " + tableName + " WHERE ID = IDENT_CURRENT('" + tableName + "')) " +
						"SELECT IDENT_CURRENT('" + tableName + "') + 1 ELSE SELECT IDENT_CURRENT('" + tableName + "')"));
				}
				else
				{
					//if local execute the query here else call WEB service
					if (String.IsNullOrEmpty(WebServiceAddrress))
					{
						SqlCommand comm = new SqlCommand();
						comm.Connection = DBConnection;
						comm.CommandType = CommandType.StoredProcedure;
						// The number comes from the GetNextFreeRefNo procedure, called with
						// @TableName and @ParentID as typed parameters.
						comm.CommandText = "GetNextFreeRefNo";
						comm.Parameters.AddWithValue("@TableName", tableName);
						comm.Parameters.AddWithValue("@ParentID", parentID);
						if (Transaction != null)
							comm.Transaction = Transaction;

						value = Convert.ToInt64(comm.ExecuteScalar());
						m_RetriesCount = 0;
					}
					else
					{
						// The web call only carries SQL text, so both values are written inline
						// into an EXECUTE statement.
						string procedure = "EXECUTE GetNextFreeRefNo @TableName = " + tableName + ", @ParentID = " + parentID;
						try
						{
							value = Convert.ToInt64(WEBBO.GetData(WebConnectionName, Encryptor.Encrypt(procedure)).Tables[0].Rows[0][0]);
							m_RetriesCount = 0;
						}
						catch (Exception ex)
						{
							throw new Exception("An error has occured while trying to read from database!", ex);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Retries repeat the whole method, so IsReplicationSubscriber is re-read, though
				// it is already memoized.
				if (m_RetriesCount < 3)//retry 3 times to connect
				{
					Thread.Sleep(200);
					m_RetriesCount++;
					return GetNextRefNo(tableName, parentID, useIDAsRefNo);
				}
				m_RetriesCount = 0;
				throw ex;
			}
			finally
			{
				CloseConnection();
			}

			return value;
		}

		/// <summary>
		/// Determines the first ID from the specified table using a criteria
		/// </summary>
		/// <param name="tableName">table name from which the ID is determined</param>
		/// <param name="criteria">the SQL condition</param>
		/// <returns>the first ID from the specified table</returns>
		public static int GetFirstIDByCriteria(string tableName, string criteria)
		{
			int ID;

			// With no ORDER BY, "first" is whatever row the server returns first; criteria must be
			// non-empty.
			string sqlQuery = "SELECT ID FROM " + tableName + " WHERE " + criteria;
			try
			{
				//if local execute the query here else call WEB service
				if (String.IsNullOrEmpty(WebServiceAddrress))
				{
					SqlCommand comm = new SqlCommand();
					comm.Connection = DBConnection;
					comm.CommandType = CommandType.Text;
					comm.CommandText = sqlQuery;
					if (Transaction != null)
						comm.Transaction = Transaction;

					// No matching row makes ExecuteScalar return null, and Convert.ToInt32(null)
					// gives 0, so 0 locally means not found.
					ID = Convert.ToInt32(comm.ExecuteScalar());
					m_RetriesCount = 0;
				}
				else
				{
					try
					{
						// On the web path an empty result has no Rows[0]; the resulting exception
						// is wrapped, retried, and finally thrown.
						ID = Convert.ToInt32(WEBBO.GetData(WebConnectionName, Encryptor.Encrypt(sqlQuery)).Tables[0].Rows[0][0]);
						m_RetriesCount = 0;
					}
					catch (Exception ex)
					{
						throw new Exception("An error has occured while trying to read from database!", ex);
					}
				}
			}
			catch (Exception ex)
			{
				// Same shared four-attempt retry.
				if (m_RetriesCount < 3)//retry 3 times to connect
				{
					Thread.Sleep(200);
					m_RetriesCount++;
					return GetFirstIDByCriteria(tableName, criteria);
				}
				m_RetriesCount = 0;
				throw ex;
			}
			finally
			{
				CloseConnection();
			}

			return ID;
		}


		/// <summary>
		/// Executes a given sql command
		/// </summary>
		/// <param name="cmd">sql command</param>
		public static void ExecuteCommand(SqlCommand cmd)
		{
			try
			{
				//if local execute the query here else call WEB service
				if (String.IsNullOrEmpty(WebServiceAddrress))
				{
					// The caller's command is bound to this thread's connection, and to its
					// transaction when one is open, overwriting whatever connection it had.
					cmd.Connection = DBConnection;
					if (Transaction != null)
						cmd.Transaction = Transaction;

					// ExecuteScalar is used only to run the command; any returned value is
					// discarded.
					cmd.ExecuteScalar();
					m_RetriesCount = 0;
				}
				else
				{
					// A new BusinessObject is built with the current address on each call rather
					// than reusing the cached WEBBO instance.
					WEBBO.BusinessObject bo = new WEBBO.BusinessObject();
					bo.Url = WebServiceAddrress;
					bo.Execute(WebConnectionName, Encryptor.Encrypt(cmd.CommandText));
					m_RetriesCount = 0;
				}
			}
			catch(Exception ex)
			{
				// The retry call is not returned; if it succeeds, control falls through to this
				// frame's finally, and if it exhausts the counter, its exception propagates out
				// through here.
				if (m_RetriesCount < 3)//retry 3 times to connect
				{
					Thread.Sleep(200);
					m_RetriesCount++;
					ExecuteCommand(cmd);
				}
				else
				{
					m_RetriesCount = 0;
					throw ex;
				}
			}
			finally
			{
				CloseConnection();
			}
		}

		/// <summary>
		/// Executes a given query and returns the result
		/// </summary>
		/// <param name="queryText">sql query</param>
		/// <returns>result of the query execution</returns>
		/// <remarks>If the query contains more than one column, only first one is returned as result</remarks>
		public static string ExtecuteSQLReturnResult(string queryText)
		{
			// Returns the first column of the first row as text, or an empty string when there is
			// no row or the value is NULL.
			object result;

			try
			{
				//if local execute the query here else call WEB service
				if (String.IsNullOrEmpty(WebServiceAddrress))
				{
					SqlCommand comm = new SqlCommand();
					comm.Connection = DBConnection;
					comm.CommandType = CommandType.Text;
					comm.CommandText = queryText;
					if (Transaction != null)
						comm.Transaction = Transaction;

					result = comm.ExecuteScalar();
					
					m_RetriesCount = 0;
				}
				else
				{
					try
					{
						DataTable dt = WEBBO.GetData(WebConnectionName, Encryptor.Encrypt(queryText)).Tables[0];

						// Checks the row count explicitly so an empty result becomes null instead
						// of an index error.
						if (dt.Rows.Count > 0)
							result = dt.Rows[0][0];
						else
							result = null;

						m_RetriesCount = 0;
					}
					catch (Exception ex)
					{
						throw new Exception("An error has occured while trying to read from database!", ex);
					}
				}
			}
			catch (Exception ex)
			{
				// Because the replication and server-name lookups call this method, they share the
				// same retry counter.
				if (m_RetriesCount < 3)//retry 3 times to connect
				{
					Thread.Sleep(200);
					m_RetriesCount++;
					return ExtecuteSQLReturnResult(queryText);
				}
				m_RetriesCount = 0;
				throw ex;
			}
			finally
			{
				CloseConnection();
			}

			// Convert.ToString(DBNull.Value) is "", so NULL cells and missing rows give the same
			// result.
			return (result == null ? string.Empty : Convert.ToString(result));
		}

		/// <summary>
		/// Executes a given query and returns results as a dataset
		/// </summary>
		/// <param name="queryText">sql query</param>
		/// <returns>result of the query execution as a dataset</returns>
		public static DataSet ExtecuteSQLReturnDataset(string queryText)
		{
			// Every result set of queryText becomes one table in ds; statements like DECLARE,
			// SELECT INTO and DROP produce none, which lets the paging helpers read the final
			// SELECT as Tables[0].
			DataSet ds = new DataSet();

			try
			{
				//if local execute the query here else call WEB service
				if (String.IsNullOrEmpty(WebServiceAddrress))
				{
					// SqlDataAdapter.Fill opens a closed connection itself and restores its state
					// afterwards.
					SqlDataAdapter adapter = new SqlDataAdapter();
					adapter.SelectCommand = new SqlCommand(queryText, DBConnection);
					// Uses TransactionInProgress rather than a null check on Transaction; both ask
					// this thread's helper.
					if (TransactionInProgress)
						adapter.SelectCommand.Transaction = Transaction;
					
					adapter.Fill(ds);
					m_RetriesCount = 0;
				}
				else
				{
					try
					{
						// The service's DataSet replaces the empty one created above.
						ds = WEBBO.GetData(WebConnectionName, Encryptor.Encrypt(queryText));
						m_RetriesCount = 0;
					}
					catch (Exception ex)
					{
						throw new Exception("An error has occured while trying to read from database!", ex);
					}
				}
			}
			catch (Exception ex)
			{
				// Same shared four-attempt retry as the scalar helpers.
				if (m_RetriesCount < 3)//retry 3 times to connect
				{
					Thread.Sleep(200);
					m_RetriesCount++;
					return ExtecuteSQLReturnDataset(queryText);
				}
				m_RetriesCount = 0;
				throw ex;
			}
			finally
			{
				CloseConnection();
			}

			return ds;
		}

		/// <summary>
		/// Retrieves value for a specific setting
		/// </summary>
		/// <param name="departmentID">id of the department for which settings will be retrieved</param>
		/// <param name="settingName">setting name</param>
		/// <returns>returns the setting value</returns>
		public static string GetDBSettings(int departmentID, string settingName, string defaultValue)
		{
			// Returns a department's value for a setting, falling back to the global row and then
			// to defaultValue.
			object value;

			//be carefull for performace:  if the settings is not bord setting that exist only for departmetn 0 search also for department 0 (TN, SS on/off settings)
			//get setting order by departmentID DESC because of order duplicates in AppSettings table
			string sqlQuery = "SELECT Value FROM AppSettings WHERE Name = '" + (settingName ?? string.Empty).Replace("'", "''") + 
				"' AND (DepartmentID = " + departmentID + " OR DepartmentID IS null) ORDER BY DepartmentID DESC";

			// Single quotes in settingName are doubled to keep the literal intact. Rows for the
			// department and rows with NULL DepartmentID both match. SQL Server sorts NULL lowest,
			// so DESC puts the department row first and the scalar picks it: department 5 with
			// rows (5,'A') and (NULL,'B') returns 'A'.
			try
			{
				//if local execute the query here else call WEB service
				if (String.IsNullOrEmpty(WebServiceAddrress))
				{
					SqlCommand comm = new SqlCommand();
					comm.Connection = DBConnection;
					comm.CommandType = CommandType.Text;
					comm.CommandText = sqlQuery;
					if (Transaction != null)
						comm.Transaction = Transaction;

					value = comm.ExecuteScalar();
					m_RetriesCount = 0;
				}
				else
				{
					try
					{
						DataTable dt = WEBBO.GetData(WebConnectionName, Encryptor.Encrypt(sqlQuery)).Tables[0];

						// Empty results become null here, matching what ExecuteScalar returns
						// locally.
						if (dt.Rows.Count > 0)
							value = dt.Rows[0][0];
						else
							value = null;

						m_RetriesCount = 0;
					}
					catch (Exception ex)
					{
						throw new Exception("An error has occured while trying to read from database!", ex);
					}
				}
			}
			catch (Exception ex)
			{
				// Same shared four-attempt retry.
				if (m_RetriesCount < 3)//retry 3 times to connect
				{
					Thread.Sleep(200);
					m_RetriesCount++;
					return GetDBSettings(departmentID, settingName, defaultValue);
				}
				m_RetriesCount = 0;
				throw ex;
			}
			finally
			{
				CloseConnection();
			}

			// Null, DBNull or whitespace-only values all fall back to defaultValue; other values
			// are returned untrimmed.
			return (value != null && (!value.ToString().Trim().Equals(string.Empty)) ? Convert.ToString(value) : defaultValue);
		}

		/// <summary>
		/// Returns all the columns from a given table
		/// </summary>
		/// <param name="sTableName">table name from which to retrieve columns</param>
		/// <returns>collection of Column objects</returns>
		public static Columns GetColumns(string sTableName)
		{
			// A cache hit skips the database entirely; the key is the table name exactly as
			// passed, so different casing causes a separate load.
			Columns cols = (Columns)m_RepositoryTables[sTableName];
			if (cols == null)
			{
				cols = new Columns();
				// Reads column metadata from system tables in column order. It skips the
				// rowversion, rowguid and hostname columns, and reports a column as Identity when
				// its status equals 128. The Default text comes from syscomments through the
				// column's default id.
				string sqlQuery = "SELECT syscolumns.name AS Name, systypes.type AS Type, syscolumns.length AS Length, " +
					" cast(syscolumns.isnullable as bit) AS AllowNull, CAST((CASE syscolumns.status WHEN 128 THEN 1 ELSE 0 END) AS bit) AS [Identity], syscomments.text AS [Default] " +
					" FROM syscolumns INNER JOIN " +
					" systypes ON syscolumns.xusertype = systypes.xusertype INNER JOIN " +
					" sysobjects ON syscolumns.id = sysobjects.id LEFT OUTER JOIN " +
					" syscomments ON cdefault = syscomments.id " +
					" WHERE sysobjects.name = '" + (sTableName ?? string.Empty).Replace("'", "''") + "' AND syscolumns.name <> 'rowversion' AND syscolumns.name <> 'rowguid' AND syscolumns.name <> 'hostname'" + 
					" ORDER BY syscolumns.colid";

				DataTable dt = new DataTable();
				SqlDataAdapter adapter = new SqlDataAdapter();

				//if local execute the query here else call WEB service
				if (String.IsNullOrEmpty(WebServiceAddrress))
				{
					// No retry here; an exception escapes before CloseConnection on this path.
					adapter.SelectCommand = new SqlCommand(sqlQuery, DBConnection);
					if (TransactionInProgress)
						adapter.SelectCommand.Transaction = Transaction;

					adapter.Fill(dt);

					// Closes only after a successful Fill.
					CloseConnection();
				}
				else
				{
					try
					{
						dt = WEBBO.GetData(WebConnectionName, Encryptor.Encrypt(sqlQuery)).Tables[0];
					}
					catch (Exception ex)
					{
						throw new Exception("An error has occured while trying to read from database!", ex);
					}
				}

				object defaultValue;
				for (int i = 0; i < dt.Rows.Count; i++)
				{
					// Index 5 is the [Default] column of the query above; columns without a
					// default stay DBNull.
					defaultValue = dt.Rows[i][5];
					if (defaultValue != DBNull.Value)
					{
						// All single quotes are removed, then one character is cut from each end:
						// "('abc')" gives "(abc)" and then "abc", while "((0))" gives "(0)".
						defaultValue = defaultValue.ToString().Replace("'", String.Empty);
						defaultValue = defaultValue.ToString().Substring(1, defaultValue.ToString().Length - 2);
					}

					// Names are lower-cased so later lookups in Columns must use lower case.
					Column column = new Column(dt.Rows[i][0].ToString().ToLower(), Convert.ToInt32(dt.Rows[i][1]), Convert.ToInt32(dt.Rows[i][2]),
					Convert.ToBoolean(dt.Rows[i][3]), Convert.ToBoolean(dt.Rows[i][4]), defaultValue);
					cols.Add(column);
				}

				dt = null;
				adapter = null;

				// An unknown table yields no rows and throws before caching, so each call for it
				// queries again.
				if (cols.Count == 0)
					throw new Exception("Invalid table name - " + sTableName + "!");

				//keep columns for this table in memory
				if (!m_RepositoryTables.ContainsKey(sTableName))
					m_RepositoryTables.Add(sTableName, cols);

				// Both the first load and a cache hit return cols.Clone() rather than the stored
				// instance.
				return cols.Clone();

			}
			else
			{
				return cols.Clone();
			}
		}
		
		/// <summary>
		/// Deletes records in a given table where specified criteria is fulfilled
		/// </summary>
		/// <param name="tableName">table from which records should be deleted</param>
		/// <param name="criteria">delete criteria</param>
		/// <returns>number of the records deleted from the specified table</returns>
		public static int DeleteRecords(string tableName, string criteria)
		{
			// Unlike the other helpers, this has no retry: a failure closes the connection and
			// rethrows immediately.
			int count = 0;

			// WHERE is always added, so criteria must be a non-empty condition.
			string sqlQuery = "DELETE FROM " + tableName + " WHERE " + criteria;
			try
			{
				//if local execute the query here else call WEB service
				if (String.IsNullOrEmpty(WebServiceAddrress))
				{
					SqlCommand comm = new SqlCommand();
					comm.Connection = DBConnection;
					comm.CommandType = CommandType.Text;
					comm.CommandText = sqlQuery;
					if (Transaction != null)
						comm.Transaction = Transaction;

					// The affected-row count is returned only on the local path.
					count = comm.ExecuteNonQuery();
				}
				else
				{
					try
					{
						// On the web path the statement runs through GetData and its result is not
						// read, so the method returns 0.
						WEBBO.GetData(WebConnectionName, Encryptor.Encrypt(sqlQuery));
					}
					catch (Exception ex)
					{
						throw new Exception("An error has occured while trying to read from database!", ex);
					}
				}
			}
			catch (Exception exc)
			{
				CloseConnection();
				throw exc;
			}
			finally
			{
				CloseConnection();
			}
			
			return count;
		}

		/// <summary>
		/// Retrieves creation datetime for a given database
		/// </summary>
		/// <returns>the savint datetime</returns>
		public static DateTime DBDate
		{
			get
			{
				// Reads the database's crdate, its creation time, from master..sysdatabases.
				DateTime crDate;

				// Uses DBConnection.Database even when the web path runs, so a connection string
				// must be set in web mode too.
				string sqlQuery = "SELECT crdate FROM master..sysdatabases WHERE Name = '" + DBConnection.Database + "'";
				try
				{
					//if local execute the query here else call WEB service
					if (String.IsNullOrEmpty(WebServiceAddrress))
					{
						SqlCommand comm = new SqlCommand();
						comm.Connection = DBConnection;
						comm.CommandType = CommandType.Text;
						comm.CommandText = sqlQuery;
						if (Transaction != null)
							comm.Transaction = Transaction;

						crDate = Convert.ToDateTime(comm.ExecuteScalar());
					}
					else
					{
						try
						{
							crDate = Convert.ToDateTime(WEBBO.GetData(WebConnectionName, Encryptor.Encrypt(sqlQuery)).Tables[0].Rows[0][0]);
						}
						catch (Exception ex)
						{
							throw new Exception("An error has occured while trying to read from database!", ex);
						}
					}
				}
				catch (Exception ex)
				{
					// Errors are rethrown without retry.
					throw ex;
				}
				finally
				{
					CloseConnection();
				}

				return crDate;
			}
		}

		#endregion

		#region Logging functions
		/// <summary>
		/// Logs a specific activity into the internal log file if such a file is specified
		/// </summary>
		/// <param name="log">activity to log</param>
		public static void LogDBEngineActivity(string log)
		{
			// An empty path disables logging without touching the disk.
			if (EngineLog == String.Empty)
				return;

			try
			{
				// The log file must already exist; it is never created here.
				FileInfo fileInfo = new FileInfo(EngineLog);
				if (!fileInfo.Exists)
				{
					// A missing file clears EngineLog, so every later call returns at the first
					// check until the path is set again.
					EngineLog = String.Empty;
					return;
				}

				StreamWriter sw = fileInfo.AppendText();
				// The thread id is padded to three digits, thread 7 becoming "007", and the
				// timestamp carries five fractional-second digits.
				sw.WriteLine("[THREAD: " + Thread.CurrentThread.ManagedThreadId.ToString("000") + "] \t" + log + " - " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss fffff"));
				sw.Close();
			}
			catch { }
		}
		#endregion

		/// <summary>
		/// Creates and saves an image starting from a series of bytes
		/// </summary>
		/// <param name="imageAsBytes">image of a document</param>
		/// <param name="imageName">name fo the image that will be saved</param>
		public static void SaveImageFromBytes(byte[] imageAsBytes, string imageName)
		{
			// Images are stored only through the web service; in local mode this does nothing.
			if (!String.IsNullOrEmpty(WebServiceAddrress))
			{
				try
				{
					WEBBO.SaveImageFromBytes(imageAsBytes, imageName);
				}
				catch (Exception ex)
				{
					throw new Exception("An error has occured while trying to save image to server!", ex);
				}
			}
		}

		/// <summary>
		/// Gets the image as an array of bytes
		/// </summary>
		/// <param name="imageName">name of the image</param>
		/// <returns>an array of bytes representing the image of the document</returns>
		public static byte[] GetBytesFromImage(string imageName)
		{
			// Local mode returns null without any lookup.
			if (!String.IsNullOrEmpty(WebServiceAddrress))
			{
				byte[] result = null;
				try
				{
					result = WEBBO.GetBytesFromImage(imageName);
				}
				catch (Exception ex)
				{
					throw new Exception("An error has occured while trying to get image from server!", ex);
				}

				return result;
			}
			else return null;
		}

		/// <summary>
		/// Checks if a given image exists with the given name exists on the server
		/// </summary>
		/// <param name="imageName">image name</param>
		/// <returns>if image exists returns true, false otherwise</returns>
		public static bool ImageExists(string imageName)
		{
			// Local mode always reports the image as present.
			if (!String.IsNullOrEmpty(WebServiceAddrress))
			{
				try
				{
					return WEBBO.ImageExists(imageName);
				}
				catch (Exception ex)
				{
					throw new Exception("An error has occured while trying to check image on server!", ex);
				}
			}
			else return true;
		}


		/// <summary>
		/// Returns server wide missing pictures list
		/// </summary>
		/// <param name="departmentID">current department ID</param>
		/// <returns>missing pictures list</returns>
		public static string GetMissingPicturesList(string connectionName, int departmentID)
		{
			// Passes an empty existing-pictures list to the full overload.
			return GetMissingPicturesList(connectionName, departmentID, string.Empty);
		}

		/// <summary>
		/// Returns server wide missing pictures list
		/// </summary>
		/// <param name="departmentID">current department ID</param>
		/// <param name="existingPictures">a list of all the existing pictures from a given department</param>
		/// <returns>missing pictures list</returns>
		public static string GetMissingPicturesList(string connectionName, int departmentID, string existingPictures)
		{
			// Only the web service can produce the list; local mode returns an empty string.
			if (!String.IsNullOrEmpty(WebServiceAddrress))
			{
				try
				{
					return WEBBO.GetMissingPicturesList(connectionName, departmentID, existingPictures);
				}
				catch (Exception ex)
				{
					throw new Exception("An error has occured!", ex);
				}
			}
			else return string.Empty;
		}

		#region PagedTables helpers functions
		/// <summary>
		/// Determines a given table page for use with ADO.NET
		/// </summary>
		/// <param name="pageNo">page number for with records are requested</param>
		/// <param name="pageSize">how many records should be included in the requested page</param>
		/// <param name="tableName">the table name from which records are counted</param>
		/// <param name="criteria">the where clause for filtering the records</param>
		/// <returns>a datatable with the required number of records from a given page defined by pageSize</returns>
		/// <remarks>The table beeing paged must have a column with the name RefNo which is integer</remarks>
		public static DataTable GetPagedTableOrderByRefNo(int pageNo, int pageSize, string tableName, string criteria)
		{
			// Page 2 of size 10 gives minResult 20 and maxResult 30, the row counts that bound the
			// page.
			int minResult = pageNo * pageSize;
			int maxResult = (pageNo + 1) * pageSize;

			string query = String.Empty;

			// The bounds are found from the first minResult and first maxResult RefNo values in
			// ascending order, using the same criteria as the final select.
			query += "DECLARE @topMin int DECLARE @topMax int SET @topMin = " + minResult + " SET @topMax = " + maxResult + " ";
			query += "SELECT TOP(@topMin) RefNo INTO #tmpListMin FROM " + tableName + " WHERE " + criteria + " ORDER BY RefNo ";
			query += "SELECT TOP(@topMax) RefNo INTO #tmpListMax FROM " + tableName + " WHERE " + criteria + " ORDER BY RefNo ";
			query += "DECLARE @minrefno int ";
			query += "DECLARE @maxrefno int ";
			// For pages after the first, the lower bound is one past the largest RefNo of all
			// earlier pages; page 0 starts at 0, and the TOP(0) table stays empty.
			query += ((pageNo == 0) ? "SELECT @minrefno = 0 " : "SELECT @minrefno = isnull(max(RefNo), 0) + 1 FROM #tmpListMin ");
			// The upper bound is the largest RefNo among the first maxResult rows, so with
			// ascending RefNo values ranks 21 to 30 fall between the bounds for page 2.
			query += "SELECT @maxrefno = isnull(max(RefNo), 0) FROM #tmpListMax ";
			query += "DROP TABLE #tmpListMin ";
			query += "DROP TABLE #tmpListMax ";

			// This is the only statement that returns rows, so it arrives as Tables[0].
			query += "SELECT * FROM " + tableName + " WHERE " + criteria + " AND RefNo between @minrefno AND @maxrefno ORDER BY RefNo";

			return ExtecuteSQLReturnDataset(query).Tables[0];
		}

		/// <summary>
		/// Determines a given table page for use with ADO.NET
		/// </summary>
		/// <param name="pageNo">page number for with records are requested</param>
		/// <param name="pageSize">how many records should be included in the requested page</param>
		/// <param name="tableName">the table name from which records are counted</param>
		/// <param name="criteria">the where clause for filtering the records</param>
		/// <returns>a datatable with the required number of records from a given page defined by pageSize</returns>
		public static DataTable GetPagedTableOrderByStringField(int pageNo, int pageSize, string tableName, string criteria, string field)
		{
			// Takes the IDs of the first pageNo*pageSize and the first (pageNo+1)*pageSize rows
			// ordered by field.
			string query = "SELECT TOP " + pageNo * pageSize + " ID INTO #tmpListMin FROM " + tableName + " WHERE " + criteria + " ORDER BY " + field;
			query += " SELECT TOP " + ((pageNo + 1) * pageSize) + " ID INTO #tmpListMax FROM " + tableName + " WHERE " + criteria + " ORDER BY " + field;
			// The page is the difference of the two ID sets: page 1 of size 10 keeps IDs ranked 11
			// to 20. The tables are dropped after the select, which stays the only result set.
			query += " SELECT * FROM " + tableName + " WHERE " + criteria + " AND ID IN (SELECT ID FROM #tmpListMax) AND ID NOT IN (SELECT ID FROM #tmpListMin) ORDER BY " + field;
			query += " DROP TABLE #tmpListMin ";
			query += " DROP TABLE #tmpListMax ";

			return ExtecuteSQLReturnDataset(query).Tables[0];
		}


		/// <summary>
		/// Determines a given table page for use with ADO.NET
		/// </summary>
		/// <param name="pageNo">page number for with records are requested</param>
		/// <param name="pageSize">how many records should be included in the requested page</param>
		/// <param name="tableName">the table name from which records are counted</param>
		/// <param name="criteria">the where clause for filtering the records</param>
		/// <returns>a datatable with the required number of records from a given page defined by pageSize</returns>
		/// <remarks>The table beeing paged must have a column with the name DepRunningNo which is integer</remarks>
		public static DataTable GetPagedTableOrderByDepRunningNo(int pageNo, int pageSize, string tableName, string criteria)
		{
			// Works in descending DepRunningNo order, so page 0 holds the highest numbers.
			string query = "SELECT TOP " + pageNo * pageSize + " DepRunningNo INTO #tmpListMin FROM " + tableName + " WHERE " + criteria
				+ " ORDER BY DepRunningNo DESC ";
			query += "SELECT TOP " + ((pageNo + 1) * pageSize) + " DepRunningNo INTO #tmpListMax FROM " + tableName + " WHERE " + criteria
				+ " ORDER BY DepRunningNo DESC ";
			query += "DECLARE @minDepRunningNo int ";
			query += "DECLARE @maxDepRunningNo int ";
			// Page 0 takes a fixed upper bound; later pages start one below the smallest number of
			// all earlier pages.
			query += ((pageNo == 0) ? "SELECT @minDepRunningNo = 1999999999 " : "SELECT @minDepRunningNo = isnull(min(DepRunningNo), 0) - 1 FROM #tmpListMin ");
			// The smallest number among the first (pageNo+1)*pageSize rows becomes the lower
			// bound. Numbers 100 down to 1 with page 1 of size 10 give bounds 81 and 90.
			query += "SELECT @maxDepRunningNo = isnull(min(DepRunningNo), 0) FROM #tmpListMax ";
			query += "DROP TABLE #tmpListMin ";
			query += "DROP TABLE #tmpListMax ";
			// @maxDepRunningNo holds the lower bound and @minDepRunningNo the upper. The Product
			// subquery refers to Orders.ID, so tableName must resolve to Orders.
			query += "SELECT *, (SELECT TOP 1 CAST(ProductRefNo AS nvarchar(10)) + ' - ' + ProductName FROM OrderLines WHERE OrderID = Orders.ID) AS Product FROM "
				+ tableName + " WHERE " + criteria + " AND DepRunningNo between @maxDepRunningNo AND @minDepRunningNo ORDER BY DepRunningNo DESC";

			return ExtecuteSQLReturnDataset(query).Tables[0];
		}

		/// <summary>
		/// Determines a given table page for use with ADO.NET
		/// </summary>
		/// <param name="pageNo">page number for with records are requested</param>
		/// <param name="pageSize">how many records should be included in the requested page</param>
		/// <param name="tableName">the table name from which records are counted</param>
		/// <param name="criteria">the where clause for filtering the records</param>
		/// <returns>a datatable with the required number of records from a given page defined by pageSize</returns>
		/// <remarks>The table beeing paged must have the columns S1_DateTime and S2_DateTime</remarks>
		public static DataTable GetPagedTableOrderByDateTime(int pageNo, int pageSize, string tableName, string criteria)
		{
			// The effective time of each row is S2_DateTime or, when that is NULL, S1_DateTime,
			// stored under the S2_DateTime name in both temp tables.
			string query = "SELECT TOP " + pageNo * pageSize + " isnull(S2_DateTime, S1_DateTime) AS S2_DateTime INTO #tmpListMin FROM " + tableName + " WHERE " + criteria
				+ " ORDER BY isnull(S2_DateTime, S1_DateTime) DESC ";
			query += "SELECT TOP " + ((pageNo + 1) * pageSize) + " isnull(S2_DateTime, S1_DateTime) AS S2_DateTime INTO #tmpListMax FROM " + tableName + " WHERE " + criteria
				+ " ORDER BY isnull(S2_DateTime, S1_DateTime) DESC ";
			query += "DECLARE @minDateTime datetime ";
			query += "DECLARE @maxDateTime datetime ";
			// Page 0 uses a fixed upper bound; later pages stop 100 ms before the earliest time on
			// earlier pages, to exclude that row.
			query += ((pageNo == 0) ? "SELECT @minDateTime = '2050-1-1' " : "SELECT @minDateTime = dateadd(ms, -100, isnull(min(S2_DateTime), 0)) FROM #tmpListMin ");
			// The earliest effective time among the first (pageNo+1)*pageSize rows is the lower
			// bound.
			query += "SELECT @maxDateTime = min(S2_DateTime) FROM #tmpListMax ";
			query += "DROP TABLE #tmpListMin ";
			query += "DROP TABLE #tmpListMax ";
			// Same Orders-based Product column as the DepRunningNo variant, filtered on the
			// effective time between the two bounds.
			query += "SELECT *, (SELECT TOP 1 CAST(ProductRefNo AS nvarchar(10)) + ' - ' + ProductName FROM OrderLines WHERE OrderID = Orders.ID) AS Product FROM "
				+ tableName + " WHERE " + criteria + " AND isnull(S2_DateTime, S1_DateTime) between @maxDateTime AND @minDateTime ORDER BY isnull(S2_DateTime, S1_DateTime) DESC";

			return ExtecuteSQLReturnDataset(query).Tables[0];
		}
		#endregion

		#region Custom PersistentObject caching functions
		/// <summary>
		/// Maps "TableName,ID" to a Columns value set; it is replaced, not emptied, by ClearCache.
		/// </summary>
		private static Hashtable m_CachedObjects = new Hashtable();
		private static bool m_UseCachedObjects = false;
		/// <summary>
		/// Limit checked after each add; exceeding it drops the whole cache rather than single
		/// entries.
		/// </summary>
		private static int m_CacheSize = 10;
		/// <summary>
		/// Hits since the last ClearCache; TotalCacheHits is never reset by the engine.
		/// </summary>
		private static int m_CacheHits = 0;
		private static int m_TotalCacheHits = 0;

		/// <summary>
		/// Indicates whether the engine has to cache or not an object when getting a reference to it
		/// </summary>
		public static bool UseCachedObjects
		{
			get { return m_UseCachedObjects; }
			set
			{
				// Switching the flag either way starts from an empty cache.
				if (m_UseCachedObjects != value)
					ClearCache();
				m_UseCachedObjects = value;
			}
		}

		/// <summary>
		/// The number of cached items after which the cache is cleared automatically
		/// </summary>
		public static int CacheSize
		{
			get { return m_CacheSize; }
			set { m_CacheSize = value; }
		}

		/// <summary>
		/// The number of cached items consumed since the last clear
		/// </summary>
		public static int CacheHits
		{
			get { return m_CacheHits; }
			set { m_CacheHits = value; }
		}

		/// <summary>
		/// The number of cached items consumed since beginning
		/// </summary>
		public static int TotalCacheHits
		{
			get { return m_TotalCacheHits; }
			set { m_TotalCacheHits = value; }
		}

		/// <summary>
		/// Clear the cached items in memory
		/// </summary>
		public static void ClearCache()
		{
			// A fresh table sized to m_CacheSize replaces the old one, and only the per-clear hit
			// counter resets.
			m_CachedObjects = new Hashtable(m_CacheSize);
			m_CacheHits = 0;
		}

		/// <summary>
		/// Adds an PersistentObject to the cached items table
		/// </summary>
		/// <param name="obj">PersistentObject to be cached</param>
		public static void AddObjectToCache(PersistentObject obj)
		{
			// While caching is off, nothing is stored.
			if (!UseCachedObjects)
				return;
			
			try
			{
				// An existing entry is left alone; ReplaceObjectInCache is the way to overwrite
				// one.
				if (!m_CachedObjects.ContainsKey(obj.TableName + "," + obj.ID))
				{
					// Stores obj.Columns.CloneWithValue(), keyed by table name and ID.
					m_CachedObjects.Add(obj.TableName + "," + obj.ID, obj.Columns.CloneWithValue());
					// With size 10, the 11th distinct entry clears everything, the just-added
					// entry included.
					if (m_CachedObjects.Count > m_CacheSize)
						ClearCache();
				}
			}
			catch
			{ }
		}

		/// <summary>
		/// Gets a cached item from memory and transforms it in a PersistentObject
		/// </summary>
		/// <param name="pObj">PersistentObject to be filled by the cached object</param>
		public static bool GetObjectFromCache(PersistentObject pObj, int id)
		{
			// While caching is off, every lookup reports a miss.
			if (!UseCachedObjects)
				return false;

			// The key uses the id argument, not pObj.ID, so pObj only has to carry the right
			// TableName.
			Columns cols = (Columns)m_CachedObjects[pObj.TableName + "," + id];
			if (cols != null)
			{
				// On a hit, pObj receives CloneWithValue() of the cached set, and both hit
				// counters rise.
				pObj.SetColumns(cols.CloneWithValue());
				m_CacheHits++;
				m_TotalCacheHits++;
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Adds or overwrites an item that is in the cache
		/// </summary>
		/// <param name="pObj">PersistentObject to be added/overwriten</param>
		public static void ReplaceObjectInCache(PersistentObject pObj)
		{
			if (!UseCachedObjects)
				return;

			// Overwrites only an entry that already exists; otherwise it defers to
			// AddObjectToCache, which may trigger the size-based clear.
			Columns cols = (Columns)m_CachedObjects[pObj.TableName + "," + pObj.ID];
			if (cols == null)
				AddObjectToCache(pObj);
			else
				m_CachedObjects[pObj.TableName + "," + pObj.ID] = pObj.Columns.CloneWithValue();
		}
		#endregion
	}
}
