/*
 * Starts a replication subscription tool, either as a Windows Forms window or as a command-line
 * synchronizer. Main checks the arguments: with none it runs the SubscriberMonitor form, a help
 * switch shows a usage box, and anything else goes to PerformSynchronization. That method syncs
 * one named subscription, or every row of the shared AppSubscriptions table when the first
 * argument is "all".
 */
using System;
using System.Windows.Forms;
using Microsoft.SqlServer.MessageBox;

namespace TelreTia.Common.Replication
{
    static class Program
    {
        public static AppSubscriptions AppSubscriptions = new AppSubscriptions();

        static void PerformSynchronization(string[] args)
        {
            try
            {
                SubscriberMonitor subscriberMonitor = new SubscriberMonitor();

                bool verbose = false;

                // An upper bound of 1 means exactly two arguments; with three or more, verbose
                // stays off even if the second is "v".
                if (args.GetUpperBound(0) == 1)
                    if (args[1].ToString().ToLower() == "v")
                        verbose = true;

                // The match is case-insensitive, so "ALL" also syncs everything; any other value
                // is passed on unchanged as a single subscription name.
                if (args[0].ToString().ToLower() != "all")
                    subscriberMonitor.SyncronizeSubscription(args[0], verbose);
                else
                {
                    Subscriptions subscriptions = AppSubscriptions.GetSubscriptions();

                    if (subscriptions.Tables["Subscriptions"].Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow subscrRow in subscriptions.Tables["Subscriptions"].Rows)
                        {
                            // The name follows the help-text format, e.g. SubscriberDatabase
                            // "Sub", Publisher "Srv", PublisherDatabase "Pub" and Publication "P"
                            // give "[Sub]-[Srv].[Pub]:P".
                            string SubscriptionName
                                    = "[" + subscrRow["SubscriberDatabase"] + "]-[" +
                                    subscrRow["Publisher"] + "].[" +
                                    subscrRow["PublisherDatabase"] + "]:" +
                                    subscrRow["Publication"];
                            subscriberMonitor.SyncronizeSubscription(SubscriptionName, verbose);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // One exception ends the whole loop, so later subscriptions in an "all" run are
                // not synced.
                Console.Error.WriteLine(ex.ToString());
                // A nonzero exit code lets calling scripts detect the failure.
                Environment.ExitCode = 1;
            }
        }

        /// <summary>
        /// Main entry point of the application
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (args.GetUpperBound(0) >= 0)
            {
                // Only these exact strings show help; the non-short-circuit | still yields true if
                // any one matches.
                if (args[0] == "?" | args[0] == "-?" | args[0] == "/?")
                {
                    string strText = "Run without parameters to use graphical interface\r\n\r\n";
                    strText += "TelreTia.Common.Replication.exe [subscription name] [V]\r\n\r\n";
                    strText += "[subscription name] - subscription to syncronize\r\n";
                    strText += "e.g.: [Subscription_Database]-[Publication_Server].[Publication_Database]:Publication_Name\r\n\r\n";
                    strText += "[V] - verbose\r\n\r\n";
                    strText += "e.g.: TelreTia.Common.Replication.exe [My_Database]-[Pub_Server].[Pub_Database]:Pub_Name V\r\n";

                    ExceptionMessageBox messageBox = new ExceptionMessageBox(strText);
                    messageBox.Symbol = ExceptionMessageBoxSymbol.Information;
                    messageBox.Caption = "Info";
                    messageBox.Show(new ActivityViewer());

                }
                else
                    PerformSynchronization(args);
            }
            else
                Application.Run(new SubscriberMonitor());
        }
    }
}
