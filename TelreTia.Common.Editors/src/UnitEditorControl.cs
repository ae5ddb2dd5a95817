/*
 * Edits a Unit business object through a tab page of text boxes and a base-unit combo box. The
 * constructor builds the controls, keeps the Unit, fills the combo and then sets IsLoaded.
 * ObjectToControl copies the Unit into the controls. Every text box and the combo send their
 * change events to ObjectChanged, which, once loaded, writes all fields back through
 * ControlToObject. ControlToObject also stores BaseFactor, the entered factor scaled by a
 * multiplier chosen from the combo by GetBaseFactor.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using TelreTia.Common.UIControls;
using TelreTia.Common.BusinessObjects;
namespace TelreTia.Common.Editors
{
	public class UnitEditorControl : EditorControl
	{
		private Unit m_Unit;
		private System.Windows.Forms.TabControl tab;
		private System.Windows.Forms.TabPage tpGeneral;
		private TelreTia.Common.UIControls.InputTextBox txtRemarks;
		private TelreTia.Common.UIControls.InputTextBox txtName;
		private TelreTia.Common.UIControls.InputTextBox txtFactor;
		private System.Windows.Forms.Label lblRemarks;
		private System.Windows.Forms.Label lblFactor;
		private System.Windows.Forms.Label lblName;
		private TelreTia.Common.UIControls.InputTextBox txtSymbol;
		private System.Windows.Forms.Label lblSymbol;
		private TelreTia.Common.UIControls.ACComboBox cmbBaseUnits;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		public UnitEditorControl(object unit) : base (unit)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_Unit = (Unit)unit;
			// Binding the combo can raise SelectedValueChanged; IsLoaded is set only afterwards,
			// so ObjectChanged does not write back while the control is being built.
			LoadCombo();
			IsLoaded = true;
		}

		#region EditorControl overrides
		public override void ObjectToControl()
		{
			txtName.Text = m_Unit.Name;
			txtSymbol.Text = m_Unit.Symbol;
			txtFactor.Text = m_Unit.Factor.ToString();
			txtRemarks.Text = m_Unit.Remarks;
			cmbBaseUnits.SelectedValue = m_Unit.BaseIndex;
		}
		public override void ControlToObject()
		{
			m_Unit.Name = txtName.Text;
			m_Unit.Symbol = txtSymbol.Text;
			// An empty box gives 0; any other text goes to Decimal.Parse, which uses the current
			// culture.
			m_Unit.Factor = txtFactor.Text.Length == 0 ? 0 : Decimal.Parse(txtFactor.Text);
			m_Unit.Remarks = txtRemarks.Text;
			// Must follow the Factor assignment, because GetBaseFactor multiplies the already
			// stored m_Unit.Factor.
			m_Unit.BaseFactor = GetBaseFactor();
			m_Unit.BaseIndex = (int)cmbBaseUnits.SelectedValue;
		}
		#endregion
		/// <summary>
		/// Example: factor 2.5 with Kilogram (value 1) gives 2.5 × 1000 = 2500. Gram (2), Count
		/// (5), Cubic meter (6) and Cubic yard (9) fall to the default multiplier 1.
		/// </summary>
		private decimal GetBaseFactor()
		{
			decimal res;
			// Unboxes SelectedValue as int, so an item must be selected.
			switch ((int)cmbBaseUnits.SelectedValue)
			{
                case 0: res = Convert.ToDecimal(1000000.0); break;	//	tons
                case 1: res = Convert.ToDecimal(1000.0); break;		//	kilograms
                case 3: res = Convert.ToDecimal(0.001); break;		//	miligrams
                case 4: res = Convert.ToDecimal(0.000001); break;	//	microgram
                case 7: res = Convert.ToDecimal(453.59237); break;	//  pound
                case 8: res = Convert.ToDecimal(28.3495); break;	//  ounce
                default: res = Convert.ToDecimal(1.0); break;		//  gram & others
			}
			return m_Unit.Factor * res;
		}
		private void ObjectChanged(object sender, System.EventArgs e)
		{
			if (IsLoaded)
			{
				ControlToObject();
				// Trimming first keeps a single trailing asterisk, so repeated edits leave "Unit*"
				// as "Unit*".
				ParentForm.Text = ParentForm.Text.TrimEnd(new char[]{'*'}) + "*";
			}
		}
		private void LoadCombo()
		{
			ArrayList scBaseUnits = new ArrayList();
			scBaseUnits.Add(new ACComboBoxItem(0, "Tonn [t]"));
			scBaseUnits.Add(new ACComboBoxItem(1, "Kilogram [kg]"));
			scBaseUnits.Add(new ACComboBoxItem(2, "Gram [g]"));
			scBaseUnits.Add(new ACComboBoxItem(3, "Miligram [mg]"));
			scBaseUnits.Add(new ACComboBoxItem(4, "Microgram [μg]"));
			scBaseUnits.Add(new ACComboBoxItem(5, "Count [pcs]"));
			scBaseUnits.Add(new ACComboBoxItem(6, "Cubic meter [m³]"));
			scBaseUnits.Add(new ACComboBoxItem(7, "Pound [lb]"));
			scBaseUnits.Add(new ACComboBoxItem(8, "Ounce [oz]"));
			scBaseUnits.Add(new ACComboBoxItem(9, "Cubic yard [yrd³]"));
			cmbBaseUnits.DataSource = scBaseUnits;
			// SelectedValue then comes from each item's ItemValue, the 0–9 numbers that the switch
			// and BaseIndex rely on.
			cmbBaseUnits.ValueMember = "ItemValue";
			cmbBaseUnits.DisplayMember = "ItemText";
		}

		#region Language Handling
		public override void UpdateLanguage()
		{
			// Replaces the designer's English label texts with resource strings.
			tpGeneral.Text = Properties.Resources.General;
			lblName.Text = Properties.Resources.Name;
			lblSymbol.Text = Properties.Resources.Symbol;
			lblFactor.Text = Properties.Resources.Factor;
			lblRemarks.Text = Properties.Resources.Remarks;
		}
		#endregion

		#region IDisposable
		protected override void Dispose(bool disposing)
		{
			// The designer container is disposed only on an explicit Dispose, not from a
			// finalizer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tab = new System.Windows.Forms.TabControl();
			this.tpGeneral = new System.Windows.Forms.TabPage();
			this.cmbBaseUnits = new TelreTia.Common.UIControls.ACComboBox();
			this.txtSymbol = new TelreTia.Common.UIControls.InputTextBox();
			this.lblSymbol = new System.Windows.Forms.Label();
			this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
			this.txtName = new TelreTia.Common.UIControls.InputTextBox();
			this.txtFactor = new TelreTia.Common.UIControls.InputTextBox();
			this.lblRemarks = new System.Windows.Forms.Label();
			this.lblFactor = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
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
			this.tab.Size = new System.Drawing.Size(329, 190);
			this.tab.TabIndex = 0;
			this.tab.TabStop = false;
			// 
			// tpGeneral
			// 
			this.tpGeneral.Controls.Add(this.cmbBaseUnits);
			this.tpGeneral.Controls.Add(this.txtSymbol);
			this.tpGeneral.Controls.Add(this.lblSymbol);
			this.tpGeneral.Controls.Add(this.txtRemarks);
			this.tpGeneral.Controls.Add(this.txtName);
			this.tpGeneral.Controls.Add(this.txtFactor);
			this.tpGeneral.Controls.Add(this.lblRemarks);
			this.tpGeneral.Controls.Add(this.lblFactor);
			this.tpGeneral.Controls.Add(this.lblName);
			this.tpGeneral.Location = new System.Drawing.Point(4, 22);
			this.tpGeneral.Name = "tpGeneral";
			this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
			this.tpGeneral.Size = new System.Drawing.Size(321, 164);
			this.tpGeneral.TabIndex = 0;
			this.tpGeneral.Text = "General";
			this.tpGeneral.UseVisualStyleBackColor = true;
			// 
			// cmbBaseUnits
			// 
			this.cmbBaseUnits.AutoComplete = true;
			this.cmbBaseUnits.BackColor = System.Drawing.Color.LightPink;
			this.cmbBaseUnits.DisplayMember = "ItemText";
			this.cmbBaseUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBaseUnits.FormattingEnabled = true;
			this.cmbBaseUnits.Location = new System.Drawing.Point(197, 52);
			this.cmbBaseUnits.MaskColor = System.Drawing.Color.Yellow;
			this.cmbBaseUnits.Name = "cmbBaseUnits";
			this.cmbBaseUnits.Required = true;
			this.cmbBaseUnits.Size = new System.Drawing.Size(106, 21);
			this.cmbBaseUnits.TabIndex = 4;
			this.cmbBaseUnits.ValueMember = "ItemValue";
			this.cmbBaseUnits.SelectedValueChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// txtSymbol
			// 
			this.txtSymbol.BackColor = System.Drawing.Color.LightPink;
			this.txtSymbol.ErrorIconOnLeft = false;
			this.txtSymbol.Location = new System.Drawing.Point(77, 29);
			this.txtSymbol.MaskColor = System.Drawing.Color.Yellow;
			this.txtSymbol.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtSymbol.MaskedDecimalDigits = 0;
			this.txtSymbol.Name = "txtSymbol";
			this.txtSymbol.Required = true;
			this.txtSymbol.Size = new System.Drawing.Size(42, 20);
			this.txtSymbol.TabIndex = 2;
			this.txtSymbol.TextChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// lblSymbol
			// 
			this.lblSymbol.AutoSize = true;
			this.lblSymbol.Location = new System.Drawing.Point(6, 32);
			this.lblSymbol.Name = "lblSymbol";
			this.lblSymbol.Size = new System.Drawing.Size(41, 13);
			this.lblSymbol.TabIndex = 12;
			this.lblSymbol.Text = "Symbol";
			// 
			// txtRemarks
			// 
			this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
			this.txtRemarks.ErrorIconOnLeft = false;
			this.txtRemarks.Location = new System.Drawing.Point(77, 75);
			this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
			this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtRemarks.MaskedDecimalDigits = 0;
			this.txtRemarks.Multiline = true;
			this.txtRemarks.Name = "txtRemarks";
			this.txtRemarks.Required = false;
			this.txtRemarks.Size = new System.Drawing.Size(226, 84);
			this.txtRemarks.TabIndex = 5;
			this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// txtName
			// 
			this.txtName.BackColor = System.Drawing.Color.LightPink;
			this.txtName.ErrorIconOnLeft = false;
			this.txtName.Location = new System.Drawing.Point(77, 6);
			this.txtName.MaskColor = System.Drawing.Color.Yellow;
			this.txtName.Masked = TelreTia.Common.UIControls.Mask.None;
			this.txtName.MaskedDecimalDigits = 0;
			this.txtName.Name = "txtName";
			this.txtName.Required = true;
			this.txtName.Size = new System.Drawing.Size(104, 20);
			this.txtName.TabIndex = 1;
			this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// txtFactor
			// 
			this.txtFactor.BackColor = System.Drawing.Color.LightPink;
			this.txtFactor.ErrorIconOnLeft = false;
			this.txtFactor.Location = new System.Drawing.Point(77, 52);
			this.txtFactor.MaskColor = System.Drawing.Color.Yellow;
			this.txtFactor.Masked = TelreTia.Common.UIControls.Mask.Decimal;
			this.txtFactor.MaskedDecimalDigits = 6;
			this.txtFactor.Name = "txtFactor";
			this.txtFactor.Required = true;
			this.txtFactor.Size = new System.Drawing.Size(104, 20);
			this.txtFactor.TabIndex = 3;
			this.txtFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtFactor.TextChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// lblRemarks
			// 
			this.lblRemarks.AutoSize = true;
			this.lblRemarks.Location = new System.Drawing.Point(6, 78);
			this.lblRemarks.Name = "lblRemarks";
			this.lblRemarks.Size = new System.Drawing.Size(49, 13);
			this.lblRemarks.TabIndex = 10;
			this.lblRemarks.Text = "Remarks";
			// 
			// lblFactor
			// 
			this.lblFactor.AutoSize = true;
			this.lblFactor.Location = new System.Drawing.Point(6, 55);
			this.lblFactor.Name = "lblFactor";
			this.lblFactor.Size = new System.Drawing.Size(37, 13);
			this.lblFactor.TabIndex = 9;
			this.lblFactor.Text = "Factor";
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(6, 9);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(35, 13);
			this.lblName.TabIndex = 6;
			this.lblName.Text = "Name";
			// 
			// UnitEditorControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.tab);
			this.Name = "UnitEditorControl";
			this.Size = new System.Drawing.Size(329, 190);
			this.tab.ResumeLayout(false);
			this.tpGeneral.ResumeLayout(false);
			this.tpGeneral.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
