using System;

namespace TelreTia.Common.Editors.Controls.Editors
{
	public partial class PriceStructureEditorControl
	{
		System.Windows.Forms.FlowLayoutPanel flp_Select;
		System.Windows.Forms.FlowLayoutPanel flp_Info;
		System.Windows.Forms.Label lbl_PriceStructure1;
		System.Windows.Forms.ComboBox cmb_PriceStructure1;
		System.Windows.Forms.ComboBox cmb_PriceStructure2;
		System.Windows.Forms.Label lbl_PriceStructure2;
		System.Windows.Forms.ComboBox cmb_PriceStructure3;
		System.Windows.Forms.Label lbl_PriceStructure3;
		System.Windows.Forms.ComboBox cmb_PriceStructure5;
		System.Windows.Forms.Label lbl_PriceStructure5;
		System.Windows.Forms.Button btnSave;
		System.Windows.Forms.Button btnReset;
		System.Windows.Forms.Button btnDefaults;
		System.Windows.Forms.Panel panel6;
		System.Windows.Forms.Label lbl_Title;
		System.IO.FileSystemWatcher fileSystemWatcher1;
		System.Windows.Forms.Panel panel7;
		System.Windows.Forms.Label lbl_CurrentStructure1;
		System.Windows.Forms.Panel panel8;
		System.Windows.Forms.Label lbl_CurrentStructure2;
		System.Windows.Forms.Panel panel9;
		System.Windows.Forms.Label lbl_CurrentStructure3;
		System.Windows.Forms.Panel panel10;
		System.Windows.Forms.Label lbl_CurrentStructure4;
		System.Windows.Forms.Panel panel11;
		System.Windows.Forms.Label lbl_CurrentStructure;
		System.Windows.Forms.FlowLayoutPanel flp_Buttons;
		System.Windows.Forms.FlowLayoutPanel flp_Select_Labels;
		System.Windows.Forms.Label lbl_PriceStructure4;
		System.Windows.Forms.FlowLayoutPanel flp_Select_ComboBoxes;
		System.Windows.Forms.ComboBox cmb_PriceStructure4;
		private System.Windows.Forms.FlowLayoutPanel flp_Select_DeleteButtons;
		private System.Windows.Forms.Button flp_DeleteButton1;
		private System.Windows.Forms.Button flp_DeleteButton2;
		private System.Windows.Forms.Button flp_DeleteButton3;
		private System.Windows.Forms.Button flp_DeleteButton4;
		private System.Windows.Forms.Button flp_DeleteButton5;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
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
			this.flp_Select = new System.Windows.Forms.FlowLayoutPanel();
			this.flp_Select_Labels = new System.Windows.Forms.FlowLayoutPanel();
			this.lbl_PriceStructure1 = new System.Windows.Forms.Label();
			this.lbl_PriceStructure2 = new System.Windows.Forms.Label();
			this.lbl_PriceStructure3 = new System.Windows.Forms.Label();
			this.lbl_PriceStructure4 = new System.Windows.Forms.Label();
			this.lbl_PriceStructure5 = new System.Windows.Forms.Label();
			this.flp_Select_ComboBoxes = new System.Windows.Forms.FlowLayoutPanel();
			this.cmb_PriceStructure1 = new System.Windows.Forms.ComboBox();
			this.cmb_PriceStructure2 = new System.Windows.Forms.ComboBox();
			this.cmb_PriceStructure3 = new System.Windows.Forms.ComboBox();
			this.cmb_PriceStructure4 = new System.Windows.Forms.ComboBox();
			this.cmb_PriceStructure5 = new System.Windows.Forms.ComboBox();
			this.flp_Select_DeleteButtons = new System.Windows.Forms.FlowLayoutPanel();
			this.flp_DeleteButton1 = new System.Windows.Forms.Button();
			this.flp_DeleteButton2 = new System.Windows.Forms.Button();
			this.flp_DeleteButton3 = new System.Windows.Forms.Button();
			this.flp_DeleteButton4 = new System.Windows.Forms.Button();
			this.flp_DeleteButton5 = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.flp_Info = new System.Windows.Forms.FlowLayoutPanel();
			this.panel6 = new System.Windows.Forms.Panel();
			this.lbl_Title = new System.Windows.Forms.Label();
			this.panel7 = new System.Windows.Forms.Panel();
			this.lbl_CurrentStructure1 = new System.Windows.Forms.Label();
			this.panel8 = new System.Windows.Forms.Panel();
			this.lbl_CurrentStructure2 = new System.Windows.Forms.Label();
			this.panel9 = new System.Windows.Forms.Panel();
			this.lbl_CurrentStructure3 = new System.Windows.Forms.Label();
			this.panel10 = new System.Windows.Forms.Panel();
			this.lbl_CurrentStructure4 = new System.Windows.Forms.Label();
			this.panel11 = new System.Windows.Forms.Panel();
			this.lbl_CurrentStructure = new System.Windows.Forms.Label();
			this.btnReset = new System.Windows.Forms.Button();
			this.btnDefaults = new System.Windows.Forms.Button();
			this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
			this.flp_Buttons = new System.Windows.Forms.FlowLayoutPanel();
			this.flp_Select.SuspendLayout();
			this.flp_Select_Labels.SuspendLayout();
			this.flp_Select_ComboBoxes.SuspendLayout();
			this.flp_Select_DeleteButtons.SuspendLayout();
			this.flp_Info.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel8.SuspendLayout();
			this.panel9.SuspendLayout();
			this.panel10.SuspendLayout();
			this.panel11.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
			this.flp_Buttons.SuspendLayout();
			this.SuspendLayout();
			// 
			// flp_Select
			// 
			this.flp_Select.Controls.Add(this.flp_Select_Labels);
			this.flp_Select.Controls.Add(this.flp_Select_ComboBoxes);
			this.flp_Select.Controls.Add(this.flp_Select_DeleteButtons);
			this.flp_Select.Dock = System.Windows.Forms.DockStyle.Left;
			this.flp_Select.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flp_Select.Location = new System.Drawing.Point(0, 0);
			this.flp_Select.Name = "flp_Select";
			this.flp_Select.Size = new System.Drawing.Size(270, 170);
			this.flp_Select.TabIndex = 0;
			// 
			// flp_Select_Labels
			// 
			this.flp_Select_Labels.Controls.Add(this.lbl_PriceStructure1);
			this.flp_Select_Labels.Controls.Add(this.lbl_PriceStructure2);
			this.flp_Select_Labels.Controls.Add(this.lbl_PriceStructure3);
			this.flp_Select_Labels.Controls.Add(this.lbl_PriceStructure4);
			this.flp_Select_Labels.Controls.Add(this.lbl_PriceStructure5);
			this.flp_Select_Labels.Location = new System.Drawing.Point(3, 3);
			this.flp_Select_Labels.Name = "flp_Select_Labels";
			this.flp_Select_Labels.Size = new System.Drawing.Size(38, 164);
			this.flp_Select_Labels.TabIndex = 0;
			// 
			// lbl_PriceStructure1
			// 
			this.lbl_PriceStructure1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lbl_PriceStructure1.Location = new System.Drawing.Point(4, 4);
			this.lbl_PriceStructure1.Margin = new System.Windows.Forms.Padding(4);
			this.lbl_PriceStructure1.Name = "lbl_PriceStructure1";
			this.lbl_PriceStructure1.Size = new System.Drawing.Size(30, 25);
			this.lbl_PriceStructure1.TabIndex = 0;
			this.lbl_PriceStructure1.Text = "#1";
			this.lbl_PriceStructure1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbl_PriceStructure2
			// 
			this.lbl_PriceStructure2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lbl_PriceStructure2.Location = new System.Drawing.Point(4, 37);
			this.lbl_PriceStructure2.Margin = new System.Windows.Forms.Padding(4);
			this.lbl_PriceStructure2.Name = "lbl_PriceStructure2";
			this.lbl_PriceStructure2.Size = new System.Drawing.Size(30, 25);
			this.lbl_PriceStructure2.TabIndex = 0;
			this.lbl_PriceStructure2.Text = "#2";
			this.lbl_PriceStructure2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbl_PriceStructure3
			// 
			this.lbl_PriceStructure3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lbl_PriceStructure3.Location = new System.Drawing.Point(4, 70);
			this.lbl_PriceStructure3.Margin = new System.Windows.Forms.Padding(4);
			this.lbl_PriceStructure3.Name = "lbl_PriceStructure3";
			this.lbl_PriceStructure3.Size = new System.Drawing.Size(30, 25);
			this.lbl_PriceStructure3.TabIndex = 0;
			this.lbl_PriceStructure3.Text = "#3";
			this.lbl_PriceStructure3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbl_PriceStructure4
			// 
			this.lbl_PriceStructure4.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lbl_PriceStructure4.Location = new System.Drawing.Point(4, 103);
			this.lbl_PriceStructure4.Margin = new System.Windows.Forms.Padding(4);
			this.lbl_PriceStructure4.Name = "lbl_PriceStructure4";
			this.lbl_PriceStructure4.Size = new System.Drawing.Size(30, 25);
			this.lbl_PriceStructure4.TabIndex = 0;
			this.lbl_PriceStructure4.Text = "#4";
			this.lbl_PriceStructure4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbl_PriceStructure5
			// 
			this.lbl_PriceStructure5.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lbl_PriceStructure5.Location = new System.Drawing.Point(4, 136);
			this.lbl_PriceStructure5.Margin = new System.Windows.Forms.Padding(4);
			this.lbl_PriceStructure5.Name = "lbl_PriceStructure5";
			this.lbl_PriceStructure5.Size = new System.Drawing.Size(30, 25);
			this.lbl_PriceStructure5.TabIndex = 0;
			this.lbl_PriceStructure5.Text = "#5";
			this.lbl_PriceStructure5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// flp_Select_ComboBoxes
			// 
			this.flp_Select_ComboBoxes.Controls.Add(this.cmb_PriceStructure1);
			this.flp_Select_ComboBoxes.Controls.Add(this.cmb_PriceStructure2);
			this.flp_Select_ComboBoxes.Controls.Add(this.cmb_PriceStructure3);
			this.flp_Select_ComboBoxes.Controls.Add(this.cmb_PriceStructure4);
			this.flp_Select_ComboBoxes.Controls.Add(this.cmb_PriceStructure5);
			this.flp_Select_ComboBoxes.Location = new System.Drawing.Point(47, 3);
			this.flp_Select_ComboBoxes.Name = "flp_Select_ComboBoxes";
			this.flp_Select_ComboBoxes.Size = new System.Drawing.Size(188, 164);
			this.flp_Select_ComboBoxes.TabIndex = 1;
			// 
			// cmb_PriceStructure1
			// 
			this.cmb_PriceStructure1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.cmb_PriceStructure1.FormattingEnabled = true;
			this.cmb_PriceStructure1.Location = new System.Drawing.Point(5, 5);
			this.cmb_PriceStructure1.Margin = new System.Windows.Forms.Padding(5);
			this.cmb_PriceStructure1.Name = "cmb_PriceStructure1";
			this.cmb_PriceStructure1.Size = new System.Drawing.Size(180, 21);
			this.cmb_PriceStructure1.TabIndex = 1;
			// 
			// cmb_PriceStructure2
			// 
			this.cmb_PriceStructure2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.cmb_PriceStructure2.FormattingEnabled = true;
			this.cmb_PriceStructure2.Location = new System.Drawing.Point(5, 36);
			this.cmb_PriceStructure2.Margin = new System.Windows.Forms.Padding(5);
			this.cmb_PriceStructure2.Name = "cmb_PriceStructure2";
			this.cmb_PriceStructure2.Size = new System.Drawing.Size(180, 21);
			this.cmb_PriceStructure2.TabIndex = 1;
			// 
			// cmb_PriceStructure3
			// 
			this.cmb_PriceStructure3.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.cmb_PriceStructure3.FormattingEnabled = true;
			this.cmb_PriceStructure3.Location = new System.Drawing.Point(5, 67);
			this.cmb_PriceStructure3.Margin = new System.Windows.Forms.Padding(5);
			this.cmb_PriceStructure3.Name = "cmb_PriceStructure3";
			this.cmb_PriceStructure3.Size = new System.Drawing.Size(180, 21);
			this.cmb_PriceStructure3.TabIndex = 1;
			// 
			// cmb_PriceStructure4
			// 
			this.cmb_PriceStructure4.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.cmb_PriceStructure4.FormattingEnabled = true;
			this.cmb_PriceStructure4.Location = new System.Drawing.Point(5, 98);
			this.cmb_PriceStructure4.Margin = new System.Windows.Forms.Padding(5);
			this.cmb_PriceStructure4.Name = "cmb_PriceStructure4";
			this.cmb_PriceStructure4.Size = new System.Drawing.Size(180, 21);
			this.cmb_PriceStructure4.TabIndex = 1;
			// 
			// cmb_PriceStructure5
			// 
			this.cmb_PriceStructure5.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.cmb_PriceStructure5.FormattingEnabled = true;
			this.cmb_PriceStructure5.Location = new System.Drawing.Point(5, 129);
			this.cmb_PriceStructure5.Margin = new System.Windows.Forms.Padding(5);
			this.cmb_PriceStructure5.Name = "cmb_PriceStructure5";
			this.cmb_PriceStructure5.Size = new System.Drawing.Size(180, 21);
			this.cmb_PriceStructure5.TabIndex = 1;
			// 
			// flp_Select_DeleteButtons
			// 
			this.flp_Select_DeleteButtons.Controls.Add(this.flp_DeleteButton1);
			this.flp_Select_DeleteButtons.Controls.Add(this.flp_DeleteButton2);
			this.flp_Select_DeleteButtons.Controls.Add(this.flp_DeleteButton3);
			this.flp_Select_DeleteButtons.Controls.Add(this.flp_DeleteButton4);
			this.flp_Select_DeleteButtons.Controls.Add(this.flp_DeleteButton5);
			this.flp_Select_DeleteButtons.Location = new System.Drawing.Point(241, 3);
			this.flp_Select_DeleteButtons.Name = "flp_Select_DeleteButtons";
			this.flp_Select_DeleteButtons.Size = new System.Drawing.Size(26, 164);
			this.flp_Select_DeleteButtons.TabIndex = 2;
			// 
			// flp_DeleteButton1
			// 
            this.flp_DeleteButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.flp_DeleteButton1.ForeColor = System.Drawing.Color.DarkRed;
			this.flp_DeleteButton1.Location = new System.Drawing.Point(2, 5);
			this.flp_DeleteButton1.Margin = new System.Windows.Forms.Padding(2, 5, 3, 3);
			this.flp_DeleteButton1.Name = "flp_DeleteButton1";
			this.flp_DeleteButton1.Size = new System.Drawing.Size(23, 23);
			this.flp_DeleteButton1.TabIndex = 0;
			this.flp_DeleteButton1.Text = "X";
			this.flp_DeleteButton1.UseVisualStyleBackColor = true;
			this.flp_DeleteButton1.Click += new System.EventHandler(this.flp_DeleteButton_Click);
			// 
			// flp_DeleteButton2
			// 
			this.flp_DeleteButton2.ForeColor = System.Drawing.Color.DarkRed;
			this.flp_DeleteButton2.Location = new System.Drawing.Point(2, 36);
			this.flp_DeleteButton2.Margin = new System.Windows.Forms.Padding(2, 5, 3, 3);
			this.flp_DeleteButton2.Name = "flp_DeleteButton2";
			this.flp_DeleteButton2.Size = new System.Drawing.Size(23, 23);
			this.flp_DeleteButton2.TabIndex = 1;
			this.flp_DeleteButton2.Text = "X";
			this.flp_DeleteButton2.UseVisualStyleBackColor = true;
			this.flp_DeleteButton2.Click += new System.EventHandler(this.flp_DeleteButton_Click);
			// 
			// flp_DeleteButton3
			// 
			this.flp_DeleteButton3.ForeColor = System.Drawing.Color.DarkRed;
			this.flp_DeleteButton3.Location = new System.Drawing.Point(2, 67);
			this.flp_DeleteButton3.Margin = new System.Windows.Forms.Padding(2, 5, 3, 3);
			this.flp_DeleteButton3.Name = "flp_DeleteButton3";
			this.flp_DeleteButton3.Size = new System.Drawing.Size(23, 23);
			this.flp_DeleteButton3.TabIndex = 2;
			this.flp_DeleteButton3.Text = "X";
			this.flp_DeleteButton3.UseVisualStyleBackColor = true;
			this.flp_DeleteButton3.Click += new System.EventHandler(this.flp_DeleteButton_Click);
			// 
			// flp_DeleteButton4
			// 
			this.flp_DeleteButton4.ForeColor = System.Drawing.Color.DarkRed;
			this.flp_DeleteButton4.Location = new System.Drawing.Point(2, 98);
			this.flp_DeleteButton4.Margin = new System.Windows.Forms.Padding(2, 5, 3, 3);
			this.flp_DeleteButton4.Name = "flp_DeleteButton4";
			this.flp_DeleteButton4.Size = new System.Drawing.Size(23, 23);
			this.flp_DeleteButton4.TabIndex = 3;
			this.flp_DeleteButton4.Text = "X";
			this.flp_DeleteButton4.UseVisualStyleBackColor = true;
			this.flp_DeleteButton4.Click += new System.EventHandler(this.flp_DeleteButton_Click);
			// 
			// flp_DeleteButton5
			// 
			this.flp_DeleteButton5.ForeColor = System.Drawing.Color.DarkRed;
			this.flp_DeleteButton5.Location = new System.Drawing.Point(2, 129);
			this.flp_DeleteButton5.Margin = new System.Windows.Forms.Padding(2, 5, 3, 3);
			this.flp_DeleteButton5.Name = "flp_DeleteButton5";
			this.flp_DeleteButton5.Size = new System.Drawing.Size(23, 23);
			this.flp_DeleteButton5.TabIndex = 4;
			this.flp_DeleteButton5.Text = "X";
			this.flp_DeleteButton5.UseVisualStyleBackColor = true;
			this.flp_DeleteButton5.Click += new System.EventHandler(this.flp_DeleteButton_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(5, 75);
			this.btnSave.Margin = new System.Windows.Forms.Padding(5, 0, 5, 5);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(80, 20);
			this.btnSave.TabIndex = 5;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// flp_Info
			// 
			this.flp_Info.Controls.Add(this.panel6);
			this.flp_Info.Controls.Add(this.panel7);
			this.flp_Info.Controls.Add(this.panel8);
			this.flp_Info.Controls.Add(this.panel9);
			this.flp_Info.Controls.Add(this.panel10);
			this.flp_Info.Controls.Add(this.panel11);
			this.flp_Info.Dock = System.Windows.Forms.DockStyle.Right;
			this.flp_Info.Location = new System.Drawing.Point(577, 0);
			this.flp_Info.Name = "flp_Info";
			this.flp_Info.Size = new System.Drawing.Size(289, 170);
			this.flp_Info.TabIndex = 1;
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.lbl_Title);
			this.panel6.Location = new System.Drawing.Point(3, 3);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(286, 21);
			this.panel6.TabIndex = 0;
			// 
			// lbl_Title
			// 
			this.lbl_Title.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lbl_Title.AutoSize = true;
            this.lbl_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_Title.ForeColor = System.Drawing.Color.Black;
			this.lbl_Title.Location = new System.Drawing.Point(89, 4);
			this.lbl_Title.Name = "lbl_Title";
			this.lbl_Title.Size = new System.Drawing.Size(104, 13);
			this.lbl_Title.TabIndex = 0;
			this.lbl_Title.Text = "Current Structure";
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.lbl_CurrentStructure1);
			this.panel7.Location = new System.Drawing.Point(3, 30);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(280, 23);
			this.panel7.TabIndex = 1;
			// 
			// lbl_CurrentStructure1
			// 
			this.lbl_CurrentStructure1.AutoSize = true;
			this.lbl_CurrentStructure1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.lbl_CurrentStructure1.Location = new System.Drawing.Point(123, 5);
			this.lbl_CurrentStructure1.Name = "lbl_CurrentStructure1";
			this.lbl_CurrentStructure1.Size = new System.Drawing.Size(0, 13);
			this.lbl_CurrentStructure1.TabIndex = 0;
			// 
			// panel8
			// 
			this.panel8.Controls.Add(this.lbl_CurrentStructure2);
			this.panel8.Location = new System.Drawing.Point(3, 59);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(280, 23);
			this.panel8.TabIndex = 2;
			// 
			// lbl_CurrentStructure2
			// 
			this.lbl_CurrentStructure2.AutoSize = true;
			this.lbl_CurrentStructure2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.lbl_CurrentStructure2.Location = new System.Drawing.Point(123, 5);
			this.lbl_CurrentStructure2.Name = "lbl_CurrentStructure2";
			this.lbl_CurrentStructure2.Size = new System.Drawing.Size(0, 13);
			this.lbl_CurrentStructure2.TabIndex = 1;
			// 
			// panel9
			// 
			this.panel9.Controls.Add(this.lbl_CurrentStructure3);
			this.panel9.Location = new System.Drawing.Point(3, 88);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(280, 23);
			this.panel9.TabIndex = 3;
			// 
			// lbl_CurrentStructure3
			// 
			this.lbl_CurrentStructure3.AutoSize = true;
			this.lbl_CurrentStructure3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.lbl_CurrentStructure3.Location = new System.Drawing.Point(123, 5);
			this.lbl_CurrentStructure3.Name = "lbl_CurrentStructure3";
			this.lbl_CurrentStructure3.Size = new System.Drawing.Size(0, 13);
			this.lbl_CurrentStructure3.TabIndex = 2;
			this.lbl_CurrentStructure3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panel10
			// 
			this.panel10.Controls.Add(this.lbl_CurrentStructure4);
			this.panel10.Location = new System.Drawing.Point(3, 117);
			this.panel10.Name = "panel10";
			this.panel10.Size = new System.Drawing.Size(280, 23);
			this.panel10.TabIndex = 4;
			// 
			// lbl_CurrentStructure4
			// 
			this.lbl_CurrentStructure4.AutoSize = true;
			this.lbl_CurrentStructure4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.lbl_CurrentStructure4.Location = new System.Drawing.Point(123, 5);
			this.lbl_CurrentStructure4.Name = "lbl_CurrentStructure4";
			this.lbl_CurrentStructure4.Size = new System.Drawing.Size(0, 13);
			this.lbl_CurrentStructure4.TabIndex = 3;
			this.lbl_CurrentStructure4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panel11
			// 
			this.panel11.Controls.Add(this.lbl_CurrentStructure);
			this.panel11.Location = new System.Drawing.Point(3, 146);
			this.panel11.Name = "panel11";
			this.panel11.Size = new System.Drawing.Size(280, 23);
			this.panel11.TabIndex = 5;
			// 
			// lbl_CurrentStructure
			// 
			this.lbl_CurrentStructure.AutoSize = true;
			this.lbl_CurrentStructure.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.lbl_CurrentStructure.Location = new System.Drawing.Point(123, 5);
			this.lbl_CurrentStructure.Name = "lbl_CurrentStructure";
			this.lbl_CurrentStructure.Size = new System.Drawing.Size(0, 13);
			this.lbl_CurrentStructure.TabIndex = 4;
			// 
			// btnReset
			// 
			this.btnReset.Location = new System.Drawing.Point(5, 40);
			this.btnReset.Margin = new System.Windows.Forms.Padding(5, 0, 5, 15);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(80, 20);
			this.btnReset.TabIndex = 6;
			this.btnReset.Text = "Reset";
			this.btnReset.UseVisualStyleBackColor = true;
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// btnDefaults
			// 
			this.flp_Buttons.SetFlowBreak(this.btnDefaults, true);
			this.btnDefaults.Location = new System.Drawing.Point(5, 5);
			this.btnDefaults.Margin = new System.Windows.Forms.Padding(5, 5, 5, 15);
			this.btnDefaults.Name = "btnDefaults";
			this.btnDefaults.Size = new System.Drawing.Size(80, 20);
			this.btnDefaults.TabIndex = 7;
			this.btnDefaults.Text = "Defaults";
			this.btnDefaults.UseVisualStyleBackColor = true;
			this.btnDefaults.Click += new System.EventHandler(this.btnDefaults_Click);
			// 
			// fileSystemWatcher1
			// 
			this.fileSystemWatcher1.EnableRaisingEvents = true;
			this.fileSystemWatcher1.SynchronizingObject = this;
			// 
			// flp_Buttons
			// 
			this.flp_Buttons.Controls.Add(this.btnDefaults);
			this.flp_Buttons.Controls.Add(this.btnReset);
			this.flp_Buttons.Controls.Add(this.btnSave);
			this.flp_Buttons.Location = new System.Drawing.Point(273, 35);
			this.flp_Buttons.Name = "flp_Buttons";
			this.flp_Buttons.Size = new System.Drawing.Size(88, 99);
			this.flp_Buttons.TabIndex = 8;
            // 
            // PriceStructureEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.flp_Buttons);
			this.Controls.Add(this.flp_Info);
			this.Controls.Add(this.flp_Select);
			this.Name = "PriceStructureEditorControl";
			this.Size = new System.Drawing.Size(866, 170);
			this.flp_Select.ResumeLayout(false);
			this.flp_Select_Labels.ResumeLayout(false);
			this.flp_Select_ComboBoxes.ResumeLayout(false);
			this.flp_Select_DeleteButtons.ResumeLayout(false);
			this.flp_Info.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			this.panel7.ResumeLayout(false);
			this.panel7.PerformLayout();
			this.panel8.ResumeLayout(false);
			this.panel8.PerformLayout();
			this.panel9.ResumeLayout(false);
			this.panel9.PerformLayout();
			this.panel10.ResumeLayout(false);
			this.panel10.PerformLayout();
			this.panel11.ResumeLayout(false);
			this.panel11.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
			this.flp_Buttons.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
