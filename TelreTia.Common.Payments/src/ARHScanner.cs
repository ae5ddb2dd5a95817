/*
 * Runs one scan cycle on a Pr22 document reader and reports the name and document number read from
 * the document. The constructor subscribes to the device's connection, presence and scan-finished
 * events. On connection the first listed device is selected and a detection task starts. When a
 * document becomes present, a scan starts under white, UV and infrared light. When the scan
 * finishes, Analyze reads the MRZ and VIZ fields and raises DocumentRead. The running scan's
 * TaskControl is kept in m_ScanCtrl so that CloseScan can wait on it from a pool thread and then
 * clear it.
 */
using System;
using System.Collections.Generic;
using Pr22;
using Pr22.Processing;
using Pr22.Imaging;
using Pr22.Task;
using Pr22.Exceptions;
using Pr22.Util;
using Pr22.Events;

namespace TelreTia.Common.Payments
{
    public class ARHScanner
    {
        /// <summary>
        /// Result of the last successful engine analysis; each Analyze that gets past the engine
        /// call overwrites it.
        /// </summary>
        private Document m_AnalyzeResult;

        /// <summary>
        /// Raised once for each analysis that completes, with empty strings for whichever of the
        /// two fields was not found.
        /// </summary>
        public event DocumentScannerEventHandler DocumentRead;

        readonly DocumentReaderDevice m_PR = null;
        bool m_DeviceIsConnected = false;
        TaskControl m_ScanCtrl = null;

        /// <summary>
        /// Any exception while creating the device or subscribing is discarded, so m_PR may stay
        /// null and then no events arrive.
        /// </summary>
        public ARHScanner()
        {
            try
            {
                m_PR = new DocumentReaderDevice();
                m_PR.Connection += DeviceConnected;
                m_PR.PresenceStateChanged += DocumentStateChanged;
                m_PR.ScanFinished += ScanFinished;
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// Runs on the finalizer thread: it waits for a pending scan (only once a device was
        /// connected) before closing the device.
        /// </summary>
        ~ARHScanner()
        {
            if (m_DeviceIsConnected) CloseScan();
            if (m_PR != null) m_PR.Close();
        }

        private void DeviceConnected(object sender, ConnectionEventArgs e)
        {
            List<string> devices = DocumentReaderDevice.GetDeviceList();
            // Takes the first listed device; with an empty list, devices[0] throws inside this
            // event handler.
            m_PR.UseDevice(devices[0]);
            m_DeviceIsConnected = true;
            // The free-running detection task is what makes the device raise PresenceStateChanged,
            // which starts the scans.
            m_PR.Scanner.StartTask(FreerunTask.Detection());
        }

        private void DocumentStateChanged(object sender, DetectionEventArgs e)
        {
            // Only the Present state starts a scan; every other presence state is ignored.
            if (e.State == PresenceState.Present)
            {
                DocScannerTask task = new DocScannerTask();
                task.Add(Light.White);
                task.Add(Light.UV);
                task.Add(Light.Infra);

                // The control is kept so that CloseScan can wait for this scan to end.
                m_ScanCtrl = m_PR.Scanner.StartScanning(task, PagePosition.First);
            }
        }

        private void ScanFinished(object sender, PageEventArgs e)
        {
            // Analysis runs synchronously in the event handler, before the scan task is waited on.
            Analyze();

            Action closeScan = new Action(CloseScan);
            // Delegate BeginInvoke runs CloseScan on a thread-pool thread, and calling EndInvoke
            // in the callback completes that asynchronous call.
            closeScan.BeginInvoke(ar => closeScan.EndInvoke(ar), null);
        }

        private void Analyze()
        {
            EngineTask task = new EngineTask();

            task.Add(FieldSource.Mrz, FieldId.All);
            task.Add(FieldSource.Viz, FieldId.All);

            Page page;

            try
            {
                // Page 0 is the first scanned page; if it cannot be fetched, no event is raised.
                page = m_PR.Scanner.GetPage(0);
            }
            catch (Pr22.Exceptions.General) { return; }

            try
            {
                // If Analyze throws, there is nothing to report, and no DocumentRead event is
                // raised.
                m_AnalyzeResult = m_PR.Engine.Analyze(page, task);
            }
            catch (Pr22.Exceptions.General) { return; }

            List<FieldReference> fields = m_AnalyzeResult.GetFields();

            string name = string.Empty;
            string docNumber = string.Empty;

            for (int i = 0; i < fields.Count; i++)
            {
                try
                {
                    Field field = m_AnalyzeResult.GetField(fields[i]);

                    // Slots are index, field label plus AMID, value, and status; the matches below
                    // read only slots 1 and 2.
                    string[] values = new string[4];
                    values[0] = i.ToString();
                    values[1] = fields[i].ToString(" ") + GetAmid(field);
                    try
                    {
                        // A field with no string form raises InvalidParameter and is shown as a
                        // hex dump of its first 16 bytes; other errors leave values[2] null.
                        values[2] = field.GetBestStringValue();
                    }
                    catch (Pr22.Exceptions.InvalidParameter) { values[2] = PrintBinary(field.GetBinaryValue(), 0, 16); }
                    catch (Pr22.Exceptions.General) { }

                    try
                    {
                        values[3] = field.GetStatus().ToString();
                    }
                    catch (General) { }

                    // The match ignores case through ToUpper; if several fields match, the last
                    // one wins.
                    if (values[1].ToUpper() == "MRZ NAME") name = values[2];
                    if (values[1].ToUpper() == "MRZ DOCUMENTNUMBER") docNumber = values[2];
                }
                catch (General) { }
            }

            // Raised even when neither field matched, in which case both strings are empty.
            DocumentRead?.Invoke(this, new ARHScannerEventArgs(name, docNumber));
        }

        private void CloseScan()
        {
            try
            {
                // Blocks until the scan task ends; its errors are discarded, and the field is
                // cleared either way.
                if (m_ScanCtrl != null) m_ScanCtrl.Wait();
            }
            catch (Pr22.Exceptions.General) { }

            m_ScanCtrl = null;
        }

        /// <summary>
        /// Formats sz bytes from pos as hex, then as text where bytes outside 0x21–0x7E become
        /// 0x2E, padding past the array end; e.g. {0x41,0x00}, pos 0, sz 4 gives "41 00       A.
        /// ".
        /// </summary>
        string PrintBinary(byte[] arr, int pos, int sz)
        {
            string result = "";
            string asc = "";

            int i;
            for (i = pos; i < arr.Length && i < pos + sz; i++)
            {
                result = result + arr[i].ToString("X2") + " ";
                asc = asc + (char)(arr[i] >= 0x21 && arr[i] <= 0x7E ? arr[i] : 0x2E);
            }

            for (; i < pos + sz; i++)
            {
                result += "   ";
                asc += " ";
            }

            return result + asc;
        }

        string GetAmid(Field field)
        {
            try
            {
                // Any General error while reading the child value gives an empty string instead.
                return (string)field.ToVariant().GetChild(unchecked((int)0xD000000E), 0);
            }
            catch (General) { return string.Empty; }
        }
    }

    /// <summary>
    /// Immutable pair of the name and document number read by one analysis.
    /// </summary>
    public class ARHScannerEventArgs : EventArgs
    {
        private string m_Name = string.Empty;
        private string m_DocumentNumber = string.Empty;

        public ARHScannerEventArgs(string name, string documentNumber)
        {
            m_Name = name;
            m_DocumentNumber = documentNumber;
        }

        public string Name { get { return m_Name; } }
        public string DocumentNumber { get { return m_DocumentNumber; } }
    }
}
