using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.Editors
{
    partial class OrderAlaska
    {
        void InitializeComponentPart2()
        {
            this.txtTireSize15.MaskedDecimalDigits = 1;
            this.txtTireSize15.Name = "txtTireSize15";
            this.txtTireSize15.Required = false;
            this.txtTireSize15.Size = new System.Drawing.Size(49, 21);
            this.txtTireSize15.SpecialType = 0;
            this.txtTireSize15.TabIndex = 57;
            this.txtTireSize15.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTireSize15.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtTireSize15.Leave += new System.EventHandler(this.ObjectChanged);
            // 
            // txtTireSize16
            // 
            this.txtTireSize16.AutoFocus = true;
            this.txtTireSize16.BackColor = System.Drawing.SystemColors.Window;
            this.txtTireSize16.DisplayMask = null;
            this.txtTireSize16.ErrorIconOnLeft = false;
            this.txtTireSize16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTireSize16.Location = new System.Drawing.Point(828, 3);
            this.txtTireSize16.MaskColor = System.Drawing.Color.Yellow;
            this.txtTireSize16.Masked = TelreTia.Common.UIControls.Mask.POSITIVE;
            this.txtTireSize16.MaskedDecimalDigits = 1;
            this.txtTireSize16.Name = "txtTireSize16";
            this.txtTireSize16.Required = false;
            this.txtTireSize16.Size = new System.Drawing.Size(49, 21);
            this.txtTireSize16.SpecialType = 0;
            this.txtTireSize16.TabIndex = 58;
            this.txtTireSize16.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTireSize16.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtTireSize16.Leave += new System.EventHandler(this.ObjectChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Controls.Add(this.txtAxleSpace1);
            this.flowLayoutPanel1.Controls.Add(this.txtAxleSpace2);
            this.flowLayoutPanel1.Controls.Add(this.txtAxleSpace3);
            this.flowLayoutPanel1.Controls.Add(this.txtAxleSpace4);
            this.flowLayoutPanel1.Controls.Add(this.txtAxleSpace5);
            this.flowLayoutPanel1.Controls.Add(this.txtAxleSpace6);
            this.flowLayoutPanel1.Controls.Add(this.txtAxleSpace7);
            this.flowLayoutPanel1.Controls.Add(this.txtAxleSpace8);
            this.flowLayoutPanel1.Controls.Add(this.txtAxleSpace9);
            this.flowLayoutPanel1.Controls.Add(this.txtAxleSpace10);
            this.flowLayoutPanel1.Controls.Add(this.txtAxleSpace11);
            this.flowLayoutPanel1.Controls.Add(this.txtAxleSpace12);
            this.flowLayoutPanel1.Controls.Add(this.txtAxleSpace13);
            this.flowLayoutPanel1.Controls.Add(this.txtAxleSpace14);
            this.flowLayoutPanel1.Controls.Add(this.txtAxleSpace15);
            this.flowLayoutPanel1.Controls.Add(this.txtAxleSpace16);
            this.flowLayoutPanel1.Controls.Add(this.lblTotalSpacing);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(6, 523);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1017, 56);
            this.flowLayoutPanel1.TabIndex = 1007;
            // 
            // txtAxleSpace1
            // 
            this.txtAxleSpace1.AutoFocus = true;
            this.txtAxleSpace1.BackColor = System.Drawing.SystemColors.Window;
            this.txtAxleSpace1.DisplayMask = null;
            this.txtAxleSpace1.ErrorIconOnLeft = false;
            this.txtAxleSpace1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAxleSpace1.Location = new System.Drawing.Point(3, 3);
            this.txtAxleSpace1.MaskColor = System.Drawing.Color.Yellow;
            this.txtAxleSpace1.Masked = TelreTia.Common.UIControls.Mask.NONE;
            this.txtAxleSpace1.MaskedDecimalDigits = 0;
            this.txtAxleSpace1.Name = "txtAxleSpace1";
            this.txtAxleSpace1.Required = false;
            this.txtAxleSpace1.Size = new System.Drawing.Size(49, 21);
            this.txtAxleSpace1.SpecialType = 0;
            this.txtAxleSpace1.TabIndex = 42;
            this.txtAxleSpace1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAxleSpace1.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtAxleSpace1.Leave += new System.EventHandler(this.ObjectChanged);
            // 
            // txtAxleSpace2
            // 
            this.txtAxleSpace2.AutoFocus = true;
            this.txtAxleSpace2.BackColor = System.Drawing.SystemColors.Window;
            this.txtAxleSpace2.DisplayMask = null;
            this.txtAxleSpace2.ErrorIconOnLeft = false;
            this.txtAxleSpace2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAxleSpace2.Location = new System.Drawing.Point(58, 3);
            this.txtAxleSpace2.MaskColor = System.Drawing.Color.Yellow;
            this.txtAxleSpace2.Masked = TelreTia.Common.UIControls.Mask.NONE;
            this.txtAxleSpace2.MaskedDecimalDigits = 0;
            this.txtAxleSpace2.Name = "txtAxleSpace2";
            this.txtAxleSpace2.Required = false;
            this.txtAxleSpace2.Size = new System.Drawing.Size(49, 21);
            this.txtAxleSpace2.SpecialType = 0;
            this.txtAxleSpace2.TabIndex = 43;
            this.txtAxleSpace2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAxleSpace2.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtAxleSpace2.Leave += new System.EventHandler(this.ObjectChanged);
            // 
            // txtAxleSpace3
            // 
            this.txtAxleSpace3.AutoFocus = true;
            this.txtAxleSpace3.BackColor = System.Drawing.SystemColors.Window;
            this.txtAxleSpace3.DisplayMask = null;
            this.txtAxleSpace3.ErrorIconOnLeft = false;
            this.txtAxleSpace3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAxleSpace3.Location = new System.Drawing.Point(113, 3);
            this.txtAxleSpace3.MaskColor = System.Drawing.Color.Yellow;
            this.txtAxleSpace3.Masked = TelreTia.Common.UIControls.Mask.NONE;
            this.txtAxleSpace3.MaskedDecimalDigits = 0;
            this.txtAxleSpace3.Name = "txtAxleSpace3";
            this.txtAxleSpace3.Required = false;
            this.txtAxleSpace3.Size = new System.Drawing.Size(49, 21);
            this.txtAxleSpace3.SpecialType = 0;
            this.txtAxleSpace3.TabIndex = 44;
            this.txtAxleSpace3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAxleSpace3.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtAxleSpace3.Leave += new System.EventHandler(this.ObjectChanged);
            // 
            // txtAxleSpace4
            // 
            this.txtAxleSpace4.AutoFocus = true;
            this.txtAxleSpace4.BackColor = System.Drawing.SystemColors.Window;
            this.txtAxleSpace4.DisplayMask = null;
            this.txtAxleSpace4.ErrorIconOnLeft = false;
            this.txtAxleSpace4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAxleSpace4.Location = new System.Drawing.Point(168, 3);
            this.txtAxleSpace4.MaskColor = System.Drawing.Color.Yellow;
            this.txtAxleSpace4.Masked = TelreTia.Common.UIControls.Mask.NONE;
            this.txtAxleSpace4.MaskedDecimalDigits = 0;
            this.txtAxleSpace4.Name = "txtAxleSpace4";
            this.txtAxleSpace4.Required = false;
            this.txtAxleSpace4.Size = new System.Drawing.Size(49, 21);
            this.txtAxleSpace4.SpecialType = 0;
            this.txtAxleSpace4.TabIndex = 45;
            this.txtAxleSpace4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAxleSpace4.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtAxleSpace4.Leave += new System.EventHandler(this.ObjectChanged);
            // 
            // txtAxleSpace5
            // 
            this.txtAxleSpace5.AutoFocus = true;
            this.txtAxleSpace5.BackColor = System.Drawing.SystemColors.Window;
            this.txtAxleSpace5.DisplayMask = null;
            this.txtAxleSpace5.ErrorIconOnLeft = false;
            this.txtAxleSpace5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAxleSpace5.Location = new System.Drawing.Point(223, 3);
            this.txtAxleSpace5.MaskColor = System.Drawing.Color.Yellow;
            this.txtAxleSpace5.Masked = TelreTia.Common.UIControls.Mask.NONE;
            this.txtAxleSpace5.MaskedDecimalDigits = 0;
            this.txtAxleSpace5.Name = "txtAxleSpace5";
            this.txtAxleSpace5.Required = false;
            this.txtAxleSpace5.Size = new System.Drawing.Size(49, 21);
            this.txtAxleSpace5.SpecialType = 0;
            this.txtAxleSpace5.TabIndex = 46;
            this.txtAxleSpace5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAxleSpace5.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtAxleSpace5.Leave += new System.EventHandler(this.ObjectChanged);
            // 
            // txtAxleSpace6
            // 
            this.txtAxleSpace6.AutoFocus = true;
            this.txtAxleSpace6.BackColor = System.Drawing.SystemColors.Window;
            this.txtAxleSpace6.DisplayMask = null;
            this.txtAxleSpace6.ErrorIconOnLeft = false;
            this.txtAxleSpace6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAxleSpace6.Location = new System.Drawing.Point(278, 3);
            this.txtAxleSpace6.MaskColor = System.Drawing.Color.Yellow;
            this.txtAxleSpace6.Masked = TelreTia.Common.UIControls.Mask.NONE;
            this.txtAxleSpace6.MaskedDecimalDigits = 0;
            this.txtAxleSpace6.Name = "txtAxleSpace6";
            this.txtAxleSpace6.Required = false;
            this.txtAxleSpace6.Size = new System.Drawing.Size(49, 21);
            this.txtAxleSpace6.SpecialType = 0;
            this.txtAxleSpace6.TabIndex = 47;
            this.txtAxleSpace6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAxleSpace6.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtAxleSpace6.Leave += new System.EventHandler(this.ObjectChanged);
            // 
            // txtAxleSpace7
            // 
            this.txtAxleSpace7.AutoFocus = true;
            this.txtAxleSpace7.BackColor = System.Drawing.SystemColors.Window;
            this.txtAxleSpace7.DisplayMask = null;
            this.txtAxleSpace7.ErrorIconOnLeft = false;
            this.txtAxleSpace7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAxleSpace7.Location = new System.Drawing.Point(333, 3);
            this.txtAxleSpace7.MaskColor = System.Drawing.Color.Yellow;
            this.txtAxleSpace7.Masked = TelreTia.Common.UIControls.Mask.NONE;
            this.txtAxleSpace7.MaskedDecimalDigits = 0;
            this.txtAxleSpace7.Name = "txtAxleSpace7";
            this.txtAxleSpace7.Required = false;
            this.txtAxleSpace7.Size = new System.Drawing.Size(49, 21);
            this.txtAxleSpace7.SpecialType = 0;
            this.txtAxleSpace7.TabIndex = 48;
            this.txtAxleSpace7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAxleSpace7.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtAxleSpace7.Leave += new System.EventHandler(this.ObjectChanged);
            // 
            // txtAxleSpace8
            // 
            this.txtAxleSpace8.AutoFocus = true;
            this.txtAxleSpace8.BackColor = System.Drawing.SystemColors.Window;
            this.txtAxleSpace8.DisplayMask = null;
            this.txtAxleSpace8.ErrorIconOnLeft = false;
            this.txtAxleSpace8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAxleSpace8.Location = new System.Drawing.Point(388, 3);
            this.txtAxleSpace8.MaskColor = System.Drawing.Color.Yellow;
            this.txtAxleSpace8.Masked = TelreTia.Common.UIControls.Mask.NONE;
            this.txtAxleSpace8.MaskedDecimalDigits = 0;
            this.txtAxleSpace8.Name = "txtAxleSpace8";
            this.txtAxleSpace8.Required = false;
            this.txtAxleSpace8.Size = new System.Drawing.Size(49, 21);
            this.txtAxleSpace8.SpecialType = 0;
            this.txtAxleSpace8.TabIndex = 49;
            this.txtAxleSpace8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAxleSpace8.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtAxleSpace8.Leave += new System.EventHandler(this.ObjectChanged);
            // 
            // txtAxleSpace9
            // 
            this.txtAxleSpace9.AutoFocus = true;
            this.txtAxleSpace9.BackColor = System.Drawing.SystemColors.Window;
            this.txtAxleSpace9.DisplayMask = null;
            this.txtAxleSpace9.ErrorIconOnLeft = false;
            this.txtAxleSpace9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAxleSpace9.Location = new System.Drawing.Point(443, 3);
            this.txtAxleSpace9.MaskColor = System.Drawing.Color.Yellow;
            this.txtAxleSpace9.Masked = TelreTia.Common.UIControls.Mask.NONE;
            this.txtAxleSpace9.MaskedDecimalDigits = 0;
            this.txtAxleSpace9.Name = "txtAxleSpace9";
            this.txtAxleSpace9.Required = false;
            this.txtAxleSpace9.Size = new System.Drawing.Size(49, 21);
            this.txtAxleSpace9.SpecialType = 0;
            this.txtAxleSpace9.TabIndex = 50;
            this.txtAxleSpace9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAxleSpace9.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtAxleSpace9.Leave += new System.EventHandler(this.ObjectChanged);
            // 
            // txtAxleSpace10
            // 
            this.txtAxleSpace10.AutoFocus = true;
            this.txtAxleSpace10.BackColor = System.Drawing.SystemColors.Window;
            this.txtAxleSpace10.DisplayMask = null;
            this.txtAxleSpace10.ErrorIconOnLeft = false;
            this.txtAxleSpace10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAxleSpace10.Location = new System.Drawing.Point(498, 3);
            this.txtAxleSpace10.MaskColor = System.Drawing.Color.Yellow;
            this.txtAxleSpace10.Masked = TelreTia.Common.UIControls.Mask.NONE;
            this.txtAxleSpace10.MaskedDecimalDigits = 0;
            this.txtAxleSpace10.Name = "txtAxleSpace10";
            this.txtAxleSpace10.Required = false;
            this.txtAxleSpace10.Size = new System.Drawing.Size(49, 21);
            this.txtAxleSpace10.SpecialType = 0;
            this.txtAxleSpace10.TabIndex = 51;
            this.txtAxleSpace10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAxleSpace10.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtAxleSpace10.Leave += new System.EventHandler(this.ObjectChanged);
            // 
            // txtAxleSpace11
            // 
            this.txtAxleSpace11.AutoFocus = true;
            this.txtAxleSpace11.BackColor = System.Drawing.SystemColors.Window;
            this.txtAxleSpace11.DisplayMask = null;
            this.txtAxleSpace11.ErrorIconOnLeft = false;
            this.txtAxleSpace11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAxleSpace11.Location = new System.Drawing.Point(553, 3);
            this.txtAxleSpace11.MaskColor = System.Drawing.Color.Yellow;
            this.txtAxleSpace11.Masked = TelreTia.Common.UIControls.Mask.NONE;
            this.txtAxleSpace11.MaskedDecimalDigits = 0;
            this.txtAxleSpace11.Name = "txtAxleSpace11";
            this.txtAxleSpace11.Required = false;
            this.txtAxleSpace11.Size = new System.Drawing.Size(49, 21);
            this.txtAxleSpace11.SpecialType = 0;
            this.txtAxleSpace11.TabIndex = 52;
            this.txtAxleSpace11.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAxleSpace11.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtAxleSpace11.Leave += new System.EventHandler(this.ObjectChanged);
            // 
            // txtAxleSpace12
            // 
            this.txtAxleSpace12.AutoFocus = true;
            this.txtAxleSpace12.BackColor = System.Drawing.SystemColors.Window;
            this.txtAxleSpace12.DisplayMask = null;
            this.txtAxleSpace12.ErrorIconOnLeft = false;
            this.txtAxleSpace12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAxleSpace12.Location = new System.Drawing.Point(608, 3);
            this.txtAxleSpace12.MaskColor = System.Drawing.Color.Yellow;
            this.txtAxleSpace12.Masked = TelreTia.Common.UIControls.Mask.NONE;
            this.txtAxleSpace12.MaskedDecimalDigits = 0;
            this.txtAxleSpace12.Name = "txtAxleSpace12";
            this.txtAxleSpace12.Required = false;
            this.txtAxleSpace12.Size = new System.Drawing.Size(49, 21);
            this.txtAxleSpace12.SpecialType = 0;
            this.txtAxleSpace12.TabIndex = 53;
            this.txtAxleSpace12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAxleSpace12.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtAxleSpace12.Leave += new System.EventHandler(this.ObjectChanged);
            // 
            // txtAxleSpace13
            // 
            this.txtAxleSpace13.AutoFocus = true;
            this.txtAxleSpace13.BackColor = System.Drawing.SystemColors.Window;
            this.txtAxleSpace13.DisplayMask = null;
            this.txtAxleSpace13.ErrorIconOnLeft = false;
            this.txtAxleSpace13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAxleSpace13.Location = new System.Drawing.Point(663, 3);
            this.txtAxleSpace13.MaskColor = System.Drawing.Color.Yellow;
            this.txtAxleSpace13.Masked = TelreTia.Common.UIControls.Mask.NONE;
            this.txtAxleSpace13.MaskedDecimalDigits = 0;
            this.txtAxleSpace13.Name = "txtAxleSpace13";
            this.txtAxleSpace13.Required = false;
            this.txtAxleSpace13.Size = new System.Drawing.Size(49, 21);
            this.txtAxleSpace13.SpecialType = 0;
            this.txtAxleSpace13.TabIndex = 54;
            this.txtAxleSpace13.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAxleSpace13.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtAxleSpace13.Leave += new System.EventHandler(this.ObjectChanged);
            // 
            // txtAxleSpace14
            // 
            this.txtAxleSpace14.AutoFocus = true;
            this.txtAxleSpace14.BackColor = System.Drawing.SystemColors.Window;
            this.txtAxleSpace14.DisplayMask = null;
            this.txtAxleSpace14.ErrorIconOnLeft = false;
            this.txtAxleSpace14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAxleSpace14.Location = new System.Drawing.Point(718, 3);
            this.txtAxleSpace14.MaskColor = System.Drawing.Color.Yellow;
            this.txtAxleSpace14.Masked = TelreTia.Common.UIControls.Mask.NONE;
            this.txtAxleSpace14.MaskedDecimalDigits = 0;
            this.txtAxleSpace14.Name = "txtAxleSpace14";
            this.txtAxleSpace14.Required = false;
            this.txtAxleSpace14.Size = new System.Drawing.Size(49, 21);
            this.txtAxleSpace14.SpecialType = 0;
            this.txtAxleSpace14.TabIndex = 55;
            this.txtAxleSpace14.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAxleSpace14.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtAxleSpace14.Leave += new System.EventHandler(this.ObjectChanged);
            // 
            // txtAxleSpace15
            // 
            this.txtAxleSpace15.AutoFocus = true;
            this.txtAxleSpace15.BackColor = System.Drawing.SystemColors.Window;
            this.txtAxleSpace15.DisplayMask = null;
            this.txtAxleSpace15.ErrorIconOnLeft = false;
            this.txtAxleSpace15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAxleSpace15.Location = new System.Drawing.Point(773, 3);
            this.txtAxleSpace15.MaskColor = System.Drawing.Color.Yellow;
            this.txtAxleSpace15.Masked = TelreTia.Common.UIControls.Mask.NONE;
            this.txtAxleSpace15.MaskedDecimalDigits = 0;
            this.txtAxleSpace15.Name = "txtAxleSpace15";
            this.txtAxleSpace15.Required = false;
            this.txtAxleSpace15.Size = new System.Drawing.Size(49, 21);
            this.txtAxleSpace15.SpecialType = 0;
            this.txtAxleSpace15.TabIndex = 56;
            this.txtAxleSpace15.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAxleSpace15.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtAxleSpace15.Leave += new System.EventHandler(this.ObjectChanged);
            // 
            // txtAxleSpace16
            // 
            this.txtAxleSpace16.AutoFocus = true;
            this.txtAxleSpace16.BackColor = System.Drawing.SystemColors.Window;
            this.txtAxleSpace16.DisplayMask = null;
            this.txtAxleSpace16.ErrorIconOnLeft = false;
            this.txtAxleSpace16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAxleSpace16.Location = new System.Drawing.Point(828, 3);
            this.txtAxleSpace16.MaskColor = System.Drawing.Color.Yellow;
            this.txtAxleSpace16.Masked = TelreTia.Common.UIControls.Mask.NONE;
            this.txtAxleSpace16.MaskedDecimalDigits = 0;
            this.txtAxleSpace16.Name = "txtAxleSpace16";
            this.txtAxleSpace16.Required = false;
            this.txtAxleSpace16.Size = new System.Drawing.Size(49, 21);
            this.txtAxleSpace16.SpecialType = 0;
            this.txtAxleSpace16.TabIndex = 57;
            this.txtAxleSpace16.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAxleSpace16.Visible = false;
            this.txtAxleSpace16.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtAxleSpace16.Leave += new System.EventHandler(this.ObjectChanged);
            //
            // lblTotalSpacing
            //
            this.lblTotalSpacing.Location = new System.Drawing.Point(3, 27);
            this.lblTotalSpacing.Name = "lblTotalSpacing";
            this.lblTotalSpacing.Size = new System.Drawing.Size(219, 29);
            this.lblTotalSpacing.TabIndex = 167;
            this.lblTotalSpacing.Text = "Total:";
            this.lblTotalSpacing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel19
            // 
            this.tableLayoutPanel19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel19.ColumnCount = 2;
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 57.33064F));
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 42.66936F));
            this.tableLayoutPanel19.Controls.Add(this.panel4, 0, 0);
            this.tableLayoutPanel19.Controls.Add(this.panel5, 1, 0);
            this.tableLayoutPanel19.Location = new System.Drawing.Point(6, 384);
            this.tableLayoutPanel19.Name = "tableLayoutPanel19";
            this.tableLayoutPanel19.RowCount = 1;
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel19.Size = new System.Drawing.Size(1029, 118);
            this.tableLayoutPanel19.TabIndex = 1006;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dtpLastInspectionDate);
            this.panel4.Controls.Add(this.tableLayoutPanel16);
            this.panel4.Controls.Add(this.lblLastInspection);
            this.panel4.Controls.Add(this.tableLayoutPanel15);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(462, 112);
            this.panel4.TabIndex = 1004;
            // 
            // dtpLastInspectionDate
            // 
            this.dtpLastInspectionDate.Checked = false;
            this.dtpLastInspectionDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpLastInspectionDate.Location = new System.Drawing.Point(136, 89);
            this.dtpLastInspectionDate.Name = "dtpLastInspectionDate";
            this.dtpLastInspectionDate.ShowCheckBox = true;
            this.dtpLastInspectionDate.Size = new System.Drawing.Size(172, 20);
            this.dtpLastInspectionDate.TabIndex = 1014;
            this.dtpLastInspectionDate.ValueChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // tableLayoutPanel16
            // 
            this.tableLayoutPanel16.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel16.ColumnCount = 2;
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel16.Controls.Add(this.chkCorrected, 0, 0);
            this.tableLayoutPanel16.Controls.Add(this.chkReweighed, 0, 1);
            this.tableLayoutPanel16.Controls.Add(this.chkMeasured, 1, 0);
            this.tableLayoutPanel16.Controls.Add(this.chkStopMovement, 1, 1);
            this.tableLayoutPanel16.Location = new System.Drawing.Point(66, 34);
            this.tableLayoutPanel16.Name = "tableLayoutPanel16";
            this.tableLayoutPanel16.RowCount = 2;
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel16.Size = new System.Drawing.Size(325, 53);
            this.tableLayoutPanel16.TabIndex = 1;
            // 
            // chkCorrected
            // 
            this.chkCorrected.AutoSize = true;
            this.chkCorrected.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkCorrected.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkCorrected.Location = new System.Drawing.Point(81, 3);
            this.chkCorrected.Name = "chkCorrected";
            this.chkCorrected.Size = new System.Drawing.Size(78, 20);
            this.chkCorrected.TabIndex = 31;
            this.chkCorrected.Text = "Corrected?";
            this.chkCorrected.UseVisualStyleBackColor = true;
            this.chkCorrected.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkReweighed
            // 
            this.chkReweighed.AutoSize = true;
            this.chkReweighed.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkReweighed.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkReweighed.Location = new System.Drawing.Point(73, 29);
            this.chkReweighed.Name = "chkReweighed";
            this.chkReweighed.Size = new System.Drawing.Size(86, 21);
            this.chkReweighed.TabIndex = 33;
            this.chkReweighed.Text = "Reweighed?";
            this.chkReweighed.UseVisualStyleBackColor = true;
            this.chkReweighed.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkMeasured
            // 
            this.chkMeasured.AutoSize = true;
            this.chkMeasured.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkMeasured.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkMeasured.Location = new System.Drawing.Point(243, 3);
            this.chkMeasured.Name = "chkMeasured";
            this.chkMeasured.Size = new System.Drawing.Size(79, 20);
            this.chkMeasured.TabIndex = 32;
            this.chkMeasured.Text = "Measured?";
            this.chkMeasured.UseVisualStyleBackColor = true;
            this.chkMeasured.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkStopMovement
            // 
            this.chkStopMovement.AutoSize = true;
            this.chkStopMovement.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkStopMovement.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkStopMovement.Location = new System.Drawing.Point(215, 29);
            this.chkStopMovement.Name = "chkStopMovement";
            this.chkStopMovement.Size = new System.Drawing.Size(107, 21);
            this.chkStopMovement.TabIndex = 34;
            this.chkStopMovement.Text = "Stop Movement?";
            this.chkStopMovement.UseVisualStyleBackColor = true;
            this.chkStopMovement.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblLastInspection
            // 
            this.lblLastInspection.Location = new System.Drawing.Point(6, 89);
            this.lblLastInspection.Name = "lblLastInspection";
            this.lblLastInspection.Size = new System.Drawing.Size(124, 18);
            this.lblLastInspection.TabIndex = 1013;
            this.lblLastInspection.Text = "Last Inspection Date";
            this.lblLastInspection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel15
            // 
            this.tableLayoutPanel15.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel15.ColumnCount = 3;
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 148F));
            this.tableLayoutPanel15.Controls.Add(this.lblPermitNumber, 0, 0);
            this.tableLayoutPanel15.Controls.Add(this.txtPermitNbr, 1, 0);
            this.tableLayoutPanel15.Controls.Add(this.btnSendToPermitsOffice, 2, 0);
            this.tableLayoutPanel15.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            this.tableLayoutPanel15.RowCount = 2;
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel15.Size = new System.Drawing.Size(456, 25);
            this.tableLayoutPanel15.TabIndex = 0;
            // 
            // lblPermitNumber
            // 
            this.lblPermitNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPermitNumber.Location = new System.Drawing.Point(3, 0);
            this.lblPermitNumber.Name = "lblPermitNumber";
            this.lblPermitNumber.Size = new System.Drawing.Size(59, 25);
            this.lblPermitNumber.TabIndex = 149;
            this.lblPermitNumber.Text = "Permit #";
            this.lblPermitNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPermitNbr
            // 
            this.txtPermitNbr.AutoFocus = true;
            this.txtPermitNbr.BackColor = System.Drawing.SystemColors.Window;
            this.txtPermitNbr.DisplayMask = null;
            this.txtPermitNbr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPermitNbr.ErrorIconOnLeft = false;
            this.txtPermitNbr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPermitNbr.Location = new System.Drawing.Point(68, 3);
            this.txtPermitNbr.MaskColor = System.Drawing.Color.Yellow;
            this.txtPermitNbr.Masked = TelreTia.Common.UIControls.Mask.NONE;
            this.txtPermitNbr.MaskedDecimalDigits = 0;
            this.txtPermitNbr.MaxLength = 50;
            this.txtPermitNbr.Name = "txtPermitNbr";
            this.txtPermitNbr.Required = false;
            this.txtPermitNbr.Size = new System.Drawing.Size(237, 21);
            this.txtPermitNbr.SpecialType = 0;
            this.txtPermitNbr.TabIndex = 29;
            this.txtPermitNbr.Leave += new System.EventHandler(this.ObjectChanged);
            // 
            // btnSendToPermitsOffice
            // 
            this.btnSendToPermitsOffice.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
            this.btnSendToPermitsOffice.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSendToPermitsOffice.Location = new System.Drawing.Point(311, 3);
            this.btnSendToPermitsOffice.Name = "btnSendToPermitsOffice";
            this.btnSendToPermitsOffice.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnSendToPermitsOffice.Size = new System.Drawing.Size(142, 19);
            this.btnSendToPermitsOffice.TabIndex = 150;
            this.btnSendToPermitsOffice.TabStop = false;
            this.btnSendToPermitsOffice.Text = "Send To Permits Office";
            this.btnSendToPermitsOffice.UseVisualStyleBackColor = true;
            this.btnSendToPermitsOffice.Click += new System.EventHandler(this.btnSendToPermitsOffice_Click);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.tableLayoutPanel18);
            this.panel5.Controls.Add(this.tableLayoutPanel17);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel5.Location = new System.Drawing.Point(716, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(310, 112);
            this.panel5.TabIndex = 1005;
            // 
            // tableLayoutPanel18
            // 
            this.tableLayoutPanel18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel18.ColumnCount = 1;
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel18.Controls.Add(this.chkOutofService, 0, 0);
            this.tableLayoutPanel18.Location = new System.Drawing.Point(14, 79);
            this.tableLayoutPanel18.Name = "tableLayoutPanel18";
            this.tableLayoutPanel18.RowCount = 1;
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel18.Size = new System.Drawing.Size(293, 28);
            this.tableLayoutPanel18.TabIndex = 1;
            // 
            // chkOutofService
            // 
            this.chkOutofService.AutoSize = true;
            this.chkOutofService.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkOutofService.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkOutofService.Location = new System.Drawing.Point(190, 3);
            this.chkOutofService.Name = "chkOutofService";
            this.chkOutofService.Size = new System.Drawing.Size(100, 22);
            this.chkOutofService.TabIndex = 41;
            this.chkOutofService.Text = "Out of Serivce?";
            this.chkOutofService.UseVisualStyleBackColor = true;
            this.chkOutofService.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // tableLayoutPanel17
            // 
            this.tableLayoutPanel17.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel17.ColumnCount = 3;
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 44.44444F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55.55556F));
            this.tableLayoutPanel17.Controls.Add(this.chkOverweight, 0, 0);
            this.tableLayoutPanel17.Controls.Add(this.label11, 1, 0);
            this.tableLayoutPanel17.Controls.Add(this.txtOverweight, 2, 0);
            this.tableLayoutPanel17.Controls.Add(this.chkShifted, 0, 1);
            this.tableLayoutPanel17.Controls.Add(this.label12, 1, 1);
            this.tableLayoutPanel17.Controls.Add(this.txtShifted, 2, 1);
            this.tableLayoutPanel17.Controls.Add(this.chkOffloaded, 0, 2);
            this.tableLayoutPanel17.Controls.Add(this.label13, 1, 2);
            this.tableLayoutPanel17.Controls.Add(this.txtOffloaded, 2, 2);
            this.tableLayoutPanel17.Location = new System.Drawing.Point(15, 3);
            this.tableLayoutPanel17.Name = "tableLayoutPanel17";
            this.tableLayoutPanel17.RowCount = 3;
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel17.Size = new System.Drawing.Size(290, 75);
            this.tableLayoutPanel17.TabIndex = 0;
            // 
            // chkOverweight
            // 
            this.chkOverweight.AutoSize = true;
            this.chkOverweight.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkOverweight.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkOverweight.Location = new System.Drawing.Point(24, 3);
            this.chkOverweight.Name = "chkOverweight";
            this.chkOverweight.Size = new System.Drawing.Size(86, 19);
            this.chkOverweight.TabIndex = 35;
            this.chkOverweight.Text = "Overweight?";
            this.chkOverweight.UseVisualStyleBackColor = true;
            this.chkOverweight.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // label11
            // 
            this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label11.Location = new System.Drawing.Point(116, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(29, 25);
            this.label11.TabIndex = 158;
            this.label11.Text = "[lbs]";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtOverweight
            // 
            this.txtOverweight.AutoFocus = true;
            this.txtOverweight.BackColor = System.Drawing.SystemColors.Window;
            this.txtOverweight.DisplayMask = null;
            this.txtOverweight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOverweight.ErrorIconOnLeft = false;
            this.txtOverweight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOverweight.Location = new System.Drawing.Point(151, 3);
            this.txtOverweight.MaskColor = System.Drawing.Color.Yellow;
            this.txtOverweight.Masked = TelreTia.Common.UIControls.Mask.POSITIVE;
            this.txtOverweight.MaskedDecimalDigits = 0;
            this.txtOverweight.Name = "txtOverweight";
            this.txtOverweight.Required = false;
            this.txtOverweight.Size = new System.Drawing.Size(136, 21);
            this.txtOverweight.SpecialType = 0;
            this.txtOverweight.TabIndex = 36;
            this.txtOverweight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtOverweight.Leave += new System.EventHandler(this.ObjectChanged);
            // 
            // chkShifted
            // 
            this.chkShifted.AutoSize = true;
            this.chkShifted.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkShifted.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkShifted.Location = new System.Drawing.Point(45, 28);
            this.chkShifted.Name = "chkShifted";
            this.chkShifted.Size = new System.Drawing.Size(65, 19);
            this.chkShifted.TabIndex = 37;
            this.chkShifted.Text = "Shifted?";
            this.chkShifted.UseVisualStyleBackColor = true;
            this.chkShifted.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // label12
            // 
            this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label12.Location = new System.Drawing.Point(116, 25);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(29, 25);
            this.label12.TabIndex = 161;
            this.label12.Text = "[lbs]";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtShifted
            // 
            this.txtShifted.AutoFocus = true;
            this.txtShifted.BackColor = System.Drawing.SystemColors.Window;
            this.txtShifted.DisplayMask = null;
            this.txtShifted.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtShifted.ErrorIconOnLeft = false;
            this.txtShifted.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtShifted.Location = new System.Drawing.Point(151, 28);
            this.txtShifted.MaskColor = System.Drawing.Color.Yellow;
            this.txtShifted.Masked = TelreTia.Common.UIControls.Mask.POSITIVE;
            this.txtShifted.MaskedDecimalDigits = 0;
            this.txtShifted.Name = "txtShifted";
            this.txtShifted.Required = false;
            this.txtShifted.Size = new System.Drawing.Size(136, 21);
            this.txtShifted.SpecialType = 0;
            this.txtShifted.TabIndex = 38;
            this.txtShifted.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtShifted.Leave += new System.EventHandler(this.ObjectChanged);
            // 
            // chkOffloaded
            // 
            this.chkOffloaded.AutoSize = true;
            this.chkOffloaded.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkOffloaded.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkOffloaded.Location = new System.Drawing.Point(32, 53);
            this.chkOffloaded.Name = "chkOffloaded";
            this.chkOffloaded.Size = new System.Drawing.Size(78, 19);
            this.chkOffloaded.TabIndex = 39;
            this.chkOffloaded.Text = "Offloaded?";
            this.chkOffloaded.UseVisualStyleBackColor = true;
            this.chkOffloaded.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // label13
            // 
            this.label13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label13.Location = new System.Drawing.Point(116, 50);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(29, 25);
            this.label13.TabIndex = 164;
            this.label13.Text = "[lbs]";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtOffloaded
            // 
            this.txtOffloaded.AutoFocus = true;
            this.txtOffloaded.BackColor = System.Drawing.SystemColors.Window;
            this.txtOffloaded.DisplayMask = null;
            this.txtOffloaded.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOffloaded.ErrorIconOnLeft = false;
            this.txtOffloaded.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOffloaded.Location = new System.Drawing.Point(151, 53);
            this.txtOffloaded.MaskColor = System.Drawing.Color.Yellow;
            this.txtOffloaded.Masked = TelreTia.Common.UIControls.Mask.POSITIVE;
            this.txtOffloaded.MaskedDecimalDigits = 0;
            this.txtOffloaded.Name = "txtOffloaded";
            this.txtOffloaded.Required = false;
            this.txtOffloaded.Size = new System.Drawing.Size(136, 21);
            this.txtOffloaded.SpecialType = 0;
            this.txtOffloaded.TabIndex = 40;
            this.txtOffloaded.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtOffloaded.Leave += new System.EventHandler(this.ObjectChanged);
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel11.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel11.ColumnCount = 2;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanel11.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.panel3, 1, 0);
            this.tableLayoutPanel11.Location = new System.Drawing.Point(6, 72);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RowCount = 1;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 290F));
            this.tableLayoutPanel11.Size = new System.Drawing.Size(1020, 283);
            this.tableLayoutPanel11.TabIndex = 1003;
            this.tableLayoutPanel11.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel11_Paint);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.tableLayoutPanel5);
            this.panel2.Controls.Add(this.tableLayoutPanel6);
            this.panel2.Controls.Add(this.tableLayoutPanel4);
            this.panel2.Controls.Add(this.tableLayoutPanel3);
            this.panel2.Controls.Add(this.lblVehicleForm);
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(300, 278);
            this.panel2.TabIndex = 1002;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel5.ColumnCount = 3;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel5.Controls.Add(this.lblPlateNumber, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.txtPlateNumber, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.cmbState, 2, 0);
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 59);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(296, 26);
            this.tableLayoutPanel5.TabIndex = 1;
            // 
            // lblPlateNumber
            // 
            this.lblPlateNumber.AutoSize = true;
            this.lblPlateNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPlateNumber.Location = new System.Drawing.Point(3, 0);
            this.lblPlateNumber.Name = "lblPlateNumber";
            this.lblPlateNumber.Size = new System.Drawing.Size(79, 29);
            this.lblPlateNumber.TabIndex = 0;
            this.lblPlateNumber.Text = "Plate # / State";
            // 
            // txtPlateNumber
            // 
            this.txtPlateNumber.AutoFocus = true;
            this.txtPlateNumber.BackColor = System.Drawing.SystemColors.Window;
            this.txtPlateNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPlateNumber.DisplayMask = null;
            this.txtPlateNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPlateNumber.ErrorIconOnLeft = false;
            this.txtPlateNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPlateNumber.Location = new System.Drawing.Point(88, 3);
            this.txtPlateNumber.MaskColor = System.Drawing.Color.Yellow;
            this.txtPlateNumber.Masked = TelreTia.Common.UIControls.Mask.NONE;
            this.txtPlateNumber.MaskedDecimalDigits = 0;
            this.txtPlateNumber.MaxLength = 12;
            this.txtPlateNumber.Name = "txtPlateNumber";
            this.txtPlateNumber.Required = false;
            this.txtPlateNumber.Size = new System.Drawing.Size(131, 21);
            this.txtPlateNumber.SpecialType = 0;
            this.txtPlateNumber.TabIndex = 1;
            this.txtPlateNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPlateNumber_KeyDown);
            // 
            // cmbState
            // 
            this.cmbState.AutoComplete = true;
            this.cmbState.BackColor = System.Drawing.SystemColors.Window;
            this.cmbState.DisplayMember = "ItemText";
            this.cmbState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbState.FormattingEnabled = true;
            this.cmbState.GroupMember = "";
            this.cmbState.Items.AddRange(new object[] {
            "AB",
            "BC",
            "MB",
            "NB",
            "NF",
            "NS",
            "NT",
            "ON",
            "PE",
            "QC",
            "SK",
            "YT",
            "MX",
            "AK",
            "AL",
            "AR",
            "ZZ",
            "AZ",
            "CA",
            "CO",
            "CT",
            "DC",
            "DE",
            "FL",
            "GA",
            "HI",
            "IA",
            "ID",
            "IL",
            "IN",
            "KS",
            "KY",
            "LA",
            "MA",
            "MD",
            "ME",
            "MI",
            "MN",
            "MO",
            "MS",
            "MT",
            "NC",
            "ND",
            "NE",
            "NH",
            "NJ",
            "NM",
            "NV",
            "NY",
            "OH",
            "OK",
            "OR",
            "PA",
            "RI",
            "SC",
            "SD",
            "TN",
            "TX",
            "UT",
            "VA",
            "VT",
            "WA",
            "WI",
            "WV",
            "WY",
            "",
            "Ontario",
            "Quebec",
            "British Columbia",
            "Alberta",
            "Manitoba",
            "Saskatchewan",
            "Nova Scotia",
            "New Brunswick",
            "Newfoundland",
            "Prince Edward Island",
            "Northwest Territories",
            "Yukon",
            "Nunavut",
            "",
            "Chihuahua",
            "Sonora",
            "Coahuila",
            "Durango",
            "Oaxaca",
            "Tamaulipas",
            "Jaslisco",
            "Zacatecas",
            "Baja California Slur",
            "Chiapas",
            "Veracruz",
            "Baja California",
            "Nuevo Leon",
            "Guerrero",
            "San Luis Potosi",
            "Michoacan",
            "Sinaloa",
            "Campeche",
            "Quintana Roo",
            "Yucatan",
            "Puebla",
            "Guanajuato",
            "Nayarit",
            "Tabasco",
            "Hidalgo",
            "Queretaro",
            "Colima",
            "Aguascalientes",
            "Morelos",
            "Tiaxcala",
            "Mexico City"});
            this.cmbState.Location = new System.Drawing.Point(225, 3);
            this.cmbState.MaskColor = System.Drawing.Color.Yellow;
            this.cmbState.MaxDropDownItems = 20;
            this.cmbState.Name = "cmbState";
            this.cmbState.Required = false;
            this.cmbState.Size = new System.Drawing.Size(68, 21);
            this.cmbState.TabIndex = 2;
            this.cmbState.TabStop = false;
            this.cmbState.ValueMember = "ItemValue";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.lblDOTNumber, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.txtDOTNumber, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.lblCompanyName, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.txtCompanyName, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.txtComments, 1, 2);
            this.tableLayoutPanel6.Controls.Add(this.lblComments, 0, 2);
            this.tableLayoutPanel6.Location = new System.Drawing.Point(4, 115);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 3;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(295, 163);
            this.tableLayoutPanel6.TabIndex = 3;
            // 
            // lblDOTNumber
            // 
            this.lblDOTNumber.AutoSize = true;
            this.lblDOTNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDOTNumber.Location = new System.Drawing.Point(3, 0);
            this.lblDOTNumber.Name = "lblDOTNumber";
            this.lblDOTNumber.Size = new System.Drawing.Size(60, 25);
            this.lblDOTNumber.TabIndex = 0;
            this.lblDOTNumber.Text = "DOT #";
            // 
            // txtDOTNumber
            // 
            this.txtDOTNumber.AutoFocus = true;
            this.txtDOTNumber.BackColor = System.Drawing.Color.LightPink;
            this.txtDOTNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDOTNumber.DisplayMask = null;
            this.txtDOTNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDOTNumber.ErrorIconOnLeft = false;
            this.txtDOTNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDOTNumber.Location = new System.Drawing.Point(69, 3);
            this.txtDOTNumber.MaskColor = System.Drawing.Color.Yellow;
            this.txtDOTNumber.Masked = TelreTia.Common.UIControls.Mask.NONE;
            this.txtDOTNumber.MaskedDecimalDigits = 0;
            this.txtDOTNumber.MaxLength = 12;
            this.txtDOTNumber.Name = "txtDOTNumber";
            this.txtDOTNumber.Required = true;
            this.txtDOTNumber.Size = new System.Drawing.Size(223, 21);
            this.txtDOTNumber.SpecialType = 0;
            this.txtDOTNumber.TabIndex = 1;
            this.txtDOTNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDOTNumber_KeyDown);
            this.txtDOTNumber.Leave += new System.EventHandler(this.txtDOTNumber_Leave);
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.AutoSize = true;
            this.lblCompanyName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCompanyName.Location = new System.Drawing.Point(3, 25);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(60, 25);
            this.lblCompanyName.TabIndex = 2;
            this.lblCompanyName.Text = "Carrier";
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.AutoFocus = true;
            this.txtCompanyName.BackColor = System.Drawing.Color.LightPink;
        }
    }
}
