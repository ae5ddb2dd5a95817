/*
 * Shows the merge-replication synchronization sessions for one stored subscription and runs pull
 * synchronization for it, either interactively or silently. On load, ReadConfiguration fills the
 * subscription combo from Program.AppSubscriptions, RefreshSubscriptionSessions builds a
 * MergeSubscriberMonitor for the selected row, and LoadSessions lists that subscription's session
 * summaries and selects the first one, whose click handler fills the detail list and message box
 * through RefreshPane and RefreshDetails. ExecuteSubscription builds a MergePullSubscription and
 * its agent from the same row's stored credentials, and sends status events to the message box
 * when the form is visible or to the ActivityViewer when it is not. The subscriptions table, conn,
 * msmMonitor and rgSessionSummary are shared by these paths, and combo positions are used directly
 * as row indexes, so the combo order must match the row order. RefreshTasks reports the matching
 * Task Scheduler task in the toolbar label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Replication;
using Microsoft.SqlServer.MessageBox;
using Syncronization.TaskScheduler;
using TelreTia.Common.Replication.Properties;

namespace TelreTia.Common.Replication
{
    /// <summary>
    /// The SubscriberMonitor is a Windows Forms control that displays information about synchronization
    /// sessions of a merge subscription. The Form can be executed silently or in a graphical user mode.
    /// The following are required for proper function of the SubscriberMonitor Form.
    /// - The database connected to by Subscription properties should contain subscription.
    /// - Information about synchronization sessions should be available to the local machine.
    /// </summary>
    public class  SubscriberMonitor : System.Windows.Forms.Form
    {
        /// <summary>
        /// Summaries from the last fetch. lwSessions_Click finds a selected row's session here by
        /// the id stored in the row's Tag, so this array must be refetched whenever the list is
        /// rebuilt.
        /// </summary>
        private MergeSessionSummary[] rgSessionSummary;
        /// <summary>
        /// Static, so all SubscriberMonitor instances share one monitor. Each
        /// RefreshSubscriptionSessions replaces it for the selected row.
        /// </summary>
        private static MergeSubscriberMonitor msmMonitor;
        /// <summary>
        /// Configuration loaded from Program.AppSubscriptions. The combo is filled from
        /// Tables["Subscriptions"], while ExecuteSubscription indexes Tables[0] with the combo
        /// position, so both names must resolve to rows in the same order.
        /// </summary>
        internal Subscriptions subscriptions = null;
        /// <summary>
        /// Names supplied through the constructors. The monitor and the agent take their server and
        /// database names from the configuration row, not from these fields.
        /// </summary>
        public string publisherName;
        public string publicationName;
        public string publicationDBName ;
        public string subscriptionDBName;
        /// <summary>
        /// Defaults to the local machine name. The two constructors with arguments overwrite it
        /// with whatever the caller passes, including null.
        /// </summary>
        public string subscriberName = Environment.MachineName;
        /// <summary>
        /// Connection for the current monitor, replaced on every RefreshSubscriptionSessions.
        /// MergeSubscriberMonitor_Load checks it for null to decide whether any subscription row
        /// was selected.
        /// </summary>
        public ServerConnection conn;
        private ListViewColumnSorter lvwColumnSorter;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList summaryTreeViewImageList;
        private System.Windows.Forms.ImageList detailsListViewImageList;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label label2;
        private MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmFile;
        private System.Windows.Forms.ToolStripMenuItem tsmAction;
        private System.Windows.Forms.ToolStripMenuItem tsmNewSubscruption;
        private System.Windows.Forms.ToolStripMenuItem tsmNewPublication;
        private System.Windows.Forms.ToolStripSeparator tsmSeparator;
        private System.Windows.Forms.ToolStripMenuItem tsmExit;
        private System.Windows.Forms.ColumnHeader Image;
        private System.Windows.Forms.ColumnHeader Status;
        private System.Windows.Forms.ColumnHeader StartTime;
        private System.Windows.Forms.ColumnHeader EndTime;
        private System.Windows.Forms.ColumnHeader Duration;
        private System.Windows.Forms.ColumnHeader Uploaded;
        private System.Windows.Forms.ColumnHeader Downloaded;
        private ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private ToolStripComboBox tsddSubscriptions;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem connectToSubscriptionToolStripMenuItem;
        private System.Windows.Forms.ToolStripLabel lblSyncronizationTask;
        private System.Windows.Forms.ToolStripMenuItem tmsHelp;
        private System.Windows.Forms.ToolStripMenuItem tmsAbout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem tmsDocumentation;
        private System.Windows.Forms.ToolStripMenuItem tsmSyncronizationScheduler;
        private System.Windows.Forms.ToolStripMenuItem mnuView;
        private System.Windows.Forms.ToolStripMenuItem tsmRefresh;
        private ToolStripMenuItem tsmLogs;
        private System.Windows.Forms.ToolStripMenuItem tsmExecuteSubscription;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        /// <summary>
        /// One viewer per form. It collects agent messages when the form is hidden and is shown
        /// during verbose runs of SyncronizeSubscription.
        /// </summary>
        private ActivityViewer viewer = new ActivityViewer();
        private System.Windows.Forms.SplitContainer splitContainer2;
        private ListViewDoubleBuffered detailsListView;
        private System.Windows.Forms.ColumnHeader blankColumnHeader;
        private System.Windows.Forms.ColumnHeader articleColumnHeader;
        private System.Windows.Forms.ColumnHeader percentOfTotalColumnHeader;
        private System.Windows.Forms.ColumnHeader durationColumnHeader;
        private System.Windows.Forms.ColumnHeader insertsColumnHeader;
        private System.Windows.Forms.ColumnHeader deletesColumnHeader;
        private System.Windows.Forms.ColumnHeader updatesColumnHeader;
        private System.Windows.Forms.ColumnHeader conflictsColumnHeader;
        private System.Windows.Forms.ColumnHeader schemaChangesColumnHeader;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RichTextBox lastMessageTextBox;
        private System.Windows.Forms.Label label3;
        private ListViewDoubleBuffered lwSessions;
        private System.Windows.Forms.Label lblStatus;
        /// <summary>
        /// Counts status events since the current run started. ExecuteSubscription resets it to 0
        /// and agent_Status increments it.
        /// </summary>
        private int step = 0;

        /// <summary>
        /// Instantiates a new instance of the SubscriberMonitor Form.
        /// </summary>
        public SubscriberMonitor()
        {
            // This must run first, because it creates lwSessions and its seven columns, which the
            // sorter setup and the column sizing below index directly.
            InitializeComponent();
            #region Columns sorting setup
            // Create an instance of a ListView column sorter and assign it 
            // to the ListView control.
            lvwColumnSorter = new ListViewColumnSorter();
            // Every constructor installs the sorter; only this one sets fixed widths.
            // lwSessions_ColumnClick reads lvwColumnSorter.
            lwSessions.ListViewItemSorter = lvwColumnSorter;
            #endregion
            #region Sessions sumary list columns size setup
            // These widths last only until MergeSubscriberMonitor_Load calls
            // SubscriberMonitor_Resize, which recomputes every column except index 0.
            lwSessions.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            // Column order from InitializeComponent: 0 icon, 1 Status, 2 StartTime, 3 EndTime, 4
            // Duration, 5 Uploaded, 6 Downloaded. The icon column needs only 25 pixels.
            lwSessions.Columns[0].Width = 25;
            lwSessions.Columns[1].Width = 228;
            lwSessions.Columns[2].Width = 150;
            // Start and end times are centered. The other columns keep their default alignment.
            lwSessions.Columns[2].TextAlign = HorizontalAlignment.Center;
            lwSessions.Columns[3].Width = 150;
            lwSessions.Columns[3].TextAlign = HorizontalAlignment.Center;
            lwSessions.Columns[4].Width = 150;
            lwSessions.Columns[5].Width = 120;
            lwSessions.Columns[6].Width = 150;
            #endregion
        }

        /// <summary>
        /// Instantiates a new instance of the SubscriberMonitor Form.
        /// </summary>
        /// <param name="subscriber">Subscriber name.</param>
        /// <param name="subscription">Subscriber subscription.</param>
        public SubscriberMonitor(
            string subscriber, 
            SubscriberSubscription subscription)
        {
            // The other constructors accept null names; only this one validates its argument.
            if (subscription == null)
            {
                // The exception is thrown before InitializeComponent, so no controls are created
                // for a rejected call.
                throw new ArgumentNullException("subscription");
            }
            // The names are copied before InitializeComponent runs; they are plain fields and need
            // no controls.
            publisherName = subscription.PublisherName;
            publicationName = subscription.PublicationName;
            publicationDBName = subscription.PublicationDBName;
            subscriptionDBName = subscription.SubscriptionDBName;
            subscriberName = subscriber;
            // Unlike the parameterless constructor, this one sets no fixed column widths, so the
            // widths come from the resources until the first resize.
            InitializeComponent();
            lvwColumnSorter = new ListViewColumnSorter();
            lwSessions.ListViewItemSorter = lvwColumnSorter;
            // The task label stays blank until RefreshTasks fills it.
            lblSyncronizationTask.Text = string.Empty;
        }

        /// <summary>
        /// Instantiates a new instance of the SubscriberMonitor Form.
        /// </summary>
        /// <param name="subscriber">The subsciber name.</param>
        /// <param name="publication">Published subscription name.</param>
        /// <param name="publisher">Publisher server name.</param>
        /// <param name="subscriptionDb">Subscription database name.</param>
        /// <param name="publicationDb">Publication database name.</param>
        public SubscriberMonitor(
            string subscriber,
            string publication, 
            string publisher, 
            string publicationDb, 
            string subscriptionDb)
        {
            // Every argument is stored as given. A null subscriber replaces the machine-name
            // default.
            subscriberName = subscriber;
            publisherName = publisher;
            publicationName = publication;
            publicationDBName = publicationDb;
            subscriptionDBName = subscriptionDb;
            InitializeComponent();
            lvwColumnSorter = new ListViewColumnSorter();
            lwSessions.ListViewItemSorter = lvwColumnSorter;
        }

        #region Private Methods

        /// <summary>
        /// Called from MergeSubscriberMonitor_Load. It reads the configuration, which also selects
        /// the first subscription and builds msmMonitor, and then fetches that subscription's
        /// session summaries.
        /// </summary>
        private void GetSubscriptionConnection()
        {
            try
            {
                // False here means there are no configured rows or ReadConfiguration failed
                // internally; either way no summaries are fetched and no error is raised.
                if (!ReadConfiguration())
                    return;
                // ReadConfiguration returning false leaves rgSessionSummary as it was. Any
                // exception becomes an ApplicationException with the resource message, and the
                // original is dropped.
                rgSessionSummary = msmMonitor.GetSessionsSummary();
            }
            catch (Exception)
            {
                // ApplicationException is the type MergeSubscriberMonitor_Load catches, so every
                // failure here ends in the exception dialog rather than escaping Load.
                throw new ApplicationException(
                    Resources.SubscriptionNotFoundException);
            }
            finally
            {
                // The connection is closed even on success. msmMonitor keeps its reference to it.
                if (conn != null)
                    conn.Disconnect();
            }
        }

        /// <summary>
        /// Reloads the configuration, rebuilds the combo and binds the monitor to the selected row.
        /// It returns true only when at least one row exists and every step succeeded; any
        /// exception is swallowed and reported only as false.
        /// </summary>
        private bool ReadConfiguration()
        {
            try
            {
                subscriptions = Program.AppSubscriptions.GetSubscriptions();
                // With an empty table the method returns before touching the combo, so the combo
                // keeps the items from any earlier load.
                if (subscriptions.Tables[0].Rows.Count == 0) return false;

                // The combo is cleared before refilling, so repeated calls from the subscription
                // menus do not duplicate entries.
                tsddSubscriptions.Items.Clear();
                foreach (DataRow r in subscriptions.Tables["Subscriptions"].Rows)
                {
                    // The key format must stay identical to the one built in
                    // SyncronizeSubscription, which matches callers' names against it, and to the
                    // task name derived in RefreshTasks. Example:
                    // "[SubDb]-[SRV\INST].[PubDb]:Pub".
                    string subscrKey = "[" + r["SubscriberDatabase"] + "]-[" + r["Publisher"] + "].[" + r["PublisherDatabase"] + "]:" + r["Publication"];
                    // Items are added in row order, so combo position N is table row N.
                    // ExecuteSubscription depends on this.
                    tsddSubscriptions.Items.Add(subscrKey);
                }

                // Items.Clear resets SelectedIndex to -1, so every reload selects the first
                // subscription. That raises SelectedIndexChanged, which already refreshes sessions
                // and tasks before the explicit call below.
                if (tsddSubscriptions.SelectedIndex < 0)
                    tsddSubscriptions.SelectedIndex = 0;

                // Builds conn and msmMonitor for the selected position, so callers can fetch
                // summaries right after this returns.
                RefreshSubscriptionSessions();

                return true;
            }
            catch
            {
                // Any failure, including a missing table or column, gives false with no message
                // shown.
                return false;
            }
        }

        /// <summary>
        /// Walks the rows to the combo's selected position. With SelectedIndex -1 nothing matches
        /// and conn and msmMonitor stay unchanged.
        /// </summary>
        private void RefreshSubscriptionSessions()
        {
            // i tracks the row position so that it can be compared with the combo's SelectedIndex.
            int i = 0;
            foreach (DataRow r in subscriptions.Tables["Subscriptions"].Rows)
            {
                if (i == tsddSubscriptions.SelectedIndex)
                {
                    // The monitor connects to the row's Subscriber server with the default
                    // ServerConnection login, not the stored SubscriberUser.
                    conn = new ServerConnection((string)r["Subscriber"]);
                    // Each selection creates a new monitor. Any earlier monitor is simply replaced
                    // in the shared static field.
                    msmMonitor = new MergeSubscriberMonitor(conn);
                    // These are direct string casts, so a DBNull in any of these columns throws
                    // InvalidCastException. Callers catch it and show its message.
                    msmMonitor.SubscriberDB = (string)r["SubscriberDatabase"];
                    msmMonitor.Publisher = (string)r["Publisher"];
                    msmMonitor.PublisherDB = (string)r["PublisherDatabase"];
                    msmMonitor.Publication = (string)r["Publication"];
                    break;
                }
                i++;
            }            
        }

        #endregion

        #region Datagrid Methods
        
        /// <summary>
        /// Handles the form's Load event. It sets the title, loads the configuration and first
        /// subscription, fills the session list and applies the proportional column widths, in that
        /// order.
        /// </summary>
        private void MergeSubscriberMonitor_Load(object sender, EventArgs e)
        {            
            try
            {
                // The title uses this assembly's version, Major and Minor only.
                Version ver = Assembly.GetExecutingAssembly().GetName().Version;
                // Minor is padded to two digits, so version 1.5 shows as "1.05".
                this.Text = string.Format("TelreTia Replication Tools  {0}.{1}",
                    ver.Major, ver.Minor.ToString("00"));

                // This throws only ApplicationException, which the catch below turns into a dialog
                // instead of failing the load.
                GetSubscriptionConnection();
                // conn is set only after a subscription row was selected; without one the lists
                // stay empty.
                if (conn != null)
                    LoadSessions();
                // Called directly so the proportional column widths apply before the first user
                // resize.
                SubscriberMonitor_Resize(null, null);
            }
            catch (ApplicationException aEx)
            {
                // ExceptionMessageBox from the SQL Server MessageBox library shows the error owned
                // by this form.
                ExceptionMessageBox box = new ExceptionMessageBox(aEx);
                box.Show(this);
            }
        }
        
        /// <summary>
        /// Refetches summaries when a monitor exists; otherwise it reuses whatever rgSessionSummary
        /// already holds. With summaries it rebuilds the list and selects and details the first
        /// session. With null it clears the session list, the detail list and the message box.
        /// </summary>
        private void LoadSessions()
        {            
            if (msmMonitor != null)
                rgSessionSummary = msmMonitor.GetSessionsSummary();
            if (rgSessionSummary != null)
            {                
                // The wait cursor covers the rebuild and is restored after the loop.
                this.Cursor = Cursors.WaitCursor;
                int imgIndex = -1;
                // The list is cleared so that it shows exactly the freshly fetched array.
                lwSessions.Items.Clear();
                foreach (MergeSessionSummary mssSummary in rgSessionSummary)
                {
                    // imgIndex is declared outside the loop, so a status not in the switch keeps
                    // the previous session's icon, or -1 (none) for the first.
                    ListViewItem lviSession = new ListViewItem(string.Empty, 0);
                    // The image indexes match summaryTreeViewImageList: 1 success, 2 running, 3
                    // error, 4 interrupted. Index 0, the monitor icon, is only the placeholder
                    // passed to the item constructor.
                    switch (mssSummary.Status)
                    {
                        case MergeSessionStatus.Succeeded:
                            imgIndex = 1;
                            break;
                        case MergeSessionStatus.Active:
                            imgIndex = 2;
                            break;
                        case MergeSessionStatus.Failed:
                            imgIndex = 3;
                            break;
                        case MergeSessionStatus.Interrupted:
                            imgIndex = 4;
                            break;
                        default:
                            break;
                    }                        
                    // The tag holds the session id that lwSessions_Click uses to find the summary
                    // in rgSessionSummary.
                    lviSession.Tag = mssSummary.SessionId;
                    // This overrides the image index 0 given to the constructor above.
                    lviSession.ImageIndex = imgIndex;
                    // Sub-items follow the column order: Status, StartTime, EndTime, Duration,
                    // Uploaded, Downloaded.
                    lviSession.SubItems.Add(mssSummary.Status.ToString());
                    // DateTime.ToString without a format uses the current culture, unlike the
                    // invariant numbers in the detail list.
                    lviSession.SubItems.Add(mssSummary.StartTime.ToString());
                    lviSession.SubItems.Add(mssSummary.EndTime.ToString());
                    // Duration is in seconds, scaled to ticks (10,000,000 per second). For example
                    // 125 shows as 00:02:05.
                    lviSession.SubItems.Add(new TimeSpan(mssSummary.Duration * TimeSpan.TicksPerSecond).ToString());
                    // Upload and download counts are shown as plain integers.
                    lviSession.SubItems.Add(mssSummary.NumberOfUploads.ToString());
                    lviSession.SubItems.Add(mssSummary.NumberOfDownloads.ToString());
                    lwSessions.Items.Add(lviSession);
                    // Only the first session added finds no selection. That session sets the
                    // status label, gets selected and fills the detail pane; later iterations skip
                    // this block.
                    if (lwSessions.SelectedItems.Count == 0)
                    {
                        // The status label uses the first summary in the array's order, not
                        // necessarily the newest by time. For example, an end time with Duration
                        // 3725 shows "(01:02:05)".
                        lblStatus.Text = "Last refresh: " + mssSummary.EndTime.ToString() + " (" + new TimeSpan(mssSummary.Duration * TimeSpan.TicksPerSecond).ToString() + ")";
                        lviSession.Selected = true;
                        // The click handler is called directly; it ignores sender and reads the
                        // selection just set.
                        lwSessions_Click(lviSession, null);
                    }

                }
                // Forces one repaint after all rows have been added.
                lwSessions.Refresh();
                this.Cursor = Cursors.Default;
            }
            else
            {
                // This branch clears all three panes, so a failed or absent fetch never leaves
                // details from another subscription on screen.
                lwSessions.Items.Clear();
                detailsListView.Items.Clear();
                lastMessageTextBox.Clear();
            }
        }

        /// <summary>
        /// Finds the selected row's summary by the session id in its Tag and shows it through
        /// RefreshPane. It also serves key navigation and the first-row selection in LoadSessions;
        /// errors, such as a failed detail query, appear in a message box.
        /// </summary>
        private void lwSessions_Click(object sender, System.EventArgs e)
        {
            try
            {
                // With nothing selected the detail pane keeps its current contents.
                if (lwSessions.SelectedItems.Count == 0)
                    return;

                // MultiSelect is off, so at most one item is selected.
                ListViewItem lvi = lwSessions.SelectedItems[0];
                // A tag of -1 means no session, and the detail pane is left unchanged.
                if (lvi != null && rgSessionSummary != null && (int)lvi.Tag != -1)
                {
                    // A linear search over the fetched summaries. If the id is missing, for
                    // example after the array was refetched, nothing is refreshed.
                    foreach (MergeSessionSummary mssSummary in rgSessionSummary)
                    {
                        if ((int)lvi.Tag == mssSummary.SessionId)
                        {
                            RefreshPane(mssSummary);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception's message is shown, not its stack trace.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Repeats the click handling so arrow-key navigation also updates the detail pane.
        /// </summary>
        private void lwSessions_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Both arguments can be null because lwSessions_Click reads only the current
            // selection.
            lwSessions_Click(null, null);
        }

        /// <summary>
        /// For example, clicking Status sorts it ascending, clicking it again sorts descending, and
        /// then clicking StartTime sorts ascending by StartTime. How values compare is decided by
        /// ListViewColumnSorter.
        /// </summary>
        private void lwSessions_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }
            // Perform the sort with these new sort options.
            this.lwSessions.Sort();
        }
    
        /// <summary>
        /// Refreshes the details and last message panel.
        /// </summary>
        /// <param name="mssSummary">The session summary to refresh.</param>
        private void RefreshPane(MergeSessionSummary mssSummary)
        {
            // The last-message box is only replaced when the session's end minute differs from the
            // clock's current minute. Otherwise it keeps whatever agent_Status has appended.
            if (mssSummary.EndTime.Minute != DateTime.Now.Minute)
                lastMessageTextBox.Text = mssSummary != null ? mssSummary.LastMessage : string.Empty;
            // RefreshDetails runs on every call, even when the message box was left unchanged, so
            // the detail list always matches the selected session.
            RefreshDetails(mssSummary != null ? mssSummary.SessionId : -1);
        }
 
        /// <summary>
        /// Populates the synchronization details listview with synchronization details of specificed session.
        /// </summary>
        /// <param name="SessionId">The session id for wich to display all details.</param>
        private void RefreshDetails(int SessionId)
        {
            // Clearing first means that a failed or null query leaves the detail list empty rather
            // than stale.
            detailsListView.Items.Clear();
            // Details are fetched from the server on every selection; they are not cached with the
            // summaries.
            MergeSessionDetail[] details = msmMonitor.GetSessionDetails(SessionId);
            // A null result leaves the list empty.
            if (details != null)
            {
                foreach (MergeSessionDetail msdDetail in details)
                {
                    ListViewItem item;
                    // Only article and batch rows get image 0 of detailsListViewImageList; other
                    // rows have no icon.
                    if (msdDetail.DetailType == MergeSessionDetailType.Article || msdDetail.DetailType == MergeSessionDetailType.BatchInfo)
                    {
                        // Image 0 of detailsListViewImageList is keyed as the Success bitmap.
                        item = new ListViewItem(string.Empty, 0);
                    }
                    else
                    {
                        // No image index is given, so these rows show no icon.
                        item = new ListViewItem(string.Empty);
                    }
                    // Group indexes follow the order detailsListView.Groups is loaded in
                    // InitializeComponent. Reordering those resources moves rows to other groups.
                    switch (msdDetail.DetailType)
                    {
                        // Group indexes: 0 takes General and Paperwork, 1 takes Error, 2 takes
                        // StartSub and BatchInfo, and 3 takes Delivery and Article. Any other
                        // detail type gets no group.
                        case MergeSessionDetailType.General:
                        case MergeSessionDetailType.Paperwork:
                            item.Group = detailsListView.Groups[0];
                            break;
                        case MergeSessionDetailType.StartSub:
                        case MergeSessionDetailType.BatchInfo:
                            item.Group = detailsListView.Groups[2];
                            break;
                        case MergeSessionDetailType.Delivery:
                        case MergeSessionDetailType.Article:
                            item.Group = detailsListView.Groups[3];
                            break;
                        case MergeSessionDetailType.Error: 
                            item.Group = detailsListView.Groups[1];
                            break;
                    }

                    // Summary-type rows are bold and keep their message minus trailing periods.
                    // Article and batch rows get the ArticleName resource prefix instead.
                    switch (msdDetail.DetailType)
                    {
                        case MergeSessionDetailType.General:
                        case MergeSessionDetailType.Error:
                        case MergeSessionDetailType.Delivery:
                        case MergeSessionDetailType.Paperwork:
                        case MergeSessionDetailType.StartSub:
                            // A new bold Font is built from the item's current font while keeping
                            // its other style bits.
                            item.Font = new System.Drawing.Font(item.Font, item.Font.Style | System.Drawing.FontStyle.Bold);
                            // For example, "Merge completed." becomes "   Merge completed".
                            // TrimEnd removes every trailing period, and the three leading spaces
                            // indent the text under the group header.
                            item.SubItems.Add("   " + msdDetail.Message.TrimEnd('.'));
                            break;
                        case MergeSessionDetailType.Article:
                        case MergeSessionDetailType.BatchInfo:
                            // Article and batch messages keep their trailing periods.
                            item.SubItems.Add("   " + Resources.ArticleName + msdDetail.Message);
                            break;
                    }

                    // Invariant culture keeps numbers formatted the same whatever the user's
                    // locale.
                    item.SubItems.Add(msdDetail.PercentOfTotalTime.ToString(CultureInfo.InvariantCulture));
                    // Detail duration uses the same seconds-to-TimeSpan conversion as the session
                    // list; for example 90 shows as 00:01:30.
                    item.SubItems.Add(new TimeSpan(msdDetail.Duration * TimeSpan.TicksPerSecond).ToString());
                    item.SubItems.Add(msdDetail.Inserts.ToString(CultureInfo.InvariantCulture));
                    item.SubItems.Add(msdDetail.Deletes.ToString(CultureInfo.InvariantCulture));
                    item.SubItems.Add(msdDetail.Updates.ToString(CultureInfo.InvariantCulture));
                    item.SubItems.Add(msdDetail.Conflicts.ToString(CultureInfo.InvariantCulture));
                    item.SubItems.Add(msdDetail.SchemaChanges.ToString(CultureInfo.InvariantCulture));

                    // Rows keep the order returned by GetSessionDetails within each group.
                    detailsListView.Items.Add(item);
                }
            }
        }

        #endregion

        #region Syncronization Executions

        /// <summary>
        /// currentSubscr is an index into Tables[0].Rows. From the menu it is the combo box's
        /// SelectedIndex, so combo order must match row order.
        /// </summary>
        public void ExecuteSubscription(int currentSubscr)
        {
            // With no configuration loaded, or an empty table, nothing runs and nothing is
            // reported. A currentSubscr of -1 or past the last row throws from the row indexer
            // before the try block, so that case sends no failure mail.
            if (subscriptions == null || subscriptions.Tables[0].Rows.Count == 0)
                return;

            // The subscriber connection uses the stored SQL login and password, unlike the
            // monitor's connection in RefreshSubscriptionSessions.
            ServerConnection   subscriberConn = new ServerConnection(
                (string)subscriptions.Tables[0].Rows[currentSubscr]["Subscriber"],
                (string)subscriptions.Tables[0].Rows[currentSubscr]["SubscriberUser"],
                (string)subscriptions.Tables[0].Rows[currentSubscr]["SubscriberPassword"]);
            MergePullSubscription    subscription;
            MergeSynchronizationAgent agent = null;
            try
            {
                if (this.Visible)
                    this.Cursor = Cursors.WaitCursor;

                // The connection must be open before LoadProperties, which reads the subscription
                // through this context.
                subscriberConn.Connect();

                // The pull subscription is identified by the four row values below. LoadProperties
                // looks it up on the subscriber with exactly these names.
                subscription = new MergePullSubscription();
                subscription.ConnectionContext = subscriberConn;
                subscription.DatabaseName = (string)subscriptions.Tables[0].Rows[currentSubscr]["SubscriberDatabase"];
                subscription.PublisherName = (string)subscriptions.Tables[0].Rows[currentSubscr]["Publisher"];
                subscription.PublicationDBName = (string)subscriptions.Tables[0].Rows[currentSubscr]["PublisherDatabase"];
                subscription.PublicationName = (string)subscriptions.Tables[0].Rows[currentSubscr]["Publication"];

                // A false result means the subscription was not found on the subscriber. The
                // exception thrown then is caught below like any other failure: mail, balloon,
                // then rewrapped.
                if (subscription.LoadProperties())
                {
                    // The agent comes from the loaded subscription and is reconfigured below with
                    // the stored credentials for every server.
                    agent = subscription.SynchronizationAgent;
                    agent.Publication = subscription.PublicationName;
                    agent.Publisher = subscription.PublisherName;
                    agent.PublisherDatabase = subscription.PublicationDBName;
                    agent.PublisherLogin = (string)subscriptions.Tables[0].Rows[currentSubscr]["PublisherUser"];
                    agent.PublisherPassword = (string)subscriptions.Tables[0].Rows[currentSubscr]["PublisherPassword"];
                    // Every hop uses SQL Server authentication. The distributor is taken to be the
                    // publisher server, with the publisher's credentials.
                    agent.PublisherSecurityMode = SecurityMode.Standard;
                    agent.Distributor = subscription.PublisherName;
                    agent.DistributorLogin = (string)subscriptions.Tables[0].Rows[currentSubscr]["PublisherUser"];
                    agent.DistributorPassword = (string)subscriptions.Tables[0].Rows[currentSubscr]["PublisherPassword"];
                    agent.DistributorSecurityMode = SecurityMode.Standard;
                    agent.SubscriptionType = SubscriptionOption.Pull;
                    // Subscriber and database are repeated from the row, so the agent reconnects
                    // with the same SQL login as subscriberConn.
                    agent.Subscriber = (string)subscriptions.Tables[0].Rows[currentSubscr]["Subscriber"];
                    agent.SubscriberDatabase = (string)subscriptions.Tables[0].Rows[currentSubscr]["SubscriberDatabase"];
                    agent.SubscriberLogin = (string)subscriptions.Tables[0].Rows[currentSubscr]["SubscriberUser"];
                    agent.SubscriberPassword = (string)subscriptions.Tables[0].Rows[currentSubscr]["SubscriberPassword"];
                    agent.SubscriberSecurityMode = SecurityMode.Standard;
                    // Web synchronization is used only when WebUrl starts with "https", ignoring
                    // case. Any other value, including plain http, connects directly, but the web
                    // credentials are still set.
                    bool usewebSync = !string.IsNullOrEmpty((string)subscriptions.Tables[0].Rows[currentSubscr]["WebUrl"]) && ((string)subscriptions.Tables[0].Rows[currentSubscr]["WebUrl"]).ToLower().StartsWith("https");
                    if (usewebSync)
                    {
                        agent.UseWebSynchronization = true;
                        // InternetUrl is the stored WebUrl, with the path completed on the next
                        // line.
                        agent.InternetUrl = (string)subscriptions.Tables[0].Rows[currentSubscr]["WebUrl"];
                        // "/replisapi.dll" is appended unless the URL already contains "replisapi"
                        // anywhere. For example ".../sync" becomes ".../sync/replisapi.dll".
                        agent.InternetUrl += agent.InternetUrl.ToLower().Contains("replisapi") ? string.Empty : "/replisapi.dll";
                        // Web site credentials come from the same row as the SQL logins.
                        agent.InternetLogin = (string)subscriptions.Tables[0].Rows[currentSubscr]["WebSiteUser"];
                        agent.InternetPassword = (string)subscriptions.Tables[0].Rows[currentSubscr]["WebSitePassword"];
                        agent.InternetSecurityMode = SecurityMode.Standard;
                        agent.InternetTimeout = 5000 ;
                    }
                    else
                    {
                        agent.InternetLogin = (string)subscriptions.Tables[0].Rows[currentSubscr]["WebSiteUser"];
                        agent.InternetPassword = (string)subscriptions.Tables[0].Rows[currentSubscr]["WebSitePassword"];
                    }
                    // HostName is the subscriber server name before any instance part,
                    // upper-cased. For example "srv01\SQLEXPRESS" gives "SRV01". HOST_NAME() in
                    // parameterized merge filters returns this value.
                    agent.HostName = agent.Subscriber.Split('\\')[0].ToUpper();

                    // The Logs folder sits under the application base directory and is created on
                    // first use. tsmLogs_Click opens the same path.
                    DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "Logs");
                    if (!d.Exists) d.Create();
                    agent.OutputVerboseLevel = 0;

                    // The yyyyMM stamp gives one log file per calendar month, shared by every run
                    // in that month. It goes in the same Logs folder that tsmLogs_Click browses.
                    agent.Output = d.FullName + "\\Syncronization " + DateTime.Now.ToString("yyyyMM") + ".log";
                    // The message box is cleared so that it shows only this run's status messages.
                    lastMessageTextBox.Clear();
                    // Refreshes the session list and task label before the run starts.
                    tsmRefresh_Click(null, null);
                    // agent_Status counts status events in step. On the third event (step == 2) it
                    // reloads the session list once, so the running session can appear mid-sync.
                    step = 0;
                    // The handler is attached after step is reset, so the first event of this run
                    // sees step 0.
                    agent.Status += new AgentCore.StatusEventHandler(agent_Status);
                    // Synchronize blocks the calling UI thread until the agent finishes. Only the
                    // DoEvents call in agent_Status lets the form repaint meanwhile.
                    agent.Synchronize();
                    // This line is skipped when Synchronize throws; the agent is local to this
                    // call.
                    agent.Status -= new AgentCore.StatusEventHandler(agent_Status);                    
                    // Only the summary array is refetched here; the visible list is rebuilt by
                    // callers such as tsmExecuteSubscription_Click.
                    if (msmMonitor != null)
                    {
                        rgSessionSummary = msmMonitor.GetSessionsSummary();
                        this.Refresh();
                    }
                   // The cursor is restored here on success, and again in finally.
                   this.Cursor = Cursors.Default;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    // The message uses the form's publicationName and subscriberName fields, not
                    // the row, so with the parameterless constructor the subscriber shown is the
                    // machine name.
                    throw new ApplicationException(
                        string.Format("A subscription to '{0}' does not exist on {1}", 
                        publicationName, subscriberName));
                }                
            }
            catch (Exception ex)
            {
                // Sending error email.
                try
                {
                    // The mail gets the exception and the failing configuration row. The
                    // surrounding empty catch ensures that a mail or tray failure never replaces
                    // the original error.
                    Program.AppSubscriptions.SendFailureEmail(ex, subscriptions.Tables[0].Rows[currentSubscr]);
                    // The tray balloon is shown only when the viewer is not visible, since a
                    // visible viewer already shows the failure.
                    if (!viewer.Visible)
                    {
                        notifyIcon.Visible = true;
                        notifyIcon.ShowBalloonTip(1, "TelreTia Replication Tools", "Synchronization failed!.", ToolTipIcon.Error);
                        // The handler hides the tray icon once the balloon closes; it is added
                        // again on every failure.
                        notifyIcon.BalloonTipClosed += new EventHandler(notifyIcon_BalloonTipClosed);
                    }
                }
                catch { }

                // The full ex.ToString(), stack trace included, goes into the message, which
                // callers show directly.
                throw new Exception("The subscription could not be synchronized. Verify that the subscription has been defined correctly.\r\n" + ex.ToString());
            }
            finally
            {
                // The subscriber connection is closed on success, on failure and on the not-found
                // path alike.
                subscriberConn.Disconnect();

                // In silent mode the thread waits 3.5 seconds before the tray icon is disposed.
                // Dispose removes the icon and any balloon with it.
                if (!this.Visible)
                    System.Threading.Thread.Sleep(3500);
                // notifyIcon is disposed at the end of every call, whether the run succeeded or
                // failed.
                notifyIcon.Dispose();
                this.Cursor = Cursors.Default;
            }
        }
        
        /// <summary>
        /// Runs the subscription whose key matches subscriptionName, ignoring case. With no match
        /// nothing runs and nothing is reported.
        /// </summary>
        public void SyncronizeSubscription(string subscriptionName, bool verbose)
        {
            // Used for scheduled or command-line runs. It reloads the configuration, finds the row
            // whose key matches, and runs it through ExecuteSubscription, with dialogs only when
            // the form is visible or verbose is set.
            try
            {
                // Verbose mode shows the viewer modeless during the run, then reopens it modally
                // with auto-close once the run ends or fails.
                if (verbose)
                    viewer.Show();

                // The configuration is reloaded on every call, so the row index passed to
                // ExecuteSubscription refers to this fresh table.
                subscriptions = Program.AppSubscriptions.GetSubscriptions();
                if (subscriptions.Tables[0].Rows.Count == 0)
                {
                    // The non-short-circuit | evaluates both flags; the warning appears if either
                    // one is true.
                    if (this.Visible | verbose)
                        MessageBox.Show("No available subscription! Please run application and add the subscription you want to syncronize!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // currentSubscr follows the row position and becomes the index
                    // ExecuteSubscription uses.
                    int currentSubscr = 0;
                    foreach(DataRow r in subscriptions.Tables[0].Rows)
                    {
                        string subscrKey = "[" + r["SubscriberDatabase"] + "]-[" + r["Publisher"] + "].[" + r["PublisherDatabase"] + "]:" + r["Publication"];
                        // Both sides are lowered before comparing, so
                        // "[subdb]-[srv\inst].[pubdb]:pub" matches
                        // "[SubDb]-[SRV\INST].[PubDb]:Pub".
                        if (subscriptionName.ToLower() == subscrKey.ToLower())
                        {
                            // An exception from the run goes to the catch below, which skips the
                            // viewer code in this block.
                            ExecuteSubscription(currentSubscr);
                            this.Cursor = Cursors.Default;
                            if (verbose)
                            {
                                viewer.Visible = false;
                                viewer.Autoclose();
                                viewer.ShowDialog();
                            }
                            // Only the first matching row runs, even if several rows produce the
                            // same key.
                            break;
                        }
                        currentSubscr++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown only when the form is visible; a silent run reports through the
                // viewer, mail and tray only.
                if (this.Visible)
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
                // On failure the viewer is also reopened modally, so a verbose run always ends in
                // the viewer dialog, whether it succeeded or failed.
                if (verbose)
                {
                    viewer.Visible = false;
                    viewer.Autoclose();
                    viewer.ShowDialog();
                }
            }
        }

        /// <summary>
        /// When the form is hidden, messages go to the viewer instead of the text box.
        /// </summary>
        private void agent_Status(object sender, StatusEventArgs e)
        {
            // Raised for each agent status message while Synchronize blocks. It appends the
            // message to the text box and scrolls to it, reloading the session list once on the
            // third event.
            if (this.Visible)
            {
                if (step == 2)
                {                    
                    // This reload fetches new summaries through msmMonitor and reselects the first
                    // session while the agent is still running.
                    LoadSessions();
                    // LoadSessions ends by restoring the default cursor, so the wait cursor is set
                    // again here.
                    this.Cursor = Cursors.WaitCursor;
                }
                // Each message becomes one line ending in CRLF, appended to earlier ones from this
                // run.
                lastMessageTextBox.Text += e.Message + "\r\n";
                lastMessageTextBox.SuspendLayout();
                // Moving the caret to the end and scrolling to it keeps the newest line in view.
                lastMessageTextBox.SelectionStart = lastMessageTextBox.Text.Length;
                lastMessageTextBox.ScrollToCaret();
                lastMessageTextBox.ResumeLayout();
                // Refresh repaints the text box at once, because the UI thread is busy inside
                // Synchronize.
                lastMessageTextBox.Refresh();
                step++;
                // Lets the blocked UI thread process paints and input while the agent runs.
                Application.DoEvents();
            }
            else
            {
                // Hidden runs collect messages in the viewer, which SyncronizeSubscription shows
                // afterwards when verbose.
                viewer.LogMessage(e.Message);
            }
        }       

        #endregion

        #region Toolbar and menustrip events

        /// <summary>
        /// Opens the new publication dialog only after the Password dialog returns OK.
        /// </summary>
        private void tsmNewPublication_Click(object sender, EventArgs e)
        {
            // The password prompt is skipped only when a debugger is attached.
            if (!Debugger.IsAttached)
            {
                // Cancelling the Password dialog leaves the form unchanged.
                Password pass = new Password();
                if (pass.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    new NewPublication().ShowDialog();
            }
            else
                new NewPublication().ShowDialog();
        }

        /// <summary>
        /// Runs the combo's selected subscription, shows any error, and then reloads the session
        /// list.
        /// </summary>
        private void tsmExecuteSubscription_Click(object sender, EventArgs e)
        {
            try
            {
                ExecuteSubscription(tsddSubscriptions.SelectedIndex);
            }
            catch (Exception ex)
            {
                // ex.ToString() is shown here, which also includes the message of the exception
                // ExecuteSubscription wrapped.
                MessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Runs whether or not the synchronization failed, so the failed session is listed too.
            LoadSessions();
       }

        /// <summary>
        /// Refetches sessions and re-reads the scheduled task; ExecuteSubscription also calls it
        /// before each run.
        /// </summary>
        private void tsmRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                LoadSessions();
                // RefreshTasks returns immediately when the form is hidden, so a silent run
                // refreshes only the sessions.
                RefreshTasks();
            }
            catch (Exception ex)
            {                
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Close raises the usual form closing events; nothing else is saved here.
        /// </summary>
        private void tsmExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the new subscription dialog behind the password check, then reloads the
        /// configuration and sessions whatever the dialog's result.
        /// </summary>
        private void tsmNewSubscruption_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Debugger.IsAttached)
                {
                    Password pass = new Password();
                    if (pass.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {                       
                        // The dialog's result is not checked, so the configuration is reloaded
                        // after Cancel as well.
                        NewSubscription f = new NewSubscription();
                        f.ShowDialog();
                        // Re-reading the configuration repopulates the combo and reselects the
                        // first subscription.
                        ReadConfiguration();
                        // ReadConfiguration already reloaded the sessions through the combo
                        // selection; this call fetches them once more.
                        LoadSessions();
                    }
                }
                else
                {
                    NewSubscription f = new NewSubscription();
                    f.ShowDialog();
                    ReadConfiguration();
                    LoadSessions();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same flow as tsmNewSubscruption_Click, but with ConnectToExisting set on the dialog and
        /// with a wait cursor around the whole operation.
        /// </summary>
        private void connectToSubscriptionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (!Debugger.IsAttached)
                {
                    Password pass = new Password();
                    if (pass.ShowDialog() == DialogResult.OK)
                    {
                        NewSubscription f = new NewSubscription();
                        f.ConnectToExisting = true;
                        f.ShowDialog();
                        ReadConfiguration();
                        LoadSessions();
                    }
                }
                else
                {
                    NewSubscription f = new NewSubscription();
                    f.ConnectToExisting = true;
                    f.ShowDialog();
                    ReadConfiguration();
                    LoadSessions();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The cursor is restored outside the try, so it is reset after both success and a
            // shown error.
            this.Cursor = Cursors.Default;
        }

        private void tsmSyncronizationScheduler_Click(object sender, EventArgs e)
        {

            // The scheduler is given the combo key of the selected subscription. RefreshTasks
            // later looks the task up by a name derived from that key.
            SyncronizationScheduler scheduler = new SyncronizationScheduler();
            if (tsddSubscriptions.Items.Count > 0)
            {
                // Items.Count > 0 guards this, but SelectedItem must also be non-null.
                scheduler.SelectedSubscription = tsddSubscriptions.SelectedItem.ToString();
                // The task label is refreshed only when the scheduler dialog returns OK.
                if (scheduler.ShowDialog() == DialogResult.OK)
                    RefreshTasks();
            }
            else
                MessageBox.Show("Please defined subscription first to create a syncronization task.", "Create syncronization task", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        
        /// <summary>
        /// About is shown modally and owns no state from this form.
        /// </summary>
        private void tmsAbout_Click(object sender, EventArgs e)
        {
            new About().ShowDialog();
        }

        private void tmsDocumentation_Click(object sender, EventArgs e)
        {            
        }
        
        /// <summary>
        /// Opens a chosen log file from the Logs folder, creating the folder first so the dialog
        /// can start there.
        /// </summary>
        private void tsmLogs_Click(object sender, EventArgs e)
        {
            DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "Logs");
            if (!d.Exists) d.Create();
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = d.FullName;
            openFileDialog1.Filter = "Syncronization Log File(*.log)|*.log";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.DefaultExt = "*.log";
            openFileDialog1.Multiselect = false;
            // The dialog is shown outside the try block; only the launch below is guarded.
            DialogResult result = openFileDialog1.ShowDialog();

            try
            {
                if (result == DialogResult.OK)
                {
                    // Process.Start with a file path opens the file in the application associated
                    // with .log files.
                    Process.Start(openFileDialog1.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    
        #endregion

        /// <summary>
        /// A new selection rebinds the monitor to that row, then reloads its sessions and task
        /// label, in that order, because LoadSessions uses the new msmMonitor.
        /// </summary>
        private void tsddSubscriptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                RefreshSubscriptionSessions();
                LoadSessions();
                RefreshTasks();
            }
            catch (Exception ex)
            {                
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Looks up the selected subscription's scheduled task and shows its next run, its running
        /// status, or a red warning. Any failure, including no selection, is swallowed and leaves
        /// the label unchanged.
        /// </summary>
        private void RefreshTasks()
        {
            // Silent runs never touch Task Scheduler, because the form is not visible.
            if(!this.Visible)return;
            try
            {
                // ScheduledTasks comes from Syncronization.TaskScheduler and gives access to the
                // machine's scheduled tasks.
                ScheduledTasks st = new ScheduledTasks();
                // The task is opened by the selected key with backslashes and colons turned into
                // spaces. For example "[SubDb]-[SRV\INST].[PubDb]:Pub" becomes "[SubDb]-[SRV
                // INST].[PubDb] Pub".
                Task t = st.OpenTask(tsddSubscriptions.SelectedItem.ToString().Replace("\\", " ").Replace(":", " "));
                // The label is underlined on every refresh; clicking it opens the scheduler
                // through lblSyncronizationTask_Click.
                lblSyncronizationTask.Font = new Font(lblSyncronizationTask.Font, FontStyle.Underline);
                
                // A null task means that no task with the derived name exists.
                if (t != null)
                {
                    // A task with no triggers is shown as defined incorrectly.
                    if (t.Triggers.Count > 0)
                    {
                        // Black marks a usable task; the red set in InitializeComponent marks a
                        // missing or incomplete one.
                        lblSyncronizationTask.ForeColor = Color.Black;

                        // While the task runs, only its status is shown and the trigger is not
                        // read.
                        if (t.Status != TaskStatus.Running)
                        {
                            // These casts require the first trigger to be a weekly
                            // StartableTrigger. Any other trigger type throws, and the empty catch
                            // leaves the label as it was.
                            DateTime timeOfTheDay = Convert.ToDateTime(((StartableTrigger)t.Triggers[0]).StartHour + ":" + ((StartableTrigger)t.Triggers[0]).StartMinute);
                            // The weekday set is shown through its enum ToString text.
                            string days = ((WeeklyTrigger)t.Triggers[0]).WeekDays.ToString();

                            // NextRunTime is shown with the current culture's date format.
                            lblSyncronizationTask.Text = "Syncronization next run time: " + t.NextRunTime.ToString();
                            // For example: "Task: weekly at: 6:30 AM every Monday of every
                            // week,repeat every 15 minute(s)." The time text depends on the
                            // current culture.
                            lblSyncronizationTask.ToolTipText = "Task: weekly at: " + timeOfTheDay.ToShortTimeString() + " every " + days + " of every week,repeat every " + t.Triggers[0].IntervalMinutes.ToString() + " minute(s).";
                        }
                        else
                        {
                            // For example "Syncronization task Running".
                            lblSyncronizationTask.Text = "Syncronization task " + t.Status.ToString();
                        }
                        // The task is closed only on the branch that read its triggers.
                        t.Close();
                    }
                    else
                    {
                        // The task exists but has no trigger to schedule a run.
                        lblSyncronizationTask.ForeColor = Color.Red;
                        lblSyncronizationTask.Text = "Syncronization task is not defined correctly.";
                    }
                }
                else
                {
                    // No task was found for the derived name.
                    lblSyncronizationTask.ForeColor = Color.Red;
                    lblSyncronizationTask.Text = "Syncronization task is not defined.";
                }
            }
            catch
            { }
        }
        
        /// <summary>
        /// Clicking the task label does the same as the scheduler menu item.
        /// </summary>
        private void lblSyncronizationTask_Click(object sender, EventArgs e)
        {
            tsmSyncronizationScheduler_Click(null, null);
        }
        
        /// <summary>
        /// Handles Escape anywhere on the form.
        /// </summary>
        private void SubscriberMonitor_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set, so Escape closes the form even when a child control has focus.
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                Close();
        }

        #region Syncronization notification events

        /// <summary>
        /// Attached in ExecuteSubscription after a failure. Hiding the icon removes it from the
        /// tray once the balloon closes.
        /// </summary>
        private void notifyIcon_BalloonTipClosed(object sender, EventArgs e)
        {
            notifyIcon.Visible = false;
            // Repaints the form after the balloon closes.
            this.Refresh();
        }

        #endregion

        #region List controls column resize logic
        
        /// <summary>
        /// Spreads the list widths in proportion to the controls' current widths. It is also called
        /// directly from MergeSubscriberMonitor_Load with null arguments, which it never reads.
        /// </summary>
        private void SubscriberMonitor_Resize(object sender, EventArgs e)
        {
            try
            {
                // BeginUpdate stops both lists from redrawing while their columns are resized.
                lwSessions.BeginUpdate();
                detailsListView.BeginUpdate();

                // Column 0 keeps its width. Each other column gets a sixth of the list width minus
                // 8; for example 960 pixels gives 152.
                foreach (ColumnHeader lvc in lwSessions.Columns)
                    if (lvc.Index != 0)
                        lvc.Width = lwSessions.Width / 6 - 8;

                // The article column gets a third minus 25 and the numeric columns an eleventh
                // plus 5; column 0 is untouched. For example 880 pixels gives 268 and 85.
                foreach (ColumnHeader lvc in detailsListView.Columns)
                {
                    // Index 0 of the detail list is the blank icon column and keeps its width;
                    // index 1 is the article text column.
                    if (lvc.Index == 1)
                        lvc.Width = detailsListView.Width / 3 - 25;
                    else if (lvc.Index > 1)
                        lvc.Width = detailsListView.Width / 11 + 5;
                }
            }
            finally
            {
                // EndUpdate runs in finally, so redraw is resumed even if a width assignment
                // throws.
                lwSessions.EndUpdate();
                detailsListView.EndUpdate();
            }
        }

        #endregion           

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components created with this.components, such as both image lists and the tray icon,
            // are disposed with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control from the form's resources and wires all event handlers. The column
        /// order fixes the indexes used by the constructor, LoadSessions and the resize handler;
        /// the group order fixes the group indexes in RefreshDetails; and the image order fixes the
        /// status icons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubscriberMonitor));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lwSessions = new TelreTia.Common.Replication.ListViewDoubleBuffered();
            this.Image = new System.Windows.Forms.ColumnHeader();
            this.Status = new System.Windows.Forms.ColumnHeader();
            this.StartTime = new System.Windows.Forms.ColumnHeader();
            this.EndTime = new System.Windows.Forms.ColumnHeader();
            this.Duration = new System.Windows.Forms.ColumnHeader();
            this.Uploaded = new System.Windows.Forms.ColumnHeader();
            this.Downloaded = new System.Windows.Forms.ColumnHeader();
            this.detailsListViewImageList = new System.Windows.Forms.ImageList(this.components);
            this.summaryTreeViewImageList = new System.Windows.Forms.ImageList(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.detailsListView = new TelreTia.Common.Replication.ListViewDoubleBuffered();
            this.blankColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.articleColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.percentOfTotalColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.durationColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.insertsColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.deletesColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.updatesColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.conflictsColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.schemaChangesColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.lastMessageTextBox = new System.Windows.Forms.RichTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tsddSubscriptions = new System.Windows.Forms.ToolStripComboBox();
            this.lblSyncronizationTask = new System.Windows.Forms.ToolStripLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmNewPublication = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmNewSubscruption = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToSubscriptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSyncronizationScheduler = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.tsmExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmLogs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAction = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmExecuteSubscription = new System.Windows.Forms.ToolStripMenuItem();
            this.tmsHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tmsDocumentation = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tmsAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lblStatus);
            this.splitContainer1.Panel1.Controls.Add(this.lwSessions);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.toolStrip1);
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.BackColor = System.Drawing.Color.Gray;
            this.lblStatus.ForeColor = System.Drawing.Color.White;
            this.lblStatus.Name = "lblStatus";
            // 
            // lwSessions
            // 
            this.lwSessions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Image,
            this.Status,
            this.StartTime,
            this.EndTime,
            this.Duration,
            this.Uploaded,
            this.Downloaded});
            resources.ApplyResources(this.lwSessions, "lwSessions");
            this.lwSessions.FullRowSelect = true;
            this.lwSessions.GridLines = true;
            this.lwSessions.HideSelection = false;
            this.lwSessions.LargeImageList = this.detailsListViewImageList;
            this.lwSessions.MultiSelect = false;
            this.lwSessions.Name = "lwSessions";
            this.lwSessions.SmallImageList = this.summaryTreeViewImageList;
            this.lwSessions.UseCompatibleStateImageBehavior = false;
            this.lwSessions.View = System.Windows.Forms.View.Details;
            this.lwSessions.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lwSessions_ColumnClick);
            this.lwSessions.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lwSessions_KeyUp);
            this.lwSessions.Click += new System.EventHandler(this.lwSessions_Click);
            // 
            // Image
            // 
            resources.ApplyResources(this.Image, "Image");
            // 
            // Status
            // 
            resources.ApplyResources(this.Status, "Status");
            // 
            // StartTime
            // 
            resources.ApplyResources(this.StartTime, "StartTime");
            // 
            // EndTime
            // 
            resources.ApplyResources(this.EndTime, "EndTime");
            // 
            // Duration
            // 
            resources.ApplyResources(this.Duration, "Duration");
            // 
            // Uploaded
            // 
            resources.ApplyResources(this.Uploaded, "Uploaded");
            // 
            // Downloaded
            // 
            resources.ApplyResources(this.Downloaded, "Downloaded");
            // 
            // detailsListViewImageList
            // 
            this.detailsListViewImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("detailsListViewImageList.ImageStream")));
            this.detailsListViewImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.detailsListViewImageList.Images.SetKeyName(0, "SubSideMonitoringUI.Success.bmp");
            this.detailsListViewImageList.Images.SetKeyName(1, "SubSideMonitoringUI.Error.bmp");
            // 
            // summaryTreeViewImageList
            // 
            this.summaryTreeViewImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("summaryTreeViewImageList.ImageStream")));
            this.summaryTreeViewImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.summaryTreeViewImageList.Images.SetKeyName(0, "SubSideMonitoringUI.Monitor.ico");
            this.summaryTreeViewImageList.Images.SetKeyName(1, "success.png");
            this.summaryTreeViewImageList.Images.SetKeyName(2, "running.png");
            this.summaryTreeViewImageList.Images.SetKeyName(3, "Error.png");
            this.summaryTreeViewImageList.Images.SetKeyName(4, "SubSideMonitoringUI.Interrupted.bmp");
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.detailsListView);
            this.splitContainer2.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.lastMessageTextBox);
            this.splitContainer2.Panel2.Controls.Add(this.label3);
            // 
            // detailsListView
            // 
            this.detailsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.blankColumnHeader,
            this.articleColumnHeader,
            this.percentOfTotalColumnHeader,
            this.durationColumnHeader,
            this.insertsColumnHeader,
            this.deletesColumnHeader,
            this.updatesColumnHeader,
            this.conflictsColumnHeader,
            this.schemaChangesColumnHeader});
            resources.ApplyResources(this.detailsListView, "detailsListView");
            this.detailsListView.FullRowSelect = true;
            this.detailsListView.GridLines = true;
            this.detailsListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("detailsListView.Groups"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("detailsListView.Groups1"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("detailsListView.Groups2"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("detailsListView.Groups3")))});
            this.detailsListView.LargeImageList = this.detailsListViewImageList;
            this.detailsListView.MultiSelect = false;
            this.detailsListView.Name = "detailsListView";
            this.detailsListView.SmallImageList = this.detailsListViewImageList;
            this.detailsListView.UseCompatibleStateImageBehavior = false;
            this.detailsListView.View = System.Windows.Forms.View.Details;
            // 
            // blankColumnHeader
            // 
            resources.ApplyResources(this.blankColumnHeader, "blankColumnHeader");
            // 
            // articleColumnHeader
            // 
            resources.ApplyResources(this.articleColumnHeader, "articleColumnHeader");
            // 
            // percentOfTotalColumnHeader
            // 
            resources.ApplyResources(this.percentOfTotalColumnHeader, "percentOfTotalColumnHeader");
            // 
            // durationColumnHeader
            // 
            resources.ApplyResources(this.durationColumnHeader, "durationColumnHeader");
            // 
            // insertsColumnHeader
            // 
            resources.ApplyResources(this.insertsColumnHeader, "insertsColumnHeader");
            // 
            // deletesColumnHeader
            // 
            resources.ApplyResources(this.deletesColumnHeader, "deletesColumnHeader");
            // 
            // updatesColumnHeader
            // 
            resources.ApplyResources(this.updatesColumnHeader, "updatesColumnHeader");
            // 
            // conflictsColumnHeader
            // 
            resources.ApplyResources(this.conflictsColumnHeader, "conflictsColumnHeader");
            // 
            // schemaChangesColumnHeader
            // 
            resources.ApplyResources(this.schemaChangesColumnHeader, "schemaChangesColumnHeader");
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // lastMessageTextBox
            // 
            this.lastMessageTextBox.BackColor = System.Drawing.Color.White;
            this.lastMessageTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.lastMessageTextBox, "lastMessageTextBox");
            this.lastMessageTextBox.ForeColor = System.Drawing.Color.Black;
            this.lastMessageTextBox.Name = "lastMessageTextBox";
            this.lastMessageTextBox.ReadOnly = true;
            this.lastMessageTextBox.TabStop = false;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Name = "label3";
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tsddSubscriptions,
            this.lblSyncronizationTask});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // tsddSubscriptions
            // 
            resources.ApplyResources(this.tsddSubscriptions, "tsddSubscriptions");
            this.tsddSubscriptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsddSubscriptions.Name = "tsddSubscriptions";
            this.tsddSubscriptions.SelectedIndexChanged += new System.EventHandler(this.tsddSubscriptions_SelectedIndexChanged);
            // 
            // lblSyncronizationTask
            // 
            this.lblSyncronizationTask.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblSyncronizationTask.ForeColor = System.Drawing.Color.Red;
            this.lblSyncronizationTask.Name = "lblSyncronizationTask";
            resources.ApplyResources(this.lblSyncronizationTask, "lblSyncronizationTask");
            this.lblSyncronizationTask.Click += new System.EventHandler(this.lblSyncronizationTask_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFile,
            this.mnuView,
            this.tsmAction,
            this.tmsHelp});
            this.menuStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // tsmFile
            // 
            this.tsmFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsmFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmNewPublication,
            this.toolStripSeparator2,
            this.tsmNewSubscruption,
            this.connectToSubscriptionToolStripMenuItem,
            this.tsmSyncronizationScheduler,
            this.tsmSeparator,
            this.tsmExit});
            this.tsmFile.Name = "tsmFile";
            resources.ApplyResources(this.tsmFile, "tsmFile");
            // 
            // tsmNewPublication
            // 
            this.tsmNewPublication.Image = global::TelreTia.Common.Replication.Properties.Resources.NewPublication;
            this.tsmNewPublication.Name = "tsmNewPublication";
            resources.ApplyResources(this.tsmNewPublication, "tsmNewPublication");
            this.tsmNewPublication.Click += new System.EventHandler(this.tsmNewPublication_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsmNewSubscruption
            // 
            this.tsmNewSubscruption.Image = global::TelreTia.Common.Replication.Properties.Resources.NewSubscription;
            this.tsmNewSubscruption.Name = "tsmNewSubscruption";
            resources.ApplyResources(this.tsmNewSubscruption, "tsmNewSubscruption");
            this.tsmNewSubscruption.Click += new System.EventHandler(this.tsmNewSubscruption_Click);
            // 
            // connectToSubscriptionToolStripMenuItem
            // 
            this.connectToSubscriptionToolStripMenuItem.Image = global::TelreTia.Common.Replication.Properties.Resources.ConnectSubscription;
            this.connectToSubscriptionToolStripMenuItem.Name = "connectToSubscriptionToolStripMenuItem";
            resources.ApplyResources(this.connectToSubscriptionToolStripMenuItem, "connectToSubscriptionToolStripMenuItem");
            this.connectToSubscriptionToolStripMenuItem.Click += new System.EventHandler(this.connectToSubscriptionToolStripMenuItem_Click);
            // 
            // tsmSyncronizationScheduler
            // 
            this.tsmSyncronizationScheduler.Image = global::TelreTia.Common.Replication.Properties.Resources.timelist;
            this.tsmSyncronizationScheduler.Name = "tsmSyncronizationScheduler";
            resources.ApplyResources(this.tsmSyncronizationScheduler, "tsmSyncronizationScheduler");
            this.tsmSyncronizationScheduler.Click += new System.EventHandler(this.tsmSyncronizationScheduler_Click);
            // 
            // tsmSeparator
            // 
            this.tsmSeparator.Name = "tsmSeparator";
            resources.ApplyResources(this.tsmSeparator, "tsmSeparator");
            // 
            // tsmExit
            // 
            this.tsmExit.Image = global::TelreTia.Common.Replication.Properties.Resources.Error;
            this.tsmExit.Name = "tsmExit";
            resources.ApplyResources(this.tsmExit, "tsmExit");
            this.tsmExit.Click += new System.EventHandler(this.tsmExit_Click);
            // 
            // mnuView
            // 
            this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmRefresh,
            this.tsmLogs});
            this.mnuView.Name = "mnuView";
            resources.ApplyResources(this.mnuView, "mnuView");
            // 
            // tsmRefresh
            // 
            this.tsmRefresh.Image = global::TelreTia.Common.Replication.Properties.Resources.Refresh;
            this.tsmRefresh.Name = "tsmRefresh";
            resources.ApplyResources(this.tsmRefresh, "tsmRefresh");
            this.tsmRefresh.Click += new System.EventHandler(this.tsmRefresh_Click);
            // 
            // tsmLogs
            // 
            this.tsmLogs.Image = global::TelreTia.Common.Replication.Properties.Resources.toggle_log;
            this.tsmLogs.Name = "tsmLogs";
            resources.ApplyResources(this.tsmLogs, "tsmLogs");
            this.tsmLogs.Click += new System.EventHandler(this.tsmLogs_Click);
            // 
            // tsmAction
            // 
            this.tsmAction.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmExecuteSubscription});
            this.tsmAction.Name = "tsmAction";
            resources.ApplyResources(this.tsmAction, "tsmAction");
            // 
            // tsmExecuteSubscription
            // 
            this.tsmExecuteSubscription.Image = global::TelreTia.Common.Replication.Properties.Resources.data_refresh;
            this.tsmExecuteSubscription.Name = "tsmExecuteSubscription";
            resources.ApplyResources(this.tsmExecuteSubscription, "tsmExecuteSubscription");
            this.tsmExecuteSubscription.Click += new System.EventHandler(this.tsmExecuteSubscription_Click);
            // 
            // tmsHelp
            // 
            this.tmsHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmsDocumentation,
            this.toolStripSeparator5,
            this.tmsAbout});
            this.tmsHelp.Name = "tmsHelp";
            resources.ApplyResources(this.tmsHelp, "tmsHelp");
            // 
            // tmsDocumentation
            // 
            this.tmsDocumentation.Name = "tmsDocumentation";
            resources.ApplyResources(this.tmsDocumentation, "tmsDocumentation");
            this.tmsDocumentation.Click += new System.EventHandler(this.tmsDocumentation_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // tmsAbout
            // 
            this.tmsAbout.Name = "tmsAbout";
            resources.ApplyResources(this.tmsAbout, "tmsAbout");
            this.tmsAbout.Click += new System.EventHandler(this.tmsAbout_Click);
            // 
            // notifyIcon
            // 
            resources.ApplyResources(this.notifyIcon, "notifyIcon");
            // 
            // SubscriberMonitor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "SubscriberMonitor";
            this.Load += new System.EventHandler(this.MergeSubscriberMonitor_Load);
            this.Resize += new System.EventHandler(this.SubscriberMonitor_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubscriberMonitor_KeyDown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
