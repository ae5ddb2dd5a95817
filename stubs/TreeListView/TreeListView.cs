// Stand-in for the CommonTools TreeListView control (CodeProject): a tree whose rows carry one cell per column.
// This small version draws a header and the cells of each row over a WinForms TreeView, which does the
// expanding, selecting and scrolling. Only the members the callers use are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CommonTools
{
    public class CellFormat
    {
        public Color BackColor { get; set; } = Color.Empty;
        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;
    }

    public class TreeListColumn
    {
        public TreeListColumn(string fieldName, string caption)
        {
            Fieldname = fieldName;
            Caption = caption;
        }

        public string Fieldname { get; private set; }
        public string Caption { get; set; }
        public int Width { get; set; } = 50;
        /// <summary>
        /// AutoSize and AutoSizeMinSize are stored but never read in this stub, so every column is
        /// drawn at its fixed Width, while the CommonTools control computes the width of AutoSize
        /// columns itself.
        /// </summary>
        public bool AutoSize { get; set; }
        public int AutoSizeMinSize { get; set; }
        public CellFormat CellFormat { get; } = new CellFormat();
        public CellFormat HeaderFormat { get; } = new CellFormat();
    }

    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        private readonly List<TreeListColumn> m_Columns = new List<TreeListColumn>();
        private readonly TreeListView m_Owner;
        internal TreeListColumnCollection(TreeListView owner) { m_Owner = owner; }
        public int Count { get { return m_Columns.Count; } }
        public TreeListColumn this[int index] { get { return m_Columns[index]; } }
        public void Add(TreeListColumn column) { m_Columns.Add(column); m_Owner.RecalcLayout(); }
        public void AddRange(TreeListColumn[] columns) { m_Columns.AddRange(columns); m_Owner.RecalcLayout(); }
        public void Clear() { m_Columns.Clear(); m_Owner.RecalcLayout(); }
        public IEnumerator<TreeListColumn> GetEnumerator() { return m_Columns.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ColumnsOptions { public int HeaderHeight { get; set; } = 20; }

    public class RowOptions
    {
        public int ItemHeight { get; set; } = 18;
        public bool ShowHeader { get; set; } = true;
    }

    public class ViewOptions
    {
        public int Indent { get; set; } = 16;
        public bool ShowPlusMinus { get; set; } = true;
    }

    public class Node
    {
        private readonly Dictionary<int, object> m_Cells = new Dictionary<int, object>();

        public Node() { Nodes = new NodeCollection(this, null); }

        public object this[int column]
        {
            get { object v; return m_Cells.TryGetValue(column, out v) ? v : null; }
            set { m_Cells[column] = value; Nodes.Changed(); }
        }

        public object Tag { get; set; }
        public int ImageId { get; set; } = -1;
        public Node Parent { get; internal set; }
        public NodeCollection Nodes { get; private set; }
        public bool Expanded { get; set; }
        internal TreeNode TreeNode { get; set; }

        public void ExpandAll()
        {
            Expanded = true;
            foreach (Node n in Nodes)
                n.ExpandAll();
            if (TreeNode != null)
                TreeNode.ExpandAll();
        }

        internal TreeListView View
        {
            get
            {
                Node n = this;
                while (n.Parent != null)
                    n = n.Parent;
                return n.Nodes.RootView ?? n.m_RootView;
            }
        }

        internal TreeListView m_RootView;
    }

    public class NodeCollection : IEnumerable<Node>
    {
        private readonly List<Node> m_Nodes = new List<Node>();
        private readonly Node m_Owner;
        internal TreeListView RootView { get; private set; }

        internal NodeCollection(Node owner, TreeListView view)
        {
            m_Owner = owner;
            RootView = view;
        }

        public int Count { get { return m_Nodes.Count; } }
        public Node this[int index] { get { return m_Nodes[index]; } }

        public Node Add(Node node)
        {
            node.Parent = m_Owner;
            node.m_RootView = RootView;
            m_Nodes.Add(node);
            Changed();
            return node;
        }

        public void Remove(Node node)
        {
            if (m_Nodes.Remove(node))
            {
                node.Parent = null;
                node.m_RootView = null;
                Changed();
            }
        }

        public void Clear()
        {
            m_Nodes.Clear();
            Changed();
        }

        internal void Changed()
        {
            TreeListView view = RootView ?? (m_Owner == null ? null : m_Owner.View);
            if (view != null)
                view.RecalcLayout();
        }

        public IEnumerator<Node> GetEnumerator() { return m_Nodes.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class TreeListView : Control
    {
        private readonly TreeView m_Tree = new TreeView();
        private readonly Panel m_Header = new Panel();
        private bool m_Building;

        public TreeListView()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new NodeCollection(null, this);
            m_Header.Dock = DockStyle.Top;
            m_Header.Height = ColumnsOptions.HeaderHeight;
            m_Header.Paint += Header_Paint;
            m_Tree.Dock = DockStyle.Fill;
            m_Tree.HideSelection = false;
            m_Tree.FullRowSelect = true;
            m_Tree.DrawMode = TreeViewDrawMode.OwnerDrawText;
            m_Tree.DrawNode += Tree_DrawNode;
            m_Tree.AfterSelect += Tree_AfterSelect;
            m_Tree.DoubleClick += (s, e) => OnDoubleClick(e);
            m_Tree.Click += (s, e) => OnClick(e);
            Controls.Add(m_Tree);
            Controls.Add(m_Header);
        }

        public TreeListColumnCollection Columns { get; private set; }
        public ColumnsOptions ColumnsOptions { get; } = new ColumnsOptions();
        public RowOptions RowOptions { get; } = new RowOptions();
        public ViewOptions ViewOptions { get; } = new ViewOptions();
        public NodeCollection Nodes { get; private set; }
        public Node FocusedNode { get; private set; }
        /// <summary>
        /// MultiSelect is stored but never read: the inner TreeView selects one row at a time,
        /// whereas the CommonTools control lets several rows be selected when it is set.
        /// </summary>
        public bool MultiSelect { get; set; }

        public ImageList Images
        {
            get { return m_Tree.ImageList; }
            set { m_Tree.ImageList = value; }
        }

        public event TreeViewEventHandler AfterSelect;

        /// <summary>Rebuilds the rows from the nodes and applies the options.</summary>
        public void RecalcLayout()
        {
            if (m_Building)
                return;
            m_Building = true;
            try
            {
                m_Header.Height = ColumnsOptions.HeaderHeight;
                m_Header.Visible = RowOptions.ShowHeader;
                m_Tree.ItemHeight = Math.Max(1, RowOptions.ItemHeight);
                m_Tree.Indent = Math.Max(0, ViewOptions.Indent);
                m_Tree.ShowPlusMinus = ViewOptions.ShowPlusMinus;
                m_Tree.BeginUpdate();
                m_Tree.Nodes.Clear();
                foreach (Node n in Nodes)
                    m_Tree.Nodes.Add(Build(n));
                if (FocusedNode != null && FocusedNode.TreeNode != null && FocusedNode.TreeNode.TreeView == m_Tree)
                    m_Tree.SelectedNode = FocusedNode.TreeNode;
                m_Tree.EndUpdate();
                m_Header.Invalidate();
            }
            finally
            {
                m_Building = false;
            }
        }

        private TreeNode Build(Node node)
        {
            TreeNode tn = new TreeNode(Convert.ToString(node[0]));
            tn.Tag = node;
            if (node.ImageId >= 0)
            {
                tn.ImageIndex = node.ImageId;
                tn.SelectedImageIndex = node.ImageId;
            }
            node.TreeNode = tn;
            foreach (Node child in node.Nodes)
                tn.Nodes.Add(Build(child));
            if (node.Expanded)
                tn.Expand();
            return tn;
        }

        public void SelectNode(Node node)
        {
            FocusedNode = node;
            if (node != null && node.TreeNode != null && node.TreeNode.TreeView == m_Tree)
                m_Tree.SelectedNode = node.TreeNode;
        }

        private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            FocusedNode = e.Node == null ? null : e.Node.Tag as Node;
            if (!m_Building && AfterSelect != null)
                AfterSelect(this, e);
        }

        private int ColumnLeft(int index)
        {
            int x = 0;
            for (int i = 0; i < index && i < Columns.Count; i++)
                x += Columns[i].Width;
            return x;
        }

        private void Header_Paint(object sender, PaintEventArgs e)
        {
            for (int i = 0; i < Columns.Count; i++)
            {
                TreeListColumn c = Columns[i];
                Rectangle r = new Rectangle(ColumnLeft(i), 0, c.Width, m_Header.Height - 1);
                if (!c.HeaderFormat.BackColor.IsEmpty)
                    using (Brush b = new SolidBrush(c.HeaderFormat.BackColor))
                        e.Graphics.FillRectangle(b, r);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
                TextRenderer.DrawText(e.Graphics, c.Caption, Font, r, ForeColor, Flags(c.HeaderFormat.TextAlignment));
            }
        }

        private void Tree_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            Node node = e.Node.Tag as Node;
            if (node == null || Columns.Count == 0)
            {
                e.DrawDefault = true;
                return;
            }
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            Color fore = selected ? SystemColors.HighlightText : ForeColor;
            int first = Columns[0].Width - e.Bounds.X;
            Rectangle r0 = new Rectangle(e.Bounds.X, e.Bounds.Y, Math.Max(first, e.Bounds.Width), e.Bounds.Height);
            if (selected)
                e.Graphics.FillRectangle(SystemBrushes.Highlight, new Rectangle(e.Bounds.X, e.Bounds.Y, m_Tree.ClientSize.Width, e.Bounds.Height));
            TextRenderer.DrawText(e.Graphics, Convert.ToString(node[0]), Font, r0, fore, Flags(Columns[0].CellFormat.TextAlignment));
            for (int i = 1; i < Columns.Count; i++)
            {
                TreeListColumn c = Columns[i];
                Rectangle r = new Rectangle(ColumnLeft(i), e.Bounds.Y, c.Width, e.Bounds.Height);
                if (!selected && !c.CellFormat.BackColor.IsEmpty)
                    using (Brush b = new SolidBrush(c.CellFormat.BackColor))
                        e.Graphics.FillRectangle(b, r);
                TextRenderer.DrawText(e.Graphics, Convert.ToString(node[i]), Font, r, fore, Flags(c.CellFormat.TextAlignment));
            }
        }

        private static TextFormatFlags Flags(ContentAlignment a)
        {
            TextFormatFlags f = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
            switch (a)
            {
                case ContentAlignment.TopRight: case ContentAlignment.MiddleRight: case ContentAlignment.BottomRight:
                    return f | TextFormatFlags.Right;
                case ContentAlignment.TopCenter: case ContentAlignment.MiddleCenter: case ContentAlignment.BottomCenter:
                    return f | TextFormatFlags.HorizontalCenter;
                default:
                    return f | TextFormatFlags.Left;
            }
        }
    }
}
