namespace BrivoMex.Registration
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RegistrationSoapClient : System.ServiceModel.ClientBase<RegistrationSoap>, RegistrationSoap
    {

        public RegistrationSoapClient()
        {
        }

        public RegistrationSoapClient(string endpointConfigurationName) :
            base(endpointConfigurationName)
        {
        }

        public RegistrationSoapClient(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public RegistrationSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public RegistrationSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        public int GetAvailableLicense(string ApplicationName, string LicenseKey)
        {
            return base.Channel.GetAvailableLicense(ApplicationName, LicenseKey);
        }

        public System.Threading.Tasks.Task<int> GetAvailableLicenseAsync(string ApplicationName, string LicenseKey)
        {
            return base.Channel.GetAvailableLicenseAsync(ApplicationName, LicenseKey);
        }

        public System.Data.DataTable GetLicenseInfo(string ApplicationName, string LicenseKey, string activationKey)
        {
            return base.Channel.GetLicenseInfo(ApplicationName, LicenseKey, activationKey);
        }

        public System.Threading.Tasks.Task<System.Data.DataTable> GetLicenseInfoAsync(string ApplicationName, string LicenseKey, string activationKey)
        {
            return base.Channel.GetLicenseInfoAsync(ApplicationName, LicenseKey, activationKey);
        }

        public System.Data.DataSet GetClientInfo(string Email, string Password)
        {
            return base.Channel.GetClientInfo(Email, Password);
        }

        public System.Threading.Tasks.Task<System.Data.DataSet> GetClientInfoAsync(string Email, string Password)
        {
            return base.Channel.GetClientInfoAsync(Email, Password);
        }

        public System.Data.DataSet RegisterNewClient(string ApplicationName, string LicenseKey, string ActivationKey, string ClientName, string Address, string Country, string Phone, string Fax, string UserName, string Password, string Email, string RegistrationInfo)
        {
            return base.Channel.RegisterNewClient(ApplicationName, LicenseKey, ActivationKey, ClientName, Address, Country, Phone, Fax, UserName, Password, Email, RegistrationInfo);
        }

        public System.Threading.Tasks.Task<System.Data.DataSet> RegisterNewClientAsync(string ApplicationName, string LicenseKey, string ActivationKey, string ClientName, string Address, string Country, string Phone, string Fax, string UserName, string Password, string Email, string RegistrationInfo)
        {
            return base.Channel.RegisterNewClientAsync(ApplicationName, LicenseKey, ActivationKey, ClientName, Address, Country, Phone, Fax, UserName, Password, Email, RegistrationInfo);
        }

        public System.Data.DataSet RegisterExistingClient(string ApplicationName, string Email, string Password, string LicenseKey, string ActivationKey, string RegistrationInfo)
        {
            return base.Channel.RegisterExistingClient(ApplicationName, Email, Password, LicenseKey, ActivationKey, RegistrationInfo);
        }

        public System.Threading.Tasks.Task<System.Data.DataSet> RegisterExistingClientAsync(string ApplicationName, string Email, string Password, string LicenseKey, string ActivationKey, string RegistrationInfo)
        {
            return base.Channel.RegisterExistingClientAsync(ApplicationName, Email, Password, LicenseKey, ActivationKey, RegistrationInfo);
        }

        public System.Data.DataSet RegisterExistingLicense(string ApplicationName, string LicenseKey, string ActivationKey)
        {
            return base.Channel.RegisterExistingLicense(ApplicationName, LicenseKey, ActivationKey);
        }

        public System.Threading.Tasks.Task<System.Data.DataSet> RegisterExistingLicenseAsync(string ApplicationName, string LicenseKey, string ActivationKey)
        {
            return base.Channel.RegisterExistingLicenseAsync(ApplicationName, LicenseKey, ActivationKey);
        }

        public int CanUpdate(string ActivationKey)
        {
            return base.Channel.CanUpdate(ActivationKey);
        }

        public System.Threading.Tasks.Task<int> CanUpdateAsync(string ActivationKey)
        {
            return base.Channel.CanUpdateAsync(ActivationKey);
        }

        public bool RegisterUpdate(string ActivationKey, string UpdatedFrom, string UpdatedTo)
        {
            return base.Channel.RegisterUpdate(ActivationKey, UpdatedFrom, UpdatedTo);
        }

        public System.Threading.Tasks.Task<bool> RegisterUpdateAsync(string ActivationKey, string UpdatedFrom, string UpdatedTo)
        {
            return base.Channel.RegisterUpdateAsync(ActivationKey, UpdatedFrom, UpdatedTo);
        }

        public string RenewLicense(string applicationName, string activationKey)
        {
            return base.Channel.RenewLicense(applicationName, activationKey);
        }

        public System.Threading.Tasks.Task<string> RenewLicenseAsync(string applicationName, string activationKey)
        {
            return base.Channel.RenewLicenseAsync(applicationName, activationKey);
        }

        public string ConvertLicense(string applicationName, string activationKey)
        {
            return base.Channel.ConvertLicense(applicationName, activationKey);
        }

        public System.Threading.Tasks.Task<string> ConvertLicenseAsync(string applicationName, string activationKey)
        {
            return base.Channel.ConvertLicenseAsync(applicationName, activationKey);
        }

        public bool DoConvertLicense(string activationKey)
        {
            return base.Channel.DoConvertLicense(activationKey);
        }

        public System.Threading.Tasks.Task<bool> DoConvertLicenseAsync(string activationKey)
        {
            return base.Channel.DoConvertLicenseAsync(activationKey);
        }

        public string RegisterDatabase(string installInfo, string customerName, string customerCompany, string customerAddress, string customerPhone, string customerFax, string customerEmail, string customerCity, string customerZIPCode, string customerState, string version)
        {
            return base.Channel.RegisterDatabase(installInfo, customerName, customerCompany, customerAddress, customerPhone, customerFax, customerEmail, customerCity, customerZIPCode, customerState, version);
        }

        public System.Threading.Tasks.Task<string> RegisterDatabaseAsync(string installInfo, string customerName, string customerCompany, string customerAddress, string customerPhone, string customerFax, string customerEmail, string customerCity, string customerZIPCode, string customerState, string version)
        {
            return base.Channel.RegisterDatabaseAsync(installInfo, customerName, customerCompany, customerAddress, customerPhone, customerFax, customerEmail, customerCity, customerZIPCode, customerState, version);
        }

        public string RegisterPrepaid(string license, string code)
        {
            return base.Channel.RegisterPrepaid(license, code);
        }

        public System.Threading.Tasks.Task<string> RegisterPrepaidAsync(string license, string code)
        {
            return base.Channel.RegisterPrepaidAsync(license, code);
        }

        public void WeighingDone(string data)
        {
            base.Channel.WeighingDone(data);
        }

        public System.Threading.Tasks.Task WeighingDoneAsync(string data)
        {
            return base.Channel.WeighingDoneAsync(data);
        }

        public string ValidateDatabase(string license)
        {
            return base.Channel.ValidateDatabase(license);
        }

        public System.Threading.Tasks.Task<string> ValidateDatabaseAsync(string license)
        {
            return base.Channel.ValidateDatabaseAsync(license);
        }

        public bool RegisterPurchase(int amount, string customerName, string customerEmail, string cardNo, string cardIssuer, string productRefNo, string productName)
        {
            return base.Channel.RegisterPurchase(amount, customerName, customerEmail, cardNo, cardIssuer, productRefNo, productName);
        }

        public System.Threading.Tasks.Task<bool> RegisterPurchaseAsync(int amount, string customerName, string customerEmail, string cardNo, string cardIssuer, string productRefNo, string productName)
        {
            return base.Channel.RegisterPurchaseAsync(amount, customerName, customerEmail, cardNo, cardIssuer, productRefNo, productName);
        }

        public int RegisterInstallation(string customerName, string customerCompany, string customerAddress, string customerPhone, string customerEmail, string customerCity, string customerState, string customerZIPCode, string eventDescription, int messageID, string source)
        {
            return base.Channel.RegisterInstallation(customerName, customerCompany, customerAddress, customerPhone, customerEmail, customerCity, customerState, customerZIPCode, eventDescription, messageID, source);
        }

        public System.Threading.Tasks.Task<int> RegisterInstallationAsync(string customerName, string customerCompany, string customerAddress, string customerPhone, string customerEmail, string customerCity, string customerState, string customerZIPCode, string eventDescription, int messageID, string source)
        {
            return base.Channel.RegisterInstallationAsync(customerName, customerCompany, customerAddress, customerPhone, customerEmail, customerCity, customerState, customerZIPCode, eventDescription, messageID, source);
        }

        public void SendWelcomeEmail(string customerName, string customerEmail)
        {
            base.Channel.SendWelcomeEmail(customerName, customerEmail);
        }

        public System.Threading.Tasks.Task SendWelcomeEmailAsync(string customerName, string customerEmail)
        {
            return base.Channel.SendWelcomeEmailAsync(customerName, customerEmail);
        }

        public void SendActivationCodeEmail(string customerName, string customerEmail)
        {
            base.Channel.SendActivationCodeEmail(customerName, customerEmail);
        }

        public System.Threading.Tasks.Task SendActivationCodeEmailAsync(string customerName, string customerEmail)
        {
            return base.Channel.SendActivationCodeEmailAsync(customerName, customerEmail);
        }

        public void SendUninstallEmail(string licenseKey)
        {
            base.Channel.SendUninstallEmail(licenseKey);
        }

        public System.Threading.Tasks.Task SendUninstallEmailAsync(string licenseKey)
        {
            return base.Channel.SendUninstallEmailAsync(licenseKey);
        }

        public void SendCancelEmail(string customerName, string customerCompany, string customerEmail, string customerPhone, string customerAddress, string customerCity, string customerState, string customerZIPCode, string subject)
        {
            base.Channel.SendCancelEmail(customerName, customerCompany, customerEmail, customerPhone, customerAddress, customerCity, customerState, customerZIPCode, subject);
        }

        public System.Threading.Tasks.Task SendCancelEmailAsync(string customerName, string customerCompany, string customerEmail, string customerPhone, string customerAddress, string customerCity, string customerState, string customerZIPCode, string subject)
        {
            return base.Channel.SendCancelEmailAsync(customerName, customerCompany, customerEmail, customerPhone, customerAddress, customerCity, customerState, customerZIPCode, subject);
        }

        public string RegisterEUDatabase(string installInfo, string customerName, string customerCompany, string customerAddress, string customerPhone, string customerFax, string customerEmail, string customerCity, string customerZIPCode, string customerState, string version)
        {
            return base.Channel.RegisterEUDatabase(installInfo, customerName, customerCompany, customerAddress, customerPhone, customerFax, customerEmail, customerCity, customerZIPCode, customerState, version);
        }

        public System.Threading.Tasks.Task<string> RegisterEUDatabaseAsync(string installInfo, string customerName, string customerCompany, string customerAddress, string customerPhone, string customerFax, string customerEmail, string customerCity, string customerZIPCode, string customerState, string version)
        {
            return base.Channel.RegisterEUDatabaseAsync(installInfo, customerName, customerCompany, customerAddress, customerPhone, customerFax, customerEmail, customerCity, customerZIPCode, customerState, version);
        }

        public void SendEUActivationCodeEmail(string customerName, string customerEmail)
        {
            base.Channel.SendEUActivationCodeEmail(customerName, customerEmail);
        }

        public System.Threading.Tasks.Task SendEUActivationCodeEmailAsync(string customerName, string customerEmail)
        {
            return base.Channel.SendEUActivationCodeEmailAsync(customerName, customerEmail);
        }

        public void SendEUWelcomeEmail(string customerName, string customerEmail)
        {
            base.Channel.SendEUWelcomeEmail(customerName, customerEmail);
        }

        public System.Threading.Tasks.Task SendEUWelcomeEmailAsync(string customerName, string customerEmail)
        {
            return base.Channel.SendEUWelcomeEmailAsync(customerName, customerEmail);
        }

        public int RegisterEUInstallation(string customerName, string customerCompany, string customerAddress, string customerPhone, string customerEmail, string customerCity, string customerState, string customerZIPCode, string eventDescription, int messageID)
        {
            return base.Channel.RegisterEUInstallation(customerName, customerCompany, customerAddress, customerPhone, customerEmail, customerCity, customerState, customerZIPCode, eventDescription, messageID);
        }

        public System.Threading.Tasks.Task<int> RegisterEUInstallationAsync(string customerName, string customerCompany, string customerAddress, string customerPhone, string customerEmail, string customerCity, string customerState, string customerZIPCode, string eventDescription, int messageID)
        {
            return base.Channel.RegisterEUInstallationAsync(customerName, customerCompany, customerAddress, customerPhone, customerEmail, customerCity, customerState, customerZIPCode, eventDescription, messageID);
        }

        public int RegisterPROInstallation(string customerName, string customerCompany, string customerAddress, string customerPhone, string customerEmail, string customerCity, string customerState, string customerZIPCode, string eventDescription, int messageID, int companyID)
        {
            return base.Channel.RegisterPROInstallation(customerName, customerCompany, customerAddress, customerPhone, customerEmail, customerCity, customerState, customerZIPCode, eventDescription, messageID, companyID);
        }

        public System.Threading.Tasks.Task<int> RegisterPROInstallationAsync(string customerName, string customerCompany, string customerAddress, string customerPhone, string customerEmail, string customerCity, string customerState, string customerZIPCode, string eventDescription, int messageID, int companyID)
        {
            return base.Channel.RegisterPROInstallationAsync(customerName, customerCompany, customerAddress, customerPhone, customerEmail, customerCity, customerState, customerZIPCode, eventDescription, messageID, companyID);
        }

        public void SendPROActivationCodeEmail(string customerName, string customerEmail, int companyID)
        {
            base.Channel.SendPROActivationCodeEmail(customerName, customerEmail, companyID);
        }

        public System.Threading.Tasks.Task SendPROActivationCodeEmailAsync(string customerName, string customerEmail, int companyID)
        {
            return base.Channel.SendPROActivationCodeEmailAsync(customerName, customerEmail, companyID);
        }

        public void UpdateDateAndVersion(string data)
        {
            base.Channel.UpdateDateAndVersion(data);
        }

        public System.Threading.Tasks.Task UpdateDateAndVersionAsync(string data)
        {
            return base.Channel.UpdateDateAndVersionAsync(data);
        }

        public bool OnHold(string license)
        {
            return base.Channel.OnHold(license);
        }

        public System.Threading.Tasks.Task<bool> OnHoldAsync(string license)
        {
            return base.Channel.OnHoldAsync(license);
        }

        public bool IW8Enabled(string license)
        {
            return base.Channel.IW8Enabled(license);
        }

        public System.Threading.Tasks.Task<bool> IW8EnabledAsync(string license)
        {
            return base.Channel.IW8EnabledAsync(license);
        }

        public bool APIEnabled(string license)
        {
            return base.Channel.APIEnabled(license);
        }

        public System.Threading.Tasks.Task<bool> APIEnabledAsync(string license)
        {
            return base.Channel.APIEnabledAsync(license);
        }

        public bool BackupEnabled(string license)
        {
            return base.Channel.BackupEnabled(license);
        }

        public System.Threading.Tasks.Task<bool> BackupEnabledAsync(string license)
        {
            return base.Channel.BackupEnabledAsync(license);
        }

        public void BackupAndSync(string data)
        {
            base.Channel.BackupAndSync(data);
        }

        public System.Threading.Tasks.Task BackupAndSyncAsync(string data)
        {
            return base.Channel.BackupAndSyncAsync(data);
        }

        public System.Data.DataSet IW8Server(string license)
        {
            return base.Channel.IW8Server(license);
        }

        public System.Threading.Tasks.Task<System.Data.DataSet> IW8ServerAsync(string license)
        {
            return base.Channel.IW8ServerAsync(license);
        }

        public bool HazardousWasteEnabled(string license)
        {
            return base.Channel.HazardousWasteEnabled(license);
        }

        public System.Threading.Tasks.Task<bool> HazardousWasteEnabledAsync(string license)
        {
            return base.Channel.HazardousWasteEnabledAsync(license);
        }

        public int CreateNewSubscription(string license, string customerName, int licenseType, decimal amountPaid)
        {
            return base.Channel.CreateNewSubscription(license, customerName, licenseType, amountPaid);
        }

        public System.Threading.Tasks.Task<int> CreateNewSubscriptionAsync(string license, string customerName, int licenseType, decimal amountPaid)
        {
            return base.Channel.CreateNewSubscriptionAsync(license, customerName, licenseType, amountPaid);
        }

        public string NewLicenseExist(string license)
        {
            return base.Channel.NewLicenseExist(license);
        }

        public System.Threading.Tasks.Task<string> NewLicenseExistAsync(string license)
        {
            return base.Channel.NewLicenseExistAsync(license);
        }

        public bool IsOpen(string license)
        {
            return base.Channel.IsOpen(license);
        }

        public System.Threading.Tasks.Task<bool> IsOpenAsync(string license)
        {
            return base.Channel.IsOpenAsync(license);
        }

        public bool IsDealerKey(string license)
        {
            return base.Channel.IsDealerKey(license);
        }

        public System.Threading.Tasks.Task<bool> IsDealerKeyAsync(string license)
        {
            return base.Channel.IsDealerKeyAsync(license);
        }

        public int GetLicenseSoftwarePackageID(string license)
        {
            return base.Channel.GetLicenseSoftwarePackageID(license);
        }

        public System.Threading.Tasks.Task<int> GetLicenseSoftwarePackageIDAsync(string license)
        {
            return base.Channel.GetLicenseSoftwarePackageIDAsync(license);
        }

        public System.Data.DataSet GetPrices()
        {
            return base.Channel.GetPrices();
        }

        public System.Threading.Tasks.Task<System.Data.DataSet> GetPricesAsync()
        {
            return base.Channel.GetPricesAsync();
        }
    }
}
