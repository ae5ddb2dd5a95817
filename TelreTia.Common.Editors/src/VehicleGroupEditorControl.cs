/*
 * Edits a VehicleGroup through a one-tab WinForms panel. ObjectToControl copies the group's fields
 * into the inputs, and each input change goes through ObjectChanged, which writes every input back
 * with ControlToObject and marks the parent form's title as modified. SaveObject checks the
 * reference number against other vehicle groups before handing off to the base save. When advanced
 * transport is on, the panel grows and the administrative percent box joins the tab order.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
  #region "VehicleGroup"

  public class VehicleGroupEditorControl : EditorControl
  {
    private VehicleGroup m_VehicleGroup;
    private TabControl tab;
    private TabPage tpGeneral;
    private Label lblColor;
    private Panel pnlColor;
    private CheckBox chkTransport;
    private CheckBox chkFlag1;
    private UIControls.InputTextBox txtRemarks;
    private UIControls.InputTextBox txtName;
    private UIControls.InputTextBox txtRefNo;
    private Label lblRemarks;
    private Label lblRefNo;
    private Label lblName;
    private ColorDialog colorDialog;
    private Label label2;
    private UIControls.InputTextBox txtAdmPercent;
    private Label lblAdminPercent;
    private System.ComponentModel.IContainer components = null;
    public VehicleGroupEditorControl(object vehicleGroup) : base(vehicleGroup)
    {
      InitializeComponent();
      m_VehicleGroup = (VehicleGroup)vehicleGroup;
      // Set only after m_VehicleGroup is assigned, because ObjectChanged calls ControlToObject,
      // which writes into that object, whenever IsLoaded is true.
      this.IsLoaded = true;
    }

    public VehicleGroupEditorControl(object vehicleGroup, object company) : this(vehicleGroup)
    {
      // Only a new group takes the passed company; an existing group keeps the company it already
      // has.
      if (m_VehicleGroup.IsNew) m_VehicleGroup.Company = (Company)company;
      this.IsLoaded = true;
    }

    public override void ObjectToControl()
    {
      txtRefNo.Text = m_VehicleGroup.RefNo.ToString();
      txtName.Text = m_VehicleGroup.Name;
      chkFlag1.Checked = m_VehicleGroup.Flag1;
      chkTransport.Checked = m_VehicleGroup.Transport;
      txtRemarks.Text = m_VehicleGroup.Remarks;
      pnlColor.BackColor = m_VehicleGroup.RGB;
      txtAdmPercent.Text = m_VehicleGroup.AdministrativePercent.ToString();

      if (EDLibrary.UseAdvancedTransport)
      {
        // The design height is 196 and the tab page is 170 high, so the percent row at y 170 only
        // comes into view once the extra 28 pixels are added.
        this.Height = 224;

        txtAdmPercent.TabStop = true;
      }
    }

    public override void ControlToObject()
    {
      // Empty text becomes 0; any other text goes straight to int.Parse, so it relies on the box's
      // integer mask.
      m_VehicleGroup.RefNo = txtRefNo.Text.Length == 0 ? 0 : int.Parse(txtRefNo.Text);
      m_VehicleGroup.Name = txtName.Text;
      m_VehicleGroup.Remarks = txtRemarks.Text;
      m_VehicleGroup.Flag1 = chkFlag1.Checked;
      m_VehicleGroup.Transport = chkTransport.Checked;
      m_VehicleGroup.RGB = pnlColor.BackColor;
      // Empty text becomes 0.00M; for example, "12.50" parses to 12.50M.
      m_VehicleGroup.AdministrativePercent = txtAdmPercent.Text.Length == 0 ? 0.00M : decimal.Parse(txtAdmPercent.Text);
    }

    private void ObjectChanged(object sender, EventArgs e)
    {
      if (this.IsLoaded)
      {
        ControlToObject();
        // Trimming before appending keeps exactly one asterisk, so both "Group" and "Group*"
        // become "Group*".
        ParentForm.Text = ParentForm.Text.TrimEnd(new char[] { '*' }) + "*";
      }
    }

    private void pnlColor_Click(object sender, EventArgs e)
    {
      // Setting BackColor raises BackColorChanged, which ObjectChanged handles, so the chosen
      // color reaches the object and the title is marked.
      if (colorDialog.ShowDialog(this) == DialogResult.OK) pnlColor.BackColor = colorDialog.Color;
    }

    public override void UpdateLanguage()
    {
      tpGeneral.Text = Properties.Resources.General;
      lblRefNo.Text = Properties.Resources.RefNo;
      lblName.Text = Properties.Resources.Name;
      if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
        chkTransport.Text = Properties.Resources.Delivery;
      else
        chkTransport.Text = Properties.Resources.Transport;
      lblColor.Text = Properties.Resources.Color;
      lblRemarks.Text = Properties.Resources.Remarks;
      lblAdminPercent.Text = Properties.Resources.AdministrativePercent;
      chkFlag1.Text = Properties.Resources.RestrictedOnMobile;
    }

    public override bool SaveObject()
    {
      // The raw RefNo text is checked, not the parsed value; on a duplicate a warning is shown and
      // false is returned without saving.
      if (!EDLibrary.DuplicatedRefNo(Editors.VehicleGroups, m_VehicleGroup, txtRefNo.Text))
      {
        return base.SaveObject();
      }
      else
      {
        MessageBox.Show(Properties.Resources.ReferenceNumberDuplicated, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return false;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.tab = new System.Windows.Forms.TabControl();
      this.tpGeneral = new System.Windows.Forms.TabPage();
      this.label2 = new System.Windows.Forms.Label();
      this.txtAdmPercent = new TelreTia.Common.UIControls.InputTextBox();
      this.lblAdminPercent = new System.Windows.Forms.Label();
      this.lblColor = new System.Windows.Forms.Label();
      this.pnlColor = new System.Windows.Forms.Panel();
      this.chkTransport = new System.Windows.Forms.CheckBox();
      this.chkFlag1 = new System.Windows.Forms.CheckBox();
      this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
      this.txtName = new TelreTia.Common.UIControls.InputTextBox();
      this.txtRefNo = new TelreTia.Common.UIControls.InputTextBox();
      this.lblRemarks = new System.Windows.Forms.Label();
      this.lblRefNo = new System.Windows.Forms.Label();
      this.lblName = new System.Windows.Forms.Label();
      this.colorDialog = new System.Windows.Forms.ColorDialog();
      this.tab.SuspendLayout();
      this.tpGeneral.SuspendLayout();
      this.SuspendLayout();
      // 
      // tab
      // 
      this.tab.Controls.Add(this.tpGeneral);
      this.tab.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tab.Location = new System.Drawing.Point(0, 0);
      this.tab.Name = "tab";
      this.tab.SelectedIndex = 0;
      this.tab.Size = new System.Drawing.Size(385, 196);
      this.tab.TabIndex = 1;
      this.tab.TabStop = false;
      // 
      // tpGeneral
      // 
      this.tpGeneral.Controls.Add(this.label2);
      this.tpGeneral.Controls.Add(this.txtAdmPercent);
      this.tpGeneral.Controls.Add(this.lblAdminPercent);
      this.tpGeneral.Controls.Add(this.lblColor);
      this.tpGeneral.Controls.Add(this.pnlColor);
      this.tpGeneral.Controls.Add(this.chkTransport);
      this.tpGeneral.Controls.Add(this.chkFlag1);
      this.tpGeneral.Controls.Add(this.txtRemarks);
      this.tpGeneral.Controls.Add(this.txtName);
      this.tpGeneral.Controls.Add(this.txtRefNo);
      this.tpGeneral.Controls.Add(this.lblRemarks);
      this.tpGeneral.Controls.Add(this.lblRefNo);
      this.tpGeneral.Controls.Add(this.lblName);
      this.tpGeneral.Location = new System.Drawing.Point(4, 22);
      this.tpGeneral.Name = "tpGeneral";
      this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
      this.tpGeneral.Size = new System.Drawing.Size(377, 170);
      this.tpGeneral.TabIndex = 0;
      this.tpGeneral.Text = "General";
      this.tpGeneral.UseVisualStyleBackColor = true;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(143, 173);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(15, 13);
      this.label2.TabIndex = 95;
      this.label2.Text = "%";
      // 
      // txtAdmPercent
      // 
      this.txtAdmPercent.BackColor = System.Drawing.SystemColors.Window;
      this.txtAdmPercent.DisplayMask = null;
      this.txtAdmPercent.ErrorIconOnLeft = true;
      this.txtAdmPercent.Location = new System.Drawing.Point(87, 170);
      this.txtAdmPercent.MaskColor = System.Drawing.Color.Yellow;
      this.txtAdmPercent.Masked = TelreTia.Common.UIControls.Mask.Decimal;
      this.txtAdmPercent.MaskedDecimalDigits = 2;
      this.txtAdmPercent.Name = "txtAdmPercent";
      this.txtAdmPercent.Required = true;
      this.txtAdmPercent.Size = new System.Drawing.Size(50, 20);
      this.txtAdmPercent.TabIndex = 93;
      this.txtAdmPercent.TabStop = false;
      this.txtAdmPercent.Text = "0.00";
      this.txtAdmPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtAdmPercent.TextChanged += new System.EventHandler(this.ObjectChanged);
      // 
      // lblAdminPercent
      // 
      this.lblAdminPercent.AutoSize = true;
      this.lblAdminPercent.Location = new System.Drawing.Point(6, 173);
      this.lblAdminPercent.Name = "lblAdminPercent";
      this.lblAdminPercent.Size = new System.Drawing.Size(70, 13);
      this.lblAdminPercent.TabIndex = 94;
      this.lblAdminPercent.Text = "Adm. percent";
      // 
      // lblColor
      // 
      this.lblColor.AutoSize = true;
      this.lblColor.Location = new System.Drawing.Point(274, 9);
      this.lblColor.Name = "lblColor";
      this.lblColor.Size = new System.Drawing.Size(31, 13);
      this.lblColor.TabIndex = 71;
      this.lblColor.Text = "Color";
      // 
      // pnlColor
      // 
      this.pnlColor.BackColor = System.Drawing.Color.White;
      this.pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnlColor.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pnlColor.Location = new System.Drawing.Point(334, 6);
      this.pnlColor.Name = "pnlColor";
      this.pnlColor.Size = new System.Drawing.Size(27, 20);
      this.pnlColor.TabIndex = 60;
      this.pnlColor.BackColorChanged += new System.EventHandler(this.ObjectChanged);
      this.pnlColor.Click += new System.EventHandler(this.pnlColor_Click);
      // 
      // chkTransport
      // 
      this.chkTransport.Location = new System.Drawing.Point(87, 55);
      this.chkTransport.Name = "chkTransport";
      this.chkTransport.Size = new System.Drawing.Size(92, 22);
      this.chkTransport.TabIndex = 63;
      this.chkTransport.Text = "Transport";
      this.chkTransport.UseVisualStyleBackColor = true;
      this.chkTransport.CheckedChanged += new System.EventHandler(this.ObjectChanged);
      // 
      // chkFlag1
      // 
      this.chkFlag1.Location = new System.Drawing.Point(185, 55);
      this.chkFlag1.Name = "chkFlag1";
      this.chkFlag1.Size = new System.Drawing.Size(176, 22);
      this.chkFlag1.TabIndex = 62;
      this.chkFlag1.TabStop = false;
      this.chkFlag1.Text = "Flag 1";
      this.chkFlag1.UseVisualStyleBackColor = true;
      this.chkFlag1.CheckedChanged += new System.EventHandler(this.ObjectChanged);
      // 
      // txtRemarks
      // 
      this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
      this.txtRemarks.DisplayMask = null;
      this.txtRemarks.ErrorIconOnLeft = false;
      this.txtRemarks.Location = new System.Drawing.Point(87, 80);
      this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
      this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.None;
      this.txtRemarks.MaskedDecimalDigits = 0;
      this.txtRemarks.Multiline = true;
      this.txtRemarks.Name = "txtRemarks";
      this.txtRemarks.Required = false;
      this.txtRemarks.Size = new System.Drawing.Size(274, 84);
      this.txtRemarks.TabIndex = 66;
      this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
      // 
      // txtName
      // 
      this.txtName.BackColor = System.Drawing.Color.LightPink;
      this.txtName.DisplayMask = null;
      this.txtName.ErrorIconOnLeft = false;
      this.txtName.Location = new System.Drawing.Point(87, 29);
      this.txtName.MaskColor = System.Drawing.Color.Yellow;
      this.txtName.Masked = TelreTia.Common.UIControls.Mask.None;
      this.txtName.MaskedDecimalDigits = 0;
      this.txtName.Name = "txtName";
      this.txtName.Required = true;
      this.txtName.Size = new System.Drawing.Size(274, 20);
      this.txtName.TabIndex = 61;
      this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
      // 
      // txtRefNo
      // 
      this.txtRefNo.BackColor = System.Drawing.Color.LightPink;
      this.txtRefNo.DisplayMask = null;
      this.txtRefNo.ErrorIconOnLeft = false;
      this.txtRefNo.Location = new System.Drawing.Point(87, 6);
      this.txtRefNo.MaskColor = System.Drawing.Color.Yellow;
      this.txtRefNo.Masked = TelreTia.Common.UIControls.Mask.Integer;
      this.txtRefNo.MaskedDecimalDigits = 0;
      this.txtRefNo.Name = "txtRefNo";
      this.txtRefNo.Required = true;
      this.txtRefNo.Size = new System.Drawing.Size(124, 20);
      this.txtRefNo.TabIndex = 59;
      this.txtRefNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtRefNo.TextChanged += new System.EventHandler(this.ObjectChanged);
      // 
      // lblRemarks
      // 
      this.lblRemarks.AutoSize = true;
      this.lblRemarks.Location = new System.Drawing.Point(6, 83);
      this.lblRemarks.Name = "lblRemarks";
      this.lblRemarks.Size = new System.Drawing.Size(49, 13);
      this.lblRemarks.TabIndex = 69;
      this.lblRemarks.Text = "Remarks";
      // 
      // lblRefNo
      // 
      this.lblRefNo.AutoSize = true;
      this.lblRefNo.Location = new System.Drawing.Point(6, 9);
      this.lblRefNo.Name = "lblRefNo";
      this.lblRefNo.Size = new System.Drawing.Size(44, 13);
      this.lblRefNo.TabIndex = 68;
      this.lblRefNo.Text = "Ref No.";
      // 
      // lblName
      // 
      this.lblName.AutoSize = true;
      this.lblName.Location = new System.Drawing.Point(6, 32);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(35, 13);
      this.lblName.TabIndex = 67;
      this.lblName.Text = "Name";
      // 
      // VehicleGroupEditorControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Controls.Add(this.tab);
      this.Name = "VehicleGroupEditorControl";
      this.Size = new System.Drawing.Size(385, 196);
      this.tab.ResumeLayout(false);
      this.tpGeneral.ResumeLayout(false);
      this.tpGeneral.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion
  }

  #endregion // of VehicleGroup
}
