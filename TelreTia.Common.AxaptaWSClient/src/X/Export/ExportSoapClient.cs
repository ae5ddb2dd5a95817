#pragma warning disable 1591

namespace TelreTia.Common.AxaptaWSClient.X.Export {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://ws.xledger.net/", ConfigurationName="X.Export.ExportSoap")]
    public interface ExportSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.xledger.net/GetCustomers2Data", ReplyAction="*")]
        string GetCustomers2Data(string sUserName, string sKey, string sApplication, int iEntityCode, string sFreeText, string sFilter, TelreTia.Common.AxaptaWSClient.X.Export.DataOption eOption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.xledger.net/GetProductData", ReplyAction="*")]
        string GetProductData(string sUserName, string sKey, string sApplication, int iEntityCode, string sFreeText, string sFilter, TelreTia.Common.AxaptaWSClient.X.Export.DataOption eOption);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ExportSoapClient : System.ServiceModel.ClientBase<ExportSoap>, ExportSoap {
        
        public ExportSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string GetCustomers2Data(string sUserName, string sKey, string sApplication, int iEntityCode, string sFreeText, string sFilter, TelreTia.Common.AxaptaWSClient.X.Export.DataOption eOption) {
            return base.Channel.GetCustomers2Data(sUserName, sKey, sApplication, iEntityCode, sFreeText, sFilter, eOption);
        }
        
        public string GetProductData(string sUserName, string sKey, string sApplication, int iEntityCode, string sFreeText, string sFilter, TelreTia.Common.AxaptaWSClient.X.Export.DataOption eOption) {
            return base.Channel.GetProductData(sUserName, sKey, sApplication, iEntityCode, sFreeText, sFilter, eOption);
        }
    }
}

#pragma warning restore 1591
