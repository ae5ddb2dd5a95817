/*
 * Handles the export history and option controls of the data export form. Regenerating a past
 * export works in three steps: it joins the IDs of the rows in the history ticket grid into a
 * comma-separated list, chooses an exporter name from the selected history row's export type and
 * the current department or company, and then passes the history ID and that list to
 * ExportUsingRemoteOrders. The two fields m_RemoteOrderExport and isLawExport are set in the
 * switch before that call is made. Other handlers colour grid rows by undo state, order status and
 * credit link, save each option box and credential as a department-scoped app setting on every
 * change, and reload the grid when the filter changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using TelreTia.Common.DBEngine;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.Localization;
using TelreTia.Common.Exporter;
using System.Drawing;

namespace TelreTia.Common.Editors
{
    public partial class DataExportUSA : Form
    {
        /// <summary>
        /// Needs exactly one selected history row. The ticket ID list is built from every row of
        /// dgvExportHistoryTickets, not only from selected rows. Any exception, such as a null cell
        /// or a failed export, goes to the catch below and skips the grid reloads at the end of the
        /// try.
        /// </summary>
        private void btnRegenerateHistory_Click(object sender, EventArgs e)
        {
            try
            {
                // With zero selected rows, or with several, no export runs and only the
                // information message is shown.
                if (dgvExportHistory.SelectedRows.Count == 1)
                {
                    // Example: ticket rows with IDs 5, 9 and 12 build "5,9,12," and the trim below
                    // makes it "5,9,12". An empty ticket grid leaves an empty string, which is
                    // still passed on.
                    string inoviceIDs = "";

                    foreach (DataGridViewRow row in dgvExportHistoryTickets.Rows)
                    {
                        // A null cell value here throws, and the catch below ends the whole
                        // regeneration with an error message.
                        inoviceIDs += row.Cells["colID"].Value.ToString() + ",";
                    }
                    // The EndsWith check keeps an empty string from reaching Remove(-1), which
                    // would throw ArgumentOutOfRangeException.
                    if (inoviceIDs.EndsWith(",")) inoviceIDs = inoviceIDs.Remove(inoviceIDs.Length - 1);

                    // The export type text of the selected history row picks the exporter. If the
                    // text matches no case, m_RemoteOrderExport and isLawExport keep whatever
                    // values they already held. A null cell value throws here and ends in the
                    // catch.
                    switch (dgvExportHistory.SelectedRows[0].Cells["colExportType"].Value.ToString())
                    {
                        // Department names are matched against cmbDepartment.Text in order, and
                        // the first match wins. Names joined with || share one exporter. When no
                        // name matches, the app settings and invoice grouping of
                        // BOLibrary.CurrentDepartment decide instead. QBVendorCheckLineItems is
                        // tested before QBVendorCheck, so when both are true the line-item checks
                        // exporter is used. After that comes OneInvoicePer, and any grouping not
                        // listed falls back to the plain QuickBooks exporter.
                        case "QuickBooks":
                            if (cmbDepartment.Text == "Example Customer 11")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksEvsaRio";
                            else if (cmbDepartment.Text == "Example Customer 12")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksMelbebex";
                            else if (cmbDepartment.Text == "Example Customer 13")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksHighwayRecycling";
                            else if (cmbDepartment.Text == "Example Customer 14")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksSelmezaEquipment";
                            else if (cmbDepartment.Text == "Example Customer 15")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksQuarelor";
                            else if (cmbDepartment.Text == "Example Customer 16" || cmbDepartment.Text == "Example Customer 17" || cmbDepartment.Text == "Example Customer 18")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksDravadexGravel";
                            else if (cmbDepartment.Text == "Example Customer 19")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksNorraVio";
                            else if (cmbDepartment.Text == "Example Customer 20")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksLARecycling";
                            else if (cmbDepartment.Text == "Example Customer 21")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksDravoVel";
                            else if (cmbDepartment.Text == "Example Customer 22")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksRalvoVo";
                            else if (cmbDepartment.Text == "Example Customer 23")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksIxleren";
                            else if (cmbDepartment.Text == "Example Customer 24")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksASRSystemsMetals";
                            else if (cmbDepartment.Text == "Example Customer 25")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksASRSystemsShingles";
                            else if (cmbDepartment.Text == "Example Customer 26")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksWaterways";
                            else if (cmbDepartment.Text == "Example Customer 27")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksRecycledEarth";
                            else if (cmbDepartment.Text == "Example Customer 28")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksAreaSalvage";
                            else if (cmbDepartment.Text == "Example Customer 29")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksPrirarexCounty";
                            else if (cmbDepartment.Text == "Example Customer 30")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksSelteRel";
                            else if (cmbDepartment.Text == "Example Customer 31")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksSelteRelSales";
                            else if (cmbDepartment.Text == "Example Customer 32")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksMelritec";
                            else if (cmbDepartment.Text == "Example Customer 33" || cmbDepartment.Text == "Example Customer 34")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksGoldenState";
                            else if (cmbDepartment.Text == "Example Customer 35" || cmbDepartment.Text == "Example Customer 36")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksScrapSplitPay";
                            else if (cmbDepartment.Text == "Example Customer 37")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksDrareLor";
                            else if (cmbDepartment.Text == "Example Customer 38")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksFenviVio";
                            else if (cmbDepartment.Text == "Example Customer 39" || cmbDepartment.Text == "Manual Ticket Entry" || cmbDepartment.Text == "Example Customer 40")
                                m_RemoteOrderExport = "RemoteOrderDradeVel";
                            else if (cmbDepartment.Text == "Example Customer 41")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksRenmevo";
                            else if (cmbDepartment.Text == "Example Customer 42")
                                m_RemoteOrderExport = "RemoteOrderQuickBooksElriTo";
                            else if (Convert.ToBoolean(DBAccess.GetAppSetting("QBVendorCheckLineItems", false, null, BOLibrary.CurrentDepartment, null).Value))
                                m_RemoteOrderExport = "RemoteOrderQuickBooksChecksWithOrderLines";
                            else if (Convert.ToBoolean(DBAccess.GetAppSetting("QBVendorCheck", false, null, BOLibrary.CurrentDepartment, null).Value))
                                m_RemoteOrderExport = "RemoteOrderQuickBooksChecks";
                            else if (BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerTicket)
                                m_RemoteOrderExport = "RemoteOrderQuickBooksOneTicketInvoice";
                            else if (BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerCustomer)
                                m_RemoteOrderExport = "RemoteOrderQuickBooksCustomerInvoice";
                            else if (BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerProject)
                                m_RemoteOrderExport = "RemoteOrderQuickBooksProjectInvoice";
                            else if (BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerProduct)
                                m_RemoteOrderExport = "RemoteOrderQuickBooksProductInvoice";
                            else if (BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerCustomerProject)
                                m_RemoteOrderExport = "RemoteOrderQuickBooksProjectProductInvoice";
                            else
                                m_RemoteOrderExport = "RemoteOrderQuickBooks";
                            // Every branch of the QuickBooks case, including the department-name
                            // matches, sets isLawExport to false.
                            isLawExport = false; break;
                        // Each matched case sets isLawExport as well as the exporter name. The
                        // case labels Texas DPS, Ohio DPS, FINDER, New Mexico, JSO, North Florida
                        // Pawn Network, BWI, Auto Data Direct, LeadsOnline, Alabama State Export
                        // and DrataTra set it to true, and every other case sets it to false.
                        case "Texas DPS":
                            m_RemoteOrderExport = "RemoteOrderTexasDPS";
                            isLawExport = true; break;
                        case "Ohio DPS":
                            m_RemoteOrderExport = "RemoteOrderOhioDPS";
                            isLawExport = true; break;
                        case "FINDER Daily Upload":
                            m_RemoteOrderExport = "RemoteOrderFINDERUpload";
                            isLawExport = true; break;
                        case "New Mexico Daily Upload":
                            m_RemoteOrderExport = "RemoteOrderNewMexico";
                            isLawExport = true; break;
                        case "JSO Daily Upload":
                            m_RemoteOrderExport = "RemoteOrderJSOUpload";
                            isLawExport = true; break;
                        case "North Florida Pawn Network":
                            m_RemoteOrderExport = "RemoteOrderNFPNUpload";
                            isLawExport = true; break;
                        case "Dynamics GP":
                            m_RemoteOrderExport = "RemoteOrderDynamicsGP";
                            isLawExport = false; break;
                        case "VAI":
                            m_RemoteOrderExport = "RemoteOrderVAI";
                            isLawExport = false; break;
                        case "BWI":
                            m_RemoteOrderExport = "RemoteOrderBWI";
                            isLawExport = true; break;
                        case "Auto Data Direct":
                            m_RemoteOrderExport = "RemoteOrderADD123";
                            isLawExport = true; break;
                        case "Spectrum":
                            m_RemoteOrderExport = "RemoteOrderSpectrum";
                            isLawExport = false; break;
                        case "LeadsOnline":
                            m_RemoteOrderExport = "RemoteOrderLeadsOnline";
                            isLawExport = true; break;
                        case "SageSoftware":
                            // This case mixes checks on company name and department name, and the
                            // order of the tests matters. For department 47, any grouping other
                            // than per customer takes the first JallaRix branch, and per customer
                            // takes the second. For department 48, per ticket goes to the first
                            // branch and per customer to the second. A per-project grouping
                            // matches neither, so it falls through to the later checks and ends at
                            // RemoteOrderSageSoftware unless the company name matches the earlier
                            // test.
                            if (BOLibrary.CurrentCompany.Name == "Example Customer 43" || BOLibrary.CurrentCompany.Name == "Example Customer 44")
                                m_RemoteOrderExport = "RemoteOrderSageSoftwareRalroMex";
                            else if (BOLibrary.CurrentDepartment.Name == "Example Customer 45")
                                m_RemoteOrderExport = "RemoteOrderSageSoftwareCalnoRia";
                            else if (BOLibrary.CurrentDepartment.Name == "Example Customer 46")
                                m_RemoteOrderExport = "RemoteOrderSageSoftwareCustomerInvoice";
                            else if ((BOLibrary.CurrentDepartment.Name == "Example Customer 47" && BOLibrary.CurrentDepartment.OneInvoicePer != OneInvoicePer.OneInvoicePerCustomer) || (BOLibrary.CurrentDepartment.Name == "Example Customer 48" && BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerTicket))
                                m_RemoteOrderExport = "RemoteOrderSageSoftwareJallaRix";
                            else if (BOLibrary.CurrentDepartment.Name == "Example Customer 47" || (BOLibrary.CurrentDepartment.Name == "Example Customer 48" && BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerCustomer))
                                m_RemoteOrderExport = "RemoteOrderSageJallaRixCustomerInvoice";
                            else if (BOLibrary.CurrentCompany.Name == "Example Customer 49")
                                m_RemoteOrderExport = "RemoteOrderSageElroTro";
                            else if (BOLibrary.CurrentDepartment.Name == "Example Customer 50" || BOLibrary.CurrentDepartment.Name == "Example Customer 51")
                                m_RemoteOrderExport = "RemoteOrderSageValtaro";
                            else if (BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerCustomer)
                                m_RemoteOrderExport = "RemoteOrderSageSoftwareCustomerInvoice";
                            else
                                m_RemoteOrderExport = "RemoteOrderSageSoftware";
                            isLawExport = false; break;
                        case "SageERPAccpac500":
                            // These cases map one export type to one exporter, whatever the
                            // department settings are.
                            m_RemoteOrderExport = "RemoteOrderSageERPAccpac500"; isLawExport = false; break;
                        case "Sage 100 ERP":
                            m_RemoteOrderExport = "RemoteOrderSage100ERP"; isLawExport = false; break;
                        case "QuickBooksOnline":
                            // The QBVendorCheck setting wins over invoice grouping. A per-ticket
                            // or per-customer-project grouping reaches the final else and uses the
                            // plain QuickBooks Online exporter.
                            if (Convert.ToBoolean(DBAccess.GetAppSetting("QBVendorCheck", false, null, BOLibrary.CurrentDepartment, null).Value))
                                m_RemoteOrderExport = "RemoteOrderQuickBooksOnlineChecks";
                            else if (BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerProject)
                                m_RemoteOrderExport = "RemoteOrderQuickBooksOnlineProjectInvoice";
                            else if (BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerCustomer)
                                m_RemoteOrderExport = "RemoteOrderQuickBooksOnlineCustomerInvoice";
                            else if (BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerProduct)
                                m_RemoteOrderExport = "RemoteOrderQuickBooksOnlineProductInvoice";
                            else
                                m_RemoteOrderExport = "RemoteOrderQuickBooksOnline";
                            isLawExport = false; break;
                        case "Alabama State Export":
                            m_RemoteOrderExport = "RemoteOrderAlabamaStateExport";
                            isLawExport = true; break;
                        case "Account Edge":
                            m_RemoteOrderExport = "RemoteOrderAccountEdge";
                            isLawExport = false; break;
                        case "DrataTra":
                            m_RemoteOrderExport = "RemoteOrderDrataTraFTP";
                            isLawExport = true; break;
                        case "ComputerEase":
                            // Per ticket and every grouping except per customer give the same
                            // exporter, so only per customer changes the result.
                            if (BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerTicket)
                                m_RemoteOrderExport = "RemoteOrderComputerEase";
                            else if (BOLibrary.CurrentDepartment.OneInvoicePer == OneInvoicePer.OneInvoicePerCustomer)
                                m_RemoteOrderExport = "RemoteOrderComputerEaseCustomerInvoice";
                            else
                                m_RemoteOrderExport = "RemoteOrderComputerEase";
                            isLawExport = false; break;
                        case "Foundations":
                            // Each case from here to the end of the switch sets a fixed exporter
                            // name, with isLawExport false.
                            m_RemoteOrderExport = "RemoteOrderFoundations"; isLawExport = false; break;

                        case "Salesforce":
                            m_RemoteOrderExport = "RemoteOrderSalesForce"; isLawExport = false; break;
                        case "Xero":
                            m_RemoteOrderExport = "RemoteOrderXero"; isLawExport = false; break;
                        case "Transwide":
                            m_RemoteOrderExport = "RemoteOrderTranswide"; isLawExport = false; break;
                        case "Vista":
                            m_RemoteOrderExport = "RemoteOrderVista"; isLawExport = false; break;
                        case "Caselle":
                            m_RemoteOrderExport = "RemoteOrderCaselle"; isLawExport = false; break;
                        case "Sage 100 VI":
                            m_RemoteOrderExport = "RemoteOrderSage100VI"; isLawExport = false; break;
                        case "Keystone Accounting":
                            m_RemoteOrderExport = "RemoteOrderKeystoneAccounting"; isLawExport = false; break;
                        case "QuickBooksAPI":
                            m_RemoteOrderExport = "RemoteOrderQuickBooksAPIInvoice"; isLawExport = false; break;
                    }

                    // The ID in the selected history row's colID cell is converted to int and
                    // passed with the ticket list, after both fields have been set by the switch
                    // above.
                    ExportUsingRemoteOrders(Convert.ToInt32(dgvExportHistory.SelectedRows[0].Cells["colID"].Value), inoviceIDs);
                }
                else
                {
                    // No selection, or more than one, shows this message. LoadGrid and
                    // LoadHistoryInvoiceTransfer still run afterwards.
                    MessageBox.Show("Please select exported item to regenerate.", "Doctor Who", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Runs after a regeneration and after the no-selection message, and always in this
                // order. An exception thrown earlier in the try skips both calls.
                LoadGrid();
                LoadHistoryInvoiceTransfer();
            }
            catch (Exception ex)
            {
                // Only the exception message is shown. Nothing is rethrown, so the form stays open
                // and the grids are not reloaded.
                MessageBox.Show(ex.Message, "Doctor Who", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs after each rebind of the history grid. A row whose colUndoneAt cell has any text
        /// gets every cell's forecolor set to red. A DBNull cell converts to an empty string, so
        /// that row stays uncoloured, but a null cell throws.
        /// </summary>
        private void dgvExportHistory_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewRow row in dgvExportHistory.Rows)
            {
                if (row.Cells["colUndoneAt"].Value.ToString() != String.Empty)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        cell.Style.ForeColor = Color.Red;
                    }
                }
            }
        }

        private void chkUploadAllImages_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void pnlExportFileFormat_Enter(object sender, EventArgs e)
        {

        }

        private void userNameADD_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke. It reads the add123username setting for the current
            // department, using an empty string as the default, and writes the whole box text back
            // straight away.
            AppSetting appSetting = DBAccess.GetAppSetting("add123username", string.Empty, null, BOLibrary.CurrentDepartment, null, null);
            appSetting.Value = userNameADD.Text;
            appSetting.Write();
        }

        private void passwordADD_TextChanged(object sender, EventArgs e)
        {
            // Writes the password, encrypted, on every keystroke, with the same department
            // scope as the user name.
            AppSetting appSetting = DBAccess.GetAppSetting("add123password", string.Empty, null, BOLibrary.CurrentDepartment, null, null);
            // An empty box is stored as an empty string rather than as an encrypted value, so
            // clearing the box also clears the saved password.
            appSetting.Value = passwordADD.Text.Length > 0 ? Engine.Encryptor.Encrypt(passwordADD.Text) : string.Empty;
            appSetting.Write();
        }

        private void BWIPostCheck_CheckedChanged(object sender, EventArgs e)
        {
            // The checked state is stored as the string "True" or "False" under BWIautoUpload for
            // the current department, with false as the default.
            AppSetting appSetting = DBAccess.GetAppSetting("BWIautoUpload", false, null, BOLibrary.CurrentDepartment, null, null);
            appSetting.Value = BWIPostCheck.Checked.ToString();
            appSetting.Write();
        }

        private void ExcludeImages_CheckedChanged(object sender, EventArgs e)
        {
            // The setting takes its value from the chkExcludeImages box, and is written each time
            // its checked state changes.
            AppSetting appSetting = DBAccess.GetAppSetting("ExcludeImages", false, null, BOLibrary.CurrentDepartment, null, null);
            appSetting.Value = chkExcludeImages.Checked.ToString();
            appSetting.Write();
        }

        /// <summary>
        /// Runs once for each cell being painted, so a row's styling reaches all of its cells.
        /// Status statuses not listed below keep the default style. The credit check runs after the
        /// status check. Because new Font(font, Italic) replaces the whole style, a bold status row
        /// that is also a credit ends up italic and not bold, while keeping its status forecolor.
        /// </summary>
        private void dgResulstView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

            if (dgResulstView.Columns.Contains("colStatus"))
            {
                // This is an unboxing cast, so the cell must hold a boxed int. Any other type,
                // including DBNull, throws InvalidCastException, and nothing in this handler
                // catches it.
                int index = (int)dgResulstView.Rows[e.RowIndex].Cells["colStatus"].Value;
                switch ((OrderStatuses)index)
                {
                    case OrderStatuses.CollectedImportNotProcessed:
                        e.CellStyle.ForeColor = Color.LightSeaGreen;
                        e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);
                        break;
                    case OrderStatuses.Tare:
                        e.CellStyle.ForeColor = Color.RoyalBlue;
                        e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);
                        break;
                    case OrderStatuses.Import:
                        e.CellStyle.ForeColor = Color.Fuchsia;
                        e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);
                        break;
                }
            }

            if (dgResulstView.Columns.Contains("colCreditFromID"))
            {
                // A DBNull value gives an empty string, so the row is not marked as a credit. Any
                // non-empty ID gets a pink background and italic text.
                if (dgResulstView.Rows[e.RowIndex].Cells["colCreditFromID"].Value.ToString() != String.Empty)
                {
                    e.CellStyle.BackColor = Color.LightPink;
                    e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Italic);
                }
            }
        }

        private void chkExportAllProducts_CheckedChanged(object sender, EventArgs e)
        {
            // The checked state is saved as "True" or "False" under ExportAllProducts for the
            // current department.
            AppSetting appSetting = DBAccess.GetAppSetting("ExportAllProducts", false, null, BOLibrary.CurrentDepartment, null, null);
            appSetting.Value = chkExportAllProducts.Checked.ToString();
            appSetting.Write();
        }

        private void cbFilterBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each new filter choice reloads the grid straight away.
            LoadGrid();
        }

        protected override void Dispose(bool disposing)
        {
            // components is the designer's container and may be null when the form has no such
            // components. It is disposed only during an explicit Dispose, before the base Form
            // releases its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
