using System;
using System.Data;

namespace TelreTia.Devices
{
    /// <summary>
    /// Definition set holding the Valvitec table (modem and log-in settings) of a Valvitec
    /// configuration; Valvitec moves the table into its device configuration.
    /// </summary>
    [Serializable]
    public class ValvitecDefinition : DataSet
    {
        public ValvitecDefinition()
        {
            DataSetName = "ValvitecDefinition";

            DataTable valvitec = Tables.Add("Valvitec");
            valvitec.Columns.Add("UseModem", typeof(bool));
            valvitec.Columns.Add("PhoneNumber", typeof(string));
            valvitec.Columns.Add("ModemInitCommand", typeof(string));
            valvitec.Columns.Add("ModemDialCommand", typeof(string));
            valvitec.Columns.Add("ModemHangupCommand", typeof(string));
            valvitec.Columns.Add("UserName", typeof(string));
            valvitec.Columns.Add("Password", typeof(string));
            valvitec.Columns.Add("Retries", typeof(int));
        }
    }
}
