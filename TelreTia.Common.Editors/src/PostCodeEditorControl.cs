/*
 * Edits a single PostCode. ObjectToControl copies the object's fields into the text boxes. Each
 * text box's TextChanged event runs ObjectChanged, which writes every field back through
 * ControlToObject and marks the parent form's title as modified. The IsLoaded flag is set only
 * after InitializeComponent, so building the controls triggers no write-backs. UpdateLanguage sets
 * label captions from resources, with different wording for the weighing system.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
    public class PostCodeEditorControl : EditorControl
    {
        /// <summary>
        /// The object being edited. The constructor casts the argument it also passes to the base,
        /// so that argument must be a PostCode.
        /// </summary>
        private PostCode m_PostCode;
        private System.Windows.Forms.TabControl tab;
        private System.Windows.Forms.TabPage tpGeneral;
        private TelreTia.Common.UIControls.InputTextBox txtRemarks;
        private TelreTia.Common.UIControls.InputTextBox txtPostOffice;
        private TelreTia.Common.UIControls.InputTextBox txtPostCode;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.Label lblPostCode;
        private System.Windows.Forms.Label lblPostOffice;
        private TelreTia.Common.UIControls.InputTextBox txtCountyName;
        private TelreTia.Common.UIControls.InputTextBox txtCountyNo;
        private System.Windows.Forms.Label lblCountyNo;
        private System.Windows.Forms.Label lblCountyName;
        private System.ComponentModel.IContainer components = null;

        public PostCodeEditorControl(object postCode)
            : base(postCode)
        {
            InitializeComponent();
            m_PostCode = (PostCode)postCode;
            IsLoaded = true;
        }

        /// <summary>
        /// The region is assigned only when the post code is new, so an existing code keeps its own
        /// region and postRegion is ignored.
        /// </summary>
        public PostCodeEditorControl(object postCode, object postRegion)
            : this(postCode)
        {
            if (m_PostCode.IsNew)
                m_PostCode.PostRegion = (PostRegion)postRegion;
            IsLoaded = true;
        }

        public override void ObjectToControl()
        {
            txtPostCode.Text = m_PostCode.Code;
            txtPostOffice.Text = m_PostCode.PostOffice;
            txtCountyNo.Text = m_PostCode.CountyNo.ToString();
            txtCountyName.Text = m_PostCode.CountyName;
            txtRemarks.Text = m_PostCode.Remarks;
        }

        public override void ControlToObject()
        {
            m_PostCode.Code = txtPostCode.Text;
            m_PostCode.PostOffice = txtPostOffice.Text;
            // An empty box stores 0 instead of being parsed. For example, "" gives CountyNo 0,
            // which ObjectToControl later shows as "0".
            m_PostCode.CountyNo = txtCountyNo.Text.Length == 0 ? 0 : int.Parse(txtCountyNo.Text);
            m_PostCode.CountyName = txtCountyName.Text;
            m_PostCode.Remarks = txtRemarks.Text;
        }

        /// <summary>
        /// Shared handler for all five text boxes. It copies every field back, not just the one
        /// that changed.
        /// </summary>
        private void ObjectChanged(object sender, System.EventArgs e)
        {
            if (IsLoaded)
            {
                ControlToObject();
                // Trailing asterisks are trimmed before one is added, so there is a single marker:
                // "Post code*" stays "Post code*" and "Post code" becomes "Post code*".
                ParentForm.Text = ParentForm.Text.TrimEnd(new char[] { '*' }) + "*";
            }
        }

        public override void UpdateLanguage()
        {
            this.tpGeneral.Text = TelreTia.Common.Editors.Properties.Resources.General;

            // The weighing system gets the ZIP code and city captions, and other applications get
            // post code and post office.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                this.lblPostCode.Text = TelreTia.Common.Editors.Properties.Resources.ZIPCode;
                this.lblPostOffice.Text = TelreTia.Common.Editors.Properties.Resources.City;
            }
            else
            {
                this.lblPostCode.Text = TelreTia.Common.Editors.Properties.Resources.PostCode;
                this.lblPostOffice.Text = TelreTia.Common.Editors.Properties.Resources.PostOffice;
            }

            this.lblCountyNo.Text = TelreTia.Common.Editors.Properties.Resources.CountyNo;
            this.lblCountyName.Text = TelreTia.Common.Editors.Properties.Resources.CountyName;
            this.lblRemarks.Text = TelreTia.Common.Editors.Properties.Resources.Remarks;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Code
        private void InitializeComponent()
        {
            this.tab = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.txtCountyName = new TelreTia.Common.UIControls.InputTextBox();
            this.txtCountyNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblCountyNo = new System.Windows.Forms.Label();
            this.lblCountyName = new System.Windows.Forms.Label();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.txtPostOffice = new TelreTia.Common.UIControls.InputTextBox();
            this.txtPostCode = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.lblPostCode = new System.Windows.Forms.Label();
            this.lblPostOffice = new System.Windows.Forms.Label();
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
            this.tab.Size = new System.Drawing.Size(391, 185);
            this.tab.TabIndex = 0;
            this.tab.TabStop = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.txtCountyName);
            this.tpGeneral.Controls.Add(this.txtCountyNo);
            this.tpGeneral.Controls.Add(this.lblCountyNo);
            this.tpGeneral.Controls.Add(this.lblCountyName);
            this.tpGeneral.Controls.Add(this.txtRemarks);
            this.tpGeneral.Controls.Add(this.txtPostOffice);
            this.tpGeneral.Controls.Add(this.txtPostCode);
            this.tpGeneral.Controls.Add(this.lblRemarks);
            this.tpGeneral.Controls.Add(this.lblPostCode);
            this.tpGeneral.Controls.Add(this.lblPostOffice);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(383, 159);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // txtCountyName
            // 
            this.txtCountyName.BackColor = System.Drawing.SystemColors.Window;
            this.txtCountyName.DisplayMask = null;
            this.txtCountyName.ErrorIconOnLeft = false;
            this.txtCountyName.Location = new System.Drawing.Point(91, 52);
            this.txtCountyName.MaskColor = System.Drawing.Color.Yellow;
            this.txtCountyName.Masked = TelreTia.Common.UIControls.Mask.Text;
            this.txtCountyName.MaskedDecimalDigits = 0;
            this.txtCountyName.MaxLength = 100;
            this.txtCountyName.Name = "txtCountyName";
            this.txtCountyName.Required = false;
            this.txtCountyName.Size = new System.Drawing.Size(274, 20);
            this.txtCountyName.TabIndex = 3;
            this.txtCountyName.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtCountyNo
            // 
            this.txtCountyNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtCountyNo.DisplayMask = null;
            this.txtCountyNo.ErrorIconOnLeft = false;
            this.txtCountyNo.Location = new System.Drawing.Point(91, 75);
            this.txtCountyNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtCountyNo.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtCountyNo.MaskedDecimalDigits = 0;
            this.txtCountyNo.MaxLength = 10;
            this.txtCountyNo.Name = "txtCountyNo";
            this.txtCountyNo.Required = false;
            this.txtCountyNo.Size = new System.Drawing.Size(124, 20);
            this.txtCountyNo.TabIndex = 2;
            this.txtCountyNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCountyNo.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblCountyNo
            // 
            this.lblCountyNo.AutoSize = true;
            this.lblCountyNo.Location = new System.Drawing.Point(7, 78);
            this.lblCountyNo.Name = "lblCountyNo";
            this.lblCountyNo.Size = new System.Drawing.Size(55, 13);
            this.lblCountyNo.TabIndex = 79;
            this.lblCountyNo.Text = "County no";
            // 
            // lblCountyName
            // 
            this.lblCountyName.AutoSize = true;
            this.lblCountyName.Location = new System.Drawing.Point(6, 55);
            this.lblCountyName.Name = "lblCountyName";
            this.lblCountyName.Size = new System.Drawing.Size(69, 13);
            this.lblCountyName.TabIndex = 78;
            this.lblCountyName.Text = "County name";
            // 
            // txtRemarks
            // 
            this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
            this.txtRemarks.DisplayMask = null;
            this.txtRemarks.ErrorIconOnLeft = false;
            this.txtRemarks.Location = new System.Drawing.Point(91, 98);
            this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.Text;
            this.txtRemarks.MaskedDecimalDigits = 0;
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Required = false;
            this.txtRemarks.Size = new System.Drawing.Size(274, 56);
            this.txtRemarks.TabIndex = 4;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtPostOffice
            // 
            this.txtPostOffice.BackColor = System.Drawing.Color.LightPink;
            this.txtPostOffice.DisplayMask = null;
            this.txtPostOffice.ErrorIconOnLeft = false;
            this.txtPostOffice.Location = new System.Drawing.Point(91, 29);
            this.txtPostOffice.MaskColor = System.Drawing.Color.Yellow;
            this.txtPostOffice.Masked = TelreTia.Common.UIControls.Mask.Text;
            this.txtPostOffice.MaskedDecimalDigits = 0;
            this.txtPostOffice.MaxLength = 100;
            this.txtPostOffice.Name = "txtPostOffice";
            this.txtPostOffice.Required = true;
            this.txtPostOffice.Size = new System.Drawing.Size(274, 20);
            this.txtPostOffice.TabIndex = 1;
            this.txtPostOffice.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtPostCode
            // 
            this.txtPostCode.BackColor = System.Drawing.Color.LightPink;
            this.txtPostCode.DisplayMask = null;
            this.txtPostCode.ErrorIconOnLeft = false;
            this.txtPostCode.Location = new System.Drawing.Point(91, 6);
            this.txtPostCode.MaskColor = System.Drawing.Color.Yellow;
            this.txtPostCode.Masked = TelreTia.Common.UIControls.Mask.Text;
            this.txtPostCode.MaskedDecimalDigits = 0;
            this.txtPostCode.MaxLength = 10;
            this.txtPostCode.Name = "txtPostCode";
            this.txtPostCode.Required = true;
            this.txtPostCode.Size = new System.Drawing.Size(124, 20);
            this.txtPostCode.TabIndex = 0;
            this.txtPostCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPostCode.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(6, 101);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(49, 13);
            this.lblRemarks.TabIndex = 75;
            this.lblRemarks.Text = "Remarks";
            // 
            // lblPostCode
            // 
            this.lblPostCode.AutoSize = true;
            this.lblPostCode.Location = new System.Drawing.Point(6, 9);
            this.lblPostCode.Name = "lblPostCode";
            this.lblPostCode.Size = new System.Drawing.Size(55, 13);
            this.lblPostCode.TabIndex = 74;
            this.lblPostCode.Text = "Post code";
            // 
            // lblPostOffice
            // 
            this.lblPostOffice.AutoSize = true;
            this.lblPostOffice.Location = new System.Drawing.Point(6, 32);
            this.lblPostOffice.Name = "lblPostOffice";
            this.lblPostOffice.Size = new System.Drawing.Size(56, 13);
            this.lblPostOffice.TabIndex = 73;
            this.lblPostOffice.Text = "PostOffice";
            // 
            // PostCodeEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tab);
            this.Name = "PostCodeEditorControl";
            this.Size = new System.Drawing.Size(391, 185);
            this.tab.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
