/*
 * Holds one database column's schema (name, SqlDbType, length, nullability, identity, default)
 * together with its current and original value, and renders that value as a SQL literal. The
 * constructor turns a numeric type code into a SqlDbType, and the Value setter stores null and
 * some per-type sentinel values as DBNull. The setter also raises ValueChanged when the stored
 * value's text changes. The ValueAs* readers hand back a type default for DBNull, and ToString
 * quotes and escapes the value for inlining into SQL text.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

namespace TelreTia.Common.DBEngine
{
	public class Column
	{	
		private String			m_ColumnName;
		private SqlDbType		m_ColumnType;
		private int				m_ColumnLength;
		private bool			m_AllowNull;
		private bool			m_Identity;
		/// <summary>
		/// Values start as DBNull, so a Column built with the parameterless constructor already
		/// reads as empty.
		/// </summary>
		private Object          m_Value = System.DBNull.Value;
		private Object          m_OriginalValue = System.DBNull.Value;
		private Object          m_DefaultValue = System.DBNull.Value;

        /// <summary>
        /// Raised only from the Value setter, and only when the new stored value's text differs
        /// from the previous one.
        /// </summary>
        public event System.EventHandler ValueChanged;

        protected virtual void OnValueChanged(System.EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }

		//--------------------------------------------------------------------------
		public Column(string sColumnName, int iColumnType, int iColumnLength, 
			bool bAllowNull, bool bIdentity, Object oDefaultValue)
		{
			ColumnName  = sColumnName;
			ColumnLength= iColumnLength;
            AllowNull   = bAllowNull;
            Identity    = bIdentity;
			DefaultValue = oDefaultValue;
            // Value is assigned before ColumnType is chosen, so no type-specific normalization
            // runs here; DBNull matches the initial DBNull and raises no event.
            Value       = System.DBNull.Value;
			// Codes not listed throw, so an unknown type aborts construction; for example code 56
			// yields SqlDbType.Int and 39 yields NVarChar.
			switch(iColumnType)
			{
			case 61: 
				ColumnType = SqlDbType.DateTime;
				break;
			case 55: 
				ColumnType = SqlDbType.Decimal;
				break;
			case 50: 
				ColumnType = SqlDbType.Bit;
				break;
			case 47: 
				ColumnType = SqlDbType.Char;
				break;
			case 62: 
				ColumnType = SqlDbType.Float;
				break;
			case 56: 
				ColumnType = SqlDbType.Int;
				break;
			case 63: 
				ColumnType = SqlDbType.BigInt;
				break;
			case 60: 
				ColumnType = SqlDbType.Money;
				break;
			case 39: 
				ColumnType = SqlDbType.NVarChar;
				break;
			case 59: 
				ColumnType = SqlDbType.Real;
				break;
			case 35: 
				ColumnType = SqlDbType.Text;
				break;
			case 45: 
				ColumnType = SqlDbType.Timestamp;
				break;
			case 58: 
				ColumnType = SqlDbType.SmallDateTime;
				break;
			case 52: 
				ColumnType = SqlDbType.SmallInt;
				break;
			case 37: 
				ColumnType = SqlDbType.UniqueIdentifier;
				break;
			default:
				throw new Exception("Unknown data type!");
			}
		}

		/// <summary>
		/// Leaves ColumnType at its default enum value. Callers such as Columns.Clone fill in the
		/// schema afterwards and must set ColumnType before Value, so that the setter normalizes by
		/// the right type.
		/// </summary>
		public Column()
		{
		}

		//--------------------------------------------------------------------------
		public Object DefaultValue
		{
			get { return m_DefaultValue; }
			set { m_DefaultValue = value; }
		}

		//--------------------------------------------------------------------------
		public String ColumnName
		{
			get{ return m_ColumnName; }
			set { m_ColumnName = value; }
		}

		//--------------------------------------------------------------------------
		public SqlDbType ColumnType
		{
			get{ return m_ColumnType; }
			set { m_ColumnType = value; }
		}

		//--------------------------------------------------------------------------
		public int ColumnLength
		{
			get{ return m_ColumnLength; }
			set { m_ColumnLength = value; }
		}

		//--------------------------------------------------------------------------
		public bool AllowNull
		{
			get{ return m_AllowNull; }
			set { m_AllowNull = value; }
		}

		//--------------------------------------------------------------------------
		public bool Identity
		{
			get{ return m_Identity; }
			set { m_Identity = value; }
		}

		//--------------------------------------------------------------------------
		public object Value
		{
			get{ return m_Value; }
			set 
			{ 
				// The previous value is kept so the change test at the end can compare against it.
				Object orgValue = m_Value;

				m_Value = value;

				if (value == null) 
					m_Value = System.DBNull.Value;
				else
				{
					// Sentinel inputs are stored as DBNull: DateTime.MinValue for DateTime, an
					// empty string for NVarChar or VarChar, Int32.MinValue for Int and
					// Decimal.MinValue for Decimal. As a result, the DateTime.MinValue that
					// ValueAsDate returns for an empty value goes back in as DBNull.
					if (value != System.DBNull.Value && this.ColumnType == SqlDbType.DateTime)
						if((DateTime) value == DateTime.MinValue)
							m_Value = System.DBNull.Value;

					if (value != System.DBNull.Value && 
                        (this.ColumnType == SqlDbType.NVarChar || this.ColumnType == SqlDbType.VarChar))
						if(value.ToString() == string.Empty)
							m_Value = System.DBNull.Value;

					if (value != System.DBNull.Value && this.ColumnType == SqlDbType.Int)
						if (Convert.ToInt32(value) == Int32.MinValue)
							m_Value = System.DBNull.Value;

					if (value != System.DBNull.Value && this.ColumnType == SqlDbType.BigInt)
						if(Convert.ToInt64(value) == Int32.MinValue)
							m_Value = System.DBNull.Value;

					if (value != System.DBNull.Value && this.ColumnType == SqlDbType.Decimal)
						if (Convert.ToDecimal(value) == Decimal.MinValue)
							m_Value = System.DBNull.Value;
				}

                // Change is judged by text, not by type or reference. Replacing int 5 with string
                // "5" raises nothing, while replacing 5 with DBNull ("5" versus "") does.
                if (orgValue.ToString() != m_Value.ToString())
                {
                    OnValueChanged(new System.EventArgs());
                }
			}
		}

        //--------------------------------------------------------------------------
        public Object OriginalValue
        {
            get { return m_OriginalValue; }
            set { m_OriginalValue = value; }
        }

		//--------------------------------------------------------------------------
		public String  ValueAsString()
		{                                                                                                           
			// The readers return a neutral default for DBNull (empty string, DateTime.MinValue, 0
			// or false). Otherwise they go through Convert, which throws if the stored object
			// can't be converted.
			if(m_Value == System.DBNull.Value)
				return String.Empty;
			return Convert.ToString(m_Value);
		}

		//--------------------------------------------------------------------------
		public DateTime  ValueAsDate()
		{
			if(m_Value == System.DBNull.Value)
				return DateTime.MinValue;
			return Convert.ToDateTime(m_Value);
		}

		//--------------------------------------------------------------------------
		public int  ValueAsInt32()
		{
			if(m_Value == System.DBNull.Value)
				return 0;
			return Convert.ToInt32(m_Value);
		}

		//--------------------------------------------------------------------------
		public long  ValueAsInt64()
		{
			if(m_Value == System.DBNull.Value)
				return 0;
			return Convert.ToInt64(m_Value);
		}

		//--------------------------------------------------------------------------
		public Byte  ValueAsByte()
		{
			if(m_Value == System.DBNull.Value)
				return Convert.ToByte(0);
			return Convert.ToByte(m_Value);
		}

		//--------------------------------------------------------------------------
		public decimal  ValueAsDecimal()
		{
			if(m_Value == System.DBNull.Value)
				return 0;
			return Convert.ToDecimal(m_Value);
		}

		//--------------------------------------------------------------------------
		public bool ValueAsBoolean()
		{
			if(m_Value == System.DBNull.Value)
				return false;
			return Convert.ToBoolean(m_Value);
		}

		//--------------------------------------------------------------------------
		public int ValueTimeStampAsInt32()
		{
			int i = 0;
			// Reads the value as a big-endian byte array in which byte j is weighted by 256 to the
			// power 7 - j. For example, bytes 00 00 00 00 00 00 01 02 give 1*256 + 2 = 258. The
			// cast throws if the value is not a byte array, including DBNull.
			byte[] ByteArray = (Byte[]) m_Value;
			for(int j=ByteArray.Length-1; j>= 0; j--)
			{
				i += Convert.ToInt32(ByteArray[j] * Math.Pow(0x100, 8 - j - 1));
			}
			return i;
		}

		//--------------------------------------------------------------------------
		override public String ToString()
		{
			switch(m_ColumnType)
			{
				case SqlDbType.Char:
					// Single quotes are doubled so the text stays one literal, e.g. it's becomes
					// 'it''s'. A DBNull value yields '' rather than NULL.
					return "'" + System.Convert.ToString(m_Value).Replace("'", "''") +"'";
				case SqlDbType.NVarChar:
					return "'" + System.Convert.ToString(m_Value).Replace("'", "''") +"'";
				case SqlDbType.DateTime:
					if (m_Value == System.DBNull.Value)
						return "NULL";
					// The invariant culture and a fixed month-first pattern keep the literal
					// independent of the machine's regional settings.
					return "'" + System.Convert.ToDateTime(m_Value).ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) +"'";
				case SqlDbType.Bit:
					if (m_Value == System.DBNull.Value)
						return "NULL";
					return System.Convert.ToBoolean(m_Value) ? "1" : "0";
				default:
					// Other types are emitted unquoted through Convert.ToString, so a DBNull value
					// produces an empty string, not NULL.
					return System.Convert.ToString(m_Value);
			}
			
		}
	}
}
