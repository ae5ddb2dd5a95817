/*
 * Appends one timestamped message per call to a per-device XML log file in a Logs folder under the
 * application's base directory, using a separate typed DataSet class for each device kind. Each
 * method builds the file path from the sender's Name and the current date, creates the folder if
 * needed, loads any existing file with its schema, adds a row holding EventDate and Message, and
 * writes the whole DataSet back with its schema. The terminal, batch controller, batcher and RFID
 * methods trim old rows before writing, while the card reader and radiation monitor methods keep
 * every row. The terminal row limit comes from the shared static TerminalLogSize.
 */
using System;

using TelreTia.Devices.Common;
using System.Data;
using System.IO;

namespace TelreTia.Devices.Controller
{
    public class CTLLibrary
    {
        public static Devices Devices = new Devices();
        /// <summary>
        /// Row limit for terminal log files, read on every LogTerminalWeighingInfo call; it stays 0
        /// until other code assigns it.
        /// </summary>
        public static int TerminalLogSize; 
        
        public static void LogTerminalWeighingInfo(Terminal sender, string weighingInfo)
        {
            string LogFolderPath = AppDomain.CurrentDomain.BaseDirectory + "\\Logs\\";
            // Sender name, a space and year.month, so each terminal gets one file per calendar
            // month and a new file starts when the month changes.
            string logFilePath = LogFolderPath + sender.Name + " " + DateTime.Now.ToString("yyyy.MM") + ".Log";
            DirectoryInfo LogDirectory = new DirectoryInfo(LogFolderPath);
            if (!LogDirectory.Exists)
                LogDirectory.Create();
            TerminalLog terminalLog = new TerminalLog();
            if (File.Exists(logFilePath))
                terminalLog.ReadXml(logFilePath, System.Data.XmlReadMode.ReadSchema);
            DataRow row = terminalLog.Tables[0].NewRow();
            row["EventDate"] = DateTime.Now;
            row["Message"] = weighingInfo;
            terminalLog.Tables[0].Rows.Add(row);
            // Any exception while trimming is swallowed, so the new row is still written out
            // below.
            try
            {
                // Trims the oldest rows until TerminalLogSize remain. If the table has 5 rows and
                // TerminalLogSize is 3, the first two rows are removed. A count at or below the
                // size gives zero or a negative number, and the loop does not run. The program
                // sets TerminalLogSize from the device manager settings before devices start.
                int rowsToDelete = terminalLog.Tables[0].Rows.Count - CTLLibrary.TerminalLogSize;
                for (int i = 0; i < rowsToDelete; i++)
                    terminalLog.Tables[0].Rows[0].Delete();
            }
            catch (Exception)
            {
            }

            // Replaces the file with the full DataSet; this write is outside any try, so IO errors
            // reach the caller, unlike in the batch controller, batcher, card reader and radiation
            // monitor methods.
            terminalLog.WriteXml(logFilePath, System.Data.XmlWriteMode.WriteSchema);
        }

        public static void LogRFIDWeighingInfo(RFID sender, string weighingInfo)
        {
            string LogFolderPath = AppDomain.CurrentDomain.BaseDirectory + "\\Logs\\";
            // Uses year.month.day, so RFID logs roll over daily rather than monthly like the other
            // device logs.
            string logFilePath = LogFolderPath + sender.Name + " " + DateTime.Now.ToString("yyyy.MM.dd") + ".Log";
            // Index of the next row to examine; it advances only past rows that are kept, and a
            // deleted row is not stepped over.
            int currentRow = 0;

            DirectoryInfo LogDirectory = new DirectoryInfo(LogFolderPath);
            if (!LogDirectory.Exists)
                LogDirectory.Create();

            RFIDLog rfidLog = new RFIDLog();
            if (File.Exists(logFilePath))
                rfidLog.ReadXml(logFilePath, System.Data.XmlReadMode.ReadSchema);
            DataRow row = rfidLog.Tables[0].NewRow();
            row["EventDate"] = DateTime.Now;
            row["Message"] = weighingInfo;
            rfidLog.Tables[0].Rows.Add(row);
            try
            {
                // The RFID limit is a fixed 1000 rows rather than TerminalLogSize.
                int rowsToDelete = rfidLog.Tables[0].Rows.Count - 1000;
                // Runs exactly rowsToDelete passes, and each pass either deletes the row at
                // currentRow or steps past it, so rows at the front that contain "WEIGHING:" are
                // kept. With 1003 rows whose first two are weighing rows, the three passes skip
                // row 0, skip row 1 and delete one row, leaving 1002.
                for (int i = 0; i < rowsToDelete; i++)
                {
                    // Contains is a case-sensitive ordinal substring test, so "weighing:" in lower
                    // case does not protect a row.
                    if (!rfidLog.Tables[0].DefaultView[currentRow].Row["Message"].ToString().Contains("WEIGHING:"))
                        rfidLog.Tables[0].Rows[currentRow].Delete();
                    else
                        currentRow++;
                }
            }
            catch (Exception)
            {
            }

            // As in the terminal method, a failed write is not caught here and propagates.
            rfidLog.WriteXml(logFilePath, System.Data.XmlWriteMode.WriteSchema);
        }
        
        public static void LogBatchControllerInfo(BatchController sender, string weighingInfo)
        {
            // The outer catch ignores failures in path building, folder creation, reading or
            // writing, so a logging error never reaches the caller and that entry is simply not
            // saved.
            try
            {
                string LogFolderPath = AppDomain.CurrentDomain.BaseDirectory + "\\Logs\\";

                // One file per batch controller per calendar month.
                string logFilePath = LogFolderPath + sender.Name + " " + DateTime.Now.ToString("yyyy.MM") + ".Log";
                DirectoryInfo LogDirectory = new DirectoryInfo(LogFolderPath);
                if (!LogDirectory.Exists)
                    LogDirectory.Create();
              
                BatchControllerLog batchControllerLog = new BatchControllerLog();

                if (File.Exists(logFilePath))
                    batchControllerLog.ReadXml(logFilePath, System.Data.XmlReadMode.ReadSchema);
                DataRow row = batchControllerLog.Tables[0].NewRow();
                row["EventDate"] = DateTime.Now;
                row["Message"] = weighingInfo;
                batchControllerLog.Tables[0].Rows.Add(row);
                try
                {
                    // Fixed cap of 100 rows, with the oldest rows removed first; with 101 rows
                    // after the insert, one row is removed.
                    int rowsToDelete = batchControllerLog.Tables[0].Rows.Count - 100;
                    for (int i = 0; i < rowsToDelete; i++)
                        batchControllerLog.Tables[0].Rows[0].Delete();
                }
                catch (Exception)
                {
                }

                batchControllerLog.WriteXml(logFilePath, System.Data.XmlWriteMode.WriteSchema);
            }
            catch (Exception)
            {
            }
        }

        public static void LogBatcherInfo(Batcher sender, string weighingInfo)
        {
            // Same flow and error handling as LogBatchControllerInfo, with the same fixed 100-row
            // cap.
            try
            {
                string LogFolderPath = AppDomain.CurrentDomain.BaseDirectory + "\\Logs\\";
                string logFilePath = LogFolderPath + sender.Name + " " + DateTime.Now.ToString("yyyy.MM") + ".Log";
                DirectoryInfo LogDirectory = new DirectoryInfo(LogFolderPath);
                if (!LogDirectory.Exists)
                    LogDirectory.Create();

                BatcherLog batcherLog = new BatcherLog();
                if (File.Exists(logFilePath))
                    batcherLog.ReadXml(logFilePath, XmlReadMode.ReadSchema);
                DataRow row = batcherLog.Tables[0].NewRow();
                row["EventDate"] = DateTime.Now;
                row["Message"] = weighingInfo;
                batcherLog.Tables[0].Rows.Add(row);
                try
                {
                    // With 100 rows or fewer, rowsToDelete is zero or negative and nothing is
                    // removed.
                    int rowsToDelete = batcherLog.Tables[0].Rows.Count - 100;
                    for (int i = 0; i < rowsToDelete; i++)
                        batcherLog.Tables[0].Rows[0].Delete();
                }
                catch (Exception)
                {
                }

                batcherLog.WriteXml(logFilePath, System.Data.XmlWriteMode.WriteSchema);
            }
            catch (Exception)
            {
            }
        }

        public static void LogCardReaderInfo(CardReader sender, string message)
        {
            // No trimming step follows, so each monthly card reader file keeps every message added
            // during that month.
            try
            {
                string LogFolderPath = AppDomain.CurrentDomain.BaseDirectory + "\\Logs\\";
                string logFilePath = LogFolderPath + sender.Name + " " + DateTime.Now.ToString("yyyy.MM") + ".Log";
                DirectoryInfo LogDirectory = new DirectoryInfo(LogFolderPath);
                if (!LogDirectory.Exists)
                    LogDirectory.Create();

                CardReaderLog cardReaderLog = new CardReaderLog();
                if (File.Exists(logFilePath))
                    cardReaderLog.ReadXml(logFilePath, XmlReadMode.ReadSchema);
                DataRow row = cardReaderLog.Tables[0].NewRow();
                row["EventDate"] = DateTime.Now;
                row["Message"] = message;
                cardReaderLog.Tables[0].Rows.Add(row);
                // Writes right after adding the row; any failure is ignored by the catch below.
                cardReaderLog.WriteXml(logFilePath, System.Data.XmlWriteMode.WriteSchema);
            }
            catch (Exception)
            {
            }
        }

        public static void LogRadiationMonitorInfo(RadiationMonitor sender, string message)
        {
            // Same pattern as the card reader method, with monthly files, no row cap and all
            // exceptions ignored.
            try
            {
                string LogFolderPath = AppDomain.CurrentDomain.BaseDirectory + "\\Logs\\";

                string logFilePath = LogFolderPath + sender.Name + " " + DateTime.Now.ToString("yyyy.MM") + ".Log";
                DirectoryInfo LogDirectory = new DirectoryInfo(LogFolderPath);
                if (!LogDirectory.Exists)
                    LogDirectory.Create();

                RadiationMonitorLog radiationMonitorLog = new RadiationMonitorLog();
                if (File.Exists(logFilePath))
                    radiationMonitorLog.ReadXml(logFilePath, XmlReadMode.ReadSchema);
                DataRow row = radiationMonitorLog.Tables[0].NewRow();
                row["EventDate"] = DateTime.Now;
                row["Message"] = message;
                radiationMonitorLog.Tables[0].Rows.Add(row);
                // Rewrites the whole file on each call, so the cost grows with the number of rows
                // already logged that month.
                radiationMonitorLog.WriteXml(logFilePath, System.Data.XmlWriteMode.WriteSchema);
            }
            catch (Exception)
            {
            }
        }
    }
}
