using System;

namespace TelreTia.Common.DDL
{
	/// <summary>
	/// Identifies the type of database object which the event is for.
	/// </summary>
	public enum DatabaseObjectType
	{
		/// <summary>
		/// Database create/drop operation
		/// </summary>
		Database,
		/// <summary>
		/// Table create/drop operation
		/// </summary>
		Table,
		/// <summary>
		/// Column create/drop operation
		/// </summary>
		Column,
		/// <summary>
		/// Primary key create/drop operation
		/// </summary>
		PrimaryKey,
		/// <summary>
		/// Foreign key create/drop operation
		/// </summary>
		ForeignKey,
		/// <summary>
		/// Index create/drop operation
		/// </summary>
		Index,
		/// <summary>
		/// A statement execution operation
		/// </summary>
		Statement
	}
}
