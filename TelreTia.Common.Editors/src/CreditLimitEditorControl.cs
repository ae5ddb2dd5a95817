/*
 * Designer-built editor for a CreditLimit: its reference number, name, limit, reaction, supervisor
 * warning percent and repeat, and remarks. Every input's change event runs ObjectChanged, which,
 * once IsLoaded is set, copies all controls onto the object and marks the parent form's caption
 * with an asterisk. ObjectToControl formats the values into the controls and ControlToObject
 * parses them back. SaveObject refuses a reference number that DuplicatedRefNo reports as already
 * in use before it hands over to the base save.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using TelreTia.Common.Editors.Properties;

namespace TelreTia.Common.Editors
{
    #region "CreditLimit"

    /// <summary>
    /// Editor of a credit limit: the balance a party may reach, what a weighing over it meets
    /// (EDLibrary.IsValidBalance: 0 lets it through, otherwise a reason is asked for or the
    /// weighing is stopped) and when the supervisor is warned.
    /// </summary>
    public class CreditLimitEditorControl : EditorControl
    {
        private CreditLimit m_CreditLimit;
        private TabControl tab;
        private TabPage tpGeneral;
        private InputTextBox txtRefNo;
        private InputTextBox txtName;
        private InputTextBox txtLimit;
        private ACComboBox cmbReaction;
        private InputTextBox txtWarnPercent;
        private InputTextBox txtWarnRepeat;
        private InputTextBox txtRemarks;
        private Label lblRefNo;
        private Label lblName;
        private Label lblLimit;
        private Label lblReaction;
        private Label lblWarnPercent;
        private Label lblPercent;
        private Label lblWarnRepeat;
        private Label lblRemarks;
        private System.ComponentModel.IContainer components = null;

        public CreditLimitEditorControl(object creditLimit) : base(creditLimit)
        {
            InitializeComponent();
            m_CreditLimit = (CreditLimit)creditLimit;
            LoadReactions();
            // Set last, so the change events raised while the controls are filled are ignored.
            this.IsLoaded = true;
        }

        /// <summary>
        /// Casts company directly, so a non-Company object throws InvalidCastException, while null
        /// leaves a new limit without a company.
        /// </summary>
        public CreditLimitEditorControl(object creditLimit, object company) : this(creditLimit)
        {
            // Only a new limit takes the given company, so an existing limit keeps its own.
            if (m_CreditLimit.IsNew) m_CreditLimit.Company = (Company)company;
            this.IsLoaded = true;
        }

        public override void ObjectToControl()
        {
            txtRefNo.Text = m_CreditLimit.RefNo.ToString();
            txtName.Text = m_CreditLimit.Name;
            // Limit and warning percent are shown with two decimals, matching the two decimal
            // digits their masks allow.
            txtLimit.Text = m_CreditLimit.Limit.ToString("0.00");
            cmbReaction.SelectedValue = m_CreditLimit.Reaction;
            txtWarnPercent.Text = m_CreditLimit.SupervisorWarnPercent.ToString("0.00");
            txtWarnRepeat.Text = m_CreditLimit.SupervisorWarnRepeat.ToString();
            txtRemarks.Text = m_CreditLimit.Remarks;
        }

        public override void ControlToObject()
        {
            // Empty text becomes 0, and any other non-numeric text makes Parse throw.
            m_CreditLimit.RefNo = txtRefNo.Text.Length == 0 ? 0 : int.Parse(txtRefNo.Text);
            m_CreditLimit.Name = txtName.Text;
            m_CreditLimit.Limit = txtLimit.Text.Length == 0 ? 0m : decimal.Parse(txtLimit.Text);
            // SelectedValue holds the ItemValue set in LoadReactions; when nothing is selected it
            // is null and 0 is stored.
            m_CreditLimit.Reaction = cmbReaction.SelectedValue == null ? 0 : (int)cmbReaction.SelectedValue;
            m_CreditLimit.SupervisorWarnPercent = txtWarnPercent.Text.Length == 0 ? 0m : decimal.Parse(txtWarnPercent.Text);
            m_CreditLimit.SupervisorWarnRepeat = txtWarnRepeat.Text.Length == 0 ? 0 : int.Parse(txtWarnRepeat.Text);
            m_CreditLimit.Remarks = txtRemarks.Text;
        }

        private void ObjectChanged(object sender, EventArgs e)
        {
            if (this.IsLoaded)
            {
                // Every change copies all the fields, not only the one that changed, before the
                // caption is marked; e.g. a caption "Limit A" becomes "Limit A*" and stays so on
                // later edits.
                ControlToObject();
                // Trimming before appending keeps exactly one trailing asterisk.
                if (ParentForm != null)
                    ParentForm.Text = ParentForm.Text.TrimEnd(new char[] { '*' }) + "*";
            }
        }

        private void LoadReactions()
        {
            // The item values 0, 1 and 2 are what ControlToObject stores in Reaction, as for the
            // project types.
            ArrayList reactions = new ArrayList();
            reactions.Add(new ACComboBoxItem(0, Resources.NoAction));
            reactions.Add(new ACComboBoxItem(1, Resources.Message));
            reactions.Add(new ACComboBoxItem(2, Resources.FullStop));
            // ItemText is what the list shows, and ItemValue is what SelectedValue returns.
            cmbReaction.DataSource = reactions;
            cmbReaction.DisplayMember = "ItemText";
            cmbReaction.ValueMember = "ItemValue";
        }

        public override void UpdateLanguage()
        {
            // Only the captions are switched; the % label and the reaction item texts keep their
            // text.
            tpGeneral.Text = Resources.General;
            lblRefNo.Text = Resources.RefNo;
            lblName.Text = Resources.Name;
            lblLimit.Text = Resources.Limit;
            lblReaction.Text = Resources.Reaction;
            lblWarnPercent.Text = Resources.EmailSupervisorWhenExceeds;
            lblWarnRepeat.Text = Resources.SendEvery;
            lblRemarks.Text = Resources.Remarks;
        }

        public override bool SaveObject()
        {
            // The check uses the typed text, not the stored RefNo.
            // An empty number is left to the required-field check of the base save.
            if (txtRefNo.Text.Length == 0 || !EDLibrary.DuplicatedRefNo(Editors.CreditLimits, m_CreditLimit, txtRefNo.Text))
            {
                // Reached when the number is empty or no other record uses it.
                return base.SaveObject();
            }
            else
            {
                // A duplicate shows a warning and reports the save as failed without calling the
                // base save.
                MessageBox.Show(Resources.ReferenceNumberDuplicated, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's components, if there are any, before the base control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Layout is suspended while the tab page and its fields are created and placed. Each
        /// input's change event is hooked to ObjectChanged, and the required fields start with a
        /// pink background.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.txtRefNo = new TelreTia.Common.UIControls.InputTextBox();
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.txtLimit = new TelreTia.Common.UIControls.InputTextBox();
            this.cmbReaction = new TelreTia.Common.UIControls.ACComboBox();
            this.txtWarnPercent = new TelreTia.Common.UIControls.InputTextBox();
            this.txtWarnRepeat = new TelreTia.Common.UIControls.InputTextBox();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblLimit = new System.Windows.Forms.Label();
            this.lblReaction = new System.Windows.Forms.Label();
            this.lblWarnPercent = new System.Windows.Forms.Label();
            this.lblPercent = new System.Windows.Forms.Label();
            this.lblWarnRepeat = new System.Windows.Forms.Label();
            this.lblRemarks = new System.Windows.Forms.Label();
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
            this.tab.Size = new System.Drawing.Size(420, 250);
            this.tab.TabIndex = 0;
            this.tab.TabStop = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.lblRefNo);
            this.tpGeneral.Controls.Add(this.txtRefNo);
            this.tpGeneral.Controls.Add(this.lblName);
            this.tpGeneral.Controls.Add(this.txtName);
            this.tpGeneral.Controls.Add(this.lblLimit);
            this.tpGeneral.Controls.Add(this.txtLimit);
            this.tpGeneral.Controls.Add(this.lblReaction);
            this.tpGeneral.Controls.Add(this.cmbReaction);
            this.tpGeneral.Controls.Add(this.lblWarnPercent);
            this.tpGeneral.Controls.Add(this.txtWarnPercent);
            this.tpGeneral.Controls.Add(this.lblPercent);
            this.tpGeneral.Controls.Add(this.lblWarnRepeat);
            this.tpGeneral.Controls.Add(this.txtWarnRepeat);
            this.tpGeneral.Controls.Add(this.lblRemarks);
            this.tpGeneral.Controls.Add(this.txtRemarks);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(412, 224);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // lblRefNo
            // 
            this.lblRefNo.AutoSize = true;
            this.lblRefNo.Location = new System.Drawing.Point(6, 9);
            this.lblRefNo.Name = "lblRefNo";
            this.lblRefNo.Size = new System.Drawing.Size(44, 13);
            this.lblRefNo.TabIndex = 40;
            this.lblRefNo.Text = "Ref No.";
            // 
            // txtRefNo
            // 
            this.txtRefNo.BackColor = System.Drawing.Color.LightPink;
            this.txtRefNo.Location = new System.Drawing.Point(170, 6);
            this.txtRefNo.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Required = true;
            this.txtRefNo.Size = new System.Drawing.Size(124, 20);
            this.txtRefNo.TabIndex = 1;
            this.txtRefNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRefNo.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 32);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 41;
            this.lblName.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.LightPink;
            this.txtName.Location = new System.Drawing.Point(170, 29);
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.Size = new System.Drawing.Size(230, 20);
            this.txtName.TabIndex = 2;
            this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblLimit
            // 
            this.lblLimit.AutoSize = true;
            this.lblLimit.Location = new System.Drawing.Point(6, 55);
            this.lblLimit.Name = "lblLimit";
            this.lblLimit.Size = new System.Drawing.Size(28, 13);
            this.lblLimit.TabIndex = 42;
            this.lblLimit.Text = "Limit";
            // 
            // txtLimit
            // 
            this.txtLimit.Location = new System.Drawing.Point(170, 52);
            this.txtLimit.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtLimit.MaskedDecimalDigits = 2;
            this.txtLimit.Name = "txtLimit";
            this.txtLimit.Size = new System.Drawing.Size(124, 20);
            this.txtLimit.TabIndex = 3;
            this.txtLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLimit.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblReaction
            // 
            this.lblReaction.AutoSize = true;
            this.lblReaction.Location = new System.Drawing.Point(6, 79);
            this.lblReaction.Name = "lblReaction";
            this.lblReaction.Size = new System.Drawing.Size(50, 13);
            this.lblReaction.TabIndex = 43;
            this.lblReaction.Text = "Reaction";
            // 
            // cmbReaction
            // 
            this.cmbReaction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReaction.Location = new System.Drawing.Point(170, 76);
            this.cmbReaction.Name = "cmbReaction";
            this.cmbReaction.Required = false;
            this.cmbReaction.Size = new System.Drawing.Size(174, 21);
            this.cmbReaction.TabIndex = 4;
            this.cmbReaction.SelectedIndexChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblWarnPercent
            // 
            this.lblWarnPercent.AutoSize = true;
            this.lblWarnPercent.Location = new System.Drawing.Point(6, 103);
            this.lblWarnPercent.Name = "lblWarnPercent";
            this.lblWarnPercent.Size = new System.Drawing.Size(118, 13);
            this.lblWarnPercent.TabIndex = 44;
            this.lblWarnPercent.Text = "E-mail supervisor above";
            // 
            // txtWarnPercent
            // 
            this.txtWarnPercent.Location = new System.Drawing.Point(170, 100);
            this.txtWarnPercent.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtWarnPercent.MaskedDecimalDigits = 2;
            this.txtWarnPercent.Name = "txtWarnPercent";
            this.txtWarnPercent.Size = new System.Drawing.Size(60, 20);
            this.txtWarnPercent.TabIndex = 5;
            this.txtWarnPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWarnPercent.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblPercent
            // 
            this.lblPercent.AutoSize = true;
            this.lblPercent.Location = new System.Drawing.Point(236, 103);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(15, 13);
            this.lblPercent.TabIndex = 45;
            this.lblPercent.Text = "%";
            // 
            // lblWarnRepeat
            // 
            this.lblWarnRepeat.AutoSize = true;
            this.lblWarnRepeat.Location = new System.Drawing.Point(6, 126);
            this.lblWarnRepeat.Name = "lblWarnRepeat";
            this.lblWarnRepeat.Size = new System.Drawing.Size(60, 13);
            this.lblWarnRepeat.TabIndex = 46;
            this.lblWarnRepeat.Text = "Send every";
            // 
            // txtWarnRepeat
            // 
            this.txtWarnRepeat.Location = new System.Drawing.Point(170, 123);
            this.txtWarnRepeat.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtWarnRepeat.Name = "txtWarnRepeat";
            this.txtWarnRepeat.Size = new System.Drawing.Size(60, 20);
            this.txtWarnRepeat.TabIndex = 6;
            this.txtWarnRepeat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWarnRepeat.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(6, 149);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(49, 13);
            this.lblRemarks.TabIndex = 47;
            this.lblRemarks.Text = "Remarks";
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(170, 146);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(230, 70);
            this.txtRemarks.TabIndex = 7;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // CreditLimitEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tab);
            this.Name = "CreditLimitEditorControl";
            this.Size = new System.Drawing.Size(420, 250);
            this.tab.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }

    #endregion // of CreditLimit
}
