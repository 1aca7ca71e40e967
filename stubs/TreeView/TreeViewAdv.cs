// Stand-in for the outside multi-column tree control that the client uses under the
// namespaces TreeView.Controls.Tree and TreeView.Model. That library is not part of the repository
// and no package serves it, so this small replacement is written from the client's own calls and
// has only the members they use: a tree with columns that reads its nodes through ITreeModel when a
// node expands, shows check boxes whose changes NodeCheck reports, and keeps the sorted column and
// its sort mark.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TreeView.Controls.Tree.ExtendedCells;

namespace TreeView.Controls.Tree
{
    /// <summary>
    /// A tree with column headers. Each row shows the cells of NodeControls in their columns; the
    /// first column is indented by level and holds the expand box.
    /// </summary>
    public class TreeViewAdv : Control
    {
        private const int Indent = 16;

        private readonly TreeNodeAdv _root;
        private readonly List<TreeColumn> _columns = new List<TreeColumn>();
        private readonly List<NodeControl> _nodeControls = new List<NodeControl>();
        private readonly List<TreeNodeAdv> _rows = new List<TreeNodeAdv>();
        private readonly VScrollBar _scrollBar = new VScrollBar();
        private ITreeModel _model;
        private TreeNodeAdv _selectedNode;
        private TreeColumn _sortedColumn;
        private TreeNodeAdv _dragNode;
        private Point _dragStart;

        public TreeViewAdv()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            _root = new TreeNodeAdv(this, null, null) { IsExpanded = true };
            _scrollBar.Dock = DockStyle.Right;
            _scrollBar.Visible = false;
            _scrollBar.ValueChanged += (s, e) => Invalidate();
            Controls.Add(_scrollBar);
        }

        public event EventHandler<TreeViewAdvEventArgs> Expanding;

        public event EventHandler<TreeViewAdvEventArgs> Expanded;

        /// <summary>A check box of a node was clicked and its item's state changed.</summary>
        public event EventHandler<TreeNodeAdvMouseEventArgs> NodeCheck;

        public event EventHandler<TreeNodeAdvMouseEventArgs> NodeMouseClick;

        public event EventHandler<TreeColumnEventArgs> ColumnClicked;

        public event ItemDragEventHandler ItemDrag;

        /// <summary>The invisible node above the model's first level.</summary>
        public TreeNodeAdv Root
        {
            get { return _root; }
        }

        public List<TreeColumn> Columns
        {
            get { return _columns; }
        }

        /// <summary>The cells of every row, drawn in this order within their columns.</summary>
        public List<NodeControl> NodeControls
        {
            get { return _nodeControls; }
        }

        /// <summary>Setting a model reads its first level.</summary>
        public ITreeModel Model
        {
            get { return _model; }
            set
            {
                if (_model != null)
                {
                    _model.NodesChanged -= Model_NodesChanged;
                    _model.NodesInserted -= Model_NodesInserted;
                    _model.NodesRemoved -= Model_NodesRemoved;
                    _model.StructureChanged -= Model_StructureChanged;
                }
                _model = value;
                _selectedNode = null;
                if (_model != null)
                {
                    _model.NodesChanged += Model_NodesChanged;
                    _model.NodesInserted += Model_NodesInserted;
                    _model.NodesRemoved += Model_NodesRemoved;
                    _model.StructureChanged += Model_StructureChanged;
                }
                ReadChilds(_root, true);
            }
        }

        public TreeNodeAdv SelectedNode
        {
            get { return _selectedNode; }
            set
            {
                _selectedNode = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The column the nodes are sorted by, or null. A click on a sortable header makes it the
        /// sorted column, or turns its order round when it already is; the header shows the order.
        /// </summary>
        public TreeColumn SortedColumn
        {
            get { return _sortedColumn; }
            set
            {
                _sortedColumn = value;
                Invalidate();
            }
        }

        private int RowHeight
        {
            get { return Font.Height + 4; }
        }

        private int HeaderHeight
        {
            get { return Font.Height + 8; }
        }

        private int VisibleRowCount
        {
            get { return Math.Max(1, (ClientSize.Height - HeaderHeight) / RowHeight); }
        }

        /// <summary>
        /// Reads the children of <paramref name="node"/> from the model again, replacing those it
        /// had; <paramref name="performFullUpdate"/> also redraws the tree.
        /// </summary>
        public void ReadChilds(TreeNodeAdv node, bool performFullUpdate)
        {
            node.Children.Clear();
            if (_model != null)
            {
                foreach (object item in _model.GetChildren(GetPath(node)) ?? new object[0])
                    node.Children.Add(CreateNode(node, item));
            }
            node.IsRead = true;
            if (performFullUpdate)
                FullUpdate();
        }

        /// <summary>Lays the rows out again from the nodes as they now stand and redraws.</summary>
        public void FullUpdate()
        {
            _rows.Clear();
            AddRows(_root);
            int hidden = _rows.Count - VisibleRowCount;
            _scrollBar.Visible = hidden > 0;
            if (hidden > 0)
            {
                _scrollBar.Maximum = _rows.Count - 1;
                _scrollBar.LargeChange = VisibleRowCount;
                _scrollBar.Value = Math.Min(_scrollBar.Value, hidden);
            }
            else
            {
                _scrollBar.Value = 0;
            }
            Invalidate();
        }

        /// <summary>The node and cell at a point of the control; null off the rows.</summary>
        public NodeControlInfo GetNodeControlInfoAt(Point point)
        {
            int row = point.Y < HeaderHeight ? -1 : (point.Y - HeaderHeight) / RowHeight + _scrollBar.Value;
            if (row < 0 || row >= _rows.Count)
                return null;
            TreeNodeAdv node = _rows[row];
            foreach (NodeControlInfo info in GetCells(node, RowTop(row)))
            {
                if (info.Bounds.Contains(point))
                    return info;
            }
            return new NodeControlInfo(node, null, new Rectangle(0, RowTop(row), ClientSize.Width, RowHeight));
        }

        internal void ExpandNode(TreeNodeAdv node)
        {
            if (node.IsExpanded || node.IsLeaf)
                return;
            Expanding?.Invoke(this, new TreeViewAdvEventArgs(node));
            if (!node.IsRead)
                ReadChilds(node, false);
            node.IsExpanded = true;
            FullUpdate();
            Expanded?.Invoke(this, new TreeViewAdvEventArgs(node));
        }

        internal void CollapseNode(TreeNodeAdv node, bool all)
        {
            if (node != _root)
                node.IsExpanded = false;
            if (all)
                CollapseBelow(node);
            FullUpdate();
        }

        private static void CollapseBelow(TreeNodeAdv node)
        {
            foreach (TreeNodeAdv child in node.Children)
            {
                child.IsExpanded = false;
                CollapseBelow(child);
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            FullUpdate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            FullUpdate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int width = ClientSize.Width - (_scrollBar.Visible ? _scrollBar.Width : 0);
            int x = 0;
            foreach (TreeColumn column in _columns)
            {
                DrawHeader(g, column, new Rectangle(x, 0, column.Width, HeaderHeight));
                x += column.Width;
            }
            for (int row = _scrollBar.Value; row < _rows.Count && row < _scrollBar.Value + VisibleRowCount + 1; row++)
            {
                TreeNodeAdv node = _rows[row];
                int top = RowTop(row);
                bool selected = node == _selectedNode;
                if (selected)
                    g.FillRectangle(SystemBrushes.Highlight, 0, top, width, RowHeight);
                if (node.CanExpand)
                    DrawExpandBox(g, ExpandBoxBounds(node, top), node.IsExpanded);
                foreach (NodeControlInfo info in GetCells(node, top))
                    info.Control.Draw(node, g, info.Bounds, this, selected);
            }
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            _dragNode = null;
            NodeControlInfo info = GetNodeControlInfoAt(e.Location);
            if (info != null)
            {
                SelectedNode = info.Node;
                if (e.Button == MouseButtons.Left)
                {
                    _dragNode = info.Node;
                    _dragStart = e.Location;
                    int top = info.Bounds.Top;
                    if (info.Node.CanExpand && ExpandBoxBounds(info.Node, top).Contains(e.Location))
                    {
                        _dragNode = null;
                        if (info.Node.IsExpanded)
                            info.Node.Collapse();
                        else
                            info.Node.Expand();
                    }
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_dragNode != null && e.Button == MouseButtons.Left &&
                (Math.Abs(e.X - _dragStart.X) > SystemInformation.DragSize.Width ||
                 Math.Abs(e.Y - _dragStart.Y) > SystemInformation.DragSize.Height))
            {
                TreeNodeAdv node = _dragNode;
                _dragNode = null;
                ItemDrag?.Invoke(this, new ItemDragEventArgs(MouseButtons.Left, node));
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _dragNode = null;
            base.OnMouseUp(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (e.Y < HeaderHeight)
            {
                TreeColumn column = ColumnAt(e.X);
                if (column != null)
                {
                    if (column.Sortable)
                    {
                        if (_sortedColumn == column)
                            column.SortOrder = column.SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
                        else if (column.SortOrder == SortOrder.None)
                            column.SortOrder = SortOrder.Ascending;
                        SortedColumn = column;
                    }
                    ColumnClicked?.Invoke(this, new TreeColumnEventArgs(column));
                }
            }
            else
            {
                NodeControlInfo info = GetNodeControlInfoAt(e.Location);
                if (info != null)
                {
                    TreeNodeAdvMouseEventArgs args = new TreeNodeAdvMouseEventArgs(e, info.Node);
                    NodeMouseClick?.Invoke(this, args);
                    NodeCheckBox checkBox = info.Control as NodeCheckBox;
                    if (!args.Handled && checkBox != null && e.Button == MouseButtons.Left)
                    {
                        checkBox.Toggle(info.Node);
                        Invalidate();
                        NodeCheck?.Invoke(this, new TreeNodeAdvMouseEventArgs(e, info.Node));
                    }
                }
            }
            base.OnMouseClick(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (_scrollBar.Visible)
            {
                int last = _scrollBar.Maximum - _scrollBar.LargeChange + 1;
                _scrollBar.Value = Math.Max(0, Math.Min(last, _scrollBar.Value - e.Delta / 40));
            }
            base.OnMouseWheel(e);
        }

        private void AddRows(TreeNodeAdv node)
        {
            foreach (TreeNodeAdv child in node.Children)
            {
                _rows.Add(child);
                if (child.IsExpanded)
                    AddRows(child);
            }
        }

        private TreeNodeAdv CreateNode(TreeNodeAdv parent, object item)
        {
            TreeNodeAdv node = new TreeNodeAdv(this, parent, item);
            node.IsLeaf = _model.IsLeaf(GetPath(node));
            return node;
        }

        private static TreePath GetPath(TreeNodeAdv node)
        {
            Stack<object> items = new Stack<object>();
            for (; node.Parent != null; node = node.Parent)
                items.Push(node.Tag);
            return new TreePath(items.ToArray());
        }

        /// <summary>The shown node of a model path, or null when it is not read.</summary>
        private TreeNodeAdv FindNode(TreePath path)
        {
            TreeNodeAdv node = _root;
            foreach (object item in path.FullPath)
            {
                node = node.Children.Find(child => Equals(child.Tag, item));
                if (node == null)
                    return null;
            }
            return node;
        }

        private int RowTop(int row)
        {
            return HeaderHeight + (row - _scrollBar.Value) * RowHeight;
        }

        private TreeColumn ColumnAt(int x)
        {
            int left = 0;
            foreach (TreeColumn column in _columns)
            {
                if (x >= left && x < left + column.Width)
                    return column;
                left += column.Width;
            }
            return null;
        }

        private Rectangle ExpandBoxBounds(TreeNodeAdv node, int top)
        {
            return new Rectangle(node.Level * Indent, top, Indent, RowHeight);
        }

        /// <summary>The cells of a row, column by column; the first column starts after the indent and expand box.</summary>
        private IEnumerable<NodeControlInfo> GetCells(TreeNodeAdv node, int top)
        {
            int left = 0;
            for (int i = 0; i < _columns.Count; i++)
            {
                TreeColumn column = _columns[i];
                int x = left + (i == 0 ? (node.Level + 1) * Indent : 0);
                int right = left + column.Width;
                foreach (NodeControl control in _nodeControls)
                {
                    if (control.ParentColumn != column && (control.ParentColumn != null || i != 0))
                        continue;
                    int width = Math.Min(control.GetWidth(right - x), right - x);
                    if (width <= 0)
                        break;
                    yield return new NodeControlInfo(node, control, new Rectangle(x, top, width, RowHeight));
                    x += width;
                }
                left = right;
            }
        }

        private void DrawHeader(Graphics g, TreeColumn column, Rectangle bounds)
        {
            g.FillRectangle(SystemBrushes.Control, bounds);
            ControlPaint.DrawBorder3D(g, bounds, Border3DStyle.Etched, Border3DSide.Right | Border3DSide.Bottom);
            Rectangle text = new Rectangle(bounds.X + 4, bounds.Y, bounds.Width - 18, bounds.Height);
            TextRenderer.DrawText(g, column.Text, Font, text, SystemColors.ControlText,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            if (column != _sortedColumn || column.SortOrder == SortOrder.None)
                return;
            int cx = bounds.Right - 10, cy = bounds.Top + bounds.Height / 2;
            Point[] mark = column.SortOrder == SortOrder.Ascending
                ? new[] { new Point(cx - 4, cy + 2), new Point(cx + 4, cy + 2), new Point(cx, cy - 3) }
                : new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 3) };
            g.FillPolygon(SystemBrushes.ControlDarkDark, mark);
        }

        private static void DrawExpandBox(Graphics g, Rectangle cell, bool expanded)
        {
            Rectangle box = new Rectangle(cell.X + (cell.Width - 9) / 2, cell.Y + (cell.Height - 9) / 2, 8, 8);
            g.FillRectangle(SystemBrushes.Window, box);
            g.DrawRectangle(SystemPens.ControlDark, box);
            g.DrawLine(SystemPens.ControlText, box.X + 2, box.Y + 4, box.Right - 2, box.Y + 4);
            if (!expanded)
                g.DrawLine(SystemPens.ControlText, box.X + 4, box.Y + 2, box.X + 4, box.Bottom - 2);
        }

        private void Model_NodesInserted(object sender, TreeModelEventArgs e)
        {
            ChangeNode(e, parent =>
            {
                foreach (object item in e.Children)
                    parent.Children.Add(CreateNode(parent, item));
            });
        }

        private void Model_NodesRemoved(object sender, TreeModelEventArgs e)
        {
            ChangeNode(e, parent => parent.Children.RemoveAll(child => Array.IndexOf(e.Children, child.Tag) >= 0));
        }

        private void Model_NodesChanged(object sender, TreeModelEventArgs e)
        {
            Invalidate();
        }

        private void Model_StructureChanged(object sender, TreePathEventArgs e)
        {
            ChangeNode(e, node => ReadChilds(node, false));
        }

        /// <summary>
        /// Applies a model change to the shown node of its path, if that node is read, and lays the
        /// rows out again. The model raises its events from the thread that reads a listing; the
        /// change is made on the tree's own thread, in the order the events came.
        /// </summary>
        private void ChangeNode(TreePathEventArgs e, Action<TreeNodeAdv> change)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<TreePathEventArgs, Action<TreeNodeAdv>>(ChangeNode), e, change);
                return;
            }
            TreeNodeAdv node = FindNode(e.Path);
            if (node == null)
                return;
            change(node);
            FullUpdate();
        }
    }
}
