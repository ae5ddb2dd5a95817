namespace TelreTia.Common.BusinessObjects
{
	using System;
    using TelreTia.Common.DBEngine;
    using TelreTia.Common.BusinessObjects;

	public class PriceList : PersistentObject, ITimeScheduler
	{
		private const string m_TableName = "PriceLists";

		private const string m_RefNo_ColumnName = "RefNo";
		private const string m_Name_ColumnName = "Name";
		private const string m_CompanyID_ColumnName = "CompanyID";
		private const string m_ValidFromDate_ColumnName = "ValidFromDate";
		private const string m_ValidToDate_ColumnName = "ValidToDate";
		private const string m_ValidDays_ColumnName = "ValidDays";
		private const string m_ValidFromTime_ColumnName = "ValidFromTime";
		private const string m_ValidToTime_ColumnName = "ValidToTime";
		private const string m_Remarks_ColumnName = "Remarks";

        private const string m_PriceStructure_ColumnName = "PriceStructure";
        private const string m_UseMinimum_Column = "UseMinimum";
        private const string m_NoPriceAdjust_ColumnName = "NoPriceAdjust";

		private Company m_Company;

		public PriceList() : base(m_TableName)
		{
        }

		public int RefNo
		{
			get
            {
                // A new list takes the next reference number on first read. IsDirty is restored so
                // that just reading RefNo does not count as an edit.
                if(base.IsNew && base[m_RefNo_ColumnName].ValueAsInt32() <= 0)
                {
                    bool wasDirty = base.IsDirty;
                    (base[m_RefNo_ColumnName]).Value = DBAccess.GetNextRefNo(m_TableName, BOLibrary.CurrentCompany);
                    base.IsDirty = wasDirty;
                }
                // This returns the stored number, or the newly assigned one on an unsaved list.
                return (this[m_RefNo_ColumnName]).ValueAsInt32();
            }
            set{(base[m_RefNo_ColumnName]).Value = value;}
		}

        public string Name
        {
            get { return (base[m_Name_ColumnName]).ValueAsString();}
            set {(base[m_Name_ColumnName]).Value = value;}
        }

        public string Remarks
        {
            get { return (this[m_Remarks_ColumnName]).ValueAsString();}
            set {(this[m_Remarks_ColumnName]).Value = value;}
        }

		public Company Company
		{
			get
			{
				if(m_Company == null)
					m_Company = new Company();

                // The company is loaded lazily, only once and only when a positive CompanyID is
                // stored.
                if (m_Company.IsNew && (base[m_CompanyID_ColumnName]).ValueAsInt32() > 0)
				{
					m_Company.Read((this[m_CompanyID_ColumnName]).ValueAsInt32());
				}
					
				return m_Company;
			}
			set
			{
				// Null is stored as DBNull, and the getter then returns an empty Company instead
				// of null.
				if(value == null)
				{
					m_Company = new Company();
					(this[m_CompanyID_ColumnName]).Value = System.DBNull.Value;
				}
				else
				{
					m_Company = value;
					(this[m_CompanyID_ColumnName]).Value = m_Company.ID;
				}
			}
		}


        public PricingMethod[] PriceStructure
        {
            get
            {
                string structure = (base[m_PriceStructure_ColumnName]).ValueAsString();
                // An empty or null column gives an empty array, never null.
                if (structure == null || structure == string.Empty)
                    return new PricingMethod[0];

                // Entries are stored as the enum's integer values, which Enum.Parse accepts as
                // text. For example, "2,0" gives two methods in that order.
                string[] split = structure.Split(',');
                PricingMethod[] pm = new PricingMethod[split.Length];
                
                for(int i=0; i < split.Length; i++)
                   pm[i] = (PricingMethod)Enum.Parse(typeof(PricingMethod), split[i]);

                return pm;
            }
            set
            {
                if (value != null)
                {
                    // The setter writes integers joined by commas and trims the trailing comma. An
                    // empty array stores an empty string, and the getter reads that back as no
                    // methods.
                    string newStructure = string.Empty;
                    for (int i = 0; i < value.Length; i++)
                        newStructure += ((int)value[i]).ToString() + ",";

                    (base[m_PriceStructure_ColumnName]).Value = newStructure.Trim(',');
                }
                else
                    (base[m_PriceStructure_ColumnName]).Value = DBNull.Value;
            }
        }

        public bool UseMinimum
        {
            get { return (this[m_UseMinimum_Column]).ValueAsBoolean(); }
            set { (this[m_UseMinimum_Column]).Value = value; }
        }

        public bool NoPriceAdjust
        {
            get { return (this[m_NoPriceAdjust_ColumnName]).ValueAsBoolean(); }
            set { (this[m_NoPriceAdjust_ColumnName]).Value = value; }
        }

		#region ITimeScheduler Members

		/// <summary>
		/// Defines date from which <see cref="PriceList"/> can be used. 
		/// DateTime.MinValue stands for no limitation.
		/// </summary>
		public DateTime ValidFromDate
		{
			get{return (this[m_ValidFromDate_ColumnName]).ValueAsDate();}
			set {(this[m_ValidFromDate_ColumnName]).Value = value;}
		}

		/// <summary>
		/// Defines date to which <see cref="PriceList"/> can be used. 
		/// DateTime.MinValue stands for no limitation.
		/// </summary>
		public DateTime ValidToDate
		{
			get{return (this[m_ValidToDate_ColumnName]).ValueAsDate();}
			set {(this[m_ValidToDate_ColumnName]).Value = value;}
		}

		/// <summary>
		/// Defines days when <see cref="PriceList"/> is active.
		/// </summary>
		public int ValidDays
		{
			get{return (this[m_ValidDays_ColumnName]).ValueAsInt32();}
			set {(this[m_ValidDays_ColumnName]).Value = value;}
		}

		/// <summary>
		/// Defines daily time from which <see cref="PriceList"/> can be used. 
		/// </summary>
		public string ValidFromTime
		{
			get { return (this[m_ValidFromTime_ColumnName]).ValueAsString();}
			set {(this[m_ValidFromTime_ColumnName]).Value = value;}
		}

		/// <summary>
		/// Defines daily time to which <see cref="PriceList"/> can be used. 
		/// </summary>
		public string ValidToTime
		{
            get { return (this[m_ValidToTime_ColumnName]).ValueAsString();}
            set {(this[m_ValidToTime_ColumnName]).Value = value;}
		}

		/// <summary>
		/// Defines wheather <see cref="PriceList"/> is valid in the given date.
		/// </summary>
		/// <param name="onDate">Date to be tested</param>
		/// <returns>True, if <see cref="PriceList"/> is valid</returns>
		public bool IsValidOnDate(DateTime onDate)
		{	
			return TimeScheduler.IsValidOnDate(this,onDate);
		}


        /// <summary>
        /// Returns true if Price List is valid.
        /// Based on actual date and time.
        /// </summary>
        public bool IsValid()
        {
            return IsValid(DateTime.Now);
        }

        /// <summary>
        /// Returns true if Price List is valid.
        /// Based on given date and time.
        /// </summary>
        public bool IsValid(DateTime date)
        {
            // Reading any property of an unsaved list is fine, but validity cannot be judged until
            // it has been stored, so this throws.
            if (this.IsNew)
                throw new Exception("Unknown PriceList group!");

            // Each end of the date window applies only when it is set. An end that is
            // DateTime.MinValue does not limit that side, and the end date counts as a whole day.
            if ((this.ValidFromDate != DateTime.MinValue && date < this.ValidFromDate)
                || (this.ValidToDate != DateTime.MinValue && date.Date > this.ValidToDate.Date))
                return false;

            // Weekday and daily-hour checks run only when ValidDays exceeds 127. Values of 127 or
            // less skip both checks.
            if (this.ValidDays > 127)
            {
                int day = (int)date.DayOfWeek;
                // Bit n stands for DayOfWeek n, with Sunday as bit 0. For example, ValidDays 134
                // (128 + 2 + 4) allows only Monday and Tuesday.
                int active = ValidDays & (1 << day);
                if (active == 0)
                    return false;

                // The time of day is cut out as a string and reparsed, so only the clock time is
                // compared with ValidFromTime and ValidToTime.
                string dt = date.ToLongTimeString();
                // A time left empty does not limit its side of the day: the window then starts at
                // 00:00 or ends at 23:59:59.
                string fromTime = string.IsNullOrEmpty(this.ValidFromTime) ? "00:00" : this.ValidFromTime;
                string toTime = string.IsNullOrEmpty(this.ValidToTime) ? "23:59:59" : this.ValidToTime;
                // If the window does not cross midnight, any time outside from..to is rejected.
                if (Convert.ToDateTime(fromTime) < Convert.ToDateTime(toTime))
                {
                    if (Convert.ToDateTime(dt) < Convert.ToDateTime(fromTime)
                        || Convert.ToDateTime(dt) > Convert.ToDateTime(toTime))
                        return false;
                }
                else
                {
                    // If the window crosses midnight, only times between the end and the start are
                    // rejected. With 22:00 to 06:00, 12:00 fails while 23:00 and 03:00 pass.
                    if ((Convert.ToDateTime(dt) < Convert.ToDateTime(fromTime)
                        && Convert.ToDateTime(dt) > Convert.ToDateTime("23:59"))
                        || (Convert.ToDateTime(dt) < Convert.ToDateTime(fromTime)
                        && Convert.ToDateTime(dt) > Convert.ToDateTime(toTime)))
                        return false;
                }
            }

            return true;
        }

		#endregion

        public override string ToString()
        {
            // A new list shows as empty text, so ToString never triggers RefNo assignment.
            return this.IsNew ? string.Empty : RefNo.ToString() + " - " + Name;
        }
	}
}
