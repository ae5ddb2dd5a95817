using System;
using System.Data;

namespace TelreTia.Devices.Common
{
    /// <summary>
    /// Definition set of a device class as saved in its .def file: the DeviceClass row. Each device
    /// class adds its own tables (stream definitions, ...).
    /// </summary>
    [Serializable]
    public class DeviceClassDefinition : DataSet
    {
        private DeviceClassDataTable m_DeviceClass;

        public DeviceClassDefinition()
        {
            DataSetName = "DeviceClassDefinition";
            m_DeviceClass = new DeviceClassDataTable();
            Tables.Add(m_DeviceClass);
        }

        public DeviceClassDataTable DeviceClass { get { return m_DeviceClass; } }

        public class DeviceClassDataTable : DataTable
        {
            private DataColumn m_GuidColumn;
            private DataColumn m_NameColumn;
            private DataColumn m_DescriptionColumn;
            private DataColumn m_TypeColumn;

            public DeviceClassDataTable()
                : base("DeviceClass")
            {
                m_GuidColumn = Columns.Add("Guid", typeof(Guid));
                m_NameColumn = Columns.Add("Name", typeof(string));
                m_DescriptionColumn = Columns.Add("Description", typeof(string));
                m_TypeColumn = Columns.Add("Type", typeof(string));
                // A class that no file defined yet has an empty name and description: a scale or
                // terminal without a class reads its class name when it starts or is edited.
                m_NameColumn.DefaultValue = m_DescriptionColumn.DefaultValue = string.Empty;
            }

            public DataColumn GuidColumn { get { return m_GuidColumn; } }
            public DataColumn NameColumn { get { return m_NameColumn; } }
            public DataColumn DescriptionColumn { get { return m_DescriptionColumn; } }
            public DataColumn TypeColumn { get { return m_TypeColumn; } }

            public DeviceClassRow this[int index] { get { return (DeviceClassRow)Rows[index]; } }

            protected override DataTable CreateInstance()
            {
                return new DeviceClassDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DeviceClassRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(DeviceClassRow);
            }
        }

        public class DeviceClassRow : DataRow
        {
            internal DeviceClassRow(DataRowBuilder builder)
                : base(builder)
            {
            }
        }
    }
}
