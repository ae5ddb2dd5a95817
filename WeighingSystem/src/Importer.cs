/*
 * Lets a user choose a file format, a kind of record and a source file, then reads that file and
 * saves new records into the current company. The controls unlock in a set order: choosing a
 * format enables the browse button, changing the data type after that enables the template link,
 * and a file picked through the browse dialog enables Import. The import handler sends the CSV
 * choice to a line-by-line parser. That parser picks one of three column layouts by the data-type
 * index, fills business objects field by field and saves each one with Write. Rejected rows are
 * added to one counter, which is reported once at the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;
using TelreTia.Common.Settings;
using TelreTia.Common.UIControls;

namespace Weighing_System
{
    /// <summary>
    /// Form that imports customers, sellers or products into the current company. Only the CSV path
    /// does any work; choosing Excel runs an empty import that still reports completion.
    /// </summary>
    public class Importer : System.Windows.Forms.Form
    {
        private Label lclSelectFormat;
        private ComboBox cmbFormat;
        private Label lblDataType;
        private ComboBox cmbDataType;
        /// <summary>
        /// Opens the sample file for the chosen data type. It starts disabled and is enabled only
        /// from the data-type handler.
        /// </summary>
        private LinkLabel lblTemplate;
        private Label lblFile;
        /// <summary>
        /// Holds the path that DoCSVImport reads. It is filled by the browse dialog, but it can
        /// also be typed in or edited afterwards.
        /// </summary>
        private InputTextBox txtFile;
        private Button btnMediaFolder;
        /// <summary>
        /// Disabled by the designer settings and enabled only after the browse dialog returns OK.
        /// </summary>
        private Button btnImport;
        private IContainer components = null;

        /// <summary>
        /// The browse button and the template link are disabled after the controls are built, so
        /// the user has to choose a format first.
        /// </summary>
        public Importer()
        {
            InitializeComponent();
            SetLanguage();
            btnMediaFolder.Enabled = false;
            lblTemplate.Enabled = false;
        }

        /// <summary>
        /// Called from the constructor once the controls exist. Its body is empty, so the designer
        /// texts are shown unchanged.
        /// </summary>
        private void SetLanguage()
        {
        }

        /// <summary>
        /// The import runs on the UI thread inside this handler, so the form stays busy until it
        /// returns, and the wait cursor shows during that time. The completion box comes after any
        /// message that DoCSVImport shows itself, such as the empty-file notice or the rejected-row
        /// count.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            // Index 0 is "CSV". With no format chosen the index is -1, so the Excel branch runs.
            if (cmbFormat.SelectedIndex == 0)
                DoCSVImport();
            else
                DoExcelImport();

            Cursor = Cursors.Default;

            MessageBox.Show("Import Complete");
        }

        /// <summary>
        /// The filter depends on the format index at the moment of the click, and any index other
        /// than 0 gives the Excel filter.
        /// </summary>
        private void btnMediaFolder_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();

            if (cmbFormat.SelectedIndex == 0)
                fileDialog.Filter = "CSV Files (*.csv)|*.csv|All Files (*.*)|*.*";
            else
                fileDialog.Filter = "Excel Files (*.xlsx, *.xls)|*.xlsx; *.xls|All Files (*.*)|*.*";

            // Cancelling the dialog leaves the path text and the Import button as they were.
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                txtFile.Text = fileDialog.FileName;
                btnImport.Enabled = true;
            }
        }

        /// <summary>
        /// Any change of format enables browsing. Nothing in the form disables it again, and a path
        /// already chosen stays in the text box when the format is switched later.
        /// </summary>
        private void cmbFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnMediaFolder.Enabled = true; 
        }

        /// <summary>
        /// If the data type is picked before the format, the link stays disabled until the data
        /// type is changed again after a format is chosen.
        /// </summary>
        private void cmbDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The template link is enabled only after a format has been picked, since that is what
            // enables the browse button.
            if (btnMediaFolder.Enabled)
                lblTemplate.Enabled = true;
        }

        /// <summary>
        /// The branch compares the format combo's text with "CSV" instead of testing its index, so
        /// any other text, including an empty one, takes the second branch. Each path is built from
        /// the folder of the running executable plus an Imports subfolder and is passed to
        /// Process.Start to be opened.
        /// </summary>
        private void lblTemplate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Here the CSV choice opens the .xlsx templates and Excel opens the .csv ones.
            // Data-type index 0 is customers, 1 is sellers, and anything else (including no
            // choice) is products.
            if (cmbFormat.Text == "CSV")
            {
                if (cmbDataType.SelectedIndex == 0)
                    Process.Start(Application.StartupPath + "\\Imports\\Customer_Import_Template.xlsx");
                else if (cmbDataType.SelectedIndex == 1)
                    Process.Start(Application.StartupPath + "\\Imports\\Seller_Import_Template.xlsx");
                else
                    Process.Start(Application.StartupPath + "\\Imports\\Product_Import_Template.xlsx");
            }                
            else
            {
                if (cmbDataType.SelectedIndex == 0)
                    Process.Start(Application.StartupPath + "\\Imports\\Customer_Import_Template.csv");
                else if (cmbDataType.SelectedIndex == 1)
                    Process.Start(Application.StartupPath + "\\Imports\\Seller_Import_Template.csv");
                else
                    Process.Start(Application.StartupPath + "\\Imports\\Product_Import_Template.csv");
            }            
        }
  
          /// <summary>
          /// Reads the whole file into memory at once, then walks every line once using the layout
          /// chosen by the data-type index. Each accepted row is written as soon as it is built, so
          /// rows saved before a later rejected row stay saved. errorRow counts rows rejected for a
          /// wrong column count or for a number that does not parse.
          /// </summary>
          private void DoCSVImport()
        {
            // errorRow is the only counter that is reported; it feeds the message at the end of
            // this method.
            int row = 0, errorRow = 0;          

            string[] strLines = null;

            try
            {
                // Read errors are swallowed, so a missing or locked file gives the same "File is
                // empty." message as an empty file.
                strLines = System.IO.File.ReadAllLines(txtFile.Text);
            }
            catch {}

            // A file with only a header line passes this check. It imports nothing and reports no
            // errors, and btnImport_Click then shows its completion message.
            if (strLines == null || strLines.Length == 0)
                MessageBox.Show("File is empty.");
            else
            {
                string strLine;
                string[] value;

                // For example, a customer line with 18 commas splits into 19 values and is
                // accepted. A line with 17 or 19 commas is counted as an error.
                if (cmbDataType.SelectedIndex == 0) // CUSTOMERS
                {
                    foreach (string line in strLines)
                    {
                        strLine = line;

                        // A line starting with this text is treated as the header and skipped. Any
                        // other line, including blank ones, is split and counted as an error if
                        // its column count does not match.
                        if (!strLine.StartsWith("Name,Address1,Address2,")) // skip header
                        {
                            // Plain split on commas with no quote handling, so a comma inside a
                            // field shifts every later column and the row fails the length check.
                            value = strLine.Split(',');

                            // Customer rows must have exactly 19 columns, from Name (0) to Remarks
                            // (18).
                            if (value.Length == 19)
                            {
                                // A fresh reference number is taken from DBAccess for the Clients
                                // table of the current company before any field is checked. The
                                // print and export flags always start as true for imported
                                // customers.
                                Client customer = new Client();
                                customer.RefNo = DBAccess.GetNextRefNo("Clients", BOLibrary.CurrentCompany);
                                customer.ClientType = ClientType.Customer;
                                customer.Company = BOLibrary.CurrentCompany;
                                customer.PrintPrice = true;
                                customer.PrintTicket = true;
                                customer.Exportable = true;

                                // The same group lookup runs again for every row, and it uses the
                                // same criteria each time.
                                GenericCollection clientGroups = new GenericCollection("ClientGroups");
                                clientGroups.Criteria = "RecordDeleted = 0 AND ID = 1";
                                clientGroups.OrderBy = "Name";
                                clientGroups.ReadCollection();

                                // Every imported customer goes into the client group with ID 1.
                                // Indexing [0] throws if that group is missing or marked deleted.
                                customer.ClientGroup = (ClientGroup) clientGroups[0];

                                customer.Name = value[0];
                                customer.Address1 = value[1];
                                customer.Address2 = value[2];

                                // A blank zip column skips the lookup and leaves PostCode
                                // untouched.
                                if (value[3] != string.Empty)
                                {
                                    GenericCollection postCodes = new GenericCollection("PostCodes");
                                    // The zip code is turned into an ID and pasted into the
                                    // criteria. The post code is set only when a matching row is
                                    // found, otherwise it stays unset.
                                    postCodes.Criteria = "RecordDeleted = 0 AND ID = " + new PostCode().GetIDFromZipCode(value[3]);
                                    postCodes.OrderBy = "PostCode";
                                    postCodes.ReadCollection();

                                    if (postCodes.Count != 0)
                                        customer.PostCode = (PostCode) postCodes[0];
                                }

                                customer.PostOffice = value[4];
                                customer.State = value[5];
                                customer.Tel1 = value[6];
                                customer.Tel2 = value[7];
                                customer.Fax1 = value[8];
                                customer.Fax2 = value[9];
                                // Email is cut to its first 30 characters, so a 45-character
                                // address keeps characters 0 to 29.
                                if (value[10].Length < 30)
                                    customer.Email = value[10];
                                else
                                    customer.Email = value[10].Substring(0, 30);
                                customer.Web = value[11];

                                // Only "YES", "TRUE" (in any case) or "1" set tax exempt; any
                                // other value, including blank, clears it.
                                if (value[12].ToUpper() == "YES" || value[12].ToUpper() == "TRUE" || value[12] == "1")
                                    customer.TaxExempt = true;
                                else
                                    customer.TaxExempt = false;

                                // A blank VAT column means 0. Otherwise the text must parse as a
                                // decimal in the current culture: "7.5" gives 7.5 where the
                                // decimal separator is a dot. A failed parse skips the row before
                                // Write, so none of its fields or contacts is saved, and it is
                                // counted like a wrong column count.
                                if (value[13] == string.Empty)
                                    customer.VATPercent = 0;
                                else
                                {
                                    decimal vatPercent;
                                    if (!decimal.TryParse(value[13], out vatPercent))
                                    {
                                        errorRow++;
                                        continue;
                                    }
                                    customer.VATPercent = vatPercent;
                                }

                                // Remarks is the last of the 19 columns. Columns 14 to 17 are read
                                // only after the customer has been written.
                                customer.Remarks = value[18];

                                // The customer must be written before its contacts, because each
                                // contact points back to it.
                                customer.Write();

                                // Columns 14/15 and 16/17 are two optional contacts, each a name
                                // and a phone. A blank name skips that contact.
                                if (value[14] != string.Empty)
                                {
                                    ClientContact contact = new ClientContact();
                                    contact.Client = customer;

                                    // The name is split at the first space: "Ann Marie Lee" gives
                                    // Name "Ann" and SurName "Marie Lee". A name with no space
                                    // gets SurName "N/A".
                                    if (value[14].Contains(' '))
                                    {
                                        contact.Name = value[14].Substring(0,value[14].IndexOf(' '));
                                        contact.SurName = value[14].Substring(value[14].IndexOf(' ') + 1);
                                    }
                                    else
                                    {
                                        contact.Name = value[14];
                                        contact.SurName = "N/A";
                                    }
                                    contact.Tel1 = value[15];
                                    contact.Write();
                                }

                                // The second contact follows the same rules as the first, so a row
                                // can save zero, one or two contacts.
                                if (value[16] != string.Empty)
                                {
                                    ClientContact contact = new ClientContact();
                                    contact.Client = customer;

                                    if (value[16].Contains(' '))
                                    {
                                        contact.Name = value[16].Substring(0, value[16].IndexOf(' '));
                                        contact.SurName = value[16].Substring(value[16].IndexOf(' ') + 1);
                                    }
                                    else
                                    {
                                        contact.Name = value[16];
                                        contact.SurName = "N/A";
                                    }
                                    contact.Tel1 = value[17];
                                    contact.Write();
                                }
                            }
                            else
                                errorRow++;
                        }
                    }
                }
                else if (cmbDataType.SelectedIndex == 1) // SUPPLIERS
                {
                    foreach (string line in strLines)
                    {
                        strLine = line;

                        // Seller files use the same header prefix as customer files, so the same
                        // header line is recognised and skipped for both.
                        if (!strLine.StartsWith("Name,Address1,Address2,")) // skip header
                        {
                            value = strLine.Split(',');

                            // Seller rows must have 31 columns, but only indexes 0 to 29 are read;
                            // column 30 is ignored.
                            if (value.Length == 31)
                            {
                                // Sellers are the same Client type as customers and differ only in
                                // ClientType. Both draw reference numbers from the same "Clients"
                                // sequence for the company.
                                Client supplier = new Client();
                                supplier.RefNo = DBAccess.GetNextRefNo("Clients", BOLibrary.CurrentCompany);
                                supplier.Company = BOLibrary.CurrentCompany;
                                supplier.PrintPrice = true;
                                supplier.PrintTicket = true;
                                supplier.Exportable = true;
                                supplier.ClientType = ClientType.Supplier;

                                GenericCollection clientGroups = new GenericCollection("ClientGroups");
                                clientGroups.Criteria = "RecordDeleted = 0 AND ID = 1";
                                clientGroups.OrderBy = "Name";
                                clientGroups.ReadCollection();
                                
                                supplier.ClientGroup = (ClientGroup) clientGroups[0];

                                supplier.Name = value[0];
                                supplier.Address1 = value[1];
                                supplier.Address2 = value[2];
                                // Unlike the customer path, there is no collection lookup here.
                                // The ID returned for the zip code is converted to an int and set
                                // on the PostCode object that the seller already holds.
                                if (value[3] != string.Empty)
                                    supplier.PostCode.ID = Convert.ToInt32(new PostCode().GetIDFromZipCode(value[3]));
                                supplier.PostOffice = value[4];
                                supplier.State = value[5];
                                supplier.Tel1 = value[6];
                                supplier.Tel2 = value[7];
                                supplier.Fax1 = value[8];
                                supplier.Fax2 = value[9];
                                // Seller email is not shortened the way customer email is.
                                supplier.Email = value[10];
                                supplier.Web = value[11];

                                // Uses the same rule as customers: "yes", "TRUE" or "1" set the
                                // flag, and anything else clears it.
                                if (value[12].ToUpper() == "YES" || value[12].ToUpper() == "TRUE" || value[12] == "1")
                                    supplier.TaxExempt = true;
                                else
                                    supplier.TaxExempt = false;

                                // VAT follows the customer rule: blank means 0, and text that does
                                // not parse rejects the row before anything is written.
                                if (value[13] == string.Empty)
                                    supplier.VATPercent = 0;
                                else
                                {
                                    decimal vatPercent;
                                    if (!decimal.TryParse(value[13], out vatPercent))
                                    {
                                        errorRow++;
                                        continue;
                                    }
                                    supplier.VATPercent = vatPercent;
                                }

                                // Columns 14 to 29 are copied as plain text, except date of birth.
                                supplier.DriversLicenseNbr = value[14];
                                supplier.DriversLicense = value[15];
                                // Convert.ToDateTime parses with the current culture, so
                                // "03/04/1990" can mean March or April depending on the machine's
                                // settings. A blank column leaves the date unset.
                                if (value[16] != string.Empty)
                                    supplier.DateOfBirth = Convert.ToDateTime(value[16]);
                                supplier.Employeer = value[17];
                                supplier.EmployeerPhone = value[18];
                                supplier.Height = value[19];
                                supplier.Weight = value[20];
                                supplier.EyeColor = value[21];
                                supplier.HairColor = value[22];
                                supplier.Marks = value[23];
                                supplier.Sex = value[24];
                                supplier.Race = value[25];
                                supplier.FirstName = value[26];
                                supplier.MiddleName = value[27];
                                supplier.LastName = value[28];
                                supplier.Remarks = value[29];

                                // Sellers have no contact rows, so this one Write saves the whole
                                // line.
                                supplier.Write();
                            }
                            else
                                errorRow++;
                        }
                    }
                }
                else // PRODUCTS
                {
                    foreach (string line in strLines)
                    {
                        strLine = line;

                        // Product files are told apart by their own header prefix, which begins
                        // with Name, UnitID and UnitPrice.
                        if (!strLine.StartsWith("Name,UnitID,UnitPrice,")) // skip header         
                        {
                            value = strLine.Split(',');

                            // Product rows must have exactly 10 columns, from Name (0) to
                            // CostUnitPrice (9).
                            if (value.Length == 10)
                            {
                                // A price, VAT or amount column that is not a number counts the
                                // row as an error and skips it.
                                if (new[] { value[2], value[3], value[8], value[9] }.Any(v => v != string.Empty && !decimal.TryParse(v, out _)))
                                {
                                    errorRow++;
                                    continue;
                                }

                                // Bulk category, Direction 3 and the zeroed pricing fields below
                                // are fixed for every imported product, and the file has no column
                                // that can set them.
                                Product product = new Product();
                                product.RefNo = DBAccess.GetNextRefNo("Products", BOLibrary.CurrentCompany);
                                product.Category = ProductCategory.Bulk;
                                product.Direction = 3;
                                product.Company = BOLibrary.CurrentCompany;
                                product.ImpuritiesPercent = 0;
                                product.HumidityPercent = 0;
                                product.PriceThreshold = 0;
                                product.CalcFormulaId = 0;
                                product.TaxExcise = 0;
                                product.MinTotalPrice = 0;

                                GenericCollection productGroups = new GenericCollection("ProductGroups");
                                productGroups.Criteria = "RecordDeleted = 0 AND ID = 1";
                                productGroups.OrderBy = "Name";
                                productGroups.ReadCollection();
                                
                                // Each product gets the product group and product type with ID 1,
                                // so both rows must exist and not be deleted.
                                product.ProductGroup = (ProductGroup) productGroups[0];

                                GenericCollection productTypes = new GenericCollection("ProductTypes");
                                productTypes.Criteria = "RecordDeleted = 0 AND ID = 1";
                                productTypes.OrderBy = "Name";
                                productTypes.ReadCollection();

                                product.ProductType = (ProductType) productTypes[0];

                                product.Name = value[0];

                                // A blank unit column gets a new, empty Unit object instead of a
                                // lookup.
                                if (value[1] == string.Empty)
                                    product.Unit = new Unit();
                                else
                                {
                                    int unitId;
                                    // If the unit column can't be parsed, the row is counted as
                                    // an error and skipped.
                                    if (!int.TryParse(value[1].Trim(), out unitId))
                                    {
                                        errorRow++;
                                        continue;
                                    }

                                    // Indexing [0] below throws when no undeleted unit has the
                                    // parsed ID, as with the group and type lookups.
                                    GenericCollection units = new GenericCollection("Units");
                                    units.Criteria = "RecordDeleted = 0 AND ID = " + unitId;
                                    units.OrderBy = "Name";
                                    units.ReadCollection();

                                    product.Unit = (Unit) units[0];
                                }

                                // These Convert.ToDecimal calls receive only text that has already
                                // passed the TryParse check for columns 2, 3, 8 and 9. For
                                // example, "abc" in column 8 makes the row be rejected before it
                                // reaches this point.
                                if (value[2] == string.Empty)
                                    product.UnitPrice = 0;
                                else
                                    product.UnitPrice = Convert.ToDecimal(value[2]);

                                if (value[3] == string.Empty)
                                    product.VATPercent = 0;
                                else
                                    product.VATPercent = Convert.ToDecimal(value[3]);

                                // The account and remark columns are stored as given, with no
                                // trimming or length check.
                                product.QBCOGSAccount = value[4];
                                product.QBIncomeAccount = value[5];
                                product.QBAssetAccount = value[6];
                                product.Remarks = value[7];

                                if (value[8] == string.Empty)
                                    product.InventoryAmount = 0;
                                else
                                    product.InventoryAmount = Convert.ToDecimal(value[8]);

                                if (value[9] == string.Empty)
                                    product.CostUnitPrice = 0;
                                else
                                    product.CostUnitPrice = Convert.ToDecimal(value[9]);

                                // Written twice: the first write gives the product its ID, then
                                // RefNo is replaced by that ID and saved again.
                                product.Write();
                                product.RefNo = product.ID;
                                product.Write();
                            }
                            else
                                errorRow++;
                        }
                    }	
                }
            } // end if strLines.Length != 0

            // Shown only when some row was rejected. For example, 100 lines with one header and 3
            // rejected rows import 96 records and report 3.
            if (errorRow > 0)
                MessageBox.Show(errorRow + " row(s) could not be imported.");
        }

        /// <summary>
        /// Reads no controls and changes nothing, so the Excel choice goes straight on to the
        /// cursor reset and the completion message.
        /// </summary>
        private void DoExcelImport()
        {
     
        }
        

        /// <summary>
        /// Disposes the designer's component container if one exists, then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

		/// <summary>
		/// Creates every control, sets its position and text, and wires each event handler. The
		/// item order in the two combo boxes fixes the indexes that the handlers test: CSV is 0 and
		/// Excel 1; Customers is 0, Sellers 1 and Products 2.
		/// </summary>
		private void InitializeComponent()
		{
            this.lclSelectFormat = new System.Windows.Forms.Label();
            this.cmbFormat = new System.Windows.Forms.ComboBox();
            this.lblDataType = new System.Windows.Forms.Label();
            this.cmbDataType = new System.Windows.Forms.ComboBox();
            this.lblTemplate = new System.Windows.Forms.LinkLabel();
            this.lblFile = new System.Windows.Forms.Label();
            this.txtFile = new TelreTia.Common.UIControls.InputTextBox();
            this.btnMediaFolder = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lclSelectFormat
            // 
            this.lclSelectFormat.AutoSize = true;
            this.lclSelectFormat.BackColor = System.Drawing.Color.Transparent;
            this.lclSelectFormat.Location = new System.Drawing.Point(12, 9);
            this.lclSelectFormat.Name = "lclSelectFormat";
            this.lclSelectFormat.Size = new System.Drawing.Size(42, 13);
            this.lclSelectFormat.TabIndex = 0;
            this.lclSelectFormat.Text = "Format:";
            // 
            // cmbFormat
            // 
            this.cmbFormat.FormattingEnabled = true;
            this.cmbFormat.Items.AddRange(new object[] {
            "CSV",
            "Excel"});
            this.cmbFormat.Location = new System.Drawing.Point(146, 6);
            this.cmbFormat.Name = "cmbFormat";
            this.cmbFormat.Size = new System.Drawing.Size(271, 21);
            this.cmbFormat.TabIndex = 1;
            this.cmbFormat.SelectedIndexChanged += new System.EventHandler(this.cmbFormat_SelectedIndexChanged);
            // 
            // lblDataType
            // 
            this.lblDataType.AutoSize = true;
            this.lblDataType.BackColor = System.Drawing.Color.Transparent;
            this.lblDataType.Location = new System.Drawing.Point(12, 36);
            this.lblDataType.Name = "lblDataType";
            this.lblDataType.Size = new System.Drawing.Size(122, 13);
            this.lblDataType.TabIndex = 2;
            this.lblDataType.Text = "What are you importing?";
            // 
            // cmbDataType
            // 
            this.cmbDataType.FormattingEnabled = true;
            this.cmbDataType.Items.AddRange(new object[] {
            "Customers",
            "Sellers",
            "Products"});
            this.cmbDataType.Location = new System.Drawing.Point(146, 33);
            this.cmbDataType.Name = "cmbDataType";
            this.cmbDataType.Size = new System.Drawing.Size(188, 21);
            this.cmbDataType.TabIndex = 3;
            this.cmbDataType.SelectedIndexChanged += new System.EventHandler(this.cmbDataType_SelectedIndexChanged);
            // 
            // lblTemplate
            // 
            this.lblTemplate.AutoSize = true;
            this.lblTemplate.BackColor = System.Drawing.Color.Transparent;
            this.lblTemplate.Location = new System.Drawing.Point(340, 36);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(77, 13);
            this.lblTemplate.TabIndex = 4;
            this.lblTemplate.TabStop = true;
            this.lblTemplate.Text = "View Template";
            this.lblTemplate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblTemplate_LinkClicked);
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.BackColor = System.Drawing.Color.Transparent;
            this.lblFile.Location = new System.Drawing.Point(12, 64);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(59, 13);
            this.lblFile.TabIndex = 5;
            this.lblFile.Text = "Select File:";
            // 
            // txtFile
            // 
            this.txtFile.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtFile.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtFile.BackColor = System.Drawing.SystemColors.Window;
            this.txtFile.DisplayMask = null;
            this.txtFile.ErrorIconOnLeft = false;
            this.txtFile.Location = new System.Drawing.Point(146, 60);
            this.txtFile.MaskColor = System.Drawing.Color.Yellow;
            this.txtFile.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtFile.MaskedDecimalDigits = 0;
            this.txtFile.Name = "txtFile";
            this.txtFile.Required = false;
            this.txtFile.Size = new System.Drawing.Size(241, 20);
            this.txtFile.TabIndex = 115;
            // 
            // btnMediaFolder
            // 
            this.btnMediaFolder.Location = new System.Drawing.Point(393, 60);
            this.btnMediaFolder.Name = "btnMediaFolder";
            this.btnMediaFolder.Size = new System.Drawing.Size(24, 20);
            this.btnMediaFolder.TabIndex = 116;
            this.btnMediaFolder.Text = "...";
            this.btnMediaFolder.UseVisualStyleBackColor = true;
            this.btnMediaFolder.Click += new System.EventHandler(this.btnMediaFolder_Click);
            // 
            // btnImport
            // 
            this.btnImport.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.btnImport.Enabled = false;
            this.btnImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImport.Location = new System.Drawing.Point(146, 97);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(241, 37);
            this.btnImport.TabIndex = 117;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // Importer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Weighing_System.Properties.Resources.new_wave;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(429, 193);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnMediaFolder);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.lblTemplate);
            this.Controls.Add(this.cmbDataType);
            this.Controls.Add(this.lblDataType);
            this.Controls.Add(this.cmbFormat);
            this.Controls.Add(this.lclSelectFormat);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Importer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Data Import";
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
    

    }
}
