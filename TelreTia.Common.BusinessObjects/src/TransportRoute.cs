/*
 * Represents one TransportRoutes row: a named, coloured route for a company on a date, optionally
 * tied to a vehicle, with its stops stored as TransportRouteDetails rows. The stops are read on
 * the first use of RouteDetails and cached in col. RouteAsText and OrderedOnCustomer both work
 * over that cached list, and Reload clears it so the next access queries again. The company and
 * vehicle load lazily by ID, following the same pattern used in the other business objects.
 */
using System;
using System.Drawing;

using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
	public class TransportRoute : PersistentObject
	{
		#region Initialize
		private const string m_TableName = "TransportRoutes";
		private const string m_RefNo_ColumnName = "RefNo";
		private const string m_Name_ColumnName = "Name";
		private const string m_CompanyID_ColumnName = "CompanyID";
		private const string m_Remarks_ColumnName = "Remarks";
        private const string m_RGB_ColumnName = "RGB";
        private const string m_VehicleId_ColumnName = "VehicleID";
        private const string m_VehicleRegNo_ColumnName = "VehicleRegNo";
        private const string m_RouteDate_ColumnName = "RouteDate";

		private Company m_Company;
        private Vehicle m_Vehicle;

        /// <summary>
        /// Cache for RouteDetails; null means the stops have not been read yet.
        /// </summary>
        GenericCollection col = null;
    
		public TransportRoute() : base(m_TableName)
		{
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Uses the same fetch-on-first-read numbering rule as ProjectType.RefNo.
		/// </summary>
		public int RefNo
		{
			get
			{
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

		public Color RGB
		{
			get { return Color.FromArgb(this[m_RGB_ColumnName].ValueAsInt32()); }
			set { this[m_RGB_ColumnName].Value = value.ToArgb(); }
		}

		public Company Company
		{
			get
			{
				if(m_Company == null) m_Company = new Company();
				if(m_Company.IsNew && this[m_CompanyID_ColumnName].ValueAsInt32() > 0)
				{
					m_Company.Read(this[m_CompanyID_ColumnName].ValueAsInt32());
				}
				return m_Company;
			}
			set
			{
				if(value == null)
				{
					m_Company = new Company();
					this[m_CompanyID_ColumnName].Value = DBNull.Value;
				}
				else
				{
					m_Company = value;
					this[m_CompanyID_ColumnName].Value = m_Company.ID;
				}
			}
		}

        /// <summary>
        /// The query uses this.ID at the moment of first access, and the result stays cached until
        /// Reload. Stops written to the database after that point do not appear until then.
        /// </summary>
        public GenericCollection RouteDetails
        {
            get
            {
                if (col == null)
                {
                    col = new GenericCollection("TransportRouteDetails");
                    col.Criteria = "RecordDeleted = 0 AND TransportRouteID = " + this.ID.ToString();
                    col.OrderBy = "RouteOrder ASC";
                    col.ReadCollection();
                }
                return col;
            }
        }

        /// <summary>
        /// Builds one line per stop in the form "order - client name (post code / address)", each
        /// ending in CRLF. A line whose exact text is already in the result is skipped, so two
        /// stops with the same order and client give a single line. The final CRLF is cut off, and
        /// an empty route gives an empty string.
        /// </summary>
        public string RouteAsText
        {
            get
            {
                string result = string.Empty;
                foreach (TransportRouteDetail route in this.RouteDetails)
                {
                    string text = route.Order.ToString() + " - " + route.Client.Name + " (" + route.Client.PostCode.ToString() + " / " + route.Client.Address1 + ")\r\n";
                    if (result.IndexOf(text) < 0) result += text;
                }
                return (result.Length > 1) ? result.Remove(result.Length - 2, 2) : result;
            }
        }

        public Vehicle Vehicle
        {
            get
            {
                if (m_Vehicle == null) m_Vehicle = new Vehicle();
                if (m_Vehicle.IsNew && this[m_VehicleId_ColumnName].ValueAsInt32() > 0)
                {
                    m_Vehicle.Read(this[m_VehicleId_ColumnName].ValueAsInt32());
                }
                return m_Vehicle;
            }
            // Setting a vehicle copies both its ID and its RegNo into the row, and null clears
            // both columns, so the registration number is stored alongside the link.
            set
            {
                if (value == null)
                {
                    m_Vehicle = new Vehicle();
                    this[m_VehicleId_ColumnName].Value = DBNull.Value;
                    this[m_VehicleRegNo_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_Vehicle = value;
                    this[m_VehicleId_ColumnName].Value = m_Vehicle.ID;
                    this[m_VehicleRegNo_ColumnName].Value = m_Vehicle.RegNo;
                }
            }
        }

        public DateTime RouteDate
        {
            get { return this[m_RouteDate_ColumnName].ValueAsDate(); }
            set { this[m_RouteDate_ColumnName].Value = value; }
        }
		#endregion

		#region Public Methods

        /// <summary>
        /// Clearing col before the base reload makes the next RouteDetails access query the stops
        /// again instead of returning the old list.
        /// </summary>
        public override void Reload()
        {
            this.col = null;
            base.Reload ();
        }

		public override string ToString()
		{
			if(this.IsNew) return string.Empty;
			return this.RefNo.ToString() + " - " + this.Name;
		}

        /// <summary>
        /// Returns Ordered from the first stop, in RouteOrder order, whose client ID matches, or 0
        /// when no stop matches. A null client throws as soon as the first stop is checked.
        /// </summary>
        public decimal OrderedOnCustomer(Client client)
        {
            foreach (TransportRouteDetail route in this.RouteDetails)
            {
                if (route.Client.ID == client.ID) return route.Ordered;
            }
            return 0;
        }
		#endregion
	}
}
