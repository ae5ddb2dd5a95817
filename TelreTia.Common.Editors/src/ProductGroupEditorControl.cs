/*
 * Edits one product group across two tabs. The General tab binds reference number, name, flag,
 * remarks and colour to the ProductGroup. The Delivery tab exists only when
 * BOLibrary.UseProductGroupDeliveryTrigger is on, and it edits the current department's weighings
 * trigger. The constructor loads the group's DepartmentProductRestrictions rows. MapRestrictions
 * then picks or adds the current department's row for display, SaveUsesCountDetails copies the
 * trigger back into it, and SaveObject writes those rows before the base save. Edits in the
 * General controls pass through ObjectChanged into ControlToObject and star the parent form's
 * title.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors.Properties;

#endregion

namespace TelreTia.Common.Editors
{

	public class ProductGroupEditorControl : EditorControl
	{
		#region Fields

		/// <summary>
		/// The object handed to the base constructor, cast once. The cast throws
		/// InvalidCastException for any other type.
		/// </summary>
		private ProductGroup m_ProductGroup ;
		/// <summary>
		/// Holds this group's rows for every department. Only the row whose Department.ID equals
		/// BOLibrary.CurrentDepartment.ID is shown or edited.
		/// </summary>
		private GenericCollection colRestrictions;

		private TabControl tabControl;
		private TabPage tpGeneral;
		private Label lblColor;
		private Panel pnlColor;
		private CheckBox chkFlag1;
		private UIControls.InputTextBox txtRemarks;
		private UIControls.InputTextBox txtName;
		private UIControls.InputTextBox txtRefNo;
		private Label lblRemarks;
		private Label lblRefNo;
		private Label lblName;
		private ColorDialog colorDialog;
        private TabPage tpDelivery;
        private UIControls.InputTextBox txtWeighingsDone;
        private Label lblWeighingsDone;
        private Button btnReset;
        private Label lblWeighingsTrigger;
        private NumericUpDown nupWeighingsWarning;
        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		#endregion
		#region Constructor

		public ProductGroupEditorControl( object productGroup ) : base( productGroup )
		{
			
			InitializeComponent();

			m_ProductGroup = ( ProductGroup )productGroup;

            // The tab's controls still exist when it is removed, so UpdateLanguage can still set
            // their text.
            if (!BOLibrary.UseProductGroupDeliveryTrigger) tabControl.TabPages.Remove(tpDelivery);

            // For a group with ID 7 the criteria reads ProductGroupID = 7. The collection is a
            // field, so a blank row added by MapRestrictions stays in it until SaveObject writes
            // the collection.
            colRestrictions = new GenericCollection("DepartmentProductRestrictions");
            colRestrictions.Criteria = "ProductGroupID = " + m_ProductGroup.ID.ToString();
            colRestrictions.ReadCollection();
			// Events wired in InitializeComponent may already have fired. ObjectChanged ignores
			// them until IsLoaded is set.
			IsLoaded = true ;
		}

		public ProductGroupEditorControl(object productGroup, object company) : this(productGroup)
		{
			// Only a new group takes the given company. An existing group keeps its own.
			if( m_ProductGroup.IsNew ) m_ProductGroup.Company = ( Company )company ;
			IsLoaded = true ;
		}
		#endregion
		#region ControlMethods

		/// <summary>
		/// Assigning these controls can raise their change events. Once IsLoaded is true, each
		/// event that fires runs ObjectChanged, which copies the values straight back and stars the
		/// title.
		/// </summary>
		public override void ObjectToControl()
		{
			
			txtRefNo.Text		= m_ProductGroup.RefNo.ToString(); 
			txtName.Text		= m_ProductGroup.Name ;
			chkFlag1.Checked	= m_ProductGroup.Flag1 ;
			txtRemarks.Text		= m_ProductGroup.Remarks ;
			pnlColor.BackColor	= m_ProductGroup.RGB ;

            MapRestrictions();

		}

		/// <summary>
		/// Reads every General field in one pass, so a change to any single control rewrites all
		/// five properties.
		/// </summary>
		public override void ControlToObject()
		{
			
				// ObjectChanged calls this on every keystroke, so an emptied Ref No box reaches here
				// too: it is 0, which the required-field check refuses on OK.
				m_ProductGroup.RefNo	= txtRefNo.Text.Length == 0 ? 0 : int.Parse( txtRefNo.Text ) ;
				m_ProductGroup.Name		= txtName.Text ;
				m_ProductGroup.Flag1	= chkFlag1.Checked ;
				m_ProductGroup.Remarks	= txtRemarks.Text ;
				m_ProductGroup.RGB		= pnlColor.BackColor ;
		}

		/// <summary>
		/// Shared handler for the three text boxes, the flag check box and the colour panel. The
		/// trigger box is not wired to it, so its value reaches the restriction only through
		/// SaveUsesCountDetails.
		/// </summary>
		private void ObjectChanged(object sender, System.EventArgs e)
		{
			if( IsLoaded )
			{
				ControlToObject();
				// Any trailing asterisks are trimmed before one is appended, so the title carries
				// exactly one change marker.
				this.ParentForm.Text = this.ParentForm.Text.TrimEnd(new char[]{'*'}) + "*" ;
			}
		}

		#endregion
		#region Localization

		private void pnlColor_Click(object sender, System.EventArgs e)
		{
			// Setting BackColor raises BackColorChanged, which copies the colour into RGB through
			// ObjectChanged.
			if( colorDialog.ShowDialog( this ) == DialogResult.OK )
				pnlColor.BackColor = colorDialog.Color ;
		}

		
		/// <summary>
		/// Replaces the designer's English captions with the Resources strings for the current UI
		/// culture.
		/// </summary>
		public override void UpdateLanguage()
		{
                tpGeneral.Text = Resources.General;
                lblRefNo.Text = Resources.RefNo ;
				lblName.Text = Resources.Name ;
				lblColor.Text = Resources.Color ;
				lblRemarks.Text = Resources.Remarks ;
                tpDelivery.Text = Resources.Delivered;
                btnReset.Text = Resources.Reset;
                lblWeighingsTrigger.Text = Resources.WeighingsTrigger;
        }

		#endregion

		#region Update
		/// <summary>
		/// Compares the text in txtRefNo, not the group's RefNo, with the other product groups. On
		/// success the result is whatever base.SaveObject returns.
		/// </summary>
		public override bool SaveObject()
		{
			// The duplicate check runs before anything is written. On a duplicate, nothing is
			// saved and false is returned.
			if( ! EDLibrary.DuplicatedRefNo( 
				Editors.ProductGroups,
				m_ProductGroup,
				txtRefNo.Text ) )
            {
                // The trigger must reach the restrictions before the collection is written.
                SaveUsesCountDetails();
                colRestrictions.WriteCollection();
				return base.SaveObject();
			}
			else
			{
				MessageBox.Show( 
					Resources.ReferenceNumberDuplicated, 
					Resources.Warning,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning );
				return false;
			}
		}

        /// <summary>
        /// Copies the trigger into the first restriction whose department ID matches the current
        /// department.
        /// </summary>
        private void SaveUsesCountDetails()
        {
            // With the feature off, MapRestrictions never loaded the trigger box, so there is
            // nothing to copy.
            if (!BOLibrary.UseProductGroupDeliveryTrigger) return;
            foreach (DepartmentProductRestriction m_Restriction in colRestrictions)
            {
                if (m_Restriction.Department.ID == BOLibrary.CurrentDepartment.ID)
                {
                    // The box's range, 0 to 10000, fits an int.
                    m_Restriction.UsesCountTrigger = Convert.ToInt32(nupWeighingsWarning.Value);
                    return;
                }
            }

            // Reached only when no row in the collection matches the current department. A new
            // group gets no row from this path.
            if (!m_ProductGroup.IsNew)
            {
                DepartmentProductRestriction newRestriction = new DepartmentProductRestriction();
                newRestriction.Department = BOLibrary.CurrentDepartment;
                newRestriction.ProductGroup = m_ProductGroup;
                newRestriction.UsesCountTrigger = Convert.ToInt32(nupWeighingsWarning.Value);
                // Flagged in the same way as the row MapRestrictions adds.
                newRestriction.IsDeleted = true;
                colRestrictions.Add(newRestriction);
            }
        }

        /// <summary>
        /// If the current department has no row, the click changes nothing, not even the dirty
        /// flag.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            // Stores the pending trigger value first, so a reset does not lose an edited trigger.
            SaveUsesCountDetails();
            foreach (DepartmentProductRestriction m_Restriction in colRestrictions)
            {
                if (m_Restriction.Department.ID == BOLibrary.CurrentDepartment.ID)
                {
                    // Marks the group dirty so the reset counts as an unsaved change.
                    m_ProductGroup.IsDirty = true;
                    // The zero count and the new date stay in memory until SaveObject writes
                    // colRestrictions. The shown count is set directly and is not re-read through
                    // GetProductUsesCount.
                    m_Restriction.UsesCount = 0;
                    m_Restriction.ProductGroupTriggerDate = DateTime.Now;
                    txtWeighingsDone.Text = "0";
                    // Uses the same date format as MapRestrictions.
                    lblWeighingsDone.Text = Resources.WeighingsCount + " (" + DateTime.Now.ToString("dd/MM/yy HH:mm:ss") + ")";
                    return;
                }
            }
        }

        #region RestrictionsMethods
        /// <summary>
        /// Shows the current department's trigger and trigger date. If that department has no
        /// restriction yet, a blank one is added so SaveUsesCountDetails can find it.
        /// </summary>
        private void MapRestrictions()
        {
            // With the feature off the Delivery tab is gone, so no row is chosen or added.
            if (!BOLibrary.UseProductGroupDeliveryTrigger) return;
            lblWeighingsDone.Text = Resources.WeighingsCount;
            bool foundCurrent = false;
            foreach (DepartmentProductRestriction m_Restriction in colRestrictions)
            {
                if (m_Restriction.Department.ID == BOLibrary.CurrentDepartment.ID)
                {
                    if (m_Restriction.Department.ID == BOLibrary.CurrentDepartment.ID)
                    {
                        // NumericUpDown.Value throws ArgumentOutOfRangeException outside 0..10000,
                        // the default Minimum and the Maximum set in InitializeComponent.
                        nupWeighingsWarning.Value = m_Restriction.UsesCountTrigger;
                        // A new restriction has no trigger date, so only the bare caption shows.
                        lblWeighingsDone.Text = Resources.WeighingsCount +
                            (m_Restriction.IsNew ? string.Empty : " (" + m_Restriction.ProductGroupTriggerDate.ToString("dd/MM/yy HH:mm:ss") + ")");
                    }
                    // The matched row is flagged in the same way as an added one, for the reason
                    // given at the added row below.
                    m_Restriction.IsDeleted = true;
                    foundCurrent = true;
                    break;
                }
            }
            // The done count comes from BOLibrary, not from the restriction's UsesCount.
            txtWeighingsDone.Text = BOLibrary.GetProductUsesCount(BOLibrary.CurrentDepartment, null, m_ProductGroup, null).ToString();

            // Adding the row here gives SaveUsesCountDetails and btnReset_Click a row to match on
            // later.
            if (!foundCurrent)
            {
                DepartmentProductRestriction newRestriction = new DepartmentProductRestriction();
                newRestriction.Department = BOLibrary.CurrentDepartment;
                newRestriction.ProductGroup = m_ProductGroup;
                // Stored flagged, as every group row: live, this row without a product would bar
                // all the department's products (ID NOT IN the department's live restrictions).
                newRestriction.IsDeleted = true;
                colRestrictions.Add(newRestriction);
            }
        }
        #endregion
        #endregion

        #region IDisposable 
		
		/// <summary>
		/// Only the designer container is released here. colRestrictions is not disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        #endregion

        /// <summary>
        /// Designer layout. BeginInit on the trigger box defers its range checks until EndInit. Its
        /// Maximum, built from {10000, 0, 0, 0}, is 10000 with scale 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.lblColor = new System.Windows.Forms.Label();
            this.pnlColor = new System.Windows.Forms.Panel();
            this.chkFlag1 = new System.Windows.Forms.CheckBox();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.txtRefNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.tpDelivery = new System.Windows.Forms.TabPage();
            this.txtWeighingsDone = new TelreTia.Common.UIControls.InputTextBox();
            this.lblWeighingsDone = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            this.lblWeighingsTrigger = new System.Windows.Forms.Label();
            this.nupWeighingsWarning = new System.Windows.Forms.NumericUpDown();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.tabControl.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpDelivery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupWeighingsWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpGeneral);
            this.tabControl.Controls.Add(this.tpDelivery);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(385, 167);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabStop = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.lblColor);
            this.tpGeneral.Controls.Add(this.pnlColor);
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
            this.tpGeneral.Size = new System.Drawing.Size(377, 141);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(271, 9);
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
            this.pnlColor.Location = new System.Drawing.Point(331, 6);
            this.pnlColor.Name = "pnlColor";
            this.pnlColor.Size = new System.Drawing.Size(27, 20);
            this.pnlColor.TabIndex = 60;
            this.pnlColor.BackColorChanged += new System.EventHandler(this.ObjectChanged);
            this.pnlColor.Click += new System.EventHandler(this.pnlColor_Click);
            // 
            // chkFlag1
            // 
            this.chkFlag1.Location = new System.Drawing.Point(84, 196);
            this.chkFlag1.Name = "chkFlag1";
            this.chkFlag1.Size = new System.Drawing.Size(92, 22);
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
            this.txtRemarks.Location = new System.Drawing.Point(84, 52);
            this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.NONE;
            this.txtRemarks.MaskedDecimalDigits = 0;
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Required = false;
            this.txtRemarks.Size = new System.Drawing.Size(274, 84);
            this.txtRemarks.TabIndex = 2;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.LightPink;
            this.txtName.DisplayMask = null;
            this.txtName.ErrorIconOnLeft = false;
            this.txtName.Location = new System.Drawing.Point(84, 29);
            this.txtName.MaskColor = System.Drawing.Color.Yellow;
            this.txtName.Masked = TelreTia.Common.UIControls.Mask.NONE;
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
            this.txtRefNo.Location = new System.Drawing.Point(84, 6);
            this.txtRefNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtRefNo.Masked = TelreTia.Common.UIControls.Mask.INTEGER;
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
            this.lblRemarks.Location = new System.Drawing.Point(6, 55);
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
            // tpDelivery
            // 
            this.tpDelivery.Controls.Add(this.txtWeighingsDone);
            this.tpDelivery.Controls.Add(this.lblWeighingsDone);
            this.tpDelivery.Controls.Add(this.btnReset);
            this.tpDelivery.Controls.Add(this.lblWeighingsTrigger);
            this.tpDelivery.Controls.Add(this.nupWeighingsWarning);
            this.tpDelivery.Location = new System.Drawing.Point(4, 22);
            this.tpDelivery.Name = "tpDelivery";
            this.tpDelivery.Size = new System.Drawing.Size(377, 141);
            this.tpDelivery.TabIndex = 1;
            this.tpDelivery.Text = "Delivery";
            this.tpDelivery.UseVisualStyleBackColor = true;
            // 
            // txtWeighingsDone
            // 
            this.txtWeighingsDone.BackColor = System.Drawing.SystemColors.Window;
            this.txtWeighingsDone.DisplayMask = null;
            this.txtWeighingsDone.ErrorIconOnLeft = false;
            this.txtWeighingsDone.Location = new System.Drawing.Point(207, 39);
            this.txtWeighingsDone.MaskColor = System.Drawing.Color.Yellow;
            this.txtWeighingsDone.Masked = TelreTia.Common.UIControls.Mask.INTEGER;
            this.txtWeighingsDone.MaskedDecimalDigits = 0;
            this.txtWeighingsDone.Name = "txtWeighingsDone";
            this.txtWeighingsDone.ReadOnly = true;
            this.txtWeighingsDone.Required = false;
            this.txtWeighingsDone.Size = new System.Drawing.Size(69, 20);
            this.txtWeighingsDone.TabIndex = 92;
            this.txtWeighingsDone.Text = "0";
            this.txtWeighingsDone.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblWeighingsDone
            // 
            this.lblWeighingsDone.AutoSize = true;
            this.lblWeighingsDone.Location = new System.Drawing.Point(12, 42);
            this.lblWeighingsDone.Name = "lblWeighingsDone";
            this.lblWeighingsDone.Size = new System.Drawing.Size(84, 13);
            this.lblWeighingsDone.TabIndex = 91;
            this.lblWeighingsDone.Text = "Weighings done";
            this.lblWeighingsDone.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(285, 37);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 89;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // lblWeighingsTrigger
            // 
            this.lblWeighingsTrigger.AutoSize = true;
            this.lblWeighingsTrigger.Location = new System.Drawing.Point(12, 15);
            this.lblWeighingsTrigger.Name = "lblWeighingsTrigger";
            this.lblWeighingsTrigger.Size = new System.Drawing.Size(119, 13);
            this.lblWeighingsTrigger.TabIndex = 90;
            this.lblWeighingsTrigger.Text = "Weighings count trigger";
            this.lblWeighingsTrigger.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // nupWeighingsWarning
            // 
            this.nupWeighingsWarning.Location = new System.Drawing.Point(207, 13);
            this.nupWeighingsWarning.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nupWeighingsWarning.Name = "nupWeighingsWarning";
            this.nupWeighingsWarning.Size = new System.Drawing.Size(69, 20);
            this.nupWeighingsWarning.TabIndex = 88;
            // 
            // ProductGroupEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tabControl);
            this.Name = "ProductGroupEditorControl";
            this.Size = new System.Drawing.Size(385, 167);
            this.tabControl.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tpDelivery.ResumeLayout(false);
            this.tpDelivery.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupWeighingsWarning)).EndInit();
            this.ResumeLayout(false);

        }
	}
}
