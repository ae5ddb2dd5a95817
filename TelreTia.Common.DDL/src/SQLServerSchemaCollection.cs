namespace TelreTia.Common.DDL
{
	/// <summary>
	/// Describes a collection to return from the SQL Server database.
	/// </summary>
	public enum SQLServerSchemaCollection
	{
		/// <summary>
		///  Returns the three restrictions: CATALOG, SCHEMA and NAME.
		/// </summary>
		All,
		/// <summary>
		/// Returns information describing the databases.
		/// </summary>
		Databases,
		/// <summary>
		/// Returns information describing the foreign keys.
		/// </summary>
		ForeignKeys,
		/// <summary>
		/// Returns information describing the indexes.
		/// </summary>
		Indexes,
		/// <summary>
		/// Returns information describing the index columns.
		/// </summary>
		IndexColumns,
		/// <summary>
		/// Returns information describing the procedures.
		/// </summary>
		Procedures,
		/// <summary>
		/// Returns information describing the procedure parameters.
		/// </summary>
		ProcedureParameters,
		/// <summary>
		/// Returns information describing the tables.
		/// </summary>
		Tables,
		/// <summary>
		/// Returns information describing the columns.
		/// </summary>
		Columns,
		/// <summary>
		/// Returns information describing the users.
		/// </summary>
		Users,
		/// <summary>
		/// Returns information describing the views.
		/// </summary>
		Views,
		/// <summary>
		/// Returns information describing the view columns.
		/// </summary>
		ViewColumns,
		/// <summary>
		/// Returns information describing the user defined types.
		/// </summary>
		UserDefinedTypes
	}
}
