/*
 * Wires the main form's menu items, toolbar buttons and cash-drawer label to their actions. Most
 * handlers open a dialog, a docked content window or an external file. The order handlers go
 * through the active order editor in EDLibrary and the shared BOLibrary state. Before a new
 * weighing is added, the ticket direction is set and the cash-drawer balance shown in
 * lblCashMachine is refreshed.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

using Visual_DIO;

using TelreTia.Common.BusinessObjects;
using TelreTia.Devices.Common;
using TelreTia.Common.UIControls;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Settings;
using TelreTia.Common.AppManagement;
using TelreTia.Common.Editors;
using TelreTia.Common.Localization;
using TelreTia.Devices;
using TelreTia.Common.Replication;
using System.Drawing;
using TelreTia.Common.RemoteOrders;
using System.Web.Services;

namespace Weighing_System
{
    public partial class MainForm : Content, IUICustomize
    {
        #region Public Methods

        private void lblCashMachine_Click(object sender, EventArgs e)
        {
            // A nonzero drawer ID leads to the cash drop and payout options. A zero ID leads to a
            // login and then the drawer details form.
            if (BOLibrary.CashDrawer.ID != 0)
            {

                CashDrawerOptions cdo = new CashDrawerOptions();

                int xPos = 0;
                // The options dialog is anchored at the left edge, two dialog heights above the
                // bottom of this form. For example, a form 700 high and a dialog 150 high give 700
                // - 300 + 6 = 406.
                int yPos = Size.Height - cdo.Height*2 + 6;
                cdo.StartPosition = FormStartPosition.Manual;
                cdo.Location = new System.Drawing.Point(xPos,yPos);
                cdo.ShowDialog();
                DialogResult dlgRes;
                // The options dialog reports the chosen action in ret: 1 is a cash drop and 2 is a
                // payout. Any other value leaves the drawer untouched.
                if (cdo.ret == 1)
                {
                    CashDrawerCashDrop cdcd = new CashDrawerCashDrop();
                    dlgRes = cdcd.ShowDialog();
                    if (dlgRes == DialogResult.OK)
                    {
                        //on Cash Drop
                        BOLibrary.CashDrawer.Reload();
                        lblCashMachine.Text = Math.Round(BOLibrary.CashDrawer.Balance, 2).ToString("0.00");
                    }
                }
                else if (cdo.ret == 2)
                {
                    CashDrawerPayout cdp = new CashDrawerPayout();
                    dlgRes = cdp.ShowDialog();
                    if (dlgRes == DialogResult.OK)
                    {
                        //on payout
                        BOLibrary.CashDrawer.Reload();
                        lblCashMachine.Text = Math.Round(BOLibrary.CashDrawer.Balance, 2).ToString("0.00");
                    }
                }
            }
            else
            {
                //show password and open details
                SimpleLogin sl = new SimpleLogin();
                // Only an OK result from the login opens the details form. The form is shown
                // without blocking this one.
                DialogResult dlgRes = sl.ShowDialog();
                if (dlgRes == DialogResult.OK)
                {
                    CashMachineDetails cmd = new CashMachineDetails();
                    cmd.Show();
                }
            }

        }

        private void lblCashMachine_MouseHover(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void lblCashMachine_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void importFromSMSTurboToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TelreTia.Common.CompetitorImport.SMSTurboImport sti = new TelreTia.Common.CompetitorImport.SMSTurboImport();
            sti.ShowDialog();
        }

        private void launchTeamViewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure to start the executable in the startup folder is swallowed, so the
                // menu click has no visible effect.
                System.Diagnostics.Process.Start(Application.StartupPath + "\\TelretiaTeamViewer.exe");
            }
            catch
            {
            }
        }

        private void ticketRequirementsMenuItem_Click(object sender, EventArgs e)
        {
            //If the current user has hidden the form, it means he doesn't want to review or use it, ever. 
            //Therefore do not let him open it by clicking the menu item.
            if (EDLibrary.GetPermission(Editors.TicketRequirements) != Permissions.None)
            {
                //Show the form.
                m_TicketRequirementsForm = new TicketRequirementsForm();
                // The form is created anew on each click and docked as content in dockManager.
                // m_TicketRequirementsForm refers to the newest instance.
                m_TicketRequirementsForm.Show(dockManager, DockState.Content);

            }
        }

        #endregion

        #region Handlers

        private void tsmSaveAndPrint_Click(object sender, EventArgs e)
        {
            MainOrderEditor editor = EDLibrary.EditedOrdersCollections.GetActiveOrderEditor;

            // With no active order editor there is nothing to save or print.
            if (editor == null)
                return;
            // Printing and the steps after it run only when the save reports success.
            if (editor.EditorControl.SaveObject())
            {
                bool IsStimulSoftPrint = false;
                AppSetting Printout = SetLibrary.GetAppSetting(AppSettingsItems.SelectedTicketPrintoutFormat);
                // A printout format whose setting ends in "mrt" takes the report-format print path
                // with the "receipt" argument. Every other format uses PrintOrder.
                if (Printout.Value.EndsWith("mrt"))
                    IsStimulSoftPrint = true;

                if (IsStimulSoftPrint)
                    PrintOrderInStimulSoftFormatIncomplete(m_CurrentOrder, true, false, "receipt");
                else
                    PrintOrder(m_CurrentOrder, true);

                // A closed order is closed in the editor. An open order is marked clean, so it is
                // not treated as having unsaved changes.
                if (editor.EditedOrder.Status == OrderStatuses.Closed)
                    editor.EditorControl.CloseOrder();
                else
                {
                    m_CurrentOrder.IsDirty = false;

                    // In the single-weighing interface, the editor's form is closed and a fresh
                    // weighing is started right away.
                    if (EDLibrary.SingleWeighingInterface)
                    {
                        editor.EditorControl.FindForm().Close();
                        AddNewWeighing();
                    }
                }

            }
        }

        private void tsmAddOrder_Click(object sender, EventArgs e)
        {
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // The button caption picks the direction: "Buy" gives "Incoming", and any other
                // caption gives "Outgoing". The direction is set before AddNewWeighing is called.
                if (tsmAddOrder.Text == "Buy")
                    BOLibrary.NewTicketDirection = "Incoming";
                else
                    BOLibrary.NewTicketDirection = "Outgoing";

                if (BOLibrary.CashDrawer.ID != 0)
                {
                    try
                    {
                        // The balance refresh is best effort. An exception here is ignored, so the
                        // new weighing still opens.
                        BOLibrary.CashDrawer.Reload();
                        lblCashMachine.Text = Math.Round(BOLibrary.CashDrawer.Balance, 2).ToString("0.00");
                    }
                    catch (Exception)
                    {

                    }
                }
                // A weighing is added only when the running application is the weighing system.
                AddNewWeighing();
            }
        }

        /// <summary>
        /// Does the same work as tsmAddOrder_Click, but reads the toolbar button's caption instead
        /// of the menu item's.
        /// </summary>
        private void tsbAddOrder_ButtonClick(object sender, EventArgs e)
        {
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                if (tsbAddOrder.Text == "Buy")
                    BOLibrary.NewTicketDirection = "Incoming";
                else
                    BOLibrary.NewTicketDirection = "Outgoing";


                if (BOLibrary.CashDrawer.ID != 0)
                {
                    try
                    {
                        BOLibrary.CashDrawer.Reload();
                        lblCashMachine.Text = Math.Round(BOLibrary.CashDrawer.Balance, 2).ToString("0.00");
                    }
                    catch (Exception)
                    {

                    }
                }
                AddNewWeighing();
            }
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            WhatsNew wn = new WhatsNew();
            wn.Show(this);
        }

        private void tsbDailyTotals_Click(object sender, EventArgs e)
        {
            // The button's checked state decides whether the shared daily-totals form is shown or
            // hidden. The form is reused, not recreated.
            if (tsbDailyTotals.Checked)
            {
                m_DailyTotalsForm.StartPosition = FormStartPosition.Manual;
                // The form is placed near the bottom-right corner of this window. For example, a
                // window at (0,0) sized 1024x768 and a totals form of 300x200 give (1024-300-10,
                // 768-200-34) = (714, 534).
                Point pos = new Point(this.Location.X + this.Width - m_DailyTotalsForm.Width - 10, this.Location.Y + this.Height - m_DailyTotalsForm.Height - 34);
                m_DailyTotalsForm.Location = pos;
                m_DailyTotalsForm.Show();
            }
            else
            {
                m_DailyTotalsForm.Hide();
            }
        }

        private void communicationTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CommunicationTest ct = new CommunicationTest();
            ct.AllowedStates = ContentStates.Docked;
            // The starting bounds lie off-screen at (-1000,-1000) with a size of 800x488. The
            // window is docked as content, and SetSize is called only after Show.
            ct.BoundsEx = new Rectangle(new Point(-1000, -1000), new System.Drawing.Size(800, 488));
            ct.Show(dockManager, DockState.Content);
            ct.SetSize();
        }

        private void tsbFileSync_Click(object sender, EventArgs e)
        {
            // The wait cursor stays up while the active editor's order files are synchronised.
            // With no active editor, only the cursor changes.
            this.Cursor = Cursors.WaitCursor;
            MainOrderEditor editor = EDLibrary.EditedOrdersCollections.GetActiveOrderEditor;

            if (editor != null)
                iW8Files.SyncFiles(editor.EditedOrder);

            this.Cursor = Cursors.Default;

        }

        private void endUserLicenseAgreementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the agreement PDF from the startup folder with the program the system
            // associates with that file type.
            System.Diagnostics.Process.Start(Application.StartupPath + "\\Telretia USA EULA.pdf");
        }

        private void softwareSupportAgreementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SupportAgreementForm saf = new SupportAgreementForm();
            saf.Show();
        }

        private void renewSubscriptionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the subscription page in the program the system uses for web addresses.
            System.Diagnostics.Process.Start("http://www.vendor.example/shop/weighing-subscriptions");
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components and is disposed only on an explicit
            // dispose. The base class is disposed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
