namespace TelreTia.Common.DDL
{
	/// <summary>
	/// Identifies the type of action that was performed.
	/// </summary>
	public enum ActionType
	{
		/// <summary>
		/// Indicates that the database object was created.
		/// </summary>
		Created,
		/// <summary>
		/// Indicates that the database object is being created.
		/// </summary>
		Creating,
		/// <summary>
		/// Indicates that the database object was dropped.
		/// </summary>
		Dropped,
		/// <summary>
		/// Indicates that the database object was executed successfully.
		/// </summary>
		Executed,
		/// <summary>
		/// Indicates that the database object is being executed.
		/// </summary>
		Executing,
		/// <summary>
		/// Indicates that the database object execution failed.
		/// </summary>
		ExecuteFailed,
		/// <summary>
		/// Indicates that the database object was verified.
		/// </summary>
		Validated,
		/// <summary>
		/// Indicates that the database object is being verified.
		/// </summary>
		Validating,
		/// <summary>
		/// Indicates that the database object verification failed.
		/// </summary>
		ValidationFailed,
		/// <summary>
		/// Indicates that the database object verification was skipped.
		/// </summary>
		ValidationSkipped,
		/// <summary>
		/// Indicates that the database is being shrunk.
		/// </summary>
		Shrinking,
		/// <summary>
		/// Indicates that the database was shrunk.
		/// </summary>
		Shrank,
		/// <summary>
		/// Indicates that the database is the wrong version.
		/// </summary>
		WrongVersion
	}
}
