using System;
using System.Data;

namespace TelreTia.Devices
{
    /// <summary>
    /// Definition set holding the Display table of a display's configuration; Display moves the
    /// table into its device configuration.
    /// </summary>
    [Serializable]
    public class DisplayDefinition : DataSet
    {
        public DisplayDefinition()
        {
            DataSetName = "DisplayDefinition";

            DataTable display = Tables.Add("Display");
            display.Columns.Add("StartChar", typeof(int));
            display.Columns.Add("StopChar", typeof(int));
            display.Columns.Add("MessageStartChar", typeof(int));
            display.Columns.Add("MessageEndChar", typeof(int));
            display.Columns.Add("Mask", typeof(string));
            display.Columns.Add("ResetMask", typeof(string));
        }
    }
}
