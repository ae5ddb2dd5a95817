/*
 * Keeps two fixed-width text files in step with each finished weighing, and can read an incoming
 * fixed-width record back into an order. EndWeighing first writes a short record to a per-day file
 * under WorkingPathEx, then a longer record to a per-order file under WorkingPath. In each file it
 * replaces the line whose key matches the order, or appends a line when none matches, and a
 * deleted order drops its line. WeighingDeleted reuses EndWeighing, and CanEditWeighing reports
 * whether the per-order file exists. ProcessExternalFile takes the newest eligible file from
 * WorkingPath, checks its department and fills the order through GetClient and GetProduct, which
 * create and save records that are missing.
 */
using System;
using System.IO;
using System.Text;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;


namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderSitos : RemoteOrder
    {
        private string m_DateFormat = "dd-MM-yyyy";
        private string m_TimeFormat = "hh:mm";

        public RemoteOrderSitos(Department department, bool importLocally) : base(department, importLocally)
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

        public override bool EndWeighing(Order order)
        {
            TextWriter write = null;
            TextReader read = null;
            // The daily file is named "S" plus the second-weighing date as yyyyMMdd plus ".TXT",
            // so every order weighed on the same day shares one file.
            FileInfo file = new FileInfo(WorkingPathEx + @"\S" + order.S2_Datetime.ToString("yyyyMMdd") + ".TXT");
            string records = string.Empty;
            string[] lines = null;
            int lineUpdateNo = Int32.MinValue;
            // Record layout: department RefNo padded to 3 digits, running number padded to 5,
            // first line's product RefNo padded to 2, then the date as ddMMyy. Department 7, order
            // 123 and product 4 give a line starting "0070012304". The first 8 characters are the
            // key that finds an existing line.
            string line = order.Department.RefNo.ToString("000") + order.DepRunningNo.ToString("00000") + order.Lines[0].ProductRefNo.ToString("00") + order.S2_Datetime.ToString("ddMMyy");

            if (file.Exists)
            {
                read = new StreamReader(file.FullName, Encoding.GetEncoding(1252));
                // Splitting on CRLF with RemoveEmptyEntries discards blank lines, so the index
                // found below counts non-empty lines only.
                lines = read.ReadToEnd().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                read.Close();
                for (int i = 0; i <= lines.GetUpperBound(0); i++)
                {
                    // The match uses department plus running number only. When several lines
                    // match, the last one wins and only that line is rewritten.
                    if (lines[i].Substring(0, 8) == line.Substring(0, 8).Replace(' ', '0'))
                    {
                        lineUpdateNo = i;
                    }
                    else
                    {
                    }
                }
            }

            // No existing record for this order: append a new line instead of rewriting the file.
            // A deleted order without a record adds nothing.
            if (lineUpdateNo == Int32.MinValue)
            {
                if (!order.IsDeleted)
                {
                    // Append mode adds the record after the existing ones and creates the file
                    // when it is absent.
                    write = new StreamWriter(file.FullName, true, Encoding.GetEncoding(1252));
                    write.WriteLine(line);
                }
            }
            else
            {
                // A deleted order's line becomes empty, and the join and re-split with
                // RemoveEmptyEntries then drop it, so the rewritten file simply loses that record.
                lines[lineUpdateNo] = order.IsDeleted ? string.Empty : line;
                // Append is false here, so the whole file is replaced by the rejoined lines.
                write = new StreamWriter(file.FullName, false, Encoding.GetEncoding(1252));
                records = string.Join("\r\n", lines);
                lines = records.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                write.WriteLine(string.Join("\r\n", lines));
            }
            // write stays null only when a deleted order had no record, and nothing is flushed in
            // that case.
            if (write != null)
            {
                write.Flush();
                write.Close();
            }

            // Resets the match index so the search in the per-order file starts without a hit
            // carried over from the daily file.
            lineUpdateNo = Int32.MinValue;


            // The per-order file name is the unpadded department RefNo followed by the running
            // number padded to 6 digits. Department 7 and order 123 give "7000123.TXT".
            file = new FileInfo(WorkingPath + "\\" + order.Department.RefNo.ToString() + order.DepRunningNo.ToString("000000") + ".TXT");
            // Uses the client's TradeRegNo when it is set and otherwise RefNo, then left-pads with
            // zeros to 10 characters, so RefNo 42 becomes "0000000042".
            string clientRef = (string.IsNullOrEmpty(order.Client.TradeRegNo) ? order.Client.RefNo.ToString() : order.Client.TradeRegNo);
            string clNo = new string('0', 10 - clientRef.Length) + clientRef;
            string depNo = order.Department.RefNo.ToString("000");
            string ordNo = order.DepRunningNo.ToString("000000");
            string product = order.Lines[0].ProductRefNo.ToString("00");
            string date = order.S2_Datetime.ToString("ddMMyy");
            string netto = order.Lines[0].Net.ToString("000000000");
            // Keeps only the last character of the project type RefNo, so 12 gives "2".
            string ttype = order.ProjectType.RefNo.ToString().Substring(order.ProjectType.RefNo.ToString().Length - 1);

            // Layout: "2", client (10), department (3), order (6), six zeros, project type digit,
            // product (2), date ddMMyy, eleven zeros, net (9 digits), "+", eleven zeros, a space
            // and the file name with trailing 'T' characters trimmed. "7000123.TXT" is written as
            // "7000123.TX".
            line = "2" + clNo + depNo + ordNo + "000000" + ttype + product + date + new string('0', 11) + netto + "+" + new string('0', 6) + new string('0', 5) + " " + file.Name.TrimEnd('T');

            if (file.Exists)
            {
                // For a deleted order the whole per-order file is removed and the method returns
                // at once; the daily file has already been updated above.
                if (order.IsDeleted)
                {
                    File.Delete(file.FullName);
                    return true;
                }
                read = new StreamReader(file.FullName, Encoding.GetEncoding(1252));
                lines = read.ReadToEnd().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                read.Close();
                for (int i = 0; i <= lines.GetUpperBound(0); i++)
                {
                    // Characters 1 to 19 cover client, department and order number and skip the
                    // leading "2". A changed client therefore leaves the old line unmatched, and a
                    // new line is appended.
                    if (lines[i].Substring(1, 19) == line.Substring(1, 19).Replace(' ', '0'))
                    {
                        lineUpdateNo = i;
                    }
                    else
                    {
                    }
                }
            }

            if (lineUpdateNo == Int32.MinValue)
            {
                // This line is reached for a deleted order only when the per-order file is
                // missing, so nothing is written.
                if (order.IsDeleted) return true;
                write = new StreamWriter(file.FullName, true, Encoding.GetEncoding(1252));
                write.WriteLine(line);
            }
            else
            {
                lines[lineUpdateNo] = order.IsDeleted ? string.Empty : line;
                write = new StreamWriter(file.FullName, false, Encoding.GetEncoding(1252));
                records = string.Join("\r\n", lines);
                lines = records.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                write.WriteLine(string.Join("\r\n", lines));
            }
            // write is not null here, because every path that reaches this line opened a writer
            // above.
            write.Flush();
            write.Close();

            return true;
        }

        public override bool WeighingReadExternalData(Order order)
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                OnLogRequest(ex);
                return false;
            }
        }

        public override bool WeighingDeleted(Order order)
        {
            // When the order is flagged deleted, EndWeighing removes its daily record and its
            // per-order file. The result of that call is ignored and true is returned.
            EndWeighing(order);
            return true;
        }

        public override bool CanEditWeighing(Order order)
        {
            // Builds the same per-order file name as EndWeighing, so editing is allowed only while
            // that file exists.
            string fileName = WorkingPath + "\\" + order.Department.RefNo.ToString() + order.DepRunningNo.ToString("000000") + ".TXT";
            return new FileInfo(fileName).Exists;
        }

        public override void Dispose()
        {
        }

        private void ProcessExternalFile(Order order)
        {
            // Nothing happens when WorkingPath holds no eligible file.
            FileInfo file = GetNewestFile();
            if (file == null) return;
            TextReader read = new StreamReader(file.FullName, Encoding.GetEncoding(1252));
            string records = read.ReadToEnd();
            // Fields are read at fixed offsets: client at 1 (10 chars), department at 11 (3),
            // manifest at 16 (5), area at 27 (2), a ddMMyy stamp at 29 (6) and net at 49 (6). A
            // shorter record makes Substring throw.
            string clientCode = records.Substring(1, 10);
            string departmentCode = records.Substring(11, 3);
            string manifestCode = records.Substring(16, 5);
            string areaCode = records.Substring(27, 2);
            string timeCode = records.Substring(29, 6);
            string netto = records.Substring(49, 6);

            // The department code is compared with the RefNo padded to three digits, e.g. "007".
            if (order.Department.RefNo.ToString("000") != departmentCode) throw new Exception("Wrong department!");

            // The whole raw record is stored on the order.
            order.TransportRouteTxt = records;
            order.Client = GetClient(clientCode);
            // The area code serves as the product RefNo of the first order line.
            order.Lines[0].Product = GetProduct(areaCode);
            order.ShippingNotesNo = Convert.ToInt32(manifestCode);

            // Builds text like "01234 / dd.MM.yyyy (12,345 kg)", with the group separator of the
            // current culture. The two-digit year is read as 20yy, and an invalid day or month
            // makes the DateTime constructor throw.
            order.Notes2 = manifestCode + " / " +
                            new DateTime(2000 + Convert.ToInt32(timeCode.Substring(4, 2)), Convert.ToInt32(timeCode.Substring(2, 2)), Convert.ToInt32(timeCode.Substring(0, 2))).ToString("dd.MM.yyyy") +
                            " (" + Convert.ToDecimal(netto).ToString("###,##0") + " kg)";
        }

        private Product GetProduct(string productRefNo)
        {
            GenericCollection products = new GenericCollection("Products");
            // Convert.ToInt32 strips leading zeros, so "04" searches for RefNo 4. A non-numeric
            // code throws before any query runs.
            products.Criteria = "RecordDeleted = 0 " +
                                "AND RefNo = " + Convert.ToInt32(productRefNo).ToString();
            products.ReadCollection();

            // When several products share the RefNo, only the first one returned is used.
            Product product = null;
            if (products.Count > 0)
                product = (Product)products[0];
            else
            {
                // A missing product is created and saved immediately. Its name is the raw code,
                // and it is linked to the group, type and unit records read with ID 1.
                product = new Product();
                product.Direction = 3;
                product.RefNo = Convert.ToInt32(productRefNo);
                product.Name = productRefNo;
                product.Company = BOLibrary.CurrentCompany;

                ProductGroup group = new ProductGroup();
                group.Read(1);
                product.ProductGroup = group;

                ProductType type = new ProductType();
                type.Read(1);
                product.ProductType = type;

                Unit unit = new Unit();
                unit.Read(1);
                product.Unit = unit;

                product.Write();
            }
            return product;
        }

        private Client GetClient(string clientCode)
        {
            GenericCollection clients = new GenericCollection("Clients");
            // Single quotes are doubled so the code stays inside the SQL string literal. A null
            // code searches for an empty TradeRegNo.
            clients.Criteria = "RecordDeleted = 0 " +
                                "AND TradeRegNo = '" + (clientCode ?? string.Empty).Replace("'", "''") + "'";
            clients.ReadCollection();

            Client client = null;
            if (clients.Count > 0)
                client = (Client)clients[0];
            else
            {
                // A missing client is saved with the code as both Name and TradeRegNo, so the next
                // lookup for the same code finds it.
                client = new Client();
                client.RefNo = client.RefNo;
                client.Name = clientCode;
                client.Payment = false;
                client.ClientType = ClientType.Normal;
                client.Company = BOLibrary.CurrentCompany;
                ClientGroup group = new ClientGroup();
                group.Read(1);
                client.ClientGroup = group;
                client.TradeRegNo = clientCode;
                client.Write();
            }
            return client;
        }

        private FileInfo GetNewestFile()
        {
            DirectoryInfo directory = new DirectoryInfo(WorkingPath);
            // Only the top directory is searched.
            FileInfo[] fileList = directory.GetFiles("*.TXT", SearchOption.TopDirectoryOnly);
            FileInfo result = null;

            DateTime timeCreated = DateTime.MinValue;

            foreach (FileInfo file in fileList)
            {
                // The strict greater-than keeps the first file found when write times tie. Names
                // starting with "e" or "E" are skipped.
                if (file.LastWriteTime > timeCreated && file.Name.ToLower().StartsWith("e") == false)
                {
                    result = file;
                    timeCreated = file.LastWriteTime;
                }
            }

            return result;
        }
    }
}
