/*
 * Defines the terminal device class: the constructor fills a stream-definition table with one row
 * per TerminalStreamProperties name, moves that table into the base class's DeviceClassDefinition,
 * and wraps its rows in a TerminalClassStreamProperties indexer exposed as Stream.
 */
using System;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    public class TerminalClass : DeviceClass
    {
        #region Data Fields

        private TerminalClassStreamDefinition TerminalClassStreamDefinition;
        private TerminalClassStreamProperties TerminalClassStreamProperties;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs a terminal class
        /// </summary>
        public TerminalClass()
            : base(DeviceType.Terminal)
        {

            TerminalClassStreamDefinition = new TerminalClassStreamDefinition();

            foreach (string item in Enum.GetNames(typeof(TerminalStreamProperties)))
            {
                System.Data.DataRow row = TerminalClassStreamDefinition.StreamDefinition.NewRow();
                row[TerminalClassStreamDefinition.StreamDefinition.NameColumn] = item;
                TerminalClassStreamDefinition.StreamDefinition.Rows.Add(row);
            }

            // A DataTable can belong to only one DataSet, so the table is detached from its own
            // set first; adding it to DeviceClassDefinition would otherwise throw.
            TerminalClassStreamDefinition.Tables.Clear();
            this.DeviceClassDefinition.Tables.Add(TerminalClassStreamDefinition.StreamDefinition);

            TerminalClassStreamProperties = new TerminalClassStreamProperties(TerminalClassStreamDefinition.StreamDefinition);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the terminal stream properties
        /// </summary>
        public TerminalClassStreamProperties Stream
        {
            get { return TerminalClassStreamProperties; }
            set { TerminalClassStreamProperties = value; }
        }

        #endregion

        public override void LoadDeviceClass()
        {
            base.LoadDeviceClass();

            // The wrapper is rebuilt after the base load so it reads the table as loaded; its
            // constructor adds a row for any enum name the table lacks.
            TerminalClassStreamProperties = new TerminalClassStreamProperties(TerminalClassStreamDefinition.StreamDefinition);
        }
    }
}
