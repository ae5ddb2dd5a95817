/*
 * Binds one ProjectType to a single tab of text boxes, check boxes, a colour panel and a reaction
 * combo. The constructor builds the controls, fills the combo and only then sets IsLoaded.
 * ObjectToControl copies the object's values into the controls. Every change event wired in
 * InitializeComponent goes to ObjectChanged, which copies all controls back through
 * ControlToObject and marks the parent form's title. Both directions read and write the same
 * ProjectType held in m_ProjectType.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using TelreTia.Common.Editors.Properties;

namespace TelreTia.Common.Editors
{
	/// <summary>
	/// Edits one ProjectType and writes every control change straight back to it.
	/// </summary>
	public class ProjectTypeEditorControl : EditorControl
	{
		/// <summary>
		/// Set once in the constructor by casting its argument, so an argument of any other type
		/// throws InvalidCastException there.
		/// </summary>
		private ProjectType		m_ProjectType;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tpGeneral;
		private TelreTia.Common.UIControls.InputTextBox txtRemarks;
		private TelreTia.Common.UIControls.InputTextBox txtName;
		private TelreTia.Common.UIControls.InputTextBox txtRefNo;
		private System.Windows.Forms.Label lblRemarks;
		private System.Windows.Forms.Label lblRefNo;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.CheckBox chkDisableCustomer;
		private System.Windows.Forms.CheckBox chkDisableHaulier;
		private System.Windows.Forms.CheckBox chkDisableSupplier;
		private System.Windows.Forms.Label lblColor;
		private System.Windows.Forms.Panel pnlColor;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.CheckBox chkIgnoreTare;
		private ACComboBox cmbReaction;
		private System.Windows.Forms.Label lblReaction;
		private System.ComponentModel.IContainer components = null;

		public ProjectTypeEditorControl(object ProjectType)
			: base(ProjectType)
		{
			InitializeComponent();
			m_ProjectType = (ProjectType) ProjectType;

			// Binding the data source can raise SelectedIndexChanged, which ObjectChanged ignores
			// because IsLoaded is still false at this point.
			LoadCombos();

			// The panel is cut to 78 pixels high only when advanced external orders are on and the
			// application is not the weighing system.
			if (BOLibrary.ExternalOrdersAdvanced && EDLibrary.CurrentApplication != TelreTiaApplications.WeighingSystem)
				this.Height = 78;

			// Set last so that ObjectChanged ignores the change events raised while the controls
			// are built and the combo is bound.
			IsLoaded = true;
		}

		#region Datahandling

		/// <summary>
		/// When IsLoaded is true, each assignment here that changes a control raises its change
		/// event. ObjectChanged then copies every control back before the later controls are
		/// filled.
		/// </summary>
		public override void ObjectToControl()
		{
			txtRefNo.Text = m_ProjectType.RefNo.ToString();
			txtName.Text = m_ProjectType.Name;
			txtRemarks.Text = m_ProjectType.Remarks;

			chkDisableCustomer.Checked = m_ProjectType.DisableCustomer;
			chkDisableSupplier.Checked = m_ProjectType.DisableSupplier;
			chkDisableHaulier.Checked = m_ProjectType.DisableHaulier;

			pnlColor.BackColor = m_ProjectType.RGB;

			chkIgnoreTare.Checked = m_ProjectType.IgnoreTare;
			// Matched against the ItemValue of the items built in LoadCombos, which the designer
			// sets as the combo's ValueMember.
			cmbReaction.SelectedValue = m_ProjectType.Reaction;
		}

		/// <summary>
		/// Every property is rewritten from its control on each call, not only the one that
		/// changed, so a single edit stores the state of the whole form.
		/// </summary>
		public override void ControlToObject()
		{
			// The text must hold an integer within Int32 range, or int.Parse throws; an emptied box is 0.
			m_ProjectType.RefNo = txtRefNo.Text.Length == 0 ? 0 : int.Parse(txtRefNo.Text);
			m_ProjectType.Name = txtName.Text;
			m_ProjectType.Remarks = txtRemarks.Text;

			m_ProjectType.DisableCustomer = chkDisableCustomer.Checked;
			m_ProjectType.DisableSupplier = chkDisableSupplier.Checked;
			m_ProjectType.DisableHaulier = chkDisableHaulier.Checked;

			// The panel starts White from the designer, so the object gets White unless
			// ObjectToControl or the colour dialog has set it first.
			m_ProjectType.RGB = pnlColor.BackColor;

			m_ProjectType.IgnoreTare = chkIgnoreTare.Checked;
			// With no selection the reaction is stored as 0, the same value as the no-action item.
			m_ProjectType.Reaction = (cmbReaction.SelectedValue == null ? 0 : (int)cmbReaction.SelectedValue);
		}


		private void ObjectChanged(object sender, System.EventArgs e)
		{
			if (IsLoaded == true)
			{
				ControlToObject();
				// The trailing asterisks are trimmed before one is added, so the title keeps a
				// single dirty mark however many edits follow: "Type*" stays "Type*".
				this.ParentForm.Text = this.ParentForm.Text.TrimEnd(new char[]{'*'}) + "*";
			}
		}

		private void LoadCombos()
		{
			ArrayList ar_ReactionItems = new ArrayList();
			// The item values 0, 1 and 2 are what ControlToObject stores in Reaction.
			ar_ReactionItems.Add(new ACComboBoxItem(0, Resources.NoAction));
			ar_ReactionItems.Add(new ACComboBoxItem(1, Resources.Message));
			ar_ReactionItems.Add(new ACComboBoxItem(2, Resources.FullStop));
			// The designer sets DisplayMember to ItemText and ValueMember to ItemValue, so the
			// combo shows the resource text and SelectedValue is the integer.
			cmbReaction.DataSource = ar_ReactionItems;
		}
		#endregion

		/// <summary>
		/// lblColor is not set here, so it keeps the designer text "Color".
		/// </summary>
		public override void UpdateLanguage()
		{
			this.tpGeneral.Text = Resources.General;
			this.lblRefNo.Text = Resources.RefNo;
			this.lblName.Text = Resources.Name;
			this.lblRemarks.Text = Resources.Remarks;
			
			this.chkDisableCustomer.Text = Resources.DisableCustomer;
			this.chkDisableSupplier.Text = Resources.DisableSupplier;
			this.chkDisableHaulier.Text = Resources.DisableHaulier;
			this.chkIgnoreTare.Text = Resources.IgnoreTare;
			this.lblReaction.Text = Resources.Reaction;
		}

		private void pnlColor_Click(object sender, System.EventArgs e)
		{
			// On Cancel the colour is left alone. A new colour raises BackColorChanged, which goes
			// through ObjectChanged.
			if (colorDialog.ShowDialog(this) == DialogResult.OK)
				pnlColor.BackColor = colorDialog.Color;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tpGeneral = new System.Windows.Forms.TabPage();
			this.cmbReaction = new ACComboBox();
			this.lblReaction = new System.Windows.Forms.Label();
			this.chkIgnoreTare = new System.Windows.Forms.CheckBox();
			this.lblColor = new System.Windows.Forms.Label();
			this.pnlColor = new System.Windows.Forms.Panel();
			this.chkDisableHaulier = new System.Windows.Forms.CheckBox();
			this.chkDisableSupplier = new System.Windows.Forms.CheckBox();
			this.chkDisableCustomer = new System.Windows.Forms.CheckBox();
			this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
			this.txtName = new TelreTia.Common.UIControls.InputTextBox();
			this.txtRefNo = new TelreTia.Common.UIControls.InputTextBox();
			this.lblRemarks = new System.Windows.Forms.Label();
			this.lblRefNo = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.tabControl.SuspendLayout();
			this.tpGeneral.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tpGeneral);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(375, 239);
			this.tabControl.TabIndex = 1;
			this.tabControl.TabStop = false;
			// 
			// tpGeneral
			// 
			this.tpGeneral.Controls.Add(this.cmbReaction);
			this.tpGeneral.Controls.Add(this.lblReaction);
			this.tpGeneral.Controls.Add(this.chkIgnoreTare);
			this.tpGeneral.Controls.Add(this.lblColor);
			this.tpGeneral.Controls.Add(this.pnlColor);
			this.tpGeneral.Controls.Add(this.chkDisableHaulier);
			this.tpGeneral.Controls.Add(this.chkDisableSupplier);
			this.tpGeneral.Controls.Add(this.chkDisableCustomer);
			this.tpGeneral.Controls.Add(this.txtRemarks);
			this.tpGeneral.Controls.Add(this.txtName);
			this.tpGeneral.Controls.Add(this.txtRefNo);
			this.tpGeneral.Controls.Add(this.lblRemarks);
			this.tpGeneral.Controls.Add(this.lblRefNo);
			this.tpGeneral.Controls.Add(this.lblName);
			this.tpGeneral.Location = new System.Drawing.Point(4, 22);
			this.tpGeneral.Name = "tpGeneral";
			this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
			this.tpGeneral.Size = new System.Drawing.Size(367, 213);
			this.tpGeneral.TabIndex = 0;
			this.tpGeneral.Text = "General";
			this.tpGeneral.UseVisualStyleBackColor = true;
			// 
			// cmbReaction
			// 
			this.cmbReaction.AutoComplete = true;
			this.cmbReaction.BackColor = System.Drawing.Color.LightPink;
			this.cmbReaction.DisplayMember = "ItemText";
			this.cmbReaction.FormattingEnabled = true;
			this.cmbReaction.GroupMember = "";
			this.cmbReaction.Location = new System.Drawing.Point(85, 55);
			this.cmbReaction.MaskColor = System.Drawing.Color.Yellow;
			this.cmbReaction.MaxDropDownItems = 20;
			this.cmbReaction.Name = "cmbReaction";
			this.cmbReaction.Required = true;
			this.cmbReaction.Size = new System.Drawing.Size(274, 21);
			this.cmbReaction.TabIndex = 76;
			this.cmbReaction.ValueMember = "ItemValue";
			this.cmbReaction.SelectedIndexChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// lblReaction
			// 
			this.lblReaction.AutoSize = true;
			this.lblReaction.Location = new System.Drawing.Point(6, 58);
			this.lblReaction.Name = "lblReaction";
			this.lblReaction.Size = new System.Drawing.Size(50, 13);
			this.lblReaction.TabIndex = 77;
			this.lblReaction.Text = "Reaction";
			// 
			// chkIgnoreTare
			// 
			this.chkIgnoreTare.AutoSize = true;
			this.chkIgnoreTare.Location = new System.Drawing.Point(248, 188);
			this.chkIgnoreTare.Name = "chkIgnoreTare";
			this.chkIgnoreTare.Size = new System.Drawing.Size(111, 17);
			this.chkIgnoreTare.TabIndex = 75;
			this.chkIgnoreTare.Text = "Ignore tare weight";
			this.chkIgnoreTare.UseVisualStyleBackColor = true;
			this.chkIgnoreTare.CheckedChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// lblColor
			// 
			this.lblColor.AutoSize = true;
			this.lblColor.Location = new System.Drawing.Point(272, 9);
			this.lblColor.Name = "lblColor";
			this.lblColor.Size = new System.Drawing.Size(31, 13);
			this.lblColor.TabIndex = 74;
			this.lblColor.Text = "Color";
			// 
			// pnlColor
			// 
			this.pnlColor.BackColor = System.Drawing.Color.White;
			this.pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlColor.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pnlColor.Location = new System.Drawing.Point(332, 6);
			this.pnlColor.Name = "pnlColor";
			this.pnlColor.Size = new System.Drawing.Size(27, 20);
			this.pnlColor.TabIndex = 73;
			this.pnlColor.BackColorChanged += new System.EventHandler(this.ObjectChanged);
			this.pnlColor.Click += new System.EventHandler(this.pnlColor_Click);
			// 
			// chkDisableHaulier
			// 
			this.chkDisableHaulier.AutoSize = true;
			this.chkDisableHaulier.Location = new System.Drawing.Point(85, 188);
			this.chkDisableHaulier.Name = "chkDisableHaulier";
			this.chkDisableHaulier.Size = new System.Drawing.Size(95, 17);
			this.chkDisableHaulier.TabIndex = 72;
			this.chkDisableHaulier.Text = "Disable haulier";
			this.chkDisableHaulier.UseVisualStyleBackColor = true;
			this.chkDisableHaulier.CheckedChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// chkDisableSupplier
			// 
			this.chkDisableSupplier.AutoSize = true;
			this.chkDisableSupplier.Location = new System.Drawing.Point(248, 165);
			this.chkDisableSupplier.Name = "chkDisableSupplier";
			this.chkDisableSupplier.Size = new System.Drawing.Size(100, 17);
			this.chkDisableSupplier.TabIndex = 71;
			this.chkDisableSupplier.Text = "Disable supplier";
			this.chkDisableSupplier.UseVisualStyleBackColor = true;
			this.chkDisableSupplier.CheckedChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// chkDisableCustomer
			// 
			this.chkDisableCustomer.AutoSize = true;
			this.chkDisableCustomer.Location = new System.Drawing.Point(85, 165);
			this.chkDisableCustomer.Name = "chkDisableCustomer";
			this.chkDisableCustomer.Size = new System.Drawing.Size(107, 17);
			this.chkDisableCustomer.TabIndex = 70;
			this.chkDisableCustomer.Text = "Disable customer";
			this.chkDisableCustomer.UseVisualStyleBackColor = true;
			this.chkDisableCustomer.CheckedChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// txtRemarks
			// 
			this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
			this.txtRemarks.DisplayMask = null;
			this.txtRemarks.ErrorIconOnLeft = false;
			this.txtRemarks.Location = new System.Drawing.Point(85, 82);
			this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
			this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.Normal;
			this.txtRemarks.MaskedDecimalDigits = 0;
			this.txtRemarks.Multiline = true;
			this.txtRemarks.Name = "txtRemarks";
			this.txtRemarks.Required = false;
			this.txtRemarks.Size = new System.Drawing.Size(274, 77);
			this.txtRemarks.TabIndex = 2;
			this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// txtName
			// 
			this.txtName.BackColor = System.Drawing.Color.LightPink;
			this.txtName.DisplayMask = null;
			this.txtName.ErrorIconOnLeft = false;
			this.txtName.Location = new System.Drawing.Point(85, 29);
			this.txtName.MaskColor = System.Drawing.Color.Yellow;
			this.txtName.Masked = TelreTia.Common.UIControls.Mask.Normal;
			this.txtName.MaskedDecimalDigits = 0;
			this.txtName.Name = "txtName";
			this.txtName.Required = true;
			this.txtName.Size = new System.Drawing.Size(274, 20);
			this.txtName.TabIndex = 1;
			this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// txtRefNo
			// 
			this.txtRefNo.BackColor = System.Drawing.Color.LightPink;
			this.txtRefNo.DisplayMask = null;
			this.txtRefNo.ErrorIconOnLeft = false;
			this.txtRefNo.Location = new System.Drawing.Point(85, 6);
			this.txtRefNo.MaskColor = System.Drawing.Color.Yellow;
			this.txtRefNo.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtRefNo.MaskedDecimalDigits = 0;
			this.txtRefNo.Name = "txtRefNo";
			this.txtRefNo.Required = true;
			this.txtRefNo.Size = new System.Drawing.Size(124, 20);
			this.txtRefNo.TabIndex = 0;
			this.txtRefNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtRefNo.TextChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// lblRemarks
			// 
			this.lblRemarks.AutoSize = true;
			this.lblRemarks.Location = new System.Drawing.Point(6, 82);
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
			// ProjectTypeEditorControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl);
			this.Name = "ProjectTypeEditorControl";
			this.Size = new System.Drawing.Size(375, 239);
			this.tabControl.ResumeLayout(false);
			this.tpGeneral.ResumeLayout(false);
			this.tpGeneral.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
