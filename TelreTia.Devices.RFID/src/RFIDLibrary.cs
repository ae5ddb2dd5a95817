/*
 * Holds process-wide device registries, wires reader socket clients to handlers and prints order
 * documents for the RFID devices code. Socket clients are matched by IP address and TCP port.
 * InitializeSockets stores the attached handler on the client, and DeinitializeSockets later
 * detaches that stored delegate, so the two must be called in that order for the same address.
 * Printing runs only on the thread that owns DevicesLibrary.MainDockManager; calls from other
 * threads are posted there first.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;
using TelreTia.Common.Settings;
using TelreTia.Common.UIControls;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    public class RFIDLibrary
    {
        /// <summary>
        /// Static tables shared by every user of this class for the life of the process; they start
        /// empty and are filled elsewhere.
        /// </summary>
        public static Hashtable Scales = new Hashtable();
        public static Hashtable RFIDs = new Hashtable();
        public static Hashtable CameraControllers = new Hashtable();
        /// <summary>
        /// Unlike the tables above it has no initializer, so it stays null until something assigns
        /// it.
        /// </summary>
        public static ArrayList DatabaseConnections;

        public static Hashtable ScannerControllers = new Hashtable();

        public static bool ExistAnotherJobInProgress(RFID currentRFID)
        {
            return false;
        }

        /// <summary>
        /// Works as a guard: it returns true when the condition holds and otherwise throws an
        /// Exception carrying errMessage, so it never returns false.
        /// </summary>
        internal static bool Test(bool condition, string errMessage)
        {
            if (condition)
                return true;
            throw new Exception(errMessage);
        }

        internal static void InitializeSockets(SocketMessageEventHandler handler, string ipAddress, int tcpPort)
        {
            // Registers this reader's address with the "RFIDIPs" socket clients before hooking
            // events. Only the client with this IP and port gets this handler.
            ManagerLibrary.InitializeSocketClients("RFIDIPs", ipAddress + ":" + tcpPort);
            // More than one client can match if the same address and port were registered more
            // than once; each match gets the handler.
            foreach (SocketClient myClient in ManagerLibrary.SocketClients.Values)
                if (myClient.SocketIPAddress == ipAddress && myClient.SocketTCPPort == tcpPort)
                    myClient.DataReceived += myClient.EventBandler = handler.Invoke;
        }

        internal static void DeinitializeSockets(SocketMessageEventHandler handler, string ipAddress, int tcpPort)
        {
            foreach (SocketClient myClient in ManagerLibrary.SocketClients.Values)
                if (myClient.SocketIPAddress == ipAddress && myClient.SocketTCPPort == tcpPort)
                {
                    // Each matching client is stopped before its stored handler is removed from
                    // DataReceived.
                    myClient.Stop();
                    myClient.DataReceived -= myClient.EventBandler;
                }
        }

        #region Printing Section

        private delegate void PrintOrderInStimulSoftFormatCallback(Order order, bool printReceipt, bool sendEmail, string ticketType);

        internal static void PrintOrderInStimulSoftFormat(Order order, bool printReceipt, bool sendEmail, string ticketType)
        {
            // Off the UI thread, the method re-posts itself through BeginInvoke and returns at
            // once. The re-posted call then takes the else branch, and any exception from posting
            // is swallowed.
            if (DevicesLibrary.MainDockManager.InvokeRequired)
            {
                try
                {
                    // Initialize the delegate.
                    PrintOrderInStimulSoftFormatCallback myDelegate = PrintOrderInStimulSoftFormat;

                    // Initialize an array to hold the parameters we will pass to the PrintOrderInStimulSoftFormatCallback delegate.
                    object[] paramArray = new object[] { order, printReceipt, sendEmail, ticketType };

                    // Execute the delegate the correct way. 
                    DevicesLibrary.MainDockManager.BeginInvoke(myDelegate, paramArray);
                }
                catch
                {
                }
            }
            else
            {
                // The non-short-circuit & still gives a plain AND here: it returns only when both
                // printing and emailing are off.
                if (!printReceipt & !sendEmail) return;
                try
                {
                    AppSetting myTemplatePath, myPrinterName, myTicketCopies;

                    // check if it's order printing or invoice printing
                    switch (ticketType)
                    {
                        case "recipt":
                            myTemplatePath = SetLibrary.GetAppSetting(AppSettingsItems.TicketNormalTemplate);
                            myPrinterName = SetLibrary.GetAppSetting(AppSettingsItems.TicketNormalPrinterName);
                            myTicketCopies = DBAccess.GetAppSetting("TicketCopies", 1, null, order.Department, null);
                            break;
                        case "invoice":
                            myTemplatePath = DBAccess.GetAppSetting("InvoiceTemplate", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                            myPrinterName = DBAccess.GetAppSetting("InvoicePrinterName", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                            myTicketCopies = DBAccess.GetAppSetting("InvoiceCopies", 1, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                            break;
                        case "shippingNote":
                            myTemplatePath = DBAccess.GetAppSetting("ShippingNotesTemplate", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                            myPrinterName = DBAccess.GetAppSetting("ShippingNotesPrinterName", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                            myTicketCopies = DBAccess.GetAppSetting("ShippingNotesCopies", 1, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                            break;
                        case "dmrecipt":
                            myTemplatePath = SetLibrary.GetAppSetting(AppSettingsItems.TicketNormalTemplate);
                            myPrinterName = SetLibrary.GetAppSetting(AppSettingsItems.TicketNormalPrinterName);
                            myTicketCopies = DBAccess.GetAppSetting("DMTicketCopies", 1, null, order.Department, null);
                            break;
                        case "media":
                            myTemplatePath = DBAccess.GetAppSetting("MediaTicketTemplate", string.Empty, null, order.Department, null);
                            myPrinterName = DBAccess.GetAppSetting("MediaPrinterName", string.Empty, null, order.Department, null);
                            myTicketCopies = DBAccess.GetAppSetting("MediaCopies", 1, null, order.Department, null);
                            break;
                        // Any other ticketType, including null, uses the same settings as
                        // "recipt".
                        default:
                            myTemplatePath = SetLibrary.GetAppSetting(AppSettingsItems.TicketNormalTemplate);
                            myPrinterName = SetLibrary.GetAppSetting(AppSettingsItems.TicketNormalPrinterName);
                            myTicketCopies = DBAccess.GetAppSetting("TicketCopies", 1, null, order.Department, null);
                            break;
                    }

                    // The copy count is converted again on every pass. A stored value of 2 creates
                    // two viewers, and a value of 0 or less creates none.
                    for (int i = 1; i <= Convert.ToInt32(myTicketCopies.Value); i++)
                    {
                        OrderTicketViewer mySysTicketViewer = new OrderTicketViewer
                        {
                            Order = order,
                            Printer = myPrinterName.Value,
                            ShiftPressed = false,
                            MustSendEmails = sendEmail,
                            MustPrint = printReceipt,
                            IsMediaReport = ticketType == "media",
                            TicketTemplatePath = myTemplatePath.Value
                        };

                        // The title shows the department running number in brackets, then the
                        // registration number; for example, DepRunningNo 17 and VehicleRegNo "X1"
                        // give "[17] X1".
                        mySysTicketViewer.Text = mySysTicketViewer.TabText =
                            "[" + order.DepRunningNo + "] " + order.VehicleRegNo;

                        // A new viewer is created for each copy, shown in the dock manager and
                        // closed straight away, so no viewer window stays open after the loop.
                        mySysTicketViewer.Show(DevicesLibrary.MainDockManager);
                        mySysTicketViewer.Close();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion Printing Section
    }
}
