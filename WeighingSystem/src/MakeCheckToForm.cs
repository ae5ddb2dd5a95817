/*
 * Asks for the name a check is made out to: pressing OK with non-empty text stores it in
 * MakeCheckTo and closes with DialogResult.OK, otherwise a message asks for input.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Weighing_System
{
    public class MakeCheckToForm : Form
    {
        private TextBox txtMakeCheckTo;
        private Button btnOk;
        private IContainer components = null;

        private string m_MakeCheckTo = "";


        /// <summary>
        /// Setting this does not fill the text box; only the name constructor prefills it.
        /// </summary>
        public string MakeCheckTo
        {
            get { return m_MakeCheckTo; }
            set { m_MakeCheckTo = value; }
        }

        public MakeCheckToForm()
        {
            InitializeComponent();
        }

        public MakeCheckToForm(string name)
        {
            InitializeComponent();
            // The prefilled name reaches MakeCheckTo only if the user presses OK.
            txtMakeCheckTo.Text = name;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Only an exactly empty box is rejected; whitespace-only text is accepted.
            if (txtMakeCheckTo.Text == string.Empty)
                MessageBox.Show("Please input whom to make the check to.", "Invalid Name", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
            {
                this.DialogResult = DialogResult.OK;
                m_MakeCheckTo = txtMakeCheckTo.Text;
                this.Close();
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtMakeCheckTo = new TextBox();
            this.btnOk = new Button();
            this.SuspendLayout();
            // 
            // txtMakeCheckTo
            // 
            this.txtMakeCheckTo.BorderStyle = BorderStyle.FixedSingle;
            this.txtMakeCheckTo.Location = new Point(12, 12);
            this.txtMakeCheckTo.Name = "txtMakeCheckTo";
            this.txtMakeCheckTo.Size = new Size(327, 20);
            this.txtMakeCheckTo.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(138, 38);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // MakeCheckToForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(351, 66);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtMakeCheckTo);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MakeCheckToForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Make Check Out To:";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
