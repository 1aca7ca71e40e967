// Stand-in for the node, column and event types of the outside tree control
// (TreeView.Controls.Tree), written from the client's callers; see TreeViewAdv.cs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TreeView.Controls.Tree.ExtendedCells;

namespace TreeView.Controls.Tree
{
    /// <summary>
    /// One shown node: it holds a model item in Tag and its children once they are read.
    /// </summary>
    public class TreeNodeAdv
    {
        /// <summary>Set when the item is left out of the backup; the tree greys its text.</summary>
        public bool _isExlude;

        private readonly List<TreeNodeAdv> _children = new List<TreeNodeAdv>();

        internal TreeNodeAdv(TreeViewAdv tree, TreeNodeAdv parent, object tag)
        {
            Tree = tree;
            Parent = parent;
            Tag = tag;
        }

        public TreeViewAdv Tree { get; private set; }

        public TreeNodeAdv Parent { get; private set; }

        /// <summary>The model item this node shows.</summary>
        public object Tag { get; private set; }

        /// <summary>
        /// The children in their shown order. The list may be sorted in place (as the client does
        /// with its Compare* classes); FullUpdate then shows the new order.
        /// </summary>
        public List<TreeNodeAdv> Children
        {
            get { return _children; }
        }

        /// <summary>The model said the item can have no children.</summary>
        public bool IsLeaf { get; internal set; }

        public bool IsExpanded { get; internal set; }

        /// <summary>The children were read from the model at least once.</summary>
        internal bool IsRead { get; set; }

        /// <summary>It may have children: not a leaf, and not read as empty.</summary>
        public bool CanExpand
        {
            get { return !IsLeaf && (!IsRead || _children.Count > 0); }
        }

        public bool IsExclude
        {
            get { return _isExlude; }
            set { _isExlude = value; }
        }

        /// <summary>0 for the model's first level.</summary>
        internal int Level
        {
            get { return Parent == null ? -1 : Parent.Level + 1; }
        }

        public void Expand()
        {
            Tree.ExpandNode(this);
        }

        public void Collapse()
        {
            Tree.CollapseNode(this, false);
        }

        /// <summary>Collapses the node and every node below it.</summary>
        public void CollapseAll()
        {
            Tree.CollapseNode(this, true);
        }

        /// <summary>The item's own text.</summary>
        public override string ToString()
        {
            return Tag == null ? string.Empty : Tag.ToString();
        }
    }

    /// <summary>A column of the tree: its header text, width and sort state.</summary>
    public class TreeColumn
    {
        public TreeColumn()
            : this(string.Empty, 100)
        {
        }

        public TreeColumn(string text, int width)
        {
            Text = text;
            Width = width;
            SortOrder = SortOrder.None;
        }

        public string Text { get; set; }

        public int Width { get; set; }

        /// <summary>A click on the header sorts by this column.</summary>
        public bool Sortable { get; set; }

        /// <summary>The order the column sorts in; the header shows it while the column is sorted.</summary>
        public SortOrder SortOrder { get; set; }
    }

    /// <summary>A node, for the expand events.</summary>
    public class TreeViewAdvEventArgs : EventArgs
    {
        public TreeViewAdvEventArgs(TreeNodeAdv node)
        {
            Node = node;
        }

        public TreeNodeAdv Node { get; private set; }
    }

    /// <summary>A mouse click on a node; a handler sets Handled to stop the tree acting on it.</summary>
    public class TreeNodeAdvMouseEventArgs : MouseEventArgs
    {
        public TreeNodeAdvMouseEventArgs(MouseEventArgs e, TreeNodeAdv node)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            Node = node;
        }

        public TreeNodeAdv Node { get; private set; }

        public bool Handled { get; set; }
    }

    /// <summary>A click on a column header.</summary>
    public class TreeColumnEventArgs : EventArgs
    {
        public TreeColumnEventArgs(TreeColumn column)
        {
            Column = column;
        }

        public TreeColumn Column { get; private set; }
    }

    /// <summary>The node and cell under a point, and the cell's bounds.</summary>
    public class NodeControlInfo
    {
        public NodeControlInfo(TreeNodeAdv node, NodeControl control, Rectangle bounds)
        {
            Node = node;
            Control = control;
            Bounds = bounds;
        }

        public TreeNodeAdv Node { get; private set; }

        public NodeControl Control { get; private set; }

        public Rectangle Bounds { get; private set; }
    }
}
