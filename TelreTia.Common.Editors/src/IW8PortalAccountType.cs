/*
 * Lists portal account kinds: None as the zero default, then Account, Vehicle and Driver.
 */
using System.Net.Mail;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Exporter;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.AxaptaWSClient;

namespace TelreTia.Common.Editors
{
    public enum IW8PortalAccountType
    {
        None,
        Account,
        Vehicle,
        Driver
    }
}
