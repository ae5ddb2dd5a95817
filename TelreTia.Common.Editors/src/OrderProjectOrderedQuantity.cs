/*
 * A WinForms user control that shows the project attached to an order and lets the user pick
 * another project through a quick selector. Setting Order narrows the selector's criteria, fills
 * read-only boxes from the order's project, and refreshes the label texts. The ordered, delivered,
 * missing and average weights are converted to the unit named by the "ProjectMU" app setting.
 * Picking a project applies its project type's reaction, refills the boxes and raises
 * ObjectChanged. While the control itself sets the selection, the selector's change handler is
 * detached, so those updates do not re-enter ProjectChanged.
 */
using System;
using System.Windows.Forms;

namespace TelreTia.Common.Editors
{
    public class OrderProjectOrderedQuantity : System.Windows.Forms.UserControl, IUICustomize
    {
        private System.Windows.Forms.Label lblProject;
        private QuickSelectorControl projectQuickSelector;
        /// <summary>
        /// Null until Order is set. ObjectToControl, ControlToObject and ProjectChanged dereference
        /// it without a check, so Order must be assigned before the selector or the order text box
        /// can raise events.
        /// </summary>
        private TelreTia.Common.BusinessObjects.Order m_Order = null;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblProjectName;
        private TelreTia.Common.UIControls.InputTextBox txtProjectName;
        private System.Windows.Forms.Panel pnlProjects;
        private TelreTia.Common.UIControls.InputTextBox txtInProgress;
        private System.Windows.Forms.Label lblInProgressLeft;
        private TelreTia.Common.UIControls.InputTextBox txtAverage;
        private TelreTia.Common.UIControls.InputTextBox txtWeighingsCount;
        private System.Windows.Forms.Label lblWeighingsCountAverage;
        private TelreTia.Common.UIControls.InputTextBox txtMissing;
        private System.Windows.Forms.Label lblMissing;
        private TelreTia.Common.UIControls.InputTextBox txtDelivered;
        private TelreTia.Common.UIControls.InputTextBox txtOrdered;
        private System.Windows.Forms.Label lblOrderedDelivered;
        private TelreTia.Common.UIControls.InputTextBox txtOrderTxt;
        private System.Windows.Forms.Label lblOrderTxt;
        private TelreTia.Common.UIControls.InputTextBox txtLeft;

        public OrderProjectOrderedQuantity()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        public TelreTia.Common.BusinessObjects.Order Order
        {
            get { return m_Order; }
            set
            {
                m_Order = value;

                // Detaching first stops the SelectedObject assignment in ObjectToControl from
                // running ProjectChanged, which would overwrite m_Order.Project and could show a
                // message box during loading. Removing a handler that is not attached does
                // nothing, so the first assignment is harmless.
                projectQuickSelector.SelectedObjectChanged -= ProjectChanged;
                // For a new supplier project, the selector lists the client's projects, for
                // example "ClientID = 42", or any row with a ProjectID when public weighing is on.
                // Otherwise it is restricted to the supplier project's own ID.
                if (m_Order.SupplierProject.IsNew)
                    projectQuickSelector.Criteria =  !EDLibrary.PublicWeighing ? "ClientID = " + m_Order.Client.ID.ToString() : "NOT ProjectID IS NULL";
                else
                    projectQuickSelector.Criteria = "ProjectID = " + m_Order.SupplierProject.ID.ToString();
                ObjectToControl();
                projectQuickSelector.SelectedObjectChanged += ProjectChanged;
                UpdateLanguage();
            }
        }
        private void ObjectToControl()
        {
            // The shared decimal count covers only the four weight boxes. txtLeft keeps the two
            // digits set by the designer.
            txtMissing.MaskedDecimalDigits = txtAverage.MaskedDecimalDigits = txtDelivered.MaskedDecimalDigits = txtOrdered.MaskedDecimalDigits = EDLibrary.DefaultUnitDecimals;

            TelreTia.Common.BusinessObjects.Unit mu = new TelreTia.Common.BusinessObjects.Unit();
            // The display unit is looked up per current unit and department. int.Parse throws if
            // the setting value is not integer text.
            TelreTia.Common.BusinessObjects.AppSetting appSetting = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting(
                            "ProjectMU", 
                            TelreTia.Common.BusinessObjects.BOLibrary.CurrentMU, 
                            null, 
                            TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment, 
                            null);
            mu.Read(int.Parse(appSetting.Value));

            projectQuickSelector.SelectedObject = m_Order.Project;
            txtProjectName.Text = m_Order.ProjectName;
            txtOrdered.Text = TelreTia.Common.BusinessObjects.BOLibrary.WeightFromDefaultToUnit(m_Order.Project.OrderedQuantity, mu).ToString();
            txtDelivered.Text = TelreTia.Common.BusinessObjects.BOLibrary.WeightFromDefaultToUnit(m_Order.Project.DeliveredQuantity, mu).ToString();
            // The subtraction is done in the default unit before conversion. It goes negative on
            // over-delivery: 1000 ordered and 1200 delivered give -200, which is then converted.
            txtMissing.Text = TelreTia.Common.BusinessObjects.BOLibrary.WeightFromDefaultToUnit(m_Order.Project.OrderedQuantity - m_Order.Project.DeliveredQuantity, mu).ToString();
            // Counts are shown as raw integers, with no unit conversion.
            txtWeighingsCount.Text = m_Order.Project.WeighingsCompletedCount.ToString();
            txtAverage.Text = TelreTia.Common.BusinessObjects.BOLibrary.WeightFromDefaultToUnit(m_Order.Project.AverageWeight, mu).ToString();
            txtInProgress.Text = m_Order.Project.WeighingsInProgressCount.ToString();
            txtOrderTxt.Text = m_Order.OrderTxt;
            txtLeft.Text = m_Order.Project.WeighingsLeftCount.ToString();

        }
   
        private void ControlToObject()
        {
            // The order text is written back only when the order's department is not of the
            // AppSettings special type.
            if (m_Order.Department.SpecialType != TelreTia.Common.BusinessObjects.SpecialTypes.AppSettings)
                m_Order.OrderTxt = txtOrderTxt.Text;
        }

        /// <summary>
        /// Copies the text into the order, then notifies listeners with null event args.
        /// </summary>
        private void txtProjectOrderTxt_TextChanged(object sender, System.EventArgs e)
        {
            ControlToObject();

            if (ObjectChanged != null)
                ObjectChanged(this, null);
        }

        public event EventHandler ObjectChanged;

        private void ProjectChanged(object sender, System.EventArgs e)
        {
            // The handler stays detached for the whole body because clearing the selector below
            // would otherwise call it recursively.
            projectQuickSelector.SelectedObjectChanged -= ProjectChanged;
            m_Order.Project = (TelreTia.Common.BusinessObjects.Project)projectQuickSelector.SelectedObject;
            // Reaction 1 shows the project type's remarks as information and keeps the project.
            // Reaction 2 shows a stop error and clears both the order's project and the selection.
            // Any other value shows nothing.
            if (m_Order.Project.ProjectType.Reaction == 1)
            {
                MessageBox.Show(m_Order.Project.ProjectType.Remarks,
                    TelreTia.Common.Editors.Properties.Resources.ProjectMessage,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            else if (m_Order.Project.ProjectType.Reaction == 2)
            {
                MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.ProjectFullStopMessage,
                    TelreTia.Common.Editors.Properties.Resources.ProjectFullStop,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                
                m_Order.Project = null;
                projectQuickSelector.SelectedObject = null;

            }
            // Refreshes all display boxes from the order after the reaction has been applied.
            ObjectToControl();

            if (ObjectChanged != null)
                ObjectChanged(this, null);

            projectQuickSelector.SelectedObjectChanged += ProjectChanged;
        }

        #region IEditor Members

        public event MessageEventHandler ShowMessage;

        public void UpdateLanguage()
        {
            // The header shows the control's own Text when one is set, and otherwise the
            // SubProject resource string.
            lblProject.Text = string.IsNullOrEmpty(this.Text) ? TelreTia.Common.Editors.Properties.Resources.SubProject : this.Text;
            lblProjectName.Text = TelreTia.Common.Editors.Properties.Resources.Name;
            lblOrderedDelivered.Text = TelreTia.Common.Editors.Properties.Resources.OrderedDelivered;
            lblMissing.Text = TelreTia.Common.Editors.Properties.Resources.Missing;
            lblWeighingsCountAverage.Text = TelreTia.Common.Editors.Properties.Resources.WeighingsCountAverage;
            lblInProgressLeft.Text = TelreTia.Common.Editors.Properties.Resources.InProgressLeft;
            lblOrderTxt.Text = TelreTia.Common.Editors.Properties.Resources.OrderTxt;
        }

        public void UpdateMU()
        {
        }

        public void UpdatePrices()
        {
        }

        public void UpdateSecurity()
        {
        }

        #endregion

        internal void DisableInputControls(bool disabled)
        {
            // One flag toggles both editable inputs. The other boxes are read-only in any case.
            projectQuickSelector.Enabled = txtOrderTxt.Enabled = !disabled;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on explicit disposal, not from finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.lblProject = new System.Windows.Forms.Label();
            this.lblProjectName = new System.Windows.Forms.Label();
            this.txtProjectName = new TelreTia.Common.UIControls.InputTextBox();
            this.pnlProjects = new System.Windows.Forms.Panel();
            this.txtLeft = new TelreTia.Common.UIControls.InputTextBox();
            this.txtOrderTxt = new TelreTia.Common.UIControls.InputTextBox();
            this.lblOrderTxt = new System.Windows.Forms.Label();
            this.txtInProgress = new TelreTia.Common.UIControls.InputTextBox();
            this.lblInProgressLeft = new System.Windows.Forms.Label();
            this.txtAverage = new TelreTia.Common.UIControls.InputTextBox();
            this.txtWeighingsCount = new TelreTia.Common.UIControls.InputTextBox();
            this.lblWeighingsCountAverage = new System.Windows.Forms.Label();
            this.txtMissing = new TelreTia.Common.UIControls.InputTextBox();
            this.lblMissing = new System.Windows.Forms.Label();
            this.txtDelivered = new TelreTia.Common.UIControls.InputTextBox();
            this.txtOrdered = new TelreTia.Common.UIControls.InputTextBox();
            this.lblOrderedDelivered = new System.Windows.Forms.Label();
            this.projectQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.pnlProjects.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblProject
            // 
            this.lblProject.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblProject.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblProject.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProject.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblProject.Location = new System.Drawing.Point(0, 0);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(302, 24);
            this.lblProject.TabIndex = 1;
            this.lblProject.Text = "Project";
            this.lblProject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblProjectName
            // 
            this.lblProjectName.AutoSize = true;
            this.lblProjectName.Location = new System.Drawing.Point(5, 31);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Size = new System.Drawing.Size(35, 13);
            this.lblProjectName.TabIndex = 86;
            this.lblProjectName.Text = "Name";
            // 
            // txtProjectName
            // 
            this.txtProjectName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProjectName.BackColor = System.Drawing.SystemColors.Window;
            this.txtProjectName.DisplayMask = null;
            this.txtProjectName.ErrorIconOnLeft = false;
            this.txtProjectName.Location = new System.Drawing.Point(93, 28);
            this.txtProjectName.MaskColor = System.Drawing.Color.Yellow;
            this.txtProjectName.Masked = TelreTia.Common.UIControls.Mask.NoMask;
            this.txtProjectName.MaskedDecimalDigits = 0;
            this.txtProjectName.Name = "txtProjectName";
            this.txtProjectName.ReadOnly = true;
            this.txtProjectName.Required = false;
            this.txtProjectName.Size = new System.Drawing.Size(192, 20);
            this.txtProjectName.TabIndex = 1;
            this.txtProjectName.TabStop = false;
            // 
            // pnlProjects
            // 
            this.pnlProjects.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlProjects.Controls.Add(this.txtLeft);
            this.pnlProjects.Controls.Add(this.txtOrderTxt);
            this.pnlProjects.Controls.Add(this.lblOrderTxt);
            this.pnlProjects.Controls.Add(this.txtInProgress);
            this.pnlProjects.Controls.Add(this.lblInProgressLeft);
            this.pnlProjects.Controls.Add(this.txtAverage);
            this.pnlProjects.Controls.Add(this.txtWeighingsCount);
            this.pnlProjects.Controls.Add(this.lblWeighingsCountAverage);
            this.pnlProjects.Controls.Add(this.txtMissing);
            this.pnlProjects.Controls.Add(this.lblMissing);
            this.pnlProjects.Controls.Add(this.txtDelivered);
            this.pnlProjects.Controls.Add(this.txtOrdered);
            this.pnlProjects.Controls.Add(this.lblOrderedDelivered);
            this.pnlProjects.Controls.Add(this.txtProjectName);
            this.pnlProjects.Controls.Add(this.lblProjectName);
            this.pnlProjects.Controls.Add(this.projectQuickSelector);
            this.pnlProjects.Controls.Add(this.lblProject);
            this.pnlProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProjects.Location = new System.Drawing.Point(0, 0);
            this.pnlProjects.Margin = new System.Windows.Forms.Padding(1);
            this.pnlProjects.Name = "pnlProjects";
            this.pnlProjects.Size = new System.Drawing.Size(304, 146);
            this.pnlProjects.TabIndex = 5;
            // 
            // txtLeft
            // 
            this.txtLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLeft.BackColor = System.Drawing.SystemColors.Window;
            this.txtLeft.DisplayMask = null;
            this.txtLeft.ErrorIconOnLeft = false;
            this.txtLeft.Location = new System.Drawing.Point(187, 120);
            this.txtLeft.MaskColor = System.Drawing.Color.Yellow;
            this.txtLeft.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtLeft.MaskedDecimalDigits = 2;
            this.txtLeft.Name = "txtLeft";
            this.txtLeft.ReadOnly = true;
            this.txtLeft.Required = false;
            this.txtLeft.Size = new System.Drawing.Size(98, 20);
            this.txtLeft.TabIndex = 101;
            this.txtLeft.TabStop = false;
            this.txtLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtOrderTxt
            // 
            this.txtOrderTxt.BackColor = System.Drawing.SystemColors.Window;
            this.txtOrderTxt.DisplayMask = null;
            this.txtOrderTxt.ErrorIconOnLeft = false;
            this.txtOrderTxt.Location = new System.Drawing.Point(93, 143);
            this.txtOrderTxt.MaskColor = System.Drawing.Color.Yellow;
            this.txtOrderTxt.Masked = TelreTia.Common.UIControls.Mask.NoMask;
            this.txtOrderTxt.MaskedDecimalDigits = 0;
            this.txtOrderTxt.Name = "txtOrderTxt";
            this.txtOrderTxt.Required = false;
            this.txtOrderTxt.Size = new System.Drawing.Size(171, 20);
            this.txtOrderTxt.TabIndex = 99;
            this.txtOrderTxt.TabStop = false;
            this.txtOrderTxt.Visible = false;
            // 
            // lblOrderTxt
            // 
            this.lblOrderTxt.AutoSize = true;
            this.lblOrderTxt.Location = new System.Drawing.Point(6, 146);
            this.lblOrderTxt.Name = "lblOrderTxt";
            this.lblOrderTxt.Size = new System.Drawing.Size(47, 13);
            this.lblOrderTxt.TabIndex = 100;
            this.lblOrderTxt.Text = "Order txt";
            this.lblOrderTxt.Visible = false;
            // 
            // txtInProgress
            // 
            this.txtInProgress.BackColor = System.Drawing.SystemColors.Window;
            this.txtInProgress.DisplayMask = null;
            this.txtInProgress.ErrorIconOnLeft = false;
            this.txtInProgress.Location = new System.Drawing.Point(93, 120);
            this.txtInProgress.MaskColor = System.Drawing.Color.Yellow;
            this.txtInProgress.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtInProgress.MaskedDecimalDigits = 0;
            this.txtInProgress.Name = "txtInProgress";
            this.txtInProgress.ReadOnly = true;
            this.txtInProgress.Required = false;
            this.txtInProgress.Size = new System.Drawing.Size(88, 20);
            this.txtInProgress.TabIndex = 97;
            this.txtInProgress.TabStop = false;
            this.txtInProgress.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblInProgressLeft
            // 
            this.lblInProgressLeft.AutoSize = true;
            this.lblInProgressLeft.Location = new System.Drawing.Point(6, 123);
            this.lblInProgressLeft.Name = "lblInProgressLeft";
            this.lblInProgressLeft.Size = new System.Drawing.Size(68, 13);
            this.lblInProgressLeft.TabIndex = 98;
            this.lblInProgressLeft.Text = "In prog. / left";
            // 
            // txtAverage
            // 
            this.txtAverage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAverage.BackColor = System.Drawing.SystemColors.Window;
            this.txtAverage.DisplayMask = null;
            this.txtAverage.ErrorIconOnLeft = false;
            this.txtAverage.Location = new System.Drawing.Point(187, 97);
            this.txtAverage.MaskColor = System.Drawing.Color.Yellow;
            this.txtAverage.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtAverage.MaskedDecimalDigits = 2;
            this.txtAverage.Name = "txtAverage";
            this.txtAverage.ReadOnly = true;
            this.txtAverage.Required = false;
            this.txtAverage.Size = new System.Drawing.Size(98, 20);
            this.txtAverage.TabIndex = 95;
            this.txtAverage.TabStop = false;
            this.txtAverage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtWeighingsCount
            // 
            this.txtWeighingsCount.BackColor = System.Drawing.SystemColors.Window;
            this.txtWeighingsCount.DisplayMask = null;
            this.txtWeighingsCount.ErrorIconOnLeft = false;
            this.txtWeighingsCount.Location = new System.Drawing.Point(93, 97);
            this.txtWeighingsCount.MaskColor = System.Drawing.Color.Yellow;
            this.txtWeighingsCount.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtWeighingsCount.MaskedDecimalDigits = 0;
            this.txtWeighingsCount.Name = "txtWeighingsCount";
            this.txtWeighingsCount.ReadOnly = true;
            this.txtWeighingsCount.Required = false;
            this.txtWeighingsCount.Size = new System.Drawing.Size(88, 20);
            this.txtWeighingsCount.TabIndex = 93;
            this.txtWeighingsCount.TabStop = false;
            this.txtWeighingsCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblWeighingsCountAverage
            // 
            this.lblWeighingsCountAverage.AutoSize = true;
            this.lblWeighingsCountAverage.Location = new System.Drawing.Point(5, 100);
            this.lblWeighingsCountAverage.Name = "lblWeighingsCountAverage";
            this.lblWeighingsCountAverage.Size = new System.Drawing.Size(67, 13);
            this.lblWeighingsCountAverage.TabIndex = 94;
            this.lblWeighingsCountAverage.Text = "Count / avg.";
            // 
            // txtMissing
            // 
            this.txtMissing.BackColor = System.Drawing.SystemColors.Window;
            this.txtMissing.DisplayMask = null;
            this.txtMissing.ErrorIconOnLeft = false;
            this.txtMissing.Location = new System.Drawing.Point(93, 74);
            this.txtMissing.MaskColor = System.Drawing.Color.Yellow;
            this.txtMissing.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtMissing.MaskedDecimalDigits = 2;
            this.txtMissing.Name = "txtMissing";
            this.txtMissing.ReadOnly = true;
            this.txtMissing.Required = false;
            this.txtMissing.Size = new System.Drawing.Size(88, 20);
            this.txtMissing.TabIndex = 91;
            this.txtMissing.TabStop = false;
            this.txtMissing.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMissing
            // 
            this.lblMissing.AutoSize = true;
            this.lblMissing.Location = new System.Drawing.Point(5, 77);
            this.lblMissing.Name = "lblMissing";
            this.lblMissing.Size = new System.Drawing.Size(60, 13);
            this.lblMissing.TabIndex = 92;
            this.lblMissing.Text = "Still missing";
            // 
            // txtDelivered
            // 
            this.txtDelivered.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDelivered.BackColor = System.Drawing.SystemColors.Window;
            this.txtDelivered.DisplayMask = null;
            this.txtDelivered.ErrorIconOnLeft = false;
            this.txtDelivered.Location = new System.Drawing.Point(187, 51);
            this.txtDelivered.MaskColor = System.Drawing.Color.Yellow;
            this.txtDelivered.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtDelivered.MaskedDecimalDigits = 2;
            this.txtDelivered.Name = "txtDelivered";
            this.txtDelivered.ReadOnly = true;
            this.txtDelivered.Required = false;
            this.txtDelivered.Size = new System.Drawing.Size(98, 20);
            this.txtDelivered.TabIndex = 89;
            this.txtDelivered.TabStop = false;
            this.txtDelivered.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtOrdered
            // 
            this.txtOrdered.BackColor = System.Drawing.SystemColors.Window;
            this.txtOrdered.DisplayMask = null;
            this.txtOrdered.ErrorIconOnLeft = false;
            this.txtOrdered.Location = new System.Drawing.Point(93, 51);
            this.txtOrdered.MaskColor = System.Drawing.Color.Yellow;
            this.txtOrdered.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtOrdered.MaskedDecimalDigits = 2;
            this.txtOrdered.Name = "txtOrdered";
            this.txtOrdered.ReadOnly = true;
            this.txtOrdered.Required = false;
            this.txtOrdered.Size = new System.Drawing.Size(88, 20);
            this.txtOrdered.TabIndex = 87;
            this.txtOrdered.TabStop = false;
            this.txtOrdered.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblOrderedDelivered
            // 
            this.lblOrderedDelivered.AutoSize = true;
            this.lblOrderedDelivered.Location = new System.Drawing.Point(5, 54);
            this.lblOrderedDelivered.Name = "lblOrderedDelivered";
            this.lblOrderedDelivered.Size = new System.Drawing.Size(63, 13);
            this.lblOrderedDelivered.TabIndex = 88;
            this.lblOrderedDelivered.Text = "Ord. / deliv.";
            // 
            // projectQuickSelector
            // 
            this.projectQuickSelector.AutoShowSelector = true;
            this.projectQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.projectQuickSelector.Criteria = "";
            this.projectQuickSelector.DisplayMask = null;
            this.projectQuickSelector.ErrorIconOnLeft = true;
            this.projectQuickSelector.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.projectQuickSelector.Location = new System.Drawing.Point(93, 1);
            this.projectQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.projectQuickSelector.Masked = TelreTia.Common.UIControls.Mask.NoMask;
            this.projectQuickSelector.MaskedDecimalDigits = 0;
            this.projectQuickSelector.Name = "projectQuickSelector";
            this.projectQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Projects;
            this.projectQuickSelector.ParentObject = null;
            this.projectQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.projectQuickSelector.Required = false;
            this.projectQuickSelector.SelectedObject = null;
            this.projectQuickSelector.ShowOnlyRefNo = true;
            this.projectQuickSelector.Size = new System.Drawing.Size(93, 22);
            this.projectQuickSelector.TabIndex = 0;
            this.projectQuickSelector.TextColumn = null;
            // 
            // OrderProjectOrderedQuantity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlProjects);
            this.Name = "OrderProjectOrderedQuantity";
            this.Size = new System.Drawing.Size(304, 146);
            this.pnlProjects.ResumeLayout(false);
            this.pnlProjects.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
