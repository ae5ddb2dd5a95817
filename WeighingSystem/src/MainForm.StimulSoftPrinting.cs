/*
 * Prints or emails weighing-order tickets by configuring an OrderTicketViewer report window,
 * showing it in the main dock manager and usually closing it straight away. Most methods share one
 * path. They exit if neither printing nor emailing is asked for, and hand off to an active
 * OrderMediaViewer if one is found. They make the order's department current while reading the
 * template, printer and copy-count settings, then restore the previous department. Finally they
 * fill and show the viewer. The shared field m_ShiftPressed decides the viewer's fate: when set,
 * the viewer stays open and the flag is cleared; otherwise it is closed after Show. Exceptions are
 * shown in a message box, and the wait cursor is reset in every finally block.
 */
namespace Weighing_System
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using TelreTia.Common.AppManagement;
    using TelreTia.Common.BusinessObjects;
    using TelreTia.Common.Cryptography;
    using TelreTia.Common.DBEngine;
    using TelreTia.Common.DDL;
    using TelreTia.Common.Editors;
    using TelreTia.Common.Localization;
    using TelreTia.Common.Settings;
    using TelreTia.Common.UIControls;
    using Weighing_System.Properties;

    public partial class MainForm : Content, IUICustomize
    {
        /// <summary>
        /// Picks template, printer and copies from ticketType, then prints only when the client,
        /// supplier or haulier has PrintTicket set, or when all three have ID 0. For example, a
        /// client with PrintTicket false plus a supplier with PrintTicket true still prints.
        /// </summary>
        private void PrintOrderInStimulSoftFormat(Order order, bool printReceipt, bool sendEmail, string ticketType)
        {
            // Uses the non-short-circuit & on two bools, which gives the same result as &&. The
            // method does nothing unless at least one of print or email is requested.
            if (!printReceipt & !sendEmail)
                return;

            // Every early return below still runs the finally block, so the cursor set next is
            // always put back to Default.
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The hard cast to Content throws InvalidCastException for any dock item of
                // another type. The catch below then reports it instead of printing.
                foreach (IDockContent item in EDLibrary.MainDockManager.Contents)
                {
                    Content contentItem = (Content)item;

                    // The match is on the window's Name string plus its activation state. An open
                    // but inactive media viewer does not stop the ticket.
                    if (contentItem.Name == "OrderMediaViewer" && contentItem.IsActivated)
                    {
                        (contentItem as OrderMediaViewer).PrintMedia(null, null);

                        // The media viewer prints its own content with null sender and event args.
                        // No settings are read and no ticket viewer is created in this case.
                        return; //If order media viewer is active do not print a ticket.
                    }
                }

                AppSetting template;
                AppSetting printerName;
                AppSetting copies;

                // The order's department is made current only around the settings lookups. This
                // way, the SetLibrary calls, which take no department argument, run while it is
                // current.
                Department oldDepartment = BOLibrary.CurrentDepartment;
                BOLibrary.CurrentDepartment = order.Department;

                // Matching is exact and case-sensitive, so "Invoice" or "receipt" falls to
                // default. "recipt" and default read identical settings, and "dmrecipt" differs
                // only in the copies key. "invoice" and "shippingNote" are keyed by computer name
                // rather than department, and "media" is keyed by the order's department.
                switch(ticketType)
                {
                    case "recipt":
                        template = SetLibrary.GetAppSetting(AppSettingsItems.TicketTemplate);
                        printerName = SetLibrary.GetAppSetting(AppSettingsItems.PrinterName);
                        copies = DBAccess.GetAppSetting("TicketCopies", 1, null, order.Department, null);
                        break;

                    case "invoice":
                        // The last argument ties invoice settings to the current machine, so two
                        // stations can send invoices to different printers.
                        template = DBAccess.GetAppSetting("InvoiceTemplate", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                        printerName = DBAccess.GetAppSetting("InvoicePrinterName", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                        copies = DBAccess.GetAppSetting("InvoiceCopies", 1, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                        break;

                    case "shippingNote":
                        template = DBAccess.GetAppSetting("ShippingNotesTemplate", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                        printerName = DBAccess.GetAppSetting("ShippingNotesPrinterName", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                        copies = DBAccess.GetAppSetting("ShippingNotesCopies", 1, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                        break;

                    case "dmrecipt":
                        template = SetLibrary.GetAppSetting(AppSettingsItems.TicketTemplate);
                        printerName = SetLibrary.GetAppSetting(AppSettingsItems.PrinterName);
                        copies = DBAccess.GetAppSetting("DMTicketCopies", 1, null, order.Department, null);
                        break;

                    case "media":
                        template = DBAccess.GetAppSetting("MediaTicketTemplate", string.Empty, null, order.Department, null);
                        printerName = DBAccess.GetAppSetting("MediaPrinterName", string.Empty, null, order.Department, null);
                        copies = DBAccess.GetAppSetting("MediaCopies", 1, null, order.Department, null);
                        break;

                    default:
                        template = SetLibrary.GetAppSetting(AppSettingsItems.TicketTemplate);
                        printerName = SetLibrary.GetAppSetting(AppSettingsItems.PrinterName);
                        copies = DBAccess.GetAppSetting("TicketCopies", 1, null, order.Department, null);
                        break;
                }

                // Restores the caller's department before any UI is built, so the viewer runs with
                // the original department current.
                BOLibrary.CurrentDepartment = oldDepartment;

                // There are cases that checking is a supplier or Client should print a ticket
                // So not always the customer counts
                if (order.Client.PrintTicket ||
                    order.Supplier.PrintTicket ||
                    order.Haulier.PrintTicket ||
                    (order.Client.ID == 0 && order.Supplier.ID == 0 && order.Haulier.ID == 0))
                {
                    // Show and print ticket through the report viewer
                    OrderTicketViewer ticketViewer = new OrderTicketViewer();
                    // Registered is true as soon as at least one license is counted as purchased
                    // (Purchased 1 or more).
                    ticketViewer.Registered = ManagerLibrary.LicenseManagerEx.Purchased > 0;
                    ticketViewer.Order = order;
                    ticketViewer.Printer = printerName.Value;
                    // The viewer gets the shift state at this moment; the field itself is cleared
                    // only after Show.
                    ticketViewer.ShiftPressed = this.m_ShiftPressed;
                    ticketViewer.MustSendEmails = sendEmail;
                    ticketViewer.MustPrint = printReceipt;
                    // Only the "media" ticket type marks the report as a media report.
                    ticketViewer.IsMediaReport = ticketType == "media";
                    ticketViewer.TicketTemplatePath = template.Value;
                    // Convert.ToInt16 throws for a value that is not a whole number within short
                    // range, such as "abc" or 40000. The catch reports it and nothing is shown.
                    ticketViewer.Copies = Convert.ToInt16(copies.Value);
                    ticketViewer.Icon = Resources.note_view;
                    // Text and TabText both get the same caption. For example, DepRunningNo 57
                    // with VehicleRegNo "AB12CDE" gives "[57] AB12CDE".
                    ticketViewer.Text = ticketViewer.TabText = "[" + order.DepRunningNo + "] " + order.VehicleRegNo;
                    ticketViewer.Show(EDLibrary.MainDockManager);

                    // Without shift, the viewer is shown and closed at once. With shift held, it
                    // is left open in the dock for the user, and the flag is cleared before
                    // returning.
                    if (!this.m_ShiftPressed)
                        ticketViewer.Close();
                    else
                    { //Shift pressed
                        this.m_ShiftPressed = false;
                        return;
                    }

                    //Reset shift, email global values
                    this.m_ShiftPressed = false;
                    sendEmail = false;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally { this.Cursor = System.Windows.Forms.Cursors.Default; }

        }

        /// <summary>
        /// Same flow as PrintOrderInStimulSoftFormat with two differences. "recipt" reads the
        /// second-printer template, name and copies. There is no client, supplier or haulier
        /// PrintTicket check, so a viewer is always built once past the early exits.
        /// </summary>
        private void SecondPrintOrderInStimulSoftFormat(Order order, bool printReceipt, bool sendEmail, string ticketType)
        {
            if (!printReceipt & !sendEmail)
                return;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                foreach (IDockContent item in EDLibrary.MainDockManager.Contents)
                {
                    Content contentItem = (Content)item;

                    if (contentItem.Name == "OrderMediaViewer" && contentItem.IsActivated)
                    {
                        (contentItem as OrderMediaViewer).PrintMedia(null, null);

                        return; //If order media viewer is active do not print a ticket.
                    }
                }

                AppSetting template;
                AppSetting printerName;
                AppSetting copies;

                Department oldDepartment = BOLibrary.CurrentDepartment;
                BOLibrary.CurrentDepartment = order.Department;

                switch(ticketType)
                {
                    case "recipt":
                        // SecondPrinterTicketTemplate and SecondPrinterName are resolved while the
                        // order's department is current, just like the first-printer settings.
                        template = SetLibrary.GetAppSetting(AppSettingsItems.SecondPrinterTicketTemplate);
                        printerName = SetLibrary.GetAppSetting(AppSettingsItems.SecondPrinterName);
                        // The copy count has its own key, so the second printer can print a
                        // different number of copies than TicketCopies.
                        copies = DBAccess.GetAppSetting("SecondPrinterTicketCopies", 1, null, order.Department, null);
                        break;

                    case "invoice":
                        template = DBAccess.GetAppSetting("InvoiceTemplate", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                        printerName = DBAccess.GetAppSetting("InvoicePrinterName", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                        copies = DBAccess.GetAppSetting("InvoiceCopies", 1, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                        break;

                    case "shippingNote":
                        template = DBAccess.GetAppSetting("ShippingNotesTemplate", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                        printerName = DBAccess.GetAppSetting("ShippingNotesPrinterName", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                        copies = DBAccess.GetAppSetting("ShippingNotesCopies", 1, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                        break;

                    // "dmrecipt" goes to the first printer and template even in this
                    // second-printer method.
                    case "dmrecipt":
                        template = SetLibrary.GetAppSetting(AppSettingsItems.TicketTemplate);
                        printerName = SetLibrary.GetAppSetting(AppSettingsItems.PrinterName);
                        copies = DBAccess.GetAppSetting("DMTicketCopies", 1, null, order.Department, null);
                        break;

                    case "media":
                        template = DBAccess.GetAppSetting("MediaTicketTemplate", string.Empty, null, order.Department, null);
                        printerName = DBAccess.GetAppSetting("MediaPrinterName", string.Empty, null, order.Department, null);
                        copies = DBAccess.GetAppSetting("MediaCopies", 1, null, order.Department, null);
                        break;

                    default:
                        template = SetLibrary.GetAppSetting(AppSettingsItems.TicketTemplate);
                        printerName = SetLibrary.GetAppSetting(AppSettingsItems.PrinterName);
                        copies = DBAccess.GetAppSetting("TicketCopies", 1, null, order.Department, null);
                        break;
                }

                BOLibrary.CurrentDepartment = oldDepartment;

                // Show and print ticket through the report viewer
                OrderTicketViewer ticketViewer = new OrderTicketViewer();
                // From here the viewer setup matches the first method line for line, including
                // Copies and the shift handling.
                ticketViewer.Registered = ManagerLibrary.LicenseManagerEx.Purchased > 0;
                ticketViewer.Order = order;
                ticketViewer.Printer = printerName.Value;
                ticketViewer.ShiftPressed = this.m_ShiftPressed;
                ticketViewer.MustSendEmails = sendEmail;
                ticketViewer.MustPrint = printReceipt;
                ticketViewer.IsMediaReport = ticketType == "media";
                ticketViewer.TicketTemplatePath = template.Value;
                ticketViewer.Copies = Convert.ToInt16(copies.Value);
                ticketViewer.Icon = Resources.note_view;
                ticketViewer.Text = ticketViewer.TabText = "[" + order.DepRunningNo + "] " + order.VehicleRegNo;
                ticketViewer.Show(EDLibrary.MainDockManager);

                if (!this.m_ShiftPressed)
                    ticketViewer.Close();
                else
                { //Shift pressed
                    this.m_ShiftPressed = false;
                    return;
                }

                //Reset shift, email global values
                this.m_ShiftPressed = false;
                sendEmail = false;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally { this.Cursor = System.Windows.Forms.Cursors.Default; }

        }

        /// <summary>
        /// A reduced variant that reads only the standard ticket template, printer and copies,
        /// whichever ticketType is passed. It always builds a viewer without checking the order's
        /// parties.
        /// </summary>
        private void PrintOrderInStimulSoftFormatIncomplete(Order order, bool printReceipt, bool sendEmail, string ticketType)
        {
            if (!printReceipt & !sendEmail)
                return;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                foreach (IDockContent item in EDLibrary.MainDockManager.Contents)
                {
                    Content contentItem = (Content)item;

                    if (contentItem.Name == "OrderMediaViewer" && contentItem.IsActivated)
                    {
                        (contentItem as OrderMediaViewer).PrintMedia(null, null);

                        return; //If order media viewer is active do not print a ticket.
                    }
                }

                AppSetting template;
                AppSetting printerName;
                AppSetting copies;

                Department oldDepartment = BOLibrary.CurrentDepartment;
                BOLibrary.CurrentDepartment = order.Department;

                // Both branches read the same three settings, so ticketType here only affects
                // IsMediaReport below.
                switch(ticketType)
                {
                    case "recipt":
                        template = SetLibrary.GetAppSetting(AppSettingsItems.TicketTemplate);
                        printerName = SetLibrary.GetAppSetting(AppSettingsItems.PrinterName);
                        // The copies setting is read but never assigned to the viewer. The
                        // viewer's Copies is left at whatever the viewer itself starts with.
                        copies = DBAccess.GetAppSetting("TicketCopies", 1, null, order.Department, null);

                        break;

                    default:
                        template = SetLibrary.GetAppSetting(AppSettingsItems.TicketTemplate);
                        printerName = SetLibrary.GetAppSetting(AppSettingsItems.PrinterName);
                        copies = DBAccess.GetAppSetting("TicketCopies", 1, null, order.Department, null);

                        break;
                }

                BOLibrary.CurrentDepartment = oldDepartment;

                // Show and print ticket through the report viewer
                OrderTicketViewer ticketViewer = new OrderTicketViewer();
                ticketViewer.Registered = ManagerLibrary.LicenseManagerEx.Purchased > 0;
                ticketViewer.Order = order;
                ticketViewer.Printer = printerName.Value;
                ticketViewer.ShiftPressed = this.m_ShiftPressed;
                ticketViewer.MustSendEmails = sendEmail;
                ticketViewer.MustPrint = printReceipt;
                // "media" has no case of its own here, so a media report is flagged but still uses
                // the standard ticket template and printer.
                ticketViewer.IsMediaReport = ticketType == "media";
                ticketViewer.TicketTemplatePath = template.Value;
                ticketViewer.Icon = Resources.note_view;
                ticketViewer.Text = ticketViewer.TabText = "[" + order.DepRunningNo + "] " + order.VehicleRegNo;
                ticketViewer.Show(EDLibrary.MainDockManager);

                // Same shift rule as above: closed immediately unless shift is held, in which case
                // the viewer stays open and the flag is cleared.
                if (!this.m_ShiftPressed)
                    ticketViewer.Close();
                else
                { //Shift pressed
                    this.m_ShiftPressed = false;
                    return;
                }

                //Reset shift, email global values
                this.m_ShiftPressed = false;
                sendEmail = false;
            }

            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally { this.Cursor = System.Windows.Forms.Cursors.Default; }

        }

        /// <summary>
        /// Prints an order on the standard ticket printer using a fixed report file in the
        /// application folder. It always prints and never emails, and skips both the request flags
        /// and the media-viewer check.
        /// </summary>
        private void PrintFDLEReport(Order order)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                Department oldDepartment = BOLibrary.CurrentDepartment;
                // The department swap brackets only the two settings reads, as in the other
                // methods.
                BOLibrary.CurrentDepartment = order.Department;

                AppSetting template = SetLibrary.GetAppSetting(AppSettingsItems.TicketTemplate);
                AppSetting printerName = SetLibrary.GetAppSetting(AppSettingsItems.PrinterName);

                BOLibrary.CurrentDepartment = oldDepartment;

                // Show and print ticket through the report viewer
                OrderTicketViewer ticketViewer = new OrderTicketViewer();
                // Registered is set to true unconditionally rather than taken from the license
                // count.
                ticketViewer.Registered = true;
                ticketViewer.Order = order;
                ticketViewer.Printer = printerName.Value;
                ticketViewer.ShiftPressed = this.m_ShiftPressed;
                ticketViewer.MustSendEmails = false;
                ticketViewer.MustPrint = true;
                ticketViewer.IsMediaReport = false;
                // The template path is built from the executable's folder. A missing "Recipts\FDLE
                // Ticket.mrt" file surfaces through the catch below, if the viewer throws.
                ticketViewer.TicketTemplatePath = Application.StartupPath + @"\Recipts\FDLE Ticket.mrt";
                ticketViewer.Icon = Resources.note_view;
                ticketViewer.Text = ticketViewer.TabText = "[" + order.DepRunningNo + "] " + order.VehicleRegNo;
                ticketViewer.Show(EDLibrary.MainDockManager);

                // No Copies value is set for this report, and the shift rule matches the other
                // print methods.
                if (!this.m_ShiftPressed)
                    ticketViewer.Close();
                else
                { //Shift pressed
                    this.m_ShiftPressed = false;
                    return;
                }

                //Reset shift global value
                this.m_ShiftPressed = false;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally { this.Cursor = System.Windows.Forms.Cursors.Default; }
        }

        /// <summary>
        /// Can print two documents in sequence. First, when printCheck is true, a check ticket goes
        /// to the check printer. Then the standard ticket follows, under the same client, supplier
        /// or haulier rule as PrintOrderInStimulSoftFormat. ticketType only sets IsMediaReport;
        /// settings always come from the standard ticket keys.
        /// </summary>
        private void PrintOrderInStimulSoftFormatForChecks(Order order, bool printReceipt, bool sendEmail, string ticketType, bool printCheck)
        {
            if (!printReceipt & !sendEmail)
                return;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                foreach (IDockContent item in EDLibrary.MainDockManager.Contents)
                {
                    Content contentItem = (Content)item;

                    if (contentItem.Name == "OrderMediaViewer" && contentItem.IsActivated)
                    {
                        (contentItem as OrderMediaViewer).PrintMedia(null, null);

                        return; //If order media viewer is active do not print a ticket.
                    }
                }

                int copies = 1;
                AppSetting template;
                AppSetting printerName;
                string checkTemplate = "";
                string checkPrinterName = "";
                AppSetting copiesCount;

                Department oldDepartment = BOLibrary.CurrentDepartment;
                BOLibrary.CurrentDepartment = order.Department;

                // The standard ticket settings are read unconditionally, even when only a check
                // will end up printed.
                template = SetLibrary.GetAppSetting(AppSettingsItems.TicketTemplate);
                printerName = SetLibrary.GetAppSetting(AppSettingsItems.PrinterName);
                copiesCount = DBAccess.GetAppSetting("TicketCopies", 1, null, order.Department, null);

                // The check template is a fixed file under the application's Checks folder and is
                // not read from settings.
                checkTemplate = Application.StartupPath + @"\Checks\Check Ticket.mrt";
                // A check printer configured for this computer wins. When that setting is empty,
                // the order department's CheckPrinterName is used instead.
                string checkPrinter = System.Convert.ToString(DBAccess.GetAppSetting("CheckPrinterName", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value);
                if (checkPrinter == string.Empty)
                    checkPrinter = order.Department.CheckPrinterName;
                checkPrinterName = checkPrinter;

                BOLibrary.CurrentDepartment = oldDepartment;
                // The check viewer is given no ShiftPressed, MustSendEmails or Copies values, and
                // it still prints only when printReceipt is true.
                if (printCheck)
                {
                    // Show and print check ticket through the report viewer
                    OrderTicketViewer ticketViewer = new OrderTicketViewer();
                    ticketViewer.Registered = ManagerLibrary.LicenseManagerEx.Purchased > 0;
                    ticketViewer.Order = order;
                    ticketViewer.Printer = checkPrinterName;
                    ticketViewer.MustPrint = printReceipt;
                    ticketViewer.IsMediaReport = ticketType == "media";
                    ticketViewer.TicketTemplatePath = checkTemplate;
                    ticketViewer.Icon = Resources.note_view;
                    ticketViewer.Text = ticketViewer.TabText = "[" + order.DepRunningNo + "] " + order.VehicleRegNo;
                    ticketViewer.Show(EDLibrary.MainDockManager);
                    // Holding shift keeps the check viewer open and returns at once, so the
                    // regular ticket is not printed in that run.
                    if (!this.m_ShiftPressed)
                        ticketViewer.Close();
                    else
                    { //Shift pressed
                        this.m_ShiftPressed = false;
                        return;
                    }
                }

                // There are cases that checking is a supplier or Client should print a ticket
                // So not always the customer counts
                if (order.Client.PrintTicket ||
                    order.Supplier.PrintTicket ||
                    order.Haulier.PrintTicket ||
                    (order.Client.ID == 0 && order.Supplier.ID == 0 && order.Haulier.ID == 0))
                {
                    // Show and print ticket through the report viewer
                    OrderTicketViewer ticketViewer = new OrderTicketViewer();
                    ticketViewer.Registered = ManagerLibrary.LicenseManagerEx.Purchased > 0;
                    ticketViewer.Order = order;
                    ticketViewer.Printer = printerName.Value;
                    ticketViewer.ShiftPressed = this.m_ShiftPressed;
                    ticketViewer.MustSendEmails = sendEmail;
                    ticketViewer.MustPrint = printReceipt;
                    ticketViewer.IsMediaReport = ticketType == "media";
                    ticketViewer.TicketTemplatePath = template.Value;
                    ticketViewer.Icon = Resources.note_view;
                    // The copy count applies only to the regular ticket; the check viewer above
                    // never receives one.
                    ticketViewer.Copies = Convert.ToInt16(copiesCount.Value);
                    ticketViewer.Text = ticketViewer.TabText = "[" + order.DepRunningNo + "] " + order.VehicleRegNo;
                    ticketViewer.Show(EDLibrary.MainDockManager);

                    // Same shift handling as the other methods; the flag is cleared on both
                    // branches.
                    if (!this.m_ShiftPressed)
                        ticketViewer.Close();
                    else
                    { //Shift pressed
                        this.m_ShiftPressed = false;
                        return;
                    }

                    //Reset shift, email global values
                    this.m_ShiftPressed = false;
                    sendEmail = false;
                }
            }
            catch (System.Exception ex)
            {
                // Any failure in either document, including a bad copies value, lands here. A
                // check that was already printed is not undone.
                MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally { this.Cursor = System.Windows.Forms.Cursors.Default; }

        }
    }
}
