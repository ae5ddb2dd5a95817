/*
 * Runs a document scan through the Scanner wrapper, previews the result, stores it as a Media
 * record and copies the image files into a backup folder. Load starts the scanner SDK, reads the
 * per-computer media folder setting, enables the duplex choice only if the device supports it and
 * pre-selects the tag type and entity. Each click on the scan button runs, in order, Scan, the
 * optional OCR read, WriteData, DisplayImage and BackupFiles. These steps share the image path
 * fields, so each path must be set before WriteData and BackupFiles read it. The tag type list
 * decides which table fills the entity list.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using SCANWLib;
using SCANWEXLib;

using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;


namespace TelreTia.Common.Scanners
{
    public partial class ScannerForm : Content
    {
        /// <summary>
        /// Created with the form; LoadSDK is called in ScannerForm_Load and UnLoadSdk in the
        /// finalizer, so scanner calls work only after Load.
        /// </summary>
        private Scanner oScanner = new Scanner();
        /// <summary>
        /// Holds the media folder after Load, then the full front image path returned by Scan; an
        /// empty string means the scan produced no file.
        /// </summary>
        private string m_ScanImagePath = "";
        /// <summary>
        /// Read by WriteData and BackupFiles, which include this image only when the path is
        /// non-empty or the file exists.
        /// </summary>
        private string m_ScanFaceImagePath = "";
        private string m_ScanSigImagePath = "";
        /// <summary>
        /// Set only by a duplex scan and cleared when the user chooses to scan again.
        /// </summary>
        private string m_ScanBackImagePath = "";
        /// <summary>
        /// Comma-separated record from ExtractOCRData; it keeps the last OCR result until the next
        /// OCR scan replaces it.
        /// </summary>
        private string m_OCRData = "";
        /// <summary>
        /// Starts as StartupPath\Media; BackupFiles may append \Backup to it once.
        /// </summary>
        private string m_BackupPath = "";
        private string m_name = "";
        private string m_type = "";
        /// <summary>
        /// True only when opened with a type and name; the first tag type change consumes it.
        /// </summary>
        private bool m_Context = false;
        /// <summary>
        /// Read in Load; the scan button and BackupFiles dereference it, so Load must run before
        /// either.
        /// </summary>
        private AppSetting m_MediaPath = null;

        public ScannerForm()
        {
            InitializeComponent();
            this.FormClosed += new FormClosedEventHandler(ScannerForm_FormClosed);
            // The folder is created here so the backup copies always have a target folder.
            m_BackupPath = Application.StartupPath + @"\Media";
            if (!System.IO.Directory.Exists(m_BackupPath))
                System.IO.Directory.CreateDirectory(m_BackupPath);
        }

        /// <summary>
        /// type is matched against the tag type items and name against the entity list.
        /// </summary>
        public ScannerForm(string type, string name)
        {
            InitializeComponent();
            m_name = name;
            m_type = type;
            m_Context = true;

            this.FormClosed += new FormClosedEventHandler(ScannerForm_FormClosed);
            m_BackupPath = Application.StartupPath + @"\Media";
            if (!System.IO.Directory.Exists(m_BackupPath))
                System.IO.Directory.CreateDirectory(m_BackupPath);
        }

        private void ScannerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Runs on the finalizer thread at a time the garbage collector picks, not at form close.
        /// </summary>
        ~ScannerForm()
        {
            oScanner.UnLoadSdk();
        }

        private void ScannerForm_Load(object sender, EventArgs e)
        {
            oScanner.LoadSDK();
            // The key is the computer name followed by " MediaPath"; the default value ends with a
            // backslash.
            m_MediaPath = DBAccess.GetAppSetting(ManagerLibrary.ComputerNameInRealEnvironment + " MediaPath", Application.StartupPath + @"\Media\", null, null, null);

            lblScannerName.Text = oScanner.GetScannerName();
            m_ScanImagePath = m_MediaPath.Value;
            pScanOneSide.Visible = true;
            // Without duplex support both buttons are disabled and "No", checked by default, stays
            // selected.
            rbScanBothSidesNo.Enabled = rbScanBothSidesYes.Enabled = oScanner.IsDuplex();
            // The tag type list has "Seller" but no "Supplier", so callers passing "Supplier" are
            // mapped to it.
            if (m_type == "Supplier") 
                m_type = "Seller";
            
            cbTagEntity.Text = m_name;
            // Selecting the type raises SelectedIndexChanged, which fills the entity list and then
            // applies m_name while m_Context is still true; the assignment above runs while the
            // list is still unfilled.
            cbTagType.Text = m_type;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            // The last argument joins tag type and entity, e.g. "Vehicle" and "ABC123" give
            // "Vehicle_ABC123".
            if (rbScanBothSidesNo.Checked)
                m_ScanImagePath = oScanner.Scan(m_MediaPath.Value, cbScanDocumentType.SelectedItem.ToString(), false, cbTagType.Text + "_" + cbTagEntity.Text);
            else
            {
                m_ScanImagePath = oScanner.Scan(m_MediaPath.Value, cbScanDocumentType.SelectedItem.ToString(), true, cbTagType.Text + "_" + cbTagEntity.Text);
                // The back path is derived from the front path by replacing "." with "-back.", so
                // "C:\Media\scan.bmp" becomes "C:\Media\scan-back.bmp". Every "." in the path is
                // replaced, so a dot in a folder name also gets the suffix. The view-full link
                // derives the back path the same way, and the two must stay in step. A failed
                // scan (empty path) has no back path to derive.
                if (m_ScanImagePath != String.Empty)
                    m_ScanBackImagePath = m_ScanImagePath.Replace(m_ScanImagePath.Substring(m_ScanImagePath.LastIndexOf("."), 1), "-back.");
            }

            // A failed scan skips storing, preview and backup, and only resets the cursor below.
            if (m_ScanImagePath != String.Empty)
            {
                // Index 1 is the "OCR Scan" item; index 0 stores the image only.
                if (cbScanType.SelectedIndex == 1)
                {
                    m_OCRData = oScanner.ExtractOCRData(m_ScanImagePath, true);
                }
                // WriteData reads the path fields, not just its argument, so the back path must be
                // set first.
                WriteData(m_ScanImagePath);
                DisplayImage(m_ScanImagePath, 0);

                if (rbScanBothSidesYes.Checked)
                    DisplayImage(m_ScanBackImagePath, 1);

                // Runs before the prompt, because answering Yes clears the back path that
                // BackupFiles copies.
                BackupFiles();
                this.Cursor = Cursors.Default;
                DialogResult dialogResult = MessageBox.Show("Scan Complete!\nWould you like to scan another document?", "Scan Complete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Yes clears the previews and the back image path for another scan, so a
                // one-side scan after a duplex one stores and backs up no back image.
                if (dialogResult == DialogResult.Yes)
                {
                    m_ScanBackImagePath = "";
                    pbScanBack.Image = null;
                    pbScanFront.Image = null;
                    pbScanOneSide.Image = null;
                }
                else
                {
                    // Gives a caller that showed the form modally an OK result.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// nType 0 fills the one-side and front previews, 1 fills the back preview, and 2 does
        /// nothing. An empty path returns at once; any open or decode error is shown in a message
        /// box.
        /// </summary>
        private void DisplayImage(string strImagePath, int nType)
        {
            if (strImagePath == "")
                return;
            try
            {
                System.IO.Stream imgStream = new System.IO.FileStream(strImagePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                switch (nType)
                {
                    case 0:
                        // Both thumbnails are decoded from the same open stream before it is
                        // closed. Image.FromStream needs the stream to stay open while it decodes,
                        // and reads from the stream's position, so the second decode starts again at 0.
                        pbScanOneSide.Image = Image.FromStream(imgStream).GetThumbnailImage(640, 326, null, new IntPtr());
                        imgStream.Position = 0;
                        pbScanFront.Image = Image.FromStream(imgStream).GetThumbnailImage(315, 326, null, new IntPtr());
                        break;
                    case 1:
                        pbScanBack.Image = Image.FromStream(imgStream).GetThumbnailImage(315, 326, null, new IntPtr());
                        break;
                    case 2:
                        break;
                }
                imgStream.Close();
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        private delegate void RefreshUICallback();

        #region Read _Write
        /// <summary>
        /// Builds one Media record for the current scan and writes it; for an OCR scan of a vehicle
        /// it can also set the driver on that vehicle.
        /// </summary>
        private void WriteData(string imagePath)
        {
            DialogResult dialogResult = DialogResult.Yes;
            Media DoScan = new Media();

            this.Cursor = Cursors.WaitCursor;

            //Populate all the field of the DoScan object
            DoScan.Media1 = m_ScanImagePath.Substring(m_ScanImagePath.LastIndexOf(@"\") + 1);
            
            if (m_ScanBackImagePath != string.Empty)
                DoScan.Media2 = m_ScanBackImagePath.Substring(m_ScanBackImagePath.LastIndexOf(@"\") + 1);
                
            if (m_ScanFaceImagePath != String.Empty)
                DoScan.Media3 = m_ScanFaceImagePath.Substring(m_ScanFaceImagePath.LastIndexOf(@"\") + 1);

            if (m_ScanSigImagePath != string.Empty)
                DoScan.Media4 = m_ScanSigImagePath.Substring(m_ScanSigImagePath.LastIndexOf(@"\") + 1);

            DoScan.DeviceName = oScanner.GetScannerName();

            DoScan.DeviceType = @"Scanner";


            DoScan.Path = imagePath;

            // The entity's display text is stored as both ID and name; an empty entity stores "NA"
            // in both.
            if (cbTagEntity.Text != string.Empty)
            {
                DoScan.RelateID = cbTagEntity.Text;
                DoScan.RelateName = cbTagEntity.Text;
            }
            else
                DoScan.RelateID = DoScan.RelateName = "NA";

            if (cbTagType.Text != string.Empty)
            {
                DoScan.RelateType = cbTagType.Text;
            }
            else
                DoScan.RelateType = "NA";
            if (cbScanType.SelectedIndex == 0)
            {
                DoScan.Data1 = "No Data";
            }
            else
            {
                DoScan.Data1 = m_OCRData;
                string[] data = m_OCRData.Split(',');
                // Index 3 is "Vehicle" in cbTagType. Only an OCR scan attached to a named vehicle
                // writes the driver onto the Vehicles row, and only from a whole record: a failed
                // extraction gives an empty or cut-off one, and the scan is then stored alone.
                if (cbTagType.SelectedIndex == 3 && cbTagEntity.Text != string.Empty && data.Length > 42)
                {
                    // dialogResult starts as Yes, so a vehicle with no driver is updated without a
                    // prompt; the prompt only appears when NAME is already filled.
                    if (DBAccess.Exists("Vehicles", "RegNo = '" + cbTagEntity.Text.Replace("'", "''") + "' AND NAME != ''"))
                    {
                        dialogResult = MessageBox.Show("Vehicle already has driver.  Do you wish to overwrite?", "Vehicle", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    }
                    if (dialogResult == DialogResult.Yes)
                    {
                        SqlCommand vehicleData = new SqlCommand();
                        vehicleData.CommandText = "UPDATE Vehicles SET NAME = @Name,  REMARKS = @Remarks WHERE RegNo = @RegNo";
                        // Field 30 is the name field, the same one WriteOCRData labels "Name".
                        vehicleData.Parameters.AddWithValue("@Name", data[30]);
                        vehicleData.Parameters.AddWithValue("@Remarks", WriteOCRData(m_OCRData));
                        vehicleData.Parameters.AddWithValue("@RegNo", cbTagEntity.Text);
                        try
                        {
                            // If the update fails, the message is shown and the Media record is
                            // still written below.
                            Engine.ExecuteCommand(vehicleData);
                        }
                        catch
                        {
                            MessageBox.Show("Unable to store data!", "Data Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }

            DoScan.ScanType = cbScanDocumentType.Text;

            DoScan.Write();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Copies each image to the backup folder under a name built from tag type, entity, date
        /// and time.
        /// </summary>
        private void BackupFiles()
        {

            string newFileName = cbTagType.Text + "_" + cbTagEntity.Text + "_" + DateTime.Now.ToShortDateString() + "_" + DateTime.Now.ToLongTimeString();
            // Slashes, colons, spaces and commas from the date and time text become underscores,
            // e.g. a time "2:05:09 PM" becomes "2_05_09_PM", so the name holds no path separators
            // or colons.
            newFileName = newFileName.Replace("/", "_");
            newFileName = newFileName.Replace(":", "_");
            newFileName = newFileName.Replace(" ", "_");
            newFileName = newFileName.Replace(",", "_");

            // Only when the setting equals the backup folder is \Backup appended, e.g.
            // "C:\App\Media" becomes "C:\App\Media\Backup". After that the two differ, so later
            // calls skip this. The default setting ends with a backslash and so does not match the
            // startup folder.
            if (m_BackupPath == m_MediaPath.Value)
            {
            
                m_BackupPath += @"\Backup";
                System.IO.Directory.CreateDirectory(m_BackupPath);
            }

            File.Copy(m_ScanImagePath, m_BackupPath + @"\" + newFileName + ".bmp");
            // File.Exists is false for an empty path, so unset or cleared extra images are
            // skipped.
            if (File.Exists(m_ScanFaceImagePath))
                File.Copy(m_ScanFaceImagePath, m_BackupPath + @"\" + newFileName + "-face.bmp");
            if (File.Exists(m_ScanSigImagePath))
                File.Copy(m_ScanSigImagePath, m_BackupPath + @"\" + newFileName + "-sig.bmp");
            if (File.Exists(m_ScanBackImagePath))
                File.Copy(m_ScanBackImagePath, m_BackupPath + @"\" + newFileName + "-back.bmp");

        }

        /// <summary>
        /// Formats the comma-separated OCR record as labelled lines for the vehicle remarks. The
        /// record splits into at least 43 fields (index 42 is read); WriteData passes only such
        /// records.
        /// </summary>
        private string WriteOCRData(string data)
        {
            string nData = "";
            string[] s = data.Split(',');

            nData = "*****Driver License Information*****" + Environment.NewLine;
            // Indexes follow the record's field positions, not the order printed, so each label
            // must keep its own index.
            nData += "Name:\t" + s[30] + Environment.NewLine;
            nData += "ID:\t" + s[24] + Environment.NewLine;
            nData += "Class:\t" + s[8] + Environment.NewLine;
            nData += "Address:\t" + s[0] + Environment.NewLine;
            nData += "City:\t" + s[7] + Environment.NewLine;
            nData += "State:\t" + s[36] + Environment.NewLine;
            nData += "ZIP:\t" + s[42] + Environment.NewLine;
            nData += "DOB:\t" + s[13] + Environment.NewLine;
            nData += "Height:\t" + s[23] + Environment.NewLine;
            nData += "Weight:\t" + s[41] + Environment.NewLine;
            nData += "Sex:\t" + s[33];

            return nData;
        }

        #endregion

        /// <summary>
        /// Both buttons share the group box, so WinForms already unchecks the other one.
        /// pScanOneSide covers the front and back previews, and hiding it shows them for a duplex
        /// scan.
        /// </summary>
        private void rbScanBothSidesYes_CheckedChanged(object sender, EventArgs e)
        {
            if (rbScanBothSidesYes.Checked)
            {
                rbScanBothSidesNo.Checked = false;
                pScanOneSide.Visible = false;
            }
        }

        private void rbScanBothSidesNo_CheckedChanged(object sender, EventArgs e)
        {
            if (rbScanBothSidesNo.Checked)
            {
                rbScanBothSidesYes.Checked = false;
                pScanOneSide.Visible = true;
            }
        }

        /// <summary>
        /// Each case reads one table into the entity list. The display member becomes the entity
        /// text that WriteData stores, e.g. RegNo for vehicles, which the OCR driver update matches
        /// on.
        /// </summary>
        private void cbTagType_SelectedIndexChanged(object sender, EventArgs e)
        {

            switch (cbTagType.SelectedIndex)
            {
                // Clients serve the first three cases, each with its own Status filter.
                case 0:
                    GenericCollection oClients_Client = new GenericCollection("Clients");
                    oClients_Client.Criteria = "RecordDeleted = 0 AND Status IN (1, 3, 5, 7)";
                    oClients_Client.OrderBy = "Name";
                    oClients_Client.ReadCollection();
                    this.cbTagEntity.DataSource = oClients_Client.TableValue;
                    this.cbTagEntity.DisplayMember = "Name";
                    this.cbTagEntity.Update();
                    break;
                case 1:
                    GenericCollection oClients_Hauler = new GenericCollection("Clients");
                    oClients_Hauler.Criteria = "RecordDeleted = 0 AND Status = 4";
                    oClients_Hauler.OrderBy = "Name";
                    oClients_Hauler.ReadCollection();
                    this.cbTagEntity.DataSource = oClients_Hauler.TableValue;
                    this.cbTagEntity.DisplayMember = "Name";
                    this.cbTagEntity.Update();
                    break;
                case 2:
                    GenericCollection oClients_Seller = new GenericCollection("Clients");
                    oClients_Seller.Criteria = "RecordDeleted = 0 AND Status IN (2, 3, 6, 7)";
                    oClients_Seller.OrderBy = "Name";
                    oClients_Seller.ReadCollection();
                    this.cbTagEntity.DataSource = oClients_Seller.TableValue;
                    this.cbTagEntity.DisplayMember = "Name";
                    this.cbTagEntity.Update();
                    break;
                case 3:
                    GenericCollection oVehicles = new GenericCollection("Vehicles");
                    oVehicles.Criteria = "RecordDeleted = 0";
                    oVehicles.OrderBy = "RegNo";
                    oVehicles.ReadCollection();
                    this.cbTagEntity.DataSource = oVehicles.TableValue;
                    this.cbTagEntity.DisplayMember = "RegNo";
                    this.cbTagEntity.Update();
                    break;
                case 4:
                    GenericCollection oProducts = new GenericCollection("Products");
                    oProducts.Criteria = "RecordDeleted = 0";
                    oProducts.OrderBy = "Name";
                    oProducts.ReadCollection();
                    this.cbTagEntity.DataSource = oProducts.TableValue;
                    this.cbTagEntity.DisplayMember = "Name";
                    this.cbTagEntity.Update();
                    break;
                // The "Weighing" item lists Orders by ID.
                case 5:
                    GenericCollection oOrders = new GenericCollection("Orders");
                    oOrders.Criteria = "RecordDeleted = 0";
                    oOrders.OrderBy = "ID";
                    oOrders.ReadCollection();
                    this.cbTagEntity.DataSource = oOrders.TableValue;
                    this.cbTagEntity.DisplayMember = "ID";
                    this.cbTagEntity.Update();
                    break;

                case 6:
                    GenericCollection oProjects = new GenericCollection("Projects");
                    oProjects.Criteria = "RecordDeleted = 0";
                    oProjects.OrderBy = "Name";
                    oProjects.ReadCollection();
                    this.cbTagEntity.DataSource = oProjects.TableValue;
                    this.cbTagEntity.DisplayMember = "Name";
                    this.cbTagEntity.Update();
                    break;
                case 7:
                    GenericCollection oDepartments = new GenericCollection("Departments");
                    oDepartments.Criteria = "RecordDeleted = 0";
                    oDepartments.OrderBy = "Name";
                    oDepartments.ReadCollection();
                    this.cbTagEntity.DataSource = oDepartments.TableValue;
                    this.cbTagEntity.DisplayMember = "Name";
                    this.cbTagEntity.Update();
                    break;
                case 8:
                    GenericCollection oUsers = new GenericCollection("Users");
                    oUsers.Criteria = "RecordDeleted = 0";
                    oUsers.OrderBy = "Name";
                    oUsers.ReadCollection();
                    this.cbTagEntity.DataSource = oUsers.TableValue;
                    this.cbTagEntity.DisplayMember = "Name";
                    this.cbTagEntity.Update();
                    break;
            }
            // The caller's name is applied only after the first list load, so later type changes
            // leave the entity unset.
            if (m_Context)
            {
                cbTagEntity.Text = m_name;
                m_Context = false;
            }
        }

        private void llScanViewFull_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start opens the image with its associated program; the back path is derived
            // as in the scan handler.
            System.Diagnostics.Process.Start(m_ScanImagePath);
            if (rbScanBothSidesYes.Checked)
                System.Diagnostics.Process.Start(m_ScanImagePath.Replace(m_ScanImagePath.Substring(m_ScanImagePath.LastIndexOf("."), 1), "-back."));
        }


    }
}
