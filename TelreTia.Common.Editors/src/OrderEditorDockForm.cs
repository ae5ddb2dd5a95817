/*
 * Lets the user build the order screen from nested split containers, each holding up to two part
 * editors, and saves or loads that arrangement as rows of a single Panel table. Saving walks the
 * container tree depth-first and writes one row per container naming its parent panel. Loading
 * rebuilds the tree row by row, finding each parent by name under the host. LoadLayout, SaveLayout
 * and DefaultLayout are internal static, so callers outside this form can build a layout too.
 * Database commands keep one AppSetting per department, keyed by business and special type, and
 * call EDLibrary.LoadOrdersLayouts after a successful write.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors.Base.Designers;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Designer of the order screen layout: the containers (OrderDockPanel) and the part editor in
    /// each of their panels. A layout is kept as the XML of an OrderLayout data set, in a file or
    /// in the ValueEx of the department's OrderLayout application setting (Type "business
    /// type,special type"), which OrderEditorControlEx reads.
    /// </summary>
    public class OrderEditorDockForm : Content
    {
        /// <summary>
        /// Name of the only table in a layout. LoadLayout ignores a data set that lacks this table.
        /// </summary>
        private const string PanelTable = "Panel";
        /// <summary>
        /// Saving uses this constant but FindSetting's criteria spell the name out, so the two must
        /// stay equal.
        /// </summary>
        private const string SettingName = "OrderLayout";

        private Panel pnlDesign;
        private ContextMenuStrip mnuHost;
        /// <summary>
        /// Set to true by database loads and saves, and to false by file loads and by deletion.
        /// </summary>
        private bool m_LoadedFromDatabase = false;

        public OrderEditorDockForm()
        {
            // Text and TabText are always kept equal, and a trailing '*' on them marks unsaved
            // changes.
            Text = TabText = "Order layout";
            ShowHint = DockState.Document;

            pnlDesign = new Panel();
            pnlDesign.Dock = DockStyle.Fill;
            Controls.Add(pnlDesign);

            // The empty surface offers the first container and the layout commands.
            mnuHost = new ContextMenuStrip();
            // Each item adds a new top-level container on the surface with the given split
            // orientation and dock.
            mnuHost.Items.Add("Vertical top", null, delegate { AddRoot(Orientation.Vertical, DockStyle.Top); });
            mnuHost.Items.Add("Vertical fill", null, delegate { AddRoot(Orientation.Vertical, DockStyle.Fill); });
            mnuHost.Items.Add("Horizontal top", null, delegate { AddRoot(Orientation.Horizontal, DockStyle.Top); });
            mnuHost.Items.Add("Horizontal fill", null, delegate { AddRoot(Orientation.Horizontal, DockStyle.Fill); });
            mnuHost.Items.Add(new ToolStripSeparator());
            // Clearing removes every container from the surface and only marks the layout changed.
            // Nothing is stored until a save command runs.
            mnuHost.Items.Add("Clear layout", null, delegate { pnlDesign.Controls.Clear(); MarkChanged(); });
            mnuHost.Items.Add("Save layout to database...", null, saveToDatabaseLayoutToolStripMenuItem_Click);
            mnuHost.Items.Add("Load layout from database...", null, loadLayoutFromDatabaseToolStripMenuItem_Click);
            mnuHost.Items.Add("Delete layout from database", null, deleteFromDatabaseLayoutToolStripMenuItem_Click);
            mnuHost.Items.Add("Save layout to file...", null, saveLayoutToolStripMenuItem_Click);
            mnuHost.Items.Add("Load layout from file...", null, loadLayoutToolStripMenuItem_Click);
            pnlDesign.ContextMenuStrip = mnuHost;
        }

        /// <summary>Opens with the department's saved layout, else the default one.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // A setting whose ValueEx is null or empty, as the delete command leaves it, falls
            // back to the default layout.
            AppSetting setting = FindSetting();
            if (setting != null && !string.IsNullOrEmpty(setting.ValueEx))
            {
                OrderLayout layout = new OrderLayout();
                // Saved XML is written with its schema, so reading it into a new OrderLayout
                // restores the Panel table and its columns.
                layout.ReadXml(new StringReader(setting.ValueEx));
                m_LoadedFromDatabase = true;
                LoadLayout(pnlDesign, layout, true, true);
            }
            else
                LoadLayout(pnlDesign, DefaultLayout(), true, false);
            // Opening counts as unchanged, so any '*' is removed from the title.
            Text = TabText = Text.TrimEnd('*');
        }

        private void AddRoot(Orientation orientation, DockStyle dock)
        {
            // The new container is not stored in a field. SaveContainers later finds it only by
            // walking pnlDesign's controls.
            new OrderDockPanel(pnlDesign, orientation, dock);
        }

        private void MarkChanged()
        {
            // Trimming first keeps exactly one marker. For example, 'Order layout*' stays 'Order
            // layout*' instead of gaining a second '*'.
            Text = TabText = Text.TrimEnd('*') + "*";
        }

        #region Layout <-> controls

        /// <summary>An empty layout data set with the container table.</summary>
        internal static OrderLayout NewLayout()
        {
            // Each row is one container: its parent panel's name (empty at top level), orientation
            // and dock as ints, the names of its two panels, the part editor in each as an
            // OrderEditorControls int, its size along the dock, and its splitter distance.
            OrderLayout layout = new OrderLayout();
            DataTable table = layout.Tables.Add(PanelTable);
            table.Columns.Add("Parent", typeof(string));
            table.Columns.Add("Orientation", typeof(int));
            table.Columns.Add("Dock", typeof(int));
            table.Columns.Add("Panel1Name", typeof(string));
            table.Columns.Add("Panel2Name", typeof(string));
            table.Columns.Add("Editor1", typeof(int));
            table.Columns.Add("Editor2", typeof(int));
            table.Columns.Add("Size", typeof(int));
            table.Columns.Add("SplitterDistance", typeof(int));
            return layout;
        }

        private static void AddRow(DataSet layout, string parent, Orientation orientation, DockStyle dock, string panel1, string panel2, OrderEditorControls editor1, OrderEditorControls editor2, int size, int splitter)
        {
            // Values are placed by position, so the argument order here must match the column
            // order in NewLayout. Enums are stored as ints.
            layout.Tables[PanelTable].Rows.Add(parent, (int)orientation, (int)dock, panel1, panel2, (int)editor1, (int)editor2, size, splitter);
        }

        /// <summary>
        /// The layout used where none is saved: general and vehicle, customer and project, then the
        /// order lines with the notes.
        /// </summary>
        internal static OrderLayout DefaultLayout()
        {
            OrderLayout layout = NewLayout();
            // An empty parent makes all three rows top level. The first two are docked Top at 150
            // and 120 pixels high. The third fills the rest, and its Size of 0 leaves the size to
            // docking. Splitters sit at 400, 400 and 250.
            AddRow(layout, string.Empty, Orientation.Vertical, DockStyle.Top, "P1General", "P2Vehicle", OrderEditorControls.General, OrderEditorControls.Vehicle, 150, 400);
            AddRow(layout, string.Empty, Orientation.Vertical, DockStyle.Top, "P1Customer", "P2Project", OrderEditorControls.Customer, OrderEditorControls.Project, 120, 400);
            AddRow(layout, string.Empty, Orientation.Horizontal, DockStyle.Fill, "P1Lines", "P2Notes", OrderEditorControls.Lines, OrderEditorControls.Notes, 0, 250);
            return layout;
        }

        /// <summary>
        /// Builds the containers of a layout on host, in the order they were saved (a container's
        /// parent panel is always built before it).
        /// </summary>
        internal static void LoadLayout(Control host, DataSet layout, bool isDesigner, bool loadedFromDatabase)
        {
            // Clearing comes first, so a null or tableless layout leaves the host empty instead of
            // keeping the previous containers.
            host.Controls.Clear();
            if (layout == null || !layout.Tables.Contains(PanelTable)) return;

            foreach (DataRow row in layout.Tables[PanelTable].Rows)
            {
                Control parent = host;
                // Convert.ToString turns DBNull into an empty string, so a missing Parent also
                // means top level.
                string parentName = Convert.ToString(row["Parent"]);
                if (!string.IsNullOrEmpty(parentName))
                {
                    // The search covers the whole tree under host by control name, so panel names
                    // must be unique. A row whose parent isn't built yet is skipped, and with it
                    // every row nested under that container.
                    Control[] found = host.Controls.Find(parentName, true);
                    if (found.Length == 0) continue;
                    parent = found[0];
                }

                // Convert.ToInt32 throws on DBNull, so every numeric column of a row must be
                // filled.
                DockStyle dock = (DockStyle)Convert.ToInt32(row["Dock"]);
                OrderDockPanel panel = new OrderDockPanel(parent, (Orientation)Convert.ToInt32(row["Orientation"]), dock,
                    Convert.ToString(row["Panel1Name"]), Convert.ToString(row["Panel2Name"]),
                    (OrderEditorControls)Convert.ToInt32(row["Editor1"]), (OrderEditorControls)Convert.ToInt32(row["Editor2"]),
                    isDesigner, loadedFromDatabase);

                // Size applies only along the docked edge: height for Top or Bottom, width for
                // Left or Right. A size of 0, or a Fill or None dock, leaves the size to docking.
                int size = Convert.ToInt32(row["Size"]);
                if (size > 0)
                {
                    if (dock == DockStyle.Top || dock == DockStyle.Bottom) panel.Height = size;
                    else if (dock == DockStyle.Left || dock == DockStyle.Right) panel.Width = size;
                }
                int splitter = Convert.ToInt32(row["SplitterDistance"]);
                try
                {
                    // A distance of 0 or less keeps the split the container was created with.
                    if (splitter > 0) panel.SplitterDistance = splitter;
                }
                catch (ArgumentException)
                {
                    // A distance that does not fit the current size keeps the default split.
                }
            }
        }

        /// <summary>Writes the containers under host into a layout, parents first.</summary>
        internal static OrderLayout SaveLayout(Control host)
        {
            // Rows come out parents first, so LoadLayout, reading them in order, always finds each
            // parent panel already built.
            OrderLayout layout = NewLayout();
            SaveContainers(layout, host, string.Empty);
            return layout;
        }

        /// <summary>
        /// Depth-first: a container's row comes first, then everything inside its Panel1, then
        /// inside its Panel2, and only then its next sibling.
        /// </summary>
        private static void SaveContainers(DataSet layout, Control parent, string parentName)
        {
            // Each container was put at index 0 when it was made, so the last child is the oldest.
            for (int i = parent.Controls.Count - 1; i >= 0; i--)
            {
                OrderDockPanel panel = parent.Controls[i] as OrderDockPanel;
                if (panel == null) continue;
                // This mirrors LoadLayout: Fill and None save a size of 0, so they are not resized
                // on load.
                int size = panel.Dock == DockStyle.Top || panel.Dock == DockStyle.Bottom ? panel.Height
                         : panel.Dock == DockStyle.Left || panel.Dock == DockStyle.Right ? panel.Width : 0;
                AddRow(layout, parentName, panel.Orientation, panel.Dock, panel.Panel1.Name, panel.Panel2.Name,
                    panel.OrderEditorControlType1, panel.OrderEditorControlType2, size, panel.SplitterDistance);
                SaveContainers(layout, panel.Panel1, panel.Panel1.Name);
                SaveContainers(layout, panel.Panel2, panel.Panel2.Name);
            }
        }

        #endregion

        #region Layout commands (also called from the containers' menus)

        private static string LayoutType()
        {
            // For example, business type 2 with special type 0 gives "2,0", which is compared as
            // text with AppSetting.Type.
            return (int)BOLibrary.CurrentDepartment.BusinessType + "," + (int)BOLibrary.CurrentDepartment.SpecialType;
        }

        /// <summary>The department's OrderLayout setting, or null.</summary>
        private static AppSetting FindSetting()
        {
            // Reads every undeleted OrderLayout setting and filters in memory by type and
            // department. If several match, the first one read wins.
            GenericCollection settings = new GenericCollection("AppSettings");
            settings.Criteria = "RecordDeleted = 0 AND Name = 'OrderLayout'";
            settings.ReadCollection();
            string type = LayoutType();
            foreach (AppSetting setting in settings)
                if (setting.Type == type && setting.Department.ID == BOLibrary.CurrentDepartment.ID)
                    return setting;
            return null;
        }

        public void saveLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Order layout (*.xml)|*.xml";
            // Cancelling leaves both the layout and the title unchanged.
            if (dlg.ShowDialog() != DialogResult.OK) return;
            // WriteSchema stores the table definition in the file, so a plain ReadXml rebuilds it.
            SaveLayout(pnlDesign).WriteXml(dlg.FileName, XmlWriteMode.WriteSchema);
            Text = TabText = Text.TrimEnd('*');
        }

        public void loadLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Order layout (*.xml)|*.xml";
            if (dlg.ShowDialog() != DialogResult.OK) return;
            OrderLayout layout = new OrderLayout();
            // The file's layout replaces the surface at once, and the title is left as it was.
            layout.ReadXml(dlg.FileName);
            m_LoadedFromDatabase = false;
            LoadLayout(pnlDesign, layout, true, false);
        }

        public void saveToDatabaseLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppSetting setting = FindSetting();
            // With no setting yet, a new one gets the name, type and department that FindSetting
            // filters on, so the next lookup finds it.
            if (setting == null)
            {
                setting = new AppSetting();
                setting.Name = SettingName;
                setting.Type = LayoutType();
                setting.Department = BOLibrary.CurrentDepartment;
            }
            StringWriter sw = new StringWriter();
            SaveLayout(pnlDesign).WriteXml(sw, XmlWriteMode.WriteSchema);
            setting.ValueEx = sw.ToString();
            // Only a successful Write clears the '*' and refreshes the layouts. On failure the
            // title keeps showing unsaved changes.
            if (setting.Write())
            {
                m_LoadedFromDatabase = true;
                Text = TabText = Text.TrimEnd('*');
                EDLibrary.LoadOrdersLayouts();
            }
        }

        public void loadLayoutFromDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppSetting setting = FindSetting();
            // A setting emptied by the delete command counts as no saved layout.
            if (setting == null || string.IsNullOrEmpty(setting.ValueEx))
            {
                MessageBox.Show("No order layout is saved for this department.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            OrderLayout layout = new OrderLayout();
            layout.ReadXml(new StringReader(setting.ValueEx));
            m_LoadedFromDatabase = true;
            LoadLayout(pnlDesign, layout, true, true);
        }

        public void deleteFromDatabaseLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppSetting setting = FindSetting();
            if (setting == null) return;
            // The question is asked only when a setting exists.
            if (MessageBox.Show(Properties.Resources.Delete + "?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            // The setting record stays and only its ValueEx is cleared. A later save reuses the
            // same record, and OnLoad falls back to the default layout.
            setting.ValueEx = null;
            setting.Write();
            m_LoadedFromDatabase = false;
            // The designer surface keeps its containers. Only the stored copy is gone.
            EDLibrary.LoadOrdersLayouts();
        }

        #endregion
    }
}
