/*
 * Connects a moisture reader to a serial port and turns each text reply it sends into state on the
 * reader object. When data arrives, SerialPort_DataReceived waits, drains the port buffer and
 * passes the text to the static ReadReply. ReadReply chooses a branch by the reader's class or by
 * the reply's prefix, and may import products into the database. DataReceived is raised only when
 * ReadReply reports a reading. Start must run first, because it sets the reader that ReadReply
 * updates. A write timeout logs to a file and restarts the device by calling Stop and then Start.
 */
using System;
using System.IO.Ports;
using System.Timers;
using System.Threading;
using System.Text.RegularExpressions;
using System.IO;

using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using TelreTia.Common.Editors;
using TelreTia.Devices;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    /// <summary>
    /// m_SerialPort, m_Status and Device are not declared here, so they come from
    /// HardwareSerialCommunicator.
    /// </summary>
    public class MoistureReaderHardwareSerialCommunicator : HardwareSerialCommunicator
    {
        #region Declarations
        /// <summary>
        /// Set in Start by casting Device with "as", so it is null when Device is not a
        /// MoistureReader.
        /// </summary>
        private MoistureReader m_MoistureReader;
        private MoistureReaderClass m_MoistureReaderClass;
        #endregion
        #region Events
        public override event EventHandler DataReceived;
        public override event EventHandler DataSent;
        #endregion
        #region Start()
        /// <summary>
        /// The reader is cast before base.Start, so it is already in place for any reply handled
        /// after the base has started.
        /// </summary>
        public override void Start()
        {
            m_MoistureReader = Device as MoistureReader;
            base.Start();
        }
        #endregion
        #region Stop()
        public override void Stop()
        {
            // The status is marked Disconnected before the base stops, and RestartDevice relies on
            // this when it calls Stop.
            m_Status = DeviceStatus.Disconnected;
            base.Stop();
        }
        #endregion
        #region SendCommand()
        /// <summary>
        /// Writes without checking whether the port is open, then blocks the caller for 500 ms to
        /// give the reader time to answer.
        /// </summary>
        public void SendCommand(string command)
        {
            m_SerialPort.Write(command);
            Thread.Sleep(500);
        }
        #endregion
        #region Read()
        public override object Read()
        {
            // Returns whatever the port holds at this moment, which may be an empty string.
            return m_SerialPort.ReadExisting();
        }
        #endregion
        #region Write()
        public override void Write(object objectToWrite)
        {
            try
            {
                // When the port is closed the write is skipped and nothing is reported.
                if (m_SerialPort.IsOpen)
                {
                    m_SerialPort.Write(objectToWrite.ToString());
                }
            }
            catch (TimeoutException)
            {
                // Only a timeout leads to a restart. Any other exception reaches the caller.
                RestartDevice();
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // Unlike Write(object), this overload neither checks the port nor catches exceptions.
            m_SerialPort.Write(buffer, offset, count);
        }
        #endregion
        #region SerialPort_DataReceived()
        protected override void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Waits one second so that more of the reply has reached the buffer before
            // ReadExisting drains it.
            Thread.Sleep(1000);
            String data = m_SerialPort.ReadExisting();

            if (ReadReply(m_MoistureReader, data) && DataReceived != null) DataReceived(this, new EventArgs());
        }

        /// <summary>
        /// Takes one reply of the reader into it; true when the reply is a reading the reader's
        /// listeners are told of. The TCP/IP communicator reads its replies here too.
        /// </summary>
        internal static bool ReadReply(MoistureReader m_MoistureReader, String data)
        {
            bool reading = false;
            // An empty reply changes nothing and returns false.
            if (data != string.Empty)
            {
                // The branches are tried in order and the first match wins. The reader's class is
                // checked before any reply prefix.
                if (m_MoistureReader.Class == "Perten AM 5200-A")
                {
                    string[] moistureReaderData = data.Split('\t');
                    // A reply needs at least eight tab-separated fields. The eighth field, at
                    // index 7, is stored as the serial number.
                    if (moistureReaderData.Length > 7)
                    {
                        m_MoistureReader.SerialNumber = moistureReaderData[7];
                        m_MoistureReader.MoistureReaderStatus = MoistureReaderStatuses.Connected;
                        m_MoistureReader.Stability = 1;

                        m_MoistureReader.CommandResults = data;

                        reading = true;
                    }
                }
                else if (data.StartsWith("DICKEY-john,"))
                {
                    // An identity reply holds make, model, software version and serial in its
                    // first four fields. It marks the reader connected but leaves reading false,
                    // so no event is raised.
                    string[] moistureReaderData = data.Split(',');
                    m_MoistureReader.Make = moistureReaderData[0];
                    m_MoistureReader.Model = moistureReaderData[1];
                    m_MoistureReader.SoftwareVersion = moistureReaderData[2];
                    m_MoistureReader.SerialNumber = moistureReaderData[3];
                    m_MoistureReader.MoistureReaderStatus = MoistureReaderStatuses.Connected;
                    m_MoistureReader.Stability = 1;
                }
                else if (data.StartsWith("                ,"))
                {
                    // Replies that start with a run of spaces and a comma carry the serial at
                    // index 9, the tenth field.
                    string[] moistureReaderData = data.Split(',');
                    m_MoistureReader.SerialNumber = moistureReaderData[9];
                    m_MoistureReader.MoistureReaderStatus = MoistureReaderStatuses.Connected;
                    m_MoistureReader.Stability = 1;
                    m_MoistureReader.CommandResults = data;

                    reading = true;
                }
                else if (data.StartsWith("NUM PRODUCTS INSTALLED:"))
                {
                    // The first row gives the installed count after its last colon. It is kept as
                    // text and is not checked against the rows.
                    string[] rows = Regex.Split(data, "\r\n");
                    //First value is number of installed products
                    string numOfinstalledProds = rows[0].Substring(rows[0].LastIndexOf(':') + 1);
                    int numOfInserted = 0;
                    int numOfSkipped = 0;
                    foreach (string productRow in rows)
                    {
                        //There is no insert operation for Products when there is one with the same name
                        string[] productData = productRow.Split(',');
                        // Only rows with exactly three fields count, read as id, name and issue.
                        // For example, "12, Wheat ,3" gives the name "Wheat" and the remarks "...
                        // ID: 12 ISSUE#: 3.".
                        if (productData.Length == 3)
                        {
                            // Single quotes in the name are doubled before it goes into the
                            // filter. A product is written only when no row with that name exists;
                            // otherwise it counts as skipped.
                            if (DBAccess.GetCount("Products", "Name = '" + productData[1].Trim().Replace("'", "''") + "'") == 0)
                            {
                                Product anyProduct = new Product();
                                anyProduct.Name = productData[1].Trim();
                                anyProduct.Remarks = "PRODUCT IMPORTED FROM MOISTURE READER - ID: " + productData[0] + " ISSUE#: " + productData[2] + ".";
                                anyProduct.Company = BOLibrary.CurrentCompany;
                                anyProduct.RefNo = anyProduct.RefNo;
                                anyProduct.Unit = BOLibrary.CurrentMU;
                                anyProduct.UnitPrice = 0;
                                anyProduct.RecordCreated = System.DateTime.Now;
                                anyProduct.RecordEdited = System.DateTime.Now;
                                anyProduct.Category = ProductCategory.Derivative;
                                anyProduct.MinTotalPrice = 0;
                                anyProduct.VATPercent = 0;
                                anyProduct.CalcFormulaId = 0;
                                anyProduct.TaxExcise = 0;
                                anyProduct.HumidityPercent = 0;
                                anyProduct.PriceThreshold = 0;
                                anyProduct.Exportable = true;
                                anyProduct.UseThreshold = false;
                                anyProduct.AutoAddProduct = false;
                                anyProduct.AddProduct = false;
                                anyProduct.IncludeProduct = false;
                                anyProduct.Write();
                                numOfInserted++;
                            }
                            else
                            {
                                numOfSkipped++;
                            }
                        }
                    }
                    // The summary replaces CommandResults. No event is raised, because reading
                    // stays false.
                    m_MoistureReader.CommandResults = "NUMBER OF PRODUCTS FOUND: " + numOfinstalledProds + "\r\n" + "NUMBER OF PRODUCTS INSERTED: " + numOfInserted + "\r\n" + "NUMBER OF PRODUCTS SKIPPED: " + numOfSkipped;
            }
                else if (data.StartsWith("ERROR:"))
                {
                    // Keeps the text after the first colon, trimmed. Stability is set to 2 in both
                    // error branches and to 1 in the success branches.
                    m_MoistureReader.ErrorMessage = data.Substring(data.IndexOf(":") + 1).Trim();
                    m_MoistureReader.Stability = 2;
                }
                else if (data.StartsWith("Invalid Calibration Name ("))
                {
                    m_MoistureReader.ErrorMessage = data.Trim();
                    m_MoistureReader.Stability = 2;
                }
                else if (data.StartsWith("Prediction Starting.."))
                {
                    // Strips both labels and the line breaks to leave the ID. For example,
                    // "Prediction Starting...\r\nPredicting 42\r\n" becomes "42".
                    string id = data.Replace("Predicting ", string.Empty);
                    id = id.Replace("Prediction Starting...", string.Empty);
                    id = id.Replace("\r", string.Empty);
                    id = id.Replace("\n", string.Empty);
                    m_MoistureReader.MoistureID = id.Trim();
                }
                else
                {

                    // Any other reply is stored as it is, and false is returned.
                    m_MoistureReader.CommandResults = data;
                }

            }
            return reading;
        }
        #endregion
        #region RestartDevice()
        private string m_data = string.Empty;
        private void RestartDevice()
        {
            try
            {
                // Appends the device type, name and time, followed by a blank line, to a file in
                // the current directory. A failure here is ignored so that the restart still
                // happens.
                FileInfo saveFile = new FileInfo("Devices timeout.txt");
                StreamWriter newTask = saveFile.AppendText();
                newTask.WriteLine(Device.DeviceType + " " + Device.Name + " " + DateTime.Now);
                newTask.Write(newTask.NewLine);
                newTask.Close();
            }
            catch
            { }
            // Stop marks the device disconnected before the base stops, and Start casts Device
            // again before the base starts.
            Stop();

            Start();
        }
        #endregion
        #region ReadTimer_Elapsed()
        private void ReadTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
        }
        #endregion
    }
}
