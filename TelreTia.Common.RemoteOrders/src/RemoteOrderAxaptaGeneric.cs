/*
 * Sends finished weighings from the local order database to an Axapta web service and pulls
 * customer and transport orders back from it, through a WSLibrary client that every call builds
 * afresh. EndWeighing drives the export. ProcessOutput(Order) fills the inherited field set once
 * per order line, and BuildOutput turns each filled set into a '#'-separated record in
 * m_AxaptaOutput, which EndWeighing then sends one record at a time. CheckRemoteOrder fetches an
 * order by number, cuts the tab-separated reply into table sections, and stores the result as an
 * ExternalOrder through WriteToDatabase. WriteToDatabase then starts a thread that re-runs
 * EndWeighing for stored orders. Exports from every instance and thread are serialized by the
 * static m_ExportLock, and m_LogType decides what gets written to the database event log.
 */
using TelreTia.Common.AppManagement;
using TelreTia.Common.AxaptaWSClient;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;

namespace TelreTia.Common.RemoteOrders
{
  /// <summary>
  /// RemoteOrder variant for the Axapta service. Reading remote orders, the parameterless
  /// ProcessOutput, ProcessVehicle and Dispose are all empty here, so the work happens in
  /// ClientCreditOK, CheckRemoteOrder, ProcessInput and EndWeighing.
  /// </summary>
  public class RemoteOrderAxaptaGeneric : RemoteOrder
  {
    /// <summary>
    /// Every method that calls the service replaces this field with a new, initialized WSLibrary
    /// first. Code running on another thread can therefore swap the instance between two calls.
    /// </summary>
    private WSLibrary m_AxaptaClient;
    private string m_WSAddress;
    private string m_WSUserName;
    private string m_WSPassword;
    private string m_WSUserType;
    private string m_WSCompany;
    private bool m_WSNoSaveDirectly = false;
    /// <summary>
    /// Holds the records built by ProcessOutput(Order), one string per order line and in line
    /// order. EndWeighing replaces it before each fill, so only the current order's records are
    /// sent.
    /// </summary>
    private Queue m_AxaptaOutput;
    /// <summary>
    /// ErrorsAndExports logs outgoing requests, replies and errors, and ErrorsOnly logs errors
    /// only. Any other value logs nothing, because every logging call tests for one of these two
    /// members.
    /// </summary>
    private LogType m_LogType = LogType.ErrorsOnly;
    /// <summary>
    /// Static, so it is shared by all instances. An export started by EndWeighing on the caller's
    /// thread and the resend pass in SendCompletedAndNotExported never run at the same time.
    /// </summary>
    private static readonly object m_ExportLock = new object();

    /// <summary>
    /// Unit 1 is read as RemoteOrderUnit, and ProcessOutput upper-cases its name into
    /// MeasurementUnit. WeightsFormat "00.00" turns 5.5 into "05.50"; on a comma culture that comes
    /// out as "05,50", and ProcessOutput then replaces the comma.
    /// </summary>
    public RemoteOrderAxaptaGeneric(Department department, bool importLocally)
      : base(department, importLocally)
    {
      (this.RemoteOrderUnit = new Unit()).Read(1);
      this.WeightsFormat = "00.00";
      this.ReadWebServiceParameters(department);
      this.m_AxaptaOutput = new Queue();
    }

    /// <summary>
    /// Each value is a per-department database setting with a fallback default. WSNoSaveDirectly is
    /// true only when the stored text is exactly "True", and the comparison is case-sensitive. A
    /// LogType setting that is not an integer makes Convert.ToInt32 throw out of the constructor.
    /// </summary>
    private void ReadWebServiceParameters(Department department)
    {
      int depId = department.ID;
      this.m_WSAddress = Engine.GetDBSettings(depId, "WSUrl", "www");
      this.m_WSUserName = Engine.GetDBSettings(depId, "WSLogin", "tot");
      this.m_WSPassword = Engine.GetDBSettings(depId, "WSPassword", "test");
      this.m_WSUserType = Engine.GetDBSettings(depId, "WSUserType", "user");
      this.m_WSCompany = Engine.GetDBSettings(depId, "WSCompany", "ts2");
      this.m_WSNoSaveDirectly = Engine.GetDBSettings(depId, "WSNoSaveDirectly", "False") == "True";
      this.m_LogType = (LogType)Convert.ToInt32(Engine.GetDBSettings(depId, "LogType", "1"));
    }

    /// <summary>
    /// Returns false only when the service reports the client over its limit. An empty reply, an
    /// "error 13" reply or a reply that passes the checks all return true. Other error replies and
    /// unreadable replies are logged and rethrown.
    /// </summary>
    public override bool ClientCreditOK(Order order)
    {
      this.m_AxaptaClient = new WSLibrary();
      this.m_AxaptaClient.Initialize(this.m_WSAddress);
      try
      {
        if (this.m_LogType == LogType.ErrorsAndExports)
          ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, "Axapta", "<Web service output :  CustomerCredit> " + order.Client.RefNo.ToString(), string.Empty, order.Department, order, string.Empty);
        string message = this.m_AxaptaClient.CustomerCredit(this.m_WSUserName, this.m_WSUserType, this.m_WSPassword, this.m_WSCompany, order.Client.RefNo.ToString());
        if (this.m_LogType == LogType.ErrorsAndExports)
          ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, "Axapta", "<Web service answer :  CustomerCredit> " + message, string.Empty, order.Department, order, string.Empty);
        // This test comes before the generic "error" test, because "error 13" also contains
        // "error". A reply with "error 13" skips every check and reaches the final return true.
        if (message.IndexOf("error 13") < 0)
        {
          // The substrings are matched case-sensitively, so a reply with "Error" but not "error"
          // gets past this test and goes on to parsing.
          if (message.IndexOf("error") >= 0 || message.IndexOf("Feil!") >= 0)
            throw new Exception(message);
          if (message.Trim().Length == 0)
            return true;
          // The credit reply is tab separated: field 1 is the balance, field 3 the flag tested
          // against "Ja", and field 5 the credit limit. Commas become dots so "1234,50" parses as
          // 1234.50.
          string[] creditFields = message.Split('\t');
          // If parsing fails, the reply is raised as a failure. A zero balance counts as credit
          // OK.
          Decimal balance = Decimal.Parse(creditFields[1].Replace(",", "."), CultureInfo.InvariantCulture);
          Decimal creditLimit = Decimal.Parse(creditFields[5].Replace(",", "."), CultureInfo.InvariantCulture);
          if (balance == Decimal.Zero)
            return true;
          // Worked case: balance 1500.00, limit 1000.00 and flag "Ja" give false. The same numbers
          // with any other flag, or with a limit of 0, fall through to return true.
          if (creditFields[3] == "Ja" && balance > Decimal.Zero && creditLimit > Decimal.Zero && balance > creditLimit)
            return false;
        }
      }
      catch (Exception ex)
      {
        if (this.m_LogType == LogType.ErrorsAndExports || this.m_LogType == LogType.ErrorsOnly)
          ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer :  Axapta error> " + ex.ToString(), string.Empty, order.Department, order, string.Empty);
        // The new exception keeps the original as InnerException. A reply with fewer than six
        // fields fails on the index and ends up here as well.
        throw new Exception(ex.Message, ex);
      }
      return true;
    }

    /// <summary>
    /// Builds one record from the current field values, and BuildFields registers every field read
    /// here. Each value is trimmed and followed by '#', so the order of the appends below fixes the
    /// layout. For example, transportation with account "A1" and order "123" starts as
    /// "#TRANSPORTATIONORDER#VERSION_001#A1#123##".
    /// </summary>
    private string BuildOutput(Order order)
    {
      bool isTransportation = order.Department.BusinessType == BusinessTypes.Transportation;
      StringBuilder output = new StringBuilder(isTransportation ? "#TRANSPORTATIONORDER#VERSION_001#" : "#CUSTOMER#VERSION_003#");
      // The department's account number is used when it is set, and the department name otherwise.
      output.Append(string.IsNullOrEmpty(order.Department.AccountNo) ? order.Department.Name : order.Department.AccountNo).Append('#');
      // Only transportation records carry the order number; customer records leave this slot
      // empty.
      output.Append(isTransportation ? this[RemoteOrderFields.OrderNo].FieldValueTrimmed : string.Empty).Append('#');
      output.Append('#');
      this.AppendFields(output, RemoteOrderFields.ClientRefNo, RemoteOrderFields.ClientName);
      output.Append(this.JoinAddress(RemoteOrderFields.ClientAddress1, RemoteOrderFields.ClientAddress2)).Append('#');
      this.AppendFields(output,
        RemoteOrderFields.ClientPostNo,
        RemoteOrderFields.ClientPostOffice,
        RemoteOrderFields.ClientOrgNo,
        RemoteOrderFields.ClientBetBet,
        RemoteOrderFields.ClientProjectRefNo,
        RemoteOrderFields.CountyNo,
        RemoteOrderFields.Payment,
        RemoteOrderFields.VehicleRegNo,
        RemoteOrderFields.VehicleRefNo,
        RemoteOrderFields.WeighingID,
        RemoteOrderFields.ProductRefNo,
        RemoteOrderFields.ProductName,
        RemoteOrderFields.MeasurementUnit,
        RemoteOrderFields.NetWeight,
        RemoteOrderFields.DateIn,
        RemoteOrderFields.TimeIn,
        RemoteOrderFields.WeightIn,
        RemoteOrderFields.DateOut,
        RemoteOrderFields.TimeOut,
        RemoteOrderFields.WeightOut,
        RemoteOrderFields.NetWeight);
      // Transportation records end after Notes. Customer records go on with invoice, project,
      // price and flag fields.
      if (isTransportation)
      {
        this.AppendFields(output, RemoteOrderFields.Notes);
      }
      else
      {
        this.AppendFields(output,
          RemoteOrderFields.Notes,
          RemoteOrderFields.InvoiceNotes,
          RemoteOrderFields.LineNo,
          RemoteOrderFields.ClientProjectCode,
          RemoteOrderFields.Driver,
          RemoteOrderFields.ClientProjectName);
        output.Append(this.JoinAddress(RemoteOrderFields.ClientProjectAddress1, RemoteOrderFields.ClientProjectAddress2)).Append('#');
        this.AppendFields(output,
          RemoteOrderFields.ClientProjectPostNo,
          RemoteOrderFields.ClientProjectPostOffice,
          RemoteOrderFields.ProductUnitPrice,
          RemoteOrderFields.DiscountValue,
          RemoteOrderFields.DiscountPercent,
          RemoteOrderFields.TotalValue,
          RemoteOrderFields.TransporterValue,
          RemoteOrderFields.AdministrativePercent,
          RemoteOrderFields.AddProduct,
          RemoteOrderFields.IncludeProduct,
          RemoteOrderFields.ProductGroup);
        // Notes2 is taken from the order itself rather than from the field set, and it is appended
        // untrimmed.
        output.Append(order.Notes2).Append('#');
      }
      return output.ToString();
    }

    /// <summary>
    /// An empty field still adds its '#', which keeps the later positions in place.
    /// </summary>
    private void AppendFields(StringBuilder output, params RemoteOrderFields[] fields)
    {
      foreach (RemoteOrderFields field in fields)
        output.Append(this[field].FieldValueTrimmed).Append('#');
    }

    /// <summary>
    /// Joins the two lines with CRLF only when the second one has text. "Main St 1" with an empty
    /// second line stays "Main St 1", and with "Box 4" it becomes "Main St 1\r\nBox 4".
    /// </summary>
    private string JoinAddress(RemoteOrderFields firstLine, RemoteOrderFields secondLine)
    {
      string second = this[secondLine].FieldValueTrimmed;
      return this[firstLine].FieldValueTrimmed + (second.Length > 0 ? "\r\n" + second : string.Empty);
    }

    /// <summary>
    /// Looks up a single field through GetData. The last character of the reply is dropped. An
    /// empty reply makes Substring throw; that error is logged and an empty name is returned.
    /// </summary>
    private string GetProductName(string prodRefNo)
    {
      this.m_AxaptaClient = new WSLibrary();
      this.m_AxaptaClient.Initialize(this.m_WSAddress);
      string productName = string.Empty;
      string input = "#TABLE#InventTable";
      // The query for prodRefNo "42" reads "#TABLE#InventTable#FIELD#ItemName#RANGE#ItemId#42#".
      string query = input + "#FIELD#ItemName" + "#RANGE#ItemId#" + prodRefNo + "#";
      try
      {
        string dataXml = this.m_AxaptaClient.GetData(this.m_WSUserName, this.m_WSUserType, this.m_WSPassword, this.m_WSCompany, query);
        productName = dataXml.Substring(0, dataXml.Length - 1);
      }
      catch (Exception ex)
      {
        if (this.m_LogType == LogType.ErrorsAndExports || this.m_LogType == LogType.ErrorsOnly)
          ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer :  GetProductName> " + ex.Message, string.Empty, null, null, string.Empty);
      }
      return productName;
    }

    /// <summary>
    /// Same pattern as GetProductName, with a sort index and two ranges. Failures, including an
    /// empty reply, are logged and give an empty string.
    /// </summary>
    private string GetProductGroup(string prodRefNo)
    {
      this.m_AxaptaClient = new WSLibrary();
      this.m_AxaptaClient.Initialize(this.m_WSAddress);
      string productGroup = string.Empty;
      string input = "#TABLE#Trc_ContainerAvfallsKodeVare";
      string query = input + "#SORTINDEX#KodeTypeVareNr" + "#FIELD#KodeAvfall" + "#RANGE#KodeType#NS" + "#RANGE#VareNr#" + prodRefNo + "#";
      try
      {
        string dataXml = this.m_AxaptaClient.GetData(this.m_WSUserName, this.m_WSUserType, this.m_WSPassword, this.m_WSCompany, query);
        productGroup = dataXml.Substring(0, dataXml.Length - 1);
      }
      catch (Exception ex)
      {
        if (this.m_LogType == LogType.ErrorsAndExports || this.m_LogType == LogType.ErrorsOnly)
          ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer :  GetProductGroup> " + ex.Message, string.Empty, null, null, string.Empty);
      }
      return productGroup;
    }

    /// <summary>
    /// Returns the text between the first occurrence of searchFrom and the first occurrence of
    /// searchTo, with leading tabs removed. Both markers are searched without regard to case. An
    /// empty searchTo reads to the end of the string. A missing marker or a null input makes
    /// Substring throw, and the catch turns that into an empty string.
    /// </summary>
    private string GetSubData(string stringToSearch, string searchFrom, string searchTo)
    {
      try
      {
        string original = stringToSearch;
        stringToSearch = stringToSearch.ToLower();
        searchFrom = searchFrom.ToLower();
        searchTo = searchTo.ToLower();
        // Positions come from the lower-cased copy but are applied to the original, so the
        // returned text keeps its case.
        int start = stringToSearch.IndexOf(searchFrom);
        int end = searchTo != string.Empty ? stringToSearch.IndexOf(searchTo) : stringToSearch.Length;
        // Example: from "CustTable\t1\t2\tTra_CustTable" with markers "CustTable" and
        // "Tra_CustTable", start is 0, and the section "\t1\t2\t" becomes "1\t2\t".
        string section = original.Substring(start + searchFrom.Length, end - start - searchFrom.Length);
        char[] separators = new char[1] { '\t' };
        return section.TrimStart(separators);
      }
      catch
      {
        return string.Empty;
      }
    }

    public override void ReadRemoteOrders()
    {
    }

    /// <summary>
    /// Registers each field with its width, pad direction and, for the first LineNo entry, '0' as
    /// the pad character. Every field that ProcessInput, ProcessOutput, CheckRemoteOrder or
    /// BuildOutput indexes by name must appear here.
    /// </summary>
    protected override void BuildFields()
    {
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderNo, 10, PadDirection.PadLeft));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineNo, 7, PadDirection.PadLeft, '0'));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientRefNo, 15, PadDirection.PadLeft));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientName, 45, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientAddress1, 45, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientAddress2, 45, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPostNo, 20, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPostOffice, 45, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPhone, 20, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientFax, 20, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientEmail, 30, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientWWW, 50, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientBetBet, 15, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientOrgNo, 15, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductRefNo, 30, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductName, 45, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.MeasurementUnit, 6, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductGroup, 10, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DeliveryDate, 6, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ExportDate, 6, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.NetWeight, 22, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.VehicleRegNo, 10, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeighingID, 10, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectName, 30, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.CountyNo, 10, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.Payment, 1, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.VehicleRefNo, 15, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectRefNo, 30, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.Notes, 255, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DateIn, 6, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TimeIn, 5, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeightIn, 22, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DateOut, 6, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TimeOut, 5, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeightOut, 22, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.InvoiceNotes, 100, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineNo, 10, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectCode, 10, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.Driver, 10, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectName, 50, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectAddress1, 30, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectAddress2, 30, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectPostNo, 10, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectPostOffice, 50, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductUnitPrice, 22, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DiscountValue, 22, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DiscountPercent, 22, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TotalValue, 22, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TransporterValue, 22, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.AdministrativePercent, 22, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.IncludeProduct, 1, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.AddProduct, 1, PadDirection.PadRight));
      this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeighingNo, 10, PadDirection.PadRight));
    }

    /// <summary>
    /// Loads the first open ExternalOrder with this number into the field set, marks it processed
    /// and saves it. Returns null when no row matches.
    /// </summary>
    protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
    {
      GenericCollection genericCollection = new GenericCollection("ExternalOrders");
      // Single quotes are doubled for the SQL literal, so "O'Neil" becomes "O''Neil", and a null
      // number becomes ''. The status 'N' and info '1' match what WriteToDatabase stores.
      genericCollection.Criteria = "Processed < 2 AND RecordDeleted = 0 AND OrderNo = '" + (remoteOrderNumber ?? string.Empty).Replace("'", "''") + "' AND RecordStatus = 'N' AND RecordInfo = '1'";
      genericCollection.ReadCollection();
      ExternalOrder externalOrder = null;
      if (genericCollection.Count > 0)
        externalOrder = ((PersistentCollection)genericCollection)[0] as ExternalOrder;
      else
        return null;
      this[RemoteOrderFields.RecordStatus].FieldValue = externalOrder.RecordStatus;
      this[RemoteOrderFields.RecordInfo].FieldValue = externalOrder.RecordInfo;
      this[RemoteOrderFields.OrderComments].FieldValue = externalOrder.OrderComments;
      this[RemoteOrderFields.OrderNo].FieldValue = externalOrder.OrderNo;
      this[RemoteOrderFields.ClientRefNo].FieldValue = externalOrder.ClientRefNo.ToString();
      this[RemoteOrderFields.ClientName].FieldValue = externalOrder.ClientName;
      this[RemoteOrderFields.ClientAddress1].FieldValue = externalOrder.ClientAddress1;
      this[RemoteOrderFields.ClientAddress2].FieldValue = externalOrder.ClientAddress2;
      this[RemoteOrderFields.ClientPostNo].FieldValue = externalOrder.ClientPostNo;
      this[RemoteOrderFields.ClientPostOffice].FieldValue = externalOrder.ClientPostOffice;
      this[RemoteOrderFields.ClientPhone].FieldValue = externalOrder.ClientPhone;
      this[RemoteOrderFields.ClientFax].FieldValue = externalOrder.ClientFax;
      this[RemoteOrderFields.ProductRefNo].FieldValue = externalOrder.ProductRefNo.ToString();
      this[RemoteOrderFields.ProductName].FieldValue = externalOrder.ProductName.ToString();
      this[RemoteOrderFields.DeliveryDate].FieldValue = externalOrder.DeliveryDate.ToString();
      this[RemoteOrderFields.VehicleRefNo].FieldValue = externalOrder.VehicleRefNo.ToString();
      this[RemoteOrderFields.VehicleRegNo].FieldValue = externalOrder.VehicleRegNo.ToString();
      // When the project reference is 0 or negative, the field keeps whatever value it already
      // held.
      if (externalOrder.ClientProjectRefNo > 0)
        this[RemoteOrderFields.ClientProjectRefNo].FieldValue = externalOrder.ClientProjectRefNo.ToString();
      // The row is saved as Processed before it is returned, so a repeat call with the same number
      // does not return it again.
      externalOrder.Processed = ProcessStates.Processed;
      externalOrder.Write();
      return externalOrder;
    }

    /// <summary>
    /// Export uses the private overload, which takes the order and is called from EndWeighing.
    /// </summary>
    protected override void ProcessOutput()
    {
    }

    /// <summary>
    /// Fills the whole field set again for each order line and enqueues one BuildOutput record per
    /// line. Order-level values are repeated on every record, and lineNo counts up from 1.
    /// </summary>
    private void ProcessOutput(Order order)
    {
      int lineNo = 1;
      bool includeTransport = this.GetIncludeTransport(order);
      foreach (OrderLine line in (PersistentCollection)order.Lines)
      {
        // A new, unsaved external order exports an empty order number.
        this[RemoteOrderFields.OrderNo].FieldValue = order.ExternalOrder.IsNew ? string.Empty : order.ExternalOrder.OrderNo;
        this[RemoteOrderFields.ClientRefNo].FieldValue = order.Client.RefNo.ToString();
        this[RemoteOrderFields.ClientName].FieldValue = order.Client.Name;
        this[RemoteOrderFields.ClientAddress1].FieldValue = order.Client.Address1;
        this[RemoteOrderFields.ClientAddress2].FieldValue = order.Client.Address2;
        this[RemoteOrderFields.ClientPostNo].FieldValue = order.Client.PostCode.Code;
        this[RemoteOrderFields.ClientPostOffice].FieldValue = order.Client.PostOffice;
        this[RemoteOrderFields.ClientOrgNo].FieldValue = order.Client.OrgNo.ToString();
        this[RemoteOrderFields.ClientPhone].FieldValue = order.Client.Tel1;
        this[RemoteOrderFields.ClientFax].FieldValue = order.Client.Fax1;
        this[RemoteOrderFields.ClientEmail].FieldValue = order.Client.Email;
        this[RemoteOrderFields.ClientWWW].FieldValue = order.Client.Web;
        this[RemoteOrderFields.ClientBetBet].FieldValue = order.Client.TermsOfPayment.ToString();
        this[RemoteOrderFields.ProductRefNo].FieldValue = line.Product.RefNo.ToString();
        this[RemoteOrderFields.ProductName].FieldValue = line.Product.Name;
        this[RemoteOrderFields.MeasurementUnit].FieldValue = this.RemoteOrderUnit.Name.ToUpper();
        this[RemoteOrderFields.ProductGroup].FieldValue = line.Product.ProductGroup.RefNo.ToString();
        // Both dates are the current local date as six digits: two-digit year, then month and day.
        this[RemoteOrderFields.DeliveryDate].FieldValue = DateTime.Now.ToString("yyMMdd");
        this[RemoteOrderFields.ExportDate].FieldValue = DateTime.Now.ToString("yyMMdd");
        // Uses M3stk when it is positive and Net otherwise, and negates the value when order.DFD
        // is set. Net 12.5 with DFD set gives "-12.50".
        this[RemoteOrderFields.NetWeight].FieldValue = line.M3stk > Decimal.Zero ? (line.M3stk * (order.DFD ? -1 : 1)).ToString(this.WeightsFormat).Replace(",", ".") : (line.Net * (order.DFD ? -1 : 1)).ToString(this.WeightsFormat).Replace(",", ".");
        this[RemoteOrderFields.VehicleRegNo].FieldValue = order.Vehicle.RegNo;
        this[RemoteOrderFields.WeighingID].FieldValue = order.DepRunningNo.ToString();
        this[RemoteOrderFields.ClientProjectName].FieldValue = order.Project.Name;
        this[RemoteOrderFields.CountyNo].FieldValue = order.CountyNo;
        this[RemoteOrderFields.Payment].FieldValue = order.Payment ? "1" : string.Empty;
        this[RemoteOrderFields.VehicleRefNo].FieldValue = Convert.ToString(order.Vehicle.RefNo);
        this[RemoteOrderFields.ClientProjectRefNo].FieldValue = Convert.ToString(order.Project.RefNo);
        this[RemoteOrderFields.Notes].FieldValue = order.Notes;
        this[RemoteOrderFields.DateIn].FieldValue = order.S1_Datetime.ToString("yyMMdd");
        this[RemoteOrderFields.TimeIn].FieldValue = order.S1_Datetime.ToString("HH:mm");
        this[RemoteOrderFields.WeightIn].FieldValue = line.S1_Weight.ToString(this.WeightsFormat).Replace(",", ".");
        // A DeliveryDate later than DateTime.MinValue overrides the second weighing time for both
        // the date and the time out.
        this[RemoteOrderFields.DateOut].FieldValue = (order.DeliveryDate > DateTime.MinValue ? order.DeliveryDate : order.S2_Datetime).ToString("yyMMdd");
        this[RemoteOrderFields.TimeOut].FieldValue = (order.DeliveryDate > DateTime.MinValue ? order.DeliveryDate : order.S2_Datetime).ToString("HH:mm");
        this[RemoteOrderFields.WeightOut].FieldValue = line.S2_Weight.ToString(this.WeightsFormat).Replace(",", ".");
        this[RemoteOrderFields.InvoiceNotes].FieldValue = order.OrderTxt;
        this[RemoteOrderFields.LineNo].FieldValue = lineNo.ToString();
        this[RemoteOrderFields.ClientProjectCode].FieldValue = string.Empty;
        this[RemoteOrderFields.Driver].FieldValue = string.Empty;
        this[RemoteOrderFields.ClientProjectName].FieldValue = order.Project.Name;
        this[RemoteOrderFields.ClientProjectAddress1].FieldValue = order.Project.Address1;
        this[RemoteOrderFields.ClientProjectAddress2].FieldValue = order.Project.Address2;
        this[RemoteOrderFields.ClientProjectPostNo].FieldValue = order.Project.PostCode.Code;
        this[RemoteOrderFields.ClientProjectPostOffice].FieldValue = order.Project.PostOffice;
        // "#0.00" gives 0.5 as "0.50", while the "00.00" used below gives 5 as "05.00". The comma
        // is replaced in each case so the decimal point is always '.'.
        this[RemoteOrderFields.ProductUnitPrice].FieldValue = line.ProdUnitPrice.ToString("#0.00").Replace(",", ".");
        // A percentage discount goes to DiscountPercent and any other discount type goes to
        // DiscountValue. The slot that does not apply gets "00.00".
        this[RemoteOrderFields.DiscountValue].FieldValue = (line.DiscountType != DiscountType.Percentage ? line.DiscountValue : Decimal.Zero).ToString("00.00").Replace(",", ".");
        this[RemoteOrderFields.DiscountPercent].FieldValue = (line.DiscountType == DiscountType.Percentage ? line.DiscountValue : Decimal.Zero).ToString("00.00").Replace(",", ".");
        this[RemoteOrderFields.TotalValue].FieldValue = (line.BaseAmount * (order.DFD ? -1 : 1)).ToString("00.00").Replace(",", ".");
        this[RemoteOrderFields.TransporterValue].FieldValue = (line.CostPrice * (order.DFD ? -1 : 1)).ToString("00.00").Replace(",", ".");
        this[RemoteOrderFields.AdministrativePercent].FieldValue = string.Empty;
        // && binds tighter than ||. AddProduct is "1" when the line itself includes transport, or
        // when the order-wide flag is set and this line's product is a UsefulProduct.
        this[RemoteOrderFields.AddProduct].FieldValue = line.IncludeTransport || includeTransport && line.Product.Category == ProductCategory.UsefulProduct ? "1" : "0";
        this[RemoteOrderFields.IncludeProduct].FieldValue = "0";
        this[RemoteOrderFields.WeighingNo].FieldValue = order.DepRunningNo.ToString();
        // BuildOutput reads the values assigned just above, so it has to run last in each
        // iteration.
        this.m_AxaptaOutput.Enqueue(this.BuildOutput(order));
        ++lineNo;
      }
    }

    /// <summary>
    /// True as soon as a line whose product is not a UsefulProduct has IncludeTransport set. An
    /// order with no lines gives false.
    /// </summary>
    private bool GetIncludeTransport(Order order)
    {
      foreach (OrderLine line in (PersistentCollection)order.Lines)
      {
        if (line.Product.Category != ProductCategory.UsefulProduct && line.IncludeTransport)
          return true;
      }
      return false;
    }

    public override void Dispose()
    {
    }

    /// <summary>
    /// Sends every not-yet-sent line of the order, then stamps the order and moves its external
    /// order to CheckedOut. With WSNoSaveDirectly set and ExportOnlySelected off, it returns false
    /// and sends nothing. Any failure is logged and rethrown with the weighing number added, and in
    /// that case the order gets no ExportedID.
    /// </summary>
    public override bool EndWeighing(Order order)
    {
      if (this.m_WSNoSaveDirectly && !this.ExportOnlySelected)
        return false;
      lock (m_ExportLock)
      {
        // A fresh queue stops records left over from an earlier order from being sent again.
        this.m_AxaptaOutput = new Queue();
        this.ProcessOutput(order);
        // The external order is saved as Exported before the first send, and it stays in that
        // state if a send fails.
        if (!order.ExternalOrder.IsNew)
        {
          order.ExternalOrder.Processed = ProcessStates.Exported;
          order.ExternalOrder.Write();
        }
        try
        {
          int index = 0;
          // The queue holds one record per order line, in line order, so index maps each reply back
          // to order.Lines[index]. Lines sent before a failure keep their ExportedID and are not
          // sent again.
          foreach (string data in this.m_AxaptaOutput)
          {
            if (order.Lines[index].ExportedID > DateTime.MinValue)
            {
              ++index;
              continue;
            }
            this.m_AxaptaClient = new WSLibrary();
            this.m_AxaptaClient.Initialize(this.m_WSAddress);
            if (this.m_LogType == LogType.ErrorsAndExports)
              ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, "Axapta", "<Web service output :  CreateWeight> ", data, order.Department, order, string.Empty);
            // The reply is checked before the line is stamped, so a line whose send failed stays
            // unsent for the next attempt.
            string message = this.m_AxaptaClient.CreateWeight(this.m_WSUserName, this.m_WSUserType, this.m_WSPassword, this.m_WSCompany, data);
            if (message.IndexOf("error") >= 0 || message.IndexOf("Feil!") >= 0)
              throw new Exception(message);
            order.Lines[index].ExportedID = DateTime.Now;
            order.Lines[index].Write();
            if (this.m_LogType == LogType.ErrorsAndExports)
              ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, "Axapta", "<Web service answer :  CreateWeight> " + message, string.Empty, order.Department, order, string.Empty);
            ++index;
          }
        }
        catch (Exception ex)
        {
          if (this.m_LogType == LogType.ErrorsAndExports || this.m_LogType == LogType.ErrorsOnly)
            ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer :  Axapta error> " + ex.ToString(), "Weighing " + order.DepRunningNo.ToString() + " was not exported!", order.Department, order, string.Empty);
          throw new Exception(ex.Message + "\r\nWeighing " + order.DepRunningNo.ToString() + " was not exported!", ex);
        }
        // ExportedID is set to the current date as an eight-digit integer in yyyyMMdd order. It is
        // written only after every line has been sent.
        order.ExportedID = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"));
        order.Write();
        if (!order.ExternalOrder.IsNew)
        {
          order.ExternalOrder.Processed = ProcessStates.CheckedOut;
          order.ExternalOrder.Write();
        }
        return true;
      }
    }

    /// <summary>
    /// Fetches an order from the service and, if the reply is complete enough, copies it into the
    /// field set and stores it through WriteToDatabase, returning true. It tries a
    /// transportation-order request first and a customer-order request second. Returns false when
    /// neither reply is usable.
    /// </summary>
    public override bool CheckRemoteOrder(
      string remoteOrderGroupNumber,
      string remoteOrderNumber,
      string remoteOrderLineNumber)
    {
      this.m_AxaptaClient = new WSLibrary();
      this.m_AxaptaClient.Initialize(this.m_WSAddress);
      string response = string.Empty;
      try
      {
        if (this.m_LogType == LogType.ErrorsAndExports)
          ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, "Axapta", "<Web service output :  TransportationOrder> " + remoteOrderNumber, string.Empty, null, null, string.Empty);
        try
        {
          // If the exception message has no "Axapta error", the exception is swallowed and
          // response stays empty. The sections below then come out empty, and the customer-order
          // request is tried.
          response = this.m_AxaptaClient.GetCustomerData(this.m_WSUserName, this.m_WSUserType, this.m_WSPassword, this.m_WSCompany, "#TransportationOrder#" + remoteOrderNumber + "#");
        }
        catch (Exception ex)
        {
          if (this.m_LogType == LogType.ErrorsAndExports)
            ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service output :  TransportationOrder> " + ex.Message, string.Empty, null, null, string.Empty);
          if (ex.Message.IndexOf("Axapta error") >= 0)
            throw new Exception(ex.Message);
        }
        // The reply is read as consecutive table sections. Each section is bounded by the next
        // table's name and split on tabs.
        string customerSection = this.GetSubData(response, "CustTable", "Tra_CustTable");
        char[] separators = new char[1] { '\t' };
        string[] customerFields = customerSection.Split(separators);
        string transportCustomerSection = this.GetSubData(response, "Tra_CustTable", "Tra_Anlegg");
        string[] transportCustomerFields = transportCustomerSection.Split(new char[1] { '\t' });
        string siteSection = this.GetSubData(response, "Tra_Anlegg", "Trc_ContainerUtleie");
        string[] siteFields = siteSection.Split(new char[1] { '\t' });
        string rentalSection = this.GetSubData(response, "Trc_ContainerUtleie", "Trc_ContainerHistorikk");
        string[] rentalFields = rentalSection.Split(new char[1] { '\t' });
        string historySection = this.GetSubData(response, "Trc_ContainerHistorikk", string.Empty);
        string[] historyFields = historySection.Split(new char[1] { '\t' });
        // The minimum counts keep the indexes read later in range; for example, customerFields[76]
        // needs at least 77 entries, rentalFields[57] needs 58 and historyFields[88] needs 89.
        bool replyUsable = customerFields.Length >= 140 && transportCustomerFields.Length >= 44 && siteFields.Length >= 49 && rentalFields.Length >= 130 && historyFields.Length >= 100;
        if (!replyUsable)
        {
          try
          {
            response = this.m_AxaptaClient.GetCustomerData(this.m_WSUserName, this.m_WSUserType, this.m_WSPassword, this.m_WSCompany, "#CustomerOrder#" + remoteOrderNumber + "#");
          }
          catch (Exception ex)
          {
            if (this.m_LogType == LogType.ErrorsAndExports)
              ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service output : CustomerOrder> " + ex.Message, string.Empty, null, null, string.Empty);
            // In the second request an "Axapta error" returns false. Any other exception is
            // swallowed, and response keeps the first reply.
            if (ex.Message.IndexOf("Axapta error") >= 0)
              return false;
          }
          if (this.m_LogType == LogType.ErrorsAndExports)
            ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer : TransportationOrder> " + response, string.Empty, null, null, string.Empty);
          // An error text in the reply is thrown here, and the outer catch logs it and rethrows.
          if (response.IndexOf("error") >= 0 || response.IndexOf("Feil!") >= 0)
            throw new Exception(response);
          customerSection = this.GetSubData(response, "CustTable", "Tra_CustTable");
          customerFields = customerSection.Split(new char[1] { '\t' });
          transportCustomerSection = this.GetSubData(response, "Tra_CustTable", "Tra_Anlegg");
          transportCustomerFields = transportCustomerSection.Split(new char[1] { '\t' });
          siteSection = this.GetSubData(response, "Tra_Anlegg", "Trc_ContainerUtleie");
          siteFields = siteSection.Split(new char[1] { '\t' });
          // The customer-order reply has no history section, so the rental section runs to the end
          // of the string.
          rentalSection = this.GetSubData(response, "Trc_ContainerUtleie", string.Empty);
          rentalFields = rentalSection.Split(new char[1] { '\t' });
          // History is not required on this path, and historyFields still holds the split of the
          // first reply.
          replyUsable = customerFields.Length >= 140 && transportCustomerFields.Length >= 44 && siteFields.Length >= 49 && rentalFields.Length >= 130;
        }
        if (replyUsable)
        {
          this[RemoteOrderFields.OrderNo].FieldValue = remoteOrderNumber;
          this[RemoteOrderFields.Payment].FieldValue = "N";
          this[RemoteOrderFields.ClientRefNo].FieldValue = customerFields[0].Trim();
          this[RemoteOrderFields.ClientName].FieldValue = customerFields[1];
          // The address is split on commas. "Main St 1, 1234 Town" gives Address1 "Main St 1" and
          // PostNo "1234", the first four characters of the trimmed second part. If that part is
          // shorter than four characters, PostNo is empty. Without a comma, PostNo and PostOffice
          // keep their previous values.
          string[] addressParts = customerFields[2].Split(',');
          if (addressParts.Length > 1)
          {
            this[RemoteOrderFields.ClientAddress1].FieldValue = addressParts[0];
            this[RemoteOrderFields.ClientAddress2].FieldValue = string.Empty;
            this[RemoteOrderFields.ClientPostOffice].FieldValue = customerFields[76];
            this[RemoteOrderFields.ClientPostNo].FieldValue = addressParts[1].Trim().Length >= 4 ? addressParts[1].Trim().Substring(0, 4) : string.Empty;
          }
          else
          {
            this[RemoteOrderFields.ClientAddress1].FieldValue = customerFields[2];
            this[RemoteOrderFields.ClientAddress2].FieldValue = string.Empty;
          }
          this[RemoteOrderFields.ClientPhone].FieldValue = customerFields[3];
          this[RemoteOrderFields.ClientFax].FieldValue = customerFields[4];
          this[RemoteOrderFields.ClientEmail].FieldValue = customerFields[36];
          this[RemoteOrderFields.ClientWWW].FieldValue = customerFields[35];
          this[RemoteOrderFields.ClientBetBet].FieldValue = customerFields[8];
          this[RemoteOrderFields.ClientOrgNo].FieldValue = customerFields[33];
          this[RemoteOrderFields.ClientProjectRefNo].FieldValue = siteFields[1];
          this[RemoteOrderFields.ClientProjectName].FieldValue = siteFields[2];
          this[RemoteOrderFields.CountyNo].FieldValue = rentalFields[57];
          // historyFields can be too short when the customer-order path was taken. In that case
          // the index throws, and ProductRefNo keeps its previous value.
          try
          {
            if (historyFields[88].Length > 0)
              this[RemoteOrderFields.ProductRefNo].FieldValue = historyFields[88];
            else
              this[RemoteOrderFields.ProductRefNo].FieldValue = historyFields[44];
          }
          catch
          {
          }
          // Saves the order and starts the background resend before returning.
          this.WriteToDatabase();
          return true;
        }
        return false;
      }
      catch (Exception ex)
      {
        if (this.m_LogType == LogType.ErrorsAndExports || this.m_LogType == LogType.ErrorsOnly)
          ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer :  Axapta error> " + ex.ToString(), string.Empty, null, null, string.Empty);
        // The rethrown exception keeps the original as InnerException, and it has already been
        // logged.
        throw new Exception(ex.Message, ex);
      }
    }

    /// <summary>
    /// Stores the current field values as a new ExternalOrder. Its RecordStatus 'N' and RecordInfo
    /// '1' are the values that ProcessInput searches for.
    /// </summary>
    private void WriteToDatabase()
    {
      ExternalOrder externalOrder = new ExternalOrder();
      externalOrder.RecordStatus = "N";
      externalOrder.RecordInfo = "1";
      externalOrder.OrderComments = this[RemoteOrderFields.OrderComments].FieldValueTrimmed;
      // The group order number and the order number get the same value.
      externalOrder.GroupOrderNo = externalOrder.OrderNo = this[RemoteOrderFields.OrderNo].FieldValueTrimmed;
      // The numeric references are set only when ROLibrary.NumericValue gives a non-zero result;
      // otherwise the ExternalOrder's own value is left alone.
      if (ROLibrary.NumericValue(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed) != 0L)
        externalOrder.ClientRefNo = Convert.ToInt32(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed);
      externalOrder.ClientName = this.TrimTo(this[RemoteOrderFields.ClientName].FieldValueTrimmed, 30);
      externalOrder.ClientAddress1 = this.TrimTo(this[RemoteOrderFields.ClientAddress1].FieldValueTrimmed, 30);
      externalOrder.ClientAddress2 = this.TrimTo(this[RemoteOrderFields.ClientAddress2].FieldValueTrimmed, 30);
      externalOrder.ClientPostNo = this[RemoteOrderFields.ClientPostNo].FieldValueTrimmed;
      externalOrder.ClientPostOffice = this[RemoteOrderFields.ClientPostOffice].FieldValueTrimmed;
      externalOrder.ClientPhone = this[RemoteOrderFields.ClientPhone].FieldValueTrimmed;
      externalOrder.ClientFax = this[RemoteOrderFields.ClientFax].FieldValueTrimmed;
      if (ROLibrary.NumericValue(this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed) != 0L)
        externalOrder.ClientProjectRefNo = Convert.ToInt32(this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed);
      externalOrder.ClientProjectName = this[RemoteOrderFields.ClientProjectName].FieldValueTrimmed;
      if (ROLibrary.NumericValue(this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed) != 0L)
        externalOrder.ProductRefNo = Convert.ToInt32(this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed);
      externalOrder.ProductName = this[RemoteOrderFields.ProductName].FieldValueTrimmed;
      externalOrder.Write();
      // The thread is not marked as background, so it keeps running after CheckRemoteOrder returns
      // and does not wait for it.
      new Thread(new ThreadStart(this.SendCompletedAndNotExported))
      {
        Name = "Send not exported orders"
      }.Start();
    }

    /// <summary>
    /// Runs on its own thread and calls EndWeighing, which shares the m_AxaptaOutput and
    /// m_AxaptaClient fields with the caller's thread; m_ExportLock lets one export run at a time.
    /// </summary>
    private void SendCompletedAndNotExported()
    {
      try
      {
        // EndWeighing takes the same lock again. Monitor locks are re-entrant on the owning
        // thread, so this nesting does not block.
        lock (m_ExportLock)
        {
          GenericCollection genericCollection = new GenericCollection("Orders");
          // Picks up orders that are not deleted and whose linked external order is not deleted
          // and has Processed = 2.
          genericCollection.Criteria = "RecordDeleted = 0 AND ExternalOrderID IN (SELECT ID FROM ExternalOrders WHERE RecordDeleted = 0 AND Processed = 2)";
          genericCollection.ReadCollection();
          foreach (Order order in (PersistentCollection)genericCollection)
          {
            // A failed order is logged by EndWeighing; the pass goes on with the next one.
            try
            {
              this.EndWeighing(order);
            }
            catch (Exception)
            {
            }
          }
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// No vehicle processing is done for this service.
    /// </summary>
    protected override void ProcessVehicle()
    {
    }
  }
}
