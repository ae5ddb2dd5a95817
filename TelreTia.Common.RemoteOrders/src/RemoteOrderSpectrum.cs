/*
 * Writes weighed orders as CSV rows and records each export batch in the ExportedData table so
 * that the batch can be undone. ExportTransactionsWithIDs picks orders either by an earlier batch
 * ID or by a list of order IDs and opens a timestamped file in WorkingPath. Inside one database
 * transaction it passes each order to ExportTransactions, which chooses a row layout from the
 * current department's name and business type. The fields set there (dates, user, department, file
 * name, writer) are read later by RegisterExportTransactions, which stamps every order with the
 * new batch ID. UndoExportTransactions reverses that stamping.
 */
using System;
using System.Globalization;
using System.IO;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.RemoteOrders
{
  public class RemoteOrderSpectrum : RemoteOrder
  {
    /// <summary>
    /// Shared by all the row writers; it is usable only between its creation and its close in
    /// ExportTransactionsWithIDs.
    /// </summary>
    private TextWriter m_ExportWriter = null;
    private Dictionary<int, Client> m_Clients = new Dictionary<int, Client>();
    private string QUOTE = "\"";
    private string ESCAPED_QUOTE = "\"\"";
    /// <summary>
    /// Escape wraps a value in quotes when it contains any of these characters.
    /// </summary>
    private char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };

    private DateTime m_FromDate = DateTime.MinValue;
    private DateTime m_ToDate = DateTime.MinValue;
    private int m_UserId = 0;
    private string m_FileName = "";
    private int m_departmentID = 0;

    /// <summary>
    /// Set in ExportTransactions and never cleared in this class. Once true, it prefixes "0" to the
    /// running number of every later row this instance writes.
    /// </summary>
    private bool m_Plant3 = false;

    public RemoteOrderSpectrum(Department department, bool importLocally) : base(department, importLocally)
    {
    }

    public override void ReadRemoteOrders()
    {
    }

    protected override void BuildFields()
    {
    }

    protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
    {
      return null;
    }

    protected override void ProcessOutput()
    {
    }

    public override void Dispose()
    {
    }

    public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
    {
      try
      {
        long parsedId;
        // Keeps only entries that parse as long after trimming, so " 12, x,7" becomes "12,7" and
        // only numbers reach the IN list.
        string safeOrderIDs = string.Join(",", (OrderIDs ?? string.Empty).Split(',').Select(x => x.Trim()).Where(x => long.TryParse(x, out parsedId)));
        GenericCollection orders = new GenericCollection("Orders");
        // A positive exportedID re-reads the non-deleted orders of that batch. Otherwise the
        // cleaned ID list decides, with no RecordDeleted filter.
        orders.Criteria = exportedID > 0 ? "RecordDeleted = '0' " + "AND ExportedID = " + exportedID.ToString() : "Id in (" + safeOrderIDs + ")";
        orders.ReadCollection();
        // Returns before any file is created when no order matches.
        if (orders.Count == 0)
          return 0;

        m_FromDate = dateFrom;
        m_ToDate = dateTo;
        m_UserId = userID;
        m_departmentID = department.ID;

        m_FileName = "Spectrum_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".csv";
        // The file name carries the time to the second, and append false replaces any file that
        // has the same name.
        m_ExportWriter = new StreamWriter(WorkingPath + "\\" + m_FileName, false, System.Text.Encoding.GetEncoding(1252));

        // The transaction covers only database work. The CSV file already exists on disk and stays
        // there if a later step fails and the transaction rolls back.
        Engine.BeginTransaction();
        int ccount = 0;
        foreach (Order order in orders)
        {
          ccount += ExportTransactions(order);
        }

        // A new batch is created only when exportedID is exactly 0. Re-exporting an existing batch
        // writes a new file but leaves the ExportedData row and the order stamps unchanged.
        if (exportedID == 0)
          RegisterExportTransactions(orders);

        m_ExportWriter.Flush();
        m_ExportWriter.Close();

        // Commit comes after the file is closed, so a failure while writing rows also rolls back
        // the batch registration.
        Engine.CommitTransaction();
        return ccount;
      }
      catch (Exception ex)
      {
        // Rolls back and rethrows, so the caller still sees the failure.
        Engine.RollbackTransaction();
        throw ex;
      }
    }

    public override void UndoExportTransactions(int exportedID)
    {
      try
      {
        Engine.BeginTransaction();

        // Marks the batch as undone with the database server's current time instead of deleting
        // its row.
        Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID.ToString());
        // Clearing ExportedID makes these orders selectable again for a new export.
        Engine.ExtecuteSQLReturnResult("UPDATE Orders SET ExportedID = NULL WHERE ExportedID = " + exportedID.ToString());

        Engine.CommitTransaction();
      }
      catch (Exception ex)
      {
        Engine.RollbackTransaction();
        throw ex;
      }
    }


    /// <summary>
    /// Returns the number of CSV lines written. The Lorrevan departments write one line per order;
    /// the others write one line per order line.
    /// </summary>
    private int ExportTransactions(Order order)
    {
      int count = 0;
      // The layout is chosen by comparing the current department's display string with fixed
      // names, so renaming a department changes which layout it gets.
      if (BOLibrary.CurrentDepartment.ToString() == "LORREVAN MATERIALS, INC.")
      {
        WriteTransactionLorrevan(order);
        count++;
      }
      else if (BOLibrary.CurrentDepartment.ToString()  == "Lorrevan Construction - Plant 3" || BOLibrary.CurrentDepartment.ToString()  == "Lorrevan Construction" || BOLibrary.CurrentDepartment.ToString() == "Lorrevan POS")
      {
        // This branch writes the same layout as the branch above, but with the "0" prefix on
        // running numbers.
        m_Plant3 = true;
        WriteTransactionLorrevan(order);
        count++;
      }
      else
      {
        foreach (OrderLine line in order.Lines)
        {
          // For other departments each order line becomes its own row, in the recycling layout
          // when the department's business type is Recycling.
          if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Recycling)
          {
            WriteTransactionRecycling(order, line);
            count++;
          }
          else
          {
            WriteTransactionDetails(order, line);
            count++;
          }
        }
      }
      return count;
    }

    private void WriteTransactionLorrevan(Order order)
    {
      string line = string.Empty;
      // With the prefix, running number 123 is written as "0123".
      if (m_Plant3) line += "0" + order.DepRunningNo.ToString() + ",";
      else line += order.DepRunningNo.ToString() + ",";
      line += "" + ",";
      // The MM/dd/yy text has no space, so GetDate returns it unchanged. The "/" is the current
      // culture's date separator.
      line += GetDate(order.RecordCreated.ToString("MM/dd/yy")) + ",";
      line += order.RecordCreated.ToString("HH:mm:ss") + ",";
      line += Escape(order.Client.Name) + ",";
      line += "" + ",";
      // The vehicle name decides both the registration column and the fixed code in the column
      // after it.
      if (order.Vehicle.Name == "LORREVAN")
        line += order.Vehicle.RegNo + ",";
      else
        line += "" + ",";
      if (order.Vehicle.Name == "LORREVAN")
        line += "ROUTRU" + ",";
      else
        line += "RENT01" + ",";
      // The first order line fills these main columns, and later lines go into the repeated groups
      // below.
      line += order.Lines[0].Product.QBIncomeAccount + ",";
      line += order.Client.Bank + ",";
      line += "" + ",";
      line += "" + ",";
      line += "" + ",";
      line += "" + "," + "" + "," + "" + ",";
      // Weights are divided by 2000 and shown with two decimals, so 30000 gives "15.00".
      line += (order.Lines[0].S2_Weight / 2000M).ToString("0.00") + ",";
      line += (order.Lines[0].S1_Weight / 2000M).ToString("0.00") + ",";
      // Escaped so that a comma, quote or newline in the name does not split the CSV field.
      line += Escape(order.ProjectName.Trim()) + ",";
      line += order.Client.Bank + ",";

      // For units with ID 6, 7 or 14 the quantity is M3stk and the price is written as stored.
      // Every other unit uses Net / 2000 and the unit price times 2000, so a price of 0.0125
      // becomes "25.0000".
      if (order.Lines[0].Product.Unit.ID == 6
        || order.Lines[0].Product.Unit.ID == 7
        || order.Lines[0].Product.Unit.ID == 14)
      {
        line += order.Lines[0].M3stk.ToString("0.00") + ",";
        line += order.Lines[0].ProdUnitPrice.ToString() + ",";
      }
      else
      {
        line += (order.Lines[0].Net / 2000M).ToString("0.00") + ",";
        line += (order.Lines[0].ProdUnitPrice * 2000M).ToString() + ",";
      }
      // index counts every line, including the first. The first line is skipped in this loop
      // because its values already sit in the main columns.
      int index = 0;
      foreach (OrderLine oline in order.Lines)
      {
        if (index != 0)
        {
          line += oline.Product.QBIncomeAccount + ",";
          if (oline.Product.Unit.ID == 6
            || oline.Product.Unit.ID == 7
            || oline.Product.Unit.ID == 14)
          {
            line += oline.M3stk.ToString("0.00") + ",";
            line += oline.ProdUnitPrice.ToString() + ",";
          }
          else
          {
            line += (oline.Net / 2000M).ToString("0.00") + ",";
            line += (oline.ProdUnitPrice * 2000M).ToString() + ",";
          }
        }
        index++;
      }
      // Pads with empty three-column groups until index reaches 10. Three lines give 2 filled
      // groups plus 7 empty ones. With more than 10 lines nothing is added, and the row is longer.
      for (int i = index; i < 10; i++)
      {
        line += "" + ",";
        line += "" + ",";
        line += "" + ",";
      }

      m_ExportWriter.WriteLine(line);
    }

    private void WriteTransactionGeneric(Order order, OrderLine orderLine)
    {
      string line = order.DepRunningNo.ToString() + ",";
      line += order.Client.Name + ",";
      line += order.Project.RefNo.ToString() + ",";
      line += orderLine.Product.RefNo.ToString() + ",";
      // Date and time come from splitting the culture-formatted RecordCreated on spaces, so the
      // tokens depend on the current culture's date pattern.
      line += GetDate(order.RecordCreated.ToString()) + ",";
      line += GetTime(order.RecordCreated.ToString()) + ",";
      line += 7.ToString() + ",";
      line += order.Vehicle.RegNo + ",";
      line += order.Haulier.Name + ",";
      line += orderLine.Product.UnitPrice.ToString() + ",";
      line += orderLine.Net.ToString() + ",";
      line += orderLine.Brut.ToString() + ",";
      line += orderLine.Tara.ToString() + ",";
      line += order.ProjectName + ",";
      line += "" + ",";//Ship to contact
      line += "" + ",";//Ship to address
      line += "" + ",";//Ship to city
      line += "" + ",";//Ship to state
      line += "" + ",";//Ship to zip
      line += order.Client.Bank + ",";// dispatch center  client bank
      line += "" + ",";//Signature
      line += "" + ",";//Additional comments
      line += order.DepRunningNo.ToString() + ",";//Department running number
      line += "" + ",";//Vendor export
      line += "" + ",";//Actual price paid
      line += "N" + ",";//Job Complete
      line += orderLine.Net.ToString() + ",";//Hours or Units
      line += "" + ",";//Oversize Hours or Units
      line += "" + ",";//ShortHaulMiles
      line += order.DepRunningNo.ToString() + ",";//DispatchNo
      line += "" + ",";//DailyLoad

      m_ExportWriter.WriteLine(line);
    }

    private void WriteTransactionRecycling(Order order, OrderLine orderLine)
    {
      string line = order.DepRunningNo.ToString() + ",";
      // For this one department name the supplier RefNo is left-padded with zeros to six digits,
      // so 42 becomes "000042", and extra project and blank columns are added around the usual
      // fields.
      if (BOLibrary.CurrentDepartment.ToString() == "Tidewater Contractors Inc.")
      {
        long sn = order.Supplier.RefNo;
        string serializedNumber = sn.ToString();
        if (serializedNumber.Length < 6)
        {
          int iterations = 6 - serializedNumber.Length;
          for (int i = 0; i < iterations; i++)
          {
            serializedNumber = "0" + serializedNumber;
          }
        }

        line += serializedNumber + ",";
      }
      else
        line += order.Supplier.RefNo.ToString() + ",";
      if (BOLibrary.CurrentDepartment.ToString() == "Tidewater Contractors Inc.")
        line += order.Project.Code + ",";
      line += orderLine.Product.RefNo.ToString() + ",";
      line += GetDate(order.RecordCreated.ToString()) + ",";
      line += order.RecordCreated.ToString("HH:mm:ss") + ",";
      if (BOLibrary.CurrentDepartment.ToString() == "Tidewater Contractors Inc.")
        line += "" + ",";
      line += order.Vehicle.RegNo + ",";
      if (BOLibrary.CurrentDepartment.ToString() == "Tidewater Contractors Inc.")
        line += "" + "," + "" + ",";
      // Only that department's row has a comma after the net value. Other rows end at the net
      // value.
      if (BOLibrary.CurrentDepartment.ToString() == "Tidewater Contractors Inc.")
        line += orderLine.Net.ToString() + ",";
      else
        line += orderLine.Net.ToString();
      if (BOLibrary.CurrentDepartment.ToString() == "Tidewater Contractors Inc.")
        line += "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + ",";
      m_ExportWriter.WriteLine(line);
    }

    private void WriteTransactionDetails(Order order, OrderLine orderLine)
    {
      // Same layout as the recycling row, but keyed by client instead of supplier and with net
      // divided by 2000 and left unformatted, so 31000 gives "15.5".
      string line = order.DepRunningNo.ToString() + ",";
      if (BOLibrary.CurrentDepartment.ToString() == "Tidewater Contractors Inc.")
      {
        long sn = order.Client.RefNo;
        string serializedNumber = sn.ToString();
        if (serializedNumber.Length < 6)
        {
          int iterations = 6 - serializedNumber.Length;
          for (int i = 0; i < iterations; i++)
          {
            serializedNumber = "0" + serializedNumber;
          }
        }
        line += serializedNumber + ",";
      }
      else
        line += order.Client.RefNo.ToString() + ",";
      if (BOLibrary.CurrentDepartment.ToString() == "Tidewater Contractors Inc.")
        line += order.Project.Code + ",";
      line += orderLine.Product.RefNo.ToString() + ",";
      line += GetDate(order.RecordCreated.ToString()) + ",";
      line += order.RecordCreated.ToString("HH:mm:ss") + ",";
      if (BOLibrary.CurrentDepartment.ToString() == "Tidewater Contractors Inc.")
        line += "" + ",";
      line += order.Vehicle.RegNo + ",";
      if (BOLibrary.CurrentDepartment.ToString() == "Tidewater Contractors Inc.")
        line += "" + "," + "" + ",";
      if (BOLibrary.CurrentDepartment.ToString() == "Tidewater Contractors Inc.")
        line += (orderLine.Net / 2000M).ToString() + ",";
      else
        line += (orderLine.Net / 2000M).ToString();
      if (BOLibrary.CurrentDepartment.ToString() == "Tidewater Contractors Inc.")
        line += "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + "," + "" + ",";
      m_ExportWriter.WriteLine(line);
    }

    private string Escape(string s)
    {
      // Quotes are doubled before the wrap check, so ab"c becomes "ab""c" with surrounding quotes.
      if (s.Contains(QUOTE)) s = s.Replace(QUOTE, ESCAPED_QUOTE);
      // Only a comma, a quote or a newline triggers quoting; a lone carriage return does not.
      if (s.IndexOfAny(CHARACTERS_THAT_MUST_BE_QUOTED) > -1) s = QUOTE + s + QUOTE;
      return s;
    }

    private string GetDate(string s)
    {
      // Split always returns at least one element, so this returns the first token; "a b c" gives
      // "a", and text without spaces comes back whole.
      string[] parts = s.Split(new char[] { ' ' });
      if (parts.Length > 0) s = parts[0];
      return s;
    }

    private string GetTime(string s)
    {
      string[] parts = s.Split(new char[] { ' ' });
      // Returns the second space-separated token, so "a b c" gives "b". Input without a space
      // yields a one-element array, and index 1 then throws.
      if (parts.Length > 0) s = parts[1];
      return s;
    }

    private string GetState(string s)
    {
      string[] parts = s.Split(new char[] { ' ' });
      // Returns the third space-separated token, so "a b c" gives "c".
      if (parts.Length > 0) s = parts[2];
      return s;
    }

    private string GetZip(string s)
    {
      string[] parts = s.Split(new char[] { ' ' });
      if (parts.Length > 0) s = parts[0];
      return s;
    }

    private string GetUnit(string s)
    {
      string[] parts = s.Split(new char[] { ' ' });
      if (parts.Length > 0) s = parts[0];
      return s;
    }

    private void RegisterExportTransactions(GenericCollection colOrders)
    {
      // Inserts the batch row with the department ID, the date range as invariant
      // yyyy-MM-ddTHH:mm:ss text, the user, the file name and the export type. SCOPE_IDENTITY in
      // the same statement reads back the new row ID.
      string id = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','Spectrum') SELECT SCOPE_IDENTITY()");
      // Every order in the collection gets the batch ID, and WriteCollection saves them inside the
      // caller's transaction, so a rollback drops both the batch row and the stamps.
      foreach (Order order in colOrders)
        order.ExportedID = Convert.ToInt32(id);
      colOrders.WriteCollection();
    }
  }
}
