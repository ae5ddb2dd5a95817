/*
 * Maps one row of the OrderLineMedia table to typed properties: a media path, date and scale name,
 * plus the order line it belongs to, kept as an ID column. The order line is loaded lazily from
 * that ID on first access, and assigning one writes its ID back into the row. A separate in-memory
 * ID can stand in for the row's ID.
 */
using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{   
    public class OrderMedia : PersistentObject
    {
        #region "Fields"

        private const string m_TableName = "OrderLineMedia";
        private const string m_OrderLineID_ColumnName = "OrderLineID";
        private const string m_MediaName_ColumnName = "MediaPath";
        private const string m_MediaDate_ColumnName = "MediaDate";
        private const string m_ScaleName_ColumnName = "ScaleName";

        private OrderLine m_OrderLine;
        private int m_FakeID = 0;

        #endregion
               
        #region "Constructors"

        public OrderMedia() : base(m_TableName)
        { }

        #endregion

        #region "Properties"

        public OrderLine OrderLine
        {
            get
            {
                // Creates an empty order line once, then calls Read with the stored ID only while
                // that object is still new and the ID is above zero, so later gets reuse it.
                if (m_OrderLine == null) m_OrderLine = new OrderLine();

                if (m_OrderLine.IsNew && this[m_OrderLineID_ColumnName].ValueAsInt32() > 0)
                {
                    m_OrderLine.Read(this[m_OrderLineID_ColumnName].ValueAsInt32());
                }

                return m_OrderLine;
            }
            set
            {
                if (value == null)
                {
                    // Null clears the link: the column becomes DBNull, so the getter's ID check
                    // fails and no read happens.
                    m_OrderLine = new OrderLine();
                    this[m_OrderLineID_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_OrderLine = value;
                    this[m_OrderLineID_ColumnName].Value = m_OrderLine.ID;
                }
            }
        }
        public string MediaName
        {
            get { return base[m_MediaName_ColumnName].ValueAsString(); }
            set { base[m_MediaName_ColumnName].Value = value; }
        }
        public DateTime MediaDate
        {
            get { return base[m_MediaDate_ColumnName].ValueAsDate(); }
            set { base[m_MediaDate_ColumnName].Value = value; }
        }
        public string ScaleName
        {
            get { return base[m_ScaleName_ColumnName].ValueAsString(); }
            set { base[m_ScaleName_ColumnName].Value = value; }
        }
        public int FakeID
        {
            // Zero means unset: FakeID 0 with ID 12 returns 12, while FakeID 5 returns 5 whatever
            // the ID.
            get { return m_FakeID != 0 ? m_FakeID : this.ID;}
            set { m_FakeID = value; }
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            // Unsaved media shows as an empty string instead of its path.
            return this.IsNew ? string.Empty : this.MediaName;
        }

        #endregion
    }
}
