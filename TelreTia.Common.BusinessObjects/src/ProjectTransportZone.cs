/*
 * Maps a row of the ProjectsTransportZones table that links a project and department to a
 * transport zone. Each related object is cached and read from its ID column on first use, only
 * while the cached object is new and the ID is positive. Setters keep the cached object and the
 * column in step. A null value stores DBNull and leaves an empty placeholder, so the getters never
 * return null.
 */
using System;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Cryptography;

namespace TelreTia.Common.BusinessObjects
{
	#region ProjectTransportZone Class
	public class ProjectTransportZone : TelreTia.Common.DBEngine.PersistentObject
	{
		const string m_TableName = "ProjectsTransportZones";
		const string m_ProjectID_ColumnName = "ProjectID";
		const string m_DepartmentID_ColumnName = "DepartmentID";
		const string m_TransportZoneID_ColumnName = "TransportZoneID";

		/// <summary>
		/// Null until the matching property is first read or set.
		/// </summary>
		Project m_Project;
		Department m_Department;
		TransportZone m_TransportZone;

		#region Constructor
		public ProjectTransportZone() : base(m_TableName)
		{
		}
		#endregion
		#region Object Property Accessors
		public Project Project
		{
			get
			{
				if (m_Project == null)
					m_Project = new Project();
				// For example, ProjectID 5 with no cached project leads to a new Project followed
				// by Read(5). An ID of 0 or less leaves the project empty.
				if (m_Project.IsNew && this[m_ProjectID_ColumnName].ValueAsInt32() > 0)
					m_Project.Read(this[m_ProjectID_ColumnName].ValueAsInt32());
				return m_Project;
			}
			set
			{
				if (value == null)
				{
					m_Project = new Project();
					this[m_ProjectID_ColumnName].Value = DBNull.Value;
					return;
				}
				m_Project = value;
				this[m_ProjectID_ColumnName].Value = m_Project.ID;
			}
		}

		public Department Department
		{
			get
			{
				if (m_Department == null)
					m_Department = new Department();
				// Same lazy read, keyed on DepartmentID.
				if (m_Department.IsNew && this[m_DepartmentID_ColumnName].ValueAsInt32() > 0)
					m_Department.Read(this[m_DepartmentID_ColumnName].ValueAsInt32());
				return m_Department;
			}
			set
			{
				if (value == null)
				{
					m_Department = new Department();
					this[m_DepartmentID_ColumnName].Value = DBNull.Value;
					return;
				}
				m_Department = value;
				this[m_DepartmentID_ColumnName].Value = m_Department.ID;
			}
		}

		public TransportZone TransportZone
		{
			get
			{
				if (m_TransportZone == null)
					m_TransportZone = new TransportZone();
				// Same lazy read, keyed on TransportZoneID.
				if (m_TransportZone.IsNew && this[m_TransportZoneID_ColumnName].ValueAsInt32() > 0)
					m_TransportZone.Read(this[m_TransportZoneID_ColumnName].ValueAsInt32());
				return m_TransportZone;
			}
			set
			{
				if (value == null)
				{
					m_TransportZone = new TransportZone();
					this[m_TransportZoneID_ColumnName].Value = DBNull.Value;
					return;
				}
				m_TransportZone = value;
				// The column takes the zone's ID as it is at the moment of the set.
				this[m_TransportZoneID_ColumnName].Value = m_TransportZone.ID;
			}
		}
		#endregion
	}
	#endregion
}
