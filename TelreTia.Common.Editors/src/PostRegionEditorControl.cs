/*
 * Edits a PostRegion and lists its post codes in an embedded SelectorControl whose parent object
 * is the region. Field edits work as in the post code editor: TextChanged runs ObjectChanged,
 * which copies all fields back through ControlToObject and adds an asterisk to the parent form's
 * title once IsLoaded is set. The selector stays disabled while the region is new and is checked
 * again when ObjectSaved fires.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
    public class PostRegionEditorControl: EditorControl 
    {
        private PostRegion m_PostRegion;
        private System.Windows.Forms.TabControl tab;
        private System.Windows.Forms.TabPage tpGeneral;
        private TelreTia.Common.UIControls.InputTextBox txtRemarks;
        private TelreTia.Common.UIControls.InputTextBox txtName;
        private TelreTia.Common.UIControls.InputTextBox txtRefNo;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.Label lblRefNo;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpPostCodes;
        private SelectorControl postCodesSelector;
        private System.ComponentModel.IContainer components = null;

        public PostRegionEditorControl(object postRegion)
            : base(postRegion)
        {
            InitializeComponent();
            m_PostRegion = (PostRegion)postRegion;
            // The tab caption starts as fixed English text here. UpdateLanguage sets it from
            // resources using the same application test.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                tpPostCodes.Text = "ZIP Codes";
            else
                tpPostCodes.Text = "Post Codes";
            postCodesSelector.ObjectType = Editors.PostCodes;
            // The designer code leaves ParentObject null and LoadOnShow false. The real region and
            // the load setting are applied here, after InitializeComponent has run.
            postCodesSelector.ParentObject = m_PostRegion;
            postCodesSelector.LoadOnShow = true;
            EnableChildObjectsControls();
            IsLoaded = true;
        }

        public override void ObjectToControl()
        {
            txtRefNo.Text = m_PostRegion.RefNo.ToString();
            txtName.Text = m_PostRegion.Name;
            txtRemarks.Text = m_PostRegion.Remarks;
        }

        public override void ControlToObject()
        {
            // An empty reference number stores 0; any other text is parsed as an int.
            m_PostRegion.RefNo = txtRefNo.Text.Length == 0 ? 0 : int.Parse(txtRefNo.Text);
            m_PostRegion.Name = txtName.Text;
            m_PostRegion.Remarks = txtRemarks.Text;
        }

        private void ObjectChanged(object sender, System.EventArgs e)
        {
            if (IsLoaded)
            {
                ControlToObject();
                ParentForm.Text = ParentForm.Text.TrimEnd(new char[] { '*' }) + "*";
            }
        }

        private void PostRegionEditorControl_ObjectSaved(object sender, System.EventArgs e)
        {
            EnableChildObjectsControls();
        }

        /// <summary>
        /// Disables the post code list while the region is new. It is called at construction and
        /// again after each ObjectSaved event, when IsNew may have changed.
        /// </summary>
        private void EnableChildObjectsControls()
        {
            postCodesSelector.Enabled = !m_PostRegion.IsNew;
        }

        /// <summary>
        /// Passes the security update to the embedded selector; none of this editor's own fields
        /// change here.
        /// </summary>
        public override void UpdateSecurity()
        {
            postCodesSelector.UpdateSecurity();
        }

        public override void UpdateLanguage()
        {
            this.tpGeneral.Text = TelreTia.Common.Editors.Properties.Resources.General;

            this.lblRefNo.Text = TelreTia.Common.Editors.Properties.Resources.RefNo;
            this.lblName.Text = TelreTia.Common.Editors.Properties.Resources.Name;
            this.lblRemarks.Text = TelreTia.Common.Editors.Properties.Resources.Remarks;
            
            this.tpPostCodes.Text = EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem ? TelreTia.Common.Editors.Properties.Resources.ZIPCodes : TelreTia.Common.Editors.Properties.Resources.PostCodes;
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
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.txtRefNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpPostCodes = new System.Windows.Forms.TabPage();
            this.postCodesSelector = new SelectorControl();
            this.tab.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpPostCodes.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab
            // 
            this.tab.Controls.Add(this.tpGeneral);
            this.tab.Dock = System.Windows.Forms.DockStyle.Top;
            this.tab.Location = new System.Drawing.Point(0, 0);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new System.Drawing.Size(455, 140);
            this.tab.TabIndex = 1;
            this.tab.TabStop = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.txtRemarks);
            this.tpGeneral.Controls.Add(this.txtName);
            this.tpGeneral.Controls.Add(this.txtRefNo);
            this.tpGeneral.Controls.Add(this.lblRemarks);
            this.tpGeneral.Controls.Add(this.lblRefNo);
            this.tpGeneral.Controls.Add(this.lblName);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(447, 114);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // txtRemarks
            // 
            this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
            this.txtRemarks.ErrorIconOnLeft = false;
            this.txtRemarks.Location = new System.Drawing.Point(91, 52);
            this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.Text;
            this.txtRemarks.MaskedDecimalDigits = 0;
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Required = false;
            this.txtRemarks.Size = new System.Drawing.Size(338, 56);
            this.txtRemarks.TabIndex = 72;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.LightPink;
            this.txtName.ErrorIconOnLeft = false;
            this.txtName.Location = new System.Drawing.Point(91, 29);
            this.txtName.MaskColor = System.Drawing.Color.Yellow;
            this.txtName.Masked = TelreTia.Common.UIControls.Mask.Text;
            this.txtName.MaskedDecimalDigits = 0;
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.Size = new System.Drawing.Size(338, 20);
            this.txtName.TabIndex = 71;
            this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtRefNo
            // 
            this.txtRefNo.BackColor = System.Drawing.Color.LightPink;
            this.txtRefNo.ErrorIconOnLeft = false;
            this.txtRefNo.Location = new System.Drawing.Point(91, 6);
            this.txtRefNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtRefNo.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtRefNo.MaskedDecimalDigits = 0;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Required = true;
            this.txtRefNo.Size = new System.Drawing.Size(124, 20);
            this.txtRefNo.TabIndex = 70;
            this.txtRefNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRefNo.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(6, 55);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(49, 13);
            this.lblRemarks.TabIndex = 75;
            this.lblRemarks.Text = "Remarks";
            // 
            // lblRefNo
            // 
            this.lblRefNo.AutoSize = true;
            this.lblRefNo.Location = new System.Drawing.Point(6, 9);
            this.lblRefNo.Name = "lblRefNo";
            this.lblRefNo.Size = new System.Drawing.Size(44, 13);
            this.lblRefNo.TabIndex = 74;
            this.lblRefNo.Text = "Ref No.";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 32);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 73;
            this.lblName.Text = "Name";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpPostCodes);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControl1.Location = new System.Drawing.Point(0, 142);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(455, 400);
            this.tabControl1.TabIndex = 2;
            this.tabControl1.TabStop = false;
            // 
            // tpPostCodes
            // 
            this.tpPostCodes.Controls.Add(this.postCodesSelector);
            this.tpPostCodes.Location = new System.Drawing.Point(4, 22);
            this.tpPostCodes.Name = "tpPostCodes";
            this.tpPostCodes.Padding = new System.Windows.Forms.Padding(3);
            this.tpPostCodes.Size = new System.Drawing.Size(447, 374);
            this.tpPostCodes.TabIndex = 0;
            this.tpPostCodes.UseVisualStyleBackColor = true;
            // 
            // postCodesSelector
            // 
            this.postCodesSelector.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.postCodesSelector.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.postCodesSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.postCodesSelector.FilterHeight = 42;
            this.postCodesSelector.IsSelector = false;
            this.postCodesSelector.LoadOnShow = false;
            this.postCodesSelector.Location = new System.Drawing.Point(3, 3);
            this.postCodesSelector.Name = "postCodesSelector";
            this.postCodesSelector.ObjectType = Editors.PostCodes;
            this.postCodesSelector.ParentObject = null;
            this.postCodesSelector.QuickFilter = "";
            this.postCodesSelector.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.postCodesSelector.ShowDeleted = false;
            this.postCodesSelector.Size = new System.Drawing.Size(441, 368);
            this.postCodesSelector.TabIndex = 69;
            // 
            // PostRegionEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.tab);
            this.Name = "PostRegionEditorControl";
            this.Size = new System.Drawing.Size(455, 542);
            this.ObjectSaved += new System.EventHandler(this.PostRegionEditorControl_ObjectSaved);
            this.tab.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tpPostCodes.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
