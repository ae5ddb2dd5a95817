namespace TelreTia.Common.AxaptaWSClient.X.Authentication {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://ws.xledger.net/", ConfigurationName="X.Authentication.AuthenticationSoap")]
    public interface AuthenticationSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.xledger.net/LogonKey", ReplyAction="*")]
        TelreTia.Common.AxaptaWSClient.X.Authentication.LogonKeyResponse LogonKey(TelreTia.Common.AxaptaWSClient.X.Authentication.LogonKeyRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.xledger.net/LogonTicket", ReplyAction="*")]
        TelreTia.Common.AxaptaWSClient.X.Authentication.LogonTicketResponse LogonTicket(TelreTia.Common.AxaptaWSClient.X.Authentication.LogonTicketRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://ws.xledger.net/LogonRoleAccess", ReplyAction="*")]
        TelreTia.Common.AxaptaWSClient.X.Authentication.LogonRoleAccessResponse LogonRoleAccess(TelreTia.Common.AxaptaWSClient.X.Authentication.LogonRoleAccessRequest request);
    }
}
