#pragma warning disable 1591

namespace TelreTia.Common.AxaptaWSClient.HandsWebService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="HandsTransportWsSoap", Namespace="http://www.transport-ws.example/transport/htws")]
    public class HandsTransportWs : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback LoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback LoginSetupOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReportRunOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback N23AxaptaContainerComOperationCompleted;
        
        private System.Threading.SendOrPostCallback VersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback TablesOperationCompleted;
        
        private System.Threading.SendOrPostCallback TableInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateTransportationOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback SalesPriceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustomerDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback DimensionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateWeightOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetTransportOrderOperationCompleted;

        private System.Threading.SendOrPostCallback MessageMethodsOperationCompleted;
        
        private System.Threading.SendOrPostCallback TransportMethodsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckDriverCredentialsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateTranspOrderLineOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddBomLineOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBOMAddOnItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback XmlStringMessageToAxOperationCompleted;
        
        private System.Threading.SendOrPostCallback XmlStreamMessageToAxOperationCompleted;
        
        private System.Threading.SendOrPostCallback N23AxaptaContainerOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback CustCreditOperationCompleted;
        
        private System.Threading.SendOrPostCallback CustCreditRatingOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownLoadFileFromUrlOperationCompleted;
        
        private System.Threading.SendOrPostCallback TestWsNoLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback TestWsNoLoginRetInputOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateEventOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public HandsTransportWs() {
            this.Url = global::TelreTia.Common.AxaptaWSClient.Properties.Settings.Default.TelreTia_Common_AxaptaWSClient_HandsWebService_HandsTransportWs;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event LoginCompletedEventHandler LoginCompleted;
        
        /// <remarks/>
        public event LoginSetupCompletedEventHandler LoginSetupCompleted;
        
        /// <remarks/>
        public event GetDataCompletedEventHandler GetDataCompleted;
        
        /// <remarks/>
        public event ReportRunCompletedEventHandler ReportRunCompleted;
        
        /// <remarks/>
        public event GetFileCompletedEventHandler GetFileCompleted;
        
        /// <remarks/>
        public event N23AxaptaContainerComCompletedEventHandler N23AxaptaContainerComCompleted;
        
        /// <remarks/>
        public event VersionCompletedEventHandler VersionCompleted;
        
        /// <remarks/>
        public event TablesCompletedEventHandler TablesCompleted;
        
        /// <remarks/>
        public event TableInfoCompletedEventHandler TableInfoCompleted;
        
        /// <remarks/>
        public event CreateTransportationOrderCompletedEventHandler CreateTransportationOrderCompleted;
        
        /// <remarks/>
        public event CreateOrderCompletedEventHandler CreateOrderCompleted;
        
        /// <remarks/>
        public event SalesPriceCompletedEventHandler SalesPriceCompleted;
        
        /// <remarks/>
        public event GetCustomerDataCompletedEventHandler GetCustomerDataCompleted;
        
        /// <remarks/>
        public event DimensionsCompletedEventHandler DimensionsCompleted;
        
        /// <remarks/>
        public event CreateWeightCompletedEventHandler CreateWeightCompleted;
        
        /// <remarks/>
        public event SetTransportOrderCompletedEventHandler SetTransportOrderCompleted;

        /// <remarks/>
        public event MessageMethodsCompletedEventHandler MessageMethodsCompleted;
        
        /// <remarks/>
        public event TransportMethodsCompletedEventHandler TransportMethodsCompleted;
        
        /// <remarks/>
        public event CheckDriverCredentialsCompletedEventHandler CheckDriverCredentialsCompleted;
        
        /// <remarks/>
        public event CreateTranspOrderLineCompletedEventHandler CreateTranspOrderLineCompleted;
        
        /// <remarks/>
        public event AddBomLineCompletedEventHandler AddBomLineCompleted;
        
        /// <remarks/>
        public event GetBOMAddOnItemsCompletedEventHandler GetBOMAddOnItemsCompleted;
        
        /// <remarks/>
        public event XmlStringMessageToAxCompletedEventHandler XmlStringMessageToAxCompleted;
        
        /// <remarks/>
        public event XmlStreamMessageToAxCompletedEventHandler XmlStreamMessageToAxCompleted;
        
        /// <remarks/>
        public event N23AxaptaContainerOrderCompletedEventHandler N23AxaptaContainerOrderCompleted;
        
        /// <remarks/>
        public event CustCreditCompletedEventHandler CustCreditCompleted;
        
        /// <remarks/>
        public event CustCreditRatingCompletedEventHandler CustCreditRatingCompleted;
        
        /// <remarks/>
        public event DownLoadFileFromUrlCompletedEventHandler DownLoadFileFromUrlCompleted;
        
        /// <remarks/>
        public event TestWsNoLoginCompletedEventHandler TestWsNoLoginCompleted;
        
        /// <remarks/>
        public event TestWsNoLoginRetInputCompletedEventHandler TestWsNoLoginRetInputCompleted;
        
        /// <remarks/>
        public event CreateEventCompletedEventHandler CreateEventCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/Login", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Login(string loginId, string userType, string passWord, string dataAreaId) {
            object[] results = this.Invoke("Login", new object[] {
                        loginId,
                        userType,
                        passWord,
                        dataAreaId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLogin(string loginId, string userType, string passWord, string dataAreaId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Login", new object[] {
                        loginId,
                        userType,
                        passWord,
                        dataAreaId}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndLogin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void LoginAsync(string loginId, string userType, string passWord, string dataAreaId) {
            this.LoginAsync(loginId, userType, passWord, dataAreaId, null);
        }
        
        /// <remarks/>
        public void LoginAsync(string loginId, string userType, string passWord, string dataAreaId, object userState) {
            if ((this.LoginOperationCompleted == null)) {
                this.LoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginOperationCompleted);
            }
            this.InvokeAsync("Login", new object[] {
                        loginId,
                        userType,
                        passWord,
                        dataAreaId}, this.LoginOperationCompleted, userState);
        }
        
        private void OnLoginOperationCompleted(object arg) {
            if ((this.LoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LoginCompleted(this, new LoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/LoginSetup", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string LoginSetup(string loginId, string userType, string passWord, string dataAreaId) {
            object[] results = this.Invoke("LoginSetup", new object[] {
                        loginId,
                        userType,
                        passWord,
                        dataAreaId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLoginSetup(string loginId, string userType, string passWord, string dataAreaId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LoginSetup", new object[] {
                        loginId,
                        userType,
                        passWord,
                        dataAreaId}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndLoginSetup(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void LoginSetupAsync(string loginId, string userType, string passWord, string dataAreaId) {
            this.LoginSetupAsync(loginId, userType, passWord, dataAreaId, null);
        }
        
        /// <remarks/>
        public void LoginSetupAsync(string loginId, string userType, string passWord, string dataAreaId, object userState) {
            if ((this.LoginSetupOperationCompleted == null)) {
                this.LoginSetupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginSetupOperationCompleted);
            }
            this.InvokeAsync("LoginSetup", new object[] {
                        loginId,
                        userType,
                        passWord,
                        dataAreaId}, this.LoginSetupOperationCompleted, userState);
        }
        
        private void OnLoginSetupOperationCompleted(object arg) {
            if ((this.LoginSetupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LoginSetupCompleted(this, new LoginSetupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/GetData", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetData(string userId, string userType, string passWord, string dataAreaId, string parm) {
            object[] results = this.Invoke("GetData", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetData(string userId, string userType, string passWord, string dataAreaId, string parm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetData", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetDataAsync(string userId, string userType, string passWord, string dataAreaId, string parm) {
            this.GetDataAsync(userId, userType, passWord, dataAreaId, parm, null);
        }
        
        /// <remarks/>
        public void GetDataAsync(string userId, string userType, string passWord, string dataAreaId, string parm, object userState) {
            if ((this.GetDataOperationCompleted == null)) {
                this.GetDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataOperationCompleted);
            }
            this.InvokeAsync("GetData", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, this.GetDataOperationCompleted, userState);
        }
        
        private void OnGetDataOperationCompleted(object arg) {
            if ((this.GetDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataCompleted(this, new GetDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/ReportRun", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ReportRun(string userId, string userType, string passWord, string dataAreaId, string parm) {
            object[] results = this.Invoke("ReportRun", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReportRun(string userId, string userType, string passWord, string dataAreaId, string parm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReportRun", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndReportRun(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ReportRunAsync(string userId, string userType, string passWord, string dataAreaId, string parm) {
            this.ReportRunAsync(userId, userType, passWord, dataAreaId, parm, null);
        }
        
        /// <remarks/>
        public void ReportRunAsync(string userId, string userType, string passWord, string dataAreaId, string parm, object userState) {
            if ((this.ReportRunOperationCompleted == null)) {
                this.ReportRunOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReportRunOperationCompleted);
            }
            this.InvokeAsync("ReportRun", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, this.ReportRunOperationCompleted, userState);
        }
        
        private void OnReportRunOperationCompleted(object arg) {
            if ((this.ReportRunCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReportRunCompleted(this, new ReportRunCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/GetFile", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetFile(string userId, string userType, string passWord, string dataAreaId, string parm) {
            object[] results = this.Invoke("GetFile", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFile(string userId, string userType, string passWord, string dataAreaId, string parm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFile", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, callback, asyncState);
        }
        
        /// <remarks/>
        public byte[] EndGetFile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetFileAsync(string userId, string userType, string passWord, string dataAreaId, string parm) {
            this.GetFileAsync(userId, userType, passWord, dataAreaId, parm, null);
        }
        
        /// <remarks/>
        public void GetFileAsync(string userId, string userType, string passWord, string dataAreaId, string parm, object userState) {
            if ((this.GetFileOperationCompleted == null)) {
                this.GetFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileOperationCompleted);
            }
            this.InvokeAsync("GetFile", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, this.GetFileOperationCompleted, userState);
        }
        
        private void OnGetFileOperationCompleted(object arg) {
            if ((this.GetFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFileCompleted(this, new GetFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/N23AxaptaContainerCom", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string N23AxaptaContainerCom(string userId, string userType, string passWord, string dataAreaId, string parm) {
            object[] results = this.Invoke("N23AxaptaContainerCom", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginN23AxaptaContainerCom(string userId, string userType, string passWord, string dataAreaId, string parm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("N23AxaptaContainerCom", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndN23AxaptaContainerCom(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void N23AxaptaContainerComAsync(string userId, string userType, string passWord, string dataAreaId, string parm) {
            this.N23AxaptaContainerComAsync(userId, userType, passWord, dataAreaId, parm, null);
        }
        
        /// <remarks/>
        public void N23AxaptaContainerComAsync(string userId, string userType, string passWord, string dataAreaId, string parm, object userState) {
            if ((this.N23AxaptaContainerComOperationCompleted == null)) {
                this.N23AxaptaContainerComOperationCompleted = new System.Threading.SendOrPostCallback(this.OnN23AxaptaContainerComOperationCompleted);
            }
            this.InvokeAsync("N23AxaptaContainerCom", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, this.N23AxaptaContainerComOperationCompleted, userState);
        }
        
        private void OnN23AxaptaContainerComOperationCompleted(object arg) {
            if ((this.N23AxaptaContainerComCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.N23AxaptaContainerComCompleted(this, new N23AxaptaContainerComCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/Version", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Version(string userId, string userType, string passWord, string dataAreaId, string parm) {
            object[] results = this.Invoke("Version", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginVersion(string userId, string userType, string passWord, string dataAreaId, string parm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Version", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndVersion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void VersionAsync(string userId, string userType, string passWord, string dataAreaId, string parm) {
            this.VersionAsync(userId, userType, passWord, dataAreaId, parm, null);
        }
        
        /// <remarks/>
        public void VersionAsync(string userId, string userType, string passWord, string dataAreaId, string parm, object userState) {
            if ((this.VersionOperationCompleted == null)) {
                this.VersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVersionOperationCompleted);
            }
            this.InvokeAsync("Version", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, this.VersionOperationCompleted, userState);
        }
        
        private void OnVersionOperationCompleted(object arg) {
            if ((this.VersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.VersionCompleted(this, new VersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/Tables", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Tables(string userId, string userType, string passWord, string dataAreaId) {
            object[] results = this.Invoke("Tables", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTables(string userId, string userType, string passWord, string dataAreaId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Tables", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndTables(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TablesAsync(string userId, string userType, string passWord, string dataAreaId) {
            this.TablesAsync(userId, userType, passWord, dataAreaId, null);
        }
        
        /// <remarks/>
        public void TablesAsync(string userId, string userType, string passWord, string dataAreaId, object userState) {
            if ((this.TablesOperationCompleted == null)) {
                this.TablesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTablesOperationCompleted);
            }
            this.InvokeAsync("Tables", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId}, this.TablesOperationCompleted, userState);
        }
        
        private void OnTablesOperationCompleted(object arg) {
            if ((this.TablesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TablesCompleted(this, new TablesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/TableInfo", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TableInfo(string userId, string userType, string passWord, string dataAreaId, string parm) {
            object[] results = this.Invoke("TableInfo", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTableInfo(string userId, string userType, string passWord, string dataAreaId, string parm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TableInfo", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndTableInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TableInfoAsync(string userId, string userType, string passWord, string dataAreaId, string parm) {
            this.TableInfoAsync(userId, userType, passWord, dataAreaId, parm, null);
        }
        
        /// <remarks/>
        public void TableInfoAsync(string userId, string userType, string passWord, string dataAreaId, string parm, object userState) {
            if ((this.TableInfoOperationCompleted == null)) {
                this.TableInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTableInfoOperationCompleted);
            }
            this.InvokeAsync("TableInfo", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, this.TableInfoOperationCompleted, userState);
        }
        
        private void OnTableInfoOperationCompleted(object arg) {
            if ((this.TableInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TableInfoCompleted(this, new TableInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/CreateTransportationOrder", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CreateTransportationOrder(string userId, string userType, string passWord, string dataAreaId, string parm) {
            object[] results = this.Invoke("CreateTransportationOrder", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateTransportationOrder(string userId, string userType, string passWord, string dataAreaId, string parm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateTransportationOrder", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndCreateTransportationOrder(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CreateTransportationOrderAsync(string userId, string userType, string passWord, string dataAreaId, string parm) {
            this.CreateTransportationOrderAsync(userId, userType, passWord, dataAreaId, parm, null);
        }
        
        /// <remarks/>
        public void CreateTransportationOrderAsync(string userId, string userType, string passWord, string dataAreaId, string parm, object userState) {
            if ((this.CreateTransportationOrderOperationCompleted == null)) {
                this.CreateTransportationOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateTransportationOrderOperationCompleted);
            }
            this.InvokeAsync("CreateTransportationOrder", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, this.CreateTransportationOrderOperationCompleted, userState);
        }
        
        private void OnCreateTransportationOrderOperationCompleted(object arg) {
            if ((this.CreateTransportationOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateTransportationOrderCompleted(this, new CreateTransportationOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/CreateOrder", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CreateOrder(string userId, string userType, string passWord, string dataAreaId, string parm) {
            object[] results = this.Invoke("CreateOrder", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateOrder(string userId, string userType, string passWord, string dataAreaId, string parm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateOrder", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndCreateOrder(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CreateOrderAsync(string userId, string userType, string passWord, string dataAreaId, string parm) {
            this.CreateOrderAsync(userId, userType, passWord, dataAreaId, parm, null);
        }
        
        /// <remarks/>
        public void CreateOrderAsync(string userId, string userType, string passWord, string dataAreaId, string parm, object userState) {
            if ((this.CreateOrderOperationCompleted == null)) {
                this.CreateOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateOrderOperationCompleted);
            }
            this.InvokeAsync("CreateOrder", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, this.CreateOrderOperationCompleted, userState);
        }
        
        private void OnCreateOrderOperationCompleted(object arg) {
            if ((this.CreateOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateOrderCompleted(this, new CreateOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/SalesPrice", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SalesPrice(string userId, string userType, string passWord, string dataAreaId, string parm) {
            object[] results = this.Invoke("SalesPrice", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSalesPrice(string userId, string userType, string passWord, string dataAreaId, string parm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SalesPrice", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndSalesPrice(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SalesPriceAsync(string userId, string userType, string passWord, string dataAreaId, string parm) {
            this.SalesPriceAsync(userId, userType, passWord, dataAreaId, parm, null);
        }
        
        /// <remarks/>
        public void SalesPriceAsync(string userId, string userType, string passWord, string dataAreaId, string parm, object userState) {
            if ((this.SalesPriceOperationCompleted == null)) {
                this.SalesPriceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSalesPriceOperationCompleted);
            }
            this.InvokeAsync("SalesPrice", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, this.SalesPriceOperationCompleted, userState);
        }
        
        private void OnSalesPriceOperationCompleted(object arg) {
            if ((this.SalesPriceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SalesPriceCompleted(this, new SalesPriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/GetCustomerData", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCustomerData(string userId, string userType, string passWord, string dataAreaId, string parm) {
            object[] results = this.Invoke("GetCustomerData", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCustomerData(string userId, string userType, string passWord, string dataAreaId, string parm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCustomerData", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetCustomerData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetCustomerDataAsync(string userId, string userType, string passWord, string dataAreaId, string parm) {
            this.GetCustomerDataAsync(userId, userType, passWord, dataAreaId, parm, null);
        }
        
        /// <remarks/>
        public void GetCustomerDataAsync(string userId, string userType, string passWord, string dataAreaId, string parm, object userState) {
            if ((this.GetCustomerDataOperationCompleted == null)) {
                this.GetCustomerDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCustomerDataOperationCompleted);
            }
            this.InvokeAsync("GetCustomerData", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, this.GetCustomerDataOperationCompleted, userState);
        }
        
        private void OnGetCustomerDataOperationCompleted(object arg) {
            if ((this.GetCustomerDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCustomerDataCompleted(this, new GetCustomerDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/Dimensions", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Dimensions(string userId, string userType, string passWord, string dataAreaId, string parm) {
            object[] results = this.Invoke("Dimensions", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDimensions(string userId, string userType, string passWord, string dataAreaId, string parm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Dimensions", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndDimensions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DimensionsAsync(string userId, string userType, string passWord, string dataAreaId, string parm) {
            this.DimensionsAsync(userId, userType, passWord, dataAreaId, parm, null);
        }
        
        /// <remarks/>
        public void DimensionsAsync(string userId, string userType, string passWord, string dataAreaId, string parm, object userState) {
            if ((this.DimensionsOperationCompleted == null)) {
                this.DimensionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDimensionsOperationCompleted);
            }
            this.InvokeAsync("Dimensions", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, this.DimensionsOperationCompleted, userState);
        }
        
        private void OnDimensionsOperationCompleted(object arg) {
            if ((this.DimensionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DimensionsCompleted(this, new DimensionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/CreateWeight", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CreateWeight(string userId, string userType, string passWord, string dataAreaId, string parm) {
            object[] results = this.Invoke("CreateWeight", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateWeight(string userId, string userType, string passWord, string dataAreaId, string parm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateWeight", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndCreateWeight(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CreateWeightAsync(string userId, string userType, string passWord, string dataAreaId, string parm) {
            this.CreateWeightAsync(userId, userType, passWord, dataAreaId, parm, null);
        }
        
        /// <remarks/>
        public void CreateWeightAsync(string userId, string userType, string passWord, string dataAreaId, string parm, object userState) {
            if ((this.CreateWeightOperationCompleted == null)) {
                this.CreateWeightOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateWeightOperationCompleted);
            }
            this.InvokeAsync("CreateWeight", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, this.CreateWeightOperationCompleted, userState);
        }
        
        private void OnCreateWeightOperationCompleted(object arg) {
            if ((this.CreateWeightCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateWeightCompleted(this, new CreateWeightCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/SetTransportOrder", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SetTransportOrder(string userId, string userType, string passWord, string dataAreaId, string parm) {
            object[] results = this.Invoke("SetTransportOrder", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetTransportOrder(string userId, string userType, string passWord, string dataAreaId, string parm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetTransportOrder", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndSetTransportOrder(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SetTransportOrderAsync(string userId, string userType, string passWord, string dataAreaId, string parm) {
            this.SetTransportOrderAsync(userId, userType, passWord, dataAreaId, parm, null);
        }
        
        /// <remarks/>
        public void SetTransportOrderAsync(string userId, string userType, string passWord, string dataAreaId, string parm, object userState) {
            if ((this.SetTransportOrderOperationCompleted == null)) {
                this.SetTransportOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetTransportOrderOperationCompleted);
            }
            this.InvokeAsync("SetTransportOrder", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, this.SetTransportOrderOperationCompleted, userState);
        }
        
        private void OnSetTransportOrderOperationCompleted(object arg) {
            if ((this.SetTransportOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetTransportOrderCompleted(this, new SetTransportOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/MessageMethods", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string MessageMethods(string userId, string userType, string passWord, string dataAreaId, string parm) {
            object[] results = this.Invoke("MessageMethods", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMessageMethods(string userId, string userType, string passWord, string dataAreaId, string parm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MessageMethods", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndMessageMethods(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void MessageMethodsAsync(string userId, string userType, string passWord, string dataAreaId, string parm) {
            this.MessageMethodsAsync(userId, userType, passWord, dataAreaId, parm, null);
        }
        
        /// <remarks/>
        public void MessageMethodsAsync(string userId, string userType, string passWord, string dataAreaId, string parm, object userState) {
            if ((this.MessageMethodsOperationCompleted == null)) {
                this.MessageMethodsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMessageMethodsOperationCompleted);
            }
            this.InvokeAsync("MessageMethods", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, this.MessageMethodsOperationCompleted, userState);
        }
        
        private void OnMessageMethodsOperationCompleted(object arg) {
            if ((this.MessageMethodsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MessageMethodsCompleted(this, new MessageMethodsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/TransportMethods", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TransportMethods(string userId, string userType, string passWord, string dataAreaId, string parm) {
            object[] results = this.Invoke("TransportMethods", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTransportMethods(string userId, string userType, string passWord, string dataAreaId, string parm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TransportMethods", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndTransportMethods(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TransportMethodsAsync(string userId, string userType, string passWord, string dataAreaId, string parm) {
            this.TransportMethodsAsync(userId, userType, passWord, dataAreaId, parm, null);
        }
        
        /// <remarks/>
        public void TransportMethodsAsync(string userId, string userType, string passWord, string dataAreaId, string parm, object userState) {
            if ((this.TransportMethodsOperationCompleted == null)) {
                this.TransportMethodsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTransportMethodsOperationCompleted);
            }
            this.InvokeAsync("TransportMethods", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, this.TransportMethodsOperationCompleted, userState);
        }
        
        private void OnTransportMethodsOperationCompleted(object arg) {
            if ((this.TransportMethodsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TransportMethodsCompleted(this, new TransportMethodsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/CheckDriverCredentials", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CheckDriverCredentials(string userId, string userType, string passWord, string dataAreaId, string parmCarrierId, string parmDriverId, string parmPhone, string parmPassword) {
            object[] results = this.Invoke("CheckDriverCredentials", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parmCarrierId,
                        parmDriverId,
                        parmPhone,
                        parmPassword});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckDriverCredentials(string userId, string userType, string passWord, string dataAreaId, string parmCarrierId, string parmDriverId, string parmPhone, string parmPassword, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckDriverCredentials", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parmCarrierId,
                        parmDriverId,
                        parmPhone,
                        parmPassword}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndCheckDriverCredentials(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CheckDriverCredentialsAsync(string userId, string userType, string passWord, string dataAreaId, string parmCarrierId, string parmDriverId, string parmPhone, string parmPassword) {
            this.CheckDriverCredentialsAsync(userId, userType, passWord, dataAreaId, parmCarrierId, parmDriverId, parmPhone, parmPassword, null);
        }
        
        /// <remarks/>
        public void CheckDriverCredentialsAsync(string userId, string userType, string passWord, string dataAreaId, string parmCarrierId, string parmDriverId, string parmPhone, string parmPassword, object userState) {
            if ((this.CheckDriverCredentialsOperationCompleted == null)) {
                this.CheckDriverCredentialsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckDriverCredentialsOperationCompleted);
            }
            this.InvokeAsync("CheckDriverCredentials", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parmCarrierId,
                        parmDriverId,
                        parmPhone,
                        parmPassword}, this.CheckDriverCredentialsOperationCompleted, userState);
        }
        
        private void OnCheckDriverCredentialsOperationCompleted(object arg) {
            if ((this.CheckDriverCredentialsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckDriverCredentialsCompleted(this, new CheckDriverCredentialsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/CreateTranspOrderLine", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CreateTranspOrderLine(string userId, string userType, string passWord, string dataAreaId, string parm) {
            object[] results = this.Invoke("CreateTranspOrderLine", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateTranspOrderLine(string userId, string userType, string passWord, string dataAreaId, string parm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateTranspOrderLine", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndCreateTranspOrderLine(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CreateTranspOrderLineAsync(string userId, string userType, string passWord, string dataAreaId, string parm) {
            this.CreateTranspOrderLineAsync(userId, userType, passWord, dataAreaId, parm, null);
        }
        
        /// <remarks/>
        public void CreateTranspOrderLineAsync(string userId, string userType, string passWord, string dataAreaId, string parm, object userState) {
            if ((this.CreateTranspOrderLineOperationCompleted == null)) {
                this.CreateTranspOrderLineOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateTranspOrderLineOperationCompleted);
            }
            this.InvokeAsync("CreateTranspOrderLine", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, this.CreateTranspOrderLineOperationCompleted, userState);
        }
        
        private void OnCreateTranspOrderLineOperationCompleted(object arg) {
            if ((this.CreateTranspOrderLineCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateTranspOrderLineCompleted(this, new CreateTranspOrderLineCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/AddBomLine", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddBomLine(string userId, string userType, string passWord, string dataAreaId, string parm) {
            object[] results = this.Invoke("AddBomLine", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddBomLine(string userId, string userType, string passWord, string dataAreaId, string parm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddBomLine", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndAddBomLine(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AddBomLineAsync(string userId, string userType, string passWord, string dataAreaId, string parm) {
            this.AddBomLineAsync(userId, userType, passWord, dataAreaId, parm, null);
        }
        
        /// <remarks/>
        public void AddBomLineAsync(string userId, string userType, string passWord, string dataAreaId, string parm, object userState) {
            if ((this.AddBomLineOperationCompleted == null)) {
                this.AddBomLineOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddBomLineOperationCompleted);
            }
            this.InvokeAsync("AddBomLine", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, this.AddBomLineOperationCompleted, userState);
        }
        
        private void OnAddBomLineOperationCompleted(object arg) {
            if ((this.AddBomLineCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddBomLineCompleted(this, new AddBomLineCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/GetBOMAddOnItems", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetBOMAddOnItems(string userId, string userType, string passWord, string dataAreaId, string parm) {
            object[] results = this.Invoke("GetBOMAddOnItems", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetBOMAddOnItems(string userId, string userType, string passWord, string dataAreaId, string parm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetBOMAddOnItems", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetBOMAddOnItems(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetBOMAddOnItemsAsync(string userId, string userType, string passWord, string dataAreaId, string parm) {
            this.GetBOMAddOnItemsAsync(userId, userType, passWord, dataAreaId, parm, null);
        }
        
        /// <remarks/>
        public void GetBOMAddOnItemsAsync(string userId, string userType, string passWord, string dataAreaId, string parm, object userState) {
            if ((this.GetBOMAddOnItemsOperationCompleted == null)) {
                this.GetBOMAddOnItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBOMAddOnItemsOperationCompleted);
            }
            this.InvokeAsync("GetBOMAddOnItems", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, this.GetBOMAddOnItemsOperationCompleted, userState);
        }
        
        private void OnGetBOMAddOnItemsOperationCompleted(object arg) {
            if ((this.GetBOMAddOnItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetBOMAddOnItemsCompleted(this, new GetBOMAddOnItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/XmlStringMessageToAx", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string XmlStringMessageToAx(string xml) {
            object[] results = this.Invoke("XmlStringMessageToAx", new object[] {
                        xml});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginXmlStringMessageToAx(string xml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("XmlStringMessageToAx", new object[] {
                        xml}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndXmlStringMessageToAx(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void XmlStringMessageToAxAsync(string xml) {
            this.XmlStringMessageToAxAsync(xml, null);
        }
        
        /// <remarks/>
        public void XmlStringMessageToAxAsync(string xml, object userState) {
            if ((this.XmlStringMessageToAxOperationCompleted == null)) {
                this.XmlStringMessageToAxOperationCompleted = new System.Threading.SendOrPostCallback(this.OnXmlStringMessageToAxOperationCompleted);
            }
            this.InvokeAsync("XmlStringMessageToAx", new object[] {
                        xml}, this.XmlStringMessageToAxOperationCompleted, userState);
        }
        
        private void OnXmlStringMessageToAxOperationCompleted(object arg) {
            if ((this.XmlStringMessageToAxCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.XmlStringMessageToAxCompleted(this, new XmlStringMessageToAxCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/XmlStreamMessageToAx", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string XmlStreamMessageToAx([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] xmlStream) {
            object[] results = this.Invoke("XmlStreamMessageToAx", new object[] {
                        xmlStream});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginXmlStreamMessageToAx(byte[] xmlStream, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("XmlStreamMessageToAx", new object[] {
                        xmlStream}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndXmlStreamMessageToAx(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void XmlStreamMessageToAxAsync(byte[] xmlStream) {
            this.XmlStreamMessageToAxAsync(xmlStream, null);
        }
        
        /// <remarks/>
        public void XmlStreamMessageToAxAsync(byte[] xmlStream, object userState) {
            if ((this.XmlStreamMessageToAxOperationCompleted == null)) {
                this.XmlStreamMessageToAxOperationCompleted = new System.Threading.SendOrPostCallback(this.OnXmlStreamMessageToAxOperationCompleted);
            }
            this.InvokeAsync("XmlStreamMessageToAx", new object[] {
                        xmlStream}, this.XmlStreamMessageToAxOperationCompleted, userState);
        }
        
        private void OnXmlStreamMessageToAxOperationCompleted(object arg) {
            if ((this.XmlStreamMessageToAxCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.XmlStreamMessageToAxCompleted(this, new XmlStreamMessageToAxCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/N23AxaptaContainerOrder", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string N23AxaptaContainerOrder(string userId, string userType, string passWord, string dataAreaId, string parm) {
            object[] results = this.Invoke("N23AxaptaContainerOrder", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginN23AxaptaContainerOrder(string userId, string userType, string passWord, string dataAreaId, string parm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("N23AxaptaContainerOrder", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndN23AxaptaContainerOrder(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void N23AxaptaContainerOrderAsync(string userId, string userType, string passWord, string dataAreaId, string parm) {
            this.N23AxaptaContainerOrderAsync(userId, userType, passWord, dataAreaId, parm, null);
        }
        
        /// <remarks/>
        public void N23AxaptaContainerOrderAsync(string userId, string userType, string passWord, string dataAreaId, string parm, object userState) {
            if ((this.N23AxaptaContainerOrderOperationCompleted == null)) {
                this.N23AxaptaContainerOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnN23AxaptaContainerOrderOperationCompleted);
            }
            this.InvokeAsync("N23AxaptaContainerOrder", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, this.N23AxaptaContainerOrderOperationCompleted, userState);
        }
        
        private void OnN23AxaptaContainerOrderOperationCompleted(object arg) {
            if ((this.N23AxaptaContainerOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.N23AxaptaContainerOrderCompleted(this, new N23AxaptaContainerOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/CustCredit", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CustCredit(string userId, string userType, string passWord, string dataAreaId, string parm) {
            object[] results = this.Invoke("CustCredit", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCustCredit(string userId, string userType, string passWord, string dataAreaId, string parm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CustCredit", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndCustCredit(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CustCreditAsync(string userId, string userType, string passWord, string dataAreaId, string parm) {
            this.CustCreditAsync(userId, userType, passWord, dataAreaId, parm, null);
        }
        
        /// <remarks/>
        public void CustCreditAsync(string userId, string userType, string passWord, string dataAreaId, string parm, object userState) {
            if ((this.CustCreditOperationCompleted == null)) {
                this.CustCreditOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCustCreditOperationCompleted);
            }
            this.InvokeAsync("CustCredit", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, this.CustCreditOperationCompleted, userState);
        }
        
        private void OnCustCreditOperationCompleted(object arg) {
            if ((this.CustCreditCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CustCreditCompleted(this, new CustCreditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/CustCreditRating", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CustCreditRating(string userId, string userType, string passWord, string dataAreaId, string parm) {
            object[] results = this.Invoke("CustCreditRating", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCustCreditRating(string userId, string userType, string passWord, string dataAreaId, string parm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CustCreditRating", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndCustCreditRating(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CustCreditRatingAsync(string userId, string userType, string passWord, string dataAreaId, string parm) {
            this.CustCreditRatingAsync(userId, userType, passWord, dataAreaId, parm, null);
        }
        
        /// <remarks/>
        public void CustCreditRatingAsync(string userId, string userType, string passWord, string dataAreaId, string parm, object userState) {
            if ((this.CustCreditRatingOperationCompleted == null)) {
                this.CustCreditRatingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCustCreditRatingOperationCompleted);
            }
            this.InvokeAsync("CustCreditRating", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        parm}, this.CustCreditRatingOperationCompleted, userState);
        }
        
        private void OnCustCreditRatingOperationCompleted(object arg) {
            if ((this.CustCreditRatingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CustCreditRatingCompleted(this, new CustCreditRatingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/DownLoadFileFromUrl", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DownLoadFileFromUrl(string userId, string userType, string passWord, string dataAreaId, string downLoadUrl, string saveFilePath) {
            object[] results = this.Invoke("DownLoadFileFromUrl", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        downLoadUrl,
                        saveFilePath});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDownLoadFileFromUrl(string userId, string userType, string passWord, string dataAreaId, string downLoadUrl, string saveFilePath, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DownLoadFileFromUrl", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        downLoadUrl,
                        saveFilePath}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndDownLoadFileFromUrl(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DownLoadFileFromUrlAsync(string userId, string userType, string passWord, string dataAreaId, string downLoadUrl, string saveFilePath) {
            this.DownLoadFileFromUrlAsync(userId, userType, passWord, dataAreaId, downLoadUrl, saveFilePath, null);
        }
        
        /// <remarks/>
        public void DownLoadFileFromUrlAsync(string userId, string userType, string passWord, string dataAreaId, string downLoadUrl, string saveFilePath, object userState) {
            if ((this.DownLoadFileFromUrlOperationCompleted == null)) {
                this.DownLoadFileFromUrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownLoadFileFromUrlOperationCompleted);
            }
            this.InvokeAsync("DownLoadFileFromUrl", new object[] {
                        userId,
                        userType,
                        passWord,
                        dataAreaId,
                        downLoadUrl,
                        saveFilePath}, this.DownLoadFileFromUrlOperationCompleted, userState);
        }
        
        private void OnDownLoadFileFromUrlOperationCompleted(object arg) {
            if ((this.DownLoadFileFromUrlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DownLoadFileFromUrlCompleted(this, new DownLoadFileFromUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/TestWsNoLogin", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TestWsNoLogin(string input) {
            object[] results = this.Invoke("TestWsNoLogin", new object[] {
                        input});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTestWsNoLogin(string input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TestWsNoLogin", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndTestWsNoLogin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TestWsNoLoginAsync(string input) {
            this.TestWsNoLoginAsync(input, null);
        }
        
        /// <remarks/>
        public void TestWsNoLoginAsync(string input, object userState) {
            if ((this.TestWsNoLoginOperationCompleted == null)) {
                this.TestWsNoLoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestWsNoLoginOperationCompleted);
            }
            this.InvokeAsync("TestWsNoLogin", new object[] {
                        input}, this.TestWsNoLoginOperationCompleted, userState);
        }
        
        private void OnTestWsNoLoginOperationCompleted(object arg) {
            if ((this.TestWsNoLoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TestWsNoLoginCompleted(this, new TestWsNoLoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/TestWsNoLoginRetInput", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TestWsNoLoginRetInput(string empty, string errorValue, string input) {
            object[] results = this.Invoke("TestWsNoLoginRetInput", new object[] {
                        empty,
                        errorValue,
                        input});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTestWsNoLoginRetInput(string empty, string errorValue, string input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TestWsNoLoginRetInput", new object[] {
                        empty,
                        errorValue,
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndTestWsNoLoginRetInput(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TestWsNoLoginRetInputAsync(string empty, string errorValue, string input) {
            this.TestWsNoLoginRetInputAsync(empty, errorValue, input, null);
        }
        
        /// <remarks/>
        public void TestWsNoLoginRetInputAsync(string empty, string errorValue, string input, object userState) {
            if ((this.TestWsNoLoginRetInputOperationCompleted == null)) {
                this.TestWsNoLoginRetInputOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestWsNoLoginRetInputOperationCompleted);
            }
            this.InvokeAsync("TestWsNoLoginRetInput", new object[] {
                        empty,
                        errorValue,
                        input}, this.TestWsNoLoginRetInputOperationCompleted, userState);
        }
        
        private void OnTestWsNoLoginRetInputOperationCompleted(object arg) {
            if ((this.TestWsNoLoginRetInputCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TestWsNoLoginRetInputCompleted(this, new TestWsNoLoginRetInputCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.transport-ws.example/transport/htws/CreateEvent", RequestNamespace="http://www.transport-ws.example/transport/htws", ResponseNamespace="http://www.transport-ws.example/transport/htws", 
            Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CreateEvent(string input) {
            object[] results = this.Invoke("CreateEvent", new object[] {
                        input});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateEvent(string input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateEvent", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndCreateEvent(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CreateEventAsync(string input) {
            this.CreateEventAsync(input, null);
        }
        
        /// <remarks/>
        public void CreateEventAsync(string input, object userState) {
            if ((this.CreateEventOperationCompleted == null)) {
                this.CreateEventOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateEventOperationCompleted);
            }
            this.InvokeAsync("CreateEvent", new object[] {
                        input}, this.CreateEventOperationCompleted, userState);
        }
        
        private void OnCreateEventOperationCompleted(object arg) {
            if ((this.CreateEventCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateEventCompleted(this, new CreateEventCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}

#pragma warning restore 1591
