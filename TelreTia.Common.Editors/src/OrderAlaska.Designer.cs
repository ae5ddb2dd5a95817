namespace TelreTia.Common.Editors
{
    public partial class OrderAlaska : System.Windows.Forms.UserControl, IUICustomize
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pnlSynevel = new System.Windows.Forms.Panel();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            panel1 = new System.Windows.Forms.Panel();
            cmbTireSizeMU = new System.Windows.Forms.ComboBox();
            tableLayoutPanel22 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel20 = new System.Windows.Forms.TableLayoutPanel();
            txtVehicleHeight = new System.Windows.Forms.TextBox();
            lblOverallLength = new System.Windows.Forms.Label();
            txtOverallLength = new TelreTia.Common.UIControls.InputTextBox();
            lblOverallWidth = new System.Windows.Forms.Label();
            lblVehicleHeight = new System.Windows.Forms.Label();
            txtOverallWidth = new TelreTia.Common.UIControls.InputTextBox();
            txtInnerLength = new TelreTia.Common.UIControls.InputTextBox();
            lblInnerLength = new System.Windows.Forms.Label();
            tableLayoutPanel21 = new System.Windows.Forms.TableLayoutPanel();
            lblCitation1 = new System.Windows.Forms.Label();
            lblCitation2 = new System.Windows.Forms.Label();
            txtCitation1 = new TelreTia.Common.UIControls.InputTextBox();
            txtCitation2 = new TelreTia.Common.UIControls.InputTextBox();
            lblViolation1 = new System.Windows.Forms.Label();
            lblViolation2 = new System.Windows.Forms.Label();
            txtViolation2 = new TelreTia.Common.UIControls.InputTextBox();
            txtViolation1 = new TelreTia.Common.UIControls.InputTextBox();
            flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            txtTireSize1 = new TelreTia.Common.UIControls.InputTextBox();
            txtTireSize2 = new TelreTia.Common.UIControls.InputTextBox();
            txtTireSize3 = new TelreTia.Common.UIControls.InputTextBox();
            txtTireSize4 = new TelreTia.Common.UIControls.InputTextBox();
            txtTireSize5 = new TelreTia.Common.UIControls.InputTextBox();
            txtTireSize6 = new TelreTia.Common.UIControls.InputTextBox();
            txtTireSize7 = new TelreTia.Common.UIControls.InputTextBox();
            txtTireSize8 = new TelreTia.Common.UIControls.InputTextBox();
            txtTireSize9 = new TelreTia.Common.UIControls.InputTextBox();
            txtTireSize10 = new TelreTia.Common.UIControls.InputTextBox();
            txtTireSize11 = new TelreTia.Common.UIControls.InputTextBox();
            txtTireSize12 = new TelreTia.Common.UIControls.InputTextBox();
            txtTireSize13 = new TelreTia.Common.UIControls.InputTextBox();
            txtTireSize14 = new TelreTia.Common.UIControls.InputTextBox();
            txtTireSize15 = new TelreTia.Common.UIControls.InputTextBox();
            txtTireSize16 = new TelreTia.Common.UIControls.InputTextBox();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            txtAxleSpace1 = new TelreTia.Common.UIControls.InputTextBox();
            txtAxleSpace2 = new TelreTia.Common.UIControls.InputTextBox();
            txtAxleSpace3 = new TelreTia.Common.UIControls.InputTextBox();
            txtAxleSpace4 = new TelreTia.Common.UIControls.InputTextBox();
            txtAxleSpace5 = new TelreTia.Common.UIControls.InputTextBox();
            txtAxleSpace6 = new TelreTia.Common.UIControls.InputTextBox();
            txtAxleSpace7 = new TelreTia.Common.UIControls.InputTextBox();
            txtAxleSpace8 = new TelreTia.Common.UIControls.InputTextBox();
            txtAxleSpace9 = new TelreTia.Common.UIControls.InputTextBox();
            txtAxleSpace10 = new TelreTia.Common.UIControls.InputTextBox();
            txtAxleSpace11 = new TelreTia.Common.UIControls.InputTextBox();
            txtAxleSpace12 = new TelreTia.Common.UIControls.InputTextBox();
            txtAxleSpace13 = new TelreTia.Common.UIControls.InputTextBox();
            txtAxleSpace14 = new TelreTia.Common.UIControls.InputTextBox();
            txtAxleSpace15 = new TelreTia.Common.UIControls.InputTextBox();
            txtAxleSpace16 = new TelreTia.Common.UIControls.InputTextBox();
            lblTotalSpacing = new System.Windows.Forms.Label();
            tableLayoutPanel19 = new System.Windows.Forms.TableLayoutPanel();
            panel4 = new System.Windows.Forms.Panel();
            dtpLastInspectionDate = new System.Windows.Forms.DateTimePicker();
            tableLayoutPanel16 = new System.Windows.Forms.TableLayoutPanel();
            chkCorrected = new System.Windows.Forms.CheckBox();
            chkReweighed = new System.Windows.Forms.CheckBox();
            chkMeasured = new System.Windows.Forms.CheckBox();
            chkStopMovement = new System.Windows.Forms.CheckBox();
            lblLastInspection = new System.Windows.Forms.Label();
            tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
            lblPermitNumber = new System.Windows.Forms.Label();
            txtPermitNbr = new TelreTia.Common.UIControls.InputTextBox();
            btnSendToPermitsOffice = new System.Windows.Forms.Button();
            panel5 = new System.Windows.Forms.Panel();
            tableLayoutPanel18 = new System.Windows.Forms.TableLayoutPanel();
            chkOutofService = new System.Windows.Forms.CheckBox();
            tableLayoutPanel17 = new System.Windows.Forms.TableLayoutPanel();
            chkOverweight = new System.Windows.Forms.CheckBox();
            label11 = new System.Windows.Forms.Label();
            txtOverweight = new TelreTia.Common.UIControls.InputTextBox();
            chkShifted = new System.Windows.Forms.CheckBox();
            label12 = new System.Windows.Forms.Label();
            txtShifted = new TelreTia.Common.UIControls.InputTextBox();
            chkOffloaded = new System.Windows.Forms.CheckBox();
            label13 = new System.Windows.Forms.Label();
            txtOffloaded = new TelreTia.Common.UIControls.InputTextBox();
            tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            panel2 = new System.Windows.Forms.Panel();
            tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            lblPlateNumber = new System.Windows.Forms.Label();
            txtPlateNumber = new TelreTia.Common.UIControls.InputTextBox();
            cmbState = new TelreTia.Common.UIControls.ACComboBox();
            tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            lblDOTNumber = new System.Windows.Forms.Label();
            txtDOTNumber = new TelreTia.Common.UIControls.InputTextBox();
            lblCompanyName = new System.Windows.Forms.Label();
            txtCompanyName = new TelreTia.Common.UIControls.InputTextBox();
            txtComments = new TelreTia.Common.UIControls.InputTextBox();
            lblComments = new System.Windows.Forms.Label();
            tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            lblClass = new System.Windows.Forms.Label();
            txtClass = new TelreTia.Common.UIControls.InputTextBox();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            label16 = new System.Windows.Forms.Label();
            cmbInterstate = new TelreTia.Common.UIControls.ACComboBox();
            chkEmpty = new System.Windows.Forms.CheckBox();
            chkNoPlate = new System.Windows.Forms.CheckBox();
            lblVehicleForm = new System.Windows.Forms.Label();
            panel3 = new System.Windows.Forms.Panel();
            tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            lblTotalWeight = new System.Windows.Forms.Label();
            txtTotalWeight = new TelreTia.Common.UIControls.InputTextBox();
            lblUnit = new System.Windows.Forms.Label();
            btnClearWeights = new System.Windows.Forms.Button();
            tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            lblSubtotal1 = new System.Windows.Forms.Label();
            txtSubtotal1 = new TelreTia.Common.UIControls.InputTextBox();
            label9 = new System.Windows.Forms.Label();
            txtSubtotal2 = new TelreTia.Common.UIControls.InputTextBox();
            label10 = new System.Windows.Forms.Label();
            txtSubtotal3 = new TelreTia.Common.UIControls.InputTextBox();
            tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            groupBox7 = new System.Windows.Forms.GroupBox();
            btnScaleGroup2 = new System.Windows.Forms.Button();
            tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            btn6c = new System.Windows.Forms.Button();
            label3 = new System.Windows.Forms.Label();
            txtAxle4 = new TelreTia.Common.UIControls.InputTextBox();
            btn6b = new System.Windows.Forms.Button();
            btn4a = new System.Windows.Forms.Button();
            btn6a = new System.Windows.Forms.Button();
            label5 = new System.Windows.Forms.Label();
            txtAxle6 = new TelreTia.Common.UIControls.InputTextBox();
            btn4b = new System.Windows.Forms.Button();
            btn4c = new System.Windows.Forms.Button();
            btn5c = new System.Windows.Forms.Button();
            label4 = new System.Windows.Forms.Label();
            btn5b = new System.Windows.Forms.Button();
            txtAxle5 = new TelreTia.Common.UIControls.InputTextBox();
            btn5a = new System.Windows.Forms.Button();
            groupBox8 = new System.Windows.Forms.GroupBox();
            tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            btn9c = new System.Windows.Forms.Button();
            label6 = new System.Windows.Forms.Label();
            txtAxle7 = new TelreTia.Common.UIControls.InputTextBox();
            btn9b = new System.Windows.Forms.Button();
            btn7a = new System.Windows.Forms.Button();
            btn9a = new System.Windows.Forms.Button();
            label8 = new System.Windows.Forms.Label();
            txtAxle9 = new TelreTia.Common.UIControls.InputTextBox();
            btn7b = new System.Windows.Forms.Button();
            btn7c = new System.Windows.Forms.Button();
            label7 = new System.Windows.Forms.Label();
            btn8c = new System.Windows.Forms.Button();
            txtAxle8 = new TelreTia.Common.UIControls.InputTextBox();
            btn8a = new System.Windows.Forms.Button();
            btn8b = new System.Windows.Forms.Button();
            btnScaleGroup3 = new System.Windows.Forms.Button();
            groupBox5 = new System.Windows.Forms.GroupBox();
            tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            btn3c = new System.Windows.Forms.Button();
            lblAxle1 = new System.Windows.Forms.Label();
            btn3b = new System.Windows.Forms.Button();
            txtAxle1 = new TelreTia.Common.UIControls.InputTextBox();
            btn3a = new System.Windows.Forms.Button();
            btn1a = new System.Windows.Forms.Button();
            btn2c = new System.Windows.Forms.Button();
            txtAxle3 = new TelreTia.Common.UIControls.InputTextBox();
            label2 = new System.Windows.Forms.Label();
            btn1b = new System.Windows.Forms.Button();
            btn2b = new System.Windows.Forms.Button();
            btn1c = new System.Windows.Forms.Button();
            btn2a = new System.Windows.Forms.Button();
            label1 = new System.Windows.Forms.Label();
            txtAxle2 = new TelreTia.Common.UIControls.InputTextBox();
            btnScaleGroup1 = new System.Windows.Forms.Button();
            tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            lblScaleDirection = new System.Windows.Forms.Label();
            cmbScaleDirection = new TelreTia.Common.UIControls.ACComboBox();
            lblCargoType = new System.Windows.Forms.Label();
            cmbCargoType = new TelreTia.Common.UIControls.ACComboBox();
            lblScaleForm = new System.Windows.Forms.Label();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            btnTestAPI = new System.Windows.Forms.Button();
            txtStation = new TelreTia.Common.UIControls.InputTextBox();
            lblStation = new System.Windows.Forms.Label();
            lblUser = new System.Windows.Forms.Label();
            cmbUser = new TelreTia.Common.UIControls.ACComboBox();
            lblDirection = new System.Windows.Forms.Label();
            cmbDirection = new TelreTia.Common.UIControls.ACComboBox();
            lblDeliveryDate = new System.Windows.Forms.Label();
            lblDepRunningNo = new System.Windows.Forms.Label();
            txtDate = new TelreTia.Common.UIControls.InputTextBox();
            txtDepRunningNo = new TelreTia.Common.UIControls.InputTextBox();
            lblTireSizeMU = new System.Windows.Forms.Label();
            lblTireSize = new System.Windows.Forms.Label();
            lblAxleSpacing = new System.Windows.Forms.Label();
            lblInspection = new System.Windows.Forms.Label();
            groupBox4 = new System.Windows.Forms.GroupBox();
            groupBox6 = new System.Windows.Forms.GroupBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            lblTitle = new System.Windows.Forms.Label();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            toolTip2 = new System.Windows.Forms.ToolTip(components);
            toolTip3 = new System.Windows.Forms.ToolTip(components);
            pnlSynevel.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            panel1.SuspendLayout();
            tableLayoutPanel22.SuspendLayout();
            tableLayoutPanel20.SuspendLayout();
            tableLayoutPanel21.SuspendLayout();
            flowLayoutPanel2.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            tableLayoutPanel19.SuspendLayout();
            panel4.SuspendLayout();
            tableLayoutPanel16.SuspendLayout();
            tableLayoutPanel15.SuspendLayout();
            panel5.SuspendLayout();
            tableLayoutPanel18.SuspendLayout();
            tableLayoutPanel17.SuspendLayout();
            tableLayoutPanel11.SuspendLayout();
            panel2.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            tableLayoutPanel6.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            panel3.SuspendLayout();
            tableLayoutPanel10.SuspendLayout();
            tableLayoutPanel9.SuspendLayout();
            tableLayoutPanel8.SuspendLayout();
            groupBox7.SuspendLayout();
            tableLayoutPanel13.SuspendLayout();
            groupBox8.SuspendLayout();
            tableLayoutPanel14.SuspendLayout();
            groupBox5.SuspendLayout();
            tableLayoutPanel12.SuspendLayout();
            tableLayoutPanel7.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSynevel
            // 
            pnlSynevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pnlSynevel.Controls.Add(tableLayoutPanel1);
            pnlSynevel.Controls.Add(lblTitle);
            pnlSynevel.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlSynevel.Location = new System.Drawing.Point(0, 0);
            pnlSynevel.Margin = new System.Windows.Forms.Padding(1);
            pnlSynevel.Name = "pnlSynevel";
            pnlSynevel.Size = new System.Drawing.Size(1040, 899);
            pnlSynevel.TabIndex = 17;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.Controls.Add(panel1, 0, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 32);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            tableLayoutPanel1.Size = new System.Drawing.Size(1038, 865);
            tableLayoutPanel1.TabIndex = 8;
            // 
            // panel1
            // 
            panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            panel1.AutoScroll = true;
            panel1.Controls.Add(cmbTireSizeMU);
            panel1.Controls.Add(tableLayoutPanel22);
            panel1.Controls.Add(flowLayoutPanel2);
            panel1.Controls.Add(flowLayoutPanel1);
            panel1.Controls.Add(tableLayoutPanel19);
            panel1.Controls.Add(tableLayoutPanel11);
            panel1.Controls.Add(tableLayoutPanel2);
            panel1.Controls.Add(lblTireSizeMU);
            panel1.Controls.Add(lblTireSize);
            panel1.Controls.Add(lblAxleSpacing);
            panel1.Controls.Add(lblInspection);
            panel1.Controls.Add(groupBox4);
            panel1.Controls.Add(groupBox6);
            panel1.Controls.Add(groupBox2);
            panel1.Controls.Add(groupBox1);
            panel1.Cursor = System.Windows.Forms.Cursors.Default;
            panel1.Location = new System.Drawing.Point(3, 3);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1032, 824);
            panel1.TabIndex = 0;
            // 
            // cmbTireSizeMU
            // 
            cmbTireSizeMU.Enabled = false;
            cmbTireSizeMU.FormattingEnabled = true;
            cmbTireSizeMU.Items.AddRange(new object[] { "Inches", "Metric" });
            cmbTireSizeMU.Location = new System.Drawing.Point(264, 588);
            cmbTireSizeMU.Name = "cmbTireSizeMU";
            cmbTireSizeMU.Size = new System.Drawing.Size(133, 21);
            cmbTireSizeMU.TabIndex = 1012;
            cmbTireSizeMU.SelectedIndexChanged += ObjectChanged;
            // 
            // tableLayoutPanel22
            // 
            tableLayoutPanel22.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            tableLayoutPanel22.AutoSize = true;
            tableLayoutPanel22.ColumnCount = 2;
            tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.14538F));
            tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 79.85462F));
            tableLayoutPanel22.Controls.Add(tableLayoutPanel20, 0, 0);
            tableLayoutPanel22.Controls.Add(tableLayoutPanel21, 1, 0);
            tableLayoutPanel22.Location = new System.Drawing.Point(6, 665);
            tableLayoutPanel22.Name = "tableLayoutPanel22";
            tableLayoutPanel22.RowCount = 1;
            tableLayoutPanel22.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 151F));
            tableLayoutPanel22.Size = new System.Drawing.Size(1017, 151);
            tableLayoutPanel22.TabIndex = 1010;
            // 
            // tableLayoutPanel20
            // 
            tableLayoutPanel20.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            tableLayoutPanel20.ColumnCount = 2;
            tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 86F));
            tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel20.Controls.Add(txtVehicleHeight, 1, 3);
            tableLayoutPanel20.Controls.Add(lblOverallLength, 0, 0);
            tableLayoutPanel20.Controls.Add(txtOverallLength, 1, 0);
            tableLayoutPanel20.Controls.Add(lblOverallWidth, 0, 1);
            tableLayoutPanel20.Controls.Add(lblVehicleHeight, 0, 3);
            tableLayoutPanel20.Controls.Add(txtOverallWidth, 1, 1);
            tableLayoutPanel20.Controls.Add(txtInnerLength, 1, 2);
            tableLayoutPanel20.Controls.Add(lblInnerLength, 0, 2);
            tableLayoutPanel20.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanel20.Name = "tableLayoutPanel20";
            tableLayoutPanel20.RowCount = 4;
            tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel20.Size = new System.Drawing.Size(198, 103);
            tableLayoutPanel20.TabIndex = 1008;
            // 
            // txtVehicleHeight
            // 
            txtVehicleHeight.Dock = System.Windows.Forms.DockStyle.Fill;
            txtVehicleHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtVehicleHeight.Location = new System.Drawing.Point(89, 78);
            txtVehicleHeight.Name = "txtVehicleHeight";
            txtVehicleHeight.Size = new System.Drawing.Size(106, 21);
            txtVehicleHeight.TabIndex = 151;
            txtVehicleHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtVehicleHeight.Leave += ObjectChanged;
            // 
            // lblOverallLength
            // 
            lblOverallLength.Dock = System.Windows.Forms.DockStyle.Fill;
            lblOverallLength.Location = new System.Drawing.Point(3, 0);
            lblOverallLength.Name = "lblOverallLength";
            lblOverallLength.Size = new System.Drawing.Size(80, 25);
            lblOverallLength.TabIndex = 182;
            lblOverallLength.Text = "Overal Length:";
            lblOverallLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOverallLength
            // 
            txtOverallLength.AutoFocus = true;
            txtOverallLength.BackColor = System.Drawing.SystemColors.Window;
            txtOverallLength.DisplayMask = null;
            txtOverallLength.Dock = System.Windows.Forms.DockStyle.Fill;
            txtOverallLength.ErrorIconOnLeft = false;
            txtOverallLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtOverallLength.Location = new System.Drawing.Point(89, 3);
            txtOverallLength.MaskColor = System.Drawing.Color.Yellow;
            txtOverallLength.Masked = UIControls.Mask.None;
            txtOverallLength.MaskedDecimalDigits = 0;
            txtOverallLength.Name = "txtOverallLength";
            txtOverallLength.Required = false;
            txtOverallLength.Size = new System.Drawing.Size(106, 21);
            txtOverallLength.SpecialType = 0;
            txtOverallLength.TabIndex = 58;
            txtOverallLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtOverallLength.Leave += ObjectChanged;
            // 
            // lblOverallWidth
            // 
            lblOverallWidth.Dock = System.Windows.Forms.DockStyle.Fill;
            lblOverallWidth.Location = new System.Drawing.Point(3, 25);
            lblOverallWidth.Name = "lblOverallWidth";
            lblOverallWidth.Size = new System.Drawing.Size(80, 25);
            lblOverallWidth.TabIndex = 184;
            lblOverallWidth.Text = "Overal Width:";
            lblOverallWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVehicleHeight
            // 
            lblVehicleHeight.AutoSize = true;
            lblVehicleHeight.Dock = System.Windows.Forms.DockStyle.Fill;
            lblVehicleHeight.Location = new System.Drawing.Point(3, 75);
            lblVehicleHeight.Name = "lblVehicleHeight";
            lblVehicleHeight.Size = new System.Drawing.Size(80, 28);
            lblVehicleHeight.TabIndex = 150;
            lblVehicleHeight.Text = "Overal Height";
            lblVehicleHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOverallWidth
            // 
            txtOverallWidth.AutoFocus = true;
            txtOverallWidth.BackColor = System.Drawing.SystemColors.Window;
            txtOverallWidth.DisplayMask = null;
            txtOverallWidth.Dock = System.Windows.Forms.DockStyle.Fill;
            txtOverallWidth.ErrorIconOnLeft = false;
            txtOverallWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtOverallWidth.Location = new System.Drawing.Point(89, 28);
            txtOverallWidth.MaskColor = System.Drawing.Color.Yellow;
            txtOverallWidth.Masked = UIControls.Mask.None;
            txtOverallWidth.MaskedDecimalDigits = 0;
            txtOverallWidth.Name = "txtOverallWidth";
            txtOverallWidth.Required = false;
            txtOverallWidth.Size = new System.Drawing.Size(106, 21);
            txtOverallWidth.SpecialType = 0;
            txtOverallWidth.TabIndex = 59;
            txtOverallWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtOverallWidth.Leave += ObjectChanged;
            // 
            // txtInnerLength
            // 
            txtInnerLength.AutoFocus = true;
            txtInnerLength.BackColor = System.Drawing.SystemColors.Window;
            txtInnerLength.DisplayMask = null;
            txtInnerLength.Dock = System.Windows.Forms.DockStyle.Fill;
            txtInnerLength.ErrorIconOnLeft = false;
            txtInnerLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtInnerLength.Location = new System.Drawing.Point(89, 53);
            txtInnerLength.MaskColor = System.Drawing.Color.Yellow;
            txtInnerLength.Masked = UIControls.Mask.None;
            txtInnerLength.MaskedDecimalDigits = 0;
            txtInnerLength.Name = "txtInnerLength";
            txtInnerLength.Required = false;
            txtInnerLength.Size = new System.Drawing.Size(106, 21);
            txtInnerLength.SpecialType = 0;
            txtInnerLength.TabIndex = 60;
            txtInnerLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtInnerLength.Leave += ObjectChanged;
            // 
            // lblInnerLength
            // 
            lblInnerLength.Dock = System.Windows.Forms.DockStyle.Fill;
            lblInnerLength.Location = new System.Drawing.Point(3, 50);
            lblInnerLength.Name = "lblInnerLength";
            lblInnerLength.Size = new System.Drawing.Size(80, 25);
            lblInnerLength.TabIndex = 186;
            lblInnerLength.Text = "Inner Length:";
            lblInnerLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel21
            // 
            tableLayoutPanel21.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            tableLayoutPanel21.AutoSize = true;
            tableLayoutPanel21.ColumnCount = 4;
            tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 68F));
            tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel21.Controls.Add(lblCitation1, 0, 0);
            tableLayoutPanel21.Controls.Add(lblCitation2, 0, 1);
            tableLayoutPanel21.Controls.Add(txtCitation1, 1, 0);
            tableLayoutPanel21.Controls.Add(txtCitation2, 1, 1);
            tableLayoutPanel21.Controls.Add(lblViolation1, 2, 0);
            tableLayoutPanel21.Controls.Add(lblViolation2, 2, 1);
            tableLayoutPanel21.Controls.Add(txtViolation2, 3, 1);
            tableLayoutPanel21.Controls.Add(txtViolation1, 3, 0);
            tableLayoutPanel21.Location = new System.Drawing.Point(207, 3);
            tableLayoutPanel21.Name = "tableLayoutPanel21";
            tableLayoutPanel21.RowCount = 2;
            tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.92025F));
            tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 49.07975F));
            tableLayoutPanel21.Size = new System.Drawing.Size(807, 145);
            tableLayoutPanel21.TabIndex = 1009;
            // 
            // lblCitation1
            // 
            lblCitation1.Location = new System.Drawing.Point(3, 0);
            lblCitation1.Name = "lblCitation1";
            lblCitation1.Size = new System.Drawing.Size(62, 18);
            lblCitation1.TabIndex = 188;
            lblCitation1.Text = "Citation 1:";
            lblCitation1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCitation2
            // 
            lblCitation2.Location = new System.Drawing.Point(3, 73);
            lblCitation2.Name = "lblCitation2";
            lblCitation2.Size = new System.Drawing.Size(62, 18);
            lblCitation2.TabIndex = 189;
            lblCitation2.Text = "Citation 2:";
            lblCitation2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCitation1
            // 
            txtCitation1.AutoFocus = true;
            txtCitation1.BackColor = System.Drawing.SystemColors.Window;
            txtCitation1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtCitation1.DisplayMask = null;
            txtCitation1.Dock = System.Windows.Forms.DockStyle.Fill;
            txtCitation1.ErrorIconOnLeft = false;
            txtCitation1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtCitation1.Location = new System.Drawing.Point(71, 3);
            txtCitation1.MaskColor = System.Drawing.Color.Yellow;
            txtCitation1.Masked = UIControls.Mask.None;
            txtCitation1.MaskedDecimalDigits = 0;
            txtCitation1.MaxLength = 50;
            txtCitation1.Multiline = true;
            txtCitation1.Name = "txtCitation1";
            txtCitation1.Required = false;
            txtCitation1.Size = new System.Drawing.Size(323, 67);
            txtCitation1.SpecialType = 6;
            txtCitation1.TabIndex = 61;
            txtCitation1.Leave += ObjectChanged;
            // 
            // txtCitation2
            // 
            txtCitation2.AutoFocus = true;
            txtCitation2.BackColor = System.Drawing.SystemColors.Window;
            txtCitation2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtCitation2.DisplayMask = null;
            txtCitation2.Dock = System.Windows.Forms.DockStyle.Fill;
            txtCitation2.ErrorIconOnLeft = false;
            txtCitation2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtCitation2.Location = new System.Drawing.Point(71, 76);
            txtCitation2.MaskColor = System.Drawing.Color.Yellow;
            txtCitation2.Masked = UIControls.Mask.None;
            txtCitation2.MaskedDecimalDigits = 0;
            txtCitation2.MaxLength = 50;
            txtCitation2.Multiline = true;
            txtCitation2.Name = "txtCitation2";
            txtCitation2.Required = false;
            txtCitation2.Size = new System.Drawing.Size(323, 66);
            txtCitation2.SpecialType = 6;
            txtCitation2.TabIndex = 63;
            txtCitation2.Leave += ObjectChanged;
            // 
            // lblViolation1
            // 
            lblViolation1.Location = new System.Drawing.Point(400, 0);
            lblViolation1.Name = "lblViolation1";
            lblViolation1.Size = new System.Drawing.Size(67, 18);
            lblViolation1.TabIndex = 192;
            lblViolation1.Text = "Violation 1:";
            lblViolation1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblViolation2
            // 
            lblViolation2.Location = new System.Drawing.Point(400, 73);
            lblViolation2.Name = "lblViolation2";
            lblViolation2.Size = new System.Drawing.Size(67, 18);
            lblViolation2.TabIndex = 193;
            lblViolation2.Text = "Violation 2:";
            lblViolation2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtViolation2
            // 
            txtViolation2.AutoFocus = true;
            txtViolation2.BackColor = System.Drawing.SystemColors.Window;
            txtViolation2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtViolation2.DisplayMask = null;
            txtViolation2.Dock = System.Windows.Forms.DockStyle.Fill;
            txtViolation2.ErrorIconOnLeft = false;
            txtViolation2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtViolation2.Location = new System.Drawing.Point(481, 76);
            txtViolation2.MaskColor = System.Drawing.Color.Yellow;
            txtViolation2.Masked = UIControls.Mask.None;
            txtViolation2.MaskedDecimalDigits = 0;
            txtViolation2.MaxLength = 150;
            txtViolation2.Multiline = true;
            txtViolation2.Name = "txtViolation2";
            txtViolation2.Required = false;
            txtViolation2.Size = new System.Drawing.Size(323, 66);
            txtViolation2.SpecialType = 6;
            txtViolation2.TabIndex = 64;
            txtViolation2.Leave += ObjectChanged;
            // 
            // txtViolation1
            // 
            txtViolation1.AutoFocus = true;
            txtViolation1.BackColor = System.Drawing.SystemColors.Window;
            txtViolation1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtViolation1.DisplayMask = null;
            txtViolation1.Dock = System.Windows.Forms.DockStyle.Fill;
            txtViolation1.ErrorIconOnLeft = false;
            txtViolation1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtViolation1.Location = new System.Drawing.Point(481, 3);
            txtViolation1.MaskColor = System.Drawing.Color.Yellow;
            txtViolation1.Masked = UIControls.Mask.None;
            txtViolation1.MaskedDecimalDigits = 0;
            txtViolation1.MaxLength = 150;
            txtViolation1.Multiline = true;
            txtViolation1.Name = "txtViolation1";
            txtViolation1.Required = false;
            txtViolation1.Size = new System.Drawing.Size(323, 67);
            txtViolation1.SpecialType = 6;
            txtViolation1.TabIndex = 62;
            txtViolation1.Leave += ObjectChanged;
            // 
            // flowLayoutPanel2
            // 
            flowLayoutPanel2.Controls.Add(txtTireSize1);
            flowLayoutPanel2.Controls.Add(txtTireSize2);
            flowLayoutPanel2.Controls.Add(txtTireSize3);
            flowLayoutPanel2.Controls.Add(txtTireSize4);
            flowLayoutPanel2.Controls.Add(txtTireSize5);
            flowLayoutPanel2.Controls.Add(txtTireSize6);
            flowLayoutPanel2.Controls.Add(txtTireSize7);
            flowLayoutPanel2.Controls.Add(txtTireSize8);
            flowLayoutPanel2.Controls.Add(txtTireSize9);
            flowLayoutPanel2.Controls.Add(txtTireSize10);
            flowLayoutPanel2.Controls.Add(txtTireSize11);
            flowLayoutPanel2.Controls.Add(txtTireSize12);
            flowLayoutPanel2.Controls.Add(txtTireSize13);
            flowLayoutPanel2.Controls.Add(txtTireSize14);
            flowLayoutPanel2.Controls.Add(txtTireSize15);
            flowLayoutPanel2.Controls.Add(txtTireSize16);
            flowLayoutPanel2.Location = new System.Drawing.Point(6, 612);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            flowLayoutPanel2.Size = new System.Drawing.Size(1017, 47);
            flowLayoutPanel2.TabIndex = 1011;
            // 
            // txtTireSize1
            // 
            txtTireSize1.AutoFocus = true;
            txtTireSize1.BackColor = System.Drawing.SystemColors.Window;
            txtTireSize1.DisplayMask = null;
            txtTireSize1.ErrorIconOnLeft = false;
            txtTireSize1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtTireSize1.Location = new System.Drawing.Point(3, 3);
            txtTireSize1.MaskColor = System.Drawing.Color.Yellow;
            txtTireSize1.Masked = UIControls.Mask.DecimalNumeric;
            txtTireSize1.MaskedDecimalDigits = 1;
            txtTireSize1.Name = "txtTireSize1";
            txtTireSize1.Required = false;
            txtTireSize1.Size = new System.Drawing.Size(49, 21);
            txtTireSize1.SpecialType = 0;
            txtTireSize1.TabIndex = 43;
            txtTireSize1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtTireSize1.TextChanged += ObjectChanged;
            txtTireSize1.Leave += ObjectChanged;
            // 
            // txtTireSize2
            // 
            txtTireSize2.AutoFocus = true;
            txtTireSize2.BackColor = System.Drawing.SystemColors.Window;
            txtTireSize2.DisplayMask = null;
            txtTireSize2.ErrorIconOnLeft = false;
            txtTireSize2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtTireSize2.Location = new System.Drawing.Point(58, 3);
            txtTireSize2.MaskColor = System.Drawing.Color.Yellow;
            txtTireSize2.Masked = UIControls.Mask.DecimalNumeric;
            txtTireSize2.MaskedDecimalDigits = 1;
            txtTireSize2.Name = "txtTireSize2";
            txtTireSize2.Required = false;
            txtTireSize2.Size = new System.Drawing.Size(49, 21);
            txtTireSize2.SpecialType = 0;
            txtTireSize2.TabIndex = 44;
            txtTireSize2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtTireSize2.TextChanged += ObjectChanged;
            txtTireSize2.Leave += ObjectChanged;
            // 
            // txtTireSize3
            // 
            txtTireSize3.AutoFocus = true;
            txtTireSize3.BackColor = System.Drawing.SystemColors.Window;
            txtTireSize3.DisplayMask = null;
            txtTireSize3.ErrorIconOnLeft = false;
            txtTireSize3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtTireSize3.Location = new System.Drawing.Point(113, 3);
            txtTireSize3.MaskColor = System.Drawing.Color.Yellow;
            txtTireSize3.Masked = UIControls.Mask.DecimalNumeric;
            txtTireSize3.MaskedDecimalDigits = 1;
            txtTireSize3.Name = "txtTireSize3";
            txtTireSize3.Required = false;
            txtTireSize3.Size = new System.Drawing.Size(49, 21);
            txtTireSize3.SpecialType = 0;
            txtTireSize3.TabIndex = 45;
            txtTireSize3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtTireSize3.TextChanged += ObjectChanged;
            txtTireSize3.Leave += ObjectChanged;
            // 
            // txtTireSize4
            // 
            txtTireSize4.AutoFocus = true;
            txtTireSize4.BackColor = System.Drawing.SystemColors.Window;
            txtTireSize4.DisplayMask = null;
            txtTireSize4.ErrorIconOnLeft = false;
            txtTireSize4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtTireSize4.Location = new System.Drawing.Point(168, 3);
            txtTireSize4.MaskColor = System.Drawing.Color.Yellow;
            txtTireSize4.Masked = UIControls.Mask.DecimalNumeric;
            txtTireSize4.MaskedDecimalDigits = 1;
            txtTireSize4.Name = "txtTireSize4";
            txtTireSize4.Required = false;
            txtTireSize4.Size = new System.Drawing.Size(49, 21);
            txtTireSize4.SpecialType = 0;
            txtTireSize4.TabIndex = 46;
            txtTireSize4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtTireSize4.TextChanged += ObjectChanged;
            txtTireSize4.Leave += ObjectChanged;
            // 
            // txtTireSize5
            // 
            txtTireSize5.AutoFocus = true;
            txtTireSize5.BackColor = System.Drawing.SystemColors.Window;
            txtTireSize5.DisplayMask = null;
            txtTireSize5.ErrorIconOnLeft = false;
            txtTireSize5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtTireSize5.Location = new System.Drawing.Point(223, 3);
            txtTireSize5.MaskColor = System.Drawing.Color.Yellow;
            txtTireSize5.Masked = UIControls.Mask.DecimalNumeric;
            txtTireSize5.MaskedDecimalDigits = 1;
            txtTireSize5.Name = "txtTireSize5";
            txtTireSize5.Required = false;
            txtTireSize5.Size = new System.Drawing.Size(49, 21);
            txtTireSize5.SpecialType = 0;
            txtTireSize5.TabIndex = 47;
            txtTireSize5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtTireSize5.TextChanged += ObjectChanged;
            txtTireSize5.Leave += ObjectChanged;
            // 
            // txtTireSize6
            // 
            txtTireSize6.AutoFocus = true;
            txtTireSize6.BackColor = System.Drawing.SystemColors.Window;
            txtTireSize6.DisplayMask = null;
            txtTireSize6.ErrorIconOnLeft = false;
            txtTireSize6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtTireSize6.Location = new System.Drawing.Point(278, 3);
            txtTireSize6.MaskColor = System.Drawing.Color.Yellow;
            txtTireSize6.Masked = UIControls.Mask.DecimalNumeric;
            txtTireSize6.MaskedDecimalDigits = 1;
            txtTireSize6.Name = "txtTireSize6";
            txtTireSize6.Required = false;
            txtTireSize6.Size = new System.Drawing.Size(49, 21);
            txtTireSize6.SpecialType = 0;
            txtTireSize6.TabIndex = 48;
            txtTireSize6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtTireSize6.TextChanged += ObjectChanged;
            txtTireSize6.Leave += ObjectChanged;
            // 
            // txtTireSize7
            // 
            txtTireSize7.AutoFocus = true;
            txtTireSize7.BackColor = System.Drawing.SystemColors.Window;
            txtTireSize7.DisplayMask = null;
            txtTireSize7.ErrorIconOnLeft = false;
            txtTireSize7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtTireSize7.Location = new System.Drawing.Point(333, 3);
            txtTireSize7.MaskColor = System.Drawing.Color.Yellow;
            txtTireSize7.Masked = UIControls.Mask.DecimalNumeric;
            txtTireSize7.MaskedDecimalDigits = 1;
            txtTireSize7.Name = "txtTireSize7";
            txtTireSize7.Required = false;
            txtTireSize7.Size = new System.Drawing.Size(49, 21);
            txtTireSize7.SpecialType = 0;
            txtTireSize7.TabIndex = 49;
            txtTireSize7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtTireSize7.TextChanged += ObjectChanged;
            txtTireSize7.Leave += ObjectChanged;
            // 
            // txtTireSize8
            // 
            txtTireSize8.AutoFocus = true;
            txtTireSize8.BackColor = System.Drawing.SystemColors.Window;
            txtTireSize8.DisplayMask = null;
            txtTireSize8.ErrorIconOnLeft = false;
            txtTireSize8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtTireSize8.Location = new System.Drawing.Point(388, 3);
            txtTireSize8.MaskColor = System.Drawing.Color.Yellow;
            txtTireSize8.Masked = UIControls.Mask.DecimalNumeric;
            txtTireSize8.MaskedDecimalDigits = 1;
            txtTireSize8.Name = "txtTireSize8";
            txtTireSize8.Required = false;
            txtTireSize8.Size = new System.Drawing.Size(49, 21);
            txtTireSize8.SpecialType = 0;
            txtTireSize8.TabIndex = 50;
            txtTireSize8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtTireSize8.TextChanged += ObjectChanged;
            txtTireSize8.Leave += ObjectChanged;
            // 
            // txtTireSize9
            // 
            txtTireSize9.AutoFocus = true;
            txtTireSize9.BackColor = System.Drawing.SystemColors.Window;
            txtTireSize9.DisplayMask = null;
            txtTireSize9.ErrorIconOnLeft = false;
            txtTireSize9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtTireSize9.Location = new System.Drawing.Point(443, 3);
            txtTireSize9.MaskColor = System.Drawing.Color.Yellow;
            txtTireSize9.Masked = UIControls.Mask.DecimalNumeric;
            txtTireSize9.MaskedDecimalDigits = 1;
            txtTireSize9.Name = "txtTireSize9";
            txtTireSize9.Required = false;
            txtTireSize9.Size = new System.Drawing.Size(49, 21);
            txtTireSize9.SpecialType = 0;
            txtTireSize9.TabIndex = 51;
            txtTireSize9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtTireSize9.TextChanged += ObjectChanged;
            txtTireSize9.Leave += ObjectChanged;
            // 
            // txtTireSize10
            // 
            txtTireSize10.AutoFocus = true;
            txtTireSize10.BackColor = System.Drawing.SystemColors.Window;
            txtTireSize10.DisplayMask = null;
            txtTireSize10.ErrorIconOnLeft = false;
            txtTireSize10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtTireSize10.Location = new System.Drawing.Point(498, 3);
            txtTireSize10.MaskColor = System.Drawing.Color.Yellow;
            txtTireSize10.Masked = UIControls.Mask.DecimalNumeric;
            txtTireSize10.MaskedDecimalDigits = 1;
            txtTireSize10.Name = "txtTireSize10";
            txtTireSize10.Required = false;
            txtTireSize10.Size = new System.Drawing.Size(49, 21);
            txtTireSize10.SpecialType = 0;
            txtTireSize10.TabIndex = 52;
            txtTireSize10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtTireSize10.TextChanged += ObjectChanged;
            txtTireSize10.Leave += ObjectChanged;
            // 
            // txtTireSize11
            // 
            txtTireSize11.AutoFocus = true;
            txtTireSize11.BackColor = System.Drawing.SystemColors.Window;
            txtTireSize11.DisplayMask = null;
            txtTireSize11.ErrorIconOnLeft = false;
            txtTireSize11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtTireSize11.Location = new System.Drawing.Point(553, 3);
            txtTireSize11.MaskColor = System.Drawing.Color.Yellow;
            txtTireSize11.Masked = UIControls.Mask.DecimalNumeric;
            txtTireSize11.MaskedDecimalDigits = 1;
            txtTireSize11.Name = "txtTireSize11";
            txtTireSize11.Required = false;
            txtTireSize11.Size = new System.Drawing.Size(49, 21);
            txtTireSize11.SpecialType = 0;
            txtTireSize11.TabIndex = 53;
            txtTireSize11.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtTireSize11.TextChanged += ObjectChanged;
            txtTireSize11.Leave += ObjectChanged;
            // 
            // txtTireSize12
            // 
            txtTireSize12.AutoFocus = true;
            txtTireSize12.BackColor = System.Drawing.SystemColors.Window;
            txtTireSize12.DisplayMask = null;
            txtTireSize12.ErrorIconOnLeft = false;
            txtTireSize12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtTireSize12.Location = new System.Drawing.Point(608, 3);
            txtTireSize12.MaskColor = System.Drawing.Color.Yellow;
            txtTireSize12.Masked = UIControls.Mask.DecimalNumeric;
            txtTireSize12.MaskedDecimalDigits = 1;
            txtTireSize12.Name = "txtTireSize12";
            txtTireSize12.Required = false;
            txtTireSize12.Size = new System.Drawing.Size(49, 21);
            txtTireSize12.SpecialType = 0;
            txtTireSize12.TabIndex = 54;
            txtTireSize12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtTireSize12.TextChanged += ObjectChanged;
            txtTireSize12.Leave += ObjectChanged;
            // 
            // txtTireSize13
            // 
            txtTireSize13.AutoFocus = true;
            txtTireSize13.BackColor = System.Drawing.SystemColors.Window;
            txtTireSize13.DisplayMask = null;
            txtTireSize13.ErrorIconOnLeft = false;
            txtTireSize13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtTireSize13.Location = new System.Drawing.Point(663, 3);
            txtTireSize13.MaskColor = System.Drawing.Color.Yellow;
            txtTireSize13.Masked = UIControls.Mask.DecimalNumeric;
            txtTireSize13.MaskedDecimalDigits = 1;
            txtTireSize13.Name = "txtTireSize13";
            txtTireSize13.Required = false;
            txtTireSize13.Size = new System.Drawing.Size(49, 21);
            txtTireSize13.SpecialType = 0;
            txtTireSize13.TabIndex = 55;
            txtTireSize13.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtTireSize13.TextChanged += ObjectChanged;
            txtTireSize13.Leave += ObjectChanged;
            // 
            // txtTireSize14
            // 
            txtTireSize14.AutoFocus = true;
            txtTireSize14.BackColor = System.Drawing.SystemColors.Window;
            txtTireSize14.DisplayMask = null;
            txtTireSize14.ErrorIconOnLeft = false;
            txtTireSize14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtTireSize14.Location = new System.Drawing.Point(718, 3);
            txtTireSize14.MaskColor = System.Drawing.Color.Yellow;
            txtTireSize14.Masked = UIControls.Mask.DecimalNumeric;
            txtTireSize14.MaskedDecimalDigits = 1;
            txtTireSize14.Name = "txtTireSize14";
            txtTireSize14.Required = false;
            txtTireSize14.Size = new System.Drawing.Size(49, 21);
            txtTireSize14.SpecialType = 0;
            txtTireSize14.TabIndex = 56;
            txtTireSize14.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtTireSize14.TextChanged += ObjectChanged;
            txtTireSize14.Leave += ObjectChanged;
            // 
            // txtTireSize15
            // 
            txtTireSize15.AutoFocus = true;
            txtTireSize15.BackColor = System.Drawing.SystemColors.Window;
            txtTireSize15.DisplayMask = null;
            txtTireSize15.ErrorIconOnLeft = false;
            txtTireSize15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtTireSize15.Location = new System.Drawing.Point(773, 3);
            txtTireSize15.MaskColor = System.Drawing.Color.Yellow;
            txtTireSize15.Masked = UIControls.Mask.DecimalNumeric;
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
        }
    }
}
