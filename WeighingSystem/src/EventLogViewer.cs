/*
 * Dockable panel that reads the Events table through GenericCollection and binds it to a read-only
 * grid. Rows are reloaded each time the panel becomes visible and whenever Refresh is pressed, so
 * reopening a hidden panel shows current data.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace Weighing_System
{
    /// <summary>
    /// Lists the event log the program writes into the Events table (newest first). The main
    /// window keeps one instance and restores it from a saved layout as "EventLogViewer".
    /// </summary>
    public class EventLogViewer : Content
    {
        private DataGridView dgvEvents;
        private ToolStrip tsEvents;
        private ToolStripButton tsbRefresh;

        public EventLogViewer()
        {
            dgvEvents = new DataGridView();
            dgvEvents.Dock = DockStyle.Fill;
            dgvEvents.ReadOnly = true;
            dgvEvents.AllowUserToAddRows = false;
            dgvEvents.AllowUserToDeleteRows = false;
            dgvEvents.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvEvents.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;

            tsbRefresh = new ToolStripButton("Refresh");
            tsbRefresh.Click += new EventHandler(tsbRefresh_Click);
            tsEvents = new ToolStrip(tsbRefresh);

            Controls.Add(dgvEvents);
            Controls.Add(tsEvents);

            // The saved layout finds this panel by this Name, so renaming it would stop the layout
            // from restoring it.
            Name = "EventLogViewer";
            Text = TabText = "Event log";
            // Closing hides the panel instead of disposing it. The single instance survives, and
            // VisibleChanged reloads it when it is shown again.
            HideOnClose = true;
            VisibleChanged += new EventHandler(EventLogViewer_VisibleChanged);
        }

        private void EventLogViewer_VisibleChanged(object sender, EventArgs e)
        {
            // Only becoming visible triggers a reload; hiding the panel does not query the
            // database.
            if (Visible)
                LoadEvents();
        }

        private void tsbRefresh_Click(object sender, EventArgs e)
        {
            LoadEvents();
        }

        private void LoadEvents()
        {
            GenericCollection events = new GenericCollection("Events");
            events.OrderBy = "ID DESC";
            events.ReadCollection();
            // Each load reads every row and replaces the grid's previous data source.
            dgvEvents.DataSource = events.TableValue;
        }
    }
}
