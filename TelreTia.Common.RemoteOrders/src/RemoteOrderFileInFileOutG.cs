/*
 * Exchanges weighing orders with another system through fixed-length text files and a shared
 * folder. A five-minute timer drives two flows. Incoming *.INN records are moved from the external
 * WorkingPath into a local folder, fed into its Buffer subfolder at most 50 at a time, parsed
 * field by field into new ExternalOrders rows, and then filed under Succeded\In or Failed.
 * Outgoing records written by EndWeighing are copied to WorkingPath and removed locally.
 * BuildFields defines the shared Fields queue that both the writer and the parser walk in order,
 * so EndWeighing and ReadRemoteOrders lock it; ProcessInput marks parsed rows Set and EndWeighing
 * later marks them Processed.
 */
#region Using Directives

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Timers;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;


using Timer = System.Timers.Timer;
#endregion Using Directives

namespace TelreTia.Common.RemoteOrders
{
	public class RemoteOrderFileInFileOutG : RemoteOrder
	{
		#region Constructor

		#region System Imports

		/// <summary>
		/// Returns the operating system's ID for the calling thread, the same kind of ID that
		/// ProcessThread.Id reports, which lets ThreadAlreadyRunning match a stored ID against the
		/// process's live threads.
		/// </summary>
		[DllImport("Kernel32", EntryPoint = "GetCurrentThreadId", ExactSpelling = true)]
		public static extern int GetCurrentWin32ThreadId();
		#endregion

		#region Private Members

		/// <summary>
		/// Fires every 300000 ms, i.e. every five minutes; the constructor starts it and Dispose
		/// stops it.
		/// </summary>
		private Timer m_NewFileTimer = new Timer(300000d);
		/// <summary>
		/// Local staging folder holding the Buffer, Failed and Succeded subfolders; it is replaced
		/// by WorkingPathEx when WorkingPath equals it.
		/// </summary>
		private string m_LocalWorkingPath = AppDomain.CurrentDomain.BaseDirectory + "ExternalOrders";
		/// <summary>
		/// OS ID of the thread that last claimed TransferExternalOrders, or 0 once that thread has
		/// released it; only the claiming thread resets it.
		/// </summary>
		private int executingThreadID = 0;

		#endregion Private Members

		public RemoteOrderFileInFileOutG(Department department, bool importLocally)
			: base(department, importLocally)
		{
			// The local ExternalOrders folder is created only when WorkingPath differs from
			// WorkingPathEx; when they match, the next step makes WorkingPathEx the local path
			// instead.
			if (!Directory.Exists(m_LocalWorkingPath) & WorkingPath != WorkingPathEx)
				Directory.CreateDirectory(m_LocalWorkingPath);

			ImportLocally = importLocally;
			if (WorkingPath == WorkingPathEx)
				m_LocalWorkingPath = WorkingPathEx;

			// The timer starts only if the local folder exists or the paths match; removing the
			// handler before adding it keeps a single subscription, so each tick runs
			// NewFileTimer_Elapsed once.
			if (Directory.Exists(m_LocalWorkingPath) | WorkingPath == WorkingPathEx)
			{
				m_NewFileTimer.Elapsed -= NewFileTimer_Elapsed;
				m_NewFileTimer.Elapsed += NewFileTimer_Elapsed;
				m_NewFileTimer.Start();
			}
		}

		#endregion Constructor


		#region Public Members


		#region Overridden Methods

		/// <summary>
		///     Produces output in fixed length format
		/// </summary>
		/// <param name="order">Order to produce output for</param>
		/// <returns>True if succeeded, false otherwise</returns>
		public override bool EndWeighing(Order order)
		{
			// Cash weighings (Payment set) are exported only when ExportCashWeighings is on; false
			// tells the caller nothing was written.
			if (order.Payment & !ExportCashWeighings)
				return false;
			// Because && binds looser than |, this reads ExportOnlySelected && (client not
			// exportable or first product not exportable). Only the first order line is used here
			// and below, so the order needs at least one line.
			if (ExportOnlySelected && !order.Client.Exportable | !order.Lines[0].Product.Exportable)
				return false;

			var line = order.Lines[0];
			string fileName;

			// Fields is shared with ReadRemoteOrders, which clears and rebuilds it; the lock keeps
			// the parser from swapping fields while this record is filled and written.
			lock (Fields)
			{
			this[RemoteOrderFields.OrderComments].FieldValue = "999";
			this[RemoteOrderFields.OrderNo].FieldValue = order.ExternalOrder.OrderNo;
			this[RemoteOrderFields.LineNo].FieldValue = order.ExternalOrder.LineNo;
			this[RemoteOrderFields.ClientRefNo].FieldValue = order.Client.RefNo.ToString();
			this[RemoteOrderFields.ClientName].FieldValue = order.Client.Name;
			this[RemoteOrderFields.ClientAddress1].FieldValue = order.Client.Address1;
			this[RemoteOrderFields.ClientAddress2].FieldValue = order.Client.Address2;
			this[RemoteOrderFields.ClientPostNo].FieldValue = order.Client.PostCode.Code;
			this[RemoteOrderFields.ClientPostOffice].FieldValue = order.Client.PostOffice;
			this[RemoteOrderFields.ProductRefNo].FieldValue = line.Product.RefNo.ToString();
			this[RemoteOrderFields.ProductName].FieldValue = line.Product.Name.ToString();
			this[RemoteOrderFields.MeasurementUnit].FieldValue = "TONN";
			this[RemoteOrderFields.ProductGroup].FieldValue = line.Product.ProductGroup.ID.ToString();
			// A DeliveryDate left at DateTime.MinValue falls back to S2_Datetime; both dates are
			// written as six-digit yyMMdd, the form GetDateTime parses on input.
			this[RemoteOrderFields.DeliveryDate].FieldValue = (order.DeliveryDate > DateTime.MinValue ? order.DeliveryDate : order.S2_Datetime).ToString("yyMMdd");
			this[RemoteOrderFields.OrderDate].FieldValue = order.S2_Datetime.ToString("yyMMdd");
			// The format gives at least two integer digits and two decimals, so a net of 5 becomes
			// 05.00; every comma the current culture puts in is then turned into a period.
			this[RemoteOrderFields.NetWeight].FieldValue = order.Lines.TotalNet().ToString("###,#00.00").Replace(",", ".");
			// Eight digits with leading zeros, e.g. 1234 becomes 00001234, placed in a
			// 10-character field padded on the right.
			this[RemoteOrderFields.WeighingNo].FieldValue = order.DepRunningNo.ToString("00000000");
			// Cut to 10 characters to match the VehicleRegNo field length set in BuildFields.
			this[RemoteOrderFields.VehicleRegNo].FieldValue = TrimTo(order.Vehicle.RegNo, 10);
			this[RemoteOrderFields.ClientProjectName].FieldValue = order.Project.Name;
			// The project post number is filled only for a stored project and is otherwise left
			// empty.
			if (!order.Project.IsNew)
				this[RemoteOrderFields.ClientProjectPostNo].FieldValue =
					order.Project.PostCode.CalculatedCountyNo.ToString();
			else
				this[RemoteOrderFields.ClientProjectPostNo].FieldValue = string.Empty;
			this[RemoteOrderFields.Payment].FieldValue = order.Payment ? "J" : "N";
			this[RemoteOrderFields.ClientProjectRefNo].FieldValue = string.Empty;
			this[RemoteOrderFields.DepartmentRefNo].FieldValue = order.Department.RefNo.ToString();

			// The department number in three digits plus the running number in eight, e.g.
			// department 7 and weighing 1234 give 00700001234; weighings without a stored external
			// order get .001, others OutExtension (.UT), and TransferExternalOrders sends both
			// kinds to WorkingPath.
			fileName = m_LocalWorkingPath + "\\" + order.Department.RefNo.ToString("000")
			               + order.DepRunningNo.ToString("00000000") + (order.ExternalOrder.IsNew ? ".001" : OutExtension);
			// Code page 1252 is the same encoding ReadRemoteOrders uses for input.
			var fileEncoding = Encoding.GetEncoding(1252);

			TextWriter tw = new StreamWriter
				(
				 fileName,
				 append: false,
				 encoding: fileEncoding
				);

			// Fields are written in queue order from BuildFields, not the order assigned above,
			// each trimmed then padded to its FieldLength with its PadChar; the 23 lengths add up
			// to a 433-character record written with no line break.
			foreach (RemoteOrderField field in Fields)
				tw.Write(
					field.PadDirection == PadDirection.PadLeft
					? field.FieldValue.Trim().PadLeft(field.FieldLength, field.PadChar)
					: field.FieldValue.Trim().PadRight(field.FieldLength, field.PadChar));
			tw.Flush();
			tw.Close();
			}

			// Only weighings linked to a stored external order advance that row to Processed,
			// after ProcessInput has set it to Set.
			if (!order.ExternalOrder.IsNew)
			{
				order.ExternalOrder.Processed = ProcessStates.Processed;
				order.ExternalOrder.Write();
			}

			OnNewRemoteOrders();

			// To store succeded output and input
			//
			try
			{
				// A copy of the output is kept under Succeded\Out\yyyyMMdd in the local folder; if
				// that name is taken, a ddMMyyyyhhmmss suffix is added. Copy errors are swallowed,
				// so they never change the true result.
				var buffer = new DirectoryInfo(m_LocalWorkingPath + "\\Buffer");
				var succeded = new DirectoryInfo(buffer.FullName.Replace("\\Buffer", string.Empty) + "\\Succeded\\Out\\"
				                                  + DateTime.Now.ToString("yyyyMMdd"));
				if (!succeded.Exists) succeded.Create();

				if ((new FileInfo(succeded.FullName + fileName.Replace(m_LocalWorkingPath, string.Empty))).Exists)
					File.Copy(fileName, succeded.FullName + fileName.Replace(m_LocalWorkingPath, string.Empty) +
					                     "." + DateTime.Now.ToString("ddMMyyyyhhmmss"));
				else
					File.Copy (fileName, succeded.FullName + fileName.Replace(m_LocalWorkingPath, string.Empty));
			}
			catch { /* ignore any error */}

			return true;
		}

		#endregion Overridden Methods

		/// <summary>
		/// Stops further ticks and drops the handler; a transfer thread already started keeps
		/// running to its end.
		/// </summary>
		public override void Dispose()
		{
			m_NewFileTimer.Stop();
			m_NewFileTimer.Elapsed -= NewFileTimer_Elapsed;
		}
		#endregion Public Members

		#region System Initialization

		/// <summary>
		///     Sets up the collection of files
		/// </summary>
		protected override void BuildFields()
		{
			// The extensions drive file selection: input is picked up as *.INN and output is
			// written and sent as *.UT.
			InExtension = ".INN";
			OutExtension = ".UT";

			// Queue order is the record layout: each field takes the next FieldLength characters
			// when parsing and is padded to that length when writing, so reordering or resizing an
			// entry changes both sides at once.
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderComments, 3, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderNo, 10, PadDirection.PadLeft));
			// LineNo is the only field given '0' as its pad character.
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineNo, 7, PadDirection.PadLeft, '0'));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientRefNo, 15, PadDirection.PadLeft));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientName, 45, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientAddress1, 45, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientAddress2, 45, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPostNo, 20, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPostOffice, 45, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductRefNo, 30, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductName, 45, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.MeasurementUnit, 6, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductGroup, 10, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DeliveryDate, 6, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderDate, 6, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.NetWeight, 22, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.VehicleRegNo, 10, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeighingNo, 10, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectName, 30, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectPostNo, 10, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.Payment, 1, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectRefNo, 6, PadDirection.PadRight));
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DepartmentRefNo, 6, PadDirection.PadRight));
		}

		#endregion System Initialization

		#region System Events

		/// <summary>
		/// Runs on a timer thread each tick: local import first, then, only when WorkingPath
		/// differs from WorkingPathEx, a new transfer thread. Files the transfer moves into Buffer
		/// are therefore read on a later tick, not this one.
		/// </summary>
		private void NewFileTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			if (ImportLocally)
				ReadRemoteOrders();
			if (WorkingPathEx != WorkingPath)
			{
				// Thread
				var tsOrderTransfer = new ThreadStart(TransferExternalOrders);
				var orderTransferProcess = new Thread(tsOrderTransfer);
				orderTransferProcess.Name = "TransferExternalOrders Thread";
				orderTransferProcess.Start();
			}
		}

		/// <summary>
		///     Gets process thread 1 by 1
		///     Any other thread is informed to me that is already running
		/// </summary>
		/// <param name="win32ThreadID"></param>
		/// <returns></returns>
		private bool ThreadAlreadyRunning(int win32ThreadID)
		{
			// Scans the live threads of this process for the stored OS thread ID; a match means a
			// thread with that ID is still running.
			foreach (ProcessThread procThread in Process.GetCurrentProcess().Threads)
				if (procThread.Id == win32ThreadID)
					return true;
			return false;
		}

		private void TransferExternalOrders()
		{
			try
			{
				Debug.WriteLine("Threads count: " + Process.GetCurrentProcess().Threads.Count);
				// A still-running earlier transfer thread makes this run end at once.
				if (ThreadAlreadyRunning(executingThreadID))
					return;

				executingThreadID = GetCurrentWin32ThreadId();
				var i = 0;

				if (ImportLocally)
				{
					// Pick up from External Directory
					var externalDirectory = new DirectoryInfo(WorkingPath);
					// Inbound *.INN files move from WorkingPath into the local folder. In this and
					// each following loop, the first five failed files are skipped and a sixth
					// failure stops the loop; i is reset before each loop.
					FileInfo[] localFiles = externalDirectory.GetFiles("*" + InExtension);
					foreach (FileInfo file in localFiles)
					{
						try
						{
							File.Move(file.FullName, m_LocalWorkingPath + "\\" + file.Name);
						}
						catch
						{
							if (i < 5)
							{
								i++;
								continue;
							}
							break;
						}
					}
				}

				// Export output to external directory
				var directory = new DirectoryInfo(m_LocalWorkingPath);
				var files = directory.GetFiles("*" + OutExtension);

				i = 0;
				foreach (FileInfo file in files)
				{
					try
					{
						// Output is copied with overwrite, and the local file is deleted only once
						// both files are seen to exist, so a failed copy leaves it for a later
						// tick.
						File.Copy(file.FullName, WorkingPath + "\\" + file.Name, overwrite: true);
						if (File.Exists(file.FullName) && File.Exists(WorkingPath + "\\" + file.Name))
							File.Delete(file.FullName);
					}
					catch
					{
						if (i < 5)
						{
							i++;
							continue;
						}
						break;
					}
				}

				// Products files
				directory = new DirectoryInfo(m_LocalWorkingPath);
				// Same transfer for .001 files, the output EndWeighing writes for weighings
				// without a stored external order.
				files = directory.GetFiles("*.001");

				i = 0;
				foreach (FileInfo file in files)
				{
					try
					{
						File.Copy(file.FullName, WorkingPath + "\\" + file.Name, overwrite: true);
						if (File.Exists(file.FullName) && File.Exists(WorkingPath + "\\" + file.Name))
							File.Delete(file.FullName);
					}
					catch
					{
						if (i < 5)
						{
							i++;
							continue;
						}
						break;
					}
				}

				// Buffer in case there is no input for G file speeds up
				// processing to display on the reservation list if there is
				// no input
				var buffer = new DirectoryInfo(m_LocalWorkingPath + "\\Buffer");
				if (!buffer.Exists)
					buffer.Create();

				FileInfo[] bufs = buffer.GetFiles("*" + InExtension);

				i = 0;
				// Buffer is refilled only when it holds no *.INN files, and then with at most 50;
				// c counts only successful moves, so the cap is 50 moved files, not 50 attempts.
				// ReadRemoteOrders reads only from Buffer.
				if (bufs.Length == 0)
				{
					var c = 0;
					var iDir = new DirectoryInfo(m_LocalWorkingPath);
					FileInfo[] bufFile = iDir.GetFiles("*" + InExtension);
					foreach (FileInfo file in bufFile)
					{
						if (c >= 50)
							break;
						try
						{
							File.Move(file.FullName, m_LocalWorkingPath + "\\Buffer\\" + file.Name);
							c++;
						}
						catch
						{
							if (i < 5)
							{
								i++;
								continue;
							}
							break;
						}
					}
				}
			}
			catch (Exception er)
			{
				// Other failures are logged to the database rather than thrown, since nothing
				// waits on this thread.
				ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface G", "Error at files transfer",
				                                    er.Message, BOLibrary.CurrentDepartment, null, string.Empty);
			}
			finally
			{
				// Only the owning thread clears the claim, so a second thread that returned early
				// leaves the first one's ID in place.
				if (executingThreadID == GetCurrentWin32ThreadId())
					executingThreadID = 0;
			}
		}

		/// <summary>
		///     Reads the remote orders
		/// </summary>
		public override void ReadRemoteOrders()
		{
			var read = false;
			TextReader tr = null;

			// Shares Fields with EndWeighing so parsing and writing never interleave;
			// OnNewRemoteOrders is raised only after the lock is released.
			lock (Fields)
			{
			try
			{
				Thread.Sleep(100);
				// Buffer in case there is no input for G file speeds up
				//
				var buffer = new DirectoryInfo(m_LocalWorkingPath + "\\Buffer");
				if (!buffer.Exists)
					buffer.Create();

				// failed directory
				//
				var failed = new DirectoryInfo(m_LocalWorkingPath + "\\Failed");
				if (!failed.Exists)
					failed.Create();

				// To store succeded output and input
				//
				var succeded = new DirectoryInfo(buffer.FullName.Replace("\\Buffer", string.Empty)
				                                 + "\\Succeded\\In\\" + DateTime.Now.ToString("yyyyMMdd"));
				if (!succeded.Exists)
					succeded.Create();

				// Cleans the collection to be ready for the new file import
				Fields.Clear();
				// Fresh fields are needed because parsing appends characters to each FieldValue.
				BuildFields();
				FileInfo[] files = buffer.GetFiles("*" + InExtension);
				foreach (FileInfo file in files)
				{
					try
					{
						var fileEncoding = Encoding.GetEncoding(1252);
						tr = new StreamReader(file.FullName, fileEncoding);

						string fileInput;
						while ((fileInput = tr.ReadLine()) != null)
						{
							// Empty lines and lines holding a single NUL character are skipped.
							if (fileInput == "\0" | string.IsNullOrEmpty(fileInput)) continue;

							var cInput = fileInput.ToCharArray();
							var d = 0;
							// Characters are dealt out in order: the first field takes the first
							// 3, the next the following 10, and so on. Missing positions on a
							// short line become '?', e.g. a 430-character line leaves the last
							// three of the 6-character DepartmentRefNo as '?'; characters past 433
							// are ignored.
							foreach (RemoteOrderField field in Fields)
								for (var c = 1; c <= field.FieldLength; c++)
								{
									try
									{
										field.FieldValue += cInput[d];
									}
									catch
									{
										field.FieldValue += "?";
									}
									d++;
								}

							// Each line becomes its own ExternalOrders row, then Fields is rebuilt
							// so the next line starts from fresh values.
							WriteToDatabase();

							Fields.Clear();
							BuildFields();
						}
						tr.Close();
						tr.Dispose();
						// Set once any file is read to its end, which raises OnNewRemoteOrders
						// after the lock. The file then moves to the dated Succeded\In folder,
						// with a ddMMyyyyhhmmss suffix when that name is taken.
						read = true;

						// Moves files to succeded (Only input files files)
						//
						if ((new FileInfo(succeded.FullName + "\\" + file.Name)).Exists)
							file.MoveTo(succeded.FullName + "\\" + file.Name + "." + DateTime.Now.ToString("ddMMyyyyhhmmss"));
						else
							file.MoveTo(succeded.FullName + "\\" + file.Name);
					}
					catch (Exception)
					{
						// A failure anywhere in a file, including a bad number in WriteToDatabase,
						// closes the reader, resets Fields and moves the file to Failed; rows
						// already written for earlier lines of that file stay in the database.
						if (tr != null)
						{
							tr.Close();
							tr.Dispose();
						}

						Fields.Clear();
						BuildFields();

						// Moves file to failed
						//
						if ((new FileInfo(failed.FullName + "\\" + file.Name)).Exists)
							file.MoveTo(failed.FullName + "\\" + file.Name + "." + DateTime.Now.ToString("ddMMyyyyhhmmss"));
						else
							file.MoveTo(failed.FullName + "\\" + file.Name);
					}
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				// Whatever happened above, the shared queue is left freshly built for its next
				// user.
				Fields.Clear();
				BuildFields();
			}
			}

			if (read)
				OnNewRemoteOrders();
		}

		/// <summary>
		///     Sets the ExternalOrdersCollection item's state
		/// </summary>
		/// <param name="remoteOrderGroupNumber">Group number</param>
		/// <param name="remoteOrderNumber">The order number to use it with</param>
		/// <param name="remoteOrderLineNumber">Line to set items for</param>
		protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber,
		                                                     string remoteOrderLineNumber)
		{
			// Single quotes in both numbers are doubled for the SQL literal, e.g. A'1 becomes
			// 'A''1'. The criteria match rows made by WriteToDatabase (RecordStatus N, RecordInfo
			// 1, GroupOrderNo equal to OrderNo) that are not deleted and whose Processed value is
			// below 2.
			var rc =
				new GenericCollection("ExternalOrders")
					{
						Criteria = $"GroupOrderNo = '{remoteOrderGroupNumber?.Replace("'", "''")}' AND Processed < 2 AND RecordDeleted = 0 AND OrderNo = '{remoteOrderNumber?.Replace("'", "''")}' AND RecordStatus = 'N' AND RecordInfo = '1'"
					};
			rc.ReadCollection();
			ExternalOrder theOrder = null;

			// When several rows match, the first one returned is used.
			if (rc.Count > 0)
				theOrder = rc[0] as ExternalOrder;
			else
				// If it returns a null value it means that there is no order
				return null;

			this[RemoteOrderFields.RecordStatus].FieldValue = theOrder.RecordStatus;
			this[RemoteOrderFields.RecordInfo].FieldValue = theOrder.RecordInfo;
			this[RemoteOrderFields.OrderComments].FieldValue = theOrder.OrderComments;
			this[RemoteOrderFields.OrderNo].FieldValue = theOrder.OrderNo;
			this[RemoteOrderFields.LineNo].FieldValue = theOrder.LineNo;
			this[RemoteOrderFields.ClientRefNo].FieldValue = theOrder.ClientRefNo.ToString();
			this[RemoteOrderFields.ClientName].FieldValue = theOrder.ClientName;
			this[RemoteOrderFields.ClientAddress1].FieldValue = theOrder.ClientAddress1;
			this[RemoteOrderFields.ClientAddress2].FieldValue = theOrder.ClientAddress2;
			this[RemoteOrderFields.ClientPostNo].FieldValue = theOrder.ClientPostNo;
			this[RemoteOrderFields.ClientPostOffice].FieldValue = theOrder.ClientPostOffice;
			this[RemoteOrderFields.ProductRefNo].FieldValue = theOrder.ProductRefNo.ToString();
			this[RemoteOrderFields.ProductName].FieldValue = theOrder.ProductName.ToString();
			this[RemoteOrderFields.DeliveryDate].FieldValue = theOrder.DeliveryDate.ToString();
			this[RemoteOrderFields.WeighingNo].FieldValue = string.Empty;
			this[RemoteOrderFields.VehicleRegNo].FieldValue = theOrder.VehicleRegNo.ToString();
			this[RemoteOrderFields.ClientProjectName].FieldValue = theOrder.ClientProjectName;
			this[RemoteOrderFields.ClientProjectPostNo].FieldValue = theOrder.ClientProjectPostNo;
			// ClientProjectRefNo is set only for positive values; otherwise the field keeps
			// whatever it already holds.
			if (theOrder.ClientProjectRefNo > 0)
				this[RemoteOrderFields.ClientProjectRefNo].FieldValue = theOrder.ClientProjectRefNo.ToString();

			// Make it processed
			theOrder.Processed = ProcessStates.Set;
			// The row is saved as Set and listeners are told; EndWeighing moves it to Processed
			// when the weighing is exported.
			theOrder.Write();

			OnNewRemoteOrders();

			return theOrder;
		}

		protected override void ProcessVehicle()
		{
		}

		/// <summary>
		///     Not used in G output format
		/// </summary>
		protected override void ProcessOutput()
		{
		}

		private DateTime GetDateTime(string dateTime)
		{
			try
			{
				// Parses yyMMdd with the year taken as 2000 plus the first two digits; a short,
				// null or non-numeric string, or an impossible date, returns DateTime.MinValue
				// instead of throwing.
				return new DateTime(2000 + Convert.ToInt32(dateTime.Substring(0, 2)),
				                    Convert.ToInt32(dateTime.Substring(2, 2)), Convert.ToInt32(dateTime.Substring(4, 2)));
			}
			catch (Exception)
			{
				return DateTime.MinValue;
			}
		}

		/// <summary>
		///     Sets the state in the ExternalOrders collection of the order that
		///     has been read
		/// </summary>
		private void WriteToDatabase()
		{
			// We assume that there will be only one order and only one line
			// on it
			var externalOrder = new ExternalOrder();
			// These two values are what ProcessInput's query looks for, so changing them hides new
			// rows from it.
			externalOrder.RecordStatus = "N"; // Set it new
			externalOrder.RecordInfo = "1"; // System manipulation
			externalOrder.OrderComments = this[RemoteOrderFields.OrderComments].FieldValueTrimmed;
			// Group and order number get the same value with leading zeros removed, e.g.
			// 0000012345 becomes 12345; an all-zero field becomes an empty string.
			externalOrder.GroupOrderNo = externalOrder.OrderNo = this[RemoteOrderFields.OrderNo].FieldValueTrimmed.TrimStart('0');
			externalOrder.LineNo = this[RemoteOrderFields.LineNo].FieldValueTrimmed.TrimStart('0');
			// Reference numbers are stored only when ROLibrary.NumericValue reports nonzero;
			// Convert.ToInt32 can still throw, which sends the whole file to Failed.
			if (ROLibrary.NumericValue(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed) != 0)
				externalOrder.ClientRefNo = Convert.ToInt32(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed);
			// Names, addresses and the project name are cut to 30 characters, though the name and
			// address input fields are 45 wide.
			externalOrder.ClientName = TrimTo(this[RemoteOrderFields.ClientName].FieldValueTrimmed, 30);
			externalOrder.ClientAddress1 = TrimTo(this[RemoteOrderFields.ClientAddress1].FieldValueTrimmed, 30);
			externalOrder.ClientAddress2 = TrimTo(this[RemoteOrderFields.ClientAddress2].FieldValueTrimmed, 30);
			externalOrder.ClientPostNo = this[RemoteOrderFields.ClientPostNo].FieldValueTrimmed;
			externalOrder.ClientPostOffice = this[RemoteOrderFields.ClientPostOffice].FieldValueTrimmed;
			if (ROLibrary.NumericValue(this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed) != 0)
				externalOrder.ProductRefNo = Convert.ToInt32(this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed);
			externalOrder.ProductName = this[RemoteOrderFields.ProductName].FieldValueTrimmed;
			// Becomes DateTime.MinValue when the six characters do not parse.
			externalOrder.DeliveryDate = GetDateTime(this[RemoteOrderFields.DeliveryDate].FieldValueTrimmed);
			externalOrder.VehicleRegNo = this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed;
			externalOrder.ClientProjectName = TrimTo(this[RemoteOrderFields.ClientProjectName].FieldValueTrimmed, 30);
			externalOrder.ClientProjectPostNo = this[RemoteOrderFields.ClientProjectPostNo].FieldValueTrimmed;
			externalOrder.Write();
		}
		
		#endregion System Events
	}
}
