/*
 * Edits a ClientGroup and the set of clients assigned to it. ObjectToControl fills the boxes,
 * colour panel and selector from the group, reading the group's undeleted clients from the
 * database. Each change event then runs ControlToObject, which copies the fields back and points
 * every selected client at the group. SaveObject writes the group through the base class and then
 * each selected client. IsLoaded gates the change handler, so it must be set before edits count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Localization;
using TelreTia.Common.Editors.Properties;



namespace TelreTia.Common.Editors.Picker
{
	/// <summary>
	/// EditorControl that Shows ClientGroup  data.
	/// </summary>
	public class PickerGroupEditorControl : EditorControl
	{
		#region Fields

		/// <summary>
		/// The group being edited, cast from the object handed to the base class; every read and
		/// write in this control goes through it.
		/// </summary>
		private ClientGroup m_ClientGroup;
        private GenericCollection colCreditLimits;
		private TabControl tabGeneral;
		private TabPage tpGeneral;
		private InputTextBox txtRemarks;
		private Label lblRemarks;
		private Label lblColor;
		private Panel pnlColor;
		private InputTextBox txtRefNo;
		private Label lblRefNo;
		private InputTextBox txtName;
		private Label lblName;
		private ColorDialog colorDialog;
		private Label lblPickers;
		private QuickSelectorControl pickersQuickSelector;
		private System.ComponentModel.IContainer components = null;

		#endregion
		#region Constructs

		/// <summary>
		/// Initializes a new instance of <see cref="PickerGroupEditorControl"/> with DynamicContainerControl.
		/// </summary>
        /// <param name="clientGroup">ClientGroup object.</param>
        public PickerGroupEditorControl(object clientGroup)
            : base(clientGroup)
		{
            InitializeComponent();
            m_ClientGroup = (ClientGroup)clientGroup;
            // The library-wide ReadOnlyRefNo flag locks the reference number for every group
            // editor, new groups included.
            txtRefNo.Enabled = !EDLibrary.ReadOnlyRefNo;
			IsLoaded = true;
		}

		/// <summary>
		/// Initializes a new instance of <see cref="PickerGroupEditorControl"/> with DynamicContainerControl and object is new then link with current Company.
		/// </summary>
        /// <param name="clientGroup">ClientGroup object.</param>
		/// <param name="company">Current company.</param>
        public PickerGroupEditorControl(object clientGroup, object company)
            : this(clientGroup)
		{
            // Only a new group is tied to the given company; an existing one keeps its own.
            if (m_ClientGroup.IsNew)
                m_ClientGroup.Company = (Company)company;
			IsLoaded = true;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Override Method EditorControl.ObjectToControl
		/// </summary>
		public override void ObjectToControl()
		{
			txtRefNo.Text = m_ClientGroup.RefNo.ToString();
            txtName.Text = m_ClientGroup.Name;
            txtRemarks.Text = m_ClientGroup.Remarks;
            pnlColor.BackColor = m_ClientGroup.RGB;

            // The ID is concatenated as digits, so a group with ID 12 reads clients matching
            // "RecordDeleted = 0 AND ClientGroupId=12".
            GenericCollection pickers = new GenericCollection("Clients");
            // Only undeleted clients already in this group are preselected.
            pickers.Criteria = "RecordDeleted = 0 AND ClientGroupId=" + m_ClientGroup.ID.ToString();
            pickers.ReadCollection();
            // With no pickers in the group, the selector keeps whatever selection it already
            // holds.
            if(pickers.Count > 0)
            {
                // The selector takes a list of PersistentObject, so the collection's items are
                // copied into one.
                List<PersistentObject> pickerList = new List<PersistentObject>();
                foreach (PersistentObject item in pickers)
                    pickerList.Add(item);

                pickersQuickSelector.SelectedObjects = pickerList;
            }

        }

		/// <summary>
		/// Override Method EditorControl.ControlToObject
		/// </summary>
		public override void ControlToObject()
		{
			// An emptied box is 0, which the required-field check refuses on OK.
			m_ClientGroup.RefNo = txtRefNo.Text.Length == 0 ? 0 : int.Parse(txtRefNo.Text);
            // Name and remarks go back unchecked; an empty name is left to the Required flag on
            // txtName.
            m_ClientGroup.Name = txtName.Text;
            m_ClientGroup.Remarks = txtRemarks.Text;
            m_ClientGroup.RGB = pnlColor.BackColor;

            if (pickersQuickSelector.SelectedObjects != null)
            {
                // Each selected picker is moved to this group; SaveObject writes them. Pickers
                // dropped from the selection keep their current group.
                foreach (PersistentObject item in pickersQuickSelector.SelectedObjects)
                {
                    (item as Client).ClientGroup = m_ClientGroup;
                }
            }
        }

		/// <summary>
		/// The selected pickers are written only once the group is saved, so a cancelled edit leaves them as
		/// they were.
		/// </summary>
		public override bool SaveObject()
		{
			// If the group itself is not saved, false returns before any client is written, so no
			// client is left pointing at an unsaved group.
			if (!base.SaveObject())
				return false;
			if (pickersQuickSelector.SelectedObjects != null)
				foreach (PersistentObject item in pickersQuickSelector.SelectedObjects)
					(item as Client).Write(false);
			return true;
		}

		void ObjectChanged(object sender, EventArgs e)
		{
            // Change events are ignored until IsLoaded is set, which the constructor does only
            // after InitializeComponent and the group cast.
            if (IsLoaded)
            {
                // Every edit copies all fields back, the selected pickers' group too.
                ControlToObject();
                // Strip any asterisk before adding one, so the title ends with exactly one however
                // many edits occur, e.g. "Group A*" stays "Group A*".
                ParentForm.Text = ParentForm.Text.TrimEnd('*') + "*";
            }
		}

		private void pnlColor_Click(object sender, EventArgs e)
		{
			// Setting BackColor raises BackColorChanged, so a chosen colour marks the editor
			// changed.
			if (colorDialog.ShowDialog(this) == DialogResult.OK)
				pnlColor.BackColor = colorDialog.Color;
		}
		/// <summary>
		/// Passes nulls because ObjectChanged reads neither the sender nor the arguments.
		/// </summary>
		private void QuickSelectorValueChanged(object sender, EventArgs e)
		{
			ObjectChanged(null, null);
		}

		#region Localization
		/// <summary>
		/// Labels come from the localized resources, replacing the English texts set in
		/// InitializeComponent.
		/// </summary>
		public override void UpdateLanguage()
		{
			tpGeneral.Text = Resources.General;
            lblRefNo.Text = Resources.RefNo;
			lblColor.Text = Resources.Color;
            lblName.Text = Resources.Name;
			lblRemarks.Text = Resources.Remarks;
			lblPickers.Text = Resources.Pickers;

            // The selection type is reapplied here as well, so the selector still allows several
            // clients after relabelling.
            pickersQuickSelector.SelectionTypes = ObjectSelectionTypes.MultipleObjects;
		}
		#endregion
		#endregion

		#region Dispose
		/// <summary>
		/// The designer container is disposed only on an explicit dispose; the base call runs in
		/// both cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		/// <summary>
		/// RefNo and Name are marked Required and tinted pink, RefNo accepting only integers. Every
		/// editable control's change event goes to ObjectChanged. pnlColor's BackColorChanged is
		/// attached after its White default is set, so that default does not mark the editor
		/// changed. The selector filters clients by the columns "RefNo:int,RegNo:string".
		/// </summary>
		private void InitializeComponent()
		{
			this.tabGeneral = new System.Windows.Forms.TabControl();
			this.tpGeneral = new System.Windows.Forms.TabPage();
            this.lblPickers = new System.Windows.Forms.Label();
            this.pickersQuickSelector = new QuickSelectorControl();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.lblColor = new System.Windows.Forms.Label();
            this.pnlColor = new System.Windows.Forms.Panel();
            this.txtRefNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.lblName = new System.Windows.Forms.Label();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.tabGeneral.SuspendLayout();
			this.tpGeneral.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabGeneral
			// 
			this.tabGeneral.Controls.Add(this.tpGeneral);
			this.tabGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabGeneral.Location = new System.Drawing.Point(0, 0);
			this.tabGeneral.Name = "tabGeneral";
			this.tabGeneral.SelectedIndex = 0;
			this.tabGeneral.Size = new System.Drawing.Size(413, 237);
			this.tabGeneral.TabIndex = 0;
			this.tabGeneral.TabStop = false;
			// 
			// tpGeneral
			// 
			this.tpGeneral.Controls.Add(this.lblPickers);
            this.tpGeneral.Controls.Add(this.pickersQuickSelector);
            this.tpGeneral.Controls.Add(this.txtRemarks);
            this.tpGeneral.Controls.Add(this.lblRemarks);
            this.tpGeneral.Controls.Add(this.lblColor);
            this.tpGeneral.Controls.Add(this.pnlColor);
            this.tpGeneral.Controls.Add(this.txtRefNo);
            this.tpGeneral.Controls.Add(this.lblRefNo);
            this.tpGeneral.Controls.Add(this.txtName);
            this.tpGeneral.Controls.Add(this.lblName);
			this.tpGeneral.Location = new System.Drawing.Point(4, 22);
			this.tpGeneral.Name = "tpGeneral";
			this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
			this.tpGeneral.Size = new System.Drawing.Size(405, 211);
			this.tpGeneral.TabIndex = 0;
			this.tpGeneral.Text = "General";
			this.tpGeneral.UseVisualStyleBackColor = true;
			// 
			// lblPickers
			// 
			this.lblPickers.AutoSize = true;
            this.lblPickers.Location = new System.Drawing.Point(6, 148);
			this.lblPickers.Name = "lblPickers";
            this.lblPickers.Size = new System.Drawing.Size(42, 13);
			this.lblPickers.TabIndex = 110;
			this.lblPickers.Text = "Pickers";
			// 
			// pickersQuickSelector
			// 
			this.pickersQuickSelector.AutoShowSelector = true;
			this.pickersQuickSelector.BackColor = System.Drawing.SystemColors.Info;
			this.pickersQuickSelector.DisplayMask = null;
			this.pickersQuickSelector.ErrorIconOnLeft = false;
			this.pickersQuickSelector.KeyPressDisabled = false;
			this.pickersQuickSelector.Location = new System.Drawing.Point(114, 145);
			this.pickersQuickSelector.MaskColor = System.Drawing.Color.Yellow;
			this.pickersQuickSelector.Masked = TelreTia.Common.UIControls.Mask.No;
			this.pickersQuickSelector.MaskedDecimalDigits = 0;
			this.pickersQuickSelector.Name = "pickersQuickSelector";
            this.pickersQuickSelector.ObjectType = Editors.Clients;
			this.pickersQuickSelector.ParentObject = null;
            this.pickersQuickSelector.QuickFilterColumns = "RefNo:int,RegNo:string";
            this.pickersQuickSelector.Required = false;
			this.pickersQuickSelector.SelectedObject = null;
			this.pickersQuickSelector.SelectedObjects = null;
			this.pickersQuickSelector.SelectionTypes = ObjectSelectionTypes.MultipleObjects;
			this.pickersQuickSelector.ShowOnlyRefNo = false;
			this.pickersQuickSelector.Size = new System.Drawing.Size(274, 20);
			this.pickersQuickSelector.TabIndex = 109;
			this.pickersQuickSelector.TextColumn = null;
            this.pickersQuickSelector.TextChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// txtRemarks
			// 
			this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
			this.txtRemarks.DisplayMask = null;
			this.txtRemarks.ErrorIconOnLeft = false;
			this.txtRemarks.Location = new System.Drawing.Point(114, 55);
			this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
			this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.No;
			this.txtRemarks.MaskedDecimalDigits = 0;
			this.txtRemarks.Multiline = true;
			this.txtRemarks.Name = "txtRemarks";
			this.txtRemarks.Required = false;
			this.txtRemarks.Size = new System.Drawing.Size(274, 84);
			this.txtRemarks.TabIndex = 6;
			this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// lblRemarks
			// 
			this.lblRemarks.AutoSize = true;
			this.lblRemarks.Location = new System.Drawing.Point(6, 58);
			this.lblRemarks.Name = "lblRemarks";
			this.lblRemarks.Size = new System.Drawing.Size(49, 13);
			this.lblRemarks.TabIndex = 108;
			this.lblRemarks.Text = "Remarks";
			// 
			// lblColor
			// 
			this.lblColor.AutoSize = true;
			this.lblColor.Location = new System.Drawing.Point(301, 9);
			this.lblColor.Name = "lblColor";
			this.lblColor.Size = new System.Drawing.Size(31, 13);
			this.lblColor.TabIndex = 105;
			this.lblColor.Text = "Color";
			// 
			// pnlColor
			// 
			this.pnlColor.BackColor = System.Drawing.Color.White;
			this.pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlColor.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pnlColor.Location = new System.Drawing.Point(361, 6);
			this.pnlColor.Name = "pnlColor";
			this.pnlColor.Size = new System.Drawing.Size(27, 20);
			this.pnlColor.TabIndex = 1;
			this.pnlColor.BackColorChanged += new System.EventHandler(this.ObjectChanged);
			this.pnlColor.Click += new System.EventHandler(this.pnlColor_Click);
			// 
			// txtRefNo
			// 
            this.txtRefNo.BackColor = System.Drawing.Color.LightPink;
			this.txtRefNo.DisplayMask = null;
			this.txtRefNo.ErrorIconOnLeft = false;
			this.txtRefNo.Location = new System.Drawing.Point(114, 6);
			this.txtRefNo.MaskColor = System.Drawing.Color.Yellow;
			this.txtRefNo.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtRefNo.MaskedDecimalDigits = 0;
			this.txtRefNo.Name = "txtRefNo";
			this.txtRefNo.Required = true;
			this.txtRefNo.Size = new System.Drawing.Size(137, 20);
			this.txtRefNo.TabIndex = 0;
			this.txtRefNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtRefNo.TextChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// lblRefNo
			// 
			this.lblRefNo.AutoSize = true;
			this.lblRefNo.Location = new System.Drawing.Point(6, 9);
			this.lblRefNo.Name = "lblRefNo";
			this.lblRefNo.Size = new System.Drawing.Size(44, 13);
			this.lblRefNo.TabIndex = 97;
			this.lblRefNo.Text = "Ref No.";
			// 
			// txtName
			// 
            this.txtName.BackColor = System.Drawing.Color.LightPink;
			this.txtName.DisplayMask = null;
			this.txtName.ErrorIconOnLeft = false;
			this.txtName.Location = new System.Drawing.Point(114, 29);
			this.txtName.MaskColor = System.Drawing.Color.Yellow;
			this.txtName.Masked = TelreTia.Common.UIControls.Mask.No;
			this.txtName.MaskedDecimalDigits = 0;
			this.txtName.Name = "txtName";
			this.txtName.Required = true;
			this.txtName.Size = new System.Drawing.Size(274, 20);
			this.txtName.TabIndex = 2;
			this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(6, 32);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(35, 13);
			this.lblName.TabIndex = 94;
			this.lblName.Text = "Name";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabGeneral);
			this.Name = "PickerGroupEditorControl";
			this.Size = new System.Drawing.Size(413, 237);
			this.tabGeneral.ResumeLayout(false);
			this.tpGeneral.ResumeLayout(false);
			this.tpGeneral.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
