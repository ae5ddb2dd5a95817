/*
 * Lets a user choose report templates and output folders for client and supplier files, saves them
 * as per-department settings, and on OK exports every order of one batch to PDF. Load reads four
 * settings into the text boxes, and OK writes them back, creates both folders, then runs the
 * client generator before the supplier generator. Both generators select orders with
 * GenericCollection criteria filtered on the batch ID and pass each non-empty group to
 * GeneratePDF. GeneratePDF names the file, exports it through the shared viewer and records a key
 * in m_InvoiceNumbers. The client generator then stores the lowest and highest key on the batch
 * row and writes an XML index of its files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Linq;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Editors
{
  /// <summary>
  /// Dialog that turns one exported batch of orders into PDF files for clients and suppliers, with
  /// per-department templates and folders, and writes an XML index of the client files.
  /// </summary>
  public class DataExportPDF : Form
  {
    /// <summary>
    /// Identifies the batch. Every order query filters on it, and the ExportedData row with this ID
    /// gets the invoice number range. It must be set before OK is pressed.
    /// </summary>
    public int ExportedIDFromDataExport { get; internal set; }

    /// <summary>
    /// Must be set before the form loads. The stored settings are read per department, and its
    /// RefNo and AccountNo go into every file name.
    /// </summary>
    public Department Department { get; internal set; }

    /// <summary>
    /// Loaded per department in DataExportPDF_Load and written back in btnOK_Click; m_CTemplate and
    /// m_CExportPath are what GeneratePDFClients passes to GeneratePDF.
    /// </summary>
    private AppSetting m_CTemplate;
    private AppSetting m_CExportPath;
    /// <summary>
    /// m_STemplate and m_SExportPath drive GeneratePDFSuppliers; m_SExportPath is also the folder
    /// GenerateXML writes the index into.
    /// </summary>
    private AppSetting m_STemplate;
    private AppSetting m_SExportPath;
    /// <summary>
    /// Keys are invoice numbers, or order IDs for uninvoiced orders, each mapped to a file name.
    /// SortedList keeps the keys ascending, so First and Last give the lowest and highest.
    /// </summary>
    private SortedList<int, string> m_InvoiceNumbers;

    /// <summary>
    /// One viewer instance lives as long as the form and is reused for every PDF in a run;
    /// GeneratePDF shows it minimized before each export, and btnOK_Click closes it once both
    /// generators return.
    /// </summary>
    ReportsViewer rv = new ReportsViewer();

    public DataExportPDF()
    {
      // Only builds the controls; settings are not read until Load, by which time Department has
      // to be assigned.
      InitializeComponent();
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      // Setting DialogResult on a modal form closes it with Cancel; the designer also gives this
      // button DialogResult.Cancel.
      DialogResult = DialogResult.Cancel;
    }

    private void btnCExportPath_Click(object sender, EventArgs e)
    {
      FolderBrowserDialog fbDialog = new FolderBrowserDialog();
      // An empty box starts the folder browser in the application folder; a chosen folder only
      // replaces the box text and is stored when OK is pressed.
      fbDialog.SelectedPath = string.IsNullOrEmpty(txtCExportPath.Text) ? AppDomain.CurrentDomain.BaseDirectory : txtCExportPath.Text;
      if (fbDialog.ShowDialog() == DialogResult.OK) txtCExportPath.Text = fbDialog.SelectedPath;
    }

    private void btnCTemplate_Click(object sender, EventArgs e)
    {
      OpenFileDialog fFileDialogPDFTemplate = new OpenFileDialog();
      fFileDialogPDFTemplate.Filter = "Report files (*.mrt)|*.mrt";
      fFileDialogPDFTemplate.FilterIndex = 1;
      // Same fallback as the folder button; the picked file name is kept in the box until
      // btnOK_Click saves it.
      fFileDialogPDFTemplate.InitialDirectory = string.IsNullOrEmpty(txtCTemplate.Text) ? AppDomain.CurrentDomain.BaseDirectory : txtCTemplate.Text;
      if (fFileDialogPDFTemplate.ShowDialog() == DialogResult.OK) txtCTemplate.Text = fFileDialogPDFTemplate.FileName;
    }

    /// <summary>
    /// Same behaviour as the client folder button, for the supplier export folder box.
    /// </summary>
    private void btnSExportPath_Click(object sender, EventArgs e)
    {
      FolderBrowserDialog fbDialog = new FolderBrowserDialog();
      fbDialog.SelectedPath = string.IsNullOrEmpty(txtSExportPath.Text) ? AppDomain.CurrentDomain.BaseDirectory : txtSExportPath.Text;
      if (fbDialog.ShowDialog() == DialogResult.OK) txtSExportPath.Text = fbDialog.SelectedPath;
    }

    /// <summary>
    /// Same behaviour as the client template button, for the supplier template box.
    /// </summary>
    private void btnSTemplate_Click(object sender, EventArgs e)
    {
      OpenFileDialog fFileDialogPDFTemplate = new OpenFileDialog();
      fFileDialogPDFTemplate.Filter = "Report files (*.mrt)|*.mrt";
      fFileDialogPDFTemplate.FilterIndex = 1;
      fFileDialogPDFTemplate.InitialDirectory = string.IsNullOrEmpty(txtSTemplate.Text) ? AppDomain.CurrentDomain.BaseDirectory : txtSTemplate.Text;
      if (fFileDialogPDFTemplate.ShowDialog() == DialogResult.OK) txtSTemplate.Text = fFileDialogPDFTemplate.FileName;
    }

    private void DataExportPDF_Load(object sender, EventArgs e)
    {
      // Each setting is read for this department with an empty default, so a department with no
      // saved settings starts with blank boxes.
      m_CTemplate = DBAccess.GetAppSetting("PDF_CTemplate", string.Empty, null, Department, null);
      m_CExportPath = DBAccess.GetAppSetting("PDF_CExportPath", string.Empty, null, Department, null);
      m_STemplate = DBAccess.GetAppSetting("PDF_STemplate", string.Empty, null, Department, null);
      m_SExportPath = DBAccess.GetAppSetting("PDF_SExportPath", string.Empty, null, Department, null);
      // Edits stay in the boxes until btnOK_Click copies them back into these same AppSetting
      // objects and writes them.
      txtCTemplate.Text = m_CTemplate.Value;
      txtCExportPath.Text = m_CExportPath.Value;
      txtSTemplate.Text = m_STemplate.Value;
      txtSExportPath.Text = m_SExportPath.Value;
    }

    /// <summary>
    /// Splitting by supplier project only makes sense per supplier, so checking it also checks the
    /// supplier split.
    /// </summary>
    private void chkSSeparateProjects_CheckedChanged(object sender, EventArgs e)
    {
      if (chkSSeparateProjects.Checked)
        chkSSeparateSuppliers.Checked = true;
    }

    /// <summary>
    /// Mirrors the supplier handler. Setting the client box raises its own CheckedChanged, but that
    /// handler only acts when the client box is cleared, so the pair never bounces back and forth.
    /// </summary>
    private void chkCSeparateProjects_CheckedChanged(object sender, EventArgs e)
    {
      if (chkCSeparateProjects.Checked)
        chkCSeparateClients.Checked = true;
    }

    /// <summary>
    /// Turning off the client split also turns off the project split. So the project branch in
    /// GeneratePDFClients always runs with the client split on.
    /// </summary>
    private void chkCSeparateClients_CheckedChanged(object sender, EventArgs e)
    {
      if (!chkCSeparateClients.Checked)
        chkCSeparateProjects.Checked = false;
    }

    /// <summary>
    /// Acts on the opposite state from chkSSeparateProjects_CheckedChanged, so a change made by one
    /// handler triggers nothing further in the other.
    /// </summary>
    private void chkSSeparateSuppliers_CheckedChanged(object sender, EventArgs e)
    {
      if (!chkSSeparateSuppliers.Checked)
        chkSSeparateProjects.Checked = false;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      try
      {
        // The cursor stays busy because every PDF is produced inside this click handler on the UI
        // thread.
        this.Cursor = Cursors.WaitCursor;

        // Settings are saved before export, so the chosen paths are kept even if generation fails
        // later.
        m_CTemplate.Value = txtCTemplate.Text;
        m_CExportPath.Value = txtCExportPath.Text;
        m_STemplate.Value = txtSTemplate.Text;
        m_SExportPath.Value = txtSExportPath.Text;
        m_CTemplate.Write();
        m_CExportPath.Write();
        m_STemplate.Write();
        m_SExportPath.Write();

        // Both folders are created up front because the file names below assume they exist.
        if (!new DirectoryInfo(m_CExportPath.Value).Exists) new DirectoryInfo(m_CExportPath.Value).Create();
        // An empty path box makes the DirectoryInfo constructor throw an ArgumentException, which
        // reaches the catch below before any PDF is written; the settings saved above are kept.
        if (!new DirectoryInfo(m_SExportPath.Value).Exists) new DirectoryInfo(m_SExportPath.Value).Create();

        // Clients must run first. GeneratePDFClients creates m_InvoiceNumbers, and GeneratePDF
        // adds to it for supplier files as well.
        GeneratePDFClients();
        GeneratePDFSuppliers();

        // Reached only when both generators return without throwing; on an exception the catch
        // shows the full exception text instead of this message.
        rv.Close();
        this.Cursor = Cursors.Default;
        MessageBox.Show("Files have been generated successfully!", "Data export PDF", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.ToString(), "Data export PDF", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
        this.Cursor = Cursors.Default;
        // The dialog closes after OK in every outcome, success or error, so trying again means
        // opening it anew.
        this.Close();
      }
    }

    /// <summary>
    /// Writes one PDF per client and project, per client, or for the whole batch, depending on the
    /// checkboxes. It then stores the invoice range and writes the XML index from the client files.
    /// </summary>
    private void GeneratePDFClients()
    {
      // Recreated on every run, so keys from an earlier OK press never carry over into the range
      // or the index.
      m_InvoiceNumbers = new SortedList<int, string>();
      GenericCollection orders;
      // Three modes, chosen by the checkboxes: one file per client and project, one file per
      // client, or one file for the whole batch.
      if (chkCSeparateProjects.Checked)
      {
        GenericCollection clients = new GenericCollection("Clients");
        // Only clients with at least one order in this batch get files.
        clients.Criteria = "ID IN (SELECT ClientID FROM Orders WHERE ExportedID = " + this.ExportedIDFromDataExport.ToString() + ")";
        clients.ReadCollection();
        foreach (Client client in clients)
        {
          GenericCollection projects = new GenericCollection("Projects");
          // Orders whose ProjectID is NULL match no project here; the second query after this loop
          // picks them up.
          projects.Criteria = "ID IN (SELECT ProjectID FROM Orders WHERE ClientID = " + client.ID.ToString() + " AND ExportedID = " + this.ExportedIDFromDataExport.ToString() + ")";
          projects.ReadCollection();
          foreach (Project project in projects)
          {
            orders = new GenericCollection("Orders");
            orders.Criteria = "ClientID = " + client.ID.ToString() + " AND ProjectID = " + project.ID.ToString() + " AND ExportedID  = " + this.ExportedIDFromDataExport.ToString();
            // The order query repeats the batch filter, so a project that also appears in other
            // batches only contributes this batch's orders.
            orders.ReadCollection();
            // Example: department RefNo 12, client 345 and project 7 give "C" + date +
            // "_000012_00000345_0007.pdf".
            if (orders.Count > 0)
              GeneratePDF(m_CTemplate.Value, m_CExportPath.Value + "\\C" + DateTime.Now.ToString("yyyyMMdd") + "_" + Department.RefNo.ToString("000000") + "_" + client.RefNo.ToString("00000000") + "_" + project.RefNo.ToString("0000") + ".pdf", orders);
          }
          // Orders with no project still get a file for the client, with project part "_0000".
          orders = new GenericCollection("Orders");
          // Runs once for every client, even when all of its orders have a project; the Count
          // check then skips writing a file.
          orders.Criteria = "ClientID = " + client.ID.ToString() + " AND ProjectID IS NULL AND ExportedID  = " + this.ExportedIDFromDataExport.ToString();
          orders.ReadCollection();
          if (orders.Count > 0)
            GeneratePDF(m_CTemplate.Value, m_CExportPath.Value + "\\C" + DateTime.Now.ToString("yyyyMMdd") + "_" + Department.RefNo.ToString("000000") + "_" + client.RefNo.ToString("00000000") + "_0000.pdf", orders);
        }
      }
      else if (!chkCSeparateProjects.Checked & chkCSeparateClients.Checked)
      {
        GenericCollection clients = new GenericCollection("Clients");
        clients.Criteria = "ID IN (SELECT ClientID FROM Orders WHERE ExportedID = " + this.ExportedIDFromDataExport.ToString() + ")";
        clients.ReadCollection();
        foreach (Client client in clients)
        {
          orders = new GenericCollection("Orders");
          // Every order of the client in this batch, with or without a project, goes into one file
          // named only by the client's RefNo.
          orders.Criteria = "ClientID = " + client.ID.ToString() + " AND ExportedID  = " + this.ExportedIDFromDataExport.ToString();
          orders.ReadCollection();
          if (orders.Count > 0)
            GeneratePDF(m_CTemplate.Value, m_CExportPath.Value + "\\C" + DateTime.Now.ToString("yyyyMMdd") + "_" + Department.RefNo.ToString("000000") + "_" + client.RefNo.ToString("00000000") + ".pdf", orders);
        }
      }
      else
      {
        // With no split, all client orders of the batch go into one file named after the
        // department.
        orders = new GenericCollection("Orders");
        // The NOT ClientID IS NULL filter leaves out orders of the batch that have no client.
        orders.Criteria = "NOT ClientID IS NULL AND ExportedID = " + this.ExportedIDFromDataExport.ToString();
        orders.ReadCollection();
        if (orders.Count > 0)
          GeneratePDF(m_CTemplate.Value, m_CExportPath.Value + "\\C" + DateTime.Now.ToString("yyyyMMdd") + "_" + Department.RefNo.ToString("000000") + ".pdf", orders);
      }
      // No update happens when no file was written. Otherwise the first and last sorted keys give
      // the range, e.g. keys 1040, 1041, 1057 store 1040 to 1057.
      if (this.m_InvoiceNumbers.Count > 0)
        Engine.ExtecuteSQLReturnResult(String.Format("UPDATE ExportedData SET FirstInvoiceNumber = {0}, ", this.m_InvoiceNumbers.First().Key) + String.Format("LastInvoiceNumber = {0} WHERE ID = {1}", this.m_InvoiceNumbers.Last().Key, this.ExportedIDFromDataExport));

      // Called here rather than from btnOK_Click, so the index is written before
      // GeneratePDFSuppliers adds supplier keys and lists only client files.
      GenerateXML();
    }

    /// <summary>
    /// Mirrors GeneratePDFClients with SupplierID, SupplierProjectID, the supplier template and
    /// folder and an "S" name prefix. It neither updates ExportedData nor writes an index, but its
    /// GeneratePDF calls still add keys to m_InvoiceNumbers.
    /// </summary>
    private void GeneratePDFSuppliers()
    {
      GenericCollection orders;
      if (chkSSeparateProjects.Checked)
      {
        GenericCollection clients = new GenericCollection("Clients");
        // Suppliers are stored as Client records, so they are read from the Clients table.
        clients.Criteria = "ID IN (SELECT SupplierID FROM Orders WHERE ExportedID = " + this.ExportedIDFromDataExport.ToString() + ")";
        clients.ReadCollection();
        foreach (Client client in clients)
        {
          GenericCollection projects = new GenericCollection("Projects");
          // Supplier projects come from SupplierProjectID, not ProjectID.
          projects.Criteria = "ID IN (SELECT SupplierProjectID FROM Orders WHERE SupplierID = " + client.ID.ToString() + " AND ExportedID = " + this.ExportedIDFromDataExport.ToString() + ")";
          projects.ReadCollection();
          foreach (Project project in projects)
          {
            orders = new GenericCollection("Orders");
            orders.Criteria = "SupplierID = " + client.ID.ToString() + " AND SupplierProjectID = " + project.ID.ToString() + " AND ExportedID = " + this.ExportedIDFromDataExport.ToString();
            orders.ReadCollection();
            if (orders.Count > 0)
              GeneratePDF(m_STemplate.Value, m_SExportPath.Value + "\\S" + DateTime.Now.ToString("yyyyMMdd") + "_" + Department.RefNo.ToString("000000") + "_" + client.RefNo.ToString("00000000") + "_" + project.RefNo.ToString("0000") + ".pdf", orders);
          }
          orders = new GenericCollection("Orders");
          // Orders that have a supplier but no supplier project end up in the "_0000" file for
          // that supplier.
          orders.Criteria = "SupplierID = " + client.ID.ToString() + " AND SupplierProjectID IS NULL AND ExportedID = " + this.ExportedIDFromDataExport.ToString();
          orders.ReadCollection();
          if (orders.Count > 0)
            GeneratePDF(m_STemplate.Value, m_SExportPath.Value + "\\S" + DateTime.Now.ToString("yyyyMMdd") + "_" + Department.RefNo.ToString("000000") + "_" + client.RefNo.ToString("00000000") + "_0000.pdf", orders);
        }
      }
      else if (!chkSSeparateProjects.Checked & chkSSeparateSuppliers.Checked)
      {
        GenericCollection suppliers = new GenericCollection("Clients");
        suppliers.Criteria = "ID IN (SELECT SupplierID FROM Orders WHERE ExportedID = " + this.ExportedIDFromDataExport.ToString() + ")";
        suppliers.ReadCollection();
        foreach (Client supplier in suppliers)
        {
          orders = new GenericCollection("Orders");
          orders.Criteria = "SupplierID = " + supplier.ID.ToString() + " AND ExportedID = " + this.ExportedIDFromDataExport.ToString();
          orders.ReadCollection();
          if (orders.Count > 0)
            GeneratePDF(m_STemplate.Value, m_SExportPath.Value + "\\S" + DateTime.Now.ToString("yyyyMMdd") + "_" + Department.RefNo.ToString("000000") + "_" + supplier.RefNo.ToString("00000000") + ".pdf", orders);
        }
      }
      else
      {
        orders = new GenericCollection("Orders");
        // One file holds every order of the batch that has a supplier, named only by prefix, date
        // and department RefNo.
        orders.Criteria = "NOT SupplierID IS NULL AND ExportedID = " + this.ExportedIDFromDataExport.ToString();
        orders.ReadCollection();
        if (orders.Count > 0)
          GeneratePDF(m_STemplate.Value, m_SExportPath.Value + "\\S" + DateTime.Now.ToString("yyyyMMdd") + "_" + Department.RefNo.ToString("000000") + ".pdf", orders);
      }
    }

    /// <summary>
    /// Exports one collection to one PDF. The first order decides the invoice suffix and the key in
    /// m_InvoiceNumbers.
    /// </summary>
    private void GeneratePDF(string template, string file, GenericCollection orders)
    {
      // Only invoiced orders get a suffix. Example: invoice 345 turns "..._00000012.pdf" into
      // "..._00000012_000345.pdf".
      if ((orders[0] as Order).InvoiceNumber > 0)
        file = file.Replace(".pdf", string.Format("_{0:000000}.pdf", (orders[0] as Order).InvoiceNumber));
      // Every caller checks Count > 0 first, so orders[0] always exists. Only the first order is
      // read, so a group that mixes invoiced and uninvoiced orders is named and keyed by whichever
      // order comes first.
      this.rv.WindowState = FormWindowState.Minimized;
      this.rv.Show();
      // Receives the file name after the invoice suffix is applied, so the PDF on disk and the
      // name recorded below match.
      this.rv.ExportOrdersToPDF(template, file, orders, Department);

      // An uninvoiced first order is keyed by its ID instead. A key that is already in the list
      // keeps its first file name.
      int key = (orders[0] as Order).InvoiceNumber == 0 ? (orders[0] as Order).ID : (orders[0] as Order).InvoiceNumber;
      // Only the bare file name is recorded, without its folder; for example key 1040 maps to a
      // name ending in "_001040.pdf".
      if (!this.m_InvoiceNumbers.ContainsKey(key))
        this.m_InvoiceNumbers.Add(key, new FileInfo(file).Name);
    }

    /// <summary>
    /// Writes an index of the files in m_InvoiceNumbers, in key order, to the supplier export
    /// folder.
    /// </summary>
    private void GenerateXML()
    {
        // Any exception in here goes to the empty catch at the end, so a failed index leaves the
        // PDFs and the stored invoice range as they are and btnOK_Click still reports success.
        try
        {
            // Only whether the value is empty matters; the setting's value itself is never written
            // into the index.
            AppSetting WSDateFormat = DBAccess.GetAppSetting("WSDateFormat", String.Empty, null, Department, null);
            // The index is only written when the department has a WSDateFormat setting.
            if (String.IsNullOrEmpty(WSDateFormat.Value)) return;
            // The same timestamp names the file and fills DocLoadId, linking the two.
            string fileName = DateTime.Now.ToString("yyyyMMddHHmmss");
            // The index file is named AccountNo + "_" + the 14-digit timestamp + ".xml" and lands
            // in the supplier folder.
            string file = m_SExportPath.Value + "\\" + Department.AccountNo + "_" + fileName + ".xml";

            // Encoding.UTF8 makes the writer emit a byte order mark, which the StreamReader below
            // detects when it reads the file back.
            XmlTextWriter writer = new XmlTextWriter(file,
                         System.Text.Encoding.UTF8);

            writer.Formatting = Formatting.Indented;

            writer.WriteStartDocument();
            writer.WriteStartElement("ABWDocument");
            // The namespace declarations are written as ordinary attributes; the agrlib prefix
            // later used by DocLibrary and ExternalDocId depends on the second of them.
            writer.WriteAttributeString("xmlns", "http://services.agresso.com/schema/ABWDocument/2005/05/13");
            writer.WriteAttributeString("xmlns:agrlib", "http://services.agresso.com/schema/ABWSchemaLib/2005/05/13");
            writer.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
            // A real line break in an attribute value would be escaped by the writer. "*CRLF*"
            // holds its place and is replaced after the file is written.
            writer.WriteAttributeString("xsi:schemaLocation", "http://services.agresso.com/schema/ABWDocument/2005/05/13" + "*CRLF*" + "http://services.agresso.com/schema/ABWDocument/2005/05/13/ABWDocument.xsd");
            writer.WriteStartElement("Header");
            writer.WriteElementString("agrlib:DocLibrary", Department.AccountNo);
            writer.WriteElementString("DocLoadId", fileName);
            writer.WriteEndElement();
            writer.WriteStartElement("Documents");
            // Feeds ExternalDocId; with keys 1040, 1041 and 1057 the three documents get 1, 2 and
            // 3.
            int count = 0;
            // An empty m_InvoiceNumbers still yields a file, with an empty Documents element, as
            // long as WSDateFormat is set.
            foreach (KeyValuePair<int, string> kvp in m_InvoiceNumbers)
            {
                writer.WriteStartElement("Document");
                // ExternalDocId is a 1-based running count in ascending key order.
                writer.WriteElementString("agrlib:ExternalDocId", (++count).ToString());
                // Each entry gets the same fixed DocType and the department's AccountNo as
                // DocIndex1, with both OK flags set to "1".
                writer.WriteElementString("DocType", "VEKTORDRE");
                writer.WriteElementString("DocIndex1", Department.AccountNo);
                writer.WriteElementString("DocIndex1OK", "1");
                // Holds the invoice number, or the order ID for uninvoiced files.
                writer.WriteElementString("DocIndex2", kvp.Key.ToString());
                writer.WriteElementString("DocIndex2OK", "1");
                writer.WriteStartElement("Pages");
                // Each file is listed as a single page numbered 1; the three WriteEndElement calls
                // below close Page, Pages and Document in that order.
                writer.WriteStartElement("Page");
                writer.WriteElementString("PageNo", "1");
                writer.WriteElementString("Filename", kvp.Value);
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            // Closes Documents and then the root element opened at the start.
            writer.WriteEndElement();
            writer.WriteEndElement();
            // Flushing and closing before the file is reopened ensures the reader below sees the
            // complete document.
            writer.Flush();
            writer.Close();

            string xml = string.Empty;
            using (TextReader reader = new StreamReader(file))
            {
                // This post-processing upper-cases the encoding name, inserts the line break held
                // by "*CRLF*", and puts each namespace attribute on its own indented line.
                xml = reader.ReadToEnd().Replace("utf-8", "UTF-8")
                                        .Replace("*CRLF*", "\r\n")
                                        .Replace("xmlns:agrlib", "\r\n             xmlns:agrlib")
                                        .Replace("xmlns:xsi", "\r\n             xmlns:xsi")
                                        .Replace("xsi:schemaLocation", "\r\n             xsi:schemaLocation");
            }
            // Passing false overwrites the file written above instead of appending to it.
            using (TextWriter tw = new StreamWriter(file, false))
            {
                // WriteLine adds a trailing line break after the root element, and StreamWriter's
                // default UTF-8 encoding writes no byte order mark, so the rewritten file has
                // none.
                tw.WriteLine(xml);
                tw.Flush();
                tw.Close();
            }
        }
        catch (Exception) { }
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // components is never assigned in InitializeComponent, so this branch is skipped and only
      // the base disposal runs.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.grpClients = new System.Windows.Forms.GroupBox();
      this.btnCExportPath = new System.Windows.Forms.Button();
      this.btnCTemplate = new System.Windows.Forms.Button();
      this.txtCTemplate = new System.Windows.Forms.TextBox();
      this.lblCTemplate = new System.Windows.Forms.Label();
      this.chkCSeparateProjects = new System.Windows.Forms.CheckBox();
      this.chkCSeparateClients = new System.Windows.Forms.CheckBox();
      this.txtCExportPath = new System.Windows.Forms.TextBox();
      this.lblCExportPath = new System.Windows.Forms.Label();
      this.grpSuppliers = new System.Windows.Forms.GroupBox();
      this.btnSExportPath = new System.Windows.Forms.Button();
      this.btnSTemplate = new System.Windows.Forms.Button();
      this.txtSTemplate = new System.Windows.Forms.TextBox();
      this.lblSTemplate = new System.Windows.Forms.Label();
      this.chkSSeparateProjects = new System.Windows.Forms.CheckBox();
      this.chkSSeparateSuppliers = new System.Windows.Forms.CheckBox();
      this.txtSExportPath = new System.Windows.Forms.TextBox();
      this.lblSExportPath = new System.Windows.Forms.Label();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.grpClients.SuspendLayout();
      this.grpSuppliers.SuspendLayout();
      this.SuspendLayout();
      // 
      // grpClients
      // 
      this.grpClients.Controls.Add(this.btnCExportPath);
      this.grpClients.Controls.Add(this.btnCTemplate);
      this.grpClients.Controls.Add(this.txtCTemplate);
      this.grpClients.Controls.Add(this.lblCTemplate);
      this.grpClients.Controls.Add(this.chkCSeparateProjects);
      this.grpClients.Controls.Add(this.chkCSeparateClients);
      this.grpClients.Controls.Add(this.txtCExportPath);
      this.grpClients.Controls.Add(this.lblCExportPath);
      this.grpClients.Location = new System.Drawing.Point(13, 13);
      this.grpClients.Name = "grpClients";
      this.grpClients.Size = new System.Drawing.Size(537, 124);
      this.grpClients.TabIndex = 0;
      this.grpClients.TabStop = false;
      this.grpClients.Text = "Clients settings";
      // 
      // btnCExportPath
      // 
      this.btnCExportPath.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnCExportPath.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnCExportPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnCExportPath.Location = new System.Drawing.Point(501, 42);
      this.btnCExportPath.Name = "btnCExportPath";
      this.btnCExportPath.Size = new System.Drawing.Size(25, 24);
      this.btnCExportPath.TabIndex = 6;
      this.btnCExportPath.TabStop = false;
      this.btnCExportPath.Text = "...";
      this.btnCExportPath.Click += new System.EventHandler(this.btnCExportPath_Click);
      // 
      // btnCTemplate
      // 
      this.btnCTemplate.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnCTemplate.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnCTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnCTemplate.Location = new System.Drawing.Point(501, 16);
      this.btnCTemplate.Name = "btnCTemplate";
      this.btnCTemplate.Size = new System.Drawing.Size(25, 24);
      this.btnCTemplate.TabIndex = 5;
      this.btnCTemplate.TabStop = false;
      this.btnCTemplate.Text = "...";
      this.btnCTemplate.Click += new System.EventHandler(this.btnCTemplate_Click);
      // 
      // txtCTemplate
      // 
      this.txtCTemplate.Location = new System.Drawing.Point(114, 19);
      this.txtCTemplate.Name = "txtCTemplate";
      this.txtCTemplate.Size = new System.Drawing.Size(381, 20);
      this.txtCTemplate.TabIndex = 0;
      // 
      // lblCTemplate
      // 
      this.lblCTemplate.AutoSize = true;
      this.lblCTemplate.Location = new System.Drawing.Point(21, 22);
      this.lblCTemplate.Name = "lblCTemplate";
      this.lblCTemplate.Size = new System.Drawing.Size(82, 13);
      this.lblCTemplate.TabIndex = 4;
      this.lblCTemplate.Text = "Report template";
      // 
      // chkCSeparateProjects
      // 
      this.chkCSeparateProjects.AutoSize = true;
      this.chkCSeparateProjects.Checked = true;
      this.chkCSeparateProjects.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkCSeparateProjects.Location = new System.Drawing.Point(114, 94);
      this.chkCSeparateProjects.Name = "chkCSeparateProjects";
      this.chkCSeparateProjects.Size = new System.Drawing.Size(198, 17);
      this.chkCSeparateProjects.TabIndex = 3;
      this.chkCSeparateProjects.Text = "Generate file for each client\'s project";
      this.chkCSeparateProjects.UseVisualStyleBackColor = true;
      this.chkCSeparateProjects.CheckedChanged += new System.EventHandler(this.chkCSeparateProjects_CheckedChanged);
      // 
      // chkCSeparateClients
      // 
      this.chkCSeparateClients.AutoSize = true;
      this.chkCSeparateClients.Checked = true;
      this.chkCSeparateClients.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkCSeparateClients.Location = new System.Drawing.Point(114, 71);
      this.chkCSeparateClients.Name = "chkCSeparateClients";
      this.chkCSeparateClients.Size = new System.Drawing.Size(161, 17);
      this.chkCSeparateClients.TabIndex = 2;
      this.chkCSeparateClients.Text = "Generate files for each client";
      this.chkCSeparateClients.UseVisualStyleBackColor = true;
      this.chkCSeparateClients.CheckedChanged += new System.EventHandler(this.chkCSeparateClients_CheckedChanged);
      // 
      // txtCExportPath
      // 
      this.txtCExportPath.Location = new System.Drawing.Point(114, 45);
      this.txtCExportPath.Name = "txtCExportPath";
      this.txtCExportPath.Size = new System.Drawing.Size(381, 20);
      this.txtCExportPath.TabIndex = 1;
      // 
      // lblCExportPath
      // 
      this.lblCExportPath.AutoSize = true;
      this.lblCExportPath.Location = new System.Drawing.Point(21, 48);
      this.lblCExportPath.Name = "lblCExportPath";
      this.lblCExportPath.Size = new System.Drawing.Size(61, 13);
      this.lblCExportPath.TabIndex = 0;
      this.lblCExportPath.Text = "Export path";
      // 
      // grpSuppliers
      // 
      this.grpSuppliers.Controls.Add(this.btnSExportPath);
      this.grpSuppliers.Controls.Add(this.btnSTemplate);
      this.grpSuppliers.Controls.Add(this.txtSTemplate);
      this.grpSuppliers.Controls.Add(this.lblSTemplate);
      this.grpSuppliers.Controls.Add(this.chkSSeparateProjects);
      this.grpSuppliers.Controls.Add(this.chkSSeparateSuppliers);
      this.grpSuppliers.Controls.Add(this.txtSExportPath);
      this.grpSuppliers.Controls.Add(this.lblSExportPath);
      this.grpSuppliers.Location = new System.Drawing.Point(13, 143);
      this.grpSuppliers.Name = "grpSuppliers";
      this.grpSuppliers.Size = new System.Drawing.Size(537, 124);
      this.grpSuppliers.TabIndex = 1;
      this.grpSuppliers.TabStop = false;
      this.grpSuppliers.Text = "Suppliers settings";
      // 
      // btnSExportPath
      // 
      this.btnSExportPath.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnSExportPath.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnSExportPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnSExportPath.Location = new System.Drawing.Point(501, 42);
      this.btnSExportPath.Name = "btnSExportPath";
      this.btnSExportPath.Size = new System.Drawing.Size(25, 24);
      this.btnSExportPath.TabIndex = 8;
      this.btnSExportPath.TabStop = false;
      this.btnSExportPath.Text = "...";
      this.btnSExportPath.Click += new System.EventHandler(this.btnSExportPath_Click);
      // 
      // btnSTemplate
      // 
      this.btnSTemplate.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnSTemplate.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnSTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnSTemplate.Location = new System.Drawing.Point(501, 16);
      this.btnSTemplate.Name = "btnSTemplate";
      this.btnSTemplate.Size = new System.Drawing.Size(25, 24);
      this.btnSTemplate.TabIndex = 7;
      this.btnSTemplate.TabStop = false;
      this.btnSTemplate.Text = "...";
      this.btnSTemplate.Click += new System.EventHandler(this.btnSTemplate_Click);
      // 
      // txtSTemplate
      // 
      this.txtSTemplate.Location = new System.Drawing.Point(114, 19);
      this.txtSTemplate.Name = "txtSTemplate";
      this.txtSTemplate.Size = new System.Drawing.Size(381, 20);
      this.txtSTemplate.TabIndex = 0;
      // 
      // lblSTemplate
      // 
      this.lblSTemplate.AutoSize = true;
      this.lblSTemplate.Location = new System.Drawing.Point(21, 22);
      this.lblSTemplate.Name = "lblSTemplate";
      this.lblSTemplate.Size = new System.Drawing.Size(82, 13);
      this.lblSTemplate.TabIndex = 4;
      this.lblSTemplate.Text = "Report template";
      // 
      // chkSSeparateProjects
      // 
      this.chkSSeparateProjects.AutoSize = true;
      this.chkSSeparateProjects.Checked = true;
      this.chkSSeparateProjects.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkSSeparateProjects.Location = new System.Drawing.Point(114, 94);
      this.chkSSeparateProjects.Name = "chkSSeparateProjects";
      this.chkSSeparateProjects.Size = new System.Drawing.Size(209, 17);
      this.chkSSeparateProjects.TabIndex = 3;
      this.chkSSeparateProjects.Text = "Generate file for each supplier\'s project";
      this.chkSSeparateProjects.UseVisualStyleBackColor = true;
      this.chkSSeparateProjects.CheckedChanged += new System.EventHandler(this.chkSSeparateProjects_CheckedChanged);
      // 
      // chkSSeparateSuppliers
      // 
      this.chkSSeparateSuppliers.AutoSize = true;
      this.chkSSeparateSuppliers.Checked = true;
      this.chkSSeparateSuppliers.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkSSeparateSuppliers.Location = new System.Drawing.Point(114, 71);
      this.chkSSeparateSuppliers.Name = "chkSSeparateSuppliers";
      this.chkSSeparateSuppliers.Size = new System.Drawing.Size(172, 17);
      this.chkSSeparateSuppliers.TabIndex = 2;
      this.chkSSeparateSuppliers.Text = "Generate files for each supplier";
      this.chkSSeparateSuppliers.UseVisualStyleBackColor = true;
      this.chkSSeparateSuppliers.CheckedChanged += new System.EventHandler(this.chkSSeparateSuppliers_CheckedChanged);
      // 
      // txtSExportPath
      // 
      this.txtSExportPath.Location = new System.Drawing.Point(114, 45);
      this.txtSExportPath.Name = "txtSExportPath";
      this.txtSExportPath.Size = new System.Drawing.Size(381, 20);
      this.txtSExportPath.TabIndex = 1;
      // 
      // lblSExportPath
      // 
      this.lblSExportPath.AutoSize = true;
      this.lblSExportPath.Location = new System.Drawing.Point(21, 48);
      this.lblSExportPath.Name = "lblSExportPath";
      this.lblSExportPath.Size = new System.Drawing.Size(61, 13);
      this.lblSExportPath.TabIndex = 0;
      this.lblSExportPath.Text = "Export path";
      // 
      // btnCancel
      // 
      this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnCancel.Location = new System.Drawing.Point(475, 273);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 24);
      this.btnCancel.TabIndex = 1;
      this.btnCancel.Text = "&Cancel";
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnOK
      // 
      this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnOK.Location = new System.Drawing.Point(394, 273);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 24);
      this.btnOK.TabIndex = 0;
      this.btnOK.Text = "O&K";
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // DataExportPDF
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(562, 303);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.grpSuppliers);
      this.Controls.Add(this.grpClients);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "DataExportPDF";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Data export to PDF";
      this.Load += new System.EventHandler(this.DataExportPDF_Load);
      this.grpClients.ResumeLayout(false);
      this.grpClients.PerformLayout();
      this.grpSuppliers.ResumeLayout(false);
      this.grpSuppliers.PerformLayout();
      this.ResumeLayout(false);

    }

    private System.ComponentModel.IContainer components = null;
    private GroupBox grpClients;
    private TextBox txtCTemplate;
    private Label lblCTemplate;
    /// <summary>
    /// Both split boxes and both project boxes start checked in the designer, so a new dialog
    /// defaults to one file per client or supplier and per project.
    /// </summary>
    private CheckBox chkCSeparateProjects;
    private CheckBox chkCSeparateClients;
    private TextBox txtCExportPath;
    private Label lblCExportPath;
    private GroupBox grpSuppliers;
    private TextBox txtSTemplate;
    private Label lblSTemplate;
    private CheckBox chkSSeparateProjects;
    private CheckBox chkSSeparateSuppliers;
    private TextBox txtSExportPath;
    private Label lblSExportPath;
    private Button btnCancel;
    private Button btnOK;
    private Button btnCExportPath;
    private Button btnCTemplate;
    private Button btnSExportPath;
    private Button btnSTemplate;

    #endregion
  }
}
