/*
 * Shows a modal Yes/No dialog asking whether the last weighing of a vehicle should replace the
 * data already entered on a new order. Each button closes the form by setting DialogResult, and
 * Enter and Esc press them through AcceptButton and CancelButton. Set VehicleNumber before showing
 * the form so the question names the vehicle, then read ReuseData after ShowDialog returns.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.BusinessObjects.PaymentProcessor
{
    /// <summary>
    /// Asks whether the data of the vehicle's last weighing should replace what is already filled in
    /// on the new order. ReuseData is true only when the user answers Yes.
    /// </summary>
    public class ReuseDataFromLastWeighing : Form
    {
        private readonly Label lblQuestion = new Label();

        public ReuseDataFromLastWeighing()
        {
            Text = "Reuse data from last weighing";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(340, 90);

            lblQuestion.SetBounds(10, 10, 320, 35);
            Controls.Add(lblQuestion);
            Button btnYes = new Button { Text = "Yes", Location = new Point(170, 55), DialogResult = DialogResult.Yes };
            Button btnNo = new Button { Text = "No", Location = new Point(255, 55), DialogResult = DialogResult.No };
            Controls.Add(btnYes);
            Controls.Add(btnNo);
            AcceptButton = btnYes;
            CancelButton = btnNo;
            // Fills the label with the question text; the label is only filled through this
            // setter.
            VehicleNumber = string.Empty;
        }

        public string VehicleNumber
        {
            get { return m_VehicleNumber; }
            set
            {
                m_VehicleNumber = value;
                lblQuestion.Text = "Reuse the data of the last weighing of vehicle " + value + "? The data already entered will be replaced.";
            }
        }
        private string m_VehicleNumber;

        public bool ReuseData
        {
            get { return DialogResult == DialogResult.Yes; }
        }
    }
}
