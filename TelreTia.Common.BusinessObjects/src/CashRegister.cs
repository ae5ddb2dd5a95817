/*
 * Keeps a signed log of cash register sales in the CashRegister table, one row per order and
 * machine. RegisterTransaction builds a semicolon-separated summary of the order and prepends the
 * last signature stored for the same machine. It then signs the result with an RSA private key
 * taken from the machine's CashRegisterKeys setting, so each row's signature depends on the one
 * before it. The row is written once; later calls only count receipt prints, which CanPrintReceipt
 * limits.
 */
using System;
using System.Linq;
using System.Text;
using TelreTia.Common.DBEngine;
using System.Security.Cryptography;
using TelreTia.Common.Cryptography;

namespace TelreTia.Common.BusinessObjects {
  public class CashRegister:PersistentObject {
    #region Constructors
    const string m_TableName="CashRegister";
    const string m_OrderID_ColumnName = "OrderID";
    const string m_TransactionData_ColumnName = "TransactionData";
    const string m_Signature_ColumnName = "Signature";
    const string m_ReciptPrints_ColumnName = "ReciptPrints";
    const string m_ZReportID_ColumnName = "ZReportID";
    const string m_ZReportDate_ColumnName = "ZReportDate";
    const string m_MachineID_ColumnName = "MachineID";
    const string m_UserID_ColumnName = "UserID";
    const string m_Type_ColumnName = "Type";

    public CashRegister()
      : base(m_TableName) {
    }

    /// <summary>
    /// Setting Order stores the order's ID and caches the object that RegisterTransaction later
    /// reads through m_Order.
    /// </summary>
    public CashRegister(Order order,string cashRegisterMachineName)
      : base(m_TableName) {
      Order = order;
      MachineID = cashRegisterMachineName;
    }
    #endregion
    #region Properties
    private Order m_Order;
    private User m_User;

    public Order Order {
      get {
        if (m_Order==null)
          m_Order = new Order();
        if (m_Order.IsNew && this[m_OrderID_ColumnName].ValueAsInt32() > 0) {
          m_Order.Read(this[m_OrderID_ColumnName].ValueAsInt32());
        }
        return m_Order;
      }
      set {
        if (value==null) {
          this.m_Order=new Order();
          this[m_OrderID_ColumnName].Value=DBNull.Value;
        }
        else {
          this.m_Order=value;
          this[m_OrderID_ColumnName].Value=m_Order.ID;
        }
      }
    }

    public string TransactionData {
      get { return this[m_TransactionData_ColumnName].ValueAsString(); }
      set { this[m_TransactionData_ColumnName].Value = value; }
    }

    public string Signature {
      get { return this[m_Signature_ColumnName].ValueAsString(); }
      set { this[m_Signature_ColumnName].Value = value; }
    }

    public int ReciptPrints {
      get { return this[m_ReciptPrints_ColumnName].ValueAsInt32(); }
      set { this[m_ReciptPrints_ColumnName].Value = value; }
    }

    public int ZReportID {
      get { return this[m_ZReportID_ColumnName].ValueAsInt32(); }
      set { this[m_ZReportID_ColumnName].Value = value; }
    }

    public DateTime ZReportDate {
      get { return this[m_ZReportDate_ColumnName].ValueAsDate(); }
      set { this[m_ZReportDate_ColumnName].Value = value; }
    }

    public string MachineID {
      get { return this[m_MachineID_ColumnName].ValueAsString(); }
      set { this[m_MachineID_ColumnName].Value = value; }
    }

    public User User {
      get  {
        if (m_User==null)
          m_User = new User();
        if (m_User.IsNew && this[m_UserID_ColumnName].ValueAsInt32() > 0) {
          m_User.Read(this[m_UserID_ColumnName].ValueAsInt32());
        }
        return m_User;
      }
      set {
        if (value==null) {
          this.m_User=new User();
          this[m_UserID_ColumnName].Value=DBNull.Value;
        }
        else {
          this.m_User=value;
          this[m_UserID_ColumnName].Value=m_User.ID;
        }
      }
    }

    /// <summary>
    /// Stored as the integer value of the PaymentTypes member.
    /// </summary>
    public PaymentTypes Type {
      get {
        return (PaymentTypes)this[m_Type_ColumnName].ValueAsInt32(); 
      }
      set { 
        this[m_Type_ColumnName].Value = (int)value; 
      }
    }
    

    private string Hash(string input) {
      byte[] hash = new SHA1Managed().ComputeHash(Encoding.UTF8.GetBytes(input));
      return String.Join("",(from b in hash select b.ToString("x2")).ToArray());
      
    }


    /// <summary>
    /// Reads the encrypted key from ValueEx of the CashRegisterKeys setting scoped only to this
    /// machine, and throws when it is empty. It then decrypts the key and keeps the text before the
    /// first '\x03' character as the private key passed to the signer.
    /// </summary>
    private string EncryptTransaction(string inTransaction) {
      string result = DBAccess.GetAppSetting("CashRegisterKeys",string.Empty,null,null,null, this.MachineID).ValueEx;
      if (string.IsNullOrEmpty(result))
        throw new Exception("Cash register keys are not defined for "+this.MachineID+"!");
      Encryptor encryptorStrong = new Encryptor("CASH_REGISTER_KEYS_PASSPHRASE");
      string privateKey = encryptorStrong.Decrypt(result);
      string privateKeyTrue = privateKey.Split(new char[] { '\x03' })[0];
      RSACrypto crypto = new RSACrypto();
      return crypto.GetSignature(inTransaction,privateKeyTrue);
    }

    /// <summary>
    /// Takes the Signature of the newest row (highest ID) for this machine, doubling single quotes
    /// inside the SQL literal. With no earlier row, the chain starts from "0".
    /// </summary>
    private string GetPreviousSignature() {
      string result = Engine.ExtecuteSQLReturnResult("SELECT TOP 1 Signature FROM CashRegister WHERE MachineID = '"+(this.MachineID ?? string.Empty).Replace("'","''")+"' ORDER BY ID DESC");
      return string.IsNullOrEmpty(result)?"0":result;
    }

    public void RegisterTransaction(User user) {
      RegisterTransaction(user, PaymentTypes.CardNotConnected);
    }

    /// <summary>
    /// Only a new, unsaved row can be registered, so an existing entry is never re-signed. The
    /// method reads m_Order directly, so the order must already have been set through the
    /// constructor or the Order property.
    /// </summary>
    public void RegisterTransaction(User user,PaymentTypes paymentType){
      if (!IsNew)
        throw new Exception("Cannot register this transaction because is already registered!");
      // Fields are date, time, DepRunningNo, order total and net total. Totals are negated when
      // DFD is true and commas become dots, so a total of 12.5 with DFD set reads "-12.50".
      this.TransactionData = m_Order.S2_Datetime.ToString("yyyy-MM-dd")+";"+m_Order.S2_Datetime.ToString("HH:mm:ss")+";"+m_Order.DepRunningNo.ToString()+";"+((m_Order.DFD?-1:1)*m_Order.Lines.TotalOrder()).ToString("######0.00").Replace(",",".")+";"+((m_Order.DFD?-1:1)*m_Order.Lines.TotalNetPrice()).ToString("######0.00").Replace(",",".");
      // The signed text is the previous signature, a semicolon, then TransactionData.
      this.Signature = EncryptTransaction(GetPreviousSignature()+";"+this.TransactionData);
      this.User = user;
      this.Type = paymentType;
      this.Write();
    }

    /// <summary>
    /// Increments and saves at once; it does not check CanPrintReceipt itself.
    /// </summary>
    public void RegisterReceipt() {
      this.ReciptPrints++;
      this.Write();
    }

    /// <summary>
    /// True only for a saved row printed fewer than two times, so 0 or 1 earlier prints allow one
    /// more.
    /// </summary>
    public bool CanPrintReceipt {
      get { return !this.IsNew && this.ReciptPrints<2; }
    }
    #endregion
  }
}
