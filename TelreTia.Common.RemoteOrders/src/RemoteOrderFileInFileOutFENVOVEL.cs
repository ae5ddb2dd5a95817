/*
 * Imports fixed-width order files into ExternalOrder records and writes fixed-width weighing
 * results back, moving files between the WorkingPath and WorkingPathEx folders and a local staging
 * folder. A 10-second timer drives both directions. Each tick reads the Buffer folder under a
 * flag, then starts a worker thread that moves incoming files into Buffer, pushes outgoing files
 * to WorkingPathEx, and refills Buffer in batches. ReadRemoteOrders slices each line using the
 * Fields queue that BuildFields lays out, writes one record per line, and then files the source
 * under Succeded\In or Failed. EndWeighing writes a result file into the local root, where the
 * next transfer picks it up, and archives a copy under Succeded\Out.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AppManagement;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.RemoteOrders
{
	public class RemoteOrderFileInFileOutFENVOVEL : RemoteOrder
	{
		/// <summary>
		/// GetCurrentThreadId returns the operating-system thread id, which is the value
		/// ProcessThread.Id reports, so the id stored here can be matched in ThreadAlreadyRunning.
		/// </summary>
		[DllImport("Kernel32", EntryPoint = "GetCurrentThreadId", ExactSpelling = true)]
		public static extern int GetCurrentWin32ThreadId();

        /// <summary>
        /// Ticks every 10000 ms. System.Timers raises Elapsed on pool threads, so a slow tick can
        /// overlap the next one.
        /// </summary>
        private System.Timers.Timer m_NewFileTimer = new System.Timers.Timer(10000);
		/// <summary>
		/// Local staging root, which holds the Buffer, Failed and Succeded subfolders. The
		/// constructor replaces it with WorkingPathEx when both shared paths are equal.
		/// </summary>
		private string m_LocalWorkingPath = System.AppDomain.CurrentDomain.BaseDirectory + @"ExternalOrders";

		/// <summary>
		/// Win32 id of the transfer worker currently running; 0 means none is recorded.
		/// </summary>
		private int executingThreadID = 0;
		/// <summary>
		/// Set to 1 while ReadRemoteOrders runs from a tick and back to 0 afterwards, changed only
		/// through Interlocked.
		/// </summary>
		private int m_Reading = 0;
		
		public RemoteOrderFileInFileOutFENVOVEL(Department department, bool importLocally) : base (department, importLocally)
		{

			// The local folder is created only when the two shared paths differ; when they are
			// equal, the shared folder itself becomes the staging root.
			if (!Directory.Exists(m_LocalWorkingPath) && WorkingPath != WorkingPathEx)
				Directory.CreateDirectory(m_LocalWorkingPath);
			ImportLocally = importLocally;
			if (WorkingPath == WorkingPathEx) m_LocalWorkingPath = WorkingPathEx;
            // The timer starts only when the staging root exists, so with no usable folder nothing
            // is ever polled.
            if (Directory.Exists(m_LocalWorkingPath) | WorkingPath == WorkingPathEx)
			{
				// Removing the handler before adding it keeps one subscription even if the same
				// handler is already attached.
				m_NewFileTimer.Elapsed -= new System.Timers.ElapsedEventHandler(NewFileTimer_Elapsed);
                m_NewFileTimer.Elapsed += new System.Timers.ElapsedEventHandler(NewFileTimer_Elapsed);
               
				m_NewFileTimer.Start();
			}
			
		}
		
		private void NewFileTimer_Elapsed(System.Object sender, System.Timers.ElapsedEventArgs e)
		{
			// CompareExchange sets the flag only if it was 0, so a tick that arrives while an
			// earlier read is running skips reading but still goes on to start a transfer.
			if (ImportLocally && Interlocked.CompareExchange(ref m_Reading, 1, 0) == 0)
			{
				try
				{
					ReadRemoteOrders();
				}
				finally
				{
					// Resetting in finally keeps an exception from blocking all later reads.
					Interlocked.Exchange(ref m_Reading, 0);
				}
			}
			// A worker starts on every tick only when the paths differ; with equal paths the files
			// are already in place.
			if (WorkingPathEx != WorkingPath)
			{
				ThreadStart theWorker = new ThreadStart(this.TransferExternalOrders);
				Thread workerThread = new Thread(theWorker);
				workerThread.Name = "TransferExternalOrders Thread";
                workerThread.Start();                
			}
			
		}
		
		/// <summary>
		/// Determines weather current thread alread running in this process
		/// </summary>
		private bool ThreadAlreadyRunning(int win32ThreadID)
		{
			// Scans the process's OS threads for the recorded id; a stored 0 matches only if some
			// thread reports id 0.
			foreach (ProcessThread thr in Process.GetCurrentProcess().Threads)
			{
				if (thr.Id == win32ThreadID)
				return true;
			}
			return false;
		}
		
		private void TransferExternalOrders()
		{
			try
			{
                Debug.WriteLine("Threads count: " + Process.GetCurrentProcess().Threads.Count.ToString());
				// A new worker starts on every tick. This check stops it while the previous worker
				// is still running; a worker clears its recorded Win32 thread id when it ends.
				if (ThreadAlreadyRunning(executingThreadID)) return;
				executingThreadID = GetCurrentWin32ThreadId();

				int count = 0;

				if (ImportLocally)
				{
					DirectoryInfo inputDirInfo = new DirectoryInfo(this.WorkingPath);
					FileInfo[] inputFiles = inputDirInfo.GetFiles("*" + this.InExtension);
					foreach (FileInfo fi in inputFiles)
					{
						try
						{
							// File.Move throws when the target name already exists in Buffer, so
							// such a file stays in the shared folder and falls into the failure
							// count.
							File.Move(fi.FullName, m_LocalWorkingPath + @"\Buffer\" + fi.Name);
						}
						catch
						{
							// Failures are counted across the whole loop: the first five are
							// skipped, the sixth ends it, and the remaining files wait for a later
							// tick.
							if (count < 5)
							{
								count += 1;
								continue;
							}
							break;
						}
					}	
				}

				DirectoryInfo localWorkingDirInfo = new DirectoryInfo(m_LocalWorkingPath);
				FileInfo[] localWorkingFiles = localWorkingDirInfo.GetFiles("*" + this.OutExtension);
				
				count = 0;

				foreach (FileInfo fi in localWorkingFiles)
				{
					try
					{
						// The copy overwrites, and the source is deleted only once both files
						// exist, so a failed copy leaves the file to be retried.
						File.Copy(fi.FullName, this.WorkingPathEx + @"\" + fi.Name, true);
						if (File.Exists(fi.FullName) && File.Exists(this.WorkingPathEx + @"\" + fi.Name))
							File.Delete(fi.FullName);
					}
					catch
					{
						if (count < 5)
						{
							count += 1;
							continue;
						}
						break;
					}

				}
				
				DirectoryInfo localBufferWorkingDirInfo = new DirectoryInfo(m_LocalWorkingPath + @"\Buffer");
				if (!localBufferWorkingDirInfo.Exists)
					localBufferWorkingDirInfo.Create();
				FileInfo[] localWorkingBufferFiles = localBufferWorkingDirInfo.GetFiles("*" + this.InExtension);

				count = 0;
				// Buffer is refilled only when it is empty, and with at most 50 files, so each
				// read handles a bounded batch; for example, 120 waiting files are drained over
				// three refills.
				if (localWorkingBufferFiles.Length == 0)
				{
					int transferredFiles = 0;
					DirectoryInfo localWorkingDir = new DirectoryInfo(m_LocalWorkingPath);
					FileInfo[] localWorkingFile = localWorkingDir.GetFiles("*" + this.InExtension);
					foreach (FileInfo fi in localWorkingFile)
					{
						if (transferredFiles >= 50) break;
						try
						{
							File.Move(fi.FullName, m_LocalWorkingPath + @"\Buffer\" + fi.Name);
							transferredFiles += 1;
						}
						catch
						{
							if (count < 5)
							{
								count += 1;
								continue;
							}
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Only the exception message is logged; the worker then ends and the next tick
				// retries.
				ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface G", "Error at files transfer", ex.Message, BOLibrary.CurrentDepartment, null, string.Empty);
			}
			finally
			{
				// Only the thread that recorded the id clears it; a worker that returned early
				// holds a different id and leaves it alone.
				if (executingThreadID != 0 && executingThreadID == GetCurrentWin32ThreadId())
					executingThreadID = 0;
			}
		}
		
		public override void ReadRemoteOrders()
		{
			bool succeeded = false;
			TextReader sr = null;
			// The lock covers the try, catch and finally, but not the OnNewRemoteOrders call after
			// them, so event handlers run outside it.
			lock (Fields)
			try
			{
				System.Threading.Thread.Sleep(100);
				DirectoryInfo localBufferWorkingDirInfo = new DirectoryInfo(m_LocalWorkingPath + @"\Buffer");
				if (!localBufferWorkingDirInfo.Exists)
					localBufferWorkingDirInfo.Create();

				DirectoryInfo localFailedDirInfo = new DirectoryInfo(m_LocalWorkingPath + @"\Failed");
				if (!localFailedDirInfo.Exists)
					localFailedDirInfo.Create();
				// The day folder sits beside Buffer, obtained by stripping "\Buffer" from the
				// buffer path.
				DirectoryInfo succededInDirectory = new DirectoryInfo(localBufferWorkingDirInfo.FullName.Replace(@"\Buffer", string.Empty) + @"\Succeded\In\" + DateTime.Now.ToString("yyyyMMdd"));
				if (!succededInDirectory.Exists)
					succededInDirectory.Create();
				// Fresh field objects are needed because values are appended character by
				// character below.
				Fields.Clear();
				BuildFields();
				FileInfo[] fi = localBufferWorkingDirInfo.GetFiles("*" + this.InExtension);
				foreach (FileInfo f in fi)
				{
					try
					{
                        // Files are read as Windows-1252 text, and EndWeighing writes output in
                        // the same encoding.
                        System.Text.Encoding enc = System.Text.Encoding.GetEncoding(1252);

                        sr = new StreamReader(f.FullName, enc);


						string data;
						while ((data = sr.ReadLine()) != null)
						{
							if (data == "\0" | string.IsNullOrEmpty(data))
								continue;
							char[] dt = data.ToCharArray();
							int index = 0;
							// Fields are consumed in queue order, each taking FieldLength
							// characters; a 50-character line fills OrderNo from 0–9, VehicleRegNo
							// from 10–19, OrderedQuantity from 20–31, TransporterValue from 32–43,
							// and gives ProductName characters 44–49 followed by 34 "?".
							foreach (RemoteOrderField rof in Fields)
							{
								for (int x = 1; x <= rof.FieldLength; x++)
								{
									try
									{
										rof.FieldValue += dt[index];
									}
									catch
									{
										rof.FieldValue += "?";
									}
									index += 1;
								}
								
							}
							// Each line is stored immediately, so rows written before a later
							// failing line remain even though the file moves to Failed.
							WriteToDatabase();
							Fields.Clear();
							BuildFields();
						}
						sr.Close();
						sr.Dispose();
						// Becomes true once any file completes, and stays true, so one event at
						// the end covers the whole batch.
						succeeded = true;
						// A name clash gets a timestamp suffix; hh is a 12-hour clock.
						if (new FileInfo(succededInDirectory.FullName + @"\" + f.Name).Exists)
							f.MoveTo(succededInDirectory.FullName + @"\" + f.Name + "." + DateTime.Now.ToString("ddMMyyyyhhmmss"));
						else
							f.MoveTo(succededInDirectory.FullName + @"\" + f.Name);
					}
					catch (Exception)
					{
						if (sr != null)
						{
							sr.Close();
							sr.Dispose();
						}
						Fields.Clear();
						BuildFields();
						if (new FileInfo(localFailedDirInfo.FullName + @"\" + f.Name).Exists)
							f.MoveTo(localFailedDirInfo.FullName + @"\" + f.Name + "." + DateTime.Now.ToString("ddMMyyyyhhmmss"));
						else
							f.MoveTo(localFailedDirInfo.FullName + @"\" + f.Name);
					}
				}
				
			}
			catch (Exception)
			{
			}
			finally
			{
				Fields.Clear();
				BuildFields();
			}
			if (succeeded)
				OnNewRemoteOrders();
		}

		/// <summary>
		/// Both extensions are set here, so they hold their values only after the first build.
		/// </summary>
		protected override void BuildFields()
		{
            InExtension = ".dat";
            OutExtension = ".dat";

            // The widths sum to 84 characters per input line, and the enqueue order is the column
            // order.
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderNo, 10, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.VehicleRegNo, 10, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderedQuantity, 12, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TransporterValue, 12, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductName, 40, PadDirection.PadRight));
		}

        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            // Doubling single quotes keeps the values inside the SQL string literals; a null
            // concatenates as an empty string.
            string safeGroupNumber = remoteOrderGroupNumber == null ? null : remoteOrderGroupNumber.Replace("'", "''");
            string safeOrderNumber = remoteOrderNumber == null ? null : remoteOrderNumber.Replace("'", "''");
            string sqlCondition = "GroupOrderNo = '" + safeGroupNumber + "' AND Processed < 2 AND RecordDeleted = 0 AND OrderNo = '" + safeOrderNumber + "' AND RecordStatus = 'N' AND RecordInfo = '1'";
            GenericCollection aExternalOrders = new GenericCollection("ExternalOrders");
            aExternalOrders.Criteria = sqlCondition;
            aExternalOrders.ReadCollection();

            ExternalOrder externalOrder = null;
            // Only the first match is used; with none, no fields change and null is returned.
            if (aExternalOrders.Count > 0)
                externalOrder = aExternalOrders[0] as ExternalOrder;
            else return null;
            
            this[RemoteOrderFields.RecordStatus].FieldValue = externalOrder.RecordStatus;
            this[RemoteOrderFields.RecordInfo].FieldValue = externalOrder.RecordInfo;
            // GroupOrderNo and LineNo both receive the order number.
            this[RemoteOrderFields.OrderNo].FieldValue = this[RemoteOrderFields.GroupOrderNo].FieldValue = this[RemoteOrderFields.LineNo].FieldValue = externalOrder.OrderNo;
            this[RemoteOrderFields.VehicleRegNo].FieldValue = externalOrder.VehicleRegNo;

            this[RemoteOrderFields.OrderedQuantity].FieldValue = externalOrder.OrderedQuantity.ToString();
            this[RemoteOrderFields.TransporterValue].FieldValue = externalOrder.Transport;
            this[RemoteOrderFields.ProductName].FieldValue = externalOrder.ProductName;
            externalOrder.Processed = ProcessStates.Processing;
            externalOrder.Write();
            
            OnNewRemoteOrders();
            return externalOrder;
        }
		
		protected override void ProcessOutput()
		{
			
		}
		
		public override bool EndWeighing(Order order)
		{
			OrderLine ordLine = order.Lines[0];
            
			string fileName = m_LocalWorkingPath + @"\" + DateTime.Now.ToString("yyyyMMddHHmmss") + this.OutExtension;
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding(1252);
            TextWriter tr = new StreamWriter(fileName, false, enc);
			
			// The output line is 74 characters with no line ending; PadRight never truncates, so a
			// longer value shifts every later column.
			tr.Write(order.ExternalOrder.OrderNo.Trim().PadRight(10, ' '));

            // "#####0" rounds to a whole number, so a net total of 1234.6 is written as "1235".
            tr.Write(order.Lines.TotalNet().ToString("#####0").PadRight(12, ' '));
			
            tr.Write(order.Lines[0].Tara.ToString("#####0").PadRight(12, ' '));
			tr.Write(order.Lines[0].TaraDateTime.ToString("yyyyMMddHHmmss").PadRight(14, ' '));

			tr.Write(order.Lines[0].Brut.ToString("#####0").PadRight(12, ' '));
			tr.Write(order.Lines[0].BrutDateTime.ToString("yyyyMMddHHmmss").PadRight(14, ' '));

			tr.Flush();
			tr.Close();
			// A new external order is not marked Processed here.
			if (!order.ExternalOrder.IsNew)
            {
                order.ExternalOrder.Processed = ProcessStates.Processed;
                order.ExternalOrder.Write();
                
            }
			OnNewRemoteOrders();

            try
            {
                DirectoryInfo localBufferWorkingDirInfo = new DirectoryInfo(m_LocalWorkingPath + @"\Buffer");
                DirectoryInfo succededOutDirectory = new DirectoryInfo(localBufferWorkingDirInfo.FullName.Replace(@"\Buffer", string.Empty) + @"\Succeded\Out\" + DateTime.Now.ToString("yyyyMMdd"));
                if (!succededOutDirectory.Exists)
                    succededOutDirectory.Create();
                // Removing the root leaves a leading backslash on the name, which joins the name
                // to the day folder.
                if (new FileInfo(succededOutDirectory.FullName + fileName.Replace(m_LocalWorkingPath, string.Empty)).Exists)
                    File.Copy(fileName, succededOutDirectory.FullName + fileName.Replace(m_LocalWorkingPath, string.Empty) + "." + DateTime.Now.ToString("ddMMyyyyhhmmss"));
                else
                    File.Copy(fileName, succededOutDirectory.FullName + fileName.Replace(m_LocalWorkingPath, string.Empty));

            }
            catch
            { }

			// Returns true even when archiving fails, because those errors are swallowed above.
			return true;
		}
		
		public override void Dispose()
		{
			// Stops further ticks; a worker thread that is already running is not waited for.
			m_NewFileTimer.Stop();
			m_NewFileTimer.Elapsed -= new System.Timers.ElapsedEventHandler(NewFileTimer_Elapsed);
		}
		
		private void WriteToDatabase()
		{
			ExternalOrder externalOrder = new ExternalOrder();
			externalOrder.RecordStatus = "N";
			externalOrder.RecordInfo = "1";
            externalOrder.OrderComments = this[RemoteOrderFields.OrderComments].FieldValueTrimmed;
			// Leading zeros are stripped, so "0000012345" becomes "12345"; an order number of all
			// zeros becomes empty.
			externalOrder.GroupOrderNo = externalOrder.OrderNo = this[RemoteOrderFields.OrderNo].FieldValueTrimmed.TrimStart(new char[]{'0'});
			externalOrder.VehicleRegNo = this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed;
			// Convert.ToDecimal throws on a blank or "?"-filled quantity, which sends the whole
			// file to Failed.
			externalOrder.OrderedQuantity = Convert.ToDecimal(this[RemoteOrderFields.OrderedQuantity].FieldValueTrimmed);
			externalOrder.Transport = this[RemoteOrderFields.TransporterValue].FieldValueTrimmed;
			externalOrder.ProductName = this[RemoteOrderFields.ProductName].FieldValueTrimmed;
			externalOrder.Write();
			
		}
	}
}
