#pragma warning disable 1591

namespace TelreTia.Common.Updater.licensing {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Data;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="RegistrationSoap", Namespace="http://www.telretia.net/licenses/")]
    public class Registration : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetAvailableLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLicenseInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetClientInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterNewClientOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterExistingClientOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterExistingLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback CanUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback RenewLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConvertLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback DoConvertLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterDatabaseOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterPrepaidOperationCompleted;
        
        private System.Threading.SendOrPostCallback WeighingDoneOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateDatabaseOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterPurchaseOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterInstallationOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendWelcomeEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendActivationCodeEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendUninstallEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendCancelEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterEUDatabaseOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendEUActivationCodeEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendEUWelcomeEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterEUInstallationOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterPROInstallationOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendPROActivationCodeEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDateAndVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback OnHoldOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsOpenOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsDealerKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLicenseSoftwarePackageIDOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public Registration() {
            this.Url = global::TelreTia.Common.Updater.Properties.Settings.Default.TelreTia_Common_Updater_licensing_Registration;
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
        
        public event GetAvailableLicenseCompletedEventHandler GetAvailableLicenseCompleted;
        
        public event GetLicenseInfoCompletedEventHandler GetLicenseInfoCompleted;
        
        public event GetClientInfoCompletedEventHandler GetClientInfoCompleted;
        
        public event RegisterNewClientCompletedEventHandler RegisterNewClientCompleted;
        
        public event RegisterExistingClientCompletedEventHandler RegisterExistingClientCompleted;
        
        public event RegisterExistingLicenseCompletedEventHandler RegisterExistingLicenseCompleted;
        
        public event CanUpdateCompletedEventHandler CanUpdateCompleted;
        
        public event RegisterUpdateCompletedEventHandler RegisterUpdateCompleted;
        
        public event RenewLicenseCompletedEventHandler RenewLicenseCompleted;
        
        public event ConvertLicenseCompletedEventHandler ConvertLicenseCompleted;
        
        public event DoConvertLicenseCompletedEventHandler DoConvertLicenseCompleted;
        
        public event RegisterDatabaseCompletedEventHandler RegisterDatabaseCompleted;
        
        public event RegisterPrepaidCompletedEventHandler RegisterPrepaidCompleted;
        
        public event WeighingDoneCompletedEventHandler WeighingDoneCompleted;
        
        public event ValidateDatabaseCompletedEventHandler ValidateDatabaseCompleted;
        
        public event RegisterPurchaseCompletedEventHandler RegisterPurchaseCompleted;
        
        public event RegisterInstallationCompletedEventHandler RegisterInstallationCompleted;
        
        public event SendWelcomeEmailCompletedEventHandler SendWelcomeEmailCompleted;
        
        public event SendActivationCodeEmailCompletedEventHandler SendActivationCodeEmailCompleted;
        
        public event SendUninstallEmailCompletedEventHandler SendUninstallEmailCompleted;
        
        public event SendCancelEmailCompletedEventHandler SendCancelEmailCompleted;
        
        public event RegisterEUDatabaseCompletedEventHandler RegisterEUDatabaseCompleted;
        
        public event SendEUActivationCodeEmailCompletedEventHandler SendEUActivationCodeEmailCompleted;
        
        public event SendEUWelcomeEmailCompletedEventHandler SendEUWelcomeEmailCompleted;
        
        public event RegisterEUInstallationCompletedEventHandler RegisterEUInstallationCompleted;
        
        public event RegisterPROInstallationCompletedEventHandler RegisterPROInstallationCompleted;
        
        public event SendPROActivationCodeEmailCompletedEventHandler SendPROActivationCodeEmailCompleted;
        
        public event UpdateDateAndVersionCompletedEventHandler UpdateDateAndVersionCompleted;
        
        public event OnHoldCompletedEventHandler OnHoldCompleted;
        
        public event IsOpenCompletedEventHandler IsOpenCompleted;
        
        public event IsDealerKeyCompletedEventHandler IsDealerKeyCompleted;
        
        public event GetLicenseSoftwarePackageIDCompletedEventHandler GetLicenseSoftwarePackageIDCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/GetAvailableLicense", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetAvailableLicense(string ApplicationName, string LicenseKey) {
            object[] results = this.Invoke("GetAvailableLicense", new object[] {
                        ApplicationName,
                        LicenseKey});
            return ((int)(results[0]));
        }
        
        public void GetAvailableLicenseAsync(string ApplicationName, string LicenseKey) {
            this.GetAvailableLicenseAsync(ApplicationName, LicenseKey, null);
        }
        
        public void GetAvailableLicenseAsync(string ApplicationName, string LicenseKey, object userState) {
            if ((this.GetAvailableLicenseOperationCompleted == null)) {
                this.GetAvailableLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAvailableLicenseOperationCompleted);
            }
            this.InvokeAsync("GetAvailableLicense", new object[] {
                        ApplicationName,
                        LicenseKey}, this.GetAvailableLicenseOperationCompleted, userState);
        }
        
        private void OnGetAvailableLicenseOperationCompleted(object arg) {
            if ((this.GetAvailableLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAvailableLicenseCompleted(this, new GetAvailableLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/GetLicenseInfo", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetLicenseInfo(string ApplicationName, string LicenseKey, string activationKey) {
            object[] results = this.Invoke("GetLicenseInfo", new object[] {
                        ApplicationName,
                        LicenseKey,
                        activationKey});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetLicenseInfoAsync(string ApplicationName, string LicenseKey, string activationKey) {
            this.GetLicenseInfoAsync(ApplicationName, LicenseKey, activationKey, null);
        }
        
        public void GetLicenseInfoAsync(string ApplicationName, string LicenseKey, string activationKey, object userState) {
            if ((this.GetLicenseInfoOperationCompleted == null)) {
                this.GetLicenseInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLicenseInfoOperationCompleted);
            }
            this.InvokeAsync("GetLicenseInfo", new object[] {
                        ApplicationName,
                        LicenseKey,
                        activationKey}, this.GetLicenseInfoOperationCompleted, userState);
        }
        
        private void OnGetLicenseInfoOperationCompleted(object arg) {
            if ((this.GetLicenseInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLicenseInfoCompleted(this, new GetLicenseInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/GetClientInfo", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetClientInfo(string Email, string Password) {
            object[] results = this.Invoke("GetClientInfo", new object[] {
                        Email,
                        Password});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetClientInfoAsync(string Email, string Password) {
            this.GetClientInfoAsync(Email, Password, null);
        }
        
        public void GetClientInfoAsync(string Email, string Password, object userState) {
            if ((this.GetClientInfoOperationCompleted == null)) {
                this.GetClientInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClientInfoOperationCompleted);
            }
            this.InvokeAsync("GetClientInfo", new object[] {
                        Email,
                        Password}, this.GetClientInfoOperationCompleted, userState);
        }
        
        private void OnGetClientInfoOperationCompleted(object arg) {
            if ((this.GetClientInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClientInfoCompleted(this, new GetClientInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/RegisterNewClient", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet RegisterNewClient(string ApplicationName, string LicenseKey, string ActivationKey, string ClientName, string Address, string Country, string Phone, string Fax, string UserName, string Password, string Email, string RegistrationInfo) {
            object[] results = this.Invoke("RegisterNewClient", new object[] {
                        ApplicationName,
                        LicenseKey,
                        ActivationKey,
                        ClientName,
                        Address,
                        Country,
                        Phone,
                        Fax,
                        UserName,
                        Password,
                        Email,
                        RegistrationInfo});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void RegisterNewClientAsync(string ApplicationName, string LicenseKey, string ActivationKey, string ClientName, string Address, string Country, string Phone, string Fax, string UserName, string Password, string Email, string RegistrationInfo) {
            this.RegisterNewClientAsync(ApplicationName, LicenseKey, ActivationKey, ClientName, Address, Country, Phone, Fax, UserName, Password, Email, RegistrationInfo, null);
        }
        
        public void RegisterNewClientAsync(string ApplicationName, string LicenseKey, string ActivationKey, string ClientName, string Address, string Country, string Phone, string Fax, string UserName, string Password, string Email, string RegistrationInfo, object userState) {
            if ((this.RegisterNewClientOperationCompleted == null)) {
                this.RegisterNewClientOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterNewClientOperationCompleted);
            }
            this.InvokeAsync("RegisterNewClient", new object[] {
                        ApplicationName,
                        LicenseKey,
                        ActivationKey,
                        ClientName,
                        Address,
                        Country,
                        Phone,
                        Fax,
                        UserName,
                        Password,
                        Email,
                        RegistrationInfo}, this.RegisterNewClientOperationCompleted, userState);
        }
        
        private void OnRegisterNewClientOperationCompleted(object arg) {
            if ((this.RegisterNewClientCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterNewClientCompleted(this, new RegisterNewClientCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/RegisterExistingClient", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet RegisterExistingClient(string ApplicationName, string Email, string Password, string LicenseKey, string ActivationKey, string RegistrationInfo) {
            object[] results = this.Invoke("RegisterExistingClient", new object[] {
                        ApplicationName,
                        Email,
                        Password,
                        LicenseKey,
                        ActivationKey,
                        RegistrationInfo});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void RegisterExistingClientAsync(string ApplicationName, string Email, string Password, string LicenseKey, string ActivationKey, string RegistrationInfo) {
            this.RegisterExistingClientAsync(ApplicationName, Email, Password, LicenseKey, ActivationKey, RegistrationInfo, null);
        }
        
        public void RegisterExistingClientAsync(string ApplicationName, string Email, string Password, string LicenseKey, string ActivationKey, string RegistrationInfo, object userState) {
            if ((this.RegisterExistingClientOperationCompleted == null)) {
                this.RegisterExistingClientOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterExistingClientOperationCompleted);
            }
            this.InvokeAsync("RegisterExistingClient", new object[] {
                        ApplicationName,
                        Email,
                        Password,
                        LicenseKey,
                        ActivationKey,
                        RegistrationInfo}, this.RegisterExistingClientOperationCompleted, userState);
        }
        
        private void OnRegisterExistingClientOperationCompleted(object arg) {
            if ((this.RegisterExistingClientCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterExistingClientCompleted(this, new RegisterExistingClientCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/RegisterExistingLicense", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet RegisterExistingLicense(string ApplicationName, string LicenseKey, string ActivationKey) {
            object[] results = this.Invoke("RegisterExistingLicense", new object[] {
                        ApplicationName,
                        LicenseKey,
                        ActivationKey});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void RegisterExistingLicenseAsync(string ApplicationName, string LicenseKey, string ActivationKey) {
            this.RegisterExistingLicenseAsync(ApplicationName, LicenseKey, ActivationKey, null);
        }
        
        public void RegisterExistingLicenseAsync(string ApplicationName, string LicenseKey, string ActivationKey, object userState) {
            if ((this.RegisterExistingLicenseOperationCompleted == null)) {
                this.RegisterExistingLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterExistingLicenseOperationCompleted);
            }
            this.InvokeAsync("RegisterExistingLicense", new object[] {
                        ApplicationName,
                        LicenseKey,
                        ActivationKey}, this.RegisterExistingLicenseOperationCompleted, userState);
        }
        
        private void OnRegisterExistingLicenseOperationCompleted(object arg) {
            if ((this.RegisterExistingLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterExistingLicenseCompleted(this, new RegisterExistingLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/CanUpdate", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CanUpdate(string ActivationKey) {
            object[] results = this.Invoke("CanUpdate", new object[] {
                        ActivationKey});
            return ((int)(results[0]));
        }
        
        public void CanUpdateAsync(string ActivationKey) {
            this.CanUpdateAsync(ActivationKey, null);
        }
        
        public void CanUpdateAsync(string ActivationKey, object userState) {
            if ((this.CanUpdateOperationCompleted == null)) {
                this.CanUpdateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCanUpdateOperationCompleted);
            }
            this.InvokeAsync("CanUpdate", new object[] {
                        ActivationKey}, this.CanUpdateOperationCompleted, userState);
        }
        
        private void OnCanUpdateOperationCompleted(object arg) {
            if ((this.CanUpdateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CanUpdateCompleted(this, new CanUpdateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/RegisterUpdate", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool RegisterUpdate(string ActivationKey, string UpdatedFrom, string UpdatedTo) {
            object[] results = this.Invoke("RegisterUpdate", new object[] {
                        ActivationKey,
                        UpdatedFrom,
                        UpdatedTo});
            return ((bool)(results[0]));
        }
        
        public void RegisterUpdateAsync(string ActivationKey, string UpdatedFrom, string UpdatedTo) {
            this.RegisterUpdateAsync(ActivationKey, UpdatedFrom, UpdatedTo, null);
        }
        
        public void RegisterUpdateAsync(string ActivationKey, string UpdatedFrom, string UpdatedTo, object userState) {
            if ((this.RegisterUpdateOperationCompleted == null)) {
                this.RegisterUpdateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterUpdateOperationCompleted);
            }
            this.InvokeAsync("RegisterUpdate", new object[] {
                        ActivationKey,
                        UpdatedFrom,
                        UpdatedTo}, this.RegisterUpdateOperationCompleted, userState);
        }
        
        private void OnRegisterUpdateOperationCompleted(object arg) {
            if ((this.RegisterUpdateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterUpdateCompleted(this, new RegisterUpdateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/RenewLicense", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RenewLicense(string applicationName, string activationKey) {
            object[] results = this.Invoke("RenewLicense", new object[] {
                        applicationName,
                        activationKey});
            return ((string)(results[0]));
        }
        
        public void RenewLicenseAsync(string applicationName, string activationKey) {
            this.RenewLicenseAsync(applicationName, activationKey, null);
        }
        
        public void RenewLicenseAsync(string applicationName, string activationKey, object userState) {
            if ((this.RenewLicenseOperationCompleted == null)) {
                this.RenewLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRenewLicenseOperationCompleted);
            }
            this.InvokeAsync("RenewLicense", new object[] {
                        applicationName,
                        activationKey}, this.RenewLicenseOperationCompleted, userState);
        }
        
        private void OnRenewLicenseOperationCompleted(object arg) {
            if ((this.RenewLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RenewLicenseCompleted(this, new RenewLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/ConvertLicense", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ConvertLicense(string applicationName, string activationKey) {
            object[] results = this.Invoke("ConvertLicense", new object[] {
                        applicationName,
                        activationKey});
            return ((string)(results[0]));
        }
        
        public void ConvertLicenseAsync(string applicationName, string activationKey) {
            this.ConvertLicenseAsync(applicationName, activationKey, null);
        }
        
        public void ConvertLicenseAsync(string applicationName, string activationKey, object userState) {
            if ((this.ConvertLicenseOperationCompleted == null)) {
                this.ConvertLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConvertLicenseOperationCompleted);
            }
            this.InvokeAsync("ConvertLicense", new object[] {
                        applicationName,
                        activationKey}, this.ConvertLicenseOperationCompleted, userState);
        }
        
        private void OnConvertLicenseOperationCompleted(object arg) {
            if ((this.ConvertLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ConvertLicenseCompleted(this, new ConvertLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/DoConvertLicense", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DoConvertLicense(string activationKey) {
            object[] results = this.Invoke("DoConvertLicense", new object[] {
                        activationKey});
            return ((bool)(results[0]));
        }
        
        public void DoConvertLicenseAsync(string activationKey) {
            this.DoConvertLicenseAsync(activationKey, null);
        }
        
        public void DoConvertLicenseAsync(string activationKey, object userState) {
            if ((this.DoConvertLicenseOperationCompleted == null)) {
                this.DoConvertLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoConvertLicenseOperationCompleted);
            }
            this.InvokeAsync("DoConvertLicense", new object[] {
                        activationKey}, this.DoConvertLicenseOperationCompleted, userState);
        }
        
        private void OnDoConvertLicenseOperationCompleted(object arg) {
            if ((this.DoConvertLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DoConvertLicenseCompleted(this, new DoConvertLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/RegisterDatabase", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RegisterDatabase(string installInfo, string customerName, string customerCompany, string customerAddress, string customerPhone, string customerFax, string customerEmail, string customerCity, string customerZIPCode, string customerState, string version) {
            object[] results = this.Invoke("RegisterDatabase", new object[] {
                        installInfo,
                        customerName,
                        customerCompany,
                        customerAddress,
                        customerPhone,
                        customerFax,
                        customerEmail,
                        customerCity,
                        customerZIPCode,
                        customerState,
                        version});
            return ((string)(results[0]));
        }
        
        public void RegisterDatabaseAsync(string installInfo, string customerName, string customerCompany, string customerAddress, string customerPhone, string customerFax, string customerEmail, string customerCity, string customerZIPCode, string customerState, string version) {
            this.RegisterDatabaseAsync(installInfo, customerName, customerCompany, customerAddress, customerPhone, customerFax, customerEmail, customerCity, customerZIPCode, customerState, version, null);
        }
        
        public void RegisterDatabaseAsync(string installInfo, string customerName, string customerCompany, string customerAddress, string customerPhone, string customerFax, string customerEmail, string customerCity, string customerZIPCode, string customerState, string version, object userState) {
            if ((this.RegisterDatabaseOperationCompleted == null)) {
                this.RegisterDatabaseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterDatabaseOperationCompleted);
            }
            this.InvokeAsync("RegisterDatabase", new object[] {
                        installInfo,
                        customerName,
                        customerCompany,
                        customerAddress,
                        customerPhone,
                        customerFax,
                        customerEmail,
                        customerCity,
                        customerZIPCode,
                        customerState,
                        version}, this.RegisterDatabaseOperationCompleted, userState);
        }
        
        private void OnRegisterDatabaseOperationCompleted(object arg) {
            if ((this.RegisterDatabaseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterDatabaseCompleted(this, new RegisterDatabaseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/RegisterPrepaid", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RegisterPrepaid(string license, string code) {
            object[] results = this.Invoke("RegisterPrepaid", new object[] {
                        license,
                        code});
            return ((string)(results[0]));
        }
        
        public void RegisterPrepaidAsync(string license, string code) {
            this.RegisterPrepaidAsync(license, code, null);
        }
        
        public void RegisterPrepaidAsync(string license, string code, object userState) {
            if ((this.RegisterPrepaidOperationCompleted == null)) {
                this.RegisterPrepaidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterPrepaidOperationCompleted);
            }
            this.InvokeAsync("RegisterPrepaid", new object[] {
                        license,
                        code}, this.RegisterPrepaidOperationCompleted, userState);
        }
        
        private void OnRegisterPrepaidOperationCompleted(object arg) {
            if ((this.RegisterPrepaidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterPrepaidCompleted(this, new RegisterPrepaidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/WeighingDone", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void WeighingDone(string data) {
            this.Invoke("WeighingDone", new object[] {
                        data});
        }
        
        public void WeighingDoneAsync(string data) {
            this.WeighingDoneAsync(data, null);
        }
        
        public void WeighingDoneAsync(string data, object userState) {
            if ((this.WeighingDoneOperationCompleted == null)) {
                this.WeighingDoneOperationCompleted = new System.Threading.SendOrPostCallback(this.OnWeighingDoneOperationCompleted);
            }
            this.InvokeAsync("WeighingDone", new object[] {
                        data}, this.WeighingDoneOperationCompleted, userState);
        }
        
        private void OnWeighingDoneOperationCompleted(object arg) {
            if ((this.WeighingDoneCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.WeighingDoneCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/ValidateDatabase", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ValidateDatabase(string license) {
            object[] results = this.Invoke("ValidateDatabase", new object[] {
                        license});
            return ((string)(results[0]));
        }
        
        public void ValidateDatabaseAsync(string license) {
            this.ValidateDatabaseAsync(license, null);
        }
        
        public void ValidateDatabaseAsync(string license, object userState) {
            if ((this.ValidateDatabaseOperationCompleted == null)) {
                this.ValidateDatabaseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateDatabaseOperationCompleted);
            }
            this.InvokeAsync("ValidateDatabase", new object[] {
                        license}, this.ValidateDatabaseOperationCompleted, userState);
        }
        
        private void OnValidateDatabaseOperationCompleted(object arg) {
            if ((this.ValidateDatabaseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidateDatabaseCompleted(this, new ValidateDatabaseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/RegisterPurchase", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool RegisterPurchase(int amount, string customerName, string customerEmail, string cardNo, string cardIssuer, string productRefNo, string productName) {
            object[] results = this.Invoke("RegisterPurchase", new object[] {
                        amount,
                        customerName,
                        customerEmail,
                        cardNo,
                        cardIssuer,
                        productRefNo,
                        productName});
            return ((bool)(results[0]));
        }
        
        public void RegisterPurchaseAsync(int amount, string customerName, string customerEmail, string cardNo, string cardIssuer, string productRefNo, string productName) {
            this.RegisterPurchaseAsync(amount, customerName, customerEmail, cardNo, cardIssuer, productRefNo, productName, null);
        }
        
        public void RegisterPurchaseAsync(int amount, string customerName, string customerEmail, string cardNo, string cardIssuer, string productRefNo, string productName, object userState) {
            if ((this.RegisterPurchaseOperationCompleted == null)) {
                this.RegisterPurchaseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterPurchaseOperationCompleted);
            }
            this.InvokeAsync("RegisterPurchase", new object[] {
                        amount,
                        customerName,
                        customerEmail,
                        cardNo,
                        cardIssuer,
                        productRefNo,
                        productName}, this.RegisterPurchaseOperationCompleted, userState);
        }
        
        private void OnRegisterPurchaseOperationCompleted(object arg) {
            if ((this.RegisterPurchaseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterPurchaseCompleted(this, new RegisterPurchaseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/RegisterInstallation", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int RegisterInstallation(string customerName, string customerCompany, string customerAddress, string customerPhone, string customerEmail, string customerCity, string customerState, string customerZIPCode, string eventDescription, int messageID) {
            object[] results = this.Invoke("RegisterInstallation", new object[] {
                        customerName,
                        customerCompany,
                        customerAddress,
                        customerPhone,
                        customerEmail,
                        customerCity,
                        customerState,
                        customerZIPCode,
                        eventDescription,
                        messageID});
            return ((int)(results[0]));
        }
        
        public void RegisterInstallationAsync(string customerName, string customerCompany, string customerAddress, string customerPhone, string customerEmail, string customerCity, string customerState, string customerZIPCode, string eventDescription, int messageID) {
            this.RegisterInstallationAsync(customerName, customerCompany, customerAddress, customerPhone, customerEmail, customerCity, customerState, customerZIPCode, eventDescription, messageID, null);
        }
        
        public void RegisterInstallationAsync(string customerName, string customerCompany, string customerAddress, string customerPhone, string customerEmail, string customerCity, string customerState, string customerZIPCode, string eventDescription, int messageID, object userState) {
            if ((this.RegisterInstallationOperationCompleted == null)) {
                this.RegisterInstallationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterInstallationOperationCompleted);
            }
            this.InvokeAsync("RegisterInstallation", new object[] {
                        customerName,
                        customerCompany,
                        customerAddress,
                        customerPhone,
                        customerEmail,
                        customerCity,
                        customerState,
                        customerZIPCode,
                        eventDescription,
                        messageID}, this.RegisterInstallationOperationCompleted, userState);
        }
        
        private void OnRegisterInstallationOperationCompleted(object arg) {
            if ((this.RegisterInstallationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterInstallationCompleted(this, new RegisterInstallationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/SendWelcomeEmail", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendWelcomeEmail(string customerName, string customerEmail) {
            this.Invoke("SendWelcomeEmail", new object[] {
                        customerName,
                        customerEmail});
        }
        
        public void SendWelcomeEmailAsync(string customerName, string customerEmail) {
            this.SendWelcomeEmailAsync(customerName, customerEmail, null);
        }
        
        public void SendWelcomeEmailAsync(string customerName, string customerEmail, object userState) {
            if ((this.SendWelcomeEmailOperationCompleted == null)) {
                this.SendWelcomeEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendWelcomeEmailOperationCompleted);
            }
            this.InvokeAsync("SendWelcomeEmail", new object[] {
                        customerName,
                        customerEmail}, this.SendWelcomeEmailOperationCompleted, userState);
        }
        
        private void OnSendWelcomeEmailOperationCompleted(object arg) {
            if ((this.SendWelcomeEmailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendWelcomeEmailCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/SendActivationCodeEmail", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendActivationCodeEmail(string customerName, string customerEmail) {
            this.Invoke("SendActivationCodeEmail", new object[] {
                        customerName,
                        customerEmail});
        }
        
        public void SendActivationCodeEmailAsync(string customerName, string customerEmail) {
            this.SendActivationCodeEmailAsync(customerName, customerEmail, null);
        }
        
        public void SendActivationCodeEmailAsync(string customerName, string customerEmail, object userState) {
            if ((this.SendActivationCodeEmailOperationCompleted == null)) {
                this.SendActivationCodeEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendActivationCodeEmailOperationCompleted);
            }
            this.InvokeAsync("SendActivationCodeEmail", new object[] {
                        customerName,
                        customerEmail}, this.SendActivationCodeEmailOperationCompleted, userState);
        }
        
        private void OnSendActivationCodeEmailOperationCompleted(object arg) {
            if ((this.SendActivationCodeEmailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendActivationCodeEmailCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/SendUninstallEmail", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendUninstallEmail(string licenseKey) {
            this.Invoke("SendUninstallEmail", new object[] {
                        licenseKey});
        }
        
        public void SendUninstallEmailAsync(string licenseKey) {
            this.SendUninstallEmailAsync(licenseKey, null);
        }
        
        public void SendUninstallEmailAsync(string licenseKey, object userState) {
            if ((this.SendUninstallEmailOperationCompleted == null)) {
                this.SendUninstallEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendUninstallEmailOperationCompleted);
            }
            this.InvokeAsync("SendUninstallEmail", new object[] {
                        licenseKey}, this.SendUninstallEmailOperationCompleted, userState);
        }
        
        private void OnSendUninstallEmailOperationCompleted(object arg) {
            if ((this.SendUninstallEmailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendUninstallEmailCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/SendCancelEmail", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendCancelEmail(string customerName, string customerCompany, string customerEmail, string customerPhone, string customerAddress, string customerCity, string customerState, string customerZIPCode, string subject) {
            this.Invoke("SendCancelEmail", new object[] {
                        customerName,
                        customerCompany,
                        customerEmail,
                        customerPhone,
                        customerAddress,
                        customerCity,
                        customerState,
                        customerZIPCode,
                        subject});
        }
        
        public void SendCancelEmailAsync(string customerName, string customerCompany, string customerEmail, string customerPhone, string customerAddress, string customerCity, string customerState, string customerZIPCode, string subject) {
            this.SendCancelEmailAsync(customerName, customerCompany, customerEmail, customerPhone, customerAddress, customerCity, customerState, customerZIPCode, subject, null);
        }
        
        public void SendCancelEmailAsync(string customerName, string customerCompany, string customerEmail, string customerPhone, string customerAddress, string customerCity, string customerState, string customerZIPCode, string subject, object userState) {
            if ((this.SendCancelEmailOperationCompleted == null)) {
                this.SendCancelEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendCancelEmailOperationCompleted);
            }
            this.InvokeAsync("SendCancelEmail", new object[] {
                        customerName,
                        customerCompany,
                        customerEmail,
                        customerPhone,
                        customerAddress,
                        customerCity,
                        customerState,
                        customerZIPCode,
                        subject}, this.SendCancelEmailOperationCompleted, userState);
        }
        
        private void OnSendCancelEmailOperationCompleted(object arg) {
            if ((this.SendCancelEmailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendCancelEmailCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/RegisterEUDatabase", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RegisterEUDatabase(string installInfo, string customerName, string customerCompany, string customerAddress, string customerPhone, string customerFax, string customerEmail, string customerCity, string customerZIPCode, string customerState, string version) {
            object[] results = this.Invoke("RegisterEUDatabase", new object[] {
                        installInfo,
                        customerName,
                        customerCompany,
                        customerAddress,
                        customerPhone,
                        customerFax,
                        customerEmail,
                        customerCity,
                        customerZIPCode,
                        customerState,
                        version});
            return ((string)(results[0]));
        }
        
        public void RegisterEUDatabaseAsync(string installInfo, string customerName, string customerCompany, string customerAddress, string customerPhone, string customerFax, string customerEmail, string customerCity, string customerZIPCode, string customerState, string version) {
            this.RegisterEUDatabaseAsync(installInfo, customerName, customerCompany, customerAddress, customerPhone, customerFax, customerEmail, customerCity, customerZIPCode, customerState, version, null);
        }
        
        public void RegisterEUDatabaseAsync(string installInfo, string customerName, string customerCompany, string customerAddress, string customerPhone, string customerFax, string customerEmail, string customerCity, string customerZIPCode, string customerState, string version, object userState) {
            if ((this.RegisterEUDatabaseOperationCompleted == null)) {
                this.RegisterEUDatabaseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterEUDatabaseOperationCompleted);
            }
            this.InvokeAsync("RegisterEUDatabase", new object[] {
                        installInfo,
                        customerName,
                        customerCompany,
                        customerAddress,
                        customerPhone,
                        customerFax,
                        customerEmail,
                        customerCity,
                        customerZIPCode,
                        customerState,
                        version}, this.RegisterEUDatabaseOperationCompleted, userState);
        }
        
        private void OnRegisterEUDatabaseOperationCompleted(object arg) {
            if ((this.RegisterEUDatabaseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterEUDatabaseCompleted(this, new RegisterEUDatabaseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/SendEUActivationCodeEmail", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendEUActivationCodeEmail(string customerName, string customerEmail) {
            this.Invoke("SendEUActivationCodeEmail", new object[] {
                        customerName,
                        customerEmail});
        }
        
        public void SendEUActivationCodeEmailAsync(string customerName, string customerEmail) {
            this.SendEUActivationCodeEmailAsync(customerName, customerEmail, null);
        }
        
        public void SendEUActivationCodeEmailAsync(string customerName, string customerEmail, object userState) {
            if ((this.SendEUActivationCodeEmailOperationCompleted == null)) {
                this.SendEUActivationCodeEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendEUActivationCodeEmailOperationCompleted);
            }
            this.InvokeAsync("SendEUActivationCodeEmail", new object[] {
                        customerName,
                        customerEmail}, this.SendEUActivationCodeEmailOperationCompleted, userState);
        }
        
        private void OnSendEUActivationCodeEmailOperationCompleted(object arg) {
            if ((this.SendEUActivationCodeEmailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendEUActivationCodeEmailCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/SendEUWelcomeEmail", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendEUWelcomeEmail(string customerName, string customerEmail) {
            this.Invoke("SendEUWelcomeEmail", new object[] {
                        customerName,
                        customerEmail});
        }
        
        public void SendEUWelcomeEmailAsync(string customerName, string customerEmail) {
            this.SendEUWelcomeEmailAsync(customerName, customerEmail, null);
        }
        
        public void SendEUWelcomeEmailAsync(string customerName, string customerEmail, object userState) {
            if ((this.SendEUWelcomeEmailOperationCompleted == null)) {
                this.SendEUWelcomeEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendEUWelcomeEmailOperationCompleted);
            }
            this.InvokeAsync("SendEUWelcomeEmail", new object[] {
                        customerName,
                        customerEmail}, this.SendEUWelcomeEmailOperationCompleted, userState);
        }
        
        private void OnSendEUWelcomeEmailOperationCompleted(object arg) {
            if ((this.SendEUWelcomeEmailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendEUWelcomeEmailCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/RegisterEUInstallation", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int RegisterEUInstallation(string customerName, string customerCompany, string customerAddress, string customerPhone, string customerEmail, string customerCity, string customerState, string customerZIPCode, string eventDescription, int messageID) {
            object[] results = this.Invoke("RegisterEUInstallation", new object[] {
                        customerName,
                        customerCompany,
                        customerAddress,
                        customerPhone,
                        customerEmail,
                        customerCity,
                        customerState,
                        customerZIPCode,
                        eventDescription,
                        messageID});
            return ((int)(results[0]));
        }
        
        public void RegisterEUInstallationAsync(string customerName, string customerCompany, string customerAddress, string customerPhone, string customerEmail, string customerCity, string customerState, string customerZIPCode, string eventDescription, int messageID) {
            this.RegisterEUInstallationAsync(customerName, customerCompany, customerAddress, customerPhone, customerEmail, customerCity, customerState, customerZIPCode, eventDescription, messageID, null);
        }
        
        public void RegisterEUInstallationAsync(string customerName, string customerCompany, string customerAddress, string customerPhone, string customerEmail, string customerCity, string customerState, string customerZIPCode, string eventDescription, int messageID, object userState) {
            if ((this.RegisterEUInstallationOperationCompleted == null)) {
                this.RegisterEUInstallationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterEUInstallationOperationCompleted);
            }
            this.InvokeAsync("RegisterEUInstallation", new object[] {
                        customerName,
                        customerCompany,
                        customerAddress,
                        customerPhone,
                        customerEmail,
                        customerCity,
                        customerState,
                        customerZIPCode,
                        eventDescription,
                        messageID}, this.RegisterEUInstallationOperationCompleted, userState);
        }
        
        private void OnRegisterEUInstallationOperationCompleted(object arg) {
            if ((this.RegisterEUInstallationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterEUInstallationCompleted(this, new RegisterEUInstallationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/RegisterPROInstallation", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int RegisterPROInstallation(string customerName, string customerCompany, string customerAddress, string customerPhone, string customerEmail, string customerCity, string customerState, string customerZIPCode, string eventDescription, int messageID, int companyID) {
            object[] results = this.Invoke("RegisterPROInstallation", new object[] {
                        customerName,
                        customerCompany,
                        customerAddress,
                        customerPhone,
                        customerEmail,
                        customerCity,
                        customerState,
                        customerZIPCode,
                        eventDescription,
                        messageID,
                        companyID});
            return ((int)(results[0]));
        }
        
        public void RegisterPROInstallationAsync(string customerName, string customerCompany, string customerAddress, string customerPhone, string customerEmail, string customerCity, string customerState, string customerZIPCode, string eventDescription, int messageID, int companyID) {
            this.RegisterPROInstallationAsync(customerName, customerCompany, customerAddress, customerPhone, customerEmail, customerCity, customerState, customerZIPCode, eventDescription, messageID, companyID, null);
        }
        
        public void RegisterPROInstallationAsync(string customerName, string customerCompany, string customerAddress, string customerPhone, string customerEmail, string customerCity, string customerState, string customerZIPCode, string eventDescription, int messageID, int companyID, object userState) {
            if ((this.RegisterPROInstallationOperationCompleted == null)) {
                this.RegisterPROInstallationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterPROInstallationOperationCompleted);
            }
            this.InvokeAsync("RegisterPROInstallation", new object[] {
                        customerName,
                        customerCompany,
                        customerAddress,
                        customerPhone,
                        customerEmail,
                        customerCity,
                        customerState,
                        customerZIPCode,
                        eventDescription,
                        messageID,
                        companyID}, this.RegisterPROInstallationOperationCompleted, userState);
        }
        
        private void OnRegisterPROInstallationOperationCompleted(object arg) {
            if ((this.RegisterPROInstallationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterPROInstallationCompleted(this, new RegisterPROInstallationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/SendPROActivationCodeEmail", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendPROActivationCodeEmail(string customerName, string customerEmail, int companyID) {
            this.Invoke("SendPROActivationCodeEmail", new object[] {
                        customerName,
                        customerEmail,
                        companyID});
        }
        
        public void SendPROActivationCodeEmailAsync(string customerName, string customerEmail, int companyID) {
            this.SendPROActivationCodeEmailAsync(customerName, customerEmail, companyID, null);
        }
        
        public void SendPROActivationCodeEmailAsync(string customerName, string customerEmail, int companyID, object userState) {
            if ((this.SendPROActivationCodeEmailOperationCompleted == null)) {
                this.SendPROActivationCodeEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendPROActivationCodeEmailOperationCompleted);
            }
            this.InvokeAsync("SendPROActivationCodeEmail", new object[] {
                        customerName,
                        customerEmail,
                        companyID}, this.SendPROActivationCodeEmailOperationCompleted, userState);
        }
        
        private void OnSendPROActivationCodeEmailOperationCompleted(object arg) {
            if ((this.SendPROActivationCodeEmailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendPROActivationCodeEmailCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/UpdateDateAndVersion", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateDateAndVersion(string data) {
            this.Invoke("UpdateDateAndVersion", new object[] {
                        data});
        }
        
        public void UpdateDateAndVersionAsync(string data) {
            this.UpdateDateAndVersionAsync(data, null);
        }
        
        public void UpdateDateAndVersionAsync(string data, object userState) {
            if ((this.UpdateDateAndVersionOperationCompleted == null)) {
                this.UpdateDateAndVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDateAndVersionOperationCompleted);
            }
            this.InvokeAsync("UpdateDateAndVersion", new object[] {
                        data}, this.UpdateDateAndVersionOperationCompleted, userState);
        }
        
        private void OnUpdateDateAndVersionOperationCompleted(object arg) {
            if ((this.UpdateDateAndVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateDateAndVersionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/OnHold", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool OnHold(string license) {
            object[] results = this.Invoke("OnHold", new object[] {
                        license});
            return ((bool)(results[0]));
        }
        
        public void OnHoldAsync(string license) {
            this.OnHoldAsync(license, null);
        }
        
        public void OnHoldAsync(string license, object userState) {
            if ((this.OnHoldOperationCompleted == null)) {
                this.OnHoldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOnHoldOperationCompleted);
            }
            this.InvokeAsync("OnHold", new object[] {
                        license}, this.OnHoldOperationCompleted, userState);
        }
        
        private void OnOnHoldOperationCompleted(object arg) {
            if ((this.OnHoldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.OnHoldCompleted(this, new OnHoldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/IsOpen", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsOpen(string license) {
            object[] results = this.Invoke("IsOpen", new object[] {
                        license});
            return ((bool)(results[0]));
        }
        
        public void IsOpenAsync(string license) {
            this.IsOpenAsync(license, null);
        }
        
        public void IsOpenAsync(string license, object userState) {
            if ((this.IsOpenOperationCompleted == null)) {
                this.IsOpenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsOpenOperationCompleted);
            }
            this.InvokeAsync("IsOpen", new object[] {
                        license}, this.IsOpenOperationCompleted, userState);
        }
        
        private void OnIsOpenOperationCompleted(object arg) {
            if ((this.IsOpenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsOpenCompleted(this, new IsOpenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/IsDealerKey", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsDealerKey(string license) {
            object[] results = this.Invoke("IsDealerKey", new object[] {
                        license});
            return ((bool)(results[0]));
        }
        
        public void IsDealerKeyAsync(string license) {
            this.IsDealerKeyAsync(license, null);
        }
        
        public void IsDealerKeyAsync(string license, object userState) {
            if ((this.IsDealerKeyOperationCompleted == null)) {
                this.IsDealerKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsDealerKeyOperationCompleted);
            }
            this.InvokeAsync("IsDealerKey", new object[] {
                        license}, this.IsDealerKeyOperationCompleted, userState);
        }
        
        private void OnIsDealerKeyOperationCompleted(object arg) {
            if ((this.IsDealerKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsDealerKeyCompleted(this, new IsDealerKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/GetLicenseSoftwarePackageID", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetLicenseSoftwarePackageID(string license) {
            object[] results = this.Invoke("GetLicenseSoftwarePackageID", new object[] {
                        license});
            return ((int)(results[0]));
        }
        
        public void GetLicenseSoftwarePackageIDAsync(string license) {
            this.GetLicenseSoftwarePackageIDAsync(license, null);
        }
        
        public void GetLicenseSoftwarePackageIDAsync(string license, object userState) {
            if ((this.GetLicenseSoftwarePackageIDOperationCompleted == null)) {
                this.GetLicenseSoftwarePackageIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLicenseSoftwarePackageIDOperationCompleted);
            }
            this.InvokeAsync("GetLicenseSoftwarePackageID", new object[] {
                        license}, this.GetLicenseSoftwarePackageIDOperationCompleted, userState);
        }
        
        private void OnGetLicenseSoftwarePackageIDOperationCompleted(object arg) {
            if ((this.GetLicenseSoftwarePackageIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLicenseSoftwarePackageIDCompleted(this, new GetLicenseSoftwarePackageIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/IW8Enabled", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IW8Enabled(string license) {
            object[] results = this.Invoke("IW8Enabled", new object[] {
                        license});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/APIEnabled", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool APIEnabled(string license) {
            object[] results = this.Invoke("APIEnabled", new object[] {
                        license});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/BackupEnabled", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool BackupEnabled(string license) {
            object[] results = this.Invoke("BackupEnabled", new object[] {
                        license});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/IW8Server", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet IW8Server(string license) {
            object[] results = this.Invoke("IW8Server", new object[] {
                        license});
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/HazardousWasteEnabled", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool HazardousWasteEnabled(string license) {
            object[] results = this.Invoke("HazardousWasteEnabled", new object[] {
                        license});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/CreateNewSubscription", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CreateNewSubscription(string license, string customerName, int licenseType, decimal amountPaid) {
            object[] results = this.Invoke("CreateNewSubscription", new object[] {
                        license,
                        customerName,
                        licenseType,
                        amountPaid});
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/NewLicenseExist", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string NewLicenseExist(string license) {
            object[] results = this.Invoke("NewLicenseExist", new object[] {
                        license});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.telretia.net/licenses/GetPrices", RequestNamespace="http://www.telretia.net/licenses/", ResponseNamespace="http://www.telretia.net/licenses/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetPrices() {
            object[] results = this.Invoke("GetPrices", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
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
