/*
 * Checks the license against a web registration service, then downloads, unpacks and installs
 * newer program files listed in a remote version.txt. DoUpdate and DoUpdateUS split a
 * comma-separated source list and pass each source, from last to first, to DoUpdateEx until one
 * installs an update. DoUpdateEx stages gzip-packed ".upd" files in an Update folder beside the
 * executable and ends the launching process. It then copies the files over the install, backs up
 * what it replaced and rolls those backups back if a copy fails. CreateUpdate builds such a
 * package from selected local files. Logs\Update.txt is shared state: line one is the auto-update
 * flag and line two a remote path, and several members read and write it.
 */
using TelreTia.Common.DBEngine;
using System;
using System.Net;
using System.Diagnostics;
using System.IO.Compression;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace TelreTia.Common.Updater
{
	public class Updater
	{
		/// <summary>
		/// Set by the progress form's CancelUpdate event. Every later check ends the whole process
		/// through AbortUpdate, and nothing shown resets it.
		/// </summary>
		private static Boolean m_Cancelled = false;
		/// <summary>
		/// The source currently being tried. DoUpdate overwrites it for each candidate, and
		/// AutoUpdateEnabled writes it as line two of a newly created Update.txt.
		/// </summary>
		private static String m_RemotePath = String.Empty;
		private static String licenseLic = String.Empty;

		#region Validate update

		/// <summary>
		/// Encrypts the activation key and the version strings before they are sent to the
		/// registration service.
		/// </summary>
		static EncryptorEx encriptor = new EncryptorEx();

		/// <summary>
		/// Reads License.lic from the current directory, decrypts it and returns field 14
		/// (zero-based) of the '|'-separated text. A missing file, a decrypt error or fewer than 15
		/// fields all return null.
		/// </summary>
		private static string GetActivationKey()
		{
			try
			{
				TextReader reader = new StreamReader("License.lic");
				licenseLic = reader.ReadToEnd();
				reader.Close();
				licenseLic = new TelreTia.Common.Cryptography.Encryptor("LICENSE_KEY_PLACEHOLDER").Decrypt(licenseLic);
				return licenseLic.Split(new char[] { '|' })[14];
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Returns 2 without contacting the service when no activation key can be read; otherwise
		/// it returns the service's answer, or 0 if the call throws. DoUpdate allows updating on 1
		/// and 2, shows a version-limit message on 3 and treats anything else as expired or
		/// unregistered.
		/// </summary>
		private static int CanUpdate()
		{
			if (GetActivationKey() == null) return 2;

			// When License.config can be read, its whole text is used as the service URL. A read
			// failure leaves url null, so the built-in address is used.
			String url = null;
			try
			{
				TextReader reader = new StreamReader("License.config");
				url = reader.ReadToEnd();
				reader.Close();
			}
			catch
			{
			}

			TelreTia.Common.Updater.licensing.Registration reg = new TelreTia.Common.Updater.licensing.Registration();
			reg.Url = url ?? "http://licensing.example/licenses/registration.asmx";

			try
			{
				// GetActivationKey runs again here, rereading and decrypting the license file.
				return reg.CanUpdate(encriptor.Encrypt(GetActivationKey()));
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// Appends a timestamped line to Logs\Update.txt. When the file is new, "false" is written
		/// first so that line one stays the flag AutoUpdateEnabled parses.
		/// </summary>
		private static void RegisterUpdate(String fromVersion, String toVersion)
		{
			DirectoryInfo logDir = new DirectoryInfo(Application.StartupPath + @"\Logs");
			if (!logDir.Exists) logDir.Create();
			FileInfo logFile = new FileInfo(Application.StartupPath + @"\Logs\Update.txt");
			Boolean writeFirstLine = !logFile.Exists;
			TextWriter tw = new StreamWriter(logFile.FullName, true);
			if (writeFirstLine) tw.WriteLine("false");
			tw.WriteLine("[" + DateTime.Now.ToString() + "] - Updated from " + fromVersion + " to " + toVersion);
			tw.Close();
		}

		/// <summary>
		/// Reports the finished update with the key and both versions encrypted. Config, URL and
		/// service errors are all swallowed, so reporting cannot turn a completed update into a
		/// failure.
		/// </summary>
		private static void RegisterUpdateToWebSite(String UpdateFrom, String UpdateTo)
		{
			String url = null;
			try
			{
				TextReader reader = new StreamReader("License.config");
				url = reader.ReadToEnd();
				reader.Close();
			}
			catch
			{
			}
			try
			{
				TelreTia.Common.Updater.licensing.Registration reg = new TelreTia.Common.Updater.licensing.Registration();
				reg.Url = url ?? "http://licensing.example/licenses/registration.asmx";
				reg.RegisterUpdate(encriptor.Encrypt(GetActivationKey()), encriptor.Encrypt(UpdateFrom), encriptor.Encrypt(UpdateTo));
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// When Update.txt exists, line two replaces m_RemotePath, so a saved path takes priority
		/// over the argument passed to DoUpdate.
		/// </summary>
		private static void CheckRemotePath()
		{
			FileInfo logFile = new FileInfo(Application.StartupPath + @"\Logs\Update.txt");
			if (!logFile.Exists) return;
			try
			{
				TextReader logReader = new StreamReader(logFile.FullName);
				logReader.ReadLine();
				m_RemotePath = logReader.ReadLine();
				logReader.Close();
			}
			catch
			{
			}
		}

		#endregion

		/// <summary>
		/// Kills the current process at once, so no cleanup of the Update folder or the form takes
		/// place.
		/// </summary>
		private static void AbortUpdate()
		{
			Process.GetCurrentProcess().Kill();
		}

		static void frm_CancelUpdate(object sender, EventArgs e)
		{
			m_Cancelled = true;
		}

		public static void DoUpdate(String exeFile, String remotePath, String launchProcessID, String exeVersion, Boolean silent)
		{
			// Must be set before AutoUpdateEnabled is read, because that getter writes
			// m_RemotePath into a newly created Update.txt.
			m_RemotePath = remotePath;
			// A silent call returns immediately while auto-update is off; an interactive call goes
			// ahead regardless of the flag.
			if (!AutoUpdateEnabled & silent) return;

			CheckRemotePath();
			Int32 canUpdate = CanUpdate();
			if ((canUpdate == 1) || (canUpdate == 2))
			{
				// A list such as "base,a,b" becomes ["base","base/a","base/b"]. The loop below
				// then tries base/b, then base/a, then base, stopping at the first that installs
				// an update.
				String[] remotePathes = m_RemotePath.Split(new char[] { ',' });
				try
				{
					if (remotePathes.Length > 1)
					{
						String key = remotePathes[0];
						// For answer 1, each "\Desktop" in the base becomes a versioned folder
						// name; answer 2 leaves the text unchanged.
						if (canUpdate == 1) { key = key.Replace(@"\Desktop", @"\Desktop_v586"); }
						else if (canUpdate == 2) { key = key.Replace(@"\Desktop", @"\Desktop"); }
						for (Int32 i = 1; i < remotePathes.Length; i++) remotePathes[i] = key + "/" + remotePathes[i];
					}
				}
				catch
				{
				}
				Boolean doBreak = false;
				// endOfSearch is true only for index 0, so the "up to date" message appears only
				// after the last candidate.
				for (Int32 i = remotePathes.Length - 1; i >= 0; i--)
				{
					m_RemotePath = remotePathes[i];
					// The rewrite is applied again per candidate, so a single-entry list, which
					// skips the prefixing above, is rewritten too.
					if (canUpdate == 1) { m_RemotePath = m_RemotePath.Replace(@"\Desktop", @"\Desktop_v586"); }
					else if (canUpdate == 2) { m_RemotePath = m_RemotePath.Replace(@"\Desktop", @"\Desktop"); }
					doBreak = DoUpdateEx(exeFile, m_RemotePath, launchProcessID, exeVersion, silent, i == 0);
					if (doBreak)
					{
						break;
					}
				}
			}
			else if (canUpdate == 3)
			{
				if (!silent) MessageBox.Show("To update past version 5.86 please contact you Telretia sales representative.", "Update failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				if (!silent) MessageBox.Show("Update unavailable because the license is expired or is not online registered.", "Update failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Uses the same source search as DoUpdate, but with no license check, no saved-path
		/// override, no path rewriting and always in silent mode.
		/// </summary>
		public static void DoUpdateUS(String exeFile, String remotePath, String launchProcessID, String exeVersion)
		{
			m_RemotePath = remotePath;
			String[] remotePathes = m_RemotePath.Split(new char[] { ',' });
			try
			{
				if (remotePathes.Length > 1)
				{
					String key = remotePathes[0];
					for (Int32 i = 1; i < remotePathes.Length; i++) remotePathes[i] = key + "/" + remotePathes[i];
				}
			}
			catch
			{
			}
			Boolean doBreak = false;
			for (Int32 i = remotePathes.Length - 1; i >= 0; i--)
			{
				m_RemotePath = remotePathes[i];
				doBreak = DoUpdateEx(exeFile, m_RemotePath, launchProcessID, exeVersion, true, i == 0);
				if (doBreak)
				{
					break;
				}
			}
		}

		/// <summary>
		/// Returns true only after installing an update, which ends the launching process and
		/// restarts exeFile. False means this source had nothing newer or failed, so the caller
		/// moves on. Exceptions inside the outer try delete the Update folder and return false.
		/// </summary>
		public static Boolean DoUpdateEx(String exeFile, String remotePath, String launchProcessID, String exeVersion, Boolean silent, Boolean endOfSearch)
		{
			UpdaterForm frm = new UpdaterForm();
			frm.CancelUpdate += new EventHandler(frm_CancelUpdate);
			WebClient myClient = new WebClient();

			String updatePath = Application.StartupPath + @"\Update";
			DirectoryInfo updateDir = new DirectoryInfo(updatePath);
			if (!updateDir.Exists) updateDir.Create();

			// A cancel left over from an earlier call ends the process before anything is
			// downloaded.
			if (m_Cancelled) AbortUpdate();
			try
			{
				if (!silent)
				{
					frm.ShowMessage(m_RemotePath + "\r\nConnecting to updates server...");
					frm.Refresh();
					System.Threading.Thread.Sleep(1000);
					Application.DoEvents();
					if (m_Cancelled) AbortUpdate();
				}

				try
				{
					// version.txt holds the new version on its first non-empty line, then one
					// relative ".upd" path per line.
					myClient.DownloadFile(new Uri(m_RemotePath + @"/version.txt"), updateDir.FullName + @"\version.txt");
				}
				catch (WebException webEx)
				{
					// Only name-resolution and HTTP protocol errors in interactive mode show a
					// message and return here. Other web errors, and all errors in silent mode,
					// reach the outer catch, which also returns false.
					if (webEx.Status == WebExceptionStatus.NameResolutionFailure && !silent)
					{
						frm.ShowMessage("Cannot connect update server! \r\n Please try again later");
						frm.Refresh();
						Application.DoEvents();
						System.Threading.Thread.Sleep(3000);
						frm.Dispose();
						System.IO.Directory.Delete(updateDir.FullName, true);
						return false;
					}
					if (webEx.Status == WebExceptionStatus.ProtocolError && !silent)
					{
						frm.ShowMessage("No new updates available! \r\n Please try again later");
						frm.Refresh();
						Application.DoEvents();
						System.Threading.Thread.Sleep(3000);
						frm.Dispose();
						System.IO.Directory.Delete(updateDir.FullName, true);
						return false;
					}
					throw new Exception("Error");
				}


				if (!silent)
				{
					frm.ShowMessage("Checking for available updates...");
					frm.Refresh();
					System.Threading.Thread.Sleep(1000);
					Application.DoEvents();
					if (m_Cancelled) AbortUpdate();
				}

				TextReader tr = new StreamReader(updateDir.FullName + @"\version.txt");
				String version = tr.ReadToEnd();
				// RemoveEmptyEntries drops blank lines, so index 0 is always the first non-blank
				// line.
				String[] updateFiles = version.Split(new String[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
				tr.Close();
				Application.DoEvents();
				if (m_Cancelled) AbortUpdate();

				Version currentVersion = new Version(exeVersion);
				Version availableVersion = new Version(updateFiles[0]);

				if (availableVersion > currentVersion)
				{
					// Each listed path must resolve inside the Update folder both with and without
					// ".upd". A single entry such as "..\x.upd" aborts the update before any
					// download.
					for (int i = 1; i <= updateFiles.GetUpperBound(0); i++)
					{
						if (!IsInDirectory(updateDir, updateFiles[i]) || !IsInDirectory(updateDir, updateFiles[i].Replace(".upd", String.Empty)))
							throw new Exception("Error");
					}

					frm.ShowMessage(m_RemotePath + "\r\nNew version available! (" + updateFiles[0] + ")");
					// GetUpperBound(0) equals the number of file lines, because index 0 holds the
					// version.
					frm.SetFilesCount(updateFiles.GetUpperBound(0));
					frm.Refresh();
					System.Threading.Thread.Sleep(3000);
					Application.DoEvents();
					if (m_Cancelled) AbortUpdate();

					for (int i = 1; i <= updateFiles.GetUpperBound(0); i++)
					{
						// A failed download is skipped here. The missing file then makes
						// DecompressFile throw below, which ends in the outer catch.
						try
						{
							frm.ShowMessage("Downloading " + updateFiles[i].Replace(".upd", String.Empty));
							frm.SetFilesProgress(i);
							frm.Refresh();

							Uri uri = new Uri(m_RemotePath + "/" + updateFiles[i]);

							String outputFile = updateDir.FullName + @"\" + updateFiles[i];
							FileInfo outputInfo = new FileInfo(outputFile);
							DirectoryInfo outputDir = new DirectoryInfo(outputInfo.DirectoryName);
							if (!outputDir.Exists) outputDir.Create();
							myClient = new WebClient();

							myClient.DownloadFile(uri, outputFile);
							Application.DoEvents();
							if (m_Cancelled) AbortUpdate();
						}
						catch (System.Exception)
						{
						}
					}

					frm.ShowMessage("Decompressing files...");
					frm.Refresh();

					// Each "x.upd" is unpacked to "x" in the same staging folder, then made
					// writable and deleted. Only unpacked files and version.txt remain.
					for (Int32 i = 1; i <= updateFiles.GetUpperBound(0); i++)
					{
						DecompressFile(updateDir.FullName + @"\" + updateFiles[i], updateDir.FullName + @"\" + updateFiles[i].Replace(".upd", String.Empty));
						String fileToDelete = updateDir.FullName + @"\" + updateFiles[i];
						FileAttributes attr = FileAttributes.Normal;
						System.IO.File.SetAttributes(fileToDelete, attr);
						System.IO.File.Delete(fileToDelete);
					}

					frm.ShowMessage("Running processes after update...");
					frm.Refresh();
					System.Threading.Thread.Sleep(1000);
					// This listing is taken once and reused by both loops below, so it must follow
					// decompression.
					FileInfo[] updateFilesInfo = new DirectoryInfo(updatePath).GetFiles("*.*", SearchOption.AllDirectories);

					foreach (FileInfo fileUpdate in updateFilesInfo)
					{
						try
						{
							// Removing "Update\" from the staged path gives the installed file,
							// which is copied beside the staged file as "name.old". Files not
							// installed yet fail and are skipped. RollbackUpdate restores these
							// .old copies.
							File.Copy(fileUpdate.FullName.Replace("Update" + Path.DirectorySeparatorChar, String.Empty), fileUpdate.Directory?.ToString() + @"\" + fileUpdate.Name + ".old");
							Application.DoEvents();
							if (m_Cancelled) AbortUpdate();
						}
						catch (Exception)
						{
						}
					}

					// The launching process is killed before copying, presumably so its files are
					// no longer in use. The sleep gives it a moment to exit.
					Process.GetProcessById(Convert.ToInt32(launchProcessID)).Kill();
					System.Threading.Thread.Sleep(1000);

					// One failed copy marks the whole update failed, which triggers the rollback
					// below.
					Boolean copied = true;
					foreach (FileInfo fileUpdate in updateFilesInfo)
					{
						try
						{
							if (fileUpdate.Name.ToLower() != "version.txt")
							{
								// Removing "Update\" from the staged folder path gives the
								// matching install folder, created if it does not exist yet.
								DirectoryInfo currentDir = new DirectoryInfo((fileUpdate.DirectoryName + Path.DirectorySeparatorChar).Replace("Update" + Path.DirectorySeparatorChar, String.Empty));
								if (!currentDir.Exists) currentDir.Create();
								File.Copy(fileUpdate.FullName, fileUpdate.FullName.Replace("Update" + Path.DirectorySeparatorChar, String.Empty), true);
							}
							Application.DoEvents();
							if (m_Cancelled) AbortUpdate();
						}
						catch (Exception)
						{
							copied = false;
						}
					}

					frm.ShowMessage(copied ? "Update completed" : "Update failed");
					frm.Refresh();
					System.Threading.Thread.Sleep(1000);
					frm.Close();

					// The staging folder is renamed to "Update" plus a fourteen-digit
					// yyyyMMddHHmmss stamp, so it survives as the rollback source.
					String now = DateTime.Now.ToString("yyyyMMddHHmmss");
					try
					{
						Directory.Move(updatePath, updatePath + now);
						Directory.Delete(updatePath, true);
					}
					catch { }
					// Rollback.bat starts the updater from the parent folder with the renamed
					// folder as its argument, matching the name RollbackUpdate expects.
					TextWriter twRollback = new StreamWriter(updatePath + now + @"\Rollback.bat");
					twRollback.WriteLine(@"start """" ..\TelreTia.Common.Updater.exe Update" + now);
					twRollback.Close();

					// A file that could not be put in place leaves the program with mixed versions, so
					// the files already replaced are put back from their backups instead.
					if (copied)
					{
						// The local log and the service are updated only when every copy
						// succeeded.
						RegisterUpdate(exeVersion, updateFiles[0]);
						RegisterUpdateToWebSite(exeVersion, updateFiles[0]);
					}
					else RollbackUpdate("Update" + now);

					// The program is restarted after both a successful update and a rollback.
					Process.Start(Application.StartupPath + @"\" + exeFile);
					return true;
				}
				else
				{
					// No newer version: the staging folder is removed. Interactive calls on the
					// last candidate show a message for five seconds.
					Directory.Delete(updateDir.FullName, true);
					if (!silent & endOfSearch)
					{
						frm.SetFilesProgress(100);
						frm.ShowMessage("You are running the last version. \r\n No available updates at this moment");
						frm.Refresh();
						DateTime start = DateTime.Now;
						DateTime n;
						// Pumps messages in a loop for five seconds instead of sleeping, so the
						// form keeps repainting.
						do
						{
							Application.DoEvents();
							n = DateTime.Now;
						} while (n.Subtract(start) < new TimeSpan(0, 0, 5));
						frm.Close();

					}
					if (!endOfSearch) frm.Close();
					return false;
				}
			}
			catch (Exception)
			{
				try
				{
					System.IO.Directory.Delete(updateDir.FullName, true);
				}
				catch { }
			}
			return false;
		}

		/// <summary>
		/// Path.GetFullPath resolves ".." segments before the prefix test. The trailing separator
		/// keeps a sibling such as "Update2" from matching "Update". Case is ignored.
		/// </summary>
		private static Boolean IsInDirectory(DirectoryInfo baseDir, String relativePath)
		{
			String basePath = Path.GetFullPath(baseDir.FullName).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			String fullPath = Path.GetFullPath(basePath + relativePath);
			return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
		}

		public static String UpdateAvailable(String remotePath, String exeVersion)
		{
			WebClient myClient = new WebClient();

			String updatePath = Application.StartupPath + @"\Update";
			DirectoryInfo updateDir = new DirectoryInfo(updatePath);
			if (!updateDir.Exists) updateDir.Create();
			try
			{
				myClient.DownloadFile(new Uri(remotePath + @"/version.txt"), updateDir.FullName + @"\version.txt");
			}
			catch (WebException)
			{
				return String.Empty;
			}
			TextReader tr = new StreamReader(updateDir.FullName + @"\version.txt");
			String version = tr.ReadToEnd();
			String[] updateFiles = version.Split(new String[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
			tr.Close();

			Version currentVersion = new Version(exeVersion);
			Version availableVersion = new Version(updateFiles[0]);

			if (availableVersion > currentVersion)
			{
				return availableVersion.Major.ToString() + "." + availableVersion.Minor.ToString();
			}
			else
				return String.Empty;
		}

		#region Create updates

		/// <summary>
		/// Builds an update package. The selection dialog supplies the files and the target folder,
		/// old version.txt and .upd files there are deleted, a new version.txt is written, and each
		/// selected file is gzip-packed to name.upd under the same relative path.
		/// </summary>
		public static void CreateUpdate()
		{
			// Replaced by the dialog's UpdatePath below.
			String updatePath = Application.StartupPath + @"\New update " + DateTime.Now.ToString("yyyyMMddHHmm");

			UpdaterSelection h = new UpdaterSelection();
			if (h.ShowDialog() == DialogResult.Cancel) return;

			UpdaterForm frm = new UpdaterForm();
			frm.CancelUpdate += new EventHandler(frm_CancelUpdate);
			frm.ShowMessage("Building file list...");
			frm.Refresh();
			System.Threading.Thread.Sleep(500);

			List<String> fileList = h.FileList;
			updatePath = h.UpdatePath;
			frm.SetFilesCount(fileList.Count - 1);
			Int32 nrCrt = 1;

			DirectoryInfo updateDir = new DirectoryInfo(updatePath);
			if (!updateDir.Exists) updateDir.Create();
			string[] files = System.IO.Directory.GetFiles(updatePath, "version.txt", SearchOption.AllDirectories);
			foreach (string file in files)
			{
				FileAttributes attr = FileAttributes.Normal;
				System.IO.File.SetAttributes(file, attr);
				System.IO.File.Delete(file);
			}
			string[] files2 = System.IO.Directory.GetFiles(updatePath, "*.upd", SearchOption.AllDirectories);
			foreach (string file in files2)
			{
				FileAttributes attr = FileAttributes.Normal;
				System.IO.File.SetAttributes(file, attr);
				System.IO.File.Delete(file);
			}

			System.Threading.Thread.Sleep(1000);
			Application.DoEvents();

			FileInfo[] fileSource = new DirectoryInfo(Application.StartupPath).GetFiles("*.*", SearchOption.AllDirectories);
			FileInfo[] exeSource = new DirectoryInfo(Application.StartupPath).GetFiles("*.exe");
			if (m_Cancelled) AbortUpdate();

			// More than eight .exe files in the startup folder stops packaging before version.txt
			// is created.
			if (exeSource.GetUpperBound(0) > 7)
			{
				MessageBox.Show("Too many exe files in update folder! \r\n Please ensure you have only application exe file and updater here!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			TextWriter twVersion = new StreamWriter(updatePath + @"\version.txt", false);
			// Each exe not excluded by name writes its assembly version. The first line written
			// becomes the version DoUpdateEx compares, so when several exes qualify, GetFiles
			// order decides which one leads.
			foreach (FileInfo fileUpdate in exeSource)
			{
				if (fileUpdate.Name != Assembly.GetExecutingAssembly().ManifestModule.Name
					 && !fileUpdate.Name.Contains("vshost")
					 && fileUpdate.Name != "TelreTia.Common.ImportExport.exe"
					 && fileUpdate.Name != "TelreTia.Common.Replication.exe"
					 && fileUpdate.Name != "Visual DIO.exe"
					 && fileUpdate.Name.ToLower() != "mt.exe"
					 && fileUpdate.Name != "TelretiaTeamViewer.exe")
				{
					twVersion.WriteLine(Assembly.LoadFile(fileUpdate.FullName).GetName().Version.ToString());
				}
			}
			Boolean isUpdate = false;
			foreach (FileInfo fileUpdate in fileSource)
			{
				// Only files the dialog listed by full path are packed; version.txt and names
				// containing ".upd" are skipped.
				if (!fileList.Contains(fileUpdate.FullName)) continue;
				if (fileUpdate.Name.ToLower() != "version.txt" && !fileUpdate.Name.Contains(".upd"))
				{
					frm.ShowMessage("Processing " + fileUpdate.Name + "\r\nFile " + nrCrt.ToString() + " of " + fileList.Count.ToString() + "...");
					frm.SetFilesProgress(nrCrt);
					frm.Refresh();
					System.Windows.Forms.Application.DoEvents();
					System.Threading.Thread.Sleep(50);
					if (fileUpdate.Name == "TelreTia.Common.Updater.exe") isUpdate = true;
					// Writes the path relative to the startup folder plus ".upd". "|11" is
					// appended for one named exe only if the updater's own exe came earlier in the
					// listing.
					twVersion.WriteLine(fileUpdate.FullName.Replace(Application.StartupPath + Path.DirectorySeparatorChar, String.Empty).Replace(".upd", String.Empty) + ".upd" + (isUpdate & fileUpdate.Name == "Weighing System.exe" ? "|11" : String.Empty));

					// The destination mirrors the source folder under updatePath: the startup path
					// prefix is swapped and the file name stripped.
					String destinationDir = fileUpdate.FullName.Replace(Application.StartupPath, updatePath).Replace(fileUpdate.Name, String.Empty);
					DirectoryInfo destination = new DirectoryInfo(destinationDir);
					if (!destination.Exists) destination.Create();
					CompressFile(fileUpdate.FullName, destinationDir + @"\" + fileUpdate.Name + @".upd");
					nrCrt++;
					if (m_Cancelled) AbortUpdate();
				}
			}
			twVersion.Close();
			frm.ShowMessage("Update created succesfully!");
			frm.RefreshProgressbar();
			frm.Refresh();
			System.Windows.Forms.Application.DoEvents();
			System.Threading.Thread.Sleep(1000);
		}

		#endregion

		#region Rollback updates

		/// <param name="updateFolder">Should have following name pattern: "Update" + "yyyyMMddHHmmss"</param>
		public static void RollbackUpdate(String updateFolder)
		{
			// Restores every .old file under the named folder to the install location, then turns
			// auto-update off. With no .old files it returns at once. Errors on single files are
			// shown without stopping the loop; other errors are swallowed.
			try
			{
				FileInfo[] lastUpdate = new DirectoryInfo(Application.StartupPath + @"\" + updateFolder).GetFiles("*.old", SearchOption.AllDirectories);
				if (lastUpdate.GetUpperBound(0) < 0) return;

				UpdaterForm frm = new UpdaterForm();
				frm.ShowMessage("Prepare rollback...");
				System.Windows.Forms.Application.DoEvents();
				System.Threading.Thread.Sleep(3000);
				Int32 nrCrt = 0;
				frm.SetFilesCount(lastUpdate.GetUpperBound(0));
				if (m_Cancelled) AbortUpdate();
				foreach (FileInfo fileOld in lastUpdate)
				{
					try
					{
						frm.ShowMessage("Restoring " + lastUpdate[nrCrt].Name.Replace(".old", String.Empty));
						frm.SetFilesProgress(nrCrt);
						frm.Refresh();
						nrCrt++;
						// For example, "Update<stamp>\lib\x.dll.old" under the startup folder is
						// copied over "lib\x.dll" there.
						File.Copy(fileOld.FullName, fileOld.FullName.Replace(".old", String.Empty).Replace(updateFolder + Path.DirectorySeparatorChar, String.Empty), true);
						Application.DoEvents();
						if (m_Cancelled) AbortUpdate();
					}
					catch (System.Exception ex)
					{
						MessageBox.Show(ex.ToString());
					}
				}
				// Goes through the AutoUpdateEnabled setter, so later silent DoUpdate calls return
				// immediately.
				AutoUpdateEnabled = false;
				frm.ShowMessage("Rollback completed \r\n Also automatically update is disabled");
				frm.Refresh();
				DateTime start = DateTime.Now;
				DateTime n;
				do
				{
					Application.DoEvents();
					n = DateTime.Now;
				} while (n.Subtract(start) < new TimeSpan(0, 0, 5));
				frm.Close();
			}
			catch
			{
			}
		}

		#endregion

		#region Compress, Decompress

		/// <summary>
		/// Reads the whole input into memory and writes it gzip-compressed. OpenOrCreate does not
		/// truncate, which is why CreateUpdate deletes old .upd files first.
		/// </summary>
		public static void CompressFile(String inputFile, String outputFile)
		{
			Byte[] sourceBuffer;
			FileStream fsSource = new FileStream(inputFile, FileMode.Open, FileAccess.Read, FileShare.Read);
			sourceBuffer = new byte[fsSource.Length];
			fsSource.Read(sourceBuffer, 0, sourceBuffer.Length);
			FileStream fsDestination;
			fsDestination = new FileStream(outputFile, FileMode.OpenOrCreate, FileAccess.Write);
			GZipStream compressedzipStream;
			// leaveOpen is true, so fsDestination is closed separately; closing the GZipStream
			// first writes the gzip trailer.
			compressedzipStream = new GZipStream(fsDestination, CompressionMode.Compress, true);
			compressedzipStream.Write(sourceBuffer, 0, sourceBuffer.Length);
			fsSource.Close();
			compressedzipStream.Close();
			fsDestination.Close();
		}

		/// <summary>
		/// Gzip's last four bytes hold the uncompressed length modulo 2^32, little-endian (RFC 1952
		/// ISIZE), and that value sizes the output buffer. Data is read 100 bytes at a time into
		/// that buffer.
		/// </summary>
		public static void DecompressFile(String inputFile, String outputFile)
		{
			Byte[] sourceBuffer;
			FileStream fsSource = new FileStream(inputFile, FileMode.Open, FileAccess.Read, FileShare.Read);
			GZipStream compressedzipStream = new GZipStream(fsSource, CompressionMode.Decompress, true);
			sourceBuffer = new byte[4];
			// For example, a 2,500-byte original ends with bytes C4 09 00 00, giving 2500 and a
			// 2,600-byte buffer.
			fsSource.Position = fsSource.Length - 4;
			fsSource.Read(sourceBuffer, 0, 4);
			fsSource.Position = 0;
			int nOriginalFileSize = BitConverter.ToInt32(sourceBuffer, 0);
			byte[] arrDecompressedBytes = new byte[nOriginalFileSize + 100];
			int nReadIndex = 0;
			int nTotalBytesRead = 0;
			while (true)
			{
				int nBytesRead =
				compressedzipStream.Read(arrDecompressedBytes, nReadIndex, 100);
				if (nBytesRead == 0)
				{
					break;
				}
				nReadIndex = nReadIndex + nBytesRead; // Next index after last index used
				nTotalBytesRead = nTotalBytesRead + nBytesRead; // Total number of bytes read
			}
			// Only nTotalBytesRead bytes are written, so the unused buffer space never reaches the
			// file.
			FileStream destFile = new FileStream(outputFile, FileMode.Create);
			destFile.Write(arrDecompressedBytes, 0, nTotalBytesRead);
			fsSource.Close();
			compressedzipStream.Close();
			destFile.Close();
		}

		#endregion

		#region Properties

		/// <summary>
		/// The flag is line one of Logs\Update.txt. A missing file is created with "false" plus
		/// m_RemotePath, and the getter returns false. A first line that is not "true" or "false"
		/// returns true.
		/// </summary>
		public static bool AutoUpdateEnabled
		{
			get
			{
				FileInfo logFile = new FileInfo(Application.StartupPath + @"\Logs\Update.txt");
				DirectoryInfo logDir = new DirectoryInfo(Application.StartupPath + @"\Logs");
				if (!logDir.Exists) logDir.Create();

				if (!logFile.Exists)
				{
					TextWriter twFlag = new StreamWriter(logFile.FullName);
					twFlag.WriteLine("false");
					twFlag.WriteLine(m_RemotePath);
					twFlag.Close();
					return false;
				}
				else
				{
					try
					{
						TextReader tr = new StreamReader(logFile.FullName);
						Boolean b = Boolean.Parse(tr.ReadLine());
						tr.Close();
						return b;
					}
					catch
					{
						return true;
					}
				}
			}
			// For an existing file, every "true" in the text becomes "false", then every "false"
			// becomes the new value. For example, a first line of "false" becomes "true" when
			// enabling.
			set
			{
				FileInfo logFile = new FileInfo(Application.StartupPath + @"\Logs\Update.txt");
				if (!logFile.Exists)
				{
					TextWriter twFlag = new StreamWriter(logFile.FullName);
					twFlag.WriteLine(value.ToString().ToLower());
					twFlag.WriteLine(m_RemotePath);
					twFlag.Close();
				}
				else
				{
					TextReader tr = new StreamReader(logFile.FullName);
					String logContent = tr.ReadToEnd();
					tr.Close();
					TextWriter twFlag = new StreamWriter(logFile.FullName);
					twFlag.Write(logContent.Replace("true", "false").Replace("false", value.ToString().ToLower()));
					twFlag.Close();
				}
			}
		}

		/// <summary>
		/// Returns line two of Update.txt, or an empty string when the file cannot be read.
		/// </summary>
		public static String AutoUpdateURL
		{
			get
			{
				FileInfo logFile = new FileInfo(Application.StartupPath + @"\Logs\Update.txt");

				try
				{
					TextReader tr = new StreamReader(logFile.FullName);
					tr.ReadLine();
					String url = tr.ReadLine();
					tr.Close();
					return url;
				}
				catch
				{
					return String.Empty;
				}
			}
			set
			{
				FileInfo logFile = new FileInfo(Application.StartupPath + @"\Logs\Update.txt");
				TextReader tr = new StreamReader(logFile.FullName);
				String version = tr.ReadToEnd();
				tr.Close();
				String[] logContent = version.Split(new String[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
				logContent[1] = String.IsNullOrEmpty(value.Trim()) ? "http://" : value.Trim();
				TextWriter twFlag = new StreamWriter(logFile.FullName);
				twFlag.Write(String.Join("\r\n", logContent) + (logContent.GetUpperBound(0) == 1 ? "\r\n" : String.Empty));
				twFlag.Close();
			}
		}

		#endregion
	}
}
