/*
 * Handles the main form's socket traffic, camera capture requests, scheduled e-mail and the
 * enabling of order-related toolbar and menu items. Socket messages are pipe-separated strings
 * ending in ManagerLibrary.EOF. SocketClient_DataReceived sends "WeighingComplete" messages to
 * DoWeighingCompleted, which refreshes the order views and prints or mails the receipt. It sends
 * "BatchComplete" messages to DoRemoteOrderDone, which ends the linked remote order. Both handlers
 * marshal themselves onto the UI thread with Invoke. Changes to the edited-order collection and to
 * the active dock document feed EditedOrdersCollections_ActiveOrderChanged, which stores
 * m_CurrentOrder, sets per-order command states and can switch the current company and department.
 */
namespace Weighing_System
{
	using System;
	using System.Web;
	using System.Xml.Serialization;
	using System.Web.Services;
	using System.IO.Ports;
	using System.Drawing;
	using System.Linq;
	using System.Data;
	using System.Data.SqlClient;
	using System.Windows.Forms;
	using System.Net.Mail;

	using TelreTia.Common.Editors;
	using TelreTia.Common.UIControls;
	using TelreTia.Common.BusinessObjects;
	using TelreTia.Common.DBEngine;
	using TelreTia.Common.DDL;

	using TelreTia.Common.AppManagement;
	using TelreTia.Common.Scanners;

	using TelreTia.Common.Replication;

	using TelreTia.Common.Localization;

	using TelreTia.Common.UIControls.Helpers;
	using TelreTia.Common.Settings;
	using TelreTia.Common.CompetitorImport;
	using TelreTia.Common.RemoteOrders;


	using TelreTia.Devices;
	using TelreTia.Devices.Common;
	using TelreTia.Devices.Controller; 

	
	public partial class MainForm : Content, IUICustomize
	{		
		/// <summary>
		/// Takes a photo for each of the camera's four targets whose Guid text equals message[0].
		/// The targets are checked one by one, so every match gets its own capture and reply. The
		/// reply echoes fields 0 to 2, adds the saved file name and the "PictureAquired" tag, and
		/// ends with EOF. Nothing is sent if the camera is not started. Needs at least three
		/// message fields.
		/// </summary>
		private void DoAquirePictureAction(TelreTia.Devices.Camera controller, String[] message)
		{
			if(controller.IsStarted)
			{
               if ((controller.Target1 != null)&&(controller.Target1.Guid.ToString() == message[0]))
               {
                   String fileName = controller.AquirePhotoAndSave(1);
                   ManagerLibrary.SocketServer.Send(message[0] + "|" + message[1] + "|" + message[2] + "|" + fileName + "|" + "PictureAquired" + ManagerLibrary.EOF);
               }
               if ((controller.Target2 != null) && (controller.Target2.Guid.ToString() == message[0]))
               {
                   String fileName = controller.AquirePhotoAndSave(2);
                   ManagerLibrary.SocketServer.Send(message[0] + "|" + message[1] + "|" + message[2] + "|" + fileName + "|" + "PictureAquired" + ManagerLibrary.EOF);
               }
               if ((controller.Target3 != null) && (controller.Target3.Guid.ToString() == message[0]))
               {
                   String fileName = controller.AquirePhotoAndSave(3);
                   ManagerLibrary.SocketServer.Send(message[0] + "|" + message[1] + "|" + message[2] + "|" + fileName + "|" + "PictureAquired" + ManagerLibrary.EOF);
               }
               if ((controller.Target4 != null) && (controller.Target4.Guid.ToString() == message[0]))
               {
                   String fileName = controller.AquirePhotoAndSave(4);
                   ManagerLibrary.SocketServer.Send(message[0] + "|" + message[1] + "|" + message[2] + "|" + fileName + "|" + "PictureAquired" + ManagerLibrary.EOF);
               }
			}
		}

        /// <summary>
        /// Works like DoAquirePictureAction, but passes message[3] to AquirePhotoAndSave and
        /// replies with the "PictureAquiredTablet" tag, so the message needs at least four fields.
        /// </summary>
        private void DoAquirePictureActionTablet(TelreTia.Devices.Camera controller, String[] message)
        {
            if (controller.IsStarted)
            {
                if ((controller.Target1 != null) && (controller.Target1.Guid.ToString() == message[0]))
                {
                    String fileName = controller.AquirePhotoAndSave(1, message[3]);
                    ManagerLibrary.SocketServer.Send(message[0] + "|" + message[1] + "|" + message[2] + "|" + fileName + "|" + "PictureAquiredTablet" + ManagerLibrary.EOF);
                }
                if ((controller.Target2 != null) && (controller.Target2.Guid.ToString() == message[0]))
                {
                    String fileName = controller.AquirePhotoAndSave(2, message[3]);
                    ManagerLibrary.SocketServer.Send(message[0] + "|" + message[1] + "|" + message[2] + "|" + fileName + "|" + "PictureAquiredTablet" + ManagerLibrary.EOF);
                }
                if ((controller.Target3 != null) && (controller.Target3.Guid.ToString() == message[0]))
                {
                    String fileName = controller.AquirePhotoAndSave(3, message[3]);
                    ManagerLibrary.SocketServer.Send(message[0] + "|" + message[1] + "|" + message[2] + "|" + fileName + "|" + "PictureAquiredTablet" + ManagerLibrary.EOF);
                }
                if ((controller.Target4 != null) && (controller.Target4.Guid.ToString() == message[0]))
                {
                    String fileName = controller.AquirePhotoAndSave(4, message[3]);
                    ManagerLibrary.SocketServer.Send(message[0] + "|" + message[1] + "|" + message[2] + "|" + fileName + "|" + "PictureAquiredTablet" + ManagerLibrary.EOF);
                }
            }
        }

        /// <summary>
        /// Runs the daily ticket e-mail only when the receipt, daily and department e-mail flags
        /// are all set.
        /// </summary>
        private void CheckTimeAndEmail(object obj)
        {
            if ((EDLibrary.SendReceiptByEmail) && (EDLibrary.SendDailyEmail) && (EDLibrary.SendEmailToDepartament))
            {
                m_CurrentDateTime = DateTime.Now;
                m_CurrentDate = DateTime.Now;
                // The send time is today's date plus the configured hour text, so the span below
                // stays under a day in size.
                m_EmailDateTime = DateTime.Parse(m_CurrentDateTime.ToShortDateString() + " " + EDLibrary.HourToSendEmail );
                TimeSpan sinceSendTime = new TimeSpan();
                sinceSendTime = m_CurrentDateTime - m_EmailDateTime;
                // Only the minute and hour components are compared. With HourToSendEmail at 14:00,
                // a call at 14:01:30 gives a span of 1 min 30 s and sends; a call at 14:00:40 or
                // 14:02:00 does not. Every call made while the clock is in that window takes this
                // branch.
                if ((sinceSendTime.Minutes  == 1 ) && ( sinceSendTime.Hours == 0))
                {

                    OrderTicketEmail orderEmail = new OrderTicketEmail();
                    orderEmail.LastDateEmail = EDLibrary.LastDateSent;
                    // Each run is told to put at most 100 tickets in one e-mail, counting from the
                    // stored last-sent date.
                    orderEmail.MaxTicketsPerEmail = 100;
                    orderEmail.SendEmail();
                    orderEmail.Dispose();
                    MessageBox.Show(m_EmailDateTime + " scheduled email process is finished.");
                    // The new send time is stored only after SendEmail returns and the message box
                    // is closed.
                    EDLibrary.LastDateSent = DateTime.Now;
                }
            }
        }

        private void ShowTabs()
        {
            tsbPayment.Visible = false;
        }
		
		/// <summary>
		/// Order matters: the scales form drops its sockets before the shared sockets are set up
		/// again with this form's handler, and only then re-attaches its own.
		/// </summary>
		protected internal void InitializeSockets()
		{
			m_ScalesForm.DeInitializeSockets();

			AppLibrary.InitializeSockets(new SocketMessageEventHandler(SocketClient_DataReceived));

			m_ScalesForm.InitializeSockets();
		}

		/// <summary>
		/// Dispatches on the message prefix and needs the EOF marker at the end, so partial
		/// messages are ignored.
		/// </summary>
		private void SocketClient_DataReceived(Object sender, SocketMessageEventArgs e)
		{
			if (e.Message.StartsWith("WeighingComplete") && e.Message.EndsWith(ManagerLibrary.EOF))
				DoWeighingCompleted(e.Message);

			if (e.Message.StartsWith("BatchComplete") && e.Message.EndsWith(ManagerLibrary.EOF))
				DoRemoteOrderDone(e.Message);
		}

		// Print order and end order
		private void DoWeighingCompleted(string message)
		{
            // Socket events arrive off the UI thread, so the call re-enters itself through Invoke
            // before it touches any controls.
            if (InvokeRequired)
            {
                DoWeighingCompletedCallback d = new DoWeighingCompletedCallback(DoWeighingCompleted);

                Invoke(d, new object[] { message });
            }
            else
            {
                try
                {
                    string[] messages = message.Split('|');

                    int orderId = 0;

                    try
                    {
                        // messages[1] holds the order ID. EOF is removed because the ID is the
                        // last field in a two-field message. If parsing fails, orderId stays 0.
                        orderId = System.Convert.ToInt32(messages[1].Replace(ManagerLibrary.EOF, string.Empty));
                    }
                    catch { }

                    // The refresh runs before the NORECEIPT check, so order views update even when
                    // no receipt is printed.
                    RefreshOrderList(orderId);

                    // GetUpperBound greater than 2 needs four or more fields.
                    // "WeighingComplete|12|NORECEIPT|x" skips printing, but in a three-field
                    // message field 2 still carries EOF, so the test fails.
                    if ((messages.GetUpperBound(0) > 2) && (messages[2] == "NORECEIPT"))
                    {                      
                        return;
                    }

                    try
                    {                      
                        // Turns the object cache off so the order is read fresh from the database.
                        // The finally block turns it back on.
                        DBAccess.UseCachedObjects = false;
                        Order order = new Order();
                        order.Read(orderId);

                        // Receipts and reports are produced only for orders in the LastWeight
                        // status.
                        if (order.Status == OrderStatuses.LastWeight)
                        {
                            Department oldDept = BOLibrary.CurrentDepartment;
                            // The current department is swapped to the order's department while
                            // the printer settings are read, so they come from that department. It
                            // is restored before any printing.
                            BOLibrary.CurrentDepartment = order.Department;

                            AppSetting asPrinterWindows = TelreTia.Common.Settings.SetLibrary.GetAppSetting(AppSettingsItems.ReceiptPrinterName);
                            AppSetting asPrinterDM = TelreTia.Common.Settings.SetLibrary.GetAppSetting(AppSettingsItems.ReceiptPrinterNameDM);
                            AppSetting asSend = DBAccess.GetAppSetting("SendMail", false, null, order.Department, null);
                            
                            // Return department to correct Department
                            BOLibrary.CurrentDepartment = oldDept;

                            // A DM printer setting that ends in "mrt" selects the StimulSoft path.
                            // That path gets the DM flag, the department's SendMail value and the
                            // "dmrecipt" name; e-mail goes through that call instead of
                            // SendEmails.
                            bool useDevMode = asPrinterDM.Value.EndsWith("mrt");

                            if (useDevMode)
                                PrintOrderInStimulSoftFormat(order, EDLibrary.DMPrintActivated, Convert.ToBoolean(asSend.Value), "dmrecipt");
                            else
                            {
                                if (EDLibrary.DMPrintActivated)
                                {
                                    OrderPrint orderPrint = new OrderPrint(order);
                                    orderPrint.PrintOrder(asPrinterDM.Value, asPrinterWindows.Value);
                                }

                                SendEmails(order);
                            }

                            // The FDLE report is printed on either path when enabled.
                            if (EDLibrary.PrintFDLEReport)
                                PrintFDLEReport(order);
                        }
                    }
                    finally
                    {
                        DBAccess.UseCachedObjects = true;
                    }
                }
                catch (Exception)
                {
                }
            }
		}

		// Set batch as delivered and end order
		private void DoRemoteOrderDone(string message)
		{
            // Marshals itself onto the UI thread in the same way as DoWeighingCompleted.
            if (InvokeRequired)
            {
                DoRemoteOrderDoneCallback d = new DoRemoteOrderDoneCallback(DoRemoteOrderDone);

                Invoke(d, new object[] { message });
            }
            else
            {
                Order order = new Order();

                try
                {
                    string[] messages = message.Split('|');

                    // Any parse, read or remote-order failure in this block is swallowed by the
                    // empty catch, and control moves on to the external order refresh.
                    int orderID = Convert.ToInt32(messages[1]);

                    order.Read(orderID);

                    // Orders weighed by another user are ignored. This return also skips the
                    // external order refresh below.
                    if (order.User.ID != EDLibrary.CurrentUser.ID)
                        return;

                    // For legacy Sitos exports
                    if (EDLibrary.CurrentRemoteOrder != null && EDLibrary.CurrentRemoteOrder is RemoteOrderSitos && order.ExternalOrder.IsNew)
                        EDLibrary.CurrentRemoteOrder.EndWeighing(order);

                    // For a linked external order, the EndWeighing result sets its processed
                    // state, which is then written. A new, unlinked external order can instead
                    // trigger a print. This else-if also runs after the legacy Sitos call above,
                    // because it tests the same IsNew condition.
                    if (EDLibrary.CurrentRemoteOrder != null && !order.ExternalOrder.IsNew)
                    {
                        if (EDLibrary.CurrentRemoteOrder.EndWeighing(order))
                            order.ExternalOrder.Processed = ProcessStates.Processed;
                        else
                            order.ExternalOrder.Processed = ProcessStates.ProcessedWithException;

                        order.ExternalOrder.Write();
                    }
                    else if (EDLibrary.CurrentRemoteOrder != null && order.ExternalOrder.IsNew)
                    {
                        AppSetting asPrint = TelreTia.Common.Settings.SetLibrary.GetAppSetting(AppSettingsItems.PrintAfterEndOrderCheckSitos);

                        // Prints only when the PrintAfterEndOrderCheckSitos setting is exactly 1.
                        if (Convert.ToInt32(asPrint.Value) == 1)
                            PrintOrder(order, true);
                    }
                }
                catch (System.Exception)
                {
                }

                try
                {
                    // Refreshes the external order list after every order owned by this user, even
                    // when the block above failed.
                    AppLibrary.RefreshExternalOrderList();
                }
                catch (Exception)
                {
                }
            }
		}

		internal void RefreshOrderList(int orderID)
		{
			// Checks the dock manager's thread, then marshals through this form. Any failure of
			// the marshalled call is swallowed.
			if (EDLibrary.MainDockManager.InvokeRequired)
			{
				try
				{
					RefreshUICallback d = new RefreshUICallback(RefreshOrderList);

					Invoke(d, new object[] { orderID });
				}
				catch
				{}
			}
			else
			{
				// The active control is saved first, because refreshing the selectors moves focus
				// to their top rows.
				Control activeControl = this.ActiveControl;

				// Every docked content is cast to Content. Only its direct child controls are
				// searched for order-view selectors.
				foreach (IDockContent content in EDLibrary.MainDockManager.Contents)
				{
					Content ct = (Content)content;

					foreach (Control ctAux in ct.Controls)
					{
						if (ctAux is SelectorControl && ((SelectorControl)ctAux).ObjectType == Editors.OrdersView)
						{
							((SelectorControl)ctAux).RefreshFindObjects();
							((SelectorControl)ctAux).SetFocusOnTop();
						}
					}
				}

				try
				{
					// Focus goes back to the saved control. A DockPane gets focus on the first
					// control of its third child. Anything else reactivates its form. Failures,
					// such as a null active control, are ignored.
					if (activeControl is DockPane)
					{
						activeControl.Focus();
						activeControl.Controls[2].Controls[0].Select();
					}
					else
						(activeControl.FindForm() as Content).Activate();
				}
				catch
				{
				}

				int i;

				// Closes every open editor whose edited order has the refreshed ID, so a completed
				// order is not left open for editing.
				for (i = 0; i < EDLibrary.EditedOrdersCollections.Count; i++)
				{
					MainOrderEditor orderEditor = EDLibrary.EditedOrdersCollections[i];
					
					if (orderEditor.EditedOrder.ID == orderID)
						orderEditor.ContentEditor.Close();
				}
			}
		}		
		
		/// <summary>
		/// Escape opens the Order selector only when no orders are being edited. Together with
		/// KeyDown, this keeps m_ShiftPressed true while Shift is held down.
		/// </summary>
		private void MainForm_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				if (EDLibrary.EditedOrdersCollections.Count == 0)
					AppLibrary.ShowSelector(Editors.Order);

                return;
			}
			else if (e.KeyCode == Keys.ShiftKey)
				m_ShiftPressed = false;
		}

		private void MainForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.ShiftKey)
				m_ShiftPressed = true;
		}

		private void EditedOrdersCollections_OrdersCountChanged(object sender, EventArgs e)
		{		
			// sender must be the MainOrderEditorCollection. With no edited orders, all the close,
			// save, open and finish commands are disabled.
			bool dataExists = ((MainOrderEditorCollection)sender).Count > 0;
			
			tsbCloseAll.Enabled = 
			closeAllOrdersToolStripMenuItem.Enabled = 
			toolStripSeparatorOrdersList.Visible =  dataExists;
			
			tsbSaveAllOrders.Enabled =
            saveAllOrdersToolStripMenuItem.Enabled =
            unfinishOrderToolStripMenuItem.Enabled =
			tsbOpenOrder.Enabled = 
			finishOrderToolStripMenuItem.Enabled =				
			tsbCloseOrder.Enabled =
            saveAndPrintOrderToolStripMenuItem.Enabled =
            saveOrderToolStripMenuItem.Enabled =			
			tsbSaveOrder.Enabled = dataExists;
            
			MainOrderEditor orderEditor = (sender as MainOrderEditorCollection).GetActiveOrderEditor;

			// == binds tighter than |, and | tighter than &&. So the value is dataExists, a
			// non-null editor, and either LastWeight status or an active label printer.
			// LabelPrinterActivated runs only when the editor is not null.
			tsbPrintOrder.Enabled = printOrderToolStripMenuItem.Enabled = dataExists && orderEditor != null && orderEditor.EditedOrder.Status == (OrderStatuses.LastWeight) | LabelPrinterActivated(orderEditor.EditedOrder);
            printInvoiceToolStripMenuItem.Enabled = EDLibrary.InvoicePrinterActivated;
            printShippingNotesToolStripMenuItem.Enabled = EDLibrary.ShippingNotesPrinterActivated;
            // Per-order states are then refined for the active editor's order.
            if (orderEditor != null)
                EditedOrdersCollections_ActiveOrderChanged(orderEditor.EditedOrder, null);
		}
		
		private void dockManager_ActiveDocumentChanged(object sender, EventArgs e)
		{
			// Assumes the first control on the active document's form is an OrderEditorControlEx.
			// Any other document, or none, throws and is ignored, and m_CurrentOrder keeps its
			// previous value.
			try
			{
				(dockManager.ActiveDocument.DockHandler.Form.Controls[0] as OrderEditorControlEx).SetFocus();
				EditedOrdersCollections_ActiveOrderChanged((dockManager.ActiveDocument.DockHandler.Form.Controls[0] as OrderEditorControlEx).EditedObject, new System.EventArgs());
			}
			catch
			{
			}

			// When the media viewer is active, printing stays possible but every save, close,
			// finish and reopen command is turned off.
			if (ExistMediaViewerActive)
			{
				tsbPrintOrder.Enabled = printOrderToolStripMenuItem.Enabled = true;
				tsbSaveOrder.Enabled = saveOrderToolStripMenuItem.Enabled =
				saveAndPrintOrderToolStripMenuItem.Enabled = 
				tsbCloseOrder.Enabled = finishOrderToolStripMenuItem.Enabled =
				saveAndPrintOrderToolStripMenuItem.Enabled = 
				tsbOpenOrder.Enabled = unfinishOrderToolStripMenuItem.Enabled = false;
			}

            if (dockManager.ActiveDocument == null)
            {
                tsbPrintOrder.Enabled = printOrderToolStripMenuItem.Enabled = false;
                // In the CSI_WeighingSystem application, the close button goes back to its Status
                // look when no document is open.
                if (EDLibrary.CurrentApplication == TelreTiaApplications.CSI_WeighingSystem)
                {
                    tsbCloseOrder.Image = global::Weighing_System.Properties.Resources._031;
                    tsbCloseOrder.Text = "Status";
                    tsbCloseOrder.ToolTipText = "Ticket Status (F4)";
                }
            }

			// The e-mail, SMS and media items read m_CurrentOrder, which the call above has just
			// updated. They need a LastWeight order plus the matching global flag. The media
			// e-mail item also needs the order to have media.
			tsbPrintOrderAndSendEmail.Enabled = printOrderAndSendEmailToolStripMenuItem.Enabled =
			sendReceiptByEmailToolStripMenuItem.Enabled =
			sendReceiptByEmailToolStripMenuItem1.Enabled = (m_CurrentOrder != null && m_CurrentOrder.Status == OrderStatuses.LastWeight && EDLibrary.SendReceiptByEmail);

            sendReceiptBySMSToolStripMenuItem.Enabled =
            sendReceiptBySMSToolStripMenuItem1.Enabled = (m_CurrentOrder != null && m_CurrentOrder.Status == OrderStatuses.LastWeight && EDLibrary.SendReceiptBySMS);

            sendMediaByEmailToolStripMenuItem.Enabled =
            sendMediaByEmailToolStripMenuItem1.Enabled = (m_CurrentOrder != null && m_CurrentOrder.Status == OrderStatuses.LastWeight && EDLibrary.SendReceiptByEmail && m_CurrentOrder.HasMedia);

			viewMediaToolStripMenuItem.Enabled = (m_CurrentOrder != null && m_CurrentOrder.HasMedia);
		}

		private void EditedOrdersCollections_ActiveOrderChanged(object sender, EventArgs e)
		{
			// A sender that is not an Order leaves m_CurrentOrder null and all command states
			// unchanged.
			m_CurrentOrder = sender as Order;

			if (m_CurrentOrder == null)
				return;

			tsbOpenOrder.Enabled = unfinishOrderToolStripMenuItem.Enabled = m_CurrentOrder.IsValidToUnCloseUSA;

			tsbSaveOrder.Enabled = saveOrderToolStripMenuItem.Enabled = saveAndPrintOrderToolStripMenuItem.Enabled = m_CurrentOrder.IsDirty;

            if (EDLibrary.CurrentApplication == TelreTiaApplications.CSI_WeighingSystem)
            {
                // In CSI_WeighingSystem the close button has three states. It is an enabled Status
                // button for CheckIn or FirstWeight orders that cannot be closed. It is Finish
                // when the order can be closed, enabled only if the user may finish tickets.
                // Otherwise it is a disabled Status button.
                if (!m_CurrentOrder.IsValidToClose && (m_CurrentOrder.Status == OrderStatuses.CheckIn || m_CurrentOrder.Status == OrderStatuses.FirstWeight))
                {
                    tsbCloseOrder.Enabled = true;
                    tsbCloseOrder.Text = "Status";
                    tsbCloseOrder.Image = global::Weighing_System.Properties.Resources._031;
                    tsbCloseOrder.ToolTipText = "Ticket Status (F4)";
                }
                else if (m_CurrentOrder.IsValidToClose)
                    {
                        if (EDLibrary.CurrentUser.AllowUserToFinishTickets == true)
                        {
                            tsbCloseOrder.Enabled = true;
                            finishOrderToolStripMenuItem.Enabled = true;
                            tsbCloseOrder.ToolTipText = "Finish Ticket (F4)";
                        }
                        else
                        {
                            tsbCloseOrder.Enabled = false;
                            finishOrderToolStripMenuItem.Enabled = false;
                            tsbCloseOrder.ToolTipText = "Unable to finsih ticket due to security settings.";
                        }
                        tsbCloseOrder.Text = "Finish";
                        tsbCloseOrder.Image = global::Weighing_System.Properties.Resources._030;
                    }
                    else
                    {
                        tsbCloseOrder.Enabled = false;
                        tsbCloseOrder.Text = "Status";
                        tsbCloseOrder.Image = global::Weighing_System.Properties.Resources._031;
                        tsbCloseOrder.ToolTipText = "Ticket Status (F4)";
                    }

            }
            else
                tsbCloseOrder.Enabled = finishOrderToolStripMenuItem.Enabled = m_CurrentOrder.IsValidToClose;

			// Save-all depends on every edited order, not just the current one.
			tsbSaveAllOrders.Enabled = saveAllOrdersToolStripMenuItem.Enabled = EDLibrary.EditedOrdersCollections.HasDirtyObjects;

			tsbPrintOrder.Enabled = 
			printOrderToolStripMenuItem.Enabled =  m_CurrentOrder.Status == OrderStatuses.LastWeight | LabelPrinterActivated(m_CurrentOrder);

            // Check reprint needs user permission, a department that uses print checks, and a
            // LastWeight order that is not deleted and has a check issued date.
            if (EDLibrary.CurrentUser.AllowUserToReprintChecks && BOLibrary.CurrentDepartment.UsePrintChecks && m_CurrentOrder.Status == OrderStatuses.LastWeight && !m_CurrentOrder.IsDeleted && m_CurrentOrder.CheckIssuedDate != DateTime.MinValue)
                printCheckToolStripMenuItem.Enabled = true;
            else
                printCheckToolStripMenuItem.Enabled = false;

			// This sets the final state of both reopen items. It needs a LastWeight order with no
			// check issued and a user whose profile name is Administrators.
			unfinishOrderToolStripMenuItem.Enabled = tsbOpenOrder.Enabled =  m_CurrentOrder.Status == OrderStatuses.LastWeight
                 && m_CurrentOrder.CheckIssuedDate == DateTime.MinValue
                && EDLibrary.CurrentUser.Profile.Name == "Administrators";

			try
            { 
				// Opening an order from another department switches the current company and
				// department to the order's.
				if (m_CurrentOrder.Department.ID != BOLibrary.CurrentDepartment.ID)
				{
					DBAccess.UseCachedAppSettings = true;
					// The combo handlers are detached while the combos reload, so LoadCombos and
					// SetCurrentDepartment do not start a second department change. They are
					// attached again afterwards.
					cmbCompany.SelectedIndexChanged -= new EventHandler(cmbCompany_SelectedValueChanged);
					cmbDepartment.SelectedIndexChanged -= new EventHandler(cmbDepartment_SelectedValueChanged);

					AppLibrary.CurrentCompany = m_CurrentOrder.Department.Company;
					AppLibrary.CurrentDepartment = m_CurrentOrder.Department;
					LoadCombos();
					SetCurrentDepartment();

					if (EDLibrary.EditedOrdersCollections.GetActiveOrderEditor != null)
						EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditorControl.RefreshObjectOnNewDepartment();
					
					cmbCompany.SelectedIndexChanged += new EventHandler(cmbCompany_SelectedValueChanged);
					cmbDepartment.SelectedIndexChanged += new EventHandler(cmbDepartment_SelectedValueChanged);

					// The user is told about the department switch, and then focus goes back to
					// the active editor.
					EditedOrdersCollections_ShowMessage(this, new TelreTia.Common.Editors.MessageEventArgs("Your current department has been changed!", 5000));

					if (EDLibrary.EditedOrdersCollections.GetActiveOrderEditor != null)
						EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditorControl.Focus();
				}
			}
			finally
			{
				// Cached app settings stay on only for the department switch. They are turned off
				// here even if the switch throws.
				DBAccess.UseCachedAppSettings = false;
			}

            // Security-based command states are applied last, after all the per-order states
            // above.
            UpdateSecurity();
		}
	}
}
