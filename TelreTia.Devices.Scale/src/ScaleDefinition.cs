/*
 * Builds a DataSet named ScaleDefinition holding one Scale table, whose typed columns cover a
 * scale's display, digital I/O, query timing, load limits and weighing options.
 */
using System;
using System.Data;

namespace TelreTia.Devices
{
    /// <summary>
    /// Definition set holding the Scale table of a scale's configuration; Scale moves the table
    /// into its device configuration.
    /// </summary>
    [Serializable]
    public class ScaleDefinition : DataSet
    {
        public ScaleDefinition()
        {
            DataSetName = "ScaleDefinition";

            // Tables.Add(string) creates the table and returns it, so each column below goes into
            // the table this set holds under the name Scale.
            DataTable scale = Tables.Add("Scale");
            scale.Columns.Add("StabilityCount", typeof(int));
            scale.Columns.Add("MeasurementUnit", typeof(string));
            scale.Columns.Add("DisplayMU", typeof(string));
            scale.Columns.Add("DecimalSeparator", typeof(char));
            scale.Columns.Add("DecimalsCount", typeof(int));
            scale.Columns.Add("DisplayDecimalsCount", typeof(int));
            scale.Columns.Add("DigitalIO", typeof(string));
            scale.Columns.Add("Display", typeof(string));
            scale.Columns.Add("DisplayInterval", typeof(int));
            scale.Columns.Add("DigitalIOLightIn", typeof(int));
            scale.Columns.Add("DigitalIOLightOut", typeof(int));
            scale.Columns.Add("DigitalIOLightWaitTime", typeof(int));
            scale.Columns.Add("DigitalIOBarrierDown", typeof(int));
            scale.Columns.Add("DigitalIOBarrierImpulse", typeof(int));
            scale.Columns.Add("DigitalIOBarrierImpulseWaitTime", typeof(int));
            scale.Columns.Add("DigitalIOAlarm", typeof(int));
            scale.Columns.Add("DigitalIOSensorIn", typeof(int));
            scale.Columns.Add("DigitalIOSensorOut", typeof(int));
            scale.Columns.Add("UseAlternateRead", typeof(bool));
            scale.Columns.Add("QueryInterval", typeof(int));
            scale.Columns.Add("QueryTimeout", typeof(int));
            scale.Columns.Add("LogInterval", typeof(int));
            // MaxLoad and MinLoad are decimal while Divisions is int. No column gets a
            // DefaultValue or refuses DBNull, so a new row leaves every field DBNull until it is
            // set.
            scale.Columns.Add("MaxLoad", typeof(decimal));
            scale.Columns.Add("MinLoad", typeof(decimal));
            scale.Columns.Add("Divisions", typeof(int));
            scale.Columns.Add("AvailableForWeighings", typeof(bool));
            scale.Columns.Add("SplitWeighing", typeof(bool));
            scale.Columns.Add("UseMyScale", typeof(bool));
            scale.Columns.Add("UseMyScale_Key", typeof(string));
        }
    }
}
