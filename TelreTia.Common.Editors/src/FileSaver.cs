/*
 * Lets the user attach a file, copies it into the attachments folder under a time-stamped name,
 * and writes a Media record related to the chosen object. The form stays invisible, and its work
 * runs during OnLoad: SaveFile shows the file picker, copies the file, fills the Media record,
 * calls Relate, and writes the record. The form then closes with OK or Cancel.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Attaches a file: the user picks it, it is copied into the attachments folder and a Media
    /// record relates it to the ticket, client, supplier, hauler, vehicle, project or product it
    /// was added for (the same relate types the scanner uses). Ends with OK once the record is
    /// written, Cancel when no file was picked.
    /// </summary>
    public class FileSaver : Form
    {
        private readonly Order m_Order;

        public FileSaver()
        {
            ShowInTaskbar = false;
            // The form is fully transparent, so the file picker is the only window the user sees.
            Opacity = 0;
        }

        public FileSaver(Order order, PersistentObject relateTo)
            : this()
        {
            m_Order = order;
            ParentObject = relateTo;
        }

        /// <summary>The object the file is attached to.</summary>
        public PersistentObject ParentObject { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DialogResult = SaveFile() ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }

        private bool SaveFile()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = Properties.Resources.AddAttachment;
                dialog.CheckFileExists = true;
                // Cancelling the picker returns false before anything is copied or written.
                if (dialog.ShowDialog(Owner) != DialogResult.OK)
                    return false;

                string folder = BOLibrary.GetAttachmentsPath(ManagerLibrary.ComputerNameInRealEnvironment);
                Directory.CreateDirectory(folder);
                // The name is prefixed with the current time to the second. File.Copy does not
                // overwrite, so copying the same file twice within one second throws.
                string target = Path.Combine(folder, DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + Path.GetFileName(dialog.FileName));
                File.Copy(dialog.FileName, target);

                Media media = new Media();
                media.Media1 = Path.GetFileName(target);
                media.Path = target;
                // Keeps the path the file was copied from.
                media.BackupPath = dialog.FileName;
                media.DeviceType = "File";
                media.DeviceName = ManagerLibrary.ComputerNameInRealEnvironment;
                media.CurrentUser = EDLibrary.CurrentUser == null ? string.Empty : EDLibrary.CurrentUser.Name;
                media.ScanType = "Attachment";
                media.Data1 = "No Data";
                Relate(media);
                // Whether the write succeeds decides between OK and Cancel.
                return media.Write();
            }
        }

        private void Relate(Media media)
        {
            // An explicit ParentObject takes precedence; the order is used only when it is null.
            PersistentObject target = ParentObject ?? m_Order;
            // With no target, the record is still written, but with no relation set.
            if (target == null)
                return;
            media.RelateID = target.ID.ToString();
            if (target is Order)
            {
                media.RelateType = "Weighing";
                media.RelateName = target.ID.ToString();
            }
            else if (target is Client)
            {
                Client client = (Client)target;
                // A client whose ID equals the order's supplier ID becomes "Seller", one matching
                // the haulier becomes "Hauler", and any other becomes "Customer". For example,
                // client 7 on an order with supplier 7 gives "Seller". A client with ID 0, or any
                // client when there is no order, is always "Customer".
                media.RelateType = m_Order != null && client.ID != 0 && m_Order.Supplier.ID == client.ID ? "Seller" : m_Order != null && client.ID != 0 && m_Order.Haulier.ID == client.ID ? "Hauler" : "Customer";
                media.RelateName = client.Name;
            }
            else if (target is Vehicle)
            {
                media.RelateType = "Vehicle";
                media.RelateName = ((Vehicle)target).RegNo;
            }
            else if (target is Project)
            {
                media.RelateType = "Project";
                media.RelateName = ((Project)target).Name;
            }
            else if (target is Product)
            {
                media.RelateType = "Product";
                media.RelateName = ((Product)target).Name;
            }
            else
            {
                // Any other type is recorded under its class name, with its ID as the name.
                media.RelateType = target.GetType().Name;
                media.RelateName = target.ID.ToString();
            }
        }
    }
}
