/*
 * ClientProjectPriceList assigns a price list to a combination of client, project and department,
 * one row of ClientsProjectsPriceLists. Each of the four links is stored as an ID column. Each is
 * exposed as an object that is created on first access and read from the database on demand. The
 * setters copy the linked object's ID at the moment of assignment, and nothing in this class
 * refreshes it later.
 */
using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    public class ClientProjectPriceList:PersistentObject
    {
        private const string m_TableName = "ClientsProjectsPriceLists";
        private const string m_ClientID_ColumnName = "ClientID";
        private const string m_ProjectID_ColumnName = "ProjectID";
        private const string m_DepartmentID_ColumnName = "DepartmentID";
        private const string m_PriceListID_ColumnName = "PriceListID";

        /// <summary>
        /// These cache the four link properties, and each stays null until its getter or setter
        /// runs.
        /// </summary>
        private Client m_Client;
        private Project m_Project;
        private Department m_Department;
        private PriceList m_PriceList;

        public ClientProjectPriceList() 
            : base(m_TableName)
        {
            
        }

        public Client Client
        {
            get
            {
                // The getter never returns null: a missing cache becomes an empty Client. A
                // ClientID above 0 is read into it only while it is still new, so a client that is
                // already loaded is not read again.
                if (this.m_Client == null)
                    this.m_Client = new Client();
                if (this.m_Client.IsNew && this[m_ClientID_ColumnName].ValueAsInt32() > 0)
                {
                    this.m_Client.Read(this[m_ClientID_ColumnName].ValueAsInt32());
                }
                return this.m_Client;
            }
            set
            {
                // A null value stores DBNull in ClientID and caches an empty Client, so the getter
                // then returns a blank object rather than null.
                if (value == null)
                {
                    m_Client = new Client();
                    this[m_ClientID_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    this.m_Client = value;
                    // The client's ID is copied at assignment, so a later change to that object's
                    // ID is not carried into ClientID.
                    this[m_ClientID_ColumnName].Value = this.m_Client.ID;
                }
            }
        }
        public Project Project
        {
            get
            {
                // Project, Department and PriceList repeat the Client pattern, each on its own ID
                // column.
                if (this.m_Project == null)
                    this.m_Project = new Project();
                if (this.m_Project.IsNew && this[m_ProjectID_ColumnName].ValueAsInt32() > 0)
                {
                    this.m_Project.Read(this[m_ProjectID_ColumnName].ValueAsInt32());
                }
                return this.m_Project;
            }
            set
            {
                if (value == null)
                {
                    m_Project = new Project();
                    this[m_ProjectID_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    this.m_Project = value;
                    this[m_ProjectID_ColumnName].Value = this.m_Project.ID;
                }
            }
        }
        public Department Department
        {
            get
            {
                if (this.m_Department == null)
                    this.m_Department = new Department();
                if (this.m_Department.IsNew && this[m_DepartmentID_ColumnName].ValueAsInt32() > 0)
                {
                    this.m_Department.Read(this[m_DepartmentID_ColumnName].ValueAsInt32());
                }
                return this.m_Department;
            }
            set
            {
                if (value == null)
                {
                    m_Department = new Department();
                    this[m_DepartmentID_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    this.m_Department = value;
                    this[m_DepartmentID_ColumnName].Value = this.m_Department.ID;
                }
            }
        }
        public PriceList PriceList
        {
            get
            {
                if (this.m_PriceList == null)
                    this.m_PriceList = new PriceList();
                if (this.m_PriceList.IsNew && this[m_PriceListID_ColumnName].ValueAsInt32() > 0)
                {
                    // The price list is read only when PriceListID is above 0, so an ID of 0 or
                    // below leaves an empty, new PriceList.
                    this.m_PriceList.Read(this[m_PriceListID_ColumnName].ValueAsInt32());
                }
                return this.m_PriceList;
            }
            set
            {
                if (value == null)
                {
                    m_PriceList = new PriceList();
                    this[m_PriceListID_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    this.m_PriceList = value;
                    this[m_PriceListID_ColumnName].Value = this.m_PriceList.ID;
                }
            }
        }
    }
}
