using System;
using System.Collections;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;
using TelreTia.Common.Settings;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    public class TerminalLibrary
    {
        /// <summary>
        /// These tables are shared by every form and thread in the process. They are keyed by the
        /// device Guid; the device controller fills them when it loads the devices.
        /// </summary>
        public static Hashtable Scales = new Hashtable();
        public static Hashtable CameraControllers = new Hashtable();
        public static Hashtable BatchControllers = new Hashtable();
        public static Hashtable Batchers = new Hashtable();
        public static Hashtable Terminals = new Hashtable();
        public static ArrayList DatabaseConnections;

        /// <summary>
        /// Free transactions and free quantity of the terminal whose receipt is printed next.
        /// </summary>
        public static int FreeCountWeighings;
        public static decimal FreeQuantity;

        /// <summary>
        /// True when a terminal other than currentTerminal is busy (working or printing). With
        /// several databases a job switches the shared DBAccess connection string, so only one
        /// job may run at a time.
        /// </summary>
        public static bool ExistAnotherJobInProgress(Terminal currentTerminal)
        {
            foreach (Terminal terminal in Terminals.Values)
                if (terminal != currentTerminal && terminal.TerminalStatus != TerminalStatuses.Ready)
                    return true;
            return false;
        }

        internal static bool Test(bool condition, string errMessage)
        {
            // Returns true when the condition holds and throws an Exception carrying errMessage
            // otherwise, so it is used as an assertion.
            if (condition)
                return true;
            throw new Exception(errMessage);
        }

        /// <summary>
        /// Reads the units of the database DBAccess points at now: the database unit (AppDBUnit)
        /// and the display unit (AppUnit).
        /// </summary>
        internal static void SetApplicationUnits()
        {
            Unit databaseUnit = new Unit();
            databaseUnit.Read(Convert.ToInt32(DBAccess.GetDBSettings(0, "AppDBUnit", "1")));
            BOLibrary.DatabaseMU = databaseUnit;

            Unit currentUnit = new Unit();
            currentUnit.Read(Convert.ToInt32(DBAccess.GetAppSetting("AppUnit", databaseUnit.ID).Value));
            BOLibrary.CurrentMU = currentUnit;
        }

        internal static void InitializeSockets(SocketMessageEventHandler handler, string ipAddress, int tcpPort)
        {
            // Registers this terminal's address with the "TerminalIPs" socket clients before
            // hooking events. Only the client with this IP and port gets this handler.
            ManagerLibrary.InitializeSocketClients("TerminalIPs", ipAddress + ":" + tcpPort);
            foreach (SocketClient myClient in ManagerLibrary.SocketClients.Values)
                if (myClient.SocketIPAddress == ipAddress && myClient.SocketTCPPort == tcpPort)
                    myClient.DataReceived += myClient.EventBandler = handler.Invoke;
        }

        internal static void DeinitializeSockets(SocketMessageEventHandler handler, string ipAddress, int tcpPort)
        {
            foreach (SocketClient myClient in ManagerLibrary.SocketClients.Values)
                if (myClient.SocketIPAddress == ipAddress && myClient.SocketTCPPort == tcpPort)
                {
                    myClient.Stop();
                    myClient.DataReceived -= myClient.EventBandler;
                }
        }

        #region Printing Section

        private delegate void PrintOrderInStimulSoftFormatCallback(Order order, bool printReceipt, bool sendEmail, string ticketType);
        private delegate void PrintReceiptInStimulSoftFormatCallback(Order order, int noOfTickets, string templatePath, string printerName, bool preview);

        /// <summary>
        /// Prints (or, with preview, shows) noOfTickets receipts of the order with the given
        /// report template on the given printer.
        /// </summary>
        internal static void PrintReceiptInStimulSoftFormat(Order order, int noOfTickets, string templatePath, string printerName, bool preview)
        {
            // Printing creates forms, so it has to run on the UI thread. Calls from other threads
            // are posted there with BeginInvoke and return at once.
            if (DevicesLibrary.MainDockManager.InvokeRequired)
            {
                try
                {
                    PrintReceiptInStimulSoftFormatCallback myDelegate = PrintReceiptInStimulSoftFormat;
                    DevicesLibrary.MainDockManager.BeginInvoke(myDelegate, new object[] { order, noOfTickets, templatePath, printerName, preview });
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    for (int i = 1; i <= noOfTickets; i++)
                    {
                        OrderTicketViewer mySysTicketViewer = new OrderTicketViewer
                        {
                            Order = order,
                            Printer = printerName,
                            ShiftPressed = false,
                            MustSendEmails = false,
                            MustPrint = !preview,
                            IsMediaReport = false,
                            TicketTemplatePath = templatePath
                        };

                        mySysTicketViewer.Text = mySysTicketViewer.TabText =
                            "[" + order.DepRunningNo + "] " + order.VehicleRegNo;

                        // A preview stays open for the user; a printed copy is closed once shown.
                        mySysTicketViewer.Show(DevicesLibrary.MainDockManager);
                        if (preview) break;
                        mySysTicketViewer.Close();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        internal static void PrintOrderInStimulSoftFormat(Order order, bool printReceipt, bool sendEmail, string ticketType)
        {
            // Printing creates forms, so it has to run on the UI thread. Calls from other threads
            // are posted there with BeginInvoke and return at once, so the caller never learns
            // whether the ticket was printed.
            if (DevicesLibrary.MainDockManager.InvokeRequired)
            {
                try
                {
                    PrintOrderInStimulSoftFormatCallback myDelegate = PrintOrderInStimulSoftFormat;
                    DevicesLibrary.MainDockManager.BeginInvoke(myDelegate, new object[] { order, printReceipt, sendEmail, ticketType });
                }
                catch
                {
                }
            }
            else
            {
                // Neither printing nor e-mailing was asked for, so no settings are read and no
                // viewer is created.
                if (!printReceipt & !sendEmail) return;
                try
                {
                    AppSetting myTemplatePath, myPrinterName, myTicketCopies;

                    switch (ticketType)
                    {
                        // Uses the normal template and printer but its own copy count,
                        // "DMTicketCopies".
                        case "dmrecipt":
                            myTemplatePath = SetLibrary.GetAppSetting(AppSettingsItems.TicketNormalTemplate);
                            myPrinterName = SetLibrary.GetAppSetting(AppSettingsItems.TicketNormalPrinterName);
                            myTicketCopies = DBAccess.GetAppSetting("DMTicketCopies", 1, null, order.Department, null);
                            break;
                        default:
                            myTemplatePath = SetLibrary.GetAppSetting(AppSettingsItems.TicketNormalTemplate);
                            myPrinterName = SetLibrary.GetAppSetting(AppSettingsItems.TicketNormalPrinterName);
                            myTicketCopies = DBAccess.GetAppSetting("TicketCopies", 1, null, order.Department, null);
                            break;
                    }

                    for (int i = 1; i <= Convert.ToInt32(myTicketCopies.Value); i++)
                    {
                        OrderTicketViewer mySysTicketViewer = new OrderTicketViewer
                        {
                            Order = order,
                            Printer = myPrinterName.Value,
                            ShiftPressed = false,
                            MustSendEmails = sendEmail,
                            MustPrint = printReceipt,
                            IsMediaReport = false,
                            TicketTemplatePath = myTemplatePath.Value
                        };

                        mySysTicketViewer.Text = mySysTicketViewer.TabText =
                            "[" + order.DepRunningNo + "] " + order.VehicleRegNo;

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
