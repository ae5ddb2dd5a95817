/*
 * Maps a row of the PostCodes table, loading its PostRegion on first use through the RegionID
 * column. It also finds a row's ID from a postal code. Both lookup overloads drop any part after a
 * hyphen, query with the quoted code and return the first ID as a string. The three-argument
 * overload first adds a row when no code matches, the code has five characters and a region named
 * by the state argument exists. It then runs the same query again.
 */
using System;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Cryptography;

namespace TelreTia.Common.BusinessObjects
{
	#region PostCode Class
	public class PostCode : TelreTia.Common.DBEngine.PersistentObject
	{
		const string m_TableName = "PostCodes";
		const string m_PostCode_ColumnName = "PostCode";
		const string m_PostOffice_ColumnName = "PostOffice";
		/// <summary>
		/// The PostRegion property stores its link in the column named RegionID.
		/// </summary>
		const string m_PostRegionID_ColumnName = "RegionID";
		const string m_CountyNo_ColumnName = "CountyNo";
		const string m_CountyName_ColumnName = "CountyName";
		const string m_Remarks_ColumnName = "Remarks";

		PostRegion m_PostRegion;
		/// <summary>
		/// Overwritten with CountyNo on every read of CalculatedCountyNo.
		/// </summary>
		int m_CalculatedCountyNo = 0;

		#region Constructor
		public PostCode() : base(m_TableName)
		{
		}
		#endregion
		#region Object Property Accessors
		public PostRegion PostRegion
		{
			get
			{
				if (m_PostRegion == null)
					m_PostRegion = new PostRegion();
				// Same lazy pattern as the other related objects: a read happens only while the
				// cached region is new and RegionID is positive.
				if (m_PostRegion.IsNew && this[m_PostRegionID_ColumnName].ValueAsInt32() > 0)
					m_PostRegion.Read(this[m_PostRegionID_ColumnName].ValueAsInt32());
				return m_PostRegion;
			}
			set
			{
				if (value == null)
				{
					m_PostRegion = new PostRegion();
					this[m_PostRegionID_ColumnName].Value = DBNull.Value;
					return;
				}
				m_PostRegion = value;
				this[m_PostRegionID_ColumnName].Value = m_PostRegion.ID;
			}
		}

		public string Code
		{
			get { return this[m_PostCode_ColumnName].ValueAsString(); }
			set { this[m_PostCode_ColumnName].Value = value; }
		}

		public string PostOffice
		{
			get { return this[m_PostOffice_ColumnName].ValueAsString(); }
			set { this[m_PostOffice_ColumnName].Value = value; }
		}

		public int CountyNo
		{
			get { return this[m_CountyNo_ColumnName].ValueAsInt32(); }
			set { this[m_CountyNo_ColumnName].Value = value; }
		}

		public string CountyName
		{
			get { return this[m_CountyName_ColumnName].ValueAsString(); }
			set { this[m_CountyName_ColumnName].Value = value; }
		}

		public string Remarks
		{
			get { return this[m_Remarks_ColumnName].ValueAsString(); }
			set { this[m_Remarks_ColumnName].Value = value; }
		}

		public int CalculatedCountyNo
		{
			// Reading PostRegion.RefNo first loads the region if needed. For a region that is
			// still new, it also fetches a reference number from DBAccess.GetNextRefNo. The value
			// returned is CountyNo.
			get
			{
				int calculateMngrNo = PostRegion.RefNo;

				m_CalculatedCountyNo = CountyNo;
				return m_CalculatedCountyNo; 
				
			}
		}
		#endregion

		public override String ToString()
		{
			if (IsNew)
				return string.Empty;
			return Code + " - " + PostOffice;
		}

		/// <summary>
		/// Doubles each single quote so the value fits inside a quoted SQL literal, so O'Neil
		/// becomes O''Neil. Null comes back as null.
		/// </summary>
		private static string EscapeSqlLiteral(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		public string GetIDFromZipCode(string zipCode, string city, string state)
		{
			string regionid;

			// The check is greater than zero, so "12345-6789" becomes "12345", while a code that
			// starts with a hyphen is kept whole.
			if (zipCode.IndexOf("-") > 0)
				zipCode = zipCode.Substring(0, zipCode.IndexOf('-'));

			string result = string.Empty;
			result = TelreTia.Common.DBEngine.Engine.ExtecuteSQLReturnResult("SELECT TOP 1 Id FROM dbo.PostCodes WHERE PostCode = '" + EscapeSqlLiteral(zipCode) + "'");

			// Only a five-character code is added automatically. A region ID is looked up by
			// matching the state argument against PostRegions.Name.
			if (result == string.Empty && zipCode.Length == 5)
			{
				regionid = TelreTia.Common.DBEngine.Engine.ExtecuteSQLReturnResult("SELECT TOP 1 Id FROM dbo.PostRegions WHERE Name = '" + EscapeSqlLiteral(state) + "'");

				if (regionid != string.Empty)
				{
					PostRegion _postRegion = new PostRegion();
					// The region ID comes back as a string and is converted to an int for Read.
					_postRegion.Read(Convert.ToInt32(regionid));

					PostCode postCode = new PostCode();

					postCode.Code = zipCode;
					postCode.PostOffice = city;
					postCode.PostRegion = _postRegion;
					postCode.Remarks = "Automatically Created";

					// Writes the new row before the final query, so that query can return its ID.
					postCode.Write();
				}
			}

			// Re-queried in every case. The result is the existing ID, the ID of the row just
			// written, or an empty string when nothing matched and no row was added.
			return TelreTia.Common.DBEngine.Engine.ExtecuteSQLReturnResult("SELECT TOP 1 Id FROM dbo.PostCodes WHERE PostCode = '" + EscapeSqlLiteral(zipCode) + "'");
		}

		/// <summary>
		/// Does the lookup only and never adds a row.
		/// </summary>
		public string GetIDFromZipCode(string zipCode)
		{
			if (zipCode.IndexOf("-") > 0)
				zipCode = zipCode.Substring(0, zipCode.IndexOf('-'));

			return TelreTia.Common.DBEngine.Engine.ExtecuteSQLReturnResult("SELECT TOP 1 Id FROM dbo.PostCodes WHERE PostCode = '" + EscapeSqlLiteral(zipCode) + "'");
		}
	}
	#endregion
}
