/*
 * Builds a moisture reader device class whose stream definition table has one row per
 * MoistureReaderStreamProperties name, registers that table in DeviceClassDefinition and exposes
 * it through the Stream wrapper.
 */
using System;
using System.Data;

using TelreTia.Devices.Common;


namespace TelreTia.Devices
{
    public class MoistureReaderClass : DeviceClass
    {
        #region Constructors

        public MoistureReaderClass()
            : base(DeviceType.MoistureReader)
        {
            moistureReaderClassStreamDefinition = new MoistureReaderClassStreamDefinition();

            // Each row fills only the name column, so row order follows the enum's declared order.
            foreach (string key in Enum.GetNames(typeof(MoistureReaderStreamProperties)))
            {
                DataRow dataRow = moistureReaderClassStreamDefinition.StreamDefinition.NewRow();
                dataRow[moistureReaderClassStreamDefinition.StreamDefinition.NameColumn] = key;
                moistureReaderClassStreamDefinition.StreamDefinition.Rows.Add(dataRow);
            }

            // Clearing the definition's own Tables before adding StreamDefinition elsewhere keeps
            // the table from being held by both collections.
            moistureReaderClassStreamDefinition.Tables.Clear();
            DeviceClassDefinition.Tables.Add(moistureReaderClassStreamDefinition.StreamDefinition);

            // The wrapper is built only after the rows exist.
            moistureReaderClassStreamProperties = new MoistureReaderClassStreamProperties(moistureReaderClassStreamDefinition.StreamDefinition);
        }

        #endregion

        #region Members

        private MoistureReaderClassStreamDefinition moistureReaderClassStreamDefinition;
        private MoistureReaderClassStreamProperties moistureReaderClassStreamProperties;

        #endregion

        #region Properties

        public MoistureReaderClassStreamProperties Stream
        {
            get { return moistureReaderClassStreamProperties; }
            set { moistureReaderClassStreamProperties = value; }
        }

        #endregion

        #region Methods

        public override void LoadDeviceClass()
        {
            base.LoadDeviceClass();

            // Runs after the base load and replaces any object assigned through the Stream setter.
            moistureReaderClassStreamProperties = new MoistureReaderClassStreamProperties(moistureReaderClassStreamDefinition.StreamDefinition);
        }

        #endregion
    }
}
