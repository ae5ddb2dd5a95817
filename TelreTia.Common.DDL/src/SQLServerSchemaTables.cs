using System;

namespace TelreTia.Common.DDL
{
	/// <summary>
	/// Holder struct for the various SQL Server meta data tables.
	/// </summary>
	public struct SQLServerSchemaTables
	{
		/// <summary>
		/// Column information within an SQL Server database.
		/// </summary>
		public struct Columns
		{
			/// <summary>
			/// Table name
			/// </summary>
			public const string TableName = "Columns";

			/// <summary>
			/// Column name
			/// </summary>
			public const string TABLE_CATALOG_COLUMN = "table_catalog";
			/// <summary>
			/// Column name
			/// </summary>
			public const string TABLE_SCHEMA_COLUMN = "table_schema";
			/// <summary>
			/// Column name
			/// </summary>
			public const string TABLE_NAME_COLUMN = "table_name";
			/// <summary>
			/// Column name
			/// </summary>
			public const string COLUMN_NAME_COLUMN = "column_name";
			/// <summary>
			/// Column name
			/// </summary>
			public const string ORDINAL_POSITION_COLUMN = "ordinal_position";
			/// <summary>
			/// Column name
			/// </summary>
			public const string COLUMN_DEFAULT_COLUMN = "column_default";
			/// <summary>
			/// Column name
			/// </summary>
			public const string IS_NULLABLE_COLUMN = "is_nullable";
			/// <summary>
			/// Column name
			/// </summary>
			public const string DATA_TYPE_COLUMN = "data_type";
			/// <summary>
			/// Column name
			/// </summary>
			public const string CHARACTER_MAXIMUM_LENGTH_COLUMN = "character_maximum_length";
			/// <summary>
			/// Column name
			/// </summary>
			public const string CHARACTER_OCTET_COLUMN = "character_octet_length";
			/// <summary>
			/// Column name
			/// </summary>
			public const string NUMERIC_PRECISION_COLUMN = "numeric_precision";
			/// <summary>
			/// Column name
			/// </summary>
			public const string NUMERIC_PRECISION_RADIX_COLUMN = "numeric_precision_radix";
			/// <summary>
			/// Column name
			/// </summary>
			public const string NUMERIC_SCALE_COLUMN = "numeric_scale";
			/// <summary>
			/// Column name
			/// </summary>
			public const string DATETIME_PRECISION_COLUMN = "datetime_precision";
			/// <summary>
			/// Column name
			/// </summary>
			public const string CHARACTER_SET_CATALOG_COLUMN = "character_set_catalog";
			/// <summary>
			/// Column name
			/// </summary>
			public const string CHARACTER_SET_SCHEMA_COLUMN = "character_set_schema";
			/// <summary>
			/// Column name
			/// </summary>
			public const string CHARACTER_SET_NAME_COLUMN = "character_set_name";
			/// <summary>
			/// Column name
			/// </summary>
			public const string COLLATION_CATALOG_COLUMN = "collation_catalog";
		}
		/// <summary>
		/// Database table structure.
		/// </summary>
		public struct Databases
		{
			/// <summary>
			/// Table name.
			/// </summary>
			public const string TableName = "Databases";

			/// <summary>
			/// Name of the column.
			/// </summary>
			public const string NAME_COLUMN = "database_name";
			/// <summary>
			/// Database Id of the column.
			/// </summary>
			public const string ID_COLUMN = "Dbid";
			/// <summary>
			/// Creation date column.
			/// </summary>
			public const string CREATION_DATE_COLUMN = "create_date";
		}
		/// <summary>
		/// Foreign key information within an MS SQL Server database.
		/// </summary>
		public struct ForeignKeys
		{
			/// <summary>
			/// Table name
			/// </summary>
			public const string TableName = "ForeignKeys";

			/// <summary>
			/// Column name
			/// </summary>
			public const string CONSTRAINT_CATALOG_COLUMN = "constraint_catalog";
			/// <summary>
			/// Column name
			/// </summary>
			public const string CONSTRAINT_SCHEMA_COLUMN = "constraint_schema";
			/// <summary>
			/// Column name
			/// </summary>
			public const string CONSTRAINT_NAME_COLUMN = "constraint_name";
			/// <summary>
			/// Column name
			/// </summary>
			public const string TABLE_CATALOG_COLUMN = "table_catalog";
			/// <summary>
			/// Column name
			/// </summary>
			public const string TABLE_SCHEMA_COLUMN = "table_schema";
			/// <summary>
			/// Column name
			/// </summary>
			public const string TABLE_NAME_COLUMN = "table_name";
			/// <summary>
			/// Column name
			/// </summary>
			public const string CONSTRAINT_TYPE_COLUMN = "constraint_type";
			/// <summary>
			/// Column name
			/// </summary>
			public const string IS_DEFERABLE_COLUMN = "is_deferrable";
			/// <summary>
			/// Column name
			/// </summary>
			public const string INITIALLY_DEFERRED_COLUMN = "initially_deferred";
		}
		/// <summary>
		/// Index column information within an MS SQL Server database.
		/// </summary>
		public struct IndexColumns
		{
			/// <summary>
			/// Table name
			/// </summary>
			public const string TableName = "IndexColumns";

			/// <summary>
			/// Column name
			/// </summary>
			public const string CONSTRAINT_CATALOG_COLUMN = "constraint_catalog";
			/// <summary>
			/// Column name
			/// </summary>
			public const string CONSTRAINT_SCHEMA_COLUMN = "constraint_schema";
			/// <summary>
			/// Column name
			/// </summary>
			public const string CONSTRAINT_NAME_COLUMN = "constraint_name";
			/// <summary>
			/// Column name
			/// </summary>
			public const string TABLE_CATALOG_COLUMN = "table_catalog";
			/// <summary>
			/// Column name
			/// </summary>
			public const string TABLE_SCHEMA_COLUMN = "table_schema";
			/// <summary>
			/// Column name
			/// </summary>
			public const string TABLE_NAME_COLUMN = "table_name";
			/// <summary>
			/// Column name
			/// </summary>
			public const string COLUMN_NAME_COLUMN = "column_name";
			/// <summary>
			/// Column name
			/// </summary>
			public const string ORDINAL_POSITION_COLUMN = "ordinal_position";

			/// <summary>
			/// Column name
			/// </summary>
			public const string KEY_TYPE_COLUMN = "KeyType";
		}
		/// <summary>
		/// Index information within an MS SQL Server database.
		/// </summary>
		public struct Indexes
		{
			/// <summary>
			/// Table name
			/// </summary>
			public const string TableName = "Indexes";

			/// <summary>
			/// Column name
			/// </summary>
			public const string CONSTRAINT_CATALOG_COLUMN = "constraint_catalog";
			/// <summary>
			/// Column name
			/// </summary>
			public const string CONSTRAINT_SCHEMA_COLUMN = "constraint_schema";
			/// <summary>
			/// Column name
			/// </summary>
			public const string CONSTRAINT_NAME_COLUMN = "constraint_name";
			/// <summary>
			/// Column name
			/// </summary>
			public const string TABLE_CATALOG_COLUMN = "table_catalog";
			/// <summary>
			/// Column name
			/// </summary>
			public const string TABLE_SCHEMA_COLUMN = "table_schema";
			/// <summary>
			/// Column name
			/// </summary>
			public const string TABLE_NAME_COLUMN = "table_name";
			/// <summary>
			/// Column name
			/// </summary>
			public const string INDEX_NAME_COLUMN = "index_name";
		}
		/// <summary>
		/// Procedure parameter information within an MS SQL Server database.
		/// </summary>
		public struct ProcedureParameters
		{
			/// <summary>
			/// Table name
			/// </summary>
			public const string TableName = "ProcedureParameters";
		}
		/// <summary>
		/// Procedure information within an MS SQL Server database.
		/// </summary>
		public struct Procedures
		{
			/// <summary>
			/// Table name
			/// </summary>
			public const string TableName = "Procedures";

			/// <summary>
			/// Column name
			/// </summary>
			public const string SPECIFIC_CATALOG_COLUMN = "specific_catalog";
			/// <summary>
			/// Column name
			/// </summary>
			public const string SPECIFIC_SCHEMA_COLUMN = "specific_schema";
			/// <summary>
			/// Column name
			/// </summary>
			public const string SPECIFIC_NAME_COLUMN = "specific_name";
			/// <summary>
			/// Column name
			/// </summary>
			public const string ROUTINE_CATALOG_COLUMN = "routine_catalog";
			/// <summary>
			/// Column name
			/// </summary>
			public const string ROUTINE_SCHEMA_COLUMN = "routine_schema";
			/// <summary>
			/// Column name
			/// </summary>
			public const string ROUTINE_NAME_COLUMN = "routine_name";
			/// <summary>
			/// Column name
			/// </summary>
			public const string ROUTINE_TYPE_COLUMN = "routine_type";
			/// <summary>
			/// Column name
			/// </summary>
			public const string CREATED_COLUMN = "created";
			/// <summary>
			/// Column name
			/// </summary>
			public const string LAST_ALTERED_COLUMN = "last_altered";
		}
		/// <summary>
		/// Table information within an MS SQL Server database.
		/// </summary>
		public struct Tables
		{
			/// <summary>
			/// Table name
			/// </summary>
			public const string TableName = "Tables";

			/// <summary>
			/// Column name
			/// </summary>
			public const string TABLE_CATALOG_COLUMN = "table_catalog";
			/// <summary>
			/// Column name
			/// </summary>
			public const string TABLE_SCHEMA_COLUMN = "table_schema";
			/// <summary>
			/// Column name
			/// </summary>
			public const string TABLE_NAME_COLUMN = "table_name";
			/// <summary>
			/// Column name
			/// </summary>
			public const string TABLE_TYPE_COLUMN = "table_type";
		}
		/// <summary>
		/// User Defined Types information within an MS SQL Server database.
		/// </summary>
		public struct UserDefinedTypes
		{
			/// <summary>
			/// Table name
			/// </summary>
			public const string TableName = "UserDefinedTypes";
		}
		/// <summary>
		/// User information within an MS SQL Server database.
		/// </summary>
		public struct Users
		{
			/// <summary>
			/// Table name
			/// </summary>
			public const string TableName = "Users";
		}
		/// <summary>
		/// View column information within an MS SQL Server database.
		/// </summary>
		public struct ViewColumns
		{
			/// <summary>
			/// Table name
			/// </summary>
			public const string TableName = "ViewColumns";
		}
		/// <summary>
		/// View information within an MS SQL Server database.
		/// </summary>
		public struct Views
		{
			/// <summary>
			/// Table name
			/// </summary>
			public const string TableName = "Views";
		}
	}
}
