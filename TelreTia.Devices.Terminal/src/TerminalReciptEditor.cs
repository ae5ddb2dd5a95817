/*
 * Edits one receipt template file and the AppSettings rows, named after this machine, that link
 * that file to a department and a terminal class. Load reads the file with an encoding picked from
 * its path, fills the department and class boxes, and then lists the links. Save writes the text
 * back and records the resulting path in m_FileName, which is the key every link row is matched
 * on. Add, Remove and Save each end with LoadConfiguration, so the list is always rebuilt from the
 * database. Previews and test prints read the order whose number is typed in, and for each
 * registered terminal they briefly swap the global unit settings while the receipt text is built.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Drawing;
using System.Resources;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Drawing.Printing;
using TelreTia.Devices.Common;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Devices
{
  /// <summary>
  /// Editor for one receipt template file, plus the per-machine AppSettings rows that link that
  /// file to a department and terminal class.
  /// </summary>
  public class TerminalReciptEditor : System.Windows.Forms.Form, TelreTia.Common.Editors.IUICustomize
  {
    /// <summary>
    /// Filled by LoadDepartments; btnAdd_Click looks up the Department for the selected ID in it.
    /// </summary>
    GenericCollection colDepartments;
    #region IUICustomize Members

    public event TelreTia.Common.Editors.MessageEventHandler ShowMessage;
    /// <summary>
    /// Called from the constructor after InitializeComponent, which must already have added lvw's
    /// two columns.
    /// </summary>
    public void UpdateLanguage()
    {
      btnCancel.Text = TelreTia.Devices.Properties.Resources.Cancel;
      btnSave.Text = TelreTia.Devices.Properties.Resources.Save1;
      btnPreview.Text = TelreTia.Devices.Properties.Resources.PrintPreview;
      btnTestPrint.Text = TelreTia.Devices.Properties.Resources.TestPrint;
      lblFileName.Text = TelreTia.Devices.Properties.Resources.FileName;
      lblLayout.Text = TelreTia.Devices.Properties.Resources.Template;
      lblOrder.Text = TelreTia.Devices.Properties.Resources.Order;
      lblDepartment.Text = TelreTia.Devices.Properties.Resources.Department1;
      lblTerminalClass.Text = TelreTia.Devices.Properties.Resources.TerminalClass;
      lblDefinition.Text = TelreTia.Devices.Properties.Resources.Definition;
      lvw.Columns[0].Text = TelreTia.Devices.Properties.Resources.Department1;
      lvw.Columns[1].Text = TelreTia.Devices.Properties.Resources.TerminalClass;

      this.Text = TelreTia.Devices.Properties.Resources.TerminalRecipt;
    }

    public void UpdateMU()
    {
    }

    public void UpdatePrices()
    {
    }

    public void UpdateSecurity()
    {
    }
    #endregion
    #region Private Fields

    /// <summary>
    /// Empty for a new template until Save gives it a path; the file constructor also sets it.
    /// </summary>
    string m_FileName = string.Empty;
    #endregion
    #region Controls

    private System.Windows.Forms.Button btnSave;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.ErrorProvider err;
    private System.Windows.Forms.TabControl tab;
    private System.Windows.Forms.TabPage tpGeneral;
    private System.Windows.Forms.Label lblLayout;
    private TelreTia.Common.UIControls.InputTextBox txtTerminalReciptFileName;
    private System.Windows.Forms.Label lblFileName;
    private System.Windows.Forms.Button btnTestPrint;
    private System.Windows.Forms.TextBox txtRecipt;
    private TelreTia.Common.UIControls.InputTextBox txtOrderNo;
    private System.Windows.Forms.Label lblOrder;
    private System.Windows.Forms.TabPage tpDepartments;
    private System.Windows.Forms.Label lblDepartment;
    private TelreTia.Common.UIControls.ACComboBox cmbDepartment;
    private TelreTia.Common.UIControls.ACComboBox cmbTerminalClasses;
    private System.Windows.Forms.Label lblTerminalClass;
    private System.Windows.Forms.ImageList imageList2;
    private System.Windows.Forms.Button btnAdd;
    private System.Windows.Forms.Button btnRemove;
    private System.Windows.Forms.Label lblDefinition;
    private System.Windows.Forms.ListView lvw;
    private System.Windows.Forms.ColumnHeader colDepartment;
    private System.Windows.Forms.ColumnHeader colTerminalClass;
    private System.Windows.Forms.Button btnPreview;
    private System.ComponentModel.IContainer components = null;
    #endregion
    #region Windows Form Designer

    /// <summary>
    /// Starts with no file name, so Load reads no file and Add and Remove stay off.
    /// </summary>
    public TerminalReciptEditor()
      : base()
    {
      InitializeComponent();
      UpdateLanguage();
    }
    /// <summary>
    /// Opens the editor on an existing template file. The file itself is read in the Load handler.
    /// </summary>
    public TerminalReciptEditor(string fileName)
      : this()
    {
      m_FileName = fileName;
      // Size is the outer window size, so this overrides the designer's client size of 651 x 511.
      this.Size = new System.Drawing.Size(650, 500);
    }
    /// <summary>
    /// An exception anywhere here shows its message and skips the rest, so a file that cannot be
    /// read also leaves the department, class and link lists empty.
    /// </summary>
    private void TerminalReciptEditor_Load(object sender, EventArgs e)
    {
      try
      {
        if (!string.IsNullOrEmpty(m_FileName))
        {
          FileInfo file = new FileInfo(m_FileName);
          StreamReader sr;
          // A path containing "-ru" in any letter case is read as ISO-8859-5. Any other path is
          // read as ISO-8859-1.
          if (file.FullName.ToLower().Contains("-ru"))
            sr = new StreamReader(file.FullName, System.Text.Encoding.GetEncoding("iso-8859-5"));
          else
            sr = new StreamReader(file.FullName, System.Text.Encoding.GetEncoding("iso-8859-1"));
          // Save writes to whatever this box holds, not to m_FileName.
          txtTerminalReciptFileName.Text = file.FullName;
          txtRecipt.Text = sr.ReadToEnd();
          sr.Close();
        }
        // These widths replace the designer's widths of 118 and 130 when the form loads.
        lvw.Columns[0].Width = 200;
        lvw.Columns[1].Width = 250;

        // .mrt templates are shown but cannot be edited in the text box.
        if (m_FileName.EndsWith(".mrt"))
        {
          txtRecipt.ReadOnly = true;
        }

        // The combo boxes are filled before the link list, because btnAdd_Click reads
        // colDepartments and the selected class.
        LoadDepartments();
        LoadTerminalClasses();
        LoadConfiguration();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }
    private void btnSave_Click(object sender, EventArgs e)
    {
      Save();
    }
    /// <summary>
    /// Close runs only after Save returns, so an exception thrown by Save leaves the form open.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
      Save();
      this.Close();
    }

    private void Save()
    {
      // .mrt templates are never written here. Save only refreshes the department list for them.
      if (!txtTerminalReciptFileName.Text.EndsWith(".mrt"))
      {
        // A bare name gets the receipts folder and the extension added, for example "shop" becomes
        // GetReciptsPath() + "shop" + GetReciptsExtension(). A name that already contains either
        // part keeps it.
        if (!txtTerminalReciptFileName.Text.Contains(DevicesLibrary.GetReciptsPath()))
          txtTerminalReciptFileName.Text = DevicesLibrary.GetReciptsPath() + txtTerminalReciptFileName.Text;
        if (!txtTerminalReciptFileName.Text.Contains(DevicesLibrary.GetReciptsExtension()) & !txtTerminalReciptFileName.Text.Contains(".mrt"))
          txtTerminalReciptFileName.Text += DevicesLibrary.GetReciptsExtension();

        // The file is overwritten, not appended to.
        FileInfo file = new FileInfo(txtTerminalReciptFileName.Text);
        StreamWriter sw;
        // A path containing "-ru" is written as UTF-16 (Encoding.Unicode). Any other path is
        // written as ISO-8859-1.
        if (file.FullName.ToLower().Contains("-ru"))
          sw = new StreamWriter(file.FullName, false, System.Text.Encoding.Unicode);
        else
          sw = new StreamWriter(file.FullName, false, System.Text.Encoding.GetEncoding("iso-8859-1"));
        sw.Write(txtRecipt.Text);
        sw.Flush();
        sw.Close();
        // m_FileName changes only after the write, so LoadConfiguration then looks for link rows
        // under the new path. Rows stored under an earlier name no longer appear.
        m_FileName = txtTerminalReciptFileName.Text;
      }

      // For .mrt templates m_FileName is unchanged, so this call only refreshes the list.
      LoadConfiguration();
    }
    /// <summary>
    /// For plain templates this prints on every started terminal, and the returned text is not
    /// used.
    /// </summary>
    private void btnTestPrint_Click(object sender, EventArgs e)
    {
      PrintPreview(true);
    }
    private void btnPreview_Click(object sender, EventArgs e)
    {
      // .mrt templates go straight to PrintPreviewMrt with the default printer's name and preview
      // on. Other templates have their text built without printing and shown in a small fixed
      // window.
      if (txtTerminalReciptFileName.Text.EndsWith(".mrt"))
        PrintPreviewMrt(new System.Drawing.Printing.PrinterSettings().PrinterName, true);
      else
      {
        Form frm = new Form();
        frm.Text = "Preview";
        TextBox txt = new TextBox();
        txt.Multiline = true;
        txt.Font = new System.Drawing.Font("Courier New", 8.00f);
        // The text comes from the last terminal in TerminalLibrary.Terminals and is empty if there
        // are none.
        txt.Text = PrintPreview(false);
        frm.Controls.Add(txt);
        frm.Size = new System.Drawing.Size(360, 600);
        frm.MaximizeBox = frm.MinimizeBox = false;
        frm.FormBorderStyle = FormBorderStyle.FixedSingle;
        frm.StartPosition = FormStartPosition.CenterScreen;
        txt.Dock = DockStyle.Fill;
        // Leaves nothing selected and puts the caret at the start.
        txt.Select(0, 0);
        frm.ShowDialog(this);
      }
    }
    private static string EscapeSql(string value)
    {
      // Doubles single quotes for use inside an SQL literal, for example a'b becomes a''b. A null
      // value is returned as null.
      return value == null ? null : value.Replace("'", "''");
    }
    /// <summary>
    /// Checks for an existing link of this file to the department, replaces any other file this
    /// machine links to the same department and class, writes the new row and refreshes the list.
    /// </summary>
    private void btnAdd_Click(object sender, EventArgs e)
    {
      GenericCollection colSettings = new GenericCollection("AppSettings");
      // The same file may be linked to a department only once, whatever the terminal class.
      colSettings.Criteria = "Name = '" + System.Environment.MachineName + " DMRecipt' AND Value = '" + EscapeSql(m_FileName) + "' AND DepartmentID = " + cmbDepartment.SelectedValue;
      colSettings.ReadCollection();
      if (colSettings.Count > 0)
      {
        MessageBox.Show("The settings for this recipt and departments is already defined!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }

      // Drops any template this machine already has for the same department and class, so each
      // department/class pair keeps a single file.
      TelreTia.Common.DBEngine.Engine.ExtecuteSQLReturnResult("DELETE AppSettings WHERE Name = '" + System.Environment.MachineName + " DMRecipt' AND DepartmentID = " + cmbDepartment.SelectedValue + " AND Type = '" + EscapeSql(((TerminalClass)cmbTerminalClasses.SelectedValue).Name) + "'");

      AppSetting ap = new AppSetting();
      // On a machine named POS1 the row's Name is "POS1 DMRecipt", and the criteria here and in
      // LoadConfiguration match rows by that name.
      ap.Name = System.Environment.MachineName + " DMRecipt";
      // colDepartments is keyed as "k" + department ID, for example "k12".
      ap.Department = (Department)colDepartments["k" + cmbDepartment.SelectedValue];
      // The class is stored by its Name, which is the value the DELETE above compares with Type.
      ap.Type = ((TerminalClass)cmbTerminalClasses.SelectedValue).Name;
      ap.Value = m_FileName;
      ap.Write();
      LoadConfiguration();
    }
    private void btnRemove_Click(object sender, EventArgs e)
    {
      if (lvw.SelectedItems.Count == 0)
        return;
      // Button2 is the default, so pressing Enter answers No and nothing is deleted.
      if (MessageBox.Show(TelreTia.Devices.Properties.Resources.AreYouSureYouWantToDeleteThisItem, TelreTia.Devices.Properties.Resources.ConfirmDelete, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
        return;

      // Tag holds the AppSetting that LoadConfiguration attached to the row.
      AppSetting s = lvw.SelectedItems[0].Tag as AppSetting;
      s.Delete(true);
      LoadConfiguration();
    }
    private void LoadConfiguration()
    {
      // Settings rows are matched on the file name, so Add and Remove stay off until the template
      // has a file name.
      btnAdd.Enabled = btnRemove.Enabled = !string.IsNullOrEmpty(m_FileName);
      GenericCollection colSettings = new GenericCollection("AppSettings");
      // Rows are named after this machine, so the list shows only this machine's links.
      colSettings.Criteria = "Name = '" + System.Environment.MachineName + " DMRecipt' AND Value = '" + EscapeSql(m_FileName) + "'";
      colSettings.ReadCollection();
      // The list is cleared and rebuilt on every call, so it always reflects what the database
      // returns.
      lvw.Items.Clear();
      foreach (AppSetting s in colSettings)
      {
        // A department with RefNo 12 and Name Bakery shows as "12 - Bakery".
        ListViewItem item = new ListViewItem(s.Department.RefNo + " - " + s.Department.Name);
        item.Tag = s;
        item.SubItems.Add(s.Type);
        lvw.Items.Add(item);
        // With MultiSelect off, only the last row stays selected, and Remove acts on it.
        item.Selected = true;
      }
    }
    /// <summary>
    /// The class folder is created if it is missing, so a new installation shows an empty list
    /// instead of failing. Each file with the class extension becomes a TerminalClass loaded from
    /// that file and shown by Name. btnAdd_Click casts the selected item back to TerminalClass.
    /// </summary>
    private void LoadTerminalClasses()
    {
      DirectoryInfo di = new DirectoryInfo(DevicesLibrary.GetDeviceClassPath(DeviceType.Terminal));
      if (!di.Exists)
        di.Create();
      FileInfo[] colFiles = di.GetFiles("*" + DevicesLibrary.GetDeviceClassExtension());
      ArrayList al = new ArrayList();
      foreach (FileInfo fi in colFiles)
      {
        TerminalClass dc = new TerminalClass();
        dc.FileName = fi.Name;
        dc.LoadDeviceClass();
        al.Add(dc);
      }
      cmbTerminalClasses.DisplayMember = "Name";
      cmbTerminalClasses.DataSource = al;
    }
    /// <summary>
    /// Departments are listed by RefNo. ValueMember ID makes SelectedValue the department ID, which
    /// btnAdd_Click puts into its criteria and into the "k" + ID key.
    /// </summary>
    private void LoadDepartments()
    {
      colDepartments = new GenericCollection("QuickDepartments");
      colDepartments.OrderBy = "RefNo";
      colDepartments.ReadCollection();
      cmbDepartment.DataSource = colDepartments.TableValue;
      cmbDepartment.DisplayMember = "QuickDescription";
      cmbDepartment.ValueMember = "ID";
    }
    /// <summary>
    /// Builds the receipt text for the order in txtOrderNo once per registered terminal and, when
    /// sendToPrinter is true, prints it on each started terminal. The first exception shows its
    /// message and ends the loop, so later terminals are skipped and the text built so far is
    /// returned.
    /// </summary>
    private string PrintPreview(bool sendToPrinter)
    {
      // Only the last terminal's text is returned. If no terminals are registered, this stays
      // empty.
      string s = string.Empty;
      try
      {
        foreach (Terminal pos in TerminalLibrary.Terminals.Values)
        {
          // Both globals are read before the try, so the finally block can always put them back.
          TelreTia.Common.BusinessObjects.Unit MU = BOLibrary.CurrentMU;
          int dec = TelreTia.Common.Editors.EDLibrary.DefaultUnitDecimals;

          // The template text must be built while this terminal's unit and decimal count are in
          // the global settings. Both are put back before anything is printed. Units other than kg
          // and lb leave the current unit in place.
          try
          {
          switch (pos.Scale.MeasurementUnit)
          {
            case MeasurementUnits.Kg:
              BOLibrary.CurrentMU = new TelreTia.Common.BusinessObjects.Unit();
              BOLibrary.CurrentMU.Read(2);
              break;
            case MeasurementUnits.lb:
              BOLibrary.CurrentMU = new TelreTia.Common.BusinessObjects.Unit();
              BOLibrary.CurrentMU.Read(1);
              break;
          }
          TelreTia.Common.Editors.EDLibrary.DefaultUnitDecimals = pos.Scale.DecimalsCount;
          Order order = new Order();
          // The order number comes from a digit-masked box. An empty or non-numeric value throws,
          // and the catch below reports it.
          order.Read(Convert.ToInt32(txtOrderNo.Text));
          TelreTia.Common.Editors.OrderPrint print = new TelreTia.Common.Editors.OrderPrint(order);
          // The template is named by the text in the file box, not by m_FileName.
          s = print.GetTemplate(txtTerminalReciptFileName.Text).ToString();
          }
          finally
          {
          // Restore the globals right after GetTemplate, so the next terminal starts from the
          // user's own settings.
          BOLibrary.CurrentMU = MU;
          TelreTia.Common.Editors.EDLibrary.DefaultUnitDecimals = dec;
          }
         
          if (txtTerminalReciptFileName.Text.EndsWith(".mrt") == true)
          {
            // For .mrt templates each started terminal with a printer name gets a print, and the
            // text built above is not used.
            if (pos.IsStarted && !string.IsNullOrEmpty(pos.PrinterName))
              PrintPreviewMrt(pos.PrinterName, false);
          }
          else
          {
            // Only started terminals print, but the text is still built for the others.
            if (sendToPrinter && pos.IsStarted)
              pos.ReceiptPrint(s);
            // Waits 200 ms after each terminal, whether or not anything was printed.
            Thread.Sleep(200);
          }
        }

      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
      return s;
    }
    /// <summary>
    /// Reads the order again and hands it, the template path and the printer name to
    /// TerminalLibrary. Errors are shown here and not passed on, so PrintPreview carries on to the
    /// next terminal.
    /// </summary>
    private void PrintPreviewMrt(string printerName, bool preview)
    {
      try
      {
        Order order = new Order();
        order.Read(Convert.ToInt32(txtOrderNo.Text));
        TerminalLibrary.PrintReceiptInStimulSoftFormat(order, 1, txtTerminalReciptFileName.Text, printerName, preview);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    #endregion

    private void TerminalReciptEditor_FormClosing(object sender, FormClosingEventArgs e)
    {
      try
      {
        // Returns focus to the main window. Any failure here is ignored, so closing is never
        // blocked.
        DevicesLibrary.MainDockManager.FindForm().BringToFront();
      }
      catch
      {
        //do nothing
      }
    }

    /// <summary>
    /// Disposes the container, which holds err and imageList2, before the base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// txtOrderNo starts at 1 and accepts digits only. lvw allows one selected row and keeps it
    /// visible when focus moves to the Remove button. btnCancel has no Click handler, and its
    /// DialogResult closes the form when the form is shown as a dialog.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TerminalReciptEditor));
      this.btnSave = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.err = new System.Windows.Forms.ErrorProvider(this.components);
      this.tpGeneral = new System.Windows.Forms.TabPage();
      this.txtRecipt = new System.Windows.Forms.TextBox();
      this.lblLayout = new System.Windows.Forms.Label();
      this.txtTerminalReciptFileName = new TelreTia.Common.UIControls.InputTextBox();
      this.lblFileName = new System.Windows.Forms.Label();
      this.tab = new System.Windows.Forms.TabControl();
      this.tpDepartments = new System.Windows.Forms.TabPage();
      this.lvw = new System.Windows.Forms.ListView();
      this.colDepartment = new System.Windows.Forms.ColumnHeader();
      this.colTerminalClass = new System.Windows.Forms.ColumnHeader();
      this.lblDefinition = new System.Windows.Forms.Label();
      this.btnRemove = new System.Windows.Forms.Button();
      this.imageList2 = new System.Windows.Forms.ImageList(this.components);
      this.btnAdd = new System.Windows.Forms.Button();
      this.cmbTerminalClasses = new TelreTia.Common.UIControls.ACComboBox();
      this.lblTerminalClass = new System.Windows.Forms.Label();
      this.cmbDepartment = new TelreTia.Common.UIControls.ACComboBox();
      this.lblDepartment = new System.Windows.Forms.Label();
      this.btnTestPrint = new System.Windows.Forms.Button();
      this.lblOrder = new System.Windows.Forms.Label();
      this.txtOrderNo = new TelreTia.Common.UIControls.InputTextBox();
      this.btnPreview = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
      this.tpGeneral.SuspendLayout();
      this.tab.SuspendLayout();
      this.tpDepartments.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnSave
      // 
      this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnSave.Location = new System.Drawing.Point(561, 481);
      this.btnSave.Name = "btnSave";
      this.btnSave.Size = new System.Drawing.Size(75, 23);
      this.btnSave.TabIndex = 7;
      this.btnSave.Text = "&Save";
      this.btnSave.UseVisualStyleBackColor = true;
      this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
      // 
      // btnOK
      // 
      this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnOK.Location = new System.Drawing.Point(391, 481);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 5;
      this.btnOK.Text = "O&K";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(472, 481);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 6;
      this.btnCancel.Text = "&Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // err
      // 
      this.err.ContainerControl = this;
      // 
      // tpGeneral
      // 
      this.tpGeneral.Controls.Add(this.txtRecipt);
      this.tpGeneral.Controls.Add(this.lblLayout);
      this.tpGeneral.Controls.Add(this.txtTerminalReciptFileName);
      this.tpGeneral.Controls.Add(this.lblFileName);
      this.tpGeneral.Location = new System.Drawing.Point(4, 22);
      this.tpGeneral.Name = "tpGeneral";
      this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
      this.tpGeneral.Size = new System.Drawing.Size(644, 443);
      this.tpGeneral.TabIndex = 0;
      this.tpGeneral.Text = "General";
      this.tpGeneral.UseVisualStyleBackColor = true;
      // 
      // txtRecipt
      // 
      this.txtRecipt.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.txtRecipt.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtRecipt.Location = new System.Drawing.Point(105, 32);
      this.txtRecipt.Multiline = true;
      this.txtRecipt.Name = "txtRecipt";
      this.txtRecipt.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.txtRecipt.Size = new System.Drawing.Size(514, 405);
      this.txtRecipt.TabIndex = 43;
      // 
      // lblLayout
      // 
      this.lblLayout.AutoSize = true;
      this.lblLayout.Location = new System.Drawing.Point(6, 35);
      this.lblLayout.Name = "lblLayout";
      this.lblLayout.Size = new System.Drawing.Size(39, 13);
      this.lblLayout.TabIndex = 42;
      this.lblLayout.Text = "Layout";
      // 
      // txtTerminalReciptFileName
      // 
      this.txtTerminalReciptFileName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.txtTerminalReciptFileName.BackColor = System.Drawing.SystemColors.Window;
      this.txtTerminalReciptFileName.DisplayMask = null;
      this.txtTerminalReciptFileName.ErrorIconOnLeft = false;
      this.txtTerminalReciptFileName.Location = new System.Drawing.Point(105, 6);
      this.txtTerminalReciptFileName.MaskColor = System.Drawing.Color.Yellow;
      this.txtTerminalReciptFileName.Masked = TelreTia.Common.UIControls.Mask.None;
      this.txtTerminalReciptFileName.MaskedDecimalDigits = 0;
      this.txtTerminalReciptFileName.Name = "txtTerminalReciptFileName";
      this.txtTerminalReciptFileName.Required = false;
      this.txtTerminalReciptFileName.Size = new System.Drawing.Size(514, 20);
      this.txtTerminalReciptFileName.TabIndex = 0;
      // 
      // lblFileName
      // 
      this.lblFileName.AutoSize = true;
      this.lblFileName.Location = new System.Drawing.Point(6, 9);
      this.lblFileName.Name = "lblFileName";
      this.lblFileName.Size = new System.Drawing.Size(52, 13);
      this.lblFileName.TabIndex = 40;
      this.lblFileName.Text = "File name";
      // 
      // tab
      // 
      this.tab.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.tab.Controls.Add(this.tpGeneral);
      this.tab.Controls.Add(this.tpDepartments);
      this.tab.Location = new System.Drawing.Point(0, 6);
      this.tab.Name = "tab";
      this.tab.SelectedIndex = 0;
      this.tab.Size = new System.Drawing.Size(652, 469);
      this.tab.TabIndex = 4;
      this.tab.TabStop = false;
      // 
      // tpDepartments
      // 
      this.tpDepartments.Controls.Add(this.lvw);
      this.tpDepartments.Controls.Add(this.lblDefinition);
      this.tpDepartments.Controls.Add(this.btnRemove);
      this.tpDepartments.Controls.Add(this.btnAdd);
      this.tpDepartments.Controls.Add(this.cmbTerminalClasses);
      this.tpDepartments.Controls.Add(this.lblTerminalClass);
      this.tpDepartments.Controls.Add(this.cmbDepartment);
      this.tpDepartments.Controls.Add(this.lblDepartment);
      this.tpDepartments.Location = new System.Drawing.Point(4, 22);
      this.tpDepartments.Name = "tpDepartments";
      this.tpDepartments.Size = new System.Drawing.Size(644, 443);
      this.tpDepartments.TabIndex = 1;
      this.tpDepartments.Text = "Departments";
      this.tpDepartments.UseVisualStyleBackColor = true;
      // 
      // lvw
      // 
      this.lvw.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.lvw.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDepartment,
            this.colTerminalClass});
      this.lvw.FullRowSelect = true;
      this.lvw.GridLines = true;
      this.lvw.HideSelection = false;
      this.lvw.Location = new System.Drawing.Point(105, 60);
      this.lvw.MultiSelect = false;
      this.lvw.Name = "lvw";
      this.lvw.Size = new System.Drawing.Size(527, 380);
      this.lvw.TabIndex = 55;
      this.lvw.UseCompatibleStateImageBehavior = false;
      this.lvw.View = System.Windows.Forms.View.Details;
      // 
      // colDepartment
      // 
      this.colDepartment.Text = "Department";
      this.colDepartment.Width = 118;
      // 
      // colTerminalClass
      // 
      this.colTerminalClass.Text = "Terminal class";
      this.colTerminalClass.Width = 130;
      // 
      // lblDefinition
      // 
      this.lblDefinition.AutoSize = true;
      this.lblDefinition.Location = new System.Drawing.Point(8, 64);
      this.lblDefinition.Name = "lblDefinition";
      this.lblDefinition.Size = new System.Drawing.Size(51, 13);
      this.lblDefinition.TabIndex = 54;
      this.lblDefinition.Text = "Definition";
      // 
      // btnRemove
      // 
      this.btnRemove.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.btnRemove.ImageIndex = 1;
      this.btnRemove.ImageList = this.imageList2;
      this.btnRemove.Location = new System.Drawing.Point(65, 406);
      this.btnRemove.Name = "btnRemove";
      this.btnRemove.Size = new System.Drawing.Size(34, 34);
      this.btnRemove.TabIndex = 53;
      this.btnRemove.UseVisualStyleBackColor = true;
      this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
      // 
      // imageList2
      // 
      this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
      this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList2.Images.SetKeyName(0, "nav_down_blue.ico");
      this.imageList2.Images.SetKeyName(1, "nav_left_red.ico");
      this.imageList2.Images.SetKeyName(2, "nav_right_green.ico");
      this.imageList2.Images.SetKeyName(3, "nav_up_blue.ico");
      // 
      // btnAdd
      // 
      this.btnAdd.ImageIndex = 0;
      this.btnAdd.ImageList = this.imageList2;
      this.btnAdd.Location = new System.Drawing.Point(351, 15);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(34, 34);
      this.btnAdd.TabIndex = 52;
      this.btnAdd.UseVisualStyleBackColor = true;
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // cmbTerminalClasses
      // 
      this.cmbTerminalClasses.AutoComplete = true;
      this.cmbTerminalClasses.BackColor = System.Drawing.SystemColors.Window;
      this.cmbTerminalClasses.DisplayMember = "ItemText";
      this.cmbTerminalClasses.FormattingEnabled = true;
      this.cmbTerminalClasses.Location = new System.Drawing.Point(105, 33);
      this.cmbTerminalClasses.MaskColor = System.Drawing.Color.Yellow;
      this.cmbTerminalClasses.Name = "cmbTerminalClasses";
      this.cmbTerminalClasses.Required = false;
      this.cmbTerminalClasses.Size = new System.Drawing.Size(240, 21);
      this.cmbTerminalClasses.TabIndex = 45;
      this.cmbTerminalClasses.ValueMember = "ItemValue";
      // 
      // lblTerminalClass
      // 
      this.lblTerminalClass.AutoSize = true;
      this.lblTerminalClass.Location = new System.Drawing.Point(8, 36);
      this.lblTerminalClass.Name = "lblTerminalClass";
      this.lblTerminalClass.Size = new System.Drawing.Size(32, 13);
      this.lblTerminalClass.TabIndex = 44;
      this.lblTerminalClass.Text = "Class";
      // 
      // cmbDepartment
      // 
      this.cmbDepartment.AutoComplete = true;
      this.cmbDepartment.BackColor = System.Drawing.SystemColors.Window;
      this.cmbDepartment.DisplayMember = "ItemText";
      this.cmbDepartment.FormattingEnabled = true;
      this.cmbDepartment.Location = new System.Drawing.Point(105, 6);
      this.cmbDepartment.MaskColor = System.Drawing.Color.Yellow;
      this.cmbDepartment.Name = "cmbDepartment";
      this.cmbDepartment.Required = false;
      this.cmbDepartment.Size = new System.Drawing.Size(240, 21);
      this.cmbDepartment.TabIndex = 43;
      this.cmbDepartment.ValueMember = "ItemValue";
      // 
      // lblDepartment
      // 
      this.lblDepartment.AutoSize = true;
      this.lblDepartment.Location = new System.Drawing.Point(8, 9);
      this.lblDepartment.Name = "lblDepartment";
      this.lblDepartment.Size = new System.Drawing.Size(62, 13);
      this.lblDepartment.TabIndex = 42;
      this.lblDepartment.Text = "Department";
      // 
      // btnTestPrint
      // 
      this.btnTestPrint.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnTestPrint.Location = new System.Drawing.Point(219, 481);
      this.btnTestPrint.Name = "btnTestPrint";
      this.btnTestPrint.Size = new System.Drawing.Size(75, 23);
      this.btnTestPrint.TabIndex = 8;
      this.btnTestPrint.Text = "Test print";
      this.btnTestPrint.UseVisualStyleBackColor = true;
      this.btnTestPrint.Click += new System.EventHandler(this.btnTestPrint_Click);
      // 
      // lblOrder
      // 
      this.lblOrder.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.lblOrder.AutoSize = true;
      this.lblOrder.Location = new System.Drawing.Point(122, 486);
      this.lblOrder.Name = "lblOrder";
      this.lblOrder.Size = new System.Drawing.Size(36, 13);
      this.lblOrder.TabIndex = 43;
      this.lblOrder.Text = "Order:";
      // 
      // txtOrderNo
      // 
      this.txtOrderNo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.txtOrderNo.BackColor = System.Drawing.SystemColors.Window;
      this.txtOrderNo.DisplayMask = null;
      this.txtOrderNo.ErrorIconOnLeft = false;
      this.txtOrderNo.Location = new System.Drawing.Point(164, 483);
      this.txtOrderNo.MaskColor = System.Drawing.Color.Yellow;
      this.txtOrderNo.Masked = TelreTia.Common.UIControls.Mask.Digit;
      this.txtOrderNo.MaskedDecimalDigits = 0;
      this.txtOrderNo.Name = "txtOrderNo";
      this.txtOrderNo.Required = false;
      this.txtOrderNo.Size = new System.Drawing.Size(49, 20);
      this.txtOrderNo.TabIndex = 44;
      this.txtOrderNo.Text = "1";
      this.txtOrderNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // btnPreview
      // 
      this.btnPreview.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnPreview.Location = new System.Drawing.Point(300, 481);
      this.btnPreview.Name = "btnPreview";
      this.btnPreview.Size = new System.Drawing.Size(75, 23);
      this.btnPreview.TabIndex = 45;
      this.btnPreview.Text = "Preview";
      this.btnPreview.UseVisualStyleBackColor = true;
      this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
      // 
      // TerminalReciptEditor
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(651, 511);
      this.Controls.Add(this.btnPreview);
      this.Controls.Add(this.txtOrderNo);
      this.Controls.Add(this.lblOrder);
      this.Controls.Add(this.btnTestPrint);
      this.Controls.Add(this.btnSave);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.tab);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
      this.Name = "TerminalReciptEditor";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "TerminalReciptEditor";
      this.Load += new System.EventHandler(this.TerminalReciptEditor_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TerminalReciptEditor_FormClosing);
      ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
      this.tpGeneral.ResumeLayout(false);
      this.tpGeneral.PerformLayout();
      this.tab.ResumeLayout(false);
      this.tpDepartments.ResumeLayout(false);
      this.tpDepartments.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
