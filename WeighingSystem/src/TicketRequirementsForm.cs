/*
 * Shows the current department's ticket requirement flags as a checked list and writes all of them
 * back on Save, then reloads the application settings. Each list item's position matches its row
 * in m_Requirements.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace Weighing_System
{
    /// <summary>
    /// What a ticket of the current department needs before it can be finished (seller,
    /// vehicle, signature...): the department's *Required settings, switched on and off here.
    /// Saving applies them at once.
    /// </summary>
    public class TicketRequirementsForm : Content
    {
        /// <summary>
        /// Setting name and the default the department settings use for it.
        /// </summary>
        private static readonly string[,] m_Requirements = new string[,]
        {
            { "CustomerRequired", "1" },
            { "FacialImageRequired", "0" },
            { "FingerprintRequired", "0" },
            { "NotesRequired", "0" },
            { "ProductDescRequired", "0" },
            { "ProductGroupRequired", "0" },
            { "ProductImageRequired", "0" },
            { "ProductRequired", "1" },
            { "SellerAddressRequired", "0" },
            { "SellerDOBRequired", "0" },
            { "SellerDriversLicenseNumberRequired", "0" },
            { "SellerEmployerPhoneNumberRequired", "0" },
            { "SellerEmployerRequired", "0" },
            { "SellerEthnicityRequired", "0" },
            { "SellerEyeColorRequired", "0" },
            { "SellerGenderRequired", "0" },
            { "SellerHairColorRequired", "0" },
            { "SellerHeightRequired", "0" },
            { "SellerMarksRequired", "0" },
            { "SellerPhoneNumberRequired", "0" },
            { "SellerRequired", "0" },
            { "SellerValidDriversLicenseRequired", "0" },
            { "SellerWeightRequired", "0" },
            { "SignatureRequired", "0" },
            { "VehicleColorRequired", "0" },
            { "VehicleGroupRequired", "0" },
            { "VehicleMakeRequired", "0" },
            { "VehicleModelRequired", "0" },
            { "VehicleRequired", "1" },
            { "VehicleStateRequired", "0" },
            { "VehicleYearRequired", "0" }
        };

        /// <summary>
        /// Item i is row i of m_Requirements. Load adds items in table order and Save reads them
        /// back by the same index, so the list must not be sorted or reordered.
        /// </summary>
        private CheckedListBox clbRequirements;
        private Panel pnlButtons;
        private Button btnSave;
        private Button btnClose;

        public TicketRequirementsForm()
        {
            clbRequirements = new CheckedListBox();
            clbRequirements.Dock = DockStyle.Fill;
            // Lets a single click toggle an item instead of first selecting it.
            clbRequirements.CheckOnClick = true;

            btnSave = new Button();
            btnSave.Text = "Save";
            btnSave.SetBounds(8, 8, 75, 25);
            btnSave.Click += new EventHandler(btnSave_Click);
            btnClose = new Button();
            btnClose.Text = "Close";
            btnClose.SetBounds(89, 8, 75, 25);
            btnClose.Click += new EventHandler(btnClose_Click);

            pnlButtons = new Panel();
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 40;
            pnlButtons.Controls.Add(btnSave);
            pnlButtons.Controls.Add(btnClose);

            Controls.Add(clbRequirements);
            // The filling list is added before the bottom panel, so the panel is laid out first
            // and the list takes only the space above it.
            Controls.Add(pnlButtons);

            Name = "TicketRequirements";
            Text = TabText = "Ticket requirements";
            ClientSize = new Size(320, 520);
            // The items are built on Load, so the check states reflect the department flags at the
            // moment the form is shown.
            Load += new EventHandler(TicketRequirementsForm_Load);
        }

        private void TicketRequirementsForm_Load(object sender, EventArgs e)
        {
            clbRequirements.Items.Clear();
            for (int i = 0; i < m_Requirements.GetLength(0); i++)
            {
                // "SellerDOBRequired" is listed as "Seller DOB".
                string label = Regex.Replace(m_Requirements[i, 0].Substring(0, m_Requirements[i, 0].Length - "Required".Length), "(?<=[a-z])(?=[A-Z])", " ");
                clbRequirements.Items.Add(label, AppLibrary.DepartmentFlag(m_Requirements[i, 0], Convert.ToInt32(m_Requirements[i, 1])));
            }
        }

        /// <summary>
        /// Writes every row, not just the changed ones, using the setting for the name and
        /// BOLibrary.CurrentDepartment with the table default. If a write throws, the rows before
        /// it are already saved, the error is shown, and the form stays open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < m_Requirements.GetLength(0); i++)
                {
                    AppSetting setting = DBAccess.GetAppSetting(m_Requirements[i, 0], Convert.ToInt32(m_Requirements[i, 1]), null, BOLibrary.CurrentDepartment, null);
                    setting.Value = clbRequirements.GetItemChecked(i) ? "1" : "0";
                    setting.Write();
                }
                // Reloads the application settings so the new requirements take effect without a
                // restart.
                AppLibrary.SetApplicationSettings();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closes without saving, so unsaved check changes are discarded.
            Close();
        }
    }
}
