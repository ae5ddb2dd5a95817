/*
 * Toolbar and menu handlers open editors, viewers, the help browser and the web reports, and the
 * exit handler logs an activity record before closing the application. The print routines take an
 * order and either print it, preview it or hand it to a device-manager connection, depending on
 * the shared m_ShiftPressed flag. Each routine that previews clears m_ShiftPressed and returns, so
 * only one print is previewed and the next one prints normally. Most routines first check for an
 * activated OrderMediaViewer and delegate printing to it. Department-scoped settings are read
 * after BOLibrary.CurrentDepartment is switched to the order's department and then restored.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Net.Sockets;
using Microsoft.Win32;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using TelreTia.Common.UIControls;
using TelreTia.Common.Editors;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Settings;
using TelreTia.Common.AppManagement;
using TelreTia.Common.DBEngine;
using TelreTia.Common.iW8Sync;

namespace Weighing_System
{
	public partial class MainForm : Content, IUICustomize
	{
		#region Method

		private void tsbScan_Click(object sender, EventArgs e)
		{
			AppLibrary.ShowSelector(Editors.BarcodeScanner);
		}

		/// <summary>
		/// The payment dialog is modal and owned by this form, so the main window stays blocked
		/// until it closes.
		/// </summary>
		private void tsbPayment_Click( object sender, EventArgs e )
		{
            CreditCardNotPresent CCPayment = new CreditCardNotPresent();
            CCPayment.ShowDialog(this);
		}

		private void tsbReports_Click( object sender, EventArgs e )
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				// Returning here still runs the finally block, so the wait cursor is reset even
				// when the user lacks full report permission.
				if( EDLibrary.GetPermission( Editors.Reports ) != Permissions.Full ) return;
				ToolStripItem item = (ToolStripItem) sender;
				// A null sender makes the cast yield null, so a direct call with no sender falls
				// through to the "tsbReports" case and opens the local reports viewer.
				if( item == null ) item = new ToolStripMenuItem { Name = "tsbReports" };
				switch( item.Name )
				{
					case "tsbReports":
						var reportsViewer = new ReportsViewer { Size = new Size( 1032, 775 ) };
						reportsViewer.Show();
						break;
					// This branch opens the reports URL in an external browser process, and it
					// does nothing beyond a warning when the URL setting is empty.
					case "tsbWebReports":
						if( AppLibrary.ReportsURL.Length > 0 )
						{
							Process pcs = new Process();
                            ProcessStartInfo psi = new ProcessStartInfo("IExplore.exe");
                            psi.WindowStyle = ProcessWindowStyle.Maximized;
							// User name and password are URL-escaped and null becomes empty, so a
							// user named "a b" is sent as "user=a%20b".
							psi.Arguments = AppLibrary.ReportsURL + "?user=" + Uri.EscapeDataString(EDLibrary.CurrentUser.Name ?? string.Empty) + "&password=" + Uri.EscapeDataString(EDLibrary.CurrentUser.Password ?? string.Empty);
							pcs.StartInfo = psi;
							pcs.Start();
						}
						else
						{
                            MessageBox.Show(Weighing_System.Properties.Resources.PleaseCheckReportsURLSettings, "Weighing System", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						break;
				}
			}
			catch( Exception ex )
			{
				// The full exception text, stack trace included, is shown, and the finally block
				// still restores the cursor.
				MessageBox.Show( ex.ToString() );
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		private void tsbSaveAllOrders_Click(object sender, EventArgs e)
		{
			EDLibrary.EditedOrdersCollections.SaveAll();
		}

		private void tsbShowCards_Click(object sender, EventArgs e)
		{
			AppLibrary.ShowSelector(Editors.CardsView);
		}

		private void tsbShowClients_Click(object sender, EventArgs e)
		{
			AppLibrary.ShowSelector(Editors.Clients);
		}

		private void tsbShowProducts_Click(object sender, EventArgs e)
		{
			AppLibrary.ShowSelector(Editors.Products);
		}

		private void tsbShowVehicles_Click(object sender, EventArgs e)
		{
			AppLibrary.ShowSelector(Editors.Vehicles);
		}

		private void tsbOrders_Click(object sender, EventArgs e)
		{
			AppLibrary.ShowSelector(Editors.SearchOrders);
		}

		/// <summary>
		/// tsbExit_Click
		/// </summary>
		private void tsbExit_Click( object sender, EventArgs e ) {
            // A cash drawer ID of zero skips the confirmation, and any exception from the dialog
            // or the reload is swallowed so the exit still goes ahead.
            if( BOLibrary.CashDrawer.ID != 0 ) {
                try {
                    CashDrawerConfirmation form = new CashDrawerConfirmation( BOLibrary.CashDrawer, 1 );
                    form.TopLevel = true;
                    form.TopMost = true;
                    form.ShowDialog();
                    BOLibrary.CashDrawer.Reload();
                    // The refreshed balance is rounded to two places and always shows two
                    // decimals, so a balance of 10.5 is displayed as "10.50".
                    lblCashMachine.Text = Math.Round( BOLibrary.CashDrawer.Balance, 2 ).ToString( "0.00" );
                }
                catch { }
            }
            // An activity record for the current user is written before the optional sync and
            // before Application.Exit, with its reference number taken from the next "Activities"
            // number for the current company.
            activity = new Activities();
            activity.UserID = EDLibrary.CurrentUser.ID;
            activity.RefNo = (int)DBAccess.GetNextRefNo( "Activities", BOLibrary.CurrentCompany );
            activity.Type = 3;
            activity.Presence = 0;
            activity.Write();
            // The sync runs only when it is enabled and before the application exits.
            if( EDLibrary.TelretiaSyncEnabled ) {
                iW8.Sync();
            }
            Application.Exit();
		}

		/// <summary>
		/// tsbHelpContents_Click
		/// </summary>
		private void tsbHelpContents_Click(object sender, EventArgs e)
		{
            Browser viewer = new Browser(Weighing_System.Properties.Resources.ICOHelp, "Help", string.Empty);
			// The help browser is shown as docked content in this form's dock manager.
			viewer.Show(dockManager);
		}

		/// <summary>
		/// reciptToolStripMenuItem_Click
		/// </summary>
		private void reciptToolStripMenuItem_Click(object sender, EventArgs e)
		{
            Browser viewer = new Browser(Weighing_System.Properties.Resources.ICOHelp, "Ticket", "Recipt");
			viewer.Show(dockManager);
		}

		private void saveOrderNoPrintToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// The flag is true only for the duration of the save call, and the finally block
				// clears it even when the save throws, so later saves are unaffected.
				m_NoPrint = true;
				// The save handler is called with null sender and arguments.
				saveOrderToolStripMenuItem_Click(null, null);
			}
			finally
			{
				m_NoPrint = false;
			}
		}

		private void tsbShowProjects_Click(object sender, EventArgs e)
		{
			AppLibrary.ShowSelector(Editors.Projects);
		}

		/// <summary>
		/// PrintCheck
		/// </summary>
		/// <param name="order"></param>
		private void PrintCheck(Order order)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;

				// When an activated OrderMediaViewer exists, it prints and the method returns at
				// once, and the finally block still resets the cursor.
				foreach(Content content in EDLibrary.MainDockManager.Contents)
					if(content.Name == "OrderMediaViewer" && content.IsActivated) 
					{
						(content as OrderMediaViewer).PrintMedia(null, null);
						return;
					}

				string tmp_path = string.Empty;
				string tmp_printerName = string.Empty;
				Department tmp_Department = BOLibrary.CurrentDepartment;
				// CurrentDepartment is switched to the order's department while the printer is
				// resolved and is restored right after.
				BOLibrary.CurrentDepartment = order.Department;
				tmp_path = Application.StartupPath + "\\Checks\\Check Ticket.mrt";
				// A per-computer "CheckPrinterName" setting takes priority, and an empty value
				// falls back to the department's CheckPrinterName.
				string pName = Convert.ToString(DBAccess.GetAppSetting("CheckPrinterName", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value);
				if(pName == string.Empty)
					pName = order.Department.CheckPrinterName;
				tmp_printerName = pName;

				BOLibrary.CurrentDepartment = tmp_Department;

                OrderTicketViewer order_view = new OrderTicketViewer();
                // The viewer is marked registered only when the purchased licence count is above
                // zero.
                order_view.Registered = (ManagerLibrary.LicenseManagerEx.Purchased > 0);
                order_view.Order = order;
                order_view.Printer = tmp_printerName;
                order_view.MustPrint = true;
                order_view.IsMediaReport = false;
                order_view.TicketTemplatePath = tmp_path;

                order_view.Icon = Weighing_System.Properties.Resources.note_view;
				// The tab title is the department running number in brackets followed by the
				// plate, for example "[15] AB12CDE".
				order_view.Text = order_view.TabText = "[" + order.DepRunningNo + "] " + order.VehicleRegNo;
				order_view.Show(EDLibrary.MainDockManager);

                // Without Shift the viewer is shown only so it prints and is then closed at once,
                // while with Shift it stays open as a preview.
                if (!m_ShiftPressed)
                { //if the shift key is not pressed we close the preview
                    order_view.Close();
                }

				if(m_ShiftPressed) //if the shift is pressed we keep the order view opened
				{
					// The flag is cleared so only this one print is previewed.
					m_ShiftPressed = false;
					return;
				}
                
                
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}		
		}

        /// <summary>
        /// PrintOrder
        /// </summary>
        /// <param name="order"></param>
        private void PrintOrder(Order order, bool b_SendEmail)
        {
            // Called from another thread, the call is marshalled to the UI thread with the order
            // and b_SendEmail, and any failure of Invoke is swallowed.
            if (this.InvokeRequired)
            {
                try
                {
                    PrintOrderCallback d = new PrintOrderCallback(PrintOrder);
                    this.Invoke(d, new object[] { order, b_SendEmail });
                }
                catch { }
            }
            else
            {
                try
                {
                    // In this branch the code runs on the UI thread, so the cursor and dock
                    // contents can be touched directly.
                    this.Cursor = Cursors.WaitCursor;

                    //verifica ca nu cumva playerul media sa fie setat in modul printare
                    foreach (Content content in EDLibrary.MainDockManager.Contents)
                        if (content.Name == "OrderMediaViewer" && content.IsActivated)
                        {
                            (content as OrderMediaViewer).PrintMedia(null, null);
                            return;
                        }

                    Department tmp_Department = BOLibrary.CurrentDepartment;
                    // Department-scoped printer and copy settings are read while CurrentDepartment
                    // is the order's department, and the previous value is restored before
                    // printing.
                    BOLibrary.CurrentDepartment = order.Department;

                    AppSetting _printerName = SetLibrary.GetAppSetting(AppSettingsItems.REC_DefaultPrinter);
                    AppSetting _recPrinterName = SetLibrary.GetAppSetting(AppSettingsItems.DM_Printer);
                    AppSetting _receiptCopies = DBAccess.GetAppSetting("TicketCopies", 1, null, order.Department, null);

                    BOLibrary.CurrentDepartment = tmp_Department;

                    // The copies value is converted on every pass, and a value of "0" runs no pass
                    // and prints nothing while the email step still runs.
                    for (int i = 1; i <= Convert.ToInt32(_receiptCopies.Value); i++)
                    {
                        try
                        {
                            // A DM_Printer value that is not in GUID format throws here, which
                            // skips the device-manager send and drops into the local print
                            // fallback below.
                            Guid terminalID = new Guid(_recPrinterName.Value);

                            //trimite comanda prin semafor la device manager
                            foreach (SocketClient client in ManagerLibrary.SocketClients.Values)
                            {
                                // Each connected client receives "<terminal id>|<order
                                // text>|PrintOrderToTerminal" followed by ManagerLibrary.EOF, and
                                // with no clients connected nothing is printed and no fallback
                                // runs.
                                client.Send(_recPrinterName.Value + "|" +
                                            order +
                                            "|PrintOrderToTerminal" +
                                            ManagerLibrary.EOF);

                                //delay between clients
                                Thread.Sleep(10);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception in the send block lands here, including one thrown by
                            // a client after earlier clients have already received the message.
                            OrderPrint printer = new OrderPrint(order);
                            if (!m_ShiftPressed)
                            {
                                printer.PrintOrder(_printerName.Value, _recPrinterName.Value);
                            }
                            else if (m_ShiftPressed)
                            {
                                // A Shift preview shows the receipt text in a docked viewer and
                                // returns, which skips the remaining copies and the email.
                                OrderReceiptViewer preview = new OrderReceiptViewer();
                                preview.TextToDisplay = printer.PrintPreviewOrder(_printerName.Value, _recPrinterName.Value);
                                preview.Icon = Weighing_System.Properties.Resources.note_view;
                                preview.Text = preview.TabText = "[" + order.DepRunningNo + "] " + order.VehicleRegNo;
                                preview.Show(EDLibrary.MainDockManager);
                                m_ShiftPressed = false;
                                return;
                            }
                        }
                    }

                    // The email is sent only when the caller asks for it and no preview is
                    // pending, and it gets the REC_DefaultPrinter setting.
                    if (b_SendEmail && !m_ShiftPressed)
                    {
                        EDLibrary.SendEmailsWithAttchamentFile(order, _printerName, string.Empty);
                    }
                }

                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Follows the same path as PrintOrder but reads the TicketPrinter2 printer, ID and
        /// copy-count settings and sends no email.
        /// </summary>
        private void SecondPrintOrder(Order order, bool b_SendEmail)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    // This marshals to SecondPrintOrder on the UI thread, so a call from a
                    // worker thread uses the second printer's settings.
                    PrintOrderCallback d = new PrintOrderCallback(SecondPrintOrder);
                    this.Invoke(d, new object[] { order, b_SendEmail });
                }
                catch { }
            }
            else
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;

                    //verifica ca nu cumva playerul media sa fie setat in modul printare
                    foreach (Content content in EDLibrary.MainDockManager.Contents)
                        if (content.Name == "OrderMediaViewer" && content.IsActivated)
                        {
                            (content as OrderMediaViewer).PrintMedia(null, null);
                            return;
                        }

                    Department tmp_Department = BOLibrary.CurrentDepartment;
                    BOLibrary.CurrentDepartment = order.Department;

                    AppSetting _printerName = SetLibrary.GetAppSetting(AppSettingsItems.TicketPrinter2);
                    AppSetting _recPrinterName = SetLibrary.GetAppSetting(AppSettingsItems.TicketPrinter2_ID);
                    // The copy count is department-scoped and defaults to 1.
                    AppSetting _receiptCopies = DBAccess.GetAppSetting("SecondPrinterTicketCopies", 1, null, order.Department, null);

                    BOLibrary.CurrentDepartment = tmp_Department;

                    for (int i = 1; i <= Convert.ToInt32(_receiptCopies.Value); i++)
                    {
                        try
                        {
                            // A value that is not a GUID throws here and sends this copy to the
                            // local print fallback.
                            Guid terminalID = new Guid(_recPrinterName.Value);

                            //trimite comanda prin semafor la device manager
                            foreach (SocketClient client in ManagerLibrary.SocketClients.Values)
                            {
                                client.Send(_recPrinterName.Value + "|" +
                                            order +
                                            "|PrintOrderToTerminal" +
                                            ManagerLibrary.EOF);

                                //delay between clients
                                Thread.Sleep(10);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The fallback prints to the second printer settings, or with Shift
                            // previews once and returns.
                            OrderPrint printer = new OrderPrint(order);
                            if (!m_ShiftPressed)
                            {
                                printer.PrintOrder(_printerName.Value, _recPrinterName.Value);
                            }
                            else if (m_ShiftPressed)
                            {
                                OrderReceiptViewer preview = new OrderReceiptViewer();
                                preview.TextToDisplay = printer.PrintPreviewOrder(_printerName.Value, _recPrinterName.Value);
                                preview.Icon = Weighing_System.Properties.Resources.note_view;
                                preview.Text = preview.TabText = "[" + order.DepRunningNo + "] " + order.VehicleRegNo;
                                preview.Show(EDLibrary.MainDockManager);
                                m_ShiftPressed = false;
                                return;
                            }
                        }
                    }
                }

                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

		private void SendEmails(Order order)
		{
            try
            {
                // Only complete orders are emailed, and any failure in this method is swallowed
                // without a message.
                if (order.Status == OrderStatuses.Complete)
                {
                    AppSetting _printerName = SetLibrary.GetAppSetting(AppSettingsItems.REC_DefaultPrinter);

                    EDLibrary.SendEmailsWithAttchamentFile(order, _printerName, string.Empty);
                }
            }
            catch (Exception)
            {}
		}

		/// <summary>
		/// PrintLabel
		/// </summary>
		/// <param name="order"></param>
		private void PrintLabel(Order order)
		{	
			try
			{
				this.Cursor = Cursors.WaitCursor;

				// Both settings are read directly for the order's department, so CurrentDepartment
				// is not switched here.
				AppSetting _status_		= DBAccess.GetAppSetting( "LabelPrintStatus",	0, null, order.Department, null );
				AppSetting _copies_	= DBAccess.GetAppSetting( "LabelCopies",	1, null, order.Department, null );
                
				// The values are compared as strings, so status "1" with copies "2" prints two
				// labels, and a copies value that is not a number makes Convert throw into the
				// message box.
				if( _status_.Value != "0" && _copies_.Value != "0" )
				{
					AppSetting _template_	= DBAccess.GetAppSetting( "LabelTemplate", string.Empty, null, order.Department, null );
					AppSetting _printerName	= DBAccess.GetAppSetting( "LabelPrinterName", string.Empty, null, order.Department, null );
                    for (int i = 1; i <= Convert.ToInt32(_copies_.Value); i++)
                    {
                        OrderPrint printer = new OrderPrint(order);
                        // Each copy builds a fresh OrderPrint and prints with the department's
                        // label template and printer.
                        printer.PrintOrder(_template_.Value, _printerName.Value);
                    }
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show( ex.Message );
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}		
		}

		/// <summary>
		/// PrintInvoice
		/// </summary>
		/// <param name="order"></param>
		private void PrintInvoice(Order order)
		{	
			try
			{
				this.Cursor = Cursors.WaitCursor;

                // Invoice settings are keyed by the computer name, not by department.
                AppSetting _status_ = DBAccess.GetAppSetting("InvoicePrintStatus", 0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                AppSetting _copies_ = DBAccess.GetAppSetting("InvoiceCopies", 1, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);

				if( _status_.Value != "0" && _copies_.Value != "0" )
				{
                    AppSetting _template_ = DBAccess.GetAppSetting("InvoiceTemplate", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                    AppSetting _printerName = DBAccess.GetAppSetting("InvoicePrinterName", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);

                    for (int i = 1; i <= Convert.ToInt32(_copies_.Value); i++)
                    {
                        OrderPrint printer = new OrderPrint(order);

                        // Without Shift each copy calls PrintOrderInStimulSoftFormat with
                        // m_CurrentOrder and the "invoice" kind.
                        if (!m_ShiftPressed)
                            PrintOrderInStimulSoftFormat(m_CurrentOrder, true, false, "invoice");
                        else if (m_ShiftPressed)
                        {
                            // With Shift the first pass opens a preview built from the invoice
                            // template and printer, then returns without printing any copy.
                            OrderMediaViewer preview = new OrderMediaViewer();
                            preview.TextToDisplay = printer.PrintPreviewOrder(_template_.Value, _printerName.Value);
                            preview.Icon = Weighing_System.Properties.Resources.note_view;
                            preview.Text = preview.TabText = "[" + order.DepRunningNo + "] " + order.VehicleRegNo;
                            preview.Show(EDLibrary.MainDockManager);
                            m_ShiftPressed = false;
                            return;
                        }
                    }
                }
			}
			catch(Exception ex)
			{
				MessageBox.Show( ex.Message );
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		private void PrintShippingNotes(Order order)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;

                // Shipping-note settings are per computer, and printing needs both a non-"0"
                // status and a non-"0" copy count.
                AppSetting _status_ = DBAccess.GetAppSetting("ShippingNotesPrintStatus", 0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                AppSetting _copies_ = DBAccess.GetAppSetting("ShippingNotesCopies", 1, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);

				if( _status_.Value != "0" && _copies_.Value != "0" )
				{
                    AppSetting _template_ = DBAccess.GetAppSetting("ShippingNotesTemplate", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                    AppSetting _printerName = DBAccess.GetAppSetting("ShippingNotesPrinterName", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);

                    // One OrderPrint is created for all passes and is used only for the Shift
                    // preview.
                    OrderPrint printer = new OrderPrint(order);
                    for (int i = 1; i <= Convert.ToInt32(_copies_.Value); i++)
                    {
                        // Without Shift each copy calls PrintOrderInStimulSoftFormat with
                        // m_CurrentOrder and the "shippingNote" kind.
                        if (!m_ShiftPressed)
                            PrintOrderInStimulSoftFormat(m_CurrentOrder, true, false, "shippingNote");
                        else if (m_ShiftPressed)
                        {
                            OrderMediaViewer preview = new OrderMediaViewer();
                            preview.TextToDisplay = printer.PrintPreviewOrder(_template_.Value, _printerName.Value);
                            preview.Icon = Weighing_System.Properties.Resources.note_view;
                            preview.Text = preview.TabText = "[" + order.DepRunningNo + "] " + order.VehicleRegNo;
                            preview.Show(EDLibrary.MainDockManager);
                            m_ShiftPressed = false;
                            return;
                        }
                    }

                }
			}
			catch(Exception ex)
			{
				MessageBox.Show( ex.Message );
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

        private void PrintDeviceManagerRecipt(Order order)
        {
            try
            {
                // Nothing is printed when device-manager printing is off or the order is still
                // open.
                if (!EDLibrary.DMPrintActivated || order.Status == OrderStatuses.Open)
                    return;

                Department tmp_Department = BOLibrary.CurrentDepartment;
                BOLibrary.CurrentDepartment = order.Department;

                AppSetting _printerName = SetLibrary.GetAppSetting(AppSettingsItems.REC_DefaultPrinter);
                AppSetting _recPrinterName = SetLibrary.GetAppSetting(AppSettingsItems.DM_Printer);
                
                BOLibrary.CurrentDepartment = tmp_Department;

                bool IsCrystalProcemat = false;
                // The route is chosen by the printer value's suffix, so "Ticket.mrt" goes to
                // PrintOrderInStimulSoftFormat and any other value goes to OrderPrint with the
                // DM_Printer value.
                if (_printerName.Value.EndsWith("mrt"))
                {
                    IsCrystalProcemat = true;
                }

                if (IsCrystalProcemat)
                {
                    // Crystal Procemat Template
                    PrintOrderInStimulSoftFormat(order, true, false, "dmrecipt");
                }
                else
                {
                    //Procemat (old) template
                    OrderPrint printer = new OrderPrint(order);
                    printer.PrintOrder(_printerName.Value, _recPrinterName.Value);
                }
            }
            catch (Exception)
            {}
        }

		#endregion

		private void storagesToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			// The click is forwarded with null sender and arguments.
			storagesToolStripMenuItem_Click(null, null);
		}

		private void printShippingNotesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// With no current order the click does nothing.
			if(m_CurrentOrder == null)
				return;
            
            bool IsCrystalProcemat = false;
            // The per-computer shipping-notes template decides the route, and a value ending in
            // "mrt" goes straight to PrintOrderInStimulSoftFormat.
            AppSetting _template_ = DBAccess.GetAppSetting("ShippingNotesTemplate", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
            if (_template_.Value.EndsWith("mrt"))
            {
                IsCrystalProcemat = true;
            }

			// Only complete orders print, and any other status does nothing.
			switch(m_CurrentOrder.Status)
			{
				case OrderStatuses.Complete:
                    if (IsCrystalProcemat)
                    {
                        PrintOrderInStimulSoftFormat(m_CurrentOrder, true, false, "shippingNote");
                    }
                    else
                    {
                        // PrintShippingNotes still checks the status and copy settings, so this
                        // call can print nothing.
                        PrintShippingNotes(m_CurrentOrder);
                    }
					break;
			}
		}
    }
}
