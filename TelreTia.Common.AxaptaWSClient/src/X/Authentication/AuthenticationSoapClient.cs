#pragma warning disable 1591

namespace TelreTia.Common.AxaptaWSClient.X.Authentication {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class LogonKeyRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LogonKeyRequest", Namespace="http://ws.xledger.net/", Order=0)]
        public LogonKeyRequestBody Body;
        
        public LogonKeyRequest() {
        }
        
        public LogonKeyRequest(LogonKeyRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public partial class LogonKeyRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sUserName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sPassword;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string sApplication;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class LogonKeyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LogonKeyResponse", Namespace="http://ws.xledger.net/", Order=0)]
        public LogonKeyResponseBody Body;
        
        public LogonKeyResponse() {
        }
        
        public LogonKeyResponse(LogonKeyResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public partial class LogonKeyResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string LogonKeyResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class LogonTicketRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LogonTicketRequest", Namespace="http://ws.xledger.net/", Order=0)]
        public LogonTicketRequestBody Body;
        
        public LogonTicketRequest() {
        }
        
        public LogonTicketRequest(LogonTicketRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public partial class LogonTicketRequestBody {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class LogonTicketResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LogonTicketResponse", Namespace="http://ws.xledger.net/", Order=0)]
        public LogonTicketResponseBody Body;
        
        public LogonTicketResponse() {
        }
        
        public LogonTicketResponse(LogonTicketResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public partial class LogonTicketResponseBody {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class LogonRoleAccessRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LogonRoleAccessRequest", Namespace="http://ws.xledger.net/", Order=0)]
        public LogonRoleAccessRequestBody Body;
        
        public LogonRoleAccessRequest() {
        }
        
        public LogonRoleAccessRequest(LogonRoleAccessRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public partial class LogonRoleAccessRequestBody {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class LogonRoleAccessResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LogonRoleAccessResponse", Namespace="http://ws.xledger.net/", Order=0)]
        public LogonRoleAccessResponseBody Body;
        
        public LogonRoleAccessResponse() {
        }
        
        public LogonRoleAccessResponse(LogonRoleAccessResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public partial class LogonRoleAccessResponseBody {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class AuthenticationSoapClient : System.ServiceModel.ClientBase<AuthenticationSoap>, AuthenticationSoap {
        
        public AuthenticationSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        LogonKeyResponse AuthenticationSoap.LogonKey(LogonKeyRequest request) {
            return base.Channel.LogonKey(request);
        }
        
        public string LogonKey(string sUserName, string sPassword, string sApplication) {
            LogonKeyRequest inValue = new LogonKeyRequest();
            inValue.Body = new LogonKeyRequestBody();
            inValue.Body.sUserName = sUserName;
            inValue.Body.sPassword = sPassword;
            inValue.Body.sApplication = sApplication;
            LogonKeyResponse retVal = ((AuthenticationSoap)(this)).LogonKey(inValue);
            return retVal.Body.LogonKeyResult;
        }
        
        LogonTicketResponse AuthenticationSoap.LogonTicket(LogonTicketRequest request) {
            return base.Channel.LogonTicket(request);
        }
        
        LogonRoleAccessResponse AuthenticationSoap.LogonRoleAccess(LogonRoleAccessRequest request) {
            return base.Channel.LogonRoleAccess(request);
        }
    }
}

#pragma warning restore 1591
