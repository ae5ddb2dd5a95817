/*
 * Edits a product's stock row in three text boxes (number, name and amount) and copies every
 * change straight back to the Inventory object. The base EditorControl drives it through the
 * overrides: ObjectToControl fills the boxes and ControlToObject reads them. SaveObject refuses a
 * product number another product already uses before the base save runs. Each edit also marks the
 * parent window's title with an asterisk.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    #region "Inventory"

    /// <summary>
    /// Editor of the stock of a product (an Inventory is the product's row): its number, name and
    /// the amount in stock. The average cost and price are worked out by the inventory report.
    /// </summary>
    public class InventoryEditorControl : EditorControl
    {
        private Inventory m_Inventory;
        private TabControl tab;
        private TabPage tpGeneral;
        private InputTextBox txtRefNo;
        private InputTextBox txtName;
        private InputTextBox txtInventoryAmount;
        private Label lblRefNo;
        private Label lblName;
        private Label lblInventoryAmount;
        private System.ComponentModel.IContainer components = null;

        public InventoryEditorControl(object inventory) : base(inventory)
        {
            InitializeComponent();
            // Cast from the object the base was given, so an argument that is not an Inventory
            // throws here.
            m_Inventory = (Inventory)inventory;
            // A new row is a product of the current company and takes its next product number.
            if (m_Inventory.IsNew)
            {
                m_Inventory["CompanyID"].Value = BOLibrary.CurrentCompany.ID;
                m_Inventory.RefNo = DBAccess.GetNextRefNo("Products", BOLibrary.CurrentCompany);
            }
            // Set last, so the change events raised while the controls are filled are ignored.
            this.IsLoaded = true;
        }

        public override void ObjectToControl()
        {
            // RefNo and the amount are shown as plain ToString text, which ControlToObject parses
            // back.
            txtRefNo.Text = m_Inventory.RefNo.ToString();
            txtName.Text = m_Inventory.Name;
            txtInventoryAmount.Text = m_Inventory.InventoryAmount.ToString();
        }

        public override void ControlToObject()
        {
            // Empty text becomes 0, and any other non-numeric text makes Parse throw.
            m_Inventory.RefNo = txtRefNo.Text.Length == 0 ? 0 : long.Parse(txtRefNo.Text);
            m_Inventory.Name = txtName.Text;
            // Same empty rule as the number; the text is parsed with the current culture.
            m_Inventory.InventoryAmount = txtInventoryAmount.Text.Length == 0 ? 0m : decimal.Parse(txtInventoryAmount.Text);
        }

        private void ObjectChanged(object sender, EventArgs e)
        {
            if (this.IsLoaded)
            {
                // Every change copies all three boxes, not just the one that changed.
                ControlToObject();
                // Trimming before appending keeps exactly one trailing asterisk.
                if (ParentForm != null)
                    ParentForm.Text = ParentForm.Text.TrimEnd(new char[] { '*' }) + "*";
            }
        }

        public override void UpdateMU()
        {
            // Replaces the two decimal places set in the designer with the default unit decimals.
            txtInventoryAmount.MaskedDecimalDigits = EDLibrary.DefaultUnitDecimals;
        }

        public override void UpdateLanguage()
        {
            // Only the tab and labels follow the language; the boxes keep their values.
            tpGeneral.Text = Properties.Resources.General;
            lblRefNo.Text = Properties.Resources.ProductRefNo;
            lblName.Text = Properties.Resources.ProductName;
            lblInventoryAmount.Text = Properties.Resources.InventoryAmount;
        }

        public override bool SaveObject()
        {
            // The number is checked against the products, whose rows the stock is kept in.
            // An empty number is left to the required-field check of the base save.
            if (txtRefNo.Text.Length == 0 || !EDLibrary.DuplicatedRefNo(Editors.Products, m_Inventory, txtRefNo.Text))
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

        /// <summary>
        /// Number and name are required and shown pink. The number takes only whole numbers and the
        /// amount signed decimals, and all three raise ObjectChanged on every text change.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.txtRefNo = new TelreTia.Common.UIControls.InputTextBox();
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.txtInventoryAmount = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblInventoryAmount = new System.Windows.Forms.Label();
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
            this.tab.Size = new System.Drawing.Size(385, 110);
            this.tab.TabIndex = 0;
            this.tab.TabStop = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.lblRefNo);
            this.tpGeneral.Controls.Add(this.txtRefNo);
            this.tpGeneral.Controls.Add(this.lblName);
            this.tpGeneral.Controls.Add(this.txtName);
            this.tpGeneral.Controls.Add(this.lblInventoryAmount);
            this.tpGeneral.Controls.Add(this.txtInventoryAmount);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(377, 84);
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
            this.txtRefNo.Location = new System.Drawing.Point(110, 6);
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
            this.txtName.Location = new System.Drawing.Point(110, 29);
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.Size = new System.Drawing.Size(260, 20);
            this.txtName.TabIndex = 2;
            this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblInventoryAmount
            // 
            this.lblInventoryAmount.AutoSize = true;
            this.lblInventoryAmount.Location = new System.Drawing.Point(6, 55);
            this.lblInventoryAmount.Name = "lblInventoryAmount";
            this.lblInventoryAmount.Size = new System.Drawing.Size(88, 13);
            this.lblInventoryAmount.TabIndex = 42;
            this.lblInventoryAmount.Text = "Inventory amount";
            // 
            // txtInventoryAmount
            // 
            this.txtInventoryAmount.Location = new System.Drawing.Point(110, 52);
            this.txtInventoryAmount.Masked = TelreTia.Common.UIControls.Mask.Signed;
            this.txtInventoryAmount.MaskedDecimalDigits = 2;
            this.txtInventoryAmount.Name = "txtInventoryAmount";
            this.txtInventoryAmount.Size = new System.Drawing.Size(124, 20);
            this.txtInventoryAmount.TabIndex = 3;
            this.txtInventoryAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtInventoryAmount.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // InventoryEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tab);
            this.Name = "InventoryEditorControl";
            this.Size = new System.Drawing.Size(385, 110);
            this.tab.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }

    #endregion // of Inventory
}
