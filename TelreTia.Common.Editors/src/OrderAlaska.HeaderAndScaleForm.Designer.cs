#pragma warning disable IDE1006
using System.Windows.Forms;
using TelreTia.Common.AppManagement;
using TelreTia.Common.IDTech;
using Stimulsoft.Report.Export;
using System.Collections.Generic;

namespace TelreTia.Common.Editors
{
#region Desktop Editor
#if !DEVICE

    public partial class OrderAlaska : UserControl, IUICustomize
    {
        private void InitializeComponentPart4()
        {
            this.txtAxle1.KeyDown += AxleKeyDownEvent;
            this.txtAxle1.KeyPress += RequestWeight;

            this.btn3a.Location = new System.Drawing.Point(94, 53);
            this.btn3a.Name = "btn3a";
            this.btn3a.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btn3a.Size = new System.Drawing.Size(22, 22);
            this.btn3a.TabIndex = 148;
            this.btn3a.TabStop = false;
            this.btn3a.Text = "A";
            this.btn3a.UseVisualStyleBackColor = true;
            this.btn3a.Click += new System.EventHandler(this.CaptureWeight_Click);
            // 
            // btn1a
            // 
            this.btn1a.Location = new System.Drawing.Point(94, 3);
            this.btn1a.Name = "btn1a";
            this.btn1a.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btn1a.Size = new System.Drawing.Size(22, 19);
            this.btn1a.TabIndex = 142;
            this.btn1a.TabStop = false;
            this.btn1a.Text = "A";
            this.btn1a.UseVisualStyleBackColor = true;
            this.btn1a.Click += new System.EventHandler(this.CaptureWeight_Click);

            this.btn2c.Location = new System.Drawing.Point(150, 28);
            this.btn2c.Name = "btn2c";
            this.btn2c.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btn2c.Size = new System.Drawing.Size(22, 19);
            this.btn2c.TabIndex = 147;
            this.btn2c.TabStop = false;
            this.btn2c.Text = "C";
            this.btn2c.UseVisualStyleBackColor = true;
            this.btn2c.Click += new System.EventHandler(this.CaptureWeight_Click);
            this.txtAxle3.AutoFocus = true;
            this.txtAxle3.BackColor = System.Drawing.SystemColors.Window;
            this.txtAxle3.DisplayMask = null;
            this.txtAxle3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAxle3.ErrorIconOnLeft = false;
            this.txtAxle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAxle3.Location = new System.Drawing.Point(43, 53);
            this.txtAxle3.MaskColor = System.Drawing.Color.Yellow;
            this.txtAxle3.Masked = TelreTia.Common.UIControls.Mask.Double;
            this.txtAxle3.MaskedDecimalDigits = 0;
            this.txtAxle3.Name = "txtAxle3";
            this.txtAxle3.Required = false;
            this.txtAxle3.Size = new System.Drawing.Size(45, 21);
            this.txtAxle3.SpecialType = TelreTia.Common.UIControls.Special.Text;
            this.txtAxle3.TabIndex = 18;
            this.txtAxle3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAxle3.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtAxle3.KeyDown += AxleKeyDownEvent;
            this.txtAxle3.KeyPress += RequestWeight;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 28);
            this.label2.TabIndex = 108;
            this.label2.Text = "Group 2";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.btn1b.Location = new System.Drawing.Point(122, 3);
            this.btn1b.Name = "btn1b";
            this.btn1b.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btn1b.Size = new System.Drawing.Size(22, 19);
            this.btn1b.TabIndex = 143;
            this.btn1b.TabStop = false;
            this.btn1b.Text = "B";
            this.btn1b.UseVisualStyleBackColor = true;
            this.btn1b.Click += new System.EventHandler(this.CaptureWeight_Click);
            // 
            // btn2b
            // 
            this.btn2b.Location = new System.Drawing.Point(122, 28);
            this.btn2b.Name = "btn2b";
            this.btn2b.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btn2b.Size = new System.Drawing.Size(22, 19);
            this.btn2b.TabIndex = 146;
            this.btn2b.TabStop = false;
            this.btn2b.Text = "B";
            this.btn2b.UseVisualStyleBackColor = true;
            this.btn2b.Click += new System.EventHandler(this.CaptureWeight_Click);
            // 
            // btn1c
            // 
            this.btn1c.Location = new System.Drawing.Point(150, 3);
            this.btn1c.Name = "btn1c";
            this.btn1c.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btn1c.Size = new System.Drawing.Size(22, 19);
            this.btn1c.TabIndex = 144;
            this.btn1c.TabStop = false;
            this.btn1c.Text = "C";
            this.btn1c.UseVisualStyleBackColor = true;
            this.btn1c.Click += new System.EventHandler(this.CaptureWeight_Click);
            this.btn2a.Location = new System.Drawing.Point(94, 28);
            this.btn2a.Name = "btn2a";
            this.btn2a.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btn2a.Size = new System.Drawing.Size(22, 19);
            this.btn2a.TabIndex = 145;
            this.btn2a.TabStop = false;
            this.btn2a.Text = "A";
            this.btn2a.UseVisualStyleBackColor = true;
            this.btn2a.Click += new System.EventHandler(this.CaptureWeight_Click);
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 25);
            this.label1.TabIndex = 107;
            this.label1.Text = "Group 1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtAxle2.AutoFocus = true;
            this.txtAxle2.BackColor = System.Drawing.SystemColors.Window;
            this.txtAxle2.DisplayMask = null;
            this.txtAxle2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAxle2.ErrorIconOnLeft = false;
            this.txtAxle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAxle2.Location = new System.Drawing.Point(43, 28);
            this.txtAxle2.MaskColor = System.Drawing.Color.Yellow;
            this.txtAxle2.Masked = TelreTia.Common.UIControls.Mask.Double;
            this.txtAxle2.MaskedDecimalDigits = 0;
            this.txtAxle2.Name = "txtAxle2";
            this.txtAxle2.Required = false;
            this.txtAxle2.Size = new System.Drawing.Size(45, 21);
            this.txtAxle2.SpecialType = TelreTia.Common.UIControls.Special.Text;
            this.txtAxle2.TabIndex = 17;
            this.txtAxle2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAxle2.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtAxle2.KeyDown += AxleKeyDownEvent;
            this.txtAxle2.KeyPress += RequestWeight;
            this.btnScaleGroup1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.btnScaleGroup1.Location = new System.Drawing.Point(10, 103);
            this.btnScaleGroup1.Name = "btnScaleGroup1";
            this.btnScaleGroup1.Size = new System.Drawing.Size(209, 23);
            this.btnScaleGroup1.TabIndex = 25;
            this.btnScaleGroup1.Text = "Steering - Group 2";
            this.btnScaleGroup1.UseVisualStyleBackColor = true;
            this.btnScaleGroup1.Click += new System.EventHandler(this.btnScaleGroup1_Click);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tableLayoutPanel7.ColumnCount = 4;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 47.36842F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 71F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 52.63158F));
            this.tableLayoutPanel7.Controls.Add(this.lblScaleDirection, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.cmbScaleDirection, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.lblCargoType, 2, 0);
            this.tableLayoutPanel7.Controls.Add(this.cmbCargoType, 3, 0);
            this.tableLayoutPanel7.Location = new System.Drawing.Point(4, 32);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(705, 25);
            this.tableLayoutPanel7.TabIndex = 196;
            // 
            // lblScaleDirection
            // 
            this.lblScaleDirection.AutoEllipsis = true;
            this.lblScaleDirection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblScaleDirection.Location = new System.Drawing.Point(3, 0);
            this.lblScaleDirection.Name = "lblScaleDirection";
            this.lblScaleDirection.Size = new System.Drawing.Size(84, 25);
            this.lblScaleDirection.TabIndex = 137;
            this.lblScaleDirection.Text = "Scale Direction";

            // 
            // cmbScaleDirection
            // 
            this.cmbScaleDirection.AutoComplete = true;
            this.cmbScaleDirection.BackColor = System.Drawing.SystemColors.Window;
            this.cmbScaleDirection.DisplayMember = "ItemText";
            this.cmbScaleDirection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbScaleDirection.FormattingEnabled = true;
            this.cmbScaleDirection.GroupMember = "";
            this.cmbScaleDirection.Items.AddRange(new object[] {
            "Right (ABC)",
            "Left (CBA)"});
            this.cmbScaleDirection.Location = new System.Drawing.Point(93, 3);
            this.cmbScaleDirection.MaskColor = System.Drawing.Color.Yellow;
            this.cmbScaleDirection.MaxDropDownItems = 20;
            this.cmbScaleDirection.Name = "cmbScaleDirection";
            this.cmbScaleDirection.Required = false;
            this.cmbScaleDirection.Size = new System.Drawing.Size(251, 21);
            this.cmbScaleDirection.TabIndex = 14;
            this.cmbScaleDirection.ValueMember = "ItemValue";
            this.cmbScaleDirection.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbState_DrawItem);
            this.cmbScaleDirection.SelectedIndexChanged += new System.EventHandler(this.cmbScaleDirection_SelectedIndexChanged);
            this.cmbScaleDirection.SelectedValueChanged += new System.EventHandler(this.ObjectChanged);
            this.cmbScaleDirection.Leave += new System.EventHandler(this.OnControlResized);
            // 
            // lblCargoType
            // 
            this.lblCargoType.AutoEllipsis = true;
            this.lblCargoType.Location = new System.Drawing.Point(350, 0);
            this.lblCargoType.Name = "lblCargoType";
            this.lblCargoType.Size = new System.Drawing.Size(65, 18);
            this.lblCargoType.TabIndex = 75;
            this.lblCargoType.Text = "Cargo Type";
            // 
            // cmbCargoType
            // 
            this.cmbCargoType.AutoComplete = true;
            this.cmbCargoType.BackColor = System.Drawing.SystemColors.Window;
            this.cmbCargoType.DisplayMember = "ItemText";
            this.cmbCargoType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbCargoType.DropDownHeight = 400;
            this.cmbCargoType.FormattingEnabled = true;
            this.cmbCargoType.GroupMember = "";
            this.cmbCargoType.IntegralHeight = false;
            this.cmbCargoType.Items.AddRange(new object[] {
            "",
            "Asphalt",
            "Blasting Agents/Explosives",
            "Bulk Cement",
            "Drill Rig",
            "Drilling Mud",
            "Dry Van (food, supplies, LTL)",
            "Equipment",
            "Fuel Diesel",
            "Fuel Gasoline",
            "General Freight",
            "Grinding Balls",
            "IM Chemical Tanks",
            "Insulation",
            "Mail",
            "Modular Units",
            "Other",
            "Other Hazmat",
            "Passengers",
            "Pipe",
            "Propane",
            "Rock/Gravel",
            "Salt/Mag Chloride",
            "Scrap Metal",
            "Service Truck/Tools",
            "Trash/Waste",
            "Unknown",
            "Vehicles",
            "Water",
            "Wire/Cable"});
            this.cmbCargoType.Location = new System.Drawing.Point(421, 3);
            this.cmbCargoType.MaskColor = System.Drawing.Color.Yellow;
            this.cmbCargoType.MaxDropDownItems = 20;
            this.cmbCargoType.Name = "cmbCargoType";
            this.cmbCargoType.Required = false;
            this.cmbCargoType.Size = new System.Drawing.Size(281, 21);
            this.cmbCargoType.TabIndex = 15;
            this.cmbCargoType.ValueMember = "ItemValue";
            this.cmbCargoType.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbState_DrawItem);
            this.cmbCargoType.SelectedIndexChanged += new System.EventHandler(this.ObjectChanged);
            this.cmbCargoType.SelectedValueChanged += new System.EventHandler(this.cmbCargoType_SelectedValueChanged);
            this.cmbCargoType.Leave += new System.EventHandler(this.OnControlResized);
            // 
            // lblScaleForm
            // 
            this.lblScaleForm.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.lblScaleForm.AutoEllipsis = true;
            this.lblScaleForm.BackColor = System.Drawing.Color.Azure;
            this.lblScaleForm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblScaleForm.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.25F);
            this.lblScaleForm.Location = new System.Drawing.Point(3, 4);
            this.lblScaleForm.Name = "lblScaleForm";
            this.lblScaleForm.Size = new System.Drawing.Size(702, 25);
            this.lblScaleForm.TabIndex = 195;
            this.lblScaleForm.Text = "Scale Form";
            this.lblScaleForm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.lblScaleForm, "A");
            this.lblScaleForm.MouseHover += new System.EventHandler(this.lblScaleForm_MouseHover);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tableLayoutPanel2.ColumnCount = 6;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36.87151F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 63.12849F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 350F));
            this.tableLayoutPanel2.Controls.Add(this.btnTestAPI, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtStation, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblStation, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblUser, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.cmbUser, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblDirection, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.cmbDirection, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblDeliveryDate, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblDepRunningNo, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtDate, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtDepRunningNo, 5, 1);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 49.27536F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.72464F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1026, 62);
            this.tableLayoutPanel2.TabIndex = 1000;
            // 
            // btnTestAPI
            // 
            this.btnTestAPI.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
            this.btnTestAPI.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTestAPI.Location = new System.Drawing.Point(319, 33);
            this.btnTestAPI.Name = "btnTestAPI";
            this.btnTestAPI.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnTestAPI.Size = new System.Drawing.Size(179, 26);
            this.btnTestAPI.TabIndex = 151;
            this.btnTestAPI.TabStop = false;
            this.btnTestAPI.Text = "Sent to Dev API";
            this.btnTestAPI.UseVisualStyleBackColor = true;
            this.btnTestAPI.Click += new System.EventHandler(this.btnTestAPI_Click);
            // 
            // txtStation
            // 
            this.txtStation.AutoFocus = true;
            this.txtStation.BackColor = System.Drawing.SystemColors.Window;
            this.txtStation.DisplayMask = null;
            this.txtStation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtStation.Enabled = false;
            this.txtStation.ErrorIconOnLeft = false;
            this.txtStation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStation.Location = new System.Drawing.Point(78, 3);
            this.txtStation.MaskColor = System.Drawing.Color.Yellow;
            this.txtStation.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtStation.MaskedDecimalDigits = 0;
            this.txtStation.Name = "txtStation";
            this.txtStation.ReadOnly = true;
            this.txtStation.Required = false;
            this.txtStation.Size = new System.Drawing.Size(160, 21);
            this.txtStation.SpecialType = TelreTia.Common.UIControls.Special.Text;
            this.txtStation.TabIndex = 199;
            // 
            // lblStation
            // 
            this.lblStation.AutoSize = true;
            this.lblStation.Location = new System.Drawing.Point(3, 0);
            this.lblStation.Name = "lblStation";
            this.lblStation.Size = new System.Drawing.Size(40, 13);
            this.lblStation.TabIndex = 198;
            this.lblStation.Text = "Station";
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(3, 30);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(29, 13);
            this.lblUser.TabIndex = 35;
            this.lblUser.Text = "User";
            // 
            // cmbUser
            // 
            this.cmbUser.AutoComplete = true;
            this.cmbUser.BackColor = System.Drawing.SystemColors.Window;
            this.cmbUser.DisplayMember = "ItemText";
            this.cmbUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUser.Enabled = false;
            this.cmbUser.FormattingEnabled = true;
            this.cmbUser.GroupMember = "";
            this.cmbUser.Location = new System.Drawing.Point(78, 33);
            this.cmbUser.MaskColor = System.Drawing.Color.Yellow;
            this.cmbUser.MaxDropDownItems = 20;
            this.cmbUser.Name = "cmbUser";
            this.cmbUser.Required = false;
            this.cmbUser.Size = new System.Drawing.Size(160, 21);
            this.cmbUser.TabIndex = 999;
            this.cmbUser.ValueMember = "ItemValue";
            this.cmbUser.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbState_DrawItem);
            this.cmbUser.SelectedIndexChanged += new System.EventHandler(this.ObjectChanged);
            this.cmbUser.Leave += new System.EventHandler(this.OnControlResized);
            // 
            // lblDirection
            // 
            this.lblDirection.AutoSize = true;
            this.lblDirection.Location = new System.Drawing.Point(244, 0);
            this.lblDirection.Name = "lblDirection";
            this.lblDirection.Size = new System.Drawing.Size(49, 13);
            this.lblDirection.TabIndex = 126;
            this.lblDirection.Text = "Direction";
            // 
            // cmbDirection
            // 
            this.cmbDirection.AutoComplete = true;
            this.cmbDirection.BackColor = System.Drawing.SystemColors.Window;
            this.cmbDirection.DisplayMember = "ItemText";
            this.cmbDirection.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmbDirection.FormattingEnabled = true;
            this.cmbDirection.GroupMember = "";
            this.cmbDirection.Items.AddRange(new object[] {
            "OUT",
            "IN"});
            this.cmbDirection.Location = new System.Drawing.Point(319, 3);
            this.cmbDirection.MaskColor = System.Drawing.Color.Yellow;
            this.cmbDirection.MaxDropDownItems = 20;
            this.cmbDirection.Name = "cmbDirection";
            this.cmbDirection.Required = false;
            this.cmbDirection.Size = new System.Drawing.Size(179, 21);
            this.cmbDirection.TabIndex = 998;
            this.cmbDirection.ValueMember = "ItemValue";
            this.cmbDirection.SelectedIndexChanged += new System.EventHandler(this.ObjectChanged);
            this.cmbDirection.Leave += new System.EventHandler(this.OnControlResized);
            // 
            // lblDeliveryDate
            // 
            this.lblDeliveryDate.AutoSize = true;
            this.lblDeliveryDate.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblDeliveryDate.Location = new System.Drawing.Point(642, 0);
            this.lblDeliveryDate.Name = "lblDeliveryDate";
            this.lblDeliveryDate.Size = new System.Drawing.Size(30, 30);
            this.lblDeliveryDate.TabIndex = 37;
            this.lblDeliveryDate.Text = "Date";
            // 
            // lblDepRunningNo
            // 
            this.lblDepRunningNo.AutoSize = true;
            this.lblDepRunningNo.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblDepRunningNo.Location = new System.Drawing.Point(612, 30);
            this.lblDepRunningNo.Name = "lblDepRunningNo";
            this.lblDepRunningNo.Size = new System.Drawing.Size(60, 32);
            this.lblDepRunningNo.TabIndex = 39;
            this.lblDepRunningNo.Text = "Record no.";
            // 
            // txtDate
            // 
            this.txtDate.AutoFocus = true;
            this.txtDate.BackColor = System.Drawing.SystemColors.Window;
            this.txtDate.DisplayMask = null;
            this.txtDate.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtDate.Enabled = false;
            this.txtDate.ErrorIconOnLeft = false;
            this.txtDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDate.Location = new System.Drawing.Point(853, 3);
            this.txtDate.MaskColor = System.Drawing.Color.Yellow;
            this.txtDate.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtDate.MaskedDecimalDigits = 0;
            this.txtDate.Name = "txtDate";
            this.txtDate.ReadOnly = true;
            this.txtDate.Required = false;
            this.txtDate.Size = new System.Drawing.Size(170, 21);
            this.txtDate.SpecialType = TelreTia.Common.UIControls.Special.Text;
            this.txtDate.TabIndex = 997;
            this.txtDate.TabStop = false;
            this.txtDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtDepRunningNo
            // 
            this.txtDepRunningNo.AutoFocus = true;
            this.txtDepRunningNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtDepRunningNo.DisplayMask = null;
            this.txtDepRunningNo.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtDepRunningNo.Enabled = false;
            this.txtDepRunningNo.ErrorIconOnLeft = false;
            this.txtDepRunningNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDepRunningNo.Location = new System.Drawing.Point(853, 33);
            this.txtDepRunningNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtDepRunningNo.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtDepRunningNo.MaskedDecimalDigits = 0;
            this.txtDepRunningNo.MaxLength = 17;
            this.txtDepRunningNo.Name = "txtDepRunningNo";
            this.txtDepRunningNo.ReadOnly = true;
            this.txtDepRunningNo.Required = false;
            this.txtDepRunningNo.Size = new System.Drawing.Size(170, 21);
            this.txtDepRunningNo.SpecialType = TelreTia.Common.UIControls.Special.Text;
            this.txtDepRunningNo.TabIndex = 996;
            this.txtDepRunningNo.TabStop = false;
            this.txtDepRunningNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDepRunningNo.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblTireSizeMU
            // 
            this.lblTireSizeMU.Location = new System.Drawing.Point(182, 591);
            this.lblTireSizeMU.Name = "lblTireSizeMU";
            this.lblTireSizeMU.Size = new System.Drawing.Size(96, 18);
            this.lblTireSizeMU.TabIndex = 166;
            this.lblTireSizeMU.Text = "Measured As";
            this.lblTireSizeMU.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // lblTireSize
            // 
            this.lblTireSize.Location = new System.Drawing.Point(6, 591);
            this.lblTireSize.Name = "lblTireSize";
            this.lblTireSize.Size = new System.Drawing.Size(135, 18);
            this.lblTireSize.TabIndex = 166;
            this.lblTireSize.Text = "Tire Sizes (front to rear)";
            this.lblTireSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // lblAxleSpacing
            // 
            this.lblAxleSpacing.Location = new System.Drawing.Point(6, 502);
            this.lblAxleSpacing.Name = "lblAxleSpacing";
            this.lblAxleSpacing.Size = new System.Drawing.Size(135, 18);
            this.lblAxleSpacing.TabIndex = 166;
            this.lblAxleSpacing.Text = "Axle Spacing (front to rear)";
            this.lblAxleSpacing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblInspection.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.lblInspection.AutoEllipsis = true;
            this.lblInspection.BackColor = System.Drawing.Color.Azure;
            this.lblInspection.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblInspection.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.25F);
            this.lblInspection.Location = new System.Drawing.Point(-4, 356);
            this.lblInspection.Name = "lblInspection";
            this.lblInspection.Size = new System.Drawing.Size(1040, 25);
            this.lblInspection.TabIndex = 148;
            this.lblInspection.Text = "Inspection Form";
            this.lblInspection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip3.SetToolTip(this.lblInspection, "A");
            this.lblInspection.MouseHover += new System.EventHandler(this.lblInspection_MouseHover);
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.groupBox4.Location = new System.Drawing.Point(329, 77);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(1, 270);
            this.groupBox4.TabIndex = 133;
            this.groupBox4.TabStop = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.groupBox6.Location = new System.Drawing.Point(6, 63);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(1018, 7);
            this.groupBox6.TabIndex = 87;
            this.groupBox6.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.groupBox2.Location = new System.Drawing.Point(6, 379);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1018, 7);
            this.groupBox2.TabIndex = 73;
            this.groupBox2.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.groupBox1.Location = new System.Drawing.Point(6, 342);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1018, 7);
            this.groupBox1.TabIndex = 69;
            this.groupBox1.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(1038, 32);
            this.lblTitle.TabIndex = 7;
            this.lblTitle.Text = "Weighing details";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.Draw += new System.Windows.Forms.DrawToolTipEventHandler(this.toolTip1_Draw);
            this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            this.toolTip2.Draw += new System.Windows.Forms.DrawToolTipEventHandler(this.toolTip1_Draw);
            this.toolTip2.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            this.toolTip3.Draw += new System.Windows.Forms.DrawToolTipEventHandler(this.toolTip1_Draw);
            this.toolTip3.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            // 
            // OrderAlaska
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSynevel);
            this.Name = "OrderAlaska";
            this.Size = new System.Drawing.Size(1040, 899);
            this.Resize += new System.EventHandler(this.OnControlResized);
            this.pnlSynevel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel22.ResumeLayout(false);
            this.tableLayoutPanel22.PerformLayout();
            this.tableLayoutPanel20.ResumeLayout(false);
            this.tableLayoutPanel20.PerformLayout();
            this.tableLayoutPanel21.ResumeLayout(false);
            this.tableLayoutPanel21.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tableLayoutPanel19.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tableLayoutPanel16.ResumeLayout(false);
            this.tableLayoutPanel16.PerformLayout();
            this.tableLayoutPanel15.ResumeLayout(false);
            this.tableLayoutPanel15.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.tableLayoutPanel18.ResumeLayout(false);
            this.tableLayoutPanel18.PerformLayout();
            this.tableLayoutPanel17.ResumeLayout(false);
            this.tableLayoutPanel17.PerformLayout();
            this.tableLayoutPanel11.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel13.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.tableLayoutPanel14.ResumeLayout(false);
            this.tableLayoutPanel14.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel12.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
#endif

    #endregion

}
