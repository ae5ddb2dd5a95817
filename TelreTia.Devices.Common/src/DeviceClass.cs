using System;
using System.Data;
using System.IO;

namespace TelreTia.Devices.Common
{
    /// <summary>
    /// Base Class for definition of Device Class
    /// </summary>
    public abstract class DeviceClass
    {
        private String m_FileName;
        private DeviceClassDefinition m_DeviceClassDefinition;

        /// <summary>
        /// Creates the single DeviceClass row that all property accessors read through index 0;
        /// without it every accessor throws.
        /// </summary>
        public DeviceClass(DeviceType deviceType)
        {
            this.DeviceClassDefinition = new DeviceClassDefinition();
            this.DeviceClassDefinition.DeviceClass.Rows.Add(this.DeviceClassDefinition.DeviceClass.NewRow());
            // new Guid() is the all-zero value, which SaveDeviceClass treats as "not yet
            // assigned".
            Guid = new Guid();
            DeviceType = deviceType;
        }
        #region Public
        /// <summary>
        /// Gets or sets Device Class Guid
        /// </summary>
        public Guid Guid
        {
            // Reads row 0 only; after LoadDeviceClass that is the first row from the file.
            get { return (Guid)this.DeviceClassDefinition.DeviceClass[0][this.DeviceClassDefinition.DeviceClass.GuidColumn]; }
            set { this.DeviceClassDefinition.DeviceClass[0][this.DeviceClassDefinition.DeviceClass.GuidColumn] = value; }
        }
        /// <summary>
        /// Gets or sets Device Name
        /// </summary>
        public string Name
        {
            get { return (String)this.DeviceClassDefinition.DeviceClass[0][this.DeviceClassDefinition.DeviceClass.NameColumn]; }
            set { this.DeviceClassDefinition.DeviceClass[0][this.DeviceClassDefinition.DeviceClass.NameColumn] = value; }
        }
        /// <summary>
        /// Gets or sets Description of Device Class
        /// </summary>
        public String Description
        {
            get { return (String)this.DeviceClassDefinition.DeviceClass[0][this.DeviceClassDefinition.DeviceClass.DescriptionColumn]; }
            set { this.DeviceClassDefinition.DeviceClass[0][this.DeviceClassDefinition.DeviceClass.DescriptionColumn] = value; }
        }
        /// <summary>
        /// Gets or sets Device Type
        /// </summary>
        public DeviceType DeviceType
        {
            // The type is kept as text in the row and parsed back by name, so renaming a
            // DeviceType member breaks reading of stored classes.
            get { return (DeviceType)Enum.Parse(typeof(DeviceType), (String)this.DeviceClassDefinition.DeviceClass[0][this.DeviceClassDefinition.DeviceClass.TypeColumn]); }
            set { this.DeviceClassDefinition.DeviceClass[0][this.DeviceClassDefinition.DeviceClass.TypeColumn] = value; }
        }
        /// <summary>
        /// Gets or sets the name of file, where class definitions are stored
        /// </summary>
        public String FileName
        {
            get { return m_FileName; }
            set { m_FileName = value; }
        }
        #endregion
        #region Protected
        /// <summary>
        /// Property, where information about Device Class is stored
        /// </summary>
        protected virtual DeviceClassDefinition DeviceClassDefinition
        {
            get { return m_DeviceClassDefinition; }
            set { m_DeviceClassDefinition = value; }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Method is used to load Device Class files
        /// </summary>
        public virtual void LoadDeviceClass()
        {
            // Without a file name nothing is loaded and the current definition stays.
            if (FileName == null) return;
            // Any extension already present is stripped and appended once, so "Scale" and
            // "Scale.def" give the same file.
            FileInfo fi = new FileInfo(
                DevicesLibrary.GetDeviceClassPath(this.DeviceType) +
                FileName.Replace(DevicesLibrary.GetDeviceClassExtension(), String.Empty) +
                DevicesLibrary.GetDeviceClassExtension());
            if (fi.Exists)
            {
                //Clears the dataTables 
                foreach (DataTable dt in this.DeviceClassDefinition.Tables) dt.Rows.Clear();
                //Reads the existing information about class from a file
                this.DeviceClassDefinition.ReadXml(fi.FullName, XmlReadMode.ReadSchema);
            }
        }
        /// <summary>
        /// Saves the current class data into a file
        /// </summary>
        public virtual void SaveDeviceClass()
        {
            // A fresh Guid is assigned on first save, so a saved class always has a non-zero
            // identity.
            if (Guid == new Guid())
                Guid = Guid.NewGuid();
            DirectoryInfo di = new DirectoryInfo(DevicesLibrary.GetDeviceClassPath(DeviceType));
            if (!di.Exists) di.Create();
            // FileName must be set here; unlike loading, a null name throws.
            this.DeviceClassDefinition.WriteXml(DevicesLibrary.GetDeviceClassPath(DeviceType) + FileName.Replace(DevicesLibrary.GetDeviceClassExtension(), String.Empty) + DevicesLibrary.GetDeviceClassExtension(), XmlWriteMode.WriteSchema);
        }
        #endregion
    }
}
