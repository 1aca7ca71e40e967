// Stand-in for the outside list-view extender code (ListViewExtender, ListViewImageColumn,
// ListViewColumnMouseEventArgs): written here from its callers in LogViewerControl; only the
// members they call. Its namespace is the one the callers import with the list control.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ListViewControl
{
    /// <summary>
    /// Mouse data of a click on a cell of an extender column: the item and the cell.
    /// </summary>
    public class ListViewColumnMouseEventArgs : MouseEventArgs
    {
        public ListViewColumnMouseEventArgs(MouseEventArgs e, ListViewItem item, ListViewItem.ListViewSubItem subItem)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            Item = item;
            SubItem = subItem;
        }

        public ListViewItem Item { get; private set; }

        public ListViewItem.ListViewSubItem SubItem { get; private set; }
    }

    /// <summary>
    /// A column whose cells show an image and report clicks.
    /// </summary>
    public class ListViewImageColumn
    {
        public ListViewImageColumn(int columnIndex, Image image)
        {
            ColumnIndex = columnIndex;
            Image = image;
        }

        public int ColumnIndex { get; private set; }

        public Image Image { get; private set; }

        /// <summary>
        /// Keeps the column at the width of its image.
        /// </summary>
        public bool FixedWidth { get; set; }

        /// <summary>
        /// Draws the image also in cells with no text.
        /// </summary>
        public bool DrawIfEmpty { get; set; }

        public event EventHandler<ListViewColumnMouseEventArgs> Click;

        internal void OnClick(ListView listView, ListViewColumnMouseEventArgs e)
        {
            Click?.Invoke(listView, e);
        }
    }

    /// <summary>
    /// Adds image columns to the list of a <see cref="ListViewControl"/>: it draws their cells and
    /// raises their Click event for a click on a cell.
    /// </summary>
    public class ListViewExtender
    {
        private readonly ListView m_ListView;
        private readonly List<ListViewImageColumn> m_Columns = new List<ListViewImageColumn>();

        public ListViewExtender(ListViewControl listViewControl)
        {
            m_ListView = listViewControl.m_ListViewControl;
            m_ListView.OwnerDraw = true;
            m_ListView.DrawSubItem += ListView_DrawSubItem;
            m_ListView.MouseClick += ListView_MouseClick;
            m_ListView.ColumnWidthChanging += ListView_ColumnWidthChanging;
        }

        /// <summary>
        /// Adds the column; a header is added when the list has none at its index yet.
        /// </summary>
        public void AddColumn(ListViewImageColumn column)
        {
            while (m_ListView.Columns.Count <= column.ColumnIndex)
            {
                m_ListView.Columns.Add(new ColumnHeader() { Text = string.Empty, Width = column.Image.Width + 8 });
            }
            m_Columns.Add(column);
        }

        private ListViewImageColumn ColumnAt(int index)
        {
            return m_Columns.Find(c => c.ColumnIndex == index);
        }

        private void ListView_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            ListViewImageColumn column = ColumnAt(e.ColumnIndex);
            if (column == null)
            {
                return;
            }
            e.DrawDefault = false;
            e.DrawBackground();
            if (column.DrawIfEmpty || !string.IsNullOrEmpty(e.SubItem.Text))
            {
                Rectangle cell = e.Bounds;
                e.Graphics.DrawImage(column.Image, cell.X + (cell.Width - column.Image.Width) / 2, cell.Y + (cell.Height - column.Image.Height) / 2, column.Image.Width, column.Image.Height);
            }
        }

        private void ListView_MouseClick(object sender, MouseEventArgs e)
        {
            ListViewHitTestInfo info = m_ListView.HitTest(e.X, e.Y);
            if (info.Item == null || info.SubItem == null)
            {
                return;
            }
            ListViewImageColumn column = ColumnAt(info.Item.SubItems.IndexOf(info.SubItem));
            if (column != null)
            {
                column.OnClick(m_ListView, new ListViewColumnMouseEventArgs(e, info.Item, info.SubItem));
            }
        }

        private void ListView_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            ListViewImageColumn column = ColumnAt(e.ColumnIndex);
            if (column != null && column.FixedWidth)
            {
                e.Cancel = true;
                e.NewWidth = m_ListView.Columns[e.ColumnIndex].Width;
            }
        }
    }
}
