// Stand-in for the cells of the outside tree control (TreeView.Controls.Tree.ExtendedCells):
// what a row shows in each column, bound to a property of the node's item. See TreeViewAdv.cs.
using System;
using System.Drawing;
using System.Windows.Forms;
using TreeView.Model;

namespace TreeView.Controls.Tree.ExtendedCells
{
    /// <summary>
    /// One cell of a row: it shows the property named DataPropertyName of the node's item in the
    /// column ParentColumn (the first column when none is set).
    /// </summary>
    public abstract class NodeControl
    {
        public TreeColumn ParentColumn { get; set; }

        public string DataPropertyName { get; set; }

        /// <summary>The width the cell takes when <paramref name="available"/> is left in its column.</summary>
        internal abstract int GetWidth(int available);

        internal abstract void Draw(TreeNodeAdv node, Graphics g, Rectangle bounds, TreeViewAdv tree, bool selected);

        protected object GetValue(TreeNodeAdv node)
        {
            return ItemProperty.GetValue(node.Tag, DataPropertyName);
        }
    }

    /// <summary>
    /// A check box over a CheckState property. A click checks an unchecked or partly checked item
    /// and unchecks a checked one; the tree then raises NodeCheck.
    /// </summary>
    public class NodeCheckBox : NodeControl
    {
        private const int BoxSize = 13;

        internal override int GetWidth(int available)
        {
            return BoxSize + 4;
        }

        internal override void Draw(TreeNodeAdv node, Graphics g, Rectangle bounds, TreeViewAdv tree, bool selected)
        {
            Rectangle box = new Rectangle(bounds.X + 1, bounds.Y + (bounds.Height - BoxSize) / 2, BoxSize, BoxSize);
            object value = GetValue(node);
            CheckState state = value is CheckState ? (CheckState)value : CheckState.Unchecked;
            if (state == CheckState.Indeterminate)
                ControlPaint.DrawMixedCheckBox(g, box, ButtonState.Checked);
            else
                ControlPaint.DrawCheckBox(g, box, state == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal);
        }

        internal void Toggle(TreeNodeAdv node)
        {
            object value = GetValue(node);
            CheckState state = value is CheckState ? (CheckState)value : CheckState.Unchecked;
            ItemProperty.SetValue(node.Tag, DataPropertyName, state == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked);
        }
    }

    /// <summary>
    /// The text of a property, or the item's own text when no property is named; it fills the
    /// rest of its column. Items left out of the backup show grey.
    /// </summary>
    public class NodeTextBox : NodeControl
    {
        internal override int GetWidth(int available)
        {
            return available;
        }

        internal override void Draw(TreeNodeAdv node, Graphics g, Rectangle bounds, TreeViewAdv tree, bool selected)
        {
            string text = string.IsNullOrEmpty(DataPropertyName) ? node.ToString() : Convert.ToString(GetValue(node));
            // The text's own colour, as the tree's containers may set theirs transparent (the client's restore tab does).
            Color color = node.IsExclude ? SystemColors.GrayText : selected ? SystemColors.HighlightText : SystemColors.ControlText;
            TextRenderer.DrawText(g, text, tree.Font, bounds, color,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }
    }
}
