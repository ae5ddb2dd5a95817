// Stand-in for Microsoft Sync Framework 2.1 (Microsoft.Synchronization, .Data, .Data.SqlServer). Only the
// members the callers use. ScopeExists reads the framework's scope_info table (no table: no scope). Provisioning,
// deprovisioning and synchronising need the framework's runtime, which is not installed: they raise
// NotSupportedException, which the callers catch.
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;

namespace Microsoft.Synchronization
{
    public enum SyncDirectionOrder { Upload, Download, UploadAndDownload, DownloadAndUpload }

    public enum SyncOrchestratorState { Ready, Uploading, Downloading, UploadingAndDownloading, DownloadingAndUploading, Canceling, Canceled }

    public enum SessionProgressStage { ChangeEnumeration, ChangeApplication }

    public class SyncOrchestratorStateChangedEventArgs : EventArgs
    {
        public SyncOrchestratorStateChangedEventArgs(SyncOrchestratorState oldState, SyncOrchestratorState newState)
        {
            OldState = oldState;
            NewState = newState;
        }

        public SyncOrchestratorState OldState { get; private set; }
        public SyncOrchestratorState NewState { get; private set; }
    }

    public class SyncStagedProgressEventArgs : EventArgs
    {
        public SessionProgressStage Stage { get; set; }
        public uint CompletedWork { get; set; }
        public uint TotalWork { get; set; }
    }

    public abstract class SyncProvider { }

    public class SyncOrchestrator
    {
        public SyncDirectionOrder Direction { get; set; }
        public SyncProvider LocalProvider { get; set; }
        public SyncProvider RemoteProvider { get; set; }
        public SyncOrchestratorState State { get; private set; } = SyncOrchestratorState.Ready;

        public event EventHandler<SyncOrchestratorStateChangedEventArgs> StateChanged;
        public event EventHandler<SyncStagedProgressEventArgs> SessionProgress;

        /// <summary>The sync runtime is not installed: nothing is synchronised.</summary>
        public object Synchronize()
        {
            // Synchronize never returns here and never changes State or raises StateChanged or
            // SessionProgress, unlike Sync Framework, whose Synchronize runs the session, raises
            // these events and returns a SyncOperationStatistics.
            throw new NotSupportedException("Microsoft Sync Framework is not installed; the databases cannot be synchronised.");
        }
    }
}

namespace Microsoft.Synchronization.Data
{
    public enum ApplyAction { Continue, RetryApplyingRow, RetryWithForceWrite, RetryNextSync }

    public enum DbSyncStage { ReadingScope, WritingScope, ReadingSchema, WritingSchema, SelectingChanges, ApplyingInserts, ApplyingUpdates, ApplyingDeletes, CleaningUpMetadata }

    public enum DbSyncCreationOption { Skip, Create, CreateOrUseExisting }

    public class DbSyncConflict
    {
        public DbSyncStage Stage { get; set; }
        public string ErrorMessage { get; set; }
        public DataTable LocalChange { get; set; }
        public DataTable RemoteChange { get; set; }
    }

    public class DbApplyChangeFailedEventArgs : EventArgs
    {
        public DbApplyChangeFailedEventArgs(DbSyncConflict conflict, Exception error)
        {
            Conflict = conflict;
            Error = error;
        }

        public ApplyAction Action { get; set; }
        public DbSyncConflict Conflict { get; private set; }
        public Exception Error { get; private set; }
    }

    public class DbSyncScopeProgress
    {
        public int TotalChanges { get; set; }
        public int TotalChangesApplied { get; set; }
        public int TotalChangesFailed { get; set; }
    }

    public class DbSyncTableProgress
    {
        public string TableName { get; set; }
        public int ChangesFailed { get; set; }
    }

    public class DbSyncProgressEventArgs : EventArgs
    {
        public DbSyncScopeProgress ScopeProgress { get; set; } = new DbSyncScopeProgress();
        public DbSyncTableProgress TableProgress { get; set; } = new DbSyncTableProgress();
    }

    public class DbSyncTableDescription
    {
        public DbSyncTableDescription() { }
        public DbSyncTableDescription(string tableName) { UnquotedGlobalName = tableName; }
        public string UnquotedGlobalName { get; set; }
    }

    public class DbSyncScopeDescription
    {
        public DbSyncScopeDescription(string scopeName) { ScopeName = scopeName; }
        public string ScopeName { get; private set; }
        public Collection<DbSyncTableDescription> Tables { get; } = new Collection<DbSyncTableDescription>();
    }
}

namespace Microsoft.Synchronization.Data.SqlServer
{
    using Microsoft.Synchronization.Data;

    public class SqlSyncProvider : SyncProvider
    {
        public string ScopeName { get; set; }
        public SqlConnection Connection { get; set; }
        public int CommandTimeout { get; set; }
        public uint ApplicationTransactionSize { get; set; }
        public uint MemoryDataCacheSize { get; set; }
        public bool CleanupBatchingDirectory { get; set; }

        /// <summary>
        /// Neither event is ever raised by this stub, whereas Sync Framework's provider raises
        /// ApplyChangeFailed and SyncProgress while changes are applied.
        /// </summary>
        public event EventHandler<DbApplyChangeFailedEventArgs> ApplyChangeFailed;
        public event EventHandler<DbSyncProgressEventArgs> SyncProgress;
    }

    public static class SqlSyncDescriptionBuilder
    {
        public static DbSyncTableDescription GetDescriptionForTable(string tableName, SqlConnection connection)
        {
            // The connection is ignored and the description carries only the table name with no
            // columns, unlike Sync Framework, which reads the table's column schema through the
            // connection.
            return new DbSyncTableDescription(tableName);
        }
    }

    public class SqlSyncScopeProvisioning
    {
        private readonly SqlConnection m_Connection;

        public SqlSyncScopeProvisioning(SqlConnection connection) : this(connection, null) { }

        public SqlSyncScopeProvisioning(SqlConnection connection, DbSyncScopeDescription scopeDescription)
        {
            m_Connection = connection;
            ScopeDescription = scopeDescription;
        }

        public DbSyncScopeDescription ScopeDescription { get; private set; }
        public DbSyncCreationOption CreateTableDefault { get; private set; }

        public void SetCreateTableDefault(DbSyncCreationOption option) { CreateTableDefault = option; }

        /// <summary>True when the database's scope_info table lists the scope.</summary>
        public bool ScopeExists(string scopeName)
        {
            bool close = m_Connection.State != ConnectionState.Open;
            if (close)
                m_Connection.Open();
            try
            {
                using (SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM sys.tables WHERE name = 'scope_info'", m_Connection))
                    if (Convert.ToInt32(cmd.ExecuteScalar()) == 0)
                        return false;
                using (SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM scope_info WHERE sync_scope_name = @scope", m_Connection))
                {
                    cmd.Parameters.AddWithValue("@scope", scopeName);
                    return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                }
            }
            finally
            {
                if (close)
                    m_Connection.Close();
            }
        }

        /// <summary>Creating the tracking tables, triggers and procedures needs the sync runtime.</summary>
        public void Apply()
        {
            throw new NotSupportedException("Microsoft Sync Framework is not installed; the scope cannot be provisioned.");
        }
    }

    public class SqlSyncScopeDeprovisioning
    {
        public SqlSyncScopeDeprovisioning(SqlConnection connection) { Connection = connection; }

        public SqlConnection Connection { get; private set; }
        public int CommandTimeout { get; set; }

        public void DeprovisionScope(string scopeName)
        {
            throw new NotSupportedException("Microsoft Sync Framework is not installed; the scope cannot be deprovisioned.");
        }
    }
}
