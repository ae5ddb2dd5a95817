/*
 * Edits one VehicleWeight record. The constructor loads the non-deleted vehicle types into the
 * combo and sets the unit labels before IsLoaded is set. ObjectToControl fills the boxes from the
 * record. Every TextChanged or SelectedValueChanged goes to ObjectChanged, which, once IsLoaded is
 * set, copies all boxes back through ControlToObject and marks the parent form's caption.
 * RequestWeight runs on key presses in the tare box and writes a scale reading into it, so that
 * reading flows through the same change path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
	/// <summary>
	/// Editor for a vehicle's weight record. Weights are stored in the default unit but shown and
	/// entered in the current unit.
	/// </summary>
	public class VehicleWeightEditorControl : EditorControl, IUICustomize
	{
		/// <summary>
		/// The record being edited: the object passed to the constructor, cast once;
		/// ControlToObject writes every field back into it.
		/// </summary>
		private VehicleWeight m_VehicleWeight;
        /// <summary>
        /// Source of the vehicle-type combo; ControlToObject looks up the chosen row by the key "k"
        /// plus its ID, so ID 12 is found under "k12".
        /// </summary>
        private GenericCollection m_colVehicleTypes;
		private System.Windows.Forms.TabControl tab;
		private System.Windows.Forms.TabPage tpGeneral;
		private UIControls.InputTextBox txtRemarks;
		private UIControls.InputTextBox txtTaraWeight;
		private UIControls.InputTextBox txtMaxWeight;
		private System.Windows.Forms.Label lblRemarks;
		private System.Windows.Forms.Label lblMax;
		private System.Windows.Forms.Label lblTara;
		private System.Windows.Forms.Label lblMaxTaraWeightMU;
		private System.Windows.Forms.Label lblTaraWeightMU;
		private UIControls.InputTextBox txtVolume;
		private System.Windows.Forms.Label lblVolume;
		private System.Windows.Forms.Label label1;
        private ACComboBox cmbVehicleType;
        /// <summary>
        /// InitializeComponent assigns nothing to this, so Dispose skips it while it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		public VehicleWeightEditorControl(object vehicleWeight) : base(vehicleWeight)
		{
			InitializeComponent();
            // label1 is the volume unit: "m³" as designed, "yds³" in the weighing system.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                label1.Text = "yds³";
			m_VehicleWeight = (VehicleWeight)vehicleWeight;                          
            // The combo is bound before IsLoaded is set, so the SelectedValueChanged events from
            // binding are not written back.
            LoadVehicleTypes();
            UpdateMU();
            // Set last, so control events raised during construction are ignored.
            IsLoaded = true;
		}

		/// <summary>
		/// The chained constructor has already run in full, so IsLoaded is already true before the
		/// vehicle is assigned here.
		/// </summary>
		public VehicleWeightEditorControl(object vehicleWeight, object vehicle) : this(vehicleWeight)
		{
			// Only a new record takes the given vehicle; an existing record keeps its own.
			if (m_VehicleWeight.IsNew )
                m_VehicleWeight.Vehicle = (Vehicle)vehicle;
            IsLoaded = true;
		}

        /// <summary>
        /// Each Text assignment below raises TextChanged; ObjectChanged copies values back only
        /// once IsLoaded is set.
        /// </summary>
        public override void ObjectToControl()
		{            
            // Converted from the stored default unit for display; ControlToObject converts back.
            txtTaraWeight.Text = BOLibrary.WeightFromDefaultMU(m_VehicleWeight.TaraWeight).ToString();
			txtMaxWeight.Text = BOLibrary.WeightFromDefaultMU(m_VehicleWeight.MaxWeight).ToString();
            txtVolume.Text = m_VehicleWeight.Volume.ToString();
            txtRemarks.Text = m_VehicleWeight.Remarks;
            //
            if (!m_VehicleWeight.VehicleType.IsNew)
                cmbVehicleType.SelectedValue = m_VehicleWeight.VehicleType.ID;
            //
            if (BOLibrary.UseVehicleType)
            {
                // The combo and the remarks box are both designed at Y 74, so remarks moves below
                // the combo: 74 + 21 + 4 = 99.
                txtRemarks.Top = cmbVehicleType.Top + cmbVehicleType.Height + 4;
                cmbVehicleType.Visible = true;
                // Grows from the designed 160 to make room for the shown combo.
                this.Height = 188;
                // The vehicle type is optional in the weighing system and required everywhere
                // else.
                if(EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)                    
                    cmbVehicleType.Required = false;
                else 
                    cmbVehicleType.Required = true;
            }
		}
		
		/// <summary>
		/// The three weight and volume checks use the non-short-circuit |, so all three are
		/// evaluated. A negative value only raises the message and stays stored in the record.
		/// </summary>
		public override void ControlToObject()
		{
            // Any exception, including a parse failure, is discarded. Fields assigned before the
            // failing one keep their new values.
            try
            {
                // An empty box stores 0. Entered values are in the current unit.
                m_VehicleWeight.TaraWeight = txtTaraWeight.Text.Length == 0 ? 0 : BOLibrary.WeightToDefaultMU(decimal.Parse(txtTaraWeight.Text));
			    m_VehicleWeight.MaxWeight = txtMaxWeight.Text.Length == 0 ? 0 : BOLibrary.WeightToDefaultMU(decimal.Parse(txtMaxWeight.Text));	
                m_VehicleWeight.Volume = txtVolume.Text.Length == 0 ? 0 : decimal.Parse(txtVolume.Text);
                m_VehicleWeight.Remarks = txtRemarks.Text;
                m_VehicleWeight.User = BOLibrary.CurrentUser;

                if (m_VehicleWeight.MaxWeight < 0 | m_VehicleWeight.TaraWeight < 0 | m_VehicleWeight.Volume < 0)
                    MessageBox.Show("Must be non-negative value!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                //
                m_VehicleWeight.VehicleType = cmbVehicleType.SelectedValue == null ? null : (VehicleType)(m_colVehicleTypes["k" + cmbVehicleType.SelectedValue.ToString()]);

                //
                if(BOLibrary.UseVehicleType && string.IsNullOrEmpty(m_VehicleWeight.Remarks))
                    m_VehicleWeight.Remarks = txtRemarks.Text = m_VehicleWeight.VehicleType.Name;
            }
            catch { }
		}       
                     
        /// <summary>
        /// Shared handler for both weight boxes, the volume box, the remarks box and the combo.
        /// </summary>
        private void ObjectChanged(object sender, EventArgs e)
        {
            if(IsLoaded)
            {
                ControlToObject();
                // Trimming before appending keeps exactly one marker: "Truck" and "Truck*" both
                // become "Truck*".
                ParentForm.Text = ParentForm.Text.TrimEnd(new char[] {'*'}) + "*";


                // Only tare edits refresh TaraDate. A scale read also counts, because it sets the
                // tare text.
                if ((sender as Control).Name == "txtTaraWeight")
                    m_VehicleWeight.TaraDate = DateTime.Now;
            }
        }
        
        /// <summary>
        /// Both weight-unit labels show the current unit's symbol in brackets, so a symbol X gives
        /// "[X]". The volume label is left as set in the constructor.
        /// </summary>
        public override void UpdateMU()
		{
            lblTaraWeightMU.Text = lblMaxTaraWeightMU.Text = "[" + BOLibrary.CurrentMU.Symbol + "]";
            // Weight boxes take the default unit's decimals, replacing the designed 2.
            txtTaraWeight.MaskedDecimalDigits = EDLibrary.DefaultUnitDecimals;
            txtMaxWeight.MaskedDecimalDigits = EDLibrary.DefaultUnitDecimals;
		}

		/// <summary>
		/// Only the tab, tare, max and remarks captions are taken from resources. The volume and
		/// unit labels keep their designed or constructor text.
		/// </summary>
		public override void UpdateLanguage()
        {
			tpGeneral.Text = Properties.Resources.General;
            lblTara.Text = Properties.Resources.TareWeight;
			lblMax.Text = Properties.Resources.MaxWeight;

            // In the weighing system the remarks box is labelled as the name.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                lblRemarks.Text = Properties.Resources.Name;
            else
                lblRemarks.Text = BOLibrary.UseVehicleType ? Properties.Resources.VehicleType : Properties.Resources.Remarks;
		}

        /// <summary>
        /// These DisplayMember and ValueMember values replace the designer's ItemText and
        /// ItemValue, so SelectedValue is the type's ID.
        /// </summary>
        private void LoadVehicleTypes() 
        {
            m_colVehicleTypes = new GenericCollection("VehicleTypes");
            // Deleted vehicle types are not offered.
            m_colVehicleTypes.Criteria = "RecordDeleted = 0";
            m_colVehicleTypes.ReadCollection();
            cmbVehicleType.DataSource = m_colVehicleTypes.TableValue;
            cmbVehicleType.DisplayMember = "Name";
            cmbVehicleType.ValueMember = "ID";
            // No type is preselected; ObjectToControl selects the record's existing type.
            cmbVehicleType.SelectedIndex = -1;
        }
        
        /// <summary>
        /// Bound only to the tare box's KeyPress. A scale reading always goes into txtTaraWeight
        /// and raises its TextChanged, which also refreshes TaraDate.
        /// </summary>
        private void RequestWeight(object sender, KeyPressEventArgs e)
        {
            // In the weighing system, Enter reads the scale. Other keys are refused unless the
            // user may enter weights by hand.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // '\r' is the character that the Enter key produces.
                if (e.KeyChar == '\r')
                {
                    ScaleAquiredData scaleAquiredData = ((IScaleWeightsManager)EDLibrary.ScaleWeightsManager.ScalesForm).GetScaleAquiredData();
                    // When no scale data comes back, the tare field is left unchanged.
                    if (scaleAquiredData != null)
                        txtTaraWeight.Text = scaleAquiredData.Weight.ToString();
                }
                else
                {
                    // When manual entry is allowed, the typed key is left unhandled and reaches
                    // the box.
                    if (!EDLibrary.CurrentUser.AllowManualWeightEntry)
                    {
                        MessageBox.Show("No manual entries allowed! Press 'Enter' to acquire weight from scale.", "Weight Entry", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Marking the key handled keeps it out of the box.
                        e.Handled = true;   
                    }
                }
            }
            else
            {
                // Because | binds tighter than &&, the parenthesised test reduces to the sender's
                // text being empty in every application. Enter therefore reads the scale only
                // while the tare box is empty, and other keys always pass through.
                if (e.KeyChar == '\r' &
                    (EDLibrary.CurrentApplication != TelreTiaApplications.TelreTia |
                    EDLibrary.CurrentApplication == TelreTiaApplications.TelreTia && string.IsNullOrEmpty(((TextBox)sender).Text)))
                {
                    // A null result leaves the tare text and the record unchanged.
                    ScaleAquiredData scaleAquiredData = ((IScaleWeightsManager)EDLibrary.ScaleWeightsManager.ScalesForm).GetScaleAquiredData();
                    if (scaleAquiredData != null)
                        txtTaraWeight.Text = scaleAquiredData.Weight.ToString();
                }
            }
        }

        /// <summary>
        /// Disposes the designer container, when one exists, before the base disposal.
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
        /// Designer layout: the combo and the remarks box both sit at (99, 74) until
        /// ObjectToControl moves the remarks box. Change handlers are wired here, so every edit
        /// reaches ObjectChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.cmbVehicleType = new TelreTia.Common.UIControls.ACComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtVolume = new TelreTia.Common.UIControls.InputTextBox();
            this.lblVolume = new System.Windows.Forms.Label();
            this.lblMaxTaraWeightMU = new System.Windows.Forms.Label();
            this.lblTaraWeightMU = new System.Windows.Forms.Label();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.txtTaraWeight = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMaxWeight = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.lblMax = new System.Windows.Forms.Label();
            this.lblTara = new System.Windows.Forms.Label();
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
            this.tab.Size = new System.Drawing.Size(361, 160);
            this.tab.TabIndex = 1;
            this.tab.TabStop = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.cmbVehicleType);
            this.tpGeneral.Controls.Add(this.label1);
            this.tpGeneral.Controls.Add(this.txtVolume);
            this.tpGeneral.Controls.Add(this.lblVolume);
            this.tpGeneral.Controls.Add(this.lblMaxTaraWeightMU);
            this.tpGeneral.Controls.Add(this.lblTaraWeightMU);
            this.tpGeneral.Controls.Add(this.txtRemarks);
            this.tpGeneral.Controls.Add(this.txtTaraWeight);
            this.tpGeneral.Controls.Add(this.txtMaxWeight);
            this.tpGeneral.Controls.Add(this.lblRemarks);
            this.tpGeneral.Controls.Add(this.lblMax);
            this.tpGeneral.Controls.Add(this.lblTara);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(353, 134);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // cmbVehicleType
            // 
            this.cmbVehicleType.AutoComplete = true;
            this.cmbVehicleType.BackColor = System.Drawing.SystemColors.Window;
            this.cmbVehicleType.DisplayMember = "ItemText";
            this.cmbVehicleType.FormattingEnabled = true;
            this.cmbVehicleType.GroupMember = "";
            this.cmbVehicleType.Location = new System.Drawing.Point(99, 74);
            this.cmbVehicleType.MaskColor = System.Drawing.Color.Yellow;
            this.cmbVehicleType.MaxDropDownItems = 20;
            this.cmbVehicleType.Name = "cmbVehicleType";
            this.cmbVehicleType.Required = false;
            this.cmbVehicleType.Size = new System.Drawing.Size(238, 21);
            this.cmbVehicleType.TabIndex = 3;
            this.cmbVehicleType.ValueMember = "ItemValue";
            this.cmbVehicleType.Visible = false;
            this.cmbVehicleType.SelectedValueChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(211, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "m³";
            // 
            // txtVolume
            // 
            this.txtVolume.BackColor = System.Drawing.Color.LightPink;
            this.txtVolume.DisplayMask = null;
            this.txtVolume.ErrorIconOnLeft = false;
            this.txtVolume.Location = new System.Drawing.Point(99, 51);
            this.txtVolume.MaskColor = System.Drawing.Color.Yellow;
            this.txtVolume.Masked = TelreTia.Common.UIControls.Mask.Double;
            this.txtVolume.MaskedDecimalDigits = 2;
            this.txtVolume.Name = "txtVolume";
            this.txtVolume.Required = true;
            this.txtVolume.Size = new System.Drawing.Size(106, 20);
            this.txtVolume.TabIndex = 2;
            this.txtVolume.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtVolume.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblVolume
            // 
            this.lblVolume.AutoSize = true;
            this.lblVolume.Location = new System.Drawing.Point(6, 54);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(42, 13);
            this.lblVolume.TabIndex = 14;
            this.lblVolume.Text = "Volume";
            // 
            // lblMaxTaraWeightMU
            // 
            this.lblMaxTaraWeightMU.AutoSize = true;
            this.lblMaxTaraWeightMU.Location = new System.Drawing.Point(211, 31);
            this.lblMaxTaraWeightMU.Name = "lblMaxTaraWeightMU";
            this.lblMaxTaraWeightMU.Size = new System.Drawing.Size(21, 13);
            this.lblMaxTaraWeightMU.TabIndex = 12;
            this.lblMaxTaraWeightMU.Text = "mu";
            // 
            // lblTaraWeightMU
            // 
            this.lblTaraWeightMU.AutoSize = true;
            this.lblTaraWeightMU.Location = new System.Drawing.Point(211, 9);
            this.lblTaraWeightMU.Name = "lblTaraWeightMU";
            this.lblTaraWeightMU.Size = new System.Drawing.Size(21, 13);
            this.lblTaraWeightMU.TabIndex = 11;
            this.lblTaraWeightMU.Text = "mu";
            // 
            // txtRemarks
            // 
            this.txtRemarks.BackColor = System.Drawing.Color.LightPink;
            this.txtRemarks.DisplayMask = null;
            this.txtRemarks.ErrorIconOnLeft = false;
            this.txtRemarks.Location = new System.Drawing.Point(99, 74);
            this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtRemarks.MaskedDecimalDigits = 0;
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Required = true;
            this.txtRemarks.Size = new System.Drawing.Size(238, 55);
            this.txtRemarks.TabIndex = 4;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtTaraWeight
            // 
            this.txtTaraWeight.BackColor = System.Drawing.Color.LightPink;
            this.txtTaraWeight.DisplayMask = null;
            this.txtTaraWeight.ErrorIconOnLeft = false;
            this.txtTaraWeight.Location = new System.Drawing.Point(99, 6);
            this.txtTaraWeight.MaskColor = System.Drawing.Color.Yellow;
            this.txtTaraWeight.Masked = TelreTia.Common.UIControls.Mask.Double;
            this.txtTaraWeight.MaskedDecimalDigits = 2;
            this.txtTaraWeight.Name = "txtTaraWeight";
            this.txtTaraWeight.Required = true;
            this.txtTaraWeight.Size = new System.Drawing.Size(106, 20);
            this.txtTaraWeight.TabIndex = 0;
            this.txtTaraWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTaraWeight.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtTaraWeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RequestWeight);
            // 
            // txtMaxWeight
            // 
            this.txtMaxWeight.BackColor = System.Drawing.Color.LightPink;
            this.txtMaxWeight.DisplayMask = null;
            this.txtMaxWeight.ErrorIconOnLeft = false;
            this.txtMaxWeight.Location = new System.Drawing.Point(99, 28);
            this.txtMaxWeight.MaskColor = System.Drawing.Color.Yellow;
            this.txtMaxWeight.Masked = TelreTia.Common.UIControls.Mask.Double;
            this.txtMaxWeight.MaskedDecimalDigits = 2;
            this.txtMaxWeight.Name = "txtMaxWeight";
            this.txtMaxWeight.Required = true;
            this.txtMaxWeight.Size = new System.Drawing.Size(106, 20);
            this.txtMaxWeight.TabIndex = 1;
            this.txtMaxWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMaxWeight.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(6, 77);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(49, 13);
            this.lblRemarks.TabIndex = 10;
            this.lblRemarks.Text = "Remarks";
            // 
            // lblMax
            // 
            this.lblMax.AutoSize = true;
            this.lblMax.Location = new System.Drawing.Point(6, 31);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(61, 13);
            this.lblMax.TabIndex = 9;
            this.lblMax.Text = "Max weight";
            // 
            // lblTara
            // 
            this.lblTara.AutoSize = true;
            this.lblTara.Location = new System.Drawing.Point(6, 9);
            this.lblTara.Name = "lblTara";
            this.lblTara.Size = new System.Drawing.Size(63, 13);
            this.lblTara.TabIndex = 6;
            this.lblTara.Text = "Tare weight";
            // 
            // VehicleWeightEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tab);
            this.Name = "VehicleWeightEditorControl";
            this.Size = new System.Drawing.Size(361, 160);
            this.tab.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.ResumeLayout(false);

        }
	}
}
