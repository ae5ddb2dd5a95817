/*
 * Writes a chosen set of orders to five comma-separated files in the working folder, inside one
 * database transaction, and records the batch in the ExportedData table. ExportTransactionsWithIDs
 * selects the orders and sets the batch number, date range, user and weight unit.
 * ExportTransactions then opens each writer, writes its header row and fills it, and the caller
 * flushes and closes all five. Instance fields carry state between these steps: the batch number,
 * per-file row counters that tie detail rows to invoice rows, the last file name and the running
 * line count. The inherited import methods do nothing in this class.
 */
namespace TelreTia.Common.RemoteOrders
{
    using System;
    using System.Globalization;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using TelreTia.Common;
    using TelreTia.Common.BusinessObjects;
    using TelreTia.Common.DBEngine;
    using TelreTia.Common.RemoteOrders;

    public class RemoteOrderSageERPAccpac500 : RemoteOrder
    {
        #region Variables
        /// <summary>
        /// Used only by Escape: a value holding a comma, quote or newline is wrapped in QUOTE, and
        /// any quotes inside it are doubled first.
        /// </summary>
        private string QUOTE = "\"";
        private string ESCAPED_QUOTE = "\"\"";
        private char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };

        private TextWriter m_ExportWriterInvoices = null;
        private TextWriter m_ExportWriterInvoiceOptionalFields = null;
        private TextWriter m_ExportWriterInvoiceDetails = null;
        private TextWriter m_ExportWriterInvoiceDetailOptionalFields = null;
        private TextWriter m_ExportWriterPaymentSchedules = null;

        Dictionary<int, Client> m_Clients = new Dictionary<int, Client>();
        Dictionary<int, Product> m_Products = new Dictionary<int, Product>();
        Dictionary<int, Project> m_Projects = new Dictionary<int, Project>();
        Dictionary<int, ClientGroup> m_AccountGroups = new Dictionary<int, ClientGroup>();

        private string m_SalesTaxAgencyID = string.Empty;
        private string m_TaxDescription = string.Empty;
        private string m_TaxGLAccount = string.Empty;
        private string m_GLAccount = string.Empty;
        private string m_GLCostOfSalesAcct = string.Empty;
        private string m_GLInventoryAccount = string.Empty;
        private string m_ContactMiddleName = string.Empty;
        /// <summary>
        /// Counts the detail rows written, one per non-deleted order line. It is the number
        /// ExportTransactionsWithIDs returns.
        /// </summary>
        private int m_Transactions = 0;
        private string m_dbUnit = string.Empty;
        /// <summary>
        /// The batch number written as the first column (CNTBTCH) of each row, set by GetExportID
        /// before any file is opened.
        /// </summary>
        private int m_ExportID = 0;
        /// <summary>
        /// Both counters start at zero and advance once per order in the same collection order.
        /// Detail rows therefore carry the same item number (CNTITEM) as their invoice row.
        /// </summary>
        private int m_InvoiceLineCtr = 0;
        private int m_InvoiceCtr = 0;
        private int m_IPLineCtr = 0;
        private DateTime m_FromDate = DateTime.MinValue;
        private DateTime m_ToDate = DateTime.MinValue;
        private int m_UserId = 0;
        /// <summary>
        /// Overwritten as each file is opened, so it holds the last file name when
        /// RegisterExportTransactions stores it.
        /// </summary>
        private string m_FileName = "";
        private int m_departmentID = 0;
        #endregion

        public RemoteOrderSageERPAccpac500(Department department, bool importLocally)
            : base(department, importLocally)
        {

        }

        public override void ReadRemoteOrders() { }

        protected override void BuildFields() { }

        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            return null;
        }

        protected override void ProcessOutput() { }

        public override void Dispose() { }

        /// <summary>
        /// A positive exportedID re-exports the undeleted orders already stamped with that batch.
        /// Zero takes the orders named in OrderIDs, and only then is a new ExportedData row
        /// registered.
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                GenericCollection colOrders = new GenericCollection("Orders");
                // OrderIDs is rebuilt by ToIdList, so only whole-number parts reach the SQL text.
                colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0' AND ExportedID = " + exportedID.ToString() : "Id in (" + ToIdList(OrderIDs) + ")";
                
                colOrders.ReadCollection();

                // With no orders, no transaction is started and no file is created or overwritten.
                if(colOrders.Count == 0)
                    return 0;

                Engine.BeginTransaction();
                // GetExportID must run before ExportTransactions because every row starts with
                // m_ExportID.
                GetExportID(exportedID);

                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;
                // Read once per export. GetQnty and GetLineUnitPrice only change their arithmetic
                // when this is "Pounds".
                m_dbUnit = GetDBUnit();

                // The field is read before the call, so on a new instance the sum equals the
                // number of detail rows written.
                m_Transactions += ExportTransactions(colOrders);

                m_ExportWriterInvoices.Flush();
                m_ExportWriterInvoices.Close();

                m_ExportWriterInvoiceOptionalFields.Flush();
                m_ExportWriterInvoiceOptionalFields.Close();

                m_ExportWriterInvoiceDetails.Flush();
                m_ExportWriterInvoiceDetails.Close();

                m_ExportWriterInvoiceDetailOptionalFields.Flush();
                m_ExportWriterInvoiceDetailOptionalFields.Close();

                m_ExportWriterPaymentSchedules.Flush();
                m_ExportWriterPaymentSchedules.Close();

                // Runs after the files are closed so that the stored file name is the last one
                // set.
                if(exportedID == 0) RegisterExportTransactions(colOrders);

                Engine.CommitTransaction();
                
                return m_Transactions;
            }
            catch (Exception ex)
            {
                // The database work is rolled back and any writer already opened is closed,
                // skipping those still null, before the exception is rethrown.
                Engine.RollbackTransaction();
                m_ExportWriterInvoices?.Close();
                m_ExportWriterInvoiceOptionalFields?.Close();
                m_ExportWriterInvoiceDetails?.Close();
                m_ExportWriterInvoiceDetailOptionalFields?.Close();
                m_ExportWriterPaymentSchedules?.Close();
                throw ex;
            }
        }

        /// <summary>
        /// Keeps only parts that parse as integers, so " 1, 2,x,3" becomes "1,2,3". Null or
        /// unparseable input gives an empty string.
        /// </summary>
        private static string ToIdList(string ids)
        {
            List<string> result = new List<string>();
            if (ids != null)
            {
                foreach (string part in ids.Split(','))
                {
                    int id;
                    if (int.TryParse(part.Trim(), out id))
                        result.Add(id.ToString());
                }
            }
            return string.Join(",", result);
        }

        /// <summary>
        /// Files are created in this order: invoices, details, invoice optional fields, detail
        /// optional fields, payment schedules. Each is overwritten in code page 1252 and stays open
        /// for the caller to close.
        /// </summary>
        private int ExportTransactions(GenericCollection colOrders)
        {
            m_FileName = "Invoices.csv";
            m_ExportWriterInvoices = new StreamWriter(this.WorkingPath + "\\" + m_FileName, false, Encoding.GetEncoding(1252));
            string content = "\"CNTBTCH\",\"CNTITEM\",\"IDCUST\",\"IDINVC\",\"ORDRNBR\",\"CUSTPO\",INVCDESC,\"DATEINVC\",\"DATEDUE\",\"SHIPVIACODE\",\"SHPVIADESC\"";
            m_ExportWriterInvoices.WriteLine(content);

            ExportInvoices(colOrders);

            m_FileName = "Invoice_Details.csv";
            m_ExportWriterInvoiceDetails = new StreamWriter(this.WorkingPath + "\\" + m_FileName, false, Encoding.GetEncoding(1252));
            content = "CNTBTCH,CNTITEM,CNTLINE,IDITEM,TEXTDESC,UNITMEAS,QTYINVC,AMTCOST,AMTPRIC,AMTEXTN,AMTCOGS,AMTTXBL,TOTTAX,RATETAX1,IDACCTREV,IDACCTINV,IDACCTCOGS,COMMENT";
            m_ExportWriterInvoiceDetails.WriteLine(content);

            ExportInvoiceDetails(colOrders);

            m_FileName = "Invoice_Optional_Fields.csv";
            m_ExportWriterInvoiceOptionalFields = new StreamWriter(this.WorkingPath + "\\" + m_FileName, false, Encoding.GetEncoding(1252));
            content = "CNTBTCH,CNTITEM,OPTFIELD,VALUE";
            m_ExportWriterInvoiceOptionalFields.WriteLine(content);

            ExportInvoiceOptionalFields(colOrders);

            m_FileName = "Invoice_Detail_Optional_Fields.csv";
            m_ExportWriterInvoiceDetailOptionalFields = new StreamWriter(this.WorkingPath + "\\" + m_FileName, false, Encoding.GetEncoding(1252));
            content = "\"CNTBTCH\",\"CNTITEM\",\"CNTLINE\",\"OPTFIELD\",\"VALUE\"";
            m_ExportWriterInvoiceDetailOptionalFields.WriteLine(content);

            ExportInvoiceDetailOptionalFields(colOrders);

            m_FileName = "Invoice_Payment_Schedules.csv";
            m_ExportWriterPaymentSchedules = new StreamWriter(this.WorkingPath + "\\" + m_FileName, false, Encoding.GetEncoding(1252));
            content = "\"CNTBTCH\",\"CNTITEM\",\"CNTPAYM\",\"DATEDUE\",\"AMTDUE\",\"DATEDISC\",\"AMTDISC\",\"AMTDUEHC\",\"AMTDISCHC\"";
            m_ExportWriterPaymentSchedules.WriteLine(content);

            ExportInvoicePaymentSchedules(colOrders);

            return m_Transactions;
        }

        /// <summary>
        /// True when at least one non-deleted line has an exportable product. Deleted lines are
        /// ignored even if their product is exportable.
        /// </summary>
        private bool CheckForExportables(Order ticket)
        {
            bool result = false;
            foreach (OrderLine ol in ticket.Lines)
            {
                if (!ol.IsDeleted)
                {
                    if (ol.Product.Exportable)
                        result = true;
                }
            }
            return result;
        }

        private void ExportInvoices(GenericCollection colOrders)
        {
            foreach (Order o in colOrders)
                WriteInvoice(o);
        }

        /// <summary>
        /// Columns: batch, item counter, customer ID taken from the client's Fax2, DepRunningNo as
        /// invoice number and customer PO, an empty order number, the notes, then the invoice date
        /// and a due date 45 days later as yyyyMMdd. VehicleRegNo fills both ship-via columns.
        /// </summary>
        private void WriteInvoice(Order order)
        {
            string orderExportedData = m_ExportID.ToString() + ",";
            orderExportedData += m_InvoiceCtr.ToString() + ",";
            orderExportedData += Escape(order.Client.Fax2.ToString()).TrimEnd() + ",";
            orderExportedData += Escape(order.DepRunningNo.ToString()) + ",";
            orderExportedData += string.Empty + ",";
            orderExportedData += Escape(order.DepRunningNo.ToString()) + ",";
            orderExportedData += Escape(order.Notes.ToString()) + ",";
            orderExportedData += order.Finish_DateTime.ToString("yyyyMMdd") + ",";
            orderExportedData += order.Finish_DateTime.AddDays(45).ToString("yyyyMMdd") + ",";
            orderExportedData += Escape(order.VehicleRegNo) + ",";
            orderExportedData += Escape(order.VehicleRegNo) + ",";
            // Incremented after the row, so the first invoice in a batch is item 0.
            m_InvoiceCtr++;
            m_ExportWriterInvoices.WriteLine(orderExportedData);
        }

        private void ExportInvoiceDetails(GenericCollection colOrders)
        {
            foreach (Order o in colOrders)
            {
                foreach (OrderLine ol in o.Lines)
                    if (!ol.IsDeleted)
                        WriteInvoiceDetails(ol);
                // Advanced once per order even when all its lines are deleted, which keeps it in
                // step with m_InvoiceCtr.
                m_InvoiceLineCtr++;
            }
        }

        /// <summary>
        /// A line finished in 2 places has AMTEXTN and AMTTXBL both set from BaseAmount, rounded to
        /// 2 places away from zero, so 12.345 becomes 12.35.
        /// </summary>
        private void WriteInvoiceDetails(OrderLine ol)
        {
            string orderExportedData = m_ExportID.ToString() + ",";
            orderExportedData += m_InvoiceLineCtr.ToString() + ",";
            orderExportedData += GetCntline(ol).ToString() + ",";
            orderExportedData += GetIDITEM(ol) + ",";
            orderExportedData += Escape(ol.Product.Name.ToString()) + ",";
            orderExportedData += GetProductUnit(ol) + ",";
            orderExportedData += GetQnty(ol) + ",";
            orderExportedData += "0,";
            orderExportedData += GetLineUnitPrice(ol) + ",";            //unit price & linePrice
            orderExportedData += Math.Round(ol.BaseAmount, 2 , MidpointRounding.AwayFromZero).ToString() + ",";
            orderExportedData += "0,";
            orderExportedData += Math.Round(ol.BaseAmount, 2, MidpointRounding.AwayFromZero).ToString() + "," ;
            orderExportedData += Math.Round(ol.TotalVAT(), 2, MidpointRounding.AwayFromZero).ToString() + ","; //Amount of VAT
            orderExportedData += "5,";          //Exempt
            orderExportedData += "7000,";       //income account
            orderExportedData += "7000,";       //Inventory account
            orderExportedData += "7000,";       //COGS Account
            orderExportedData += Escape(ol.Notes2) + ",";       //comment
            m_Transactions++;
            m_ExportWriterInvoiceDetails.WriteLine(orderExportedData);
        }

        private string GetIDITEM(OrderLine ol)
        {
            // One named department takes the item code from the product's Remarks. All others use
            // its RefNo.
            return BOLibrary.CurrentDepartment.ToString() == @"Harbor Panel Coastal Corp" ? ol.Product.Remarks : ol.Product.RefNo.ToString();
        }

        private int GetCntline(OrderLine ol)
        {
            // Lines.Count includes deleted lines. An order with a single line always gets line
            // number 20, otherwise the line's WheighingNo is used.
            return ol.Order.Lines.Count == 1 ? 20 : ol.WheighingNo;
        }

        private void ExportInvoiceOptionalFields(GenericCollection colOrders)
        {
            foreach (Order o in colOrders)
            {
                foreach (OrderLine ol in o.Lines)
                    WriteInvoiceOptionalFields(ol);
            }
        }

        /// <summary>
        /// Writes four empty columns for every line of the order, deleted ones included.
        /// </summary>
        private void WriteInvoiceOptionalFields(OrderLine ol)
        {
            string orderExportedData = string.Empty + ",";
            orderExportedData += string.Empty + ",";
            orderExportedData += string.Empty + ",";
            orderExportedData += string.Empty + ",";
            m_ExportWriterInvoiceOptionalFields.WriteLine(orderExportedData);
        }

        private void ExportInvoiceDetailOptionalFields(GenericCollection colOrders)
        {
        }

        private void WriteInvoiceDetailOptionalFields(OrderLine ol)
        {
            string orderExportedData = string.Empty + ",";
            orderExportedData += string.Empty + ",";
            orderExportedData += string.Empty + ",";
            orderExportedData += string.Empty + ",";
            m_ExportWriterInvoiceDetailOptionalFields.WriteLine(orderExportedData);
        }

        private void ExportInvoicePaymentSchedules(GenericCollection colOrders)
        {
        }

        private void WriteInvoicePaymentSchedules(Order order)
        {
            string orderExportedData = m_ExportID.ToString() + ",";
            orderExportedData += m_IPLineCtr.ToString() + ",";
            orderExportedData += "1,";
            orderExportedData += order.Finish_DateTime.AddDays(45).ToString("yyyyMMdd") + ",";
            orderExportedData += Math.Round(order.Lines.TotalNetPrice() + order.Lines.TotalVAT(), 2, MidpointRounding.AwayFromZero).ToString() + ",";
            orderExportedData += order.Finish_DateTime.ToString("yyyyMMdd") + ",";
            orderExportedData += "0,";
            orderExportedData += Math.Round(order.Lines.TotalNetPrice() + order.Lines.TotalVAT(), 2, MidpointRounding.AwayFromZero).ToString() + ",";
            orderExportedData += "0,";
            m_IPLineCtr++;
            m_ExportWriterPaymentSchedules.WriteLine(orderExportedData);
        }

        /// <summary>
        /// Example: M3stk 0, Net 4000, another department, display unit not "kg", DB unit "Pounds"
        /// gives 4000 / 2000 = "2.00". A positive M3stk on a non-Product category is negated, so
        /// 4000 with "Pounds" gives "-2.00".
        /// </summary>
        private string GetQnty(OrderLine ol)
        {
            if (ol.M3stk > 0)
            {
                if (ol.Product.Category != ProductCategory.Product)
                {
                    if (m_dbUnit == "Pounds")
                        return ((-1 * ol.M3stk) / 2000).ToString("0.00");
                    else
                        return (-1 * ol.M3stk).ToString("0.00");
                }
                else
                {
                    return ol.M3stk.ToString("0.00");
                }
            }
            else
            {
                // For this department the net is divided by 2.2046 whatever the DB unit is.
                if (BOLibrary.CurrentDepartment.ToString() == @"Harbor Panel Reclaim Britain Plc")
                {
                    return (ol.Net / 2.2046M).ToString("0.00");
                }
                else
                {
                    // The "kg" display-unit test comes before the DB unit test, so m_dbUnit is
                    // ignored here.
                    if (BOLibrary.CurrentMU.Symbol == "kg")
                        return (ol.Net * 0.000453592M).ToString("0.00");
                    else
                    {
                        if (m_dbUnit == "Pounds")
                            return (ol.Net / 2000).ToString("0.00");
                        else
                            return ol.Net.ToString("0.00");
                    }
                }
            }
        }

        /// <summary>
        /// The decimals must follow GetQnty's branches: unit price times quantity should match
        /// AMTEXTN. A zero net gives a price of zero.
        /// </summary>
        private string GetLineUnitPrice(OrderLine ol)
        {
            // These branches only run when M3stk is positive, so the division cannot be by zero.
            // Example: BaseAmount 150, M3stk 4000, DB unit "Pounds" gives 150 / 2 = "75.000".
            if (ol.M3stk > 0)
            {
                if (ol.Product.Category != ProductCategory.Product)
                {
                    if (m_dbUnit == "Pounds")
                        return (ol.BaseAmount / (ol.M3stk / 2000)).ToString("0.000");
                    else
                        return (ol.BaseAmount / ol.M3stk).ToString("0.000");
                }
                else
                {
                    return (ol.BaseAmount / ol.M3stk).ToString("0.00");
                }
            }
            else
            {
                // Here the product's own unit price is scaled instead of dividing the amount by a
                // weight. A price of 0.05 gives 0.05 / 0.000453592 ≈ "110.23".
                if (BOLibrary.CurrentDepartment.ToString() == @"Harbor Panel Coastal Corp")
                {
                    return (ol.ProdUnitPrice / 0.000453592M).ToString("0.00");
                }
                else if (BOLibrary.CurrentDepartment.ToString() == @"Harbor Panel Federal Corp")
                {
                    // The scaled unit price is used only when the display unit is "Kilogram" and
                    // the product unit is "Tonn". Otherwise the price is derived from BaseAmount
                    // and Net.
                    if (BOLibrary.DiplayUnitPriceUnit.Name == "Kilogram" && ol.Product.Unit.Name == "Tonn")
                        return (ol.ProdUnitPrice / 0.000453592M).ToString("0.00");
                    else
                    {
                            if (ol.Net == 0) return "0.000";
                            if (m_dbUnit == "Pounds")
                                return (ol.BaseAmount / (ol.Net / 2000)).ToString("0.000");
                            else
                                return (ol.BaseAmount / ol.Net).ToString("0.000");
                    }
                }
                else if (BOLibrary.CurrentDepartment.ToString() == @"Harbor Panel Reclaim Eastern Corp" || BOLibrary.CurrentDepartment.ToString() == @"Harbor Panel Reclaim Prairie Corp")
                {
                    if (ol.Product.Unit.Name == "Tonn")
                        return (ol.ProdUnitPrice / 0.000453592M).ToString("0.000");
                    else
                    {
                        if (ol.Net == 0) return "0.000";
                        if (m_dbUnit == "Pounds")
                            return (ol.BaseAmount / (ol.Net / 2000)).ToString("0.000");
                        else
                            return (ol.BaseAmount / ol.Net).ToString("0.000");
                    }
                }
                else if (BOLibrary.CurrentDepartment.ToString() == @"Harbor Panel Reclaim Britain Plc")
                {
                    if (ol.Net == 0) return "0.000";
                    // Mirrors GetQnty's branch for this department, so the price is per Net /
                    // 2.2046.
                    return (ol.BaseAmount / (ol.Net / 2.2046M)).ToString("0.000");
                }
                else
                {
                    if (ol.Net == 0) return "0.000";
                    if (m_dbUnit == "Pounds")
                        return (ol.BaseAmount / (ol.Net / 2000)).ToString("0.000");
                    else
                        return (ol.BaseAmount / ol.Net).ToString("0.000");
                }
            }
        }

        /// <summary>
        /// s must not be null. Example: He said "hi", becomes "He said ""hi""," with the quotes
        /// doubled and the whole value wrapped in quotes.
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
        /// Reads every undeleted AppDBUnit setting, and the last matching row wins. An unknown
        /// value shows a message box and leaves the unit unchanged, which is empty if nothing
        /// matched. An empty unit takes the non-"Pounds" branches.
        /// </summary>
        private string GetDBUnit()
        {
            string unit = string.Empty;
            GenericCollection cAppSetting = new GenericCollection("AppSettings");
            cAppSetting.Criteria = "RecordDeleted = 0 AND Name = 'AppDBUnit'";
            cAppSetting.ReadCollection();
            foreach (AppSetting aps in cAppSetting)
            {
                if (aps.Value == "12")
                    unit = "Tons";
                else if (aps.Value == "8")
                    unit = "Pounds";
                else
                    MessageBox.Show("DB Unit is unknown.");
            }
            return unit;
        }

        /// <summary>
        /// A Load product unit returns "LOAD" for every department. It is checked before the
        /// department-specific labels.
        /// </summary>
        private string GetProductUnit(OrderLine ol)
        {
            //added to satisfy a customer's requirements
            if (ol.Product.Unit.ID == (int)ProductMassUnit.Load)
                return "LOAD";
            else if (BOLibrary.CurrentDepartment.ToString() == @"Harbor Panel Federal Corp")
                return "UOM";
            else if (BOLibrary.CurrentDepartment.ToString() == @"Harbor Panel Reclaim Eastern Corp" || BOLibrary.CurrentDepartment.ToString() == @"Harbor Panel Coastal Corp")
                return "TONNE";
            else
                return ol.Product.Unit.Name;
        }

        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // The inserted row records the department, the date range in invariant ISO form, the
            // user and the last file name. SCOPE_IDENTITY returns its new ID, which every selected
            // order is stamped with and saved by WriteCollection.
            var idRegisterQuery = Engine.ExtecuteSQLReturnResult($"INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES ({m_departmentID.ToString()},'{m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)}','{m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)}',{m_UserId.ToString()},'{m_FileName}','SageERPAccpac500') SELECT SCOPE_IDENTITY()");

            foreach (Order o in colOrders)
                o.ExportedID = Convert.ToInt32(idRegisterQuery);
            colOrders.WriteCollection();
        }

        private void GetExportID(int exportedID)
        {
            // With no previous batch the number is 1. Otherwise a re-export uses its own batch
            // ID, and a new export uses the highest existing ID plus one.
            if (Engine.ExtecuteSQLReturnResult("SELECT TOP 1 ID FROM ExportedData ORDER BY ID DESC") == string.Empty)
                m_ExportID = 1;
            else
            {
                // Example: with existing IDs up to 41, a re-export of batch 7 uses 7 and a new
                // export uses 42.
                if (exportedID != 0)
                    m_ExportID = exportedID;
                else
                    m_ExportID = 1 + Convert.ToInt32(Engine.ExtecuteSQLReturnResult("SELECT TOP 1 ID FROM ExportedData ORDER BY ID DESC"));
            }
        }
    }
}
