/*
 * Brings the order editor in line with the vehicle now set on m_Order. VehicleChanged first makes
 * sure the line lists have a line, then looks for another open ticket on the same vehicle and may
 * switch editing to it, put it on hold, or undo the vehicle choice. If editing stays on this
 * order, it resets tare, copies parties and product from a vehicle card or the vehicle's last
 * weighing, fills client, supplier or haulier from the vehicle owner, and refreshes transport
 * zone, project, delivery date and dependent editors. m_DoNotCheckProjectLimit is raised at the
 * start and lowered near the end. OrderHazardousWaste_EUWasteCodeChanged separately refreshes the
 * line list's products.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects.PaymentProcessor;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using TelreTia.Common.RemoteOrders;

namespace TelreTia.Common.Editors
{
   public partial class OrderEditorControlEx : EditorControl, IUICustomize
   {
      /// <summary>
      /// Runs top to bottom with several early returns. Each branch that hands control to another
      /// ticket or clears the vehicle stops before any data is copied into this order.
      /// </summary>
      private void VehicleChanged()
      {
         // The flag stays raised through the reuse and owner steps below. It is lowered in the
         // customer branches just before CustomerChanged and again at the end.
         m_DoNotCheckProjectLimit = true;

         // With no line list editor of any kind on the form, nothing else in the method runs.
         if (m_EDT_OrderLinesList == null & m_EDT_OrderLinesListScrap == null & m_EDT_OrderLinesListEx == null & m_EDT_OrderLinesListEx2 == null) return;

         // Each present list gets a blank line only when the order has no non-deleted lines. The
         // count is read again before each list, so whether a later list also adds a line depends
         // on whether the earlier call changed m_Order.Lines.
         if (m_EDT_OrderLinesList != null && m_Order.Lines.CountNotDeleted == 0)
            m_EDT_OrderLinesList.AddNewOrderLine(false);

         if (m_EDT_OrderLinesListScrap != null && m_Order.Lines.CountNotDeleted == 0)
            m_EDT_OrderLinesListScrap.AddNewOrderLine(false);

         if (m_EDT_OrderLinesListEx != null && m_Order.Lines.CountNotDeleted == 0)
            m_EDT_OrderLinesListEx.AddNewOrderLine(false);

         if (m_EDT_OrderLinesListEx2 != null && m_Order.Lines.CountNotDeleted == 0)
            m_EDT_OrderLinesListEx2.AddNewOrderLine(false);

         // The zone field is reachable by Tab only when the vehicle's group is marked Transport.
         if (m_EDT_OrderTransportZone != null)
            m_EDT_OrderTransportZone.TabStop = m_EDT_OrderTransportZone != null && m_Order.Vehicle.VehicleGroup.Transport;

         // Unless several open tickets per vehicle are allowed, another ticket for this vehicle
         // that is not status 2 and not status 10 takes over the flow.
         if (!EDLibrary.AllowMultipleOpenTicketsForVehicle)
         {
            var ords = new GenericCollection("Orders");
            // The criteria text is built by concatenation. For vehicle ID 15 on an unsaved order
            // with ID 0 it ends in "VehicleID = 15 AND ID <> 0".
            ords.Criteria = "Status <> 2 AND Status <> 10 AND VehicleID = " + m_Order.Vehicle.ID + " AND ID <> " + m_Order.ID;

            if (EDLibrary.IgnoreOnHoldWeighings)
               ords.Criteria += " AND Status <> 10";

            ords.ReadCollection();

            // Only the first returned order is considered. An order already on hold does not take
            // over the flow.
            if (ords.Count > 0 && m_Order.ID != (ords[0] as Order).ID && !((ords[0] as Order).Status == OrderStatuses.OnHold))
            {
               // The plain warning is shown only for an order that already has an ID.
               if (m_Order.ID != 0)
                  MessageBox.Show(Properties.Resources.AnotherWeighingInProgress, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

               // When the other ticket belongs to a different department, the user chooses. Yes
               // puts that ticket on hold and carries on here. No opens that ticket instead.
               // Cancel undoes the vehicle choice.
               if ((ords[0] as Order).Department.ID != m_Order.Department.ID)
               {
                  //Put another weighing But From another Department On Hold And continue here

                  var str = Properties.Resources.AnotherWeighingInProgressPutOnHold;

                  // The message is filled with the other ticket's department running number and
                  // its department. Button2 (No) is the default answer.
                  var dlgResult =
                  MessageBox.Show(
                     string.Format(str,
                                   (ords[0] as Order).DepRunningNo,
                                   (ords[0] as Order).Department),
                                   Properties.Resources.Warning,
                                   MessageBoxButtons.YesNoCancel,
                                   MessageBoxIcon.Question,
                                   MessageBoxDefaultButton.Button2);


                  // Writing the other order with OnHold status stores the hold right away.
                  // Execution then falls through to the rest of the method for this order.
                  if (dlgResult == DialogResult.Yes)
                  {
                     (ords[0] as Order).Status = OrderStatuses.OnHold;
                     (ords[0] as Order).Write();
                  }
                  else if (dlgResult == DialogResult.No)
                  {
                     // EditOrder receives both the current and the other order. Returning here
                     // skips all copying into m_Order.
                     EDLibrary.EditedOrdersCollections.EditOrder(m_Order, ords[0] as Order);
                     return;
                  }
                  else
                  {
                     // The vehicle is cleared and the vehicle editor is rebound so it shows the
                     // empty value.
                     m_Order.Vehicle = null;

                     m_EDT_OrderVehicle.Order = m_Order;

                     // Shift+Tab moves focus one control back, toward the vehicle field.
                     SendKeys.Send("+{TAB}");

                     return;
                  }
               }
               else
               {
                  // In the same department, PandaPC asks before switching. Every other application
                  // switches to the other ticket without asking.
                  if (BOLibrary.CurrentApplication == TelreTiaApps.PandaPC)
                  {
                     //   #806: PandaPC to Work Like TelreTia Weighing Machine Software: When there is another advice for the Same vehicle, The open advice is selected for display.

                     var dlgResult =
                     MessageBox.Show(
                        Properties.Resources.AnotherWeighingInProgress + "\nDepartment: " + (ords[0] as Order).Department.Name +
                        "\nTicket: " + (ords[0] as Order).DepRunningNo.ToString() + "\n\nSwitch to this ticket without saving?",
                         Properties.Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

                     if (dlgResult == DialogResult.Yes)
                     {
                        EDLibrary.EditedOrdersCollections.EditOrder(m_Order, ords[0] as Order);
                     }
                     else
                     {
                        // Declining the switch leaves this order open and resets the vehicle
                        // editor.
                        m_EDT_OrderVehicle.ClearForm(); //Just reset the order
                     }
                  }
                  else
                     EDLibrary.EditedOrdersCollections.EditOrder(m_Order, ords[0] as Order);

                  // Every same-department case ends here, so this order is left untouched.
                  return;
               }
            }
         }

         // The weighing system keeps existing tare. Other applications clear tare in the main and
         // Ex line lists when the vehicle weight is an existing record.
         if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
         {
         }
         else
         {
            if (!m_Order.VehicleWeight.IsNew)
            {
               if (m_EDT_OrderLinesList != null)
                  m_EDT_OrderLinesList.ClearTara();

               if (m_EDT_OrderLinesListEx != null)
                  m_EDT_OrderLinesListEx.ClearTara();
            }
         }

         // Tare is set again only after the optional clearing above, so the new vehicle's tare is
         // not wiped.
         SetTareWeight();

         //'Load Data From Last Weighing that used the same vehicle
         var lastOrder = new Order();
         // Holds the card read from the vehicle editor, or stays null. It is passed on to
         // ReUseDataFromLastWeighing together with lastOrder.
         Card vCard = null;

         //Card support for vehicles
         if (m_EDT_OrderVehicle.Card != null)
         //Vehicle card
         {
            vCard = m_EDT_OrderVehicle.Card;

            // A card tied to another department moves the order into that department. The
            // department-changed handler then runs and focus goes to the customer field.
            if (!vCard.Department.IsNew && vCard.Department.ID != m_Order.Department.ID)
            {
               m_Order.Department = vCard.Department;
               Editors_DepartmentChanged(null, null);
               SetFocusOnCustomer();
            }

            lastOrder.Client = vCard.Client;
            lastOrder.Supplier = vCard.Supplier;

            lastOrder.Haulier = vCard.Haulier;

            lastOrder.Project = vCard.Project;
            lastOrder.SupplierProject = vCard.SupplierProject;

            // A single line is added so the card's product can be carried in the same shape as a
            // real previous order.
            lastOrder.Lines.AddLine(new OrderLine());

            lastOrder.Lines[0].Product = vCard.Product;
         }
         else
         {
            // Without a card, the weighing system reads the vehicle's last order only when reuse
            // is enabled. Other applications always read it. The read result may be null, which
            // the checks below handle.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
               if (EDLibrary.ReuseDataFromLastWeighing)
                  lastOrder = lastOrder.ReadLastHavingVehicle(m_Order.Vehicle, m_Order.Department);
            }
            else
               lastOrder = lastOrder.ReadLastHavingVehicle(m_Order.Vehicle, m_Order.Department);

         }

         if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
         {
            if (lastOrder != null && EDLibrary.ReuseDataFromLastWeighing)
            {
               // The whole expression is true only when every listed field is still empty. When
               // the order already holds any of client, project, supplier, supplier project,
               // haulier, notes, locations or first-line product, the user is asked first. A blank
               // order is filled without asking.
               if (!(m_Order.Client.IsNew & m_Order.Project.IsNew & m_Order.Supplier.IsNew & m_Order.SupplierProject.IsNew &
                   m_Order.Haulier.IsNew & (m_Order.Notes == string.Empty &
                      m_Order.Lines[0].Product.IsNew & m_Order.Notes2 == string.Empty &
                      m_Order.SupplierLocation.IsNew && m_Order.CustomerLocation.IsNew &&
                      m_Order.Lines[0].Product.IsNew)))
               {
                  var dlg = new ReuseDataFromLastWeighing();

                  // The dialog shows the order's registration number so the user can see which
                  // vehicle the data would come from.
                  dlg.VehicleNumber = m_Order.VehicleRegNo.ToString();
                  var dlgRes = dlg.ShowDialog();

                  // Only the dialog's ReuseData property decides whether copying happens.
                  if (dlg.ReuseData)
                  {
                     ReUseDataFromLastWeighing(lastOrder, vCard);

                     // Lines that are added automatically by schedule are refreshed after copying,
                     // because client, project or product may have changed.
                     if (m_EDT_OrderLinesList != null)
                        m_EDT_OrderLinesList.RefreshAutoAddByScheduleOrderLines();
                  }
               }
               else
               {
                  ReUseDataFromLastWeighing(lastOrder, vCard);

                  if (m_EDT_OrderLinesList != null)
                     m_EDT_OrderLinesList.RefreshAutoAddByScheduleOrderLines();
               }
            }
         }
         else
         {
            // Outside the weighing system, data is copied silently, and only when supplier,
            // supplier project, client and project are all unset.
            if (lastOrder != null && m_Order.Supplier.IsNew && m_Order.SupplierProject.IsNew &&
                m_Order.Client.IsNew && m_Order.Project.IsNew)
               ReUseDataFromLastWeighing(lastOrder, vCard);
         }

         #region Set the owner as the client By default

         // At most one branch of each if/else-if chain below applies. The choice follows the
         // owner's ClientType, compared as text, and a field is filled only if it is still empty.
         if (!m_Order.Vehicle.Owner.IsNew)
         {
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
               //1008 Set Client/Supplier/Haulier Based on Vehicle Owner ClientType
               if (m_EDT_OrderCustomer != null &&
                      m_Order.Client.IsNew &&
                      !m_Order.Vehicle.Owner.IsDeleted &&
                      m_Order.Vehicle.Owner.ClientType.ToString() == ClientType.Customer.ToString())
               {
                  // Example: an owner whose ClientType is Customer and an empty client makes the
                  // owner the client. The customer editor is rebound and CustomerChanged runs with
                  // the project-limit flag lowered.
                  m_Order.Client = m_Order.Vehicle.Owner;
                  m_EDT_OrderCustomer.Order = m_Order;
                  m_DoNotCheckProjectLimit = false;
                  CustomerChanged();
                  if (EDLibrary.PopupClientRemarks & !string.IsNullOrEmpty(m_Order.Client.Remarks))
                  {
                     // The popup is first called with null and then with the remarks text.
                     EDLibrary.DisplayInfoPopup(null);
                     if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                        EDLibrary.DisplayInfoPopup(m_Order.Client.Remarks);
                     else
                        EDLibrary.DisplayInfoPopup(m_Order.Vehicle.Remarks + "\r\n\r\n" + m_Order.Client.Remarks);
                  }
               }
               else if (m_EDT_OrderHaulier != null &&
                       m_Order.Haulier.IsNew &&
                       !m_Order.Vehicle.Owner.IsDeleted &&
                       m_Order.Vehicle.Owner.ClientType.ToString() == ClientType.Haulier.ToString())
               {
                  m_Order.Haulier = m_Order.Vehicle.Owner;
                  m_EDT_OrderHaulier.Order = m_Order;
                  // The haulier assignment is followed by CustomerChanged as well.
                  CustomerChanged();

                  if (EDLibrary.PopupClientRemarks & !string.IsNullOrEmpty(m_Order.Haulier.Remarks) & !(EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem))
                  {
                     EDLibrary.DisplayInfoPopup(null);
                     EDLibrary.DisplayInfoPopup((string.IsNullOrEmpty(m_Order.Haulier.Remarks) ? string.Empty : m_Order.Vehicle.Remarks + "\r\n\r\n") + m_Order.Haulier.Remarks);
                  }
               }
               else if (m_EDT_OrderSupplier != null &&
                        m_Order.Supplier.IsNew &&
                        !m_Order.Vehicle.Owner.IsDeleted &&
                        m_Order.Vehicle.Owner.ClientType.ToString() == ClientType.Supplier.ToString())
               {
                  // The supplier is filled from the owner and SupplierChanged runs.
                  m_Order.Supplier = m_Order.Vehicle.Owner;
                  m_EDT_OrderSupplier.Order = m_Order;
                  SupplierChanged();

                  if (EDLibrary.PopupClientRemarks & !string.IsNullOrEmpty(m_Order.Supplier.Remarks) & !(EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem))
                  {
                     EDLibrary.DisplayInfoPopup(null);
                     EDLibrary.DisplayInfoPopup((string.IsNullOrEmpty(m_Order.Supplier.Remarks) ? string.Empty : m_Order.Vehicle.Remarks + "\r\n\r\n") + m_Order.Supplier.Remarks);
                  }
               }
            }
            else
            {
               //Customer
               if (m_EDT_OrderCustomer != null &&
                      m_Order.Client.IsNew &&
                      CultureInfo.CurrentUICulture.Name != "nb-NO" &&
                      m_Order.Vehicle.Owner.ClientType.ToString() == ClientType.Customer.ToString())
               {
                  m_Order.Client = m_Order.Vehicle.Owner;
                  m_EDT_OrderCustomer.Order = m_Order;
                  m_DoNotCheckProjectLimit = false;
                  CustomerChanged();
                  if (EDLibrary.PopupClientRemarks & !string.IsNullOrEmpty(m_Order.Client.Remarks))
                  {
                     EDLibrary.DisplayInfoPopup(null);
                     if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                        EDLibrary.DisplayInfoPopup(m_Order.Client.Remarks);
                     else
                        EDLibrary.DisplayInfoPopup((string.IsNullOrEmpty(m_Order.Vehicle.Remarks) ? string.Empty : m_Order.Vehicle.Remarks + "\r\n\r\n") + m_Order.Client.Remarks);
                  }
               }
               else if (m_EDT_OrderSupplier != null &&
                        m_Order.Supplier.IsNew &&
                        !m_Order.Vehicle.Owner.IsDeleted &&
                        m_Order.Vehicle.Owner.ClientType.ToString() == ClientType.Supplier.ToString())
               {
                  m_Order.Supplier = m_Order.Vehicle.Owner;
                  m_EDT_OrderSupplier.Order = m_Order;
                  SupplierChanged();

                  if (EDLibrary.PopupClientRemarks & !string.IsNullOrEmpty(m_Order.Supplier.Remarks) & !(EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem))
                  {
                     EDLibrary.DisplayInfoPopup(null);
                     EDLibrary.DisplayInfoPopup((string.IsNullOrEmpty(m_Order.Supplier.Remarks) ? string.Empty : m_Order.Vehicle.Remarks + "\r\n\r\n") + m_Order.Supplier.Remarks);
                  }
               }
            }

            // Focus returns to this editor only when the vehicle has an owner.
            this.Focus();
         }

         //Vehicles as Customer or Haulier
         if (EDLibrary.CurrentApplication != TelreTiaApplications.WeighingSystem && (lastOrder == null || m_Order.Haulier.IsNew || m_Order.Haulier.ID != lastOrder.Haulier.ID))
            m_Order.Haulier = m_Order.Vehicle.Owner.IsNew || m_Order.Vehicle.Owner.IsDeleted ? null : m_Order.Vehicle.Owner;

         //Default Haulier
         if (EDLibrary.CurrentApplication != TelreTiaApplications.WeighingSystem)
         {
            // An owner of Haulier type replaces the haulier even when one is already set, then
            // CustomerChanged runs and remarks may pop up.
            if (m_EDT_OrderHaulier != null &&
                   !m_Order.Vehicle.Owner.IsDeleted &&
                   m_Order.Vehicle.Owner.ClientType.ToString() == ClientType.Haulier.ToString())
            {
               m_Order.Haulier = m_Order.Vehicle.Owner;
               m_EDT_OrderHaulier.Order = m_Order;
               CustomerChanged();
               if (EDLibrary.PopupClientRemarks & !string.IsNullOrEmpty(m_Order.Haulier.Remarks))
               {
                  EDLibrary.DisplayInfoPopup(null);
                  EDLibrary.DisplayInfoPopup((string.IsNullOrEmpty(m_Order.Haulier.Remarks) ? string.Empty : m_Order.Vehicle.Remarks + "\r\n\r\n") + m_Order.Haulier.Remarks);
               }
            }
         }
         #endregion

         if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
         {
            //Disable Transport Zone by vehicle group Transport
            if (m_EDT_OrderTransportZone != null && m_Order.Vehicle != null && m_Order.Vehicle.VehicleGroup != null)
            {
               // In the weighing system, the zone editor is usable only for vehicle groups marked
               // Transport.
               if (!m_Order.Vehicle.VehicleGroup.Transport)
                  m_EDT_OrderTransportZone.Enabled = false;
               else
                  m_EDT_OrderTransportZone.Enabled = true;
            }
         }

         if (m_EDT_OrderTransportZone != null)
         {
            //'Ensure Zone is not changed/Set
            if (m_EDT_OrderTransportZone != null && BOLibrary.UseVehicleType && !m_Order.Zone.IsNew)
            {
               // ZoneKm keeps the zone price as text in invariant culture. A price of 12.5 is
               // stored as "12.5" even under a comma-decimal locale.
               m_Order.ZoneKm = m_Order.GetTransportZonePrice(m_Order.Zone).ToString(CultureInfo.InvariantCulture);
               m_EDT_OrderTransportZone.Order = m_Order;
            }

            // The zone change runs before the project check so that check sees the current zone.
            TransportZoneChanged();

            //'When Select a customer, Check If the limit For this project has been exeeded...
            if ((!m_Order.Zone.IsNew & !m_Order.Project.IsNew)
               || m_Order.Status == OrderStatuses.Arrived
               || (!m_Order.Project.IsNew && m_Order.Vehicle.IsNew))
               ProjectChanged();
         }

         //'1147: If Created By Estimated Delivery date and Status is Arrived, Clear Estimated Delivery date
         if (!m_Order.Vehicle.IsNew && m_Order.Status == OrderStatuses.Arrived && m_Order.DeliveryDate > DateTime.MinValue)
         {
            // DateTime.MinValue means no delivery date. The general editor is rebound to show it.
            m_Order.DeliveryDate = DateTime.MinValue;
            m_EDT_OrderGeneral.Order = m_Order;
         }

         // Only the Keystone, KeystoneV2 and IFlow remote order types narrow the external order
         // list to this vehicle.
         if (EDLibrary.CurrentRemoteOrder != null && (EDLibrary.CurrentRemoteOrder is RemoteOrderKeystone ||
                                                     EDLibrary.CurrentRemoteOrder is RemoteOrderKeystoneV2 ||
                                                      EDLibrary.CurrentRemoteOrder is RemoteOrderIFlow) &&
             m_EDT_OrderExternalOrder != null)
            m_EDT_OrderExternalOrder.SetFilterByVehicle();

         // The project-limit flag is lowered so later edits check the limit again.
         m_DoNotCheckProjectLimit = false;

         // The scanned documents editor is cleared and reloaded with the "Vehicle" argument.
         if (m_EDT_OrderScannedDocuments != null)
            m_EDT_OrderScannedDocuments.ClearAndLoad("Vehicle");

         if (m_EDT_OrderHazardousWaste != null) m_EDT_OrderHazardousWaste.UpdateVehicle();
      }

      /// <summary>
      /// A new EU waste code makes the main line list reload its products. The method does nothing
      /// when that list is absent.
      /// </summary>
      private void OrderHazardousWaste_EUWasteCodeChanged(object sender, EventArgs e)
      {
         if (m_EDT_OrderLinesList != null)
            m_EDT_OrderLinesList.RefreshProducts(true);
      }
   }
}
