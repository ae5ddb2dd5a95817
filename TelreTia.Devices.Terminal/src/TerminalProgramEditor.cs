/*
 * Shows a fixed dialog with two lists for editing an AppSetting whose Value is a comma-separated
 * list of integer step numbers. The constructor keeps the setting, builds the controls, applies
 * the resource texts and then fills both lists. The left list gets every TerminalProgramSteps
 * value except five left out, and the right list gets the saved steps in order. Add, Delete and
 * the arrow buttons change only the right list. Save turns that list back into numbers, writes the
 * setting and closes with OK, while Cancel closes without writing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Devices
{
    /// <summary>
    /// Editor for one "OrderLayout" AppSettings row: the terminal program, a comma-separated list
    /// of TerminalProgramSteps numbers that TerminalProgram reads step by step.
    /// </summary>
    public class TerminalProgramEditor : System.Windows.Forms.Form
    {
        private AppSetting m_Setting;

        private Label lblAvailableSteps;
        private Label lblProgramSteps;
        private ListBox lstAvailableSteps;
        private ListBox lstProgramSteps;
        private Button btnAdd;
        private Button btnDelete;
        private Button btnUp;
        private Button btnDown;
        private Button btnSave;
        private Button btnCancel;

        /// <summary>
        /// InitializeComponent must run first, because UpdateLanguage and LoadSteps use the
        /// controls it creates, and those are null before it runs.
        /// </summary>
        public TerminalProgramEditor(AppSetting setting)
        {
            m_Setting = setting;
            InitializeComponent();
            UpdateLanguage();
            LoadSteps();
        }

        private void UpdateLanguage()
        {
            this.Text = TelreTia.Devices.Properties.Resources.TerminalProgram;
            lblAvailableSteps.Text = TelreTia.Devices.Properties.Resources.AvailableSteps;
            lblProgramSteps.Text = TelreTia.Devices.Properties.Resources.ProgramSteps;
            btnAdd.Text = TelreTia.Devices.Properties.Resources.Add;
            btnDelete.Text = TelreTia.Devices.Properties.Resources.Delete;
            btnSave.Text = TelreTia.Devices.Properties.Resources.Save1;
            btnCancel.Text = TelreTia.Devices.Properties.Resources.Cancel;
        }

        /// <summary>
        /// Parsing example: a Value of "3,,7" gives steps 3 and 7, because empty entries are
        /// dropped. A piece that is not a whole number makes Convert.ToInt32 throw, and a number
        /// outside the enum is still added as a step.
        /// </summary>
        private void LoadSteps()
        {
            // Only the steps TerminalProgram builds from the saved list: it puts Card first itself.
            List<TerminalProgramSteps> notBuilt = new List<TerminalProgramSteps>(new TerminalProgramSteps[] { TerminalProgramSteps.Card, TerminalProgramSteps.WaitForTrailer, TerminalProgramSteps.WeighingTrailer, TerminalProgramSteps.Idle, TerminalProgramSteps.MainMenu });
            foreach (TerminalProgramSteps step in Enum.GetValues(typeof(TerminalProgramSteps)))
                if (!notBuilt.Contains(step))
                    lstAvailableSteps.Items.Add(step);

            // The value is read as TerminalProgram reads it: comma-separated step numbers.
            foreach (string step in m_Setting.Value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                lstProgramSteps.Items.Add((TerminalProgramSteps)Convert.ToInt32(step));
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (lstAvailableSteps.SelectedItem == null) return;
            // The step is copied, not moved: it stays in the left list and may be added to the
            // program more than once.
            lstProgramSteps.Items.Add(lstAvailableSteps.SelectedItem);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lstProgramSteps.SelectedIndex < 0) return;
            lstProgramSteps.Items.RemoveAt(lstProgramSteps.SelectedIndex);
        }

        /// <summary>
        /// Moves the selected step by offset places and keeps it selected. Example: list A,B,C with
        /// C selected and offset -1 gives A,C,B, with C still selected at index 1. Nothing happens
        /// when nothing is selected or when the move would leave the list, such as Up on the first
        /// item.
        /// </summary>
        private void MoveSelected(int offset)
        {
            int index = lstProgramSteps.SelectedIndex;
            if (index < 0 || index + offset < 0 || index + offset >= lstProgramSteps.Items.Count) return;
            object step = lstProgramSteps.Items[index];
            lstProgramSteps.Items.RemoveAt(index);
            lstProgramSteps.Items.Insert(index + offset, step);
            lstProgramSteps.SelectedIndex = index + offset;
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            MoveSelected(-1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            MoveSelected(1);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            List<string> steps = new List<string>();
            foreach (TerminalProgramSteps step in lstProgramSteps.Items)
                steps.Add(((int)step).ToString());
            // A list of 3, 7, 7 is saved as "3,7,7", and an empty list saves an empty string.
            m_Setting.Value = string.Join(",", steps.ToArray());
            // DialogResult is set only after Write returns, so a write that throws leaves the
            // dialog open.
            m_Setting.Write();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.lblAvailableSteps = new Label();
            this.lblProgramSteps = new Label();
            this.lstAvailableSteps = new ListBox();
            this.lstProgramSteps = new ListBox();
            this.btnAdd = new Button();
            this.btnDelete = new Button();
            this.btnUp = new Button();
            this.btnDown = new Button();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblAvailableSteps
            // 
            this.lblAvailableSteps.Location = new Point(12, 9);
            this.lblAvailableSteps.Size = new Size(200, 16);
            // 
            // lstAvailableSteps
            // 
            this.lstAvailableSteps.Location = new Point(12, 28);
            this.lstAvailableSteps.Size = new Size(200, 300);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new Point(222, 120);
            this.btnAdd.Size = new Size(80, 23);
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new Point(222, 150);
            this.btnDelete.Size = new Size(80, 23);
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // lblProgramSteps
            // 
            this.lblProgramSteps.Location = new Point(312, 9);
            this.lblProgramSteps.Size = new Size(200, 16);
            // 
            // lstProgramSteps
            // 
            this.lstProgramSteps.Location = new Point(312, 28);
            this.lstProgramSteps.Size = new Size(200, 300);
            // 
            // btnUp
            // 
            this.btnUp.Location = new Point(522, 120);
            this.btnUp.Size = new Size(30, 23);
            this.btnUp.Text = "^";
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Location = new Point(522, 150);
            this.btnDown.Size = new Size(30, 23);
            this.btnDown.Text = "v";
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(356, 340);
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(437, 340);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // TerminalProgramEditor
            // 
            this.ClientSize = new Size(564, 375);
            this.Controls.Add(this.lblAvailableSteps);
            this.Controls.Add(this.lstAvailableSteps);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblProgramSteps);
            this.Controls.Add(this.lstProgramSteps);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.ResumeLayout(false);
        }
    }
}
