/*
 * Writes one slot-update XML file per selected order, uploads each file by FTP, and can record the
 * batch in ExportedData inside one database transaction. ExportTransactionsWithIDs drives the run:
 * it loads the orders and calls ExportTransaction for each one. ExportTransaction writes the file
 * and stores its name in m_Filename. FTP then uploads the file of that name, so these two calls
 * must stay paired in that order. The date, user and department fields are set before the loop and
 * are read only when RegisterExportTransactions inserts its row. The import-side overrides do
 * nothing, and ProcessInput returns null.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderTranswide : RemoteOrder
    {
        /// <summary>
        /// Writer for the file being built; ExportTransaction creates a new one for each order and
        /// closes it before returning.
        /// </summary>
        XmlTextWriter m_XmlExportWriter = null;
        XmlWriterSettings m_XmlSettings = new XmlWriterSettings();
        /// <summary>
        /// Name of the file most recently written, relative to WorkingPath. ExportTransaction
        /// overwrites it for each order, and FTP reads it. RegisterExportTransactions therefore
        /// stores only the last order's file name for a whole batch.
        /// </summary>
        private string m_Filename = null;
        /// <summary>
        /// These four fields are copied from the export call's arguments and are only read when the
        /// ExportedData row is inserted; the dates do not filter which orders are read.
        /// </summary>
        private DateTime m_FromDate = DateTime.MinValue;
        private DateTime m_ToDate = DateTime.MinValue;
        private int m_UserId = 0;
        private int m_departmentID = 0;

        public RemoteOrderTranswide(Department department, bool importLocally) : base(department, importLocally)
        {
        }

        public override void ReadRemoteOrders()
        {
        }

        protected override void BuildFields()
        {
        }

        /// <summary>
        /// Always returns null; no external order is built from the given numbers.
        /// </summary>
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            return null;
        }

        protected override void ProcessOutput()
        {
        }

        /// <summary>
        /// Nothing is held open between calls, since ExportTransaction closes its own writer.
        /// </summary>
        public override void Dispose()
        {
        }

        /// <summary>
        /// Returns the number of files written. With exportedID above zero it re-reads the
        /// non-deleted orders already stamped with that id and sends them again without a new
        /// ExportedData row. With zero it reads the orders in OrderIDs and registers them. A
        /// negative value also reads OrderIDs, but it registers nothing.
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                GenericCollection colOrders = new GenericCollection("Orders");
                // Example: exportedID 0 and OrderIDs "12, 15" give the criteria Id in (12,15);
                // exportedID 4 gives RecordDeleted = '0' AND ExportedID = 4.
                colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0' AND ExportedID = " + exportedID.ToString() : "Id in (" + ToIdList(OrderIDs) + ")";

                colOrders.ReadCollection();
                // Returning here skips the uploads, the registration and the commit.
                if (colOrders.Count == 0)
                    return 0;

                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;
                int count = 0;
                foreach (Order order in colOrders)
                {
                    // Custom1 supplies the slot reference and part of the file name; orders
                    // without one get no file, no upload and no count.
                    if (order.Custom1.ToString() != String.Empty)
                    {
                        count += ExportTransaction(order);
                        // FTP catches and logs its own errors without rethrowing, so a failed
                        // upload neither stops the loop nor prevents the commit.
                        FTP();
                        // The pause keeps file names apart: their time part has one-second
                        // resolution, so two orders with the same Custom1 would otherwise risk the
                        // same name.
                        Thread.Sleep(3000);
                    }
                }

                // Every order read is stamped, including those skipped for an empty Custom1, and
                // the stamps share the export's transaction.
                if (exportedID == 0)
                    RegisterExportTransactions(colOrders);

                // This commits the transaction begun inside ExportTransaction by the first exported
                // order.
                Engine.CommitTransaction();
                return count;
            }
            catch (Exception ex)
            {
                // The rollback comes first so the event below is not written inside, and undone
                // with, the failed export's transaction.
                Engine.RollbackTransaction();

                Event _event = new Event();
                _event.ApplicationName = BOLibrary.CurrentApplication.ToString();
                _event.Department = BOLibrary.CurrentDepartment;
                _event.Description = "Transwide Export";
                _event.EventDate = DateTime.Now;
                _event.Host = System.Net.Dns.GetHostEntry("LocalHost").HostName;
                _event.EventType = System.Diagnostics.EventLogEntryType.Error;
                _event.ExtraInfo = ex.Message;
                _event.Write();
                // The exception goes on to the caller after rollback and logging.
                throw ex;
            }
        }


        /// <summary>
        /// Rebuilds the comma-separated id list so that only parsed integers reach the criteria
        /// text. Example: " 7, ,007," splits into " 7", " " and "007". The blank part is skipped,
        /// and the result is "7,7". A non-numeric part makes Int64.Parse throw, and the caller's
        /// catch rolls back and rethrows. Null or empty input yields an empty string.
        /// </summary>
        private static string ToIdList(string ids)
        {
            StringBuilder list = new StringBuilder();
            foreach (string part in (ids ?? String.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string trimmed = part.Trim();
                if (trimmed.Length == 0)
                    continue;
                long id = Int64.Parse(trimmed, NumberStyles.Integer, CultureInfo.InvariantCulture);
                if (list.Length > 0)
                    list.Append(',');
                list.Append(id.ToString(CultureInfo.InvariantCulture));
            }
            return list.ToString();
        }

        /// <summary>
        /// Uploads the file named by m_Filename from WorkingPath under the same name. The file is
        /// read as text and re-encoded as UTF-8 bytes. The reader drops the byte-order mark the
        /// writer emitted, and GetBytes does not add it back. Any exception is written to the event
        /// log and not rethrown, so the caller gets no failure signal.
        /// </summary>
        private void FTP()
        {
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://comm4.transwide.com/" + m_Filename);
                request.Timeout = 25000; // 25sec
                request.Method = WebRequestMethods.Ftp.UploadFile;

                request.Credentials = new NetworkCredential("FTP_USERNAME", "FTP_PASSWORD");
                // Passive mode and no keep-alive: each upload opens and closes its own control
                // connection.
                request.UsePassive = true;
                request.KeepAlive = false;

                //load the file
                System.IO.StreamReader sourceStream = new System.IO.StreamReader(WorkingPath + "\\" + m_Filename);
                byte[] fileContents = Encoding.UTF8.GetBytes(sourceStream.ReadToEnd());
                sourceStream.Close();
                // ContentLength is the re-encoded byte count, which can differ from the file's
                // length on disk by the dropped byte-order mark.
                request.ContentLength = fileContents.Length;

                //upload file
                System.IO.Stream requestStream = request.GetRequestStream();
                requestStream.Write(fileContents, 0, fileContents.Length);

                requestStream.Close();

                //release the resources of the response.
                FtpWebResponse response1 = (FtpWebResponse)request.GetResponse();
                if (!BOLibrary.SendExportChecked)
                {
                    MessageBox.Show("Upload File Complete - " + response1.StatusDescription);
                }

                response1.Close();
            }

            catch (Exception ex)
            {
                Event _event = new Event();
                _event.ApplicationName = BOLibrary.CurrentApplication.ToString();
                _event.Department = BOLibrary.CurrentDepartment;
                _event.Description = "Transwide Export";
                _event.EventDate = DateTime.Now;
                _event.Host = System.Net.Dns.GetHostEntry("LocalHost").HostName;
                _event.EventType = System.Diagnostics.EventLogEntryType.Error;
                _event.ExtraInfo = ex.Message;
                _event.Write();
            }
        }


        /// <summary>
        /// Writes one XML file for the order under WorkingPath and returns 1, which the caller adds
        /// to its total. The name follows Transwide_MM_dd_yyyy_HHmmss_Slot#&lt;Custom1&gt;.xml,
        /// using the local clock. Only the first order line's times and weights are read.
        /// </summary>
        private int ExportTransaction(Order order)
        {
            int count = 0;

            m_Filename = "Transwide_" + DateTime.Now.ToString("MM") + "_" + DateTime.Now.ToString("dd") + "_" + DateTime.Now.ToString("yyyy") + "_" + DateTime.Now.ToString("HHmmss") + "_Slot#" + order.Custom1.ToString() + ".xml";
            m_XmlExportWriter = new XmlTextWriter(WorkingPath + "\\" + m_Filename, Encoding.UTF8);

            m_XmlExportWriter.Formatting = Formatting.Indented;

            m_XmlExportWriter.WriteStartDocument();

            // The transaction opened here, by the first exported order only, is committed by
            // ExportTransactionsWithIDs after all orders, not by this method.
            if (!Engine.TransactionInProgress)
                Engine.BeginTransaction();


            // <Slot_update>
            m_XmlExportWriter.WriteStartElement("Slot_update");
            m_XmlExportWriter.WriteAttributeString("xsi:type", "Slot_update");
            m_XmlExportWriter.WriteAttributeString("xmlns", "uri:com.transwide.comm/twFormat/slot/update/v14");
            m_XmlExportWriter.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");

            // <Version>
            m_XmlExportWriter.WriteStartElement("version");
            m_XmlExportWriter.WriteString("V14");
            m_XmlExportWriter.WriteFullEndElement();

            //Event time
            m_XmlExportWriter.WriteStartElement("event_time");
            // Format "s" gives a sortable local time with no offset, unlike the timing elements
            // below, which append zzz.
            m_XmlExportWriter.WriteString(DateTime.Now.ToString("s"));
            m_XmlExportWriter.WriteFullEndElement();

            // <Contact>
            m_XmlExportWriter.WriteStartElement("contact");

            // <FirstName>
            m_XmlExportWriter.WriteStartElement("firstName");
            m_XmlExportWriter.WriteString("Bob");
            m_XmlExportWriter.WriteFullEndElement();

            // <LastName>
            m_XmlExportWriter.WriteStartElement("lastName");
            m_XmlExportWriter.WriteString("Smith");
            m_XmlExportWriter.WriteFullEndElement();

            m_XmlExportWriter.WriteFullEndElement();

            // <Action>
            m_XmlExportWriter.WriteStartElement("action");
            m_XmlExportWriter.WriteString("UPDATE");
            m_XmlExportWriter.WriteFullEndElement();

            // <Booking_Info>
            m_XmlExportWriter.WriteStartElement("booking_info");

            //<shipper>
            m_XmlExportWriter.WriteStartElement("shipper");

            //* <Ref>
            m_XmlExportWriter.WriteStartElement("ref");
            m_XmlExportWriter.WriteString("111");
            m_XmlExportWriter.WriteFullEndElement();

            // <Name> 
            m_XmlExportWriter.WriteStartElement("name");
            m_XmlExportWriter.WriteString(order.Department.Name);
            m_XmlExportWriter.WriteFullEndElement();

            m_XmlExportWriter.WriteFullEndElement();

            //<address>
            m_XmlExportWriter.WriteStartElement("address");

            //* <Ref>
            m_XmlExportWriter.WriteStartElement("ref");
            m_XmlExportWriter.WriteString("111");
            m_XmlExportWriter.WriteFullEndElement();

            // <Name> 
            m_XmlExportWriter.WriteStartElement("name");
            m_XmlExportWriter.WriteString(order.Department.Name);
            m_XmlExportWriter.WriteFullEndElement();

            m_XmlExportWriter.WriteFullEndElement();

            // <Location>
            m_XmlExportWriter.WriteStartElement("location");
            m_XmlExportWriter.WriteString("DELIVERY");
            m_XmlExportWriter.WriteFullEndElement();

            // <Date> 
            m_XmlExportWriter.WriteStartElement("date");
            // Only the date part of Finish_DateTime goes here; the full time with offset goes in
            // left_at.
            m_XmlExportWriter.WriteString(order.Finish_DateTime.ToString("yyyy-MM-dd"));
            m_XmlExportWriter.WriteFullEndElement();

            // <SlotRef>
            m_XmlExportWriter.WriteStartElement("slotRef");
            m_XmlExportWriter.WriteString(order.Custom1.ToString()); //use slotID from electronic booking
            m_XmlExportWriter.WriteFullEndElement();

            // <resourceCode>
            m_XmlExportWriter.WriteStartElement("resourceCode");
            // Indentation is off only while the empty value and its closing tag are written, then
            // restored for the rest of the file.
            m_XmlExportWriter.Formatting = Formatting.None;
            m_XmlExportWriter.WriteString(String.Empty);
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.Formatting = Formatting.Indented;

            m_XmlExportWriter.WriteFullEndElement();

            //<Booking Execution>
            m_XmlExportWriter.WriteStartElement("booking_execution");
            m_XmlExportWriter.WriteAttributeString("handle", "false");

            //<ArrivedAt
            m_XmlExportWriter.WriteStartElement("arrived_at");

            //<Timing>
            m_XmlExportWriter.WriteStartElement("timing");
            // The escaped colons stay literal rather than becoming the culture's time separator,
            // and zzz appends the local offset such as +01:00.
            m_XmlExportWriter.WriteString(
                order.Lines[0].S1_Datetime.ToString(@"yyyy-MM-ddTHH\:mm\:sszzz"));
            m_XmlExportWriter.WriteFullEndElement();

            // <information>
            m_XmlExportWriter.WriteStartElement("information");
            m_XmlExportWriter.WriteString(order.Custom2.ToString()); // this is the info that comes in at the electronic booking level
            m_XmlExportWriter.WriteFullEndElement();

            // <Weight>
            //<GrossWeight>
            m_XmlExportWriter.WriteStartElement("grossWeight");
            // Quantity
            m_XmlExportWriter.WriteStartElement("quantity");
            // "#####0" rounds to a whole number with no group separators, so 12345.6 becomes
            // 12346.
            m_XmlExportWriter.WriteString(order.Lines[0].S1_Weight.ToString("#####0"));
            m_XmlExportWriter.WriteFullEndElement();

            // Unit                    
            m_XmlExportWriter.WriteStartElement("unit");
            m_XmlExportWriter.WriteString("lb"); 
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteFullEndElement();

            //<NetWeight>
            m_XmlExportWriter.WriteStartElement("netWeight");
            // Quantity
            m_XmlExportWriter.WriteStartElement("quantity");
            // The first line's Net value is written as the net weight in both arrived_at and
            // left_at.
            m_XmlExportWriter.WriteString(order.Lines[0].Net.ToString("#####0"));
            m_XmlExportWriter.WriteFullEndElement();

            // Unit                    
            m_XmlExportWriter.WriteStartElement("unit");
            m_XmlExportWriter.WriteString("lb"); 
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteFullEndElement();

            m_XmlExportWriter.WriteFullEndElement();


            // <LeftAt>
            m_XmlExportWriter.WriteStartElement("left_at");

            //<Timing>
            m_XmlExportWriter.WriteStartElement("timing");
            // Departure time is the order's Finish_DateTime, while arrival above came from the
            // first line's S1_Datetime.
            m_XmlExportWriter.WriteString(
                order.Finish_DateTime.ToString(@"yyyy-MM-ddTHH\:mm\:sszzz"));
            m_XmlExportWriter.WriteFullEndElement();

            // <information>
            m_XmlExportWriter.WriteStartElement("information");
            m_XmlExportWriter.WriteString(String.Empty);
            m_XmlExportWriter.WriteFullEndElement();

            // <Weight>

            //<GrossWeight>
            m_XmlExportWriter.WriteStartElement("grossWeight");
            // Quantity
            m_XmlExportWriter.WriteStartElement("quantity");
            // Departure gross weight uses S2_Weight, where arrival used S1_Weight.
            m_XmlExportWriter.WriteString(order.Lines[0].S2_Weight.ToString("#####0"));
            m_XmlExportWriter.WriteFullEndElement();

            // Unit                    
            m_XmlExportWriter.WriteStartElement("unit");
            m_XmlExportWriter.WriteString("lb");  
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteFullEndElement();

            //<NetWeight>
            m_XmlExportWriter.WriteStartElement("netWeight");
            // Quantity
            m_XmlExportWriter.WriteStartElement("quantity");
            m_XmlExportWriter.WriteString(order.Lines[0].Net.ToString("#####0"));
            m_XmlExportWriter.WriteFullEndElement();

            // Unit                    
            m_XmlExportWriter.WriteStartElement("unit");
            m_XmlExportWriter.WriteString("lb");
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteFullEndElement();

            m_XmlExportWriter.WriteFullEndElement();


            // <executionComments>
            m_XmlExportWriter.WriteStartElement("execution_comments");
            m_XmlExportWriter.WriteString(String.Empty);
            m_XmlExportWriter.WriteFullEndElement();



            // These close booking_execution and then Slot_update, the last two open elements.
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteFullEndElement();

            m_XmlExportWriter.WriteEndDocument();
            // Closing flushes and releases the file, so FTP can open it right after this returns.
            m_XmlExportWriter.Close();

            count++;

            return count;
        }

        /// <summary>
        /// Inserts one ExportedData row, stamps every order in the collection with its new id, and
        /// saves the collection. The insert and SELECT SCOPE_IDENTITY() run as one batch, so the
        /// value returned is the identity generated by this insert in this scope.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // Doubling single quotes stops a quote in the name, for example one from Custom1, from
            // ending the SQL string literal: O'Neil becomes O''Neil.
            string safeFilename = (m_Filename ?? String.Empty).Replace("'", "''");
            // Dates use the invariant yyyy-MM-ddTHH:mm:ss form so the SQL text does not depend on
            // the machine's culture.
            string lastInsertedId = Engine.ExtecuteSQLReturnResult(@"INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName,
                                                                ExportType) VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) +
                    "'," + m_UserId.ToString() + ",'" + safeFilename + @"','Transwide') SELECT SCOPE_IDENTITY()");

            foreach (Order order in colOrders)
                order.ExportedID = Convert.ToInt32(lastInsertedId);

            // The new ExportedID values are saved inside the still-open transaction that the
            // caller commits.
            colOrders.WriteCollection();
        }

    }
}
