/*
 * Lays out the project editor as eight tab pages of fields, selectors and grids, routing many
 * field edits to ObjectChanged.
 */
using TelreTia.Common.Editors;
using TelreTia.Common.UIControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.Localization;

namespace TelreTia.Common.Editors
{
	public partial class ProjectEditorControl : EditorControl
	{
		#region Constructor

		/// <summary>
		/// Layout and grid initialisation stay suspended while properties are set, then resume
		/// together at the end.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectEditorControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.dtDateTo = new System.Windows.Forms.DateTimePicker();
            this.chkIncludeTransport = new System.Windows.Forms.CheckBox();
            this.chkEmailInvoice = new System.Windows.Forms.CheckBox();
            this.chkEditable = new System.Windows.Forms.CheckBox();
            this.chkEnvDoc = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtVATPercent = new TelreTia.Common.UIControls.InputTextBox();
            this.chkScheduledProducts = new System.Windows.Forms.CheckBox();
            this.chkTaxExempt = new System.Windows.Forms.CheckBox();
            this.chkFixedPrice = new System.Windows.Forms.CheckBox();
            this.txtSMS = new TelreTia.Common.UIControls.InputTextBox();
            this.lblSMS = new System.Windows.Forms.Label();
            this.txtKm = new TelreTia.Common.UIControls.InputTextBox();
            this.zoneKmQuickSelector = new QuickSelectorControl();
            this.lblZoneKm = new System.Windows.Forms.Label();
            this.txtCode = new TelreTia.Common.UIControls.InputTextBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.cmbProjectType = new TelreTia.Common.UIControls.ACComboBox();
            this.lblProjectType = new System.Windows.Forms.Label();
            this.chkAllowExceed = new System.Windows.Forms.CheckBox();
            this.haulierQuickSelector = new QuickSelectorControl();
            this.lblHaulier = new System.Windows.Forms.Label();
            this.supplierQuickSelector = new QuickSelectorControl();
            this.lblSupplier = new System.Windows.Forms.Label();
            this.clientQuickSelector = new QuickSelectorControl();
            this.lblClient = new System.Windows.Forms.Label();
            this.productQuickSelector = new QuickSelectorControl();
            this.lblProduct = new System.Windows.Forms.Label();
            this.parentProjectQuickSelector = new QuickSelectorControl();
            this.lblParentProject = new System.Windows.Forms.Label();
            this.lblMU = new System.Windows.Forms.Label();
            this.lblOrderedQuantity = new System.Windows.Forms.Label();
            this.txtOrderedQuantity = new TelreTia.Common.UIControls.InputTextBox();
            this.postCodeQuickSelector = new QuickSelectorControl();
            this.priceListQuickSelector = new QuickSelectorControl();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.txtOrderTxt = new TelreTia.Common.UIControls.InputTextBox();
            this.lblOrderTxt = new System.Windows.Forms.Label();
            this.lblPriceList = new System.Windows.Forms.Label();
            this.txtWeb = new TelreTia.Common.UIControls.InputTextBox();
            this.lblWeb = new System.Windows.Forms.Label();
            this.txtEmail = new TelreTia.Common.UIControls.InputTextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtFax = new TelreTia.Common.UIControls.InputTextBox();
            this.lblFax = new System.Windows.Forms.Label();
            this.txtTel2 = new TelreTia.Common.UIControls.InputTextBox();
            this.lblTel2 = new System.Windows.Forms.Label();
            this.txtTel1 = new TelreTia.Common.UIControls.InputTextBox();
            this.lblTel1 = new System.Windows.Forms.Label();
            this.txtPostOffice = new TelreTia.Common.UIControls.InputTextBox();
            this.lblPostOffice = new System.Windows.Forms.Label();
            this.lblPostNo = new System.Windows.Forms.Label();
            this.txtAddress2 = new TelreTia.Common.UIControls.InputTextBox();
            this.lblAddress2 = new System.Windows.Forms.Label();
            this.txtAddress1 = new TelreTia.Common.UIControls.InputTextBox();
            this.lblAddress1 = new System.Windows.Forms.Label();
            this.txtRefNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtState = new TelreTia.Common.UIControls.InputTextBox();
            this.tpSubprojects = new System.Windows.Forms.TabPage();
            this.projectsSelector = new SelectorControl();
            this.tpDetails = new System.Windows.Forms.TabPage();
            this.dgSubprojects = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RecordDeleted = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.lblSubprojects = new System.Windows.Forms.Label();
            this.pbProject = new System.Windows.Forms.ProgressBar();
            this.lblMU3 = new System.Windows.Forms.Label();
            this.lblMU4 = new System.Windows.Forms.Label();
            this.lblMU2 = new System.Windows.Forms.Label();
            this.lblMU1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblAverage = new System.Windows.Forms.Label();
            this.lblDelivered = new System.Windows.Forms.Label();
            this.txtLeft = new TelreTia.Common.UIControls.InputTextBox();
            this.txtInProgress = new TelreTia.Common.UIControls.InputTextBox();
            this.lblInProgress = new System.Windows.Forms.Label();
            this.txtAverage = new TelreTia.Common.UIControls.InputTextBox();
            this.txtWeighingsCount = new TelreTia.Common.UIControls.InputTextBox();
            this.lblWeighingsCount = new System.Windows.Forms.Label();
            this.txtMissing = new TelreTia.Common.UIControls.InputTextBox();
            this.lblMissing = new System.Windows.Forms.Label();
            this.txtDelivered = new TelreTia.Common.UIControls.InputTextBox();
            this.txtOrdered = new TelreTia.Common.UIControls.InputTextBox();
            this.lblOrdered = new System.Windows.Forms.Label();
            this.tpTransport = new System.Windows.Forms.TabPage();
            this.projectVehicleTypesList = new System.Windows.Forms.DataGridView();
            this.lblVehicleTypesDefinition = new System.Windows.Forms.Label();
            this.projectProductsTransportList = new System.Windows.Forms.DataGridView();
            this.lblProductsDefinition = new System.Windows.Forms.Label();
            this.projectDepartmentsTransportList = new System.Windows.Forms.DataGridView();
            this.lblDepartmentDefinition = new System.Windows.Forms.Label();
            this.tpPriceLists = new System.Windows.Forms.TabPage();
            this.projectDepartmentsPriceListsList = new System.Windows.Forms.DataGridView();
            this.lblDepartmentDefinition1 = new System.Windows.Forms.Label();
            this.tpRestrictions = new System.Windows.Forms.TabPage();
            this.departementProjectRestrictionsList = new System.Windows.Forms.DataGridView();
            this.IDr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RecordDeletedr = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tpAttachments = new System.Windows.Forms.TabPage();
            this.attachmentsSelector = new SelectorControl();
            this.tpFilters = new System.Windows.Forms.TabPage();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnProducts = new System.Windows.Forms.Button();
            this.projectsFilterList = new System.Windows.Forms.DataGridView();
            this.tabControl2.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpSubprojects.SuspendLayout();
            this.tpDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSubprojects)).BeginInit();
            this.tpTransport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.projectVehicleTypesList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectProductsTransportList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectDepartmentsTransportList)).BeginInit();
            this.tpPriceLists.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.projectDepartmentsPriceListsList)).BeginInit();
            this.tpRestrictions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.departementProjectRestrictionsList)).BeginInit();
            this.tpAttachments.SuspendLayout();
            this.tpFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.projectsFilterList)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tpGeneral);
            this.tabControl2.Controls.Add(this.tpSubprojects);
            this.tabControl2.Controls.Add(this.tpDetails);
            this.tabControl2.Controls.Add(this.tpTransport);
            this.tabControl2.Controls.Add(this.tpPriceLists);
            this.tabControl2.Controls.Add(this.tpRestrictions);
            this.tabControl2.Controls.Add(this.tpAttachments);
            this.tabControl2.Controls.Add(this.tpFilters);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Location = new System.Drawing.Point(0, 0);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(566, 539);
            this.tabControl2.TabIndex = 0;
            this.tabControl2.TabStop = false;
            this.tabControl2.SelectedIndexChanged += new System.EventHandler(this.tabControl2_SelectedIndexChanged);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.lblEndDate);
            this.tpGeneral.Controls.Add(this.dtDateTo);
            this.tpGeneral.Controls.Add(this.chkIncludeTransport);
            this.tpGeneral.Controls.Add(this.chkEmailInvoice);
            this.tpGeneral.Controls.Add(this.chkEditable);
            this.tpGeneral.Controls.Add(this.chkEnvDoc);
            this.tpGeneral.Controls.Add(this.label2);
            this.tpGeneral.Controls.Add(this.txtVATPercent);
            this.tpGeneral.Controls.Add(this.chkScheduledProducts);
            this.tpGeneral.Controls.Add(this.chkTaxExempt);
            this.tpGeneral.Controls.Add(this.chkFixedPrice);
            this.tpGeneral.Controls.Add(this.txtSMS);
            this.tpGeneral.Controls.Add(this.lblSMS);
            this.tpGeneral.Controls.Add(this.txtKm);
            this.tpGeneral.Controls.Add(this.zoneKmQuickSelector);
            this.tpGeneral.Controls.Add(this.lblZoneKm);
            this.tpGeneral.Controls.Add(this.txtCode);
            this.tpGeneral.Controls.Add(this.lblCode);
            this.tpGeneral.Controls.Add(this.cmbProjectType);
            this.tpGeneral.Controls.Add(this.lblProjectType);
            this.tpGeneral.Controls.Add(this.chkAllowExceed);
            this.tpGeneral.Controls.Add(this.haulierQuickSelector);
            this.tpGeneral.Controls.Add(this.lblHaulier);
            this.tpGeneral.Controls.Add(this.supplierQuickSelector);
            this.tpGeneral.Controls.Add(this.lblSupplier);
            this.tpGeneral.Controls.Add(this.clientQuickSelector);
            this.tpGeneral.Controls.Add(this.lblClient);
            this.tpGeneral.Controls.Add(this.productQuickSelector);
            this.tpGeneral.Controls.Add(this.lblProduct);
            this.tpGeneral.Controls.Add(this.parentProjectQuickSelector);
            this.tpGeneral.Controls.Add(this.lblParentProject);
            this.tpGeneral.Controls.Add(this.lblMU);
            this.tpGeneral.Controls.Add(this.lblOrderedQuantity);
            this.tpGeneral.Controls.Add(this.txtOrderedQuantity);
            this.tpGeneral.Controls.Add(this.postCodeQuickSelector);
            this.tpGeneral.Controls.Add(this.priceListQuickSelector);
            this.tpGeneral.Controls.Add(this.txtRemarks);
            this.tpGeneral.Controls.Add(this.lblRemarks);
            this.tpGeneral.Controls.Add(this.txtOrderTxt);
            this.tpGeneral.Controls.Add(this.lblOrderTxt);
            this.tpGeneral.Controls.Add(this.lblPriceList);
            this.tpGeneral.Controls.Add(this.txtWeb);
            this.tpGeneral.Controls.Add(this.lblWeb);
            this.tpGeneral.Controls.Add(this.txtEmail);
            this.tpGeneral.Controls.Add(this.lblEmail);
            this.tpGeneral.Controls.Add(this.txtFax);
            this.tpGeneral.Controls.Add(this.lblFax);
            this.tpGeneral.Controls.Add(this.txtTel2);
            this.tpGeneral.Controls.Add(this.lblTel2);
            this.tpGeneral.Controls.Add(this.txtTel1);
            this.tpGeneral.Controls.Add(this.lblTel1);
            this.tpGeneral.Controls.Add(this.txtPostOffice);
            this.tpGeneral.Controls.Add(this.lblPostOffice);
            this.tpGeneral.Controls.Add(this.lblPostNo);
            this.tpGeneral.Controls.Add(this.txtAddress2);
            this.tpGeneral.Controls.Add(this.lblAddress2);
            this.tpGeneral.Controls.Add(this.txtAddress1);
            this.tpGeneral.Controls.Add(this.lblAddress1);
            this.tpGeneral.Controls.Add(this.txtRefNo);
            this.tpGeneral.Controls.Add(this.lblRefNo);
            this.tpGeneral.Controls.Add(this.txtName);
            this.tpGeneral.Controls.Add(this.lblName);
            this.tpGeneral.Controls.Add(this.txtState);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(558, 513);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // lblEndDate
            // 
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.Location = new System.Drawing.Point(307, 495);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(50, 13);
            this.lblEndDate.TabIndex = 168;
            this.lblEndDate.Text = "End date";
            // 
            // dtDateTo
            // 
            this.dtDateTo.Checked = false;
            this.dtDateTo.CustomFormat = "dd/MM/yyyy";
            this.dtDateTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtDateTo.Location = new System.Drawing.Point(386, 493);
            this.dtDateTo.Name = "dtDateTo";
            this.dtDateTo.ShowCheckBox = true;
            this.dtDateTo.Size = new System.Drawing.Size(124, 20);
            this.dtDateTo.TabIndex = 167;
            this.dtDateTo.ValueChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkIncludeTransport
            // 
            this.chkIncludeTransport.Location = new System.Drawing.Point(416, 219);
            this.chkIncludeTransport.Name = "chkIncludeTransport";
            this.chkIncludeTransport.Size = new System.Drawing.Size(136, 17);
            this.chkIncludeTransport.TabIndex = 166;
            this.chkIncludeTransport.Text = "Include transport";
            this.chkIncludeTransport.UseVisualStyleBackColor = true;
            this.chkIncludeTransport.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkEmailInvoice
            // 
            this.chkEmailInvoice.Location = new System.Drawing.Point(25, 459);
            this.chkEmailInvoice.Name = "chkEmailInvoice";
            this.chkEmailInvoice.Size = new System.Drawing.Size(76, 17);
            this.chkEmailInvoice.TabIndex = 165;
            this.chkEmailInvoice.Text = "Email Invoice";
            this.chkEmailInvoice.UseVisualStyleBackColor = true;
            this.chkEmailInvoice.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkEditable
            // 
            this.chkEditable.Location = new System.Drawing.Point(154, 493);
            this.chkEditable.Name = "chkEditable";
            this.chkEditable.Size = new System.Drawing.Size(104, 17);
            this.chkEditable.TabIndex = 164;
            this.chkEditable.Text = "Editable";
            this.chkEditable.UseVisualStyleBackColor = true;
            this.chkEditable.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkEnvDoc
            // 
            this.chkEnvDoc.Location = new System.Drawing.Point(386, 399);
            this.chkEnvDoc.Name = "chkEnvDoc";
            this.chkEnvDoc.Size = new System.Drawing.Size(136, 17);
            this.chkEnvDoc.TabIndex = 163;
            this.chkEnvDoc.Text = "Environmental documentation ";
            this.chkEnvDoc.UseVisualStyleBackColor = true;
            this.chkEnvDoc.Visible = false;
            this.chkEnvDoc.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(383, 239);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 13);
            this.label2.TabIndex = 162;
            this.label2.Text = "Tax %";
            // 
            // txtVATPercent
            // 
            this.txtVATPercent.BackColor = System.Drawing.SystemColors.Window;
            this.txtVATPercent.DisplayMask = null;
            this.txtVATPercent.ErrorIconOnLeft = false;
            this.txtVATPercent.Location = new System.Drawing.Point(425, 236);
            this.txtVATPercent.MaskColor = System.Drawing.Color.Yellow;
            this.txtVATPercent.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtVATPercent.MaskedDecimalDigits = 3;
            this.txtVATPercent.Name = "txtVATPercent";
            this.txtVATPercent.Required = false;
            this.txtVATPercent.Size = new System.Drawing.Size(85, 20);
            this.txtVATPercent.TabIndex = 161;
            this.txtVATPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtVATPercent.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkScheduledProducts
            // 
            this.chkScheduledProducts.Location = new System.Drawing.Point(386, 77);
            this.chkScheduledProducts.Name = "chkScheduledProducts";
            this.chkScheduledProducts.Size = new System.Drawing.Size(124, 17);
            this.chkScheduledProducts.TabIndex = 157;
            this.chkScheduledProducts.Text = "Scheduled products";
            this.chkScheduledProducts.UseVisualStyleBackColor = true;
            this.chkScheduledProducts.Visible = false;
            this.chkScheduledProducts.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkTaxExempt
            // 
            this.chkTaxExempt.AutoSize = true;
            this.chkTaxExempt.Location = new System.Drawing.Point(386, 219);
            this.chkTaxExempt.Name = "chkTaxExempt";
            this.chkTaxExempt.Size = new System.Drawing.Size(82, 17);
            this.chkTaxExempt.TabIndex = 155;
            this.chkTaxExempt.Text = "Tax Exempt";
            this.chkTaxExempt.UseVisualStyleBackColor = true;
            this.chkTaxExempt.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            this.chkTaxExempt.CheckStateChanged += new System.EventHandler(this.chkTaxExempt_CheckStateChanged);
            // 
            // chkFixedPrice
            // 
            this.chkFixedPrice.AutoSize = true;
            this.chkFixedPrice.Location = new System.Drawing.Point(416, 204);
            this.chkFixedPrice.Name = "chkFixedPrice";
            this.chkFixedPrice.Size = new System.Drawing.Size(77, 17);
            this.chkFixedPrice.TabIndex = 17;
            this.chkFixedPrice.Text = "Fixed price";
            this.chkFixedPrice.UseVisualStyleBackColor = true;
            this.chkFixedPrice.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtSMS
            // 
            this.txtSMS.BackColor = System.Drawing.SystemColors.Window;
            this.txtSMS.DisplayMask = null;
            this.txtSMS.ErrorIconOnLeft = false;
            this.txtSMS.Location = new System.Drawing.Point(386, 167);
            this.txtSMS.MaskColor = System.Drawing.Color.Yellow;
            this.txtSMS.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtSMS.MaskedDecimalDigits = 0;
            this.txtSMS.Name = "txtSMS";
            this.txtSMS.Required = false;
            this.txtSMS.Size = new System.Drawing.Size(124, 20);
            this.txtSMS.TabIndex = 12;
            this.txtSMS.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblSMS
            // 
            this.lblSMS.AutoSize = true;
            this.lblSMS.Location = new System.Drawing.Point(284, 170);
            this.lblSMS.Name = "lblSMS";
            this.lblSMS.Size = new System.Drawing.Size(30, 13);
            this.lblSMS.TabIndex = 154;
            this.lblSMS.Text = "SMS";
            // 
            // txtKm
            // 
            this.txtKm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKm.BackColor = System.Drawing.SystemColors.Window;
            this.txtKm.DisplayMask = null;
            this.txtKm.ErrorIconOnLeft = false;
            this.txtKm.Location = new System.Drawing.Point(287, 213);
            this.txtKm.MaskColor = System.Drawing.Color.Yellow;
            this.txtKm.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtKm.MaskedDecimalDigits = 2;
            this.txtKm.Name = "txtKm";
            this.txtKm.ReadOnly = true;
            this.txtKm.Required = false;
            this.txtKm.Size = new System.Drawing.Size(93, 20);
            this.txtKm.TabIndex = 16;
            this.txtKm.TabStop = false;
            this.txtKm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // zoneKmQuickSelector
            // 
            this.zoneKmQuickSelector.AutoShowSelector = false;
            this.zoneKmQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.zoneKmQuickSelector.Criteria = "";
            this.zoneKmQuickSelector.DisplayMask = null;
            this.zoneKmQuickSelector.ErrorIconOnLeft = false;
            this.zoneKmQuickSelector.KeyPressDisabled = false;
            this.zoneKmQuickSelector.Location = new System.Drawing.Point(154, 213);
            this.zoneKmQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.zoneKmQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.zoneKmQuickSelector.MaskedDecimalDigits = 0;
            this.zoneKmQuickSelector.Name = "zoneKmQuickSelector";
            this.zoneKmQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.TransportZones;
            this.zoneKmQuickSelector.ParentObject = null;
            this.zoneKmQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.zoneKmQuickSelector.Required = false;
            this.zoneKmQuickSelector.SelectedObject = null;
            this.zoneKmQuickSelector.SelectedObjects = null;
            this.zoneKmQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.zoneKmQuickSelector.ShowOnlyRefNo = false;
            this.zoneKmQuickSelector.Size = new System.Drawing.Size(124, 20);
            this.zoneKmQuickSelector.TabIndex = 15;
            this.zoneKmQuickSelector.TextColumn = null;
            this.zoneKmQuickSelector.SelectedObjectChanged += new System.EventHandler(this.ZoneKMChanged);
            this.zoneKmQuickSelector.TextChanged += new System.EventHandler(this.zoneKmQuickSelector_TextChanged);
            // 
            // lblZoneKm
            // 
            this.lblZoneKm.AutoSize = true;
            this.lblZoneKm.Location = new System.Drawing.Point(22, 216);
            this.lblZoneKm.Name = "lblZoneKm";
            this.lblZoneKm.Size = new System.Drawing.Size(57, 13);
            this.lblZoneKm.TabIndex = 151;
            this.lblZoneKm.Text = "Zone / km";
            // 
            // txtCode
            // 
            this.txtCode.BackColor = System.Drawing.SystemColors.Window;
            this.txtCode.DisplayMask = null;
            this.txtCode.ErrorIconOnLeft = false;
            this.txtCode.Location = new System.Drawing.Point(386, 6);
            this.txtCode.MaskColor = System.Drawing.Color.Yellow;
            this.txtCode.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtCode.MaskedDecimalDigits = 0;
            this.txtCode.MaxLength = 30;
            this.txtCode.Name = "txtCode";
            this.txtCode.Required = false;
            this.txtCode.Size = new System.Drawing.Size(124, 20);
            this.txtCode.TabIndex = 1;
            this.txtCode.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.Location = new System.Drawing.Point(284, 9);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(32, 13);
            this.lblCode.TabIndex = 149;
            this.lblCode.Text = "Code";
            // 
            // cmbProjectType
            // 
            this.cmbProjectType.AutoComplete = true;
            this.cmbProjectType.BackColor = System.Drawing.SystemColors.Window;
            this.cmbProjectType.DisplayMember = "ItemText";
            this.cmbProjectType.FormattingEnabled = true;
            this.cmbProjectType.GroupMember = "";
            this.cmbProjectType.Location = new System.Drawing.Point(154, 397);
            this.cmbProjectType.MaskColor = System.Drawing.Color.Yellow;
            this.cmbProjectType.MaxDropDownItems = 20;
            this.cmbProjectType.Name = "cmbProjectType";
            this.cmbProjectType.Required = false;
            this.cmbProjectType.Size = new System.Drawing.Size(356, 21);
            this.cmbProjectType.TabIndex = 25;
            this.cmbProjectType.ValueMember = "ItemValue";
            this.cmbProjectType.SelectedValueChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblProjectType
            // 
            this.lblProjectType.AutoSize = true;
            this.lblProjectType.Location = new System.Drawing.Point(22, 400);
            this.lblProjectType.Name = "lblProjectType";
            this.lblProjectType.Size = new System.Drawing.Size(63, 13);
            this.lblProjectType.TabIndex = 147;
            this.lblProjectType.Text = "Project type";
            // 
            // chkAllowExceed
            // 
            this.chkAllowExceed.AutoSize = true;
            this.chkAllowExceed.Location = new System.Drawing.Point(416, 189);
            this.chkAllowExceed.Name = "chkAllowExceed";
            this.chkAllowExceed.Size = new System.Drawing.Size(89, 17);
            this.chkAllowExceed.TabIndex = 14;
            this.chkAllowExceed.Text = "Allow exceed";
            this.chkAllowExceed.UseVisualStyleBackColor = true;
            this.chkAllowExceed.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // haulierQuickSelector
            // 
            this.haulierQuickSelector.AutoShowSelector = true;
            this.haulierQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.haulierQuickSelector.Criteria = "Status IN (4, 5, 6, 7)";
            this.haulierQuickSelector.DisplayMask = null;
            this.haulierQuickSelector.ErrorIconOnLeft = false;
            this.haulierQuickSelector.KeyPressDisabled = false;
            this.haulierQuickSelector.Location = new System.Drawing.Point(154, 351);
            this.haulierQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.haulierQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.haulierQuickSelector.MaskedDecimalDigits = 0;
            this.haulierQuickSelector.Name = "haulierQuickSelector";
            this.haulierQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Clients;
            this.haulierQuickSelector.ParentObject = null;
            this.haulierQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.haulierQuickSelector.Required = false;
            this.haulierQuickSelector.SelectedObject = null;
            this.haulierQuickSelector.SelectedObjects = null;
            this.haulierQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.haulierQuickSelector.ShowOnlyRefNo = false;
            this.haulierQuickSelector.Size = new System.Drawing.Size(356, 20);
            this.haulierQuickSelector.TabIndex = 23;
            this.haulierQuickSelector.TextColumn = null;
            this.haulierQuickSelector.SelectedObjectChanged += new System.EventHandler(this.HaulierChanged);
            // 
            // lblHaulier
            // 
            this.lblHaulier.AutoSize = true;
            this.lblHaulier.Location = new System.Drawing.Point(22, 354);
            this.lblHaulier.Name = "lblHaulier";
            this.lblHaulier.Size = new System.Drawing.Size(40, 13);
            this.lblHaulier.TabIndex = 145;
            this.lblHaulier.Text = "Haulier";
            // 
            // supplierQuickSelector
            // 
            this.supplierQuickSelector.AutoShowSelector = true;
            this.supplierQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.supplierQuickSelector.Criteria = "Status IN (2, 3, 6, 7)";
            this.supplierQuickSelector.DisplayMask = null;
            this.supplierQuickSelector.ErrorIconOnLeft = false;
            this.supplierQuickSelector.KeyPressDisabled = false;
            this.supplierQuickSelector.Location = new System.Drawing.Point(154, 328);
            this.supplierQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.supplierQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.supplierQuickSelector.MaskedDecimalDigits = 0;
            this.supplierQuickSelector.Name = "supplierQuickSelector";
            this.supplierQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Clients;
            this.supplierQuickSelector.ParentObject = null;
            this.supplierQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.supplierQuickSelector.Required = false;
            this.supplierQuickSelector.SelectedObject = null;
            this.supplierQuickSelector.SelectedObjects = null;
            this.supplierQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.supplierQuickSelector.ShowOnlyRefNo = false;
            this.supplierQuickSelector.Size = new System.Drawing.Size(356, 20);
            this.supplierQuickSelector.TabIndex = 22;
            this.supplierQuickSelector.TextColumn = null;
            this.supplierQuickSelector.SelectedObjectChanged += new System.EventHandler(this.SupplierChanged);
            // 
            // lblSupplier
            // 
            this.lblSupplier.AutoSize = true;
            this.lblSupplier.Location = new System.Drawing.Point(22, 331);
            this.lblSupplier.Name = "lblSupplier";
            this.lblSupplier.Size = new System.Drawing.Size(45, 13);
            this.lblSupplier.TabIndex = 143;
            this.lblSupplier.Text = "Supplier";
            // 
            // clientQuickSelector
            // 
            this.clientQuickSelector.AutoShowSelector = true;
            this.clientQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.clientQuickSelector.Criteria = "Status IN (1, 3, 5, 7)";
            this.clientQuickSelector.DisplayMask = null;
            this.clientQuickSelector.ErrorIconOnLeft = false;
            this.clientQuickSelector.KeyPressDisabled = false;
            this.clientQuickSelector.Location = new System.Drawing.Point(154, 305);
            this.clientQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.clientQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.clientQuickSelector.MaskedDecimalDigits = 0;
            this.clientQuickSelector.Name = "clientQuickSelector";
            this.clientQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Clients;
            this.clientQuickSelector.ParentObject = null;
            this.clientQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.clientQuickSelector.Required = false;
            this.clientQuickSelector.SelectedObject = null;
            this.clientQuickSelector.SelectedObjects = null;
            this.clientQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.clientQuickSelector.ShowOnlyRefNo = false;
            this.clientQuickSelector.Size = new System.Drawing.Size(356, 20);
            this.clientQuickSelector.TabIndex = 21;
            this.clientQuickSelector.TextColumn = null;
            this.clientQuickSelector.SelectedObjectChanged += new System.EventHandler(this.ClientChanged);
            // 
            // lblClient
            // 
            this.lblClient.AutoSize = true;
            this.lblClient.Location = new System.Drawing.Point(22, 308);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(33, 13);
            this.lblClient.TabIndex = 141;
            this.lblClient.Text = "Client";
            // 
            // productQuickSelector
            // 
            this.productQuickSelector.AutoShowSelector = true;
            this.productQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.productQuickSelector.Criteria = "";
            this.productQuickSelector.DisplayMask = null;
            this.productQuickSelector.ErrorIconOnLeft = false;
            this.productQuickSelector.KeyPressDisabled = false;
            this.productQuickSelector.Location = new System.Drawing.Point(154, 282);
            this.productQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.productQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.productQuickSelector.MaskedDecimalDigits = 0;
            this.productQuickSelector.Name = "productQuickSelector";
            this.productQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Products;
            this.productQuickSelector.ParentObject = null;
            this.productQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.productQuickSelector.Required = false;
            this.productQuickSelector.SelectedObject = null;
            this.productQuickSelector.SelectedObjects = null;
            this.productQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.productQuickSelector.ShowOnlyRefNo = false;
            this.productQuickSelector.Size = new System.Drawing.Size(356, 20);
            this.productQuickSelector.TabIndex = 20;
            this.productQuickSelector.TextColumn = null;
            this.productQuickSelector.SelectedObjectChanged += new System.EventHandler(this.ProductChanged);
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new System.Drawing.Point(22, 285);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(44, 13);
            this.lblProduct.TabIndex = 139;
            this.lblProduct.Text = "Product";
            // 
            // parentProjectQuickSelector
            // 
            this.parentProjectQuickSelector.AutoShowSelector = true;
            this.parentProjectQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.parentProjectQuickSelector.Criteria = "";
            this.parentProjectQuickSelector.DisplayMask = null;
            this.parentProjectQuickSelector.ErrorIconOnLeft = false;
            this.parentProjectQuickSelector.KeyPressDisabled = false;
            this.parentProjectQuickSelector.Location = new System.Drawing.Point(154, 236);
            this.parentProjectQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.parentProjectQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.parentProjectQuickSelector.MaskedDecimalDigits = 0;
            this.parentProjectQuickSelector.Name = "parentProjectQuickSelector";
            this.parentProjectQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Projects;
            this.parentProjectQuickSelector.ParentObject = null;
            this.parentProjectQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.parentProjectQuickSelector.Required = false;
            this.parentProjectQuickSelector.SelectedObject = null;
            this.parentProjectQuickSelector.SelectedObjects = null;
            this.parentProjectQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.parentProjectQuickSelector.ShowOnlyRefNo = false;
            this.parentProjectQuickSelector.Size = new System.Drawing.Size(356, 20);
            this.parentProjectQuickSelector.TabIndex = 18;
            this.parentProjectQuickSelector.TextColumn = null;
            this.parentProjectQuickSelector.SelectedObjectChanged += new System.EventHandler(this.ParentProjectChanged);
            // 
            // lblParentProject
            // 
            this.lblParentProject.AutoSize = true;
            this.lblParentProject.Location = new System.Drawing.Point(22, 239);
            this.lblParentProject.Name = "lblParentProject";
            this.lblParentProject.Size = new System.Drawing.Size(73, 13);
            this.lblParentProject.TabIndex = 137;
            this.lblParentProject.Text = "Parent project";
            // 
            // lblMU
            // 
            this.lblMU.AutoSize = true;
            this.lblMU.Location = new System.Drawing.Point(283, 193);
            this.lblMU.Name = "lblMU";
            this.lblMU.Size = new System.Drawing.Size(33, 13);
            this.lblMU.TabIndex = 135;
            this.lblMU.Text = "[]MU]";
            // 
            // lblOrderedQuantity
            // 
            this.lblOrderedQuantity.AutoSize = true;
            this.lblOrderedQuantity.Location = new System.Drawing.Point(22, 193);
            this.lblOrderedQuantity.Name = "lblOrderedQuantity";
            this.lblOrderedQuantity.Size = new System.Drawing.Size(85, 13);
            this.lblOrderedQuantity.TabIndex = 134;
            this.lblOrderedQuantity.Text = "Ordered quantity";
            // 
            // txtOrderedQuantity
            // 
            this.txtOrderedQuantity.BackColor = System.Drawing.SystemColors.Window;
            this.txtOrderedQuantity.DisplayMask = null;
            this.txtOrderedQuantity.ErrorIconOnLeft = false;
            this.txtOrderedQuantity.Location = new System.Drawing.Point(154, 190);
            this.txtOrderedQuantity.MaskColor = System.Drawing.Color.Yellow;
            this.txtOrderedQuantity.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtOrderedQuantity.MaskedDecimalDigits = 2;
            this.txtOrderedQuantity.Name = "txtOrderedQuantity";
            this.txtOrderedQuantity.Required = false;
            this.txtOrderedQuantity.Size = new System.Drawing.Size(124, 20);
            this.txtOrderedQuantity.TabIndex = 13;
            this.txtOrderedQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtOrderedQuantity.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // postCodeQuickSelector
            // 
            this.postCodeQuickSelector.AutoShowSelector = true;
            this.postCodeQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.postCodeQuickSelector.Criteria = "";
            this.postCodeQuickSelector.DisplayMask = null;
            this.postCodeQuickSelector.ErrorIconOnLeft = false;
            this.postCodeQuickSelector.KeyPressDisabled = false;
            this.postCodeQuickSelector.Location = new System.Drawing.Point(154, 98);
            this.postCodeQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.postCodeQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.postCodeQuickSelector.MaskedDecimalDigits = 0;
            this.postCodeQuickSelector.Name = "postCodeQuickSelector";
            this.postCodeQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.PostCodes;
            this.postCodeQuickSelector.ParentObject = null;
            this.postCodeQuickSelector.QuickFilterColumns = "PostCode:string,PostOffice:string";
            this.postCodeQuickSelector.Required = false;
            this.postCodeQuickSelector.SelectedObject = null;
            this.postCodeQuickSelector.SelectedObjects = null;
            this.postCodeQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.postCodeQuickSelector.ShowOnlyRefNo = false;
            this.postCodeQuickSelector.Size = new System.Drawing.Size(124, 20);
            this.postCodeQuickSelector.TabIndex = 5;
            this.postCodeQuickSelector.TextColumn = null;
            this.postCodeQuickSelector.SelectedObjectChanged += new System.EventHandler(this.PostCodeValueChanged);
            // 
            // priceListQuickSelector
            // 
            this.priceListQuickSelector.AutoShowSelector = true;
            this.priceListQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.priceListQuickSelector.Criteria = "";
            this.priceListQuickSelector.DisplayMask = null;
            this.priceListQuickSelector.ErrorIconOnLeft = false;
            this.priceListQuickSelector.KeyPressDisabled = false;
            this.priceListQuickSelector.Location = new System.Drawing.Point(154, 259);
            this.priceListQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.priceListQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.priceListQuickSelector.MaskedDecimalDigits = 0;
            this.priceListQuickSelector.Name = "priceListQuickSelector";
            this.priceListQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.PriceLists;
            this.priceListQuickSelector.ParentObject = null;
            this.priceListQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.priceListQuickSelector.Required = false;
            this.priceListQuickSelector.SelectedObject = null;
            this.priceListQuickSelector.SelectedObjects = null;
            this.priceListQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.priceListQuickSelector.ShowOnlyRefNo = false;
            this.priceListQuickSelector.Size = new System.Drawing.Size(356, 20);
            this.priceListQuickSelector.TabIndex = 19;
            this.priceListQuickSelector.TextColumn = null;
            this.priceListQuickSelector.SelectedObjectChanged += new System.EventHandler(this.QuickSelectorValueChanged);
            // 
            // txtRemarks
            // 
            this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
            this.txtRemarks.DisplayMask = null;
            this.txtRemarks.ErrorIconOnLeft = false;
            this.txtRemarks.Location = new System.Drawing.Point(154, 421);
            this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtRemarks.MaskedDecimalDigits = 0;
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Required = false;
            this.txtRemarks.Size = new System.Drawing.Size(356, 69);
            this.txtRemarks.TabIndex = 26;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(22, 424);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(49, 13);
            this.lblRemarks.TabIndex = 132;
            this.lblRemarks.Text = "Remarks";
            // 
            // txtOrderTxt
            // 
            this.txtOrderTxt.BackColor = System.Drawing.SystemColors.Window;
            this.txtOrderTxt.DisplayMask = null;
            this.txtOrderTxt.ErrorIconOnLeft = false;
            this.txtOrderTxt.Location = new System.Drawing.Point(154, 374);
            this.txtOrderTxt.MaskColor = System.Drawing.Color.Yellow;
            this.txtOrderTxt.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtOrderTxt.MaskedDecimalDigits = 0;
            this.txtOrderTxt.Name = "txtOrderTxt";
            this.txtOrderTxt.Required = false;
            this.txtOrderTxt.Size = new System.Drawing.Size(356, 20);
            this.txtOrderTxt.TabIndex = 24;
            this.txtOrderTxt.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblOrderTxt
            // 
            this.lblOrderTxt.AutoSize = true;
            this.lblOrderTxt.Location = new System.Drawing.Point(22, 377);
            this.lblOrderTxt.Name = "lblOrderTxt";
            this.lblOrderTxt.Size = new System.Drawing.Size(47, 13);
            this.lblOrderTxt.TabIndex = 130;
            this.lblOrderTxt.Text = "Order txt";
            // 
            // lblPriceList
            // 
            this.lblPriceList.AutoSize = true;
            this.lblPriceList.Location = new System.Drawing.Point(22, 262);
            this.lblPriceList.Name = "lblPriceList";
            this.lblPriceList.Size = new System.Drawing.Size(47, 13);
            this.lblPriceList.TabIndex = 128;
            this.lblPriceList.Text = "PriceList";
            // 
            // txtWeb
            // 
            this.txtWeb.BackColor = System.Drawing.SystemColors.Window;
            this.txtWeb.DisplayMask = null;
            this.txtWeb.ErrorIconOnLeft = false;
            this.txtWeb.Location = new System.Drawing.Point(154, 167);
            this.txtWeb.MaskColor = System.Drawing.Color.Yellow;
            this.txtWeb.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtWeb.MaskedDecimalDigits = 0;
            this.txtWeb.Name = "txtWeb";
            this.txtWeb.Required = false;
            this.txtWeb.Size = new System.Drawing.Size(124, 20);
            this.txtWeb.TabIndex = 11;
            this.txtWeb.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblWeb
            // 
            this.lblWeb.AutoSize = true;
            this.lblWeb.Location = new System.Drawing.Point(22, 170);
            this.lblWeb.Name = "lblWeb";
            this.lblWeb.Size = new System.Drawing.Size(30, 13);
            this.lblWeb.TabIndex = 116;
            this.lblWeb.Text = "Web";
            // 
            // txtEmail
            // 
            this.txtEmail.BackColor = System.Drawing.SystemColors.Window;
            this.txtEmail.DisplayMask = null;
            this.txtEmail.ErrorIconOnLeft = false;
            this.txtEmail.Location = new System.Drawing.Point(386, 144);
            this.txtEmail.MaskColor = System.Drawing.Color.Yellow;
            this.txtEmail.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtEmail.MaskedDecimalDigits = 0;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Required = false;
            this.txtEmail.Size = new System.Drawing.Size(124, 20);
            this.txtEmail.TabIndex = 10;
            this.txtEmail.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(284, 147);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(32, 13);
            this.lblEmail.TabIndex = 115;
            this.lblEmail.Text = "Email";
            // 
            // txtFax
            // 
            this.txtFax.BackColor = System.Drawing.SystemColors.Window;
            this.txtFax.DisplayMask = null;
            this.txtFax.ErrorIconOnLeft = false;
            this.txtFax.Location = new System.Drawing.Point(154, 144);
            this.txtFax.MaskColor = System.Drawing.Color.Yellow;
            this.txtFax.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtFax.MaskedDecimalDigits = 0;
            this.txtFax.Name = "txtFax";
            this.txtFax.Required = false;
            this.txtFax.Size = new System.Drawing.Size(124, 20);
            this.txtFax.TabIndex = 9;
            this.txtFax.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblFax
            // 
            this.lblFax.AutoSize = true;
            this.lblFax.Location = new System.Drawing.Point(22, 147);
            this.lblFax.Name = "lblFax";
            this.lblFax.Size = new System.Drawing.Size(24, 13);
            this.lblFax.TabIndex = 113;
            this.lblFax.Text = "Fax";
            // 
            // txtTel2
            // 
            this.txtTel2.BackColor = System.Drawing.SystemColors.Window;
            this.txtTel2.DisplayMask = null;
            this.txtTel2.ErrorIconOnLeft = false;
            this.txtTel2.Location = new System.Drawing.Point(386, 121);
            this.txtTel2.MaskColor = System.Drawing.Color.Yellow;
            this.txtTel2.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtTel2.MaskedDecimalDigits = 0;
            this.txtTel2.Name = "txtTel2";
            this.txtTel2.Required = false;
            this.txtTel2.Size = new System.Drawing.Size(124, 20);
            this.txtTel2.TabIndex = 8;
            this.txtTel2.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblTel2
            // 
            this.lblTel2.AutoSize = true;
            this.lblTel2.Location = new System.Drawing.Point(283, 124);
            this.lblTel2.Name = "lblTel2";
            this.lblTel2.Size = new System.Drawing.Size(31, 13);
            this.lblTel2.TabIndex = 112;
            this.lblTel2.Text = "Tel 2";
            // 
            // txtTel1
            // 
            this.txtTel1.BackColor = System.Drawing.SystemColors.Window;
            this.txtTel1.DisplayMask = null;
            this.txtTel1.ErrorIconOnLeft = false;
            this.txtTel1.Location = new System.Drawing.Point(154, 121);
            this.txtTel1.MaskColor = System.Drawing.Color.Yellow;
            this.txtTel1.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtTel1.MaskedDecimalDigits = 0;
            this.txtTel1.Name = "txtTel1";
            this.txtTel1.Required = false;
            this.txtTel1.Size = new System.Drawing.Size(124, 20);
            this.txtTel1.TabIndex = 7;
            this.txtTel1.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblTel1
            // 
            this.lblTel1.AutoSize = true;
            this.lblTel1.Location = new System.Drawing.Point(22, 124);
            this.lblTel1.Name = "lblTel1";
            this.lblTel1.Size = new System.Drawing.Size(31, 13);
            this.lblTel1.TabIndex = 111;
            this.lblTel1.Text = "Tel 1";
            // 
            // txtPostOffice
            // 
            this.txtPostOffice.BackColor = System.Drawing.SystemColors.Window;
            this.txtPostOffice.DisplayMask = null;
            this.txtPostOffice.ErrorIconOnLeft = false;
            this.txtPostOffice.Location = new System.Drawing.Point(386, 98);
            this.txtPostOffice.MaskColor = System.Drawing.Color.Yellow;
            this.txtPostOffice.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtPostOffice.MaskedDecimalDigits = 0;
            this.txtPostOffice.Name = "txtPostOffice";
            this.txtPostOffice.Required = false;
            this.txtPostOffice.Size = new System.Drawing.Size(124, 20);
            this.txtPostOffice.TabIndex = 6;
            this.txtPostOffice.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblPostOffice
            // 
            this.lblPostOffice.AutoSize = true;
            this.lblPostOffice.Location = new System.Drawing.Point(283, 101);
            this.lblPostOffice.Name = "lblPostOffice";
            this.lblPostOffice.Size = new System.Drawing.Size(57, 13);
            this.lblPostOffice.TabIndex = 110;
            this.lblPostOffice.Text = "Post office";
            // 
            // lblPostNo
            // 
            this.lblPostNo.AutoSize = true;
            this.lblPostNo.Location = new System.Drawing.Point(22, 101);
            this.lblPostNo.Name = "lblPostNo";
            this.lblPostNo.Size = new System.Drawing.Size(45, 13);
            this.lblPostNo.TabIndex = 109;
            this.lblPostNo.Text = "Post No";
            // 
            // txtAddress2
            // 
            this.txtAddress2.BackColor = System.Drawing.SystemColors.Window;
            this.txtAddress2.DisplayMask = null;
            this.txtAddress2.ErrorIconOnLeft = false;
            this.txtAddress2.Location = new System.Drawing.Point(154, 75);
            this.txtAddress2.MaskColor = System.Drawing.Color.Yellow;
            this.txtAddress2.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtAddress2.MaskedDecimalDigits = 0;
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Required = false;
            this.txtAddress2.Size = new System.Drawing.Size(356, 20);
            this.txtAddress2.TabIndex = 4;
            this.txtAddress2.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblAddress2
            // 
            this.lblAddress2.AutoSize = true;
            this.lblAddress2.Location = new System.Drawing.Point(22, 78);
            this.lblAddress2.Name = "lblAddress2";
            this.lblAddress2.Size = new System.Drawing.Size(54, 13);
            this.lblAddress2.TabIndex = 108;
            this.lblAddress2.Text = "Address 2";
            // 
            // txtAddress1
            // 
            this.txtAddress1.BackColor = System.Drawing.SystemColors.Window;
            this.txtAddress1.DisplayMask = null;
            this.txtAddress1.ErrorIconOnLeft = false;
            this.txtAddress1.Location = new System.Drawing.Point(154, 52);
            this.txtAddress1.MaskColor = System.Drawing.Color.Yellow;
            this.txtAddress1.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtAddress1.MaskedDecimalDigits = 0;
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Required = false;
            this.txtAddress1.Size = new System.Drawing.Size(356, 20);
            this.txtAddress1.TabIndex = 3;
            this.txtAddress1.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblAddress1
            // 
            this.lblAddress1.AutoSize = true;
            this.lblAddress1.Location = new System.Drawing.Point(22, 55);
            this.lblAddress1.Name = "lblAddress1";
            this.lblAddress1.Size = new System.Drawing.Size(54, 13);
            this.lblAddress1.TabIndex = 107;
            this.lblAddress1.Text = "Address 1";
            // 
            // txtRefNo
            // 
            this.txtRefNo.BackColor = System.Drawing.Color.Yellow;
            this.txtRefNo.DisplayMask = null;
            this.txtRefNo.ErrorIconOnLeft = false;
            this.txtRefNo.Location = new System.Drawing.Point(154, 6);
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
            // lblRefNo
            // 
            this.lblRefNo.AutoSize = true;
            this.lblRefNo.Location = new System.Drawing.Point(22, 9);
            this.lblRefNo.Name = "lblRefNo";
            this.lblRefNo.Size = new System.Drawing.Size(44, 13);
            this.lblRefNo.TabIndex = 96;
            this.lblRefNo.Text = "Ref No.";
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.LightPink;
            this.txtName.DisplayMask = null;
            this.txtName.ErrorIconOnLeft = false;
            this.txtName.Location = new System.Drawing.Point(154, 29);
            this.txtName.MaskColor = System.Drawing.Color.Yellow;
            this.txtName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtName.MaskedDecimalDigits = 0;
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.Size = new System.Drawing.Size(356, 20);
            this.txtName.TabIndex = 2;
            this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(22, 32);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 93;
            this.lblName.Text = "Name";
            // 
            // txtState
            // 
            this.txtState.BackColor = System.Drawing.SystemColors.Window;
            this.txtState.DisplayMask = null;
            this.txtState.ErrorIconOnLeft = false;
            this.txtState.Location = new System.Drawing.Point(487, 98);
            this.txtState.MaskColor = System.Drawing.Color.Yellow;
            this.txtState.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtState.MaskedDecimalDigits = 0;
            this.txtState.MaxLength = 2;
            this.txtState.Name = "txtState";
            this.txtState.Required = false;
            this.txtState.Size = new System.Drawing.Size(23, 20);
            this.txtState.TabIndex = 156;
            this.txtState.Visible = false;
            this.txtState.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // tpSubprojects
            // 
            this.tpSubprojects.Controls.Add(this.projectsSelector);
            this.tpSubprojects.Location = new System.Drawing.Point(4, 22);
            this.tpSubprojects.Name = "tpSubprojects";
            this.tpSubprojects.Padding = new System.Windows.Forms.Padding(3);
            this.tpSubprojects.Size = new System.Drawing.Size(558, 513);
            this.tpSubprojects.TabIndex = 2;
            this.tpSubprojects.Text = "Subprojects";
            this.tpSubprojects.UseVisualStyleBackColor = true;
            // 
            // projectsSelector
            // 
            this.projectsSelector.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.projectsSelector.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.projectsSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectsSelector.FilterHeight = 42;
            this.projectsSelector.IsSelector = false;
            this.projectsSelector.LoadOnShow = false;
            this.projectsSelector.Location = new System.Drawing.Point(3, 3);
            this.projectsSelector.Name = "projectsSelector";
            this.projectsSelector.ObjectType = TelreTia.Common.Editors.Editors.Projects;
            this.projectsSelector.ParentObject = null;
            this.projectsSelector.QuickFilter = "";
            this.projectsSelector.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.projectsSelector.SelectedObjects = null;
            this.projectsSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.projectsSelector.ShowDeleted = false;
            this.projectsSelector.Size = new System.Drawing.Size(552, 507);
            this.projectsSelector.TabIndex = 69;
            // 
            // tpDetails
            // 
            this.tpDetails.Controls.Add(this.dgSubprojects);
            this.tpDetails.Controls.Add(this.lblSubprojects);
            this.tpDetails.Controls.Add(this.pbProject);
            this.tpDetails.Controls.Add(this.lblMU3);
            this.tpDetails.Controls.Add(this.lblMU4);
            this.tpDetails.Controls.Add(this.lblMU2);
            this.tpDetails.Controls.Add(this.lblMU1);
            this.tpDetails.Controls.Add(this.label1);
            this.tpDetails.Controls.Add(this.lblAverage);
            this.tpDetails.Controls.Add(this.lblDelivered);
            this.tpDetails.Controls.Add(this.txtLeft);
            this.tpDetails.Controls.Add(this.txtInProgress);
            this.tpDetails.Controls.Add(this.lblInProgress);
            this.tpDetails.Controls.Add(this.txtAverage);
            this.tpDetails.Controls.Add(this.txtWeighingsCount);
            this.tpDetails.Controls.Add(this.lblWeighingsCount);
            this.tpDetails.Controls.Add(this.txtMissing);
            this.tpDetails.Controls.Add(this.lblMissing);
            this.tpDetails.Controls.Add(this.txtDelivered);
            this.tpDetails.Controls.Add(this.txtOrdered);
            this.tpDetails.Controls.Add(this.lblOrdered);
            this.tpDetails.Location = new System.Drawing.Point(4, 22);
            this.tpDetails.Name = "tpDetails";
            this.tpDetails.Size = new System.Drawing.Size(558, 513);
            this.tpDetails.TabIndex = 1;
            this.tpDetails.Text = "Details";
            this.tpDetails.UseVisualStyleBackColor = true;
            // 
            // dgSubprojects
            // 
            this.dgSubprojects.AllowUserToAddRows = false;
            this.dgSubprojects.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.GhostWhite;
            this.dgSubprojects.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgSubprojects.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SunkenVertical;
            this.dgSubprojects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgSubprojects.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.RecordDeleted});
            this.dgSubprojects.Location = new System.Drawing.Point(11, 175);
            this.dgSubprojects.MultiSelect = false;
            this.dgSubprojects.Name = "dgSubprojects";
            this.dgSubprojects.RowHeadersVisible = false;
            this.dgSubprojects.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgSubprojects.RowTemplate.DefaultCellStyle.Format = "N0";
            this.dgSubprojects.RowTemplate.DefaultCellStyle.NullValue = null;
            this.dgSubprojects.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dgSubprojects.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
            this.dgSubprojects.RowTemplate.Height = 18;
            this.dgSubprojects.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgSubprojects.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgSubprojects.Size = new System.Drawing.Size(534, 321);
            this.dgSubprojects.TabIndex = 143;
            this.dgSubprojects.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgSubprojects_CellFormatting);
            this.dgSubprojects.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgSubprojects_CellPainting);
            // 
            // ID
            // 
            this.ID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ID.DataPropertyName = "ID";
            this.ID.Frozen = true;
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.Visible = false;
            this.ID.Width = 5;
            // 
            // RecordDeleted
            // 
            this.RecordDeleted.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.RecordDeleted.DataPropertyName = "RecordDeleted";
            this.RecordDeleted.Frozen = true;
            this.RecordDeleted.HeaderText = "RecordDeleted";
            this.RecordDeleted.Name = "RecordDeleted";
            this.RecordDeleted.Visible = false;
            this.RecordDeleted.Width = 5;
            // 
            // lblSubprojects
            // 
            this.lblSubprojects.AutoSize = true;
            this.lblSubprojects.Location = new System.Drawing.Point(9, 150);
            this.lblSubprojects.Name = "lblSubprojects";
            this.lblSubprojects.Size = new System.Drawing.Size(63, 13);
            this.lblSubprojects.TabIndex = 142;
            this.lblSubprojects.Text = "Subprojects";
            // 
            // pbProject
            // 
            this.pbProject.Location = new System.Drawing.Point(11, 119);
            this.pbProject.Name = "pbProject";
            this.pbProject.Size = new System.Drawing.Size(534, 18);
            this.pbProject.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbProject.TabIndex = 140;
            // 
            // lblMU3
            // 
            this.lblMU3.AutoSize = true;
            this.lblMU3.Location = new System.Drawing.Point(501, 40);
            this.lblMU3.Name = "lblMU3";
            this.lblMU3.Size = new System.Drawing.Size(30, 13);
            this.lblMU3.TabIndex = 139;
            this.lblMU3.Text = "[MU]";
            // 
            // lblMU4
            // 
            this.lblMU4.AutoSize = true;
            this.lblMU4.Location = new System.Drawing.Point(501, 63);
            this.lblMU4.Name = "lblMU4";
            this.lblMU4.Size = new System.Drawing.Size(30, 13);
            this.lblMU4.TabIndex = 138;
            this.lblMU4.Text = "[MU]";
            // 
            // lblMU2
            // 
            this.lblMU2.AutoSize = true;
            this.lblMU2.Location = new System.Drawing.Point(218, 40);
            this.lblMU2.Name = "lblMU2";
            this.lblMU2.Size = new System.Drawing.Size(30, 13);
            this.lblMU2.TabIndex = 137;
            this.lblMU2.Text = "[MU]";
            // 
            // lblMU1
            // 
            this.lblMU1.AutoSize = true;
            this.lblMU1.Location = new System.Drawing.Point(218, 17);
            this.lblMU1.Name = "lblMU1";
            this.lblMU1.Size = new System.Drawing.Size(30, 13);
            this.lblMU1.TabIndex = 136;
            this.lblMU1.Text = "[MU]";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(313, 86);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 117;
            this.label1.Text = "Weighings left";
            // 
            // lblAverage
            // 
            this.lblAverage.AutoSize = true;
            this.lblAverage.Location = new System.Drawing.Point(313, 63);
            this.lblAverage.Name = "lblAverage";
            this.lblAverage.Size = new System.Drawing.Size(47, 13);
            this.lblAverage.TabIndex = 116;
            this.lblAverage.Text = "Average";
            // 
            // lblDelivered
            // 
            this.lblDelivered.AutoSize = true;
            this.lblDelivered.Location = new System.Drawing.Point(9, 40);
            this.lblDelivered.Name = "lblDelivered";
            this.lblDelivered.Size = new System.Drawing.Size(52, 13);
            this.lblDelivered.TabIndex = 115;
            this.lblDelivered.Text = "Delivered";
            // 
            // txtLeft
            // 
            this.txtLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLeft.BackColor = System.Drawing.SystemColors.Window;
            this.txtLeft.DisplayMask = null;
            this.txtLeft.ErrorIconOnLeft = false;
            this.txtLeft.Location = new System.Drawing.Point(409, 83);
            this.txtLeft.MaskColor = System.Drawing.Color.Yellow;
            this.txtLeft.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtLeft.MaskedDecimalDigits = 2;
            this.txtLeft.Name = "txtLeft";
            this.txtLeft.ReadOnly = true;
            this.txtLeft.Required = false;
            this.txtLeft.Size = new System.Drawing.Size(90, 20);
            this.txtLeft.TabIndex = 114;
            this.txtLeft.TabStop = false;
            this.txtLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtInProgress
            // 
            this.txtInProgress.BackColor = System.Drawing.SystemColors.Window;
            this.txtInProgress.DisplayMask = null;
            this.txtInProgress.ErrorIconOnLeft = false;
            this.txtInProgress.Location = new System.Drawing.Point(116, 83);
            this.txtInProgress.MaskColor = System.Drawing.Color.Yellow;
            this.txtInProgress.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtInProgress.MaskedDecimalDigits = 0;
            this.txtInProgress.Name = "txtInProgress";
            this.txtInProgress.ReadOnly = true;
            this.txtInProgress.Required = false;
            this.txtInProgress.Size = new System.Drawing.Size(96, 20);
            this.txtInProgress.TabIndex = 112;
            this.txtInProgress.TabStop = false;
            this.txtInProgress.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblInProgress
            // 
            this.lblInProgress.AutoSize = true;
            this.lblInProgress.Location = new System.Drawing.Point(9, 86);
            this.lblInProgress.Name = "lblInProgress";
            this.lblInProgress.Size = new System.Drawing.Size(59, 13);
            this.lblInProgress.TabIndex = 113;
            this.lblInProgress.Text = "In progress";
            // 
            // txtAverage
            // 
            this.txtAverage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAverage.BackColor = System.Drawing.SystemColors.Window;
            this.txtAverage.DisplayMask = null;
            this.txtAverage.ErrorIconOnLeft = false;
            this.txtAverage.Location = new System.Drawing.Point(409, 60);
            this.txtAverage.MaskColor = System.Drawing.Color.Yellow;
            this.txtAverage.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtAverage.MaskedDecimalDigits = 2;
            this.txtAverage.Name = "txtAverage";
            this.txtAverage.ReadOnly = true;
            this.txtAverage.Required = false;
            this.txtAverage.Size = new System.Drawing.Size(90, 20);
            this.txtAverage.TabIndex = 111;
            this.txtAverage.TabStop = false;
            this.txtAverage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtWeighingsCount
            // 
            this.txtWeighingsCount.BackColor = System.Drawing.SystemColors.Window;
            this.txtWeighingsCount.DisplayMask = null;
            this.txtWeighingsCount.ErrorIconOnLeft = false;
            this.txtWeighingsCount.Location = new System.Drawing.Point(116, 60);
            this.txtWeighingsCount.MaskColor = System.Drawing.Color.Yellow;
            this.txtWeighingsCount.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtWeighingsCount.MaskedDecimalDigits = 0;
            this.txtWeighingsCount.Name = "txtWeighingsCount";
            this.txtWeighingsCount.ReadOnly = true;
            this.txtWeighingsCount.Required = false;
            this.txtWeighingsCount.Size = new System.Drawing.Size(96, 20);
            this.txtWeighingsCount.TabIndex = 109;
            this.txtWeighingsCount.TabStop = false;
            this.txtWeighingsCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblWeighingsCount
            // 
            this.lblWeighingsCount.AutoSize = true;
            this.lblWeighingsCount.Location = new System.Drawing.Point(8, 63);
            this.lblWeighingsCount.Name = "lblWeighingsCount";
            this.lblWeighingsCount.Size = new System.Drawing.Size(87, 13);
            this.lblWeighingsCount.TabIndex = 110;
            this.lblWeighingsCount.Text = "Weighings count";
            // 
            // txtMissing
            // 
            this.txtMissing.BackColor = System.Drawing.SystemColors.Window;
            this.txtMissing.DisplayMask = null;
            this.txtMissing.ErrorIconOnLeft = false;
            this.txtMissing.Location = new System.Drawing.Point(409, 37);
            this.txtMissing.MaskColor = System.Drawing.Color.Yellow;
            this.txtMissing.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtMissing.MaskedDecimalDigits = 2;
            this.txtMissing.Name = "txtMissing";
            this.txtMissing.ReadOnly = true;
            this.txtMissing.Required = false;
            this.txtMissing.Size = new System.Drawing.Size(90, 20);
            this.txtMissing.TabIndex = 107;
            this.txtMissing.TabStop = false;
            this.txtMissing.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMissing
            // 
            this.lblMissing.AutoSize = true;
            this.lblMissing.Location = new System.Drawing.Point(313, 40);
            this.lblMissing.Name = "lblMissing";
            this.lblMissing.Size = new System.Drawing.Size(60, 13);
            this.lblMissing.TabIndex = 108;
            this.lblMissing.Text = "Still missing";
            // 
            // txtDelivered
            // 
            this.txtDelivered.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDelivered.BackColor = System.Drawing.SystemColors.Window;
            this.txtDelivered.DisplayMask = null;
            this.txtDelivered.ErrorIconOnLeft = false;
            this.txtDelivered.Location = new System.Drawing.Point(116, 37);
            this.txtDelivered.MaskColor = System.Drawing.Color.Yellow;
            this.txtDelivered.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtDelivered.MaskedDecimalDigits = 2;
            this.txtDelivered.Name = "txtDelivered";
            this.txtDelivered.ReadOnly = true;
            this.txtDelivered.Required = false;
            this.txtDelivered.Size = new System.Drawing.Size(96, 20);
            this.txtDelivered.TabIndex = 106;
            this.txtDelivered.TabStop = false;
            this.txtDelivered.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtOrdered
            // 
            this.txtOrdered.BackColor = System.Drawing.SystemColors.Window;
            this.txtOrdered.DisplayMask = null;
            this.txtOrdered.ErrorIconOnLeft = false;
            this.txtOrdered.Location = new System.Drawing.Point(116, 14);
            this.txtOrdered.MaskColor = System.Drawing.Color.Yellow;
            this.txtOrdered.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtOrdered.MaskedDecimalDigits = 2;
            this.txtOrdered.Name = "txtOrdered";
            this.txtOrdered.ReadOnly = true;
            this.txtOrdered.Required = false;
            this.txtOrdered.Size = new System.Drawing.Size(96, 20);
            this.txtOrdered.TabIndex = 104;
            this.txtOrdered.TabStop = false;
            this.txtOrdered.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblOrdered
            // 
            this.lblOrdered.AutoSize = true;
            this.lblOrdered.Location = new System.Drawing.Point(8, 17);
            this.lblOrdered.Name = "lblOrdered";
            this.lblOrdered.Size = new System.Drawing.Size(45, 13);
            this.lblOrdered.TabIndex = 105;
            this.lblOrdered.Text = "Ordered";
            // 
            // tpTransport
            // 
            this.tpTransport.Controls.Add(this.projectVehicleTypesList);
            this.tpTransport.Controls.Add(this.lblVehicleTypesDefinition);
            this.tpTransport.Controls.Add(this.projectProductsTransportList);
            this.tpTransport.Controls.Add(this.lblProductsDefinition);
            this.tpTransport.Controls.Add(this.projectDepartmentsTransportList);
            this.tpTransport.Controls.Add(this.lblDepartmentDefinition);
            this.tpTransport.Location = new System.Drawing.Point(4, 22);
            this.tpTransport.Name = "tpTransport";
            this.tpTransport.Size = new System.Drawing.Size(558, 513);
            this.tpTransport.TabIndex = 4;
            this.tpTransport.Text = "Transport";
            this.tpTransport.UseVisualStyleBackColor = true;
            // 
            // projectVehicleTypesList
            // 
            this.projectVehicleTypesList.AllowUserToAddRows = false;
            this.projectVehicleTypesList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.GhostWhite;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.projectVehicleTypesList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.projectVehicleTypesList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.projectVehicleTypesList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SunkenVertical;
            this.projectVehicleTypesList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.DodgerBlue;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.projectVehicleTypesList.DefaultCellStyle = dataGridViewCellStyle3;
            this.projectVehicleTypesList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.projectVehicleTypesList.Location = new System.Drawing.Point(21, 405);
            this.projectVehicleTypesList.MultiSelect = false;
            this.projectVehicleTypesList.Name = "projectVehicleTypesList";
            this.projectVehicleTypesList.RowHeadersVisible = false;
            this.projectVehicleTypesList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.projectVehicleTypesList.RowTemplate.DefaultCellStyle.Format = "N0";
            this.projectVehicleTypesList.RowTemplate.DefaultCellStyle.NullValue = null;
            this.projectVehicleTypesList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.projectVehicleTypesList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.projectVehicleTypesList.RowTemplate.Height = 18;
            this.projectVehicleTypesList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.projectVehicleTypesList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.projectVehicleTypesList.Size = new System.Drawing.Size(517, 92);
            this.projectVehicleTypesList.TabIndex = 111;
            this.projectVehicleTypesList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.projectVehicleTypesList_CellClick);
            this.projectVehicleTypesList.RowValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.projectVehicleTypesList_RowValidated);
            // 
            // lblVehicleTypesDefinition
            // 
            this.lblVehicleTypesDefinition.AutoSize = true;
            this.lblVehicleTypesDefinition.Location = new System.Drawing.Point(18, 387);
            this.lblVehicleTypesDefinition.Name = "lblVehicleTypesDefinition";
            this.lblVehicleTypesDefinition.Size = new System.Drawing.Size(220, 13);
            this.lblVehicleTypesDefinition.TabIndex = 110;
            this.lblVehicleTypesDefinition.Text = "Transport / services / vehicle types definition";
            // 
            // projectProductsTransportList
            // 
            this.projectProductsTransportList.AllowUserToAddRows = false;
            this.projectProductsTransportList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.GhostWhite;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.projectProductsTransportList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.projectProductsTransportList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.projectProductsTransportList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SunkenVertical;
            this.projectProductsTransportList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.DodgerBlue;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.projectProductsTransportList.DefaultCellStyle = dataGridViewCellStyle5;
            this.projectProductsTransportList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.projectProductsTransportList.Location = new System.Drawing.Point(21, 244);
            this.projectProductsTransportList.MultiSelect = false;
            this.projectProductsTransportList.Name = "projectProductsTransportList";
            this.projectProductsTransportList.RowHeadersVisible = false;
            this.projectProductsTransportList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.projectProductsTransportList.RowTemplate.DefaultCellStyle.Format = "N0";
            this.projectProductsTransportList.RowTemplate.DefaultCellStyle.NullValue = null;
            this.projectProductsTransportList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.projectProductsTransportList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.projectProductsTransportList.RowTemplate.Height = 18;
            this.projectProductsTransportList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.projectProductsTransportList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.projectProductsTransportList.Size = new System.Drawing.Size(517, 135);
            this.projectProductsTransportList.TabIndex = 109;
            this.projectProductsTransportList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.projectProductsTransportList_CellClick);
            this.projectProductsTransportList.RowValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.projectProductsTransportList_RowValidated);
            // 
            // lblProductsDefinition
            // 
            this.lblProductsDefinition.AutoSize = true;
            this.lblProductsDefinition.Location = new System.Drawing.Point(18, 225);
            this.lblProductsDefinition.Name = "lblProductsDefinition";
            this.lblProductsDefinition.Size = new System.Drawing.Size(147, 13);
            this.lblProductsDefinition.TabIndex = 108;
            this.lblProductsDefinition.Text = "Transport / services definition";
            // 
            // projectDepartmentsTransportList
            // 
            this.projectDepartmentsTransportList.AllowUserToAddRows = false;
            this.projectDepartmentsTransportList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.GhostWhite;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            this.projectDepartmentsTransportList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle6;
            this.projectDepartmentsTransportList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.projectDepartmentsTransportList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SunkenVertical;
            this.projectDepartmentsTransportList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.DodgerBlue;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.projectDepartmentsTransportList.DefaultCellStyle = dataGridViewCellStyle7;
            this.projectDepartmentsTransportList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.projectDepartmentsTransportList.Location = new System.Drawing.Point(21, 27);
            this.projectDepartmentsTransportList.MultiSelect = false;
            this.projectDepartmentsTransportList.Name = "projectDepartmentsTransportList";
            this.projectDepartmentsTransportList.RowHeadersVisible = false;
            this.projectDepartmentsTransportList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.projectDepartmentsTransportList.RowTemplate.DefaultCellStyle.Format = "N0";
            this.projectDepartmentsTransportList.RowTemplate.DefaultCellStyle.NullValue = null;
            this.projectDepartmentsTransportList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.projectDepartmentsTransportList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.projectDepartmentsTransportList.RowTemplate.Height = 18;
            this.projectDepartmentsTransportList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.projectDepartmentsTransportList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.projectDepartmentsTransportList.Size = new System.Drawing.Size(517, 191);
            this.projectDepartmentsTransportList.TabIndex = 107;
            this.projectDepartmentsTransportList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.projectDepartmentsTransportList_CellClick);
            this.projectDepartmentsTransportList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.projectDepartmentsTransportList_CellValueChanged);
            this.projectDepartmentsTransportList.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.projectDepartmentsTransportList_EditingControlShowing);
            // 
            // lblDepartmentDefinition
            // 
            this.lblDepartmentDefinition.AutoSize = true;
            this.lblDepartmentDefinition.Location = new System.Drawing.Point(18, 9);
            this.lblDepartmentDefinition.Name = "lblDepartmentDefinition";
            this.lblDepartmentDefinition.Size = new System.Drawing.Size(107, 13);
            this.lblDepartmentDefinition.TabIndex = 106;
            this.lblDepartmentDefinition.Text = "Department definition";
            // 
            // tpPriceLists
            // 
            this.tpPriceLists.Controls.Add(this.projectDepartmentsPriceListsList);
            this.tpPriceLists.Controls.Add(this.lblDepartmentDefinition1);
            this.tpPriceLists.Location = new System.Drawing.Point(4, 22);
            this.tpPriceLists.Name = "tpPriceLists";
            this.tpPriceLists.Size = new System.Drawing.Size(558, 513);
            this.tpPriceLists.TabIndex = 5;
            this.tpPriceLists.Text = "Price lists";
            this.tpPriceLists.UseVisualStyleBackColor = true;
            // 
            // projectDepartmentsPriceListsList
            // 
            this.projectDepartmentsPriceListsList.AllowUserToAddRows = false;
            this.projectDepartmentsPriceListsList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.GhostWhite;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.Black;
            this.projectDepartmentsPriceListsList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle8;
            this.projectDepartmentsPriceListsList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.projectDepartmentsPriceListsList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SunkenVertical;
            this.projectDepartmentsPriceListsList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.DodgerBlue;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.projectDepartmentsPriceListsList.DefaultCellStyle = dataGridViewCellStyle9;
            this.projectDepartmentsPriceListsList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.projectDepartmentsPriceListsList.Location = new System.Drawing.Point(21, 27);
            this.projectDepartmentsPriceListsList.MultiSelect = false;
            this.projectDepartmentsPriceListsList.Name = "projectDepartmentsPriceListsList";
            this.projectDepartmentsPriceListsList.RowHeadersVisible = false;
            this.projectDepartmentsPriceListsList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.projectDepartmentsPriceListsList.RowTemplate.DefaultCellStyle.Format = "N0";
            this.projectDepartmentsPriceListsList.RowTemplate.DefaultCellStyle.NullValue = null;
            this.projectDepartmentsPriceListsList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.projectDepartmentsPriceListsList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.projectDepartmentsPriceListsList.RowTemplate.Height = 18;
            this.projectDepartmentsPriceListsList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.projectDepartmentsPriceListsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.projectDepartmentsPriceListsList.Size = new System.Drawing.Size(517, 191);
            this.projectDepartmentsPriceListsList.TabIndex = 109;
            this.projectDepartmentsPriceListsList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.projectDepartmentsPriceListsList_CellValueChanged);
            // 
            // lblDepartmentDefinition1
            // 
            this.lblDepartmentDefinition1.AutoSize = true;
            this.lblDepartmentDefinition1.Location = new System.Drawing.Point(18, 9);
            this.lblDepartmentDefinition1.Name = "lblDepartmentDefinition1";
            this.lblDepartmentDefinition1.Size = new System.Drawing.Size(107, 13);
            this.lblDepartmentDefinition1.TabIndex = 108;
            this.lblDepartmentDefinition1.Text = "Department definition";
            // 
            // tpRestrictions
            // 
            this.tpRestrictions.Controls.Add(this.departementProjectRestrictionsList);
            this.tpRestrictions.Location = new System.Drawing.Point(4, 22);
            this.tpRestrictions.Name = "tpRestrictions";
            this.tpRestrictions.Padding = new System.Windows.Forms.Padding(3);
            this.tpRestrictions.Size = new System.Drawing.Size(558, 513);
            this.tpRestrictions.TabIndex = 6;
            this.tpRestrictions.Text = "Restrictions";
            this.tpRestrictions.UseVisualStyleBackColor = true;
            // 
            // departementProjectRestrictionsList
            // 
            this.departementProjectRestrictionsList.AllowUserToAddRows = false;
            this.departementProjectRestrictionsList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.GhostWhite;
            this.departementProjectRestrictionsList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle10;
            this.departementProjectRestrictionsList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SunkenVertical;
            this.departementProjectRestrictionsList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.departementProjectRestrictionsList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IDr,
            this.RecordDeletedr});
            this.departementProjectRestrictionsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.departementProjectRestrictionsList.Location = new System.Drawing.Point(3, 3);
            this.departementProjectRestrictionsList.MultiSelect = false;
            this.departementProjectRestrictionsList.Name = "departementProjectRestrictionsList";
            this.departementProjectRestrictionsList.RowHeadersVisible = false;
            this.departementProjectRestrictionsList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.departementProjectRestrictionsList.RowTemplate.DefaultCellStyle.Format = "N0";
            this.departementProjectRestrictionsList.RowTemplate.DefaultCellStyle.NullValue = null;
            this.departementProjectRestrictionsList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.departementProjectRestrictionsList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
            this.departementProjectRestrictionsList.RowTemplate.Height = 18;
            this.departementProjectRestrictionsList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.departementProjectRestrictionsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.departementProjectRestrictionsList.Size = new System.Drawing.Size(552, 507);
            this.departementProjectRestrictionsList.TabIndex = 8;
            this.departementProjectRestrictionsList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.departementProjectRestrictionsList_CellValueChanged);
            // 
            // IDr
            // 
            this.IDr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.IDr.DataPropertyName = "ID";
            this.IDr.Frozen = true;
            this.IDr.HeaderText = "ID";
            this.IDr.Name = "IDr";
            this.IDr.Visible = false;
            this.IDr.Width = 5;
            // 
            // RecordDeletedr
            // 
            this.RecordDeletedr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.RecordDeletedr.DataPropertyName = "RecordDeleted";
            this.RecordDeletedr.Frozen = true;
            this.RecordDeletedr.HeaderText = "RecordDeleted";
            this.RecordDeletedr.Name = "RecordDeletedr";
            this.RecordDeletedr.Visible = false;
            this.RecordDeletedr.Width = 5;
            // 
            // tpAttachments
            // 
            this.tpAttachments.Controls.Add(this.attachmentsSelector);
            this.tpAttachments.Location = new System.Drawing.Point(4, 22);
            this.tpAttachments.Name = "tpAttachments";
            this.tpAttachments.Padding = new System.Windows.Forms.Padding(3);
            this.tpAttachments.Size = new System.Drawing.Size(558, 513);
            this.tpAttachments.TabIndex = 3;
            this.tpAttachments.Text = "Attachments";
            this.tpAttachments.UseVisualStyleBackColor = true;
            // 
            // attachmentsSelector
            // 
            this.attachmentsSelector.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.attachmentsSelector.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.attachmentsSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attachmentsSelector.FilterHeight = 42;
            this.attachmentsSelector.IsSelector = false;
            this.attachmentsSelector.LoadOnShow = false;
            this.attachmentsSelector.Location = new System.Drawing.Point(3, 3);
            this.attachmentsSelector.Name = "attachmentsSelector";
            this.attachmentsSelector.ObjectType = TelreTia.Common.Editors.Editors.Media;
            this.attachmentsSelector.ParentObject = null;
            this.attachmentsSelector.QuickFilter = "";
            this.attachmentsSelector.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.attachmentsSelector.SelectedObjects = null;
            this.attachmentsSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.attachmentsSelector.ShowDeleted = false;
            this.attachmentsSelector.Size = new System.Drawing.Size(552, 507);
            this.attachmentsSelector.TabIndex = 72;
            // 
            // tpFilters
            // 
            this.tpFilters.Controls.Add(this.btnDelete);
            this.tpFilters.Controls.Add(this.btnProducts);
            this.tpFilters.Controls.Add(this.projectsFilterList);
            this.tpFilters.Location = new System.Drawing.Point(4, 22);
            this.tpFilters.Name = "tpFilters";
            this.tpFilters.Padding = new System.Windows.Forms.Padding(3);
            this.tpFilters.Size = new System.Drawing.Size(558, 513);
            this.tpFilters.TabIndex = 7;
            this.tpFilters.Text = "tabPage1";
            this.tpFilters.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.Location = new System.Drawing.Point(474, 14);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(63, 44);
            this.btnDelete.TabIndex = 116;
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnProducts
            // 
            this.btnProducts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnProducts.Image = ((System.Drawing.Image)(resources.GetObject("btnProducts.Image")));
            this.btnProducts.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnProducts.Location = new System.Drawing.Point(19, 14);
            this.btnProducts.Name = "btnProducts";
            this.btnProducts.Size = new System.Drawing.Size(101, 44);
            this.btnProducts.TabIndex = 115;
            this.btnProducts.Text = "Products";
            this.btnProducts.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnProducts.UseVisualStyleBackColor = true;
            this.btnProducts.Click += new System.EventHandler(this.btnProducts_Click);
            // 
            // projectsFilterList
            // 
            this.projectsFilterList.AllowUserToAddRows = false;
            this.projectsFilterList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.GhostWhite;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.Color.Black;
            this.projectsFilterList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle11;
            this.projectsFilterList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.projectsFilterList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SunkenVertical;
            this.projectsFilterList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.Color.DodgerBlue;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.projectsFilterList.DefaultCellStyle = dataGridViewCellStyle12;
            this.projectsFilterList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.projectsFilterList.Location = new System.Drawing.Point(19, 64);
            this.projectsFilterList.MultiSelect = false;
            this.projectsFilterList.Name = "projectsFilterList";
            this.projectsFilterList.RowHeadersVisible = false;
            this.projectsFilterList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.projectsFilterList.RowTemplate.DefaultCellStyle.Format = "N0";
            this.projectsFilterList.RowTemplate.DefaultCellStyle.NullValue = null;
            this.projectsFilterList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.projectsFilterList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.projectsFilterList.RowTemplate.Height = 18;
            this.projectsFilterList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.projectsFilterList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.projectsFilterList.Size = new System.Drawing.Size(518, 431);
            this.projectsFilterList.TabIndex = 114;
            this.projectsFilterList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.projectsFilterList_CellClick);
            // 
            // ProjectEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tabControl2);
            this.Name = "ProjectEditorControl";
            this.Size = new System.Drawing.Size(566, 539);
            this.ObjectSaved += new System.EventHandler(this.ProjectEditorControl_ObjectSaved);
            this.tabControl2.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tpSubprojects.ResumeLayout(false);
            this.tpDetails.ResumeLayout(false);
            this.tpDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSubprojects)).EndInit();
            this.tpTransport.ResumeLayout(false);
            this.tpTransport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.projectVehicleTypesList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectProductsTransportList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectDepartmentsTransportList)).EndInit();
            this.tpPriceLists.ResumeLayout(false);
            this.tpPriceLists.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.projectDepartmentsPriceListsList)).EndInit();
            this.tpRestrictions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.departementProjectRestrictionsList)).EndInit();
            this.tpAttachments.ResumeLayout(false);
            this.tpFilters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.projectsFilterList)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

    }
}
