using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using TelreTia.Common.BusinessObjects;

namespace Weighing_System.Connectivity
{
    /// <summary>
    /// Client of the connectivity web service (Connectivity.asmx), which hands out the database
    /// connections this program may use. The address comes from the WSConnectivity setting.
    /// </summary>
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "ConnectivitySoap", Namespace = "http://tempuri.org/")]
    public class Connectivity : SoapHttpClientProtocol
    {
        public Connectivity()
        {
            this.Url = Properties.Settings.Default.WSConnectivity;
        }

        /// <summary>
        /// The connections the service offers, their connection strings encrypted.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetConnectionStrings", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public SerializableConnectionString[] GetConnectionStrings()
        {
            object[] results = this.Invoke("GetConnectionStrings", new object[0]);
            return (SerializableConnectionString[])results[0];
        }
    }
}
