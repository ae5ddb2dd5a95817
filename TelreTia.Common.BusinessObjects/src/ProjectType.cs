/*
 * Maps one row of the ProjectTypes table onto typed properties, each reading or writing a named
 * column through the PersistentObject indexer, so the base class holds all state and change
 * tracking. RefNo is the only property with logic: it fetches a company-scoped number the first
 * time a new object is read. ToString builds the display text from RefNo and Name.
 */
using System.Drawing;

using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
	public class ProjectType : PersistentObject
	{
		#region Initialize
		/// <summary>
		/// These table and column names go to the base constructor and the indexer, and they must
		/// match the database schema exactly because every property reads through them.
		/// </summary>
		private const string m_TableName = "ProjectTypes";
		private const string m_RefNo_ColumnName = "RefNo";
		private const string m_Name_ColumnName = "Name";
		private const string m_Remarks_ColumnName = "Remarks";
		private const string m_DisableCustomer_ColumnName = "DisableCustomer";
		private const string m_DisableSupplier_ColumnName = "DisableSupplier";
		private const string m_DisableHaulier_ColumnName = "DisableHaulier";
		private const string m_IgnoreTare_ColumnName = "IgnoreTare";
		private const string m_RGB_ColumnName = "RGB";
		private const string m_Reaction_ColumnName = "Reaction";
		public ProjectType() : base(m_TableName)
		{
		}
		#endregion

		#region Public Properties
		public int RefNo
		{
			get
			{
				// While the object is new and no number has been assigned, the first read of RefNo
				// asks for the next reference number for the current company. IsDirty is then restored,
				// so merely showing the number does not mark the object as changed.
				if(this.IsNew && this[m_RefNo_ColumnName].ValueAsInt32() <= 0)
				{
					bool wasDirty = this.IsDirty;
					this[m_RefNo_ColumnName].Value = DBAccess.GetNextRefNo(m_TableName, BOLibrary.CurrentCompany);
					this.IsDirty = wasDirty;
				}
				return this[m_RefNo_ColumnName].ValueAsInt32();
			}
			set { this[m_RefNo_ColumnName].Value = value; }
		}

		public string Name
		{
			get { return this[m_Name_ColumnName].ValueAsString(); }
			set { this[m_Name_ColumnName].Value = value; }
		}

		public string Remarks
		{
			get { return this[m_Remarks_ColumnName].ValueAsString(); }
			set { this[m_Remarks_ColumnName].Value = value; }
		}

		public bool DisableCustomer
		{
			get { return this[m_DisableCustomer_ColumnName].ValueAsBoolean(); }
			set { this[m_DisableCustomer_ColumnName].Value = value; }
		}

		public bool DisableSupplier
		{
			get { return this[m_DisableSupplier_ColumnName].ValueAsBoolean(); }
			set { this[m_DisableSupplier_ColumnName].Value = value; }
		}

		public bool DisableHaulier
		{
			get { return this[m_DisableHaulier_ColumnName].ValueAsBoolean(); }
			set { this[m_DisableHaulier_ColumnName].Value = value; }
		}

		public bool IgnoreTare
		{
			get { return this[m_IgnoreTare_ColumnName].ValueAsBoolean(); }
			set { this[m_IgnoreTare_ColumnName].Value = value; }
		}

		/// <summary>
		/// Stored as one packed ARGB integer, alpha included. For example, Color.Red is written as
		/// -65536 (0xFFFF0000) and read back through Color.FromArgb. A column that reads as 0 gives
		/// a fully transparent black.
		/// </summary>
		public Color RGB
		{
			get { return Color.FromArgb(this[m_RGB_ColumnName].ValueAsInt32()); }
			set { this[m_RGB_ColumnName].Value = value.ToArgb(); }
		}

		public int Reaction
		{
			get { return this[m_Reaction_ColumnName].ValueAsInt32(); }
			set { this[m_Reaction_ColumnName].Value = value; }
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Shows RefNo and Name, for example "7 - Bulk". A new object returns an empty string, so
		/// displaying an unsaved row never reaches the RefNo getter and its number lookup.
		/// </summary>
		public override string ToString()
		{
			if(this.IsNew) return string.Empty;
			return this.RefNo.ToString() + " - " + this.Name;
		}
		#endregion
	}
}
