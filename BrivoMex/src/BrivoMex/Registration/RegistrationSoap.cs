namespace BrivoMex.Registration
{
    using System.Data;
    using System.ServiceModel;
    using System.Threading.Tasks;

    [ServiceContract(Namespace = "http://www.telretia.net/licenses/", ConfigurationName = "Registration.RegistrationSoap")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface RegistrationSoap
    {

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/GetAvailableLicense",
                                    ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        int GetAvailableLicense(string ApplicationName, string LicenseKey);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/GetAvailableLicense",
                                    ReplyAction = "*")]
        Task<int> GetAvailableLicenseAsync(string ApplicationName, string LicenseKey);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/GetLicenseInfo", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        DataTable GetLicenseInfo(string ApplicationName, string LicenseKey, string activationKey);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/GetLicenseInfo", ReplyAction = "*")]
        Task<DataTable> GetLicenseInfoAsync(string ApplicationName, string LicenseKey, string activationKey);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/GetClientInfo", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        DataSet GetClientInfo(string Email, string Password);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/GetClientInfo", ReplyAction = "*")]
        Task<DataSet> GetClientInfoAsync(string Email, string Password);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/RegisterNewClient", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        DataSet RegisterNewClient(
            string ApplicationName, string LicenseKey, string ActivationKey, string ClientName, string Address,
            string Country, string Phone, string Fax, string UserName, string Password, string Email, string RegistrationInfo);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/RegisterNewClient", ReplyAction = "*")]
        Task<DataSet> RegisterNewClientAsync(
            string ApplicationName, string LicenseKey, string ActivationKey, string ClientName, string Address,
            string Country, string Phone, string Fax, string UserName, string Password, string Email, string RegistrationInfo);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/RegisterExistingClient", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        DataSet RegisterExistingClient(
            string ApplicationName, string Email, string Password, string LicenseKey, string ActivationKey,
            string RegistrationInfo);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/RegisterExistingClient", ReplyAction = "*")]
        Task<DataSet> RegisterExistingClientAsync(
            string ApplicationName, string Email, string Password, string LicenseKey, string ActivationKey,
            string RegistrationInfo);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/RegisterExistingLicense", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        DataSet RegisterExistingLicense(string ApplicationName, string LicenseKey, string ActivationKey);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/RegisterExistingLicense", ReplyAction = "*")]
        Task<DataSet> RegisterExistingLicenseAsync(string ApplicationName, string LicenseKey, string ActivationKey);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/CanUpdate", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        int CanUpdate(string ActivationKey);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/CanUpdate", ReplyAction = "*")]
        Task<int> CanUpdateAsync(string ActivationKey);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/RegisterUpdate", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        bool RegisterUpdate(string ActivationKey, string UpdatedFrom, string UpdatedTo);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/RegisterUpdate", ReplyAction = "*")]
        Task<bool> RegisterUpdateAsync(string ActivationKey, string UpdatedFrom, string UpdatedTo);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/RenewLicense", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        string RenewLicense(string applicationName, string activationKey);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/RenewLicense", ReplyAction = "*")]
        Task<string> RenewLicenseAsync(string applicationName, string activationKey);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/ConvertLicense", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        string ConvertLicense(string applicationName, string activationKey);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/ConvertLicense", ReplyAction = "*")]
        Task<string> ConvertLicenseAsync(string applicationName, string activationKey);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/DoConvertLicense", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        bool DoConvertLicense(string activationKey);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/DoConvertLicense", ReplyAction = "*")]
        Task<bool> DoConvertLicenseAsync(string activationKey);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/RegisterDatabase", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        string RegisterDatabase(
            string installInfo, string customerName, string customerCompany, string customerAddress, string customerPhone,
            string customerFax, string customerEmail, string customerCity, string customerZIPCode, string customerState, string version);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/RegisterDatabase", ReplyAction = "*")]
        Task<string> RegisterDatabaseAsync(
            string installInfo, string customerName, string customerCompany, string customerAddress, string customerPhone,
            string customerFax, string customerEmail, string customerCity, string customerZIPCode, string customerState, string version);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/RegisterPrepaid", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        string RegisterPrepaid(string license, string code);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/RegisterPrepaid", ReplyAction = "*")]
        Task<string> RegisterPrepaidAsync(string license, string code);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/WeighingDone", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        void WeighingDone(string data);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/WeighingDone", ReplyAction = "*")]
        Task WeighingDoneAsync(string data);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/ValidateDatabase", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        string ValidateDatabase(string license);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/ValidateDatabase", ReplyAction = "*")]
        Task<string> ValidateDatabaseAsync(string license);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/RegisterPurchase", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        bool RegisterPurchase(
            int amount, string customerName, string customerEmail, string cardNo, string cardIssuer,
            string productRefNo, string productName);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/RegisterPurchase", ReplyAction = "*")]
        Task<bool> RegisterPurchaseAsync(
            int amount, string customerName, string customerEmail, string cardNo, string cardIssuer,
            string productRefNo, string productName);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/RegisterInstallation", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        int RegisterInstallation(
            string customerName, string customerCompany, string customerAddress, string customerPhone, string customerEmail,
            string customerCity, string customerState, string customerZIPCode, string eventDescription, int messageID, string source);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/RegisterInstallation", ReplyAction = "*")]
        Task<int> RegisterInstallationAsync(
            string customerName, string customerCompany, string customerAddress, string customerPhone, string customerEmail,
            string customerCity, string customerState, string customerZIPCode, string eventDescription, int messageID, string source);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/SendWelcomeEmail", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        void SendWelcomeEmail(string customerName, string customerEmail);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/SendWelcomeEmail", ReplyAction = "*")]
        Task SendWelcomeEmailAsync(string customerName, string customerEmail);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/SendActivationCodeEmail", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        void SendActivationCodeEmail(string customerName, string customerEmail);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/SendActivationCodeEmail", ReplyAction = "*")]
        Task SendActivationCodeEmailAsync(string customerName, string customerEmail);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/SendUninstallEmail", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        void SendUninstallEmail(string licenseKey);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/SendUninstallEmail", ReplyAction = "*")]
        Task SendUninstallEmailAsync(string licenseKey);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/SendCancelEmail", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        void SendCancelEmail(
            string customerName, string customerCompany, string customerEmail, string customerPhone, string customerAddress,
            string customerCity, string customerState, string customerZIPCode, string subject);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/SendCancelEmail", ReplyAction = "*")]
        Task SendCancelEmailAsync(
            string customerName, string customerCompany, string customerEmail, string customerPhone, string customerAddress,
            string customerCity, string customerState, string customerZIPCode, string subject);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/RegisterEUDatabase", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        string RegisterEUDatabase(
            string installInfo, string customerName, string customerCompany, string customerAddress, string customerPhone,
            string customerFax, string customerEmail, string customerCity, string customerZIPCode, string customerState, string version);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/RegisterEUDatabase", ReplyAction = "*")]
        Task<string> RegisterEUDatabaseAsync(
            string installInfo, string customerName, string customerCompany, string customerAddress, string customerPhone,
            string customerFax, string customerEmail, string customerCity, string customerZIPCode, string customerState, string version);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/SendEUActivationCodeEmail", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        void SendEUActivationCodeEmail(string customerName, string customerEmail);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/SendEUActivationCodeEmail", ReplyAction = "*")]
        Task SendEUActivationCodeEmailAsync(string customerName, string customerEmail);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/SendEUWelcomeEmail", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        void SendEUWelcomeEmail(string customerName, string customerEmail);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/SendEUWelcomeEmail", ReplyAction = "*")]
        Task SendEUWelcomeEmailAsync(string customerName, string customerEmail);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/RegisterEUInstallation", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        int RegisterEUInstallation(
            string customerName, string customerCompany, string customerAddress, string customerPhone, string customerEmail,
            string customerCity, string customerState, string customerZIPCode, string eventDescription, int messageID);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/RegisterEUInstallation", ReplyAction = "*")]
        Task<int> RegisterEUInstallationAsync(
            string customerName, string customerCompany, string customerAddress, string customerPhone, string customerEmail,
            string customerCity, string customerState, string customerZIPCode, string eventDescription, int messageID);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/RegisterPROInstallation", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        int RegisterPROInstallation(
            string customerName, string customerCompany, string customerAddress, string customerPhone, string customerEmail,
            string customerCity, string customerState, string customerZIPCode, string eventDescription, int messageID, int companyID);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/RegisterPROInstallation", ReplyAction = "*")]
        Task<int> RegisterPROInstallationAsync(
            string customerName, string customerCompany, string customerAddress, string customerPhone, string customerEmail,
            string customerCity, string customerState, string customerZIPCode, string eventDescription, int messageID, int companyID);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/SendPROActivationCodeEmail", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        void SendPROActivationCodeEmail(string customerName, string customerEmail, int companyID);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/SendPROActivationCodeEmail", ReplyAction = "*")]
        Task SendPROActivationCodeEmailAsync(string customerName, string customerEmail, int companyID);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/UpdateDateAndVersion", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        void UpdateDateAndVersion(string data);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/UpdateDateAndVersion", ReplyAction = "*")]
        Task UpdateDateAndVersionAsync(string data);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/OnHold", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        bool OnHold(string license);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/OnHold", ReplyAction = "*")]
        Task<bool> OnHoldAsync(string license);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/IW8Enabled", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        bool IW8Enabled(string license);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/IW8Enabled", ReplyAction = "*")]
        Task<bool> IW8EnabledAsync(string license);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/APIEnabled", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        bool APIEnabled(string license);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/APIEnabled", ReplyAction = "*")]
        Task<bool> APIEnabledAsync(string license);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/BackupEnabled", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        bool BackupEnabled(string license);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/BackupEnabled", ReplyAction = "*")]
        Task<bool> BackupEnabledAsync(string license);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/BackupAndSync", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        void BackupAndSync(string data);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/BackupAndSync", ReplyAction = "*")]
        Task BackupAndSyncAsync(string data);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/IW8Server", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        DataSet IW8Server(string license);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/IW8Server", ReplyAction = "*")]
        Task<DataSet> IW8ServerAsync(string license);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/HazardousWasteEnabled", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        bool HazardousWasteEnabled(string license);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/HazardousWasteEnabled", ReplyAction = "*")]
        Task<bool> HazardousWasteEnabledAsync(string license);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/CreateNewSubscription", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        int CreateNewSubscription(string license, string customerName, int licenseType, decimal amountPaid);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/CreateNewSubscription", ReplyAction = "*")]
        Task<int> CreateNewSubscriptionAsync(string license, string customerName, int licenseType, decimal amountPaid);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/NewLicenseExist", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        string NewLicenseExist(string license);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/NewLicenseExist", ReplyAction = "*")]
        Task<string> NewLicenseExistAsync(string license);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/IsOpen", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        bool IsOpen(string license);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/IsOpen", ReplyAction = "*")]
        Task<bool> IsOpenAsync(string license);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/IsDealerKey", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        bool IsDealerKey(string license);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/IsDealerKey", ReplyAction = "*")]
        Task<bool> IsDealerKeyAsync(string license);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/GetLicenseSoftwarePackageID", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        int GetLicenseSoftwarePackageID(string license);

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/GetLicenseSoftwarePackageID", ReplyAction = "*")]
        Task<int> GetLicenseSoftwarePackageIDAsync(string license);

        [OperationContractAttribute(Action = "http://www.telretia.net/licenses/GetPrices", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        DataSet GetPrices();

        [OperationContractAttribute(
            Action = "http://www.telretia.net/licenses/GetPrices", ReplyAction = "*")]
        Task<DataSet> GetPricesAsync();
    }
}
