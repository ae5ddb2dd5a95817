/*
 * Stores a device's settings in an XML file with an embedded schema, and raises notifications when
 * the device starts, stops, is added or is updated. Save copies the properties into row 0 of the
 * Device table in the DeviceConfiguration data set. For serial, TCP/IP or OPC communicators it
 * also copies the link settings into their own table. It then writes the set to a file named after
 * the device Guid, in a folder chosen by DeviceType. Load reads such a file back, restoring the
 * Device row and, for serial links only, the communicator settings. Devices sort by DeviceType.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.IO.Ports;

namespace TelreTia.Devices.Common
{
    /// <summary>
    /// Parent class for all devices of the project
    /// </summary>
    public abstract class Device : IComparable
    {
        #region -- Private fields --

        /// <summary>
        /// Set by Start and cleared by Stop; no other code in this class changes it.
        /// </summary>
        private bool m_IsStarted = false;
        private string m_FileName;
        private string m_Name;
        private string m_Description;
        /// <summary>
        /// Stays the empty Guid until the first Save, which treats the empty Guid as the sign of a
        /// new device and then assigns a fresh one.
        /// </summary>
        private Guid m_Guid;
        /// <summary>
        /// These true defaults stay in force when a loaded file holds null in the AutoStart or
        /// ShowDevice column, because Load assigns those properties only for non-null values.
        /// </summary>
        private bool m_AutoStart = true;
        private bool m_ShowDevice = true;

        private DeviceClass m_DeviceClass;
        private DeviceType m_DeviceType;
        private HardwareCommunicator m_HardwareCommunicator;
        /// <summary>
        /// Save and Load work only on row 0 of the Device table and of each communicator table, so
        /// one instance describes exactly one device.
        /// </summary>
        private DeviceConfiguration m_DeviceConfiguration = new DeviceConfiguration();

        #endregion

        #region -- Public event --

        /// <summary>
        /// Fires when any event is occured in the device.
        /// </summary>
        public event DeviceEventHandler DeviceEvent;

        #endregion

        #region -- Public properties --

        /// <summary>
        /// Indicates if the current device is started or not.
        /// </summary>
        [Browsable(false)]
        public bool IsStarted { get { return m_IsStarted; } }

        /// <summary>
        /// Name of the device. It could be used for saving the device in a file.
        /// </summary>
        [Mandatory(Integrate = true)]
        [Browsable(false)]
        public string Name { get { return m_Name; } set { m_Name = value; } }

        /// <summary>
        /// Description of the device.
        /// </summary>
        [Description(true)]
        [Browsable(false)]
        public string Description { get { return m_Description; } set { m_Description = value; } }

        /// <summary>
        /// class of device
        /// </summary>
        [Category("Class: (will be integrated)")]
        [Browsable(false)]
        public DeviceClass DeviceClass { get { return m_DeviceClass; } set { m_DeviceClass = value; } }

        /// <summary>
        /// type of device
        /// </summary>
        [Category("Class:  (will be integrated)")]
        public DeviceType DeviceType { get { return m_DeviceType; } set { m_DeviceType = value; } }

        [Browsable(false)]
        public string FileName
        {
            // Any extension already in the stored name is stripped, then exactly one is appended,
            // so "abc" and "abc" plus the extension both come back as "abc" plus the extension.
            // Null while no name is set, so Load and the devices' Load overrides can return early.
            get { return m_FileName == null ? null : m_FileName.Replace(DevicesLibrary.GetDeviceExtension(), string.Empty) + DevicesLibrary.GetDeviceExtension(); }
            set { m_FileName = value; }
        }
        [Browsable(false)]
        public Guid Guid { get { return m_Guid; } set { m_Guid = value; } }

        /// <summary>
        /// Get or set device hardware communicator.
        /// </summary>
        [Category("Hardware (will be integrated)")]
        [Browsable(false)]
        public HardwareCommunicator HardwareCommunicator
        {
            get { return m_HardwareCommunicator; }

            set
            {
                // Gives the communicator a reference back to this device, so each side can reach
                // the other.
                m_HardwareCommunicator = value;
                m_HardwareCommunicator.Device = this;
            }
        }

        [Description(true)]
        public bool AutoStart { get { return m_AutoStart; } set { m_AutoStart = value; } }
        [Browsable(false)]
        public bool ShowDevice { get { return m_ShowDevice; } set { m_ShowDevice = value; } }

        #endregion

        #region -- protected properties --

        /// <summary>
        /// Indicates the device configuration. for every new device it returns an independent instance.
        /// </summary>
        [Browsable(false)]
        protected virtual DeviceConfiguration DeviceConfiguration { get { return m_DeviceConfiguration; } set { m_DeviceConfiguration = value; } }

        #endregion

        #region -- Virtual public methods --

        /// <summary>
        /// Starts the device
        /// </summary>
        public virtual void Start()
        {
            // The flag is set before the event fires, so handlers already see IsStarted as true.
            // Overrides that skip the base call change neither the flag nor the event.
            m_IsStarted = true;
            if (DeviceEvent != null) DeviceEvent(this, new DeviceEventArgs(DeviceEvents.DeviceStarted));
        }

        /// <summary>
        /// Stops the device
        /// </summary>
        public virtual void Stop()
        {
            // Cleared before DeviceStopped is raised, so handlers already see IsStarted as false.
            m_IsStarted = false;
            if (DeviceEvent != null) DeviceEvent(this, new DeviceEventArgs(DeviceEvents.DeviceStopped));
        }

        /// <summary>
        /// Loads device configuration
        /// </summary>
        public virtual void Load()
        {
            // The folder comes from the current DeviceType, so the type must be set before calling
            // Load. The type stored in the file is assigned only further down.
            DirectoryInfo di = new DirectoryInfo(DevicesLibrary.GetDevicePath(DeviceType));
            if (!di.Exists) di.Create();

            // With no name set there is nothing to read, although the folder has already been
            // created.
            if (FileName == null) return;

            // ReadSchema lets the embedded schema fix the column types, which the Guid, int and
            // bool casts below depend on. FileName already ends with the extension; stripping it
            // and appending it again keeps exactly one.
            DeviceConfiguration.ReadXml(DevicesLibrary.GetDevicePath(DeviceType) + FileName.Replace(DevicesLibrary.GetDeviceExtension(), string.Empty) + DevicesLibrary.GetDeviceExtension(), XmlReadMode.ReadSchema);

            DataTable dt = DeviceConfiguration.Tables["Device"];
            // Only the first row of the Device table is read, so a file whose Device table has no
            // rows makes this index throw.
            Name = dt.Rows[0]["Name"].ToString();
            Guid = (Guid)dt.Rows[0]["Guid"];
            // Enum.Parse expects the name that Save wrote with ToString; a name that is not a
            // DeviceType member throws.
            DeviceType = (DeviceType)Enum.Parse(typeof(DeviceType), dt.Rows[0]["Type"].ToString());
            Description = dt.Rows[0]["Description"].ToString();
            if (dt.Rows[0]["AutoStart"] != DBNull.Value) AutoStart = Convert.ToBoolean(dt.Rows[0]["AutoStart"]);
            if (dt.Rows[0]["ShowDevice"] != DBNull.Value) ShowDevice = Convert.ToBoolean(dt.Rows[0]["ShowDevice"]);

            if (dt.Rows[0]["Class"] != DBNull.Value)
            {
                // The stored class file name is written into the DeviceClass object that already
                // exists, which then loads itself. This needs DeviceClass to be set before Load
                // runs.
                DeviceClass.FileName = dt.Rows[0]["Class"].ToString();
                DeviceClass.LoadDeviceClass();
            }

            if (dt.Rows[0]["CommunicationType"] != DBNull.Value)
            {
                CommunicationType communicationType = (CommunicationType)Enum.Parse(typeof(CommunicationType), dt.Rows[0]["CommunicationType"].ToString());
                // Only the serial case is read back here. The as casts below need the current
                // communicator to be a HardwareSerialCommunicator.
                if (communicationType == CommunicationType.Serial)
                {
                    // Timeouts and the RTS and DTR flags are treated as optional columns. When a
                    // column is missing or null, the timeouts become 0 and the flags false, so
                    // files written without them still load.
                    DataTable dt2 = DeviceConfiguration.Tables["HardwareSerialCommunicator"];
                    (HardwareCommunicator as HardwareSerialCommunicator).PortName = dt2.Rows[0]["PortName"].ToString();
                    (HardwareCommunicator as HardwareSerialCommunicator).BaudRates = (BaudRates)Enum.Parse(typeof(BaudRates), dt2.Rows[0]["BaudRates"].ToString());
                    (HardwareCommunicator as HardwareSerialCommunicator).DataBits = (DataBits)Enum.Parse(typeof(DataBits), dt2.Rows[0]["DataBits"].ToString());
                    (HardwareCommunicator as HardwareSerialCommunicator).Parity = (Parity)Enum.Parse(typeof(Parity), dt2.Rows[0]["Parity"].ToString());
                    (HardwareCommunicator as HardwareSerialCommunicator).StopBits = (StopBits)Enum.Parse(typeof(StopBits), dt2.Rows[0]["StopBits"].ToString());
                    (HardwareCommunicator as HardwareSerialCommunicator).Handshake = (Handshake)Enum.Parse(typeof(Handshake), dt2.Rows[0]["Handshake"].ToString());
                    (HardwareCommunicator as HardwareSerialCommunicator).ReadTimeout = dt2.Columns.Contains("ReadTimeout") && (dt2.Rows[0]["ReadTimeout"] != DBNull.Value) ? (int)dt2.Rows[0]["ReadTimeout"] : 0;
                    (HardwareCommunicator as HardwareSerialCommunicator).WriteTimeout = dt2.Columns.Contains("WriteTimeout") && (dt2.Rows[0]["WriteTimeout"] != DBNull.Value) ? (int)dt2.Rows[0]["WriteTimeout"] : 0;
                    (HardwareCommunicator as HardwareSerialCommunicator).RTSEnabled = dt2.Columns.Contains("RTSEnabled") && (dt2.Rows[0]["RTSEnabled"] != DBNull.Value) ? (bool)dt2.Rows[0]["RTSEnabled"] : false;
                    (HardwareCommunicator as HardwareSerialCommunicator).DTREnabled = dt2.Columns.Contains("DTREnabled") && (dt2.Rows[0]["DTREnabled"] != DBNull.Value) ? (bool)dt2.Rows[0]["DTREnabled"] : false;
                }
            }
        }

        /// <summary>
        /// Saves device configuration
        /// </summary>
        public virtual void Save()
        {
            // A device that has never been saved still has the empty Guid. An existing device must
            // already have row 0 in its Device table, normally put there by Load.
            Boolean isNew = (Guid == default(Guid));
            DataTable dt = DeviceConfiguration.Tables["Device"];

            if (isNew)
            {
                dt.Rows.Add(DeviceConfiguration.Tables["Device"].NewRow());
                // The new Guid goes into both the row and the property, and on the next line it
                // becomes the file name, so later saves of the same device overwrite that one
                // file.
                dt.Rows[0]["Guid"] = Guid = Guid.NewGuid();
            }
            FileName = Guid.ToString();
            dt.Rows[0]["Name"] = Name;
            dt.Rows[0]["Type"] = DeviceType.ToString();
            // Without a DeviceClass the Class column keeps whatever value it already held.
            if (DeviceClass != null) dt.Rows[0]["Class"] = DeviceClass.FileName;
            dt.Rows[0]["Description"] = Description;
            dt.Rows[0]["AutoStart"] = AutoStart;
            dt.Rows[0]["ShowDevice"] = ShowDevice;

            #region -- Hardware --

            if (HardwareCommunicator != null)
            {
                // Written as the enum name so that Load can turn it back into a CommunicationType
                // with Enum.Parse.
                dt.Rows[0]["CommunicationType"] = HardwareCommunicator.CommunicationType.ToString();
                if (HardwareCommunicator.CommunicationType == CommunicationType.Serial)
                {
                    DataTable dt2 = DeviceConfiguration.Tables["HardwareSerialCommunicator"];
                    HardwareSerialCommunicator comm = HardwareCommunicator as HardwareSerialCommunicator;
                    // Each communicator table gets its single row on the first save and is
                    // overwritten in place afterwards.
                    if (dt2.Rows.Count == 0) dt2.Rows.Add(dt2.NewRow());
                    dt2.Rows[0]["PortName"] = comm.PortName;
                    dt2.Rows[0]["BaudRates"] = comm.BaudRates.ToString();
                    dt2.Rows[0]["DataBits"] = comm.DataBits.ToString();
                    dt2.Rows[0]["Parity"] = comm.Parity.ToString();
                    dt2.Rows[0]["StopBits"] = comm.StopBits.ToString();
                    dt2.Rows[0]["Handshake"] = comm.Handshake.ToString();
                    // Numbers and flags are assigned as strings, and the data table converts them
                    // to the column types its schema declares.
                    dt2.Rows[0]["ReadTimeout"] = comm.ReadTimeout.ToString();
                    dt2.Rows[0]["WriteTimeout"] = comm.WriteTimeout.ToString();
                    dt2.Rows[0]["RTSEnabled"] = comm.RTSEnabled.ToString();
                    dt2.Rows[0]["DTREnabled"] = comm.DTREnabled.ToString();
                }
                else if (HardwareCommunicator.CommunicationType == CommunicationType.TCPIP)
                {
                    DataTable dt2 = DeviceConfiguration.Tables["HardwareTCPIPCommunicator"];
                    HardwareTCPIPCommunicator comm = HardwareCommunicator as HardwareTCPIPCommunicator;
                    if (dt2.Rows.Count == 0) dt2.Rows.Add(dt2.NewRow());
                    dt2.Rows[0]["IPAddress"] = comm.IPAddress;
                    dt2.Rows[0]["TCPPort"] = comm.TCPPort;
                }
                else if (HardwareCommunicator.CommunicationType == CommunicationType.OPC)
                {
                    DataTable dt2 = DeviceConfiguration.Tables["HardwareOPCCommunicator"];
                    HardwareOPCCommunicator comm = HardwareCommunicator as HardwareOPCCommunicator;
                    if (dt2.Rows.Count == 0) dt2.Rows.Add(dt2.NewRow());
                    dt2.Rows[0]["IPAddress"] = comm.IPAddress;
                    dt2.Rows[0]["Endpoint"] = comm.Endpoint;
                }
            }

            #endregion

            DirectoryInfo di = new DirectoryInfo(DevicesLibrary.GetDevicePath(DeviceType));
            if (!di.Exists) di.Create();
            // WriteSchema embeds the column types that Load's ReadSchema relies on. The path is
            // built the same way as in Load: the folder for the type, then the Guid name with one
            // extension.
            DeviceConfiguration.WriteXml(DevicesLibrary.GetDevicePath(DeviceType) + FileName.Replace(DevicesLibrary.GetDeviceExtension(), string.Empty) + DevicesLibrary.GetDeviceExtension(), XmlWriteMode.WriteSchema);


            // The event is raised only after the file has been written. New devices report
            // DeviceAdded and devices saved before report DeviceUpdated.
            if (isNew)
            {
                if (DeviceEvent != null) DeviceEvent(this, new DeviceEventArgs(DeviceEvents.DeviceAdded));
            }
            else
            {
                if (DeviceEvent != null) DeviceEvent(this, new DeviceEventArgs(DeviceEvents.DeviceUpdated));
            }
        }

        #endregion

        /// <summary>
        /// Orders devices by the numeric value of DeviceType alone. For example, if this device's
        /// type is 1 and the other's is 3, the result is -1, and two devices of the same type
        /// compare as 0. The argument must be a Device, since the as cast yields null for anything
        /// else.
        /// </summary>
        public int CompareTo(object obj)
        {
            Device dc = obj as Device;
            if (dc.DeviceType > DeviceType)
                return -1;
            else if (dc.DeviceType < DeviceType)
                return 1;
            else
                return 0;
        }

    }//class
}//namespace
