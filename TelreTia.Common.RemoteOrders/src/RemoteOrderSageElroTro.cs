/*
 * Exports supplier payments for a set of orders to a Windows-1252 CSV file inside one database
 * transaction, then stamps those orders with a new ExportedData row so the export can be undone.
 * ExportTransactionsWithIDs selects the orders, begins the transaction and calls ExportPayments,
 * which writes cash lines at once and gathers check numbers for later. For each check number,
 * GetCheckTotals fills shared fields (m_Seller, m_CheckMadeTo, m_TotalAmountPaidCheck) that
 * WriteTransactionPaymentsCheck then reads, so the two must run in that order.
 * UndoExportTransactions reverses the registration in a transaction of its own.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Collections.Generic;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Writes supplier payments to a CSV file: one line per cash order, and one line for each
    /// distinct check number, with the amounts of all orders paid by that check added together.
    /// </summary>
    public class RemoteOrderSageElroTro : RemoteOrder
    {
        /// <summary>
        /// Used only by Escape to double embedded quotes and to wrap values that need quoting.
        /// </summary>
        private string QUOTE = "\"";
        private string ESCAPED_QUOTE = "\"\"";
        private char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '\"', '\n' };
        /// <summary>
        /// Created by ExportPayments, so it stays null if the export fails before then; the catch
        /// block closes it with a null check for that reason.
        /// </summary>
        private TextWriter m_ExportWriterPayments = null;

        /// <summary>
        /// Holds each nonzero check number once, in the order it first appears among the orders.
        /// </summary>
        private List<int> m_CheckNumbers = new List<int>();
        /// <summary>
        /// These three are overwritten by GetCheckTotals for each check and read by the next
        /// WriteTransactionPaymentsCheck call.
        /// </summary>
        private Client m_Seller = null;
        private string m_CheckMadeTo = null;
        private decimal m_TotalAmountPaidCheck = 0;
        /// <summary>
        /// Counts orders, not written lines: one per cash order and one per order covered by a
        /// check.
        /// </summary>
        private int m_Transactions = 0;
        /// <summary>
        /// Nothing shown changes this, so every cash and check line reports one distribution.
        /// </summary>
        private int m_NbrOfDistributions = 1;
        /// <summary>
        /// These two settings are read once, when the object is constructed, from the current
        /// department rather than the department passed to the export.
        /// </summary>
        private string m_CashAccount = DBAccess.GetAppSetting("CashAccount", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();
        private string m_CheckAccount = DBAccess.GetAppSetting("CheckingAccount", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();
        /// <summary>
        /// Written only by GetClientContactFirstName.
        /// </summary>
        private string m_ContactMiddleName = string.Empty;
        /// <summary>
        /// The dates, user and department are kept for the ExportedData row; m_ToDate also dates
        /// every check line.
        /// </summary>
        private DateTime m_FromDate = DateTime.MinValue;
        private DateTime m_ToDate = DateTime.MinValue;
        private int m_UserId = 0;
        private string m_FileName = "";
        private int m_departmentID = 0;


        public RemoteOrderSageElroTro(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }

        /// <summary>
        /// This exporter takes no remote orders in, so these overrides do nothing and ProcessInput
        /// returns null.
        /// </summary>
        public override void ReadRemoteOrders() { }

        protected override void BuildFields() { }

        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            return null;
        }

        protected override void ProcessOutput() { }

        public override void Dispose() { }

        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                GenericCollection colOrders = new GenericCollection("Orders");
                // An existing export ID reloads its orders so the file can be written again;
                // otherwise only the integer parts of the caller's list reach the SQL text.
                colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0' AND ExportedID = " + exportedID.ToString() : "Id in (" + SanitizeIDs(OrderIDs) + ")";
                colOrders.ReadCollection();
                // Nothing to export: return before a file is created or a transaction is begun.
                if (colOrders.Count == 0) return 0;

                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;

                // The transaction starts before the file is created, so the registration below and
                // the file write succeed or fail together.
                Engine.BeginTransaction();

                ExportPayments(colOrders);

                // A re-export writes a new file but adds no ExportedData row and leaves the
                // orders' ExportedID as it is.
                if (exportedID == 0)
                    RegisterExportTransactions(colOrders);

                // Flushing and closing before the commit means a disk error still reaches the
                // catch and rolls the registration back.
                m_ExportWriterPayments.Flush();
                m_ExportWriterPayments.Close();

                Engine.CommitTransaction();
                
                // Counts every cash order plus every order covered by a check, not the number of
                // lines written.
                return m_Transactions;
            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();
                m_ExportWriterPayments?.Close();
                // Rethrowing this way resets the stack trace to this method.
                throw ex;
            }
        }

        public override void UndoExportTransactions(int exportedID)
        {
            try
            {
                Engine.BeginTransaction();

                // getdate() takes the database server's clock, and both updates commit or roll
                // back together.
                Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID.ToString());
                // Clearing ExportedID lets these orders be picked by ID and exported again.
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
        /// Keeps only parts that parse as integers, in normalised form. Example: "5, a ,06" gives
        /// "5,6". Null or empty input comes back unchanged.
        /// </summary>
        private string SanitizeIDs(string ids)
        {
            if (string.IsNullOrEmpty(ids))
                return ids;
            List<string> parts = new List<string>();
            foreach (string part in ids.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                    parts.Add(id.ToString());
            }
            return string.Join(",", parts);
        }

        private void ExportPayments(GenericCollection colOrders)
        {
            // The name has one-second resolution, and false means a file of the same name is
            // overwritten rather than appended to.
            m_FileName = "PAYMENTS_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".csv";
            m_ExportWriterPayments = new StreamWriter(WorkingPath + @"\" + m_FileName, false, System.Text.Encoding.GetEncoding(1252));
            // The header names 23 columns, and both writers emit exactly 23 comma-separated fields
            // in this order; the names after the first keep their leading space.
            string columns = "VendorID, VendorName, CheckName, CheckAddress-LineOne, CheckCity, CheckState, CheckZipcode, CheckCountry, CheckNumber, Date, Memo, CashAccount, CashAmount, NumberOfDistributions, Quantity, Item ID, Description, G/L Account, UnitPrice, Weight, Amount, TransactionNumber, Payment Method";
            m_ExportWriterPayments.WriteLine(columns);

            // An order with check number zero is paid in cash. Any other check number is collected
            // once, in the order first seen, and written after all the cash lines.
            foreach (Order order in colOrders)
            {
                if(order.CheckNumber == 0)
                {
                    WriteTransactionPaymentsCash(order);
                    m_Transactions++;
                }
                else
                {
                    if(!m_CheckNumbers.Contains(order.CheckNumber))
                        m_CheckNumbers.Add(order.CheckNumber);
                }
            }

            foreach (int n in m_CheckNumbers)
            {
                // GetCheckTotals must come first, since the writer reads only the fields it sets.
                GetCheckTotals(colOrders, n);
                WriteTransactionPaymentsCheck(n);
            }
        }

        /// <summary>
        /// Adds up the check amount over every order with this number. The supplier and payee come
        /// from the last matching order.
        /// </summary>
        private void GetCheckTotals(GenericCollection colOrders, int checkNumber)
        {
            // Reset per check so totals do not carry over from the previous check number.
            m_TotalAmountPaidCheck = 0;
            foreach(Order order in colOrders)
            {
                if(checkNumber == order.CheckNumber)
                {
                    m_Seller = order.Supplier;
                    m_CheckMadeTo = order.CheckMadeTo;
                    m_TotalAmountPaidCheck += order.AmountPaidCheck;
                    // Each order paid by this check adds one, so a check covering three orders
                    // counts three.
                    m_Transactions++;
                }
            }
        }

        /// <summary>
        /// The vendor ID column is left empty for cash. The columns must match the header written
        /// in ExportPayments.
        /// </summary>
        private void WriteTransactionPaymentsCash(Order order)
        {
            // Vendor name and check name both come from the supplier's name.
            string s = string.Empty + ",";
            s += Escape(order.Supplier.Name) + ",";
            s += Escape(order.Supplier.Name) + ",";
            s += Escape(order.SupplierAddress1) + ",";
            s += order.Supplier.PostOffice + ",";
            s += order.Supplier.State + ",";
            // The post code's Code is written unescaped, like the city and state.
            s += order.Supplier.PostCode.Code + ",";
            // The country column is left empty.
            s += ",";
            // The literal Cash goes into the CheckNumber column.
            s += "Cash,";
            // DeliveryDate is used when set; otherwise the finish time is used.
            s += (order.DeliveryDate != DateTime.MinValue ? order.DeliveryDate.ToString("MM/dd/yyyy") : order.Finish_DateTime.ToString("MM/dd/yyyy")) + ",";
            s += Escape(order.Notes) + ",";
            s += m_CashAccount + ",";
            s += order.AmountPaidCash.ToString("0.00") + ",";
            s += m_NbrOfDistributions.ToString() + ",";
            // Quantity, unit price and weight are written as 0 and item and description as empty,
            // so only the amount columns carry money.
            s += "0,";
            s += string.Empty + ",";
            s += string.Empty + ",";
            // A fixed value fills the G/L Account column.
            s += "50200,";
            s += "0,";
            s += "0,";
            s += order.AmountPaidCash.ToString("0.00") + ",";
            // The order's running number becomes the transaction number; check lines use the check
            // number instead.
            s += order.DepRunningNo.ToString() + ",";
            s += "Cash";
            m_ExportWriterPayments.WriteLine(s);
        }

        private void WriteTransactionPaymentsCheck(int checkNumber)
        {
            // Fax2 supplies the vendor ID column for check payments.
            string s = m_Seller.Fax2 + ",";
            // The payee comes from the last order with this check, as set by GetCheckTotals.
            s += Escape(m_CheckMadeTo) + ",";
            s += Escape(m_CheckMadeTo) + ",";
            s += Escape(m_Seller.Address1) + ",";
            s += m_Seller.PostOffice + ",";
            s += m_Seller.State + ",";
            s += m_Seller.PostCode.Code + ",";
            s += ",";
            s += checkNumber.ToString() + ",";
            // Check lines carry the end date of the export range, not an order date.
            s += m_ToDate.ToString("MM/dd/yyyy") + ",";
            s += Escape(m_Seller.Remarks) + ",";
            s += m_CheckAccount + ",";
            // The summed check amount fills both the CashAmount and Amount columns.
            s += m_TotalAmountPaidCheck.ToString("0.00") + ",";
            s += m_NbrOfDistributions.ToString() + ",";
            s += "0,";
            s += string.Empty + ",";
            s += string.Empty + ",";
            s += "50200,";
            s += "0,";
            s += "0,";
            s += m_TotalAmountPaidCheck.ToString("0.00") + ",";
            s += checkNumber.ToString() + ",";
            s += "Check";
            m_ExportWriterPayments.WriteLine(s);
        }

        /// <summary>
        /// Also sets m_ContactMiddleName as a side effect. Split on a single space never returns an
        /// empty array, so only the one-part and multi-part branches can be reached.
        /// </summary>
        private string GetClientContactFirstName(GenericCollection contacts)
        {
            // Example: "Ann Marie Lee" returns "Ann" and sets the middle name to "Marie"; with no
            // contacts the middle name is left as it was.
            if (contacts.Count > 0)
            {
                ClientContact cc = (ClientContact)contacts[0];
                string[] names = cc.Name.Split(new Char[] { ' ' });
                if (names.Length == 0)
                {
                    m_ContactMiddleName = string.Empty;
                    return string.Empty;
                }
                else if(names.Length == 1)
                {
                    m_ContactMiddleName = string.Empty;
                    // With no space present, the regex removes any other whitespace, such as tabs.
                    // Example: "Ann\t" gives "Ann".
                    return System.Text.RegularExpressions.Regex.Replace(cc.Name, @"\s+", "");
                }
                else
                {
                    m_ContactMiddleName = names[1];
                    return names[0];
                }
            }
            else
            {
                return string.Empty;
            }
        }

        private string GetClientContactLastName(GenericCollection contacts)
        {
            if (contacts.Count > 0)
            {
                ClientContact cc = (ClientContact)contacts[0];
                // Only the first contact in the collection is used, matching the first-name
                // method.
                return cc.SurName;
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Quotes are doubled before the check, so any value containing a quote is also wrapped.
        /// Example: Smith, Co becomes "Smith, Co". A null value throws.
        /// </summary>
        private string Escape(string s)
        {
            if (s.Contains(QUOTE))
                s = s.Replace(QUOTE, ESCAPED_QUOTE);
            if (s.IndexOfAny(CHARACTERS_THAT_MUST_BE_QUOTED) > -1)
                s = QUOTE + s + QUOTE;
            return s;
        }

        /// <summary>
        /// Returns the text before the first space. Example: "1010 Cash" gives "1010".
        /// </summary>
        private string GetCashAccount(string s)
        {
            string[] split = s.Split(new Char[] { ' ' });
            if (split.Length > 0)
                s = split[0];
            return s;
        }

        private string GetInventoryAccount(string s)
        {
            string[] split = s.Split(new Char[] { ' ' });
            // split[1] throws when the string contains no space.
            if (split.Length > 0)
                s = split[1];
            return s;
        }

        /// <summary>
        /// Returns the second space-separated token. Example: "a b" gives "b".
        /// </summary>
        private string GetTime(string s)
        {
            string[] split = s.Split(new Char[] { ' ' });
            if (split.Length > 0)
                s = split[1];
            return s;
        }

        /// <summary>
        /// Keeps the first space-separated token. Example: "90210 1234" gives "90210".
        /// </summary>
        private string GetZip(string s)
        {
            string[] split = s.Split(new Char[] { ' ' });
            if (split.Length > 0)
                s = split[0];
            return s;
        }

        /// <summary>
        /// Same rule as GetZip: only the part before the first space is returned.
        /// </summary>
        private string GetUnit(string s)
        {
            string[] split = s.Split(new Char[] { ' ' });
            if (split.Length > 0)
                s = split[0];
            return s;
        }

        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // SCOPE_IDENTITY returns the new row's ID; the dates are written in invariant ISO form
            // so the server parses them the same whatever the local culture.
            string exportedID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','SageSoftware') SELECT SCOPE_IDENTITY()");
            // Every order is stamped with the new ID and saved inside the open transaction, which
            // is what UndoExportTransactions later searches for.
            foreach (Order order in colOrders)
                order.ExportedID = Convert.ToInt32(exportedID);
            colOrders.WriteCollection();
        }
    }
}
