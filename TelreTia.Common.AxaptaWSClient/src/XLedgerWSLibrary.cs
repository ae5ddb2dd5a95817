/*
 * Connects to a remote service over HTTPS with a client certificate and exports customer and
 * product data as DataSets. Initialize must run first: it builds both SOAP clients on one shared
 * binding, attaches the first matching certificate from the current user's store, and logs on to
 * get the key that each export call passes with the user name, application and entity code.
 * GetClients returns only customers modified after LastSyncDate, and nothing here advances that
 * value, so the caller must.
 */
using System;
using System.Data;
using System.ServiceModel;
using System.Security.Cryptography.X509Certificates;
using System.IO;


namespace TelreTia.Common.AxaptaWSClient
{
  public class XLedgerWSLibrary
  {   
    private TelreTia.Common.AxaptaWSClient.X.Authentication.AuthenticationSoapClient m_AC = null;
    private TelreTia.Common.AxaptaWSClient.X.Export.ExportSoapClient m_EC = null;
    private string m_UserName = string.Empty;
    private string m_Key = string.Empty;
    private int m_EntityCode = 0;
    private string m_Application = string.Empty;
    /// <summary>
    /// This starting value makes the first GetClients call reach back to a fixed early point unless
    /// the caller sets LastSyncDate beforehand.
    /// </summary>
    private DateTime m_LastSyncDate = new DateTime(2000,1,1);

    public DateTime LastSyncDate
    {
      get { return m_LastSyncDate; }
      set { m_LastSyncDate = value; }
    }


    public void Initialize(string address, string userName, string password, int entityCode, string application)
    {
      m_UserName = userName;
      m_EntityCode = entityCode;
      m_Application = application;

      var binding = new System.ServiceModel.BasicHttpBinding(BasicHttpSecurityMode.Transport)
      {
        MaxReceivedMessageSize = System.Int32.MaxValue,
        MaxBufferSize = System.Int32.MaxValue
      };
      binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
      binding.SendTimeout = new TimeSpan(0, 5, 0); // 5 minutter

      m_AC = new X.Authentication.AuthenticationSoapClient(binding, new EndpointAddress(address + "/Authentication.asmx"));
      m_EC = new X.Export.ExportSoapClient(binding, new EndpointAddress(address + "/Export.asmx"));

      X509Store store = new X509Store(StoreLocation.CurrentUser);
      store.Open(OpenFlags.OpenExistingOnly);
      // The CurrentUser store opened without a name is the personal store. With validOnly true,
      // only certificates that pass validation are returned, and the first match is used for both
      // clients.
      X509Certificate2Collection certs = store.Certificates.Find(X509FindType.FindByIssuerName, "XLEDGER.NET", true);
      store.Close();
      if (certs.Count > 0)
      {
        m_AC.ClientCredentials.ClientCertificate.Certificate = m_EC.ClientCredentials.ClientCertificate.Certificate = certs[0];
      }
      else
      {
        throw new Exception("No valid certificate found!");
      }

      // Logon comes last because the call itself travels over the certificate-authenticated
      // binding. The returned key is kept for every export call.
      m_Key = m_AC.LogonKey(userName, password, m_Application);
    }


    public DataSet GetClients()
    {
      string filter = string.Empty;

      // Invariant culture fixes the separators to the yyyy-MM-dd HH:mm pattern whatever the
      // machine's locale, and seconds are dropped from the comparison value.
      filter += "[Modified] > \"" + m_LastSyncDate.ToString("yyyy-MM-dd HH:mm", System.Globalization.CultureInfo.InvariantCulture) + "\"";

      string result = m_EC.GetCustomers2Data(m_UserName, m_Key, m_Application, m_EntityCode, string.Empty, filter, X.Export.DataOption.Open);
      DataSet ds = new DataSet();
      // XmlReadMode.Auto uses an inline schema when the reply has one and otherwise infers tables
      // and columns from the data.
      ds.ReadXml(new StringReader(result), XmlReadMode.Auto);

      return ds;
    }


    public DataSet GetProducts()
    {    
      // With an empty filter, all products are fetched on every call, regardless of LastSyncDate.
      string result = m_EC.GetProductData(m_UserName, m_Key, m_Application, m_EntityCode, string.Empty, string.Empty, X.Export.DataOption.Open);
      DataSet ds = new DataSet();
      ds.ReadXml(new StringReader(result), XmlReadMode.Auto);

      return ds;
    }


  }
}
