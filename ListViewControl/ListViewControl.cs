using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace ListViewControl
{
    /// <summary>
    /// The product's list view: a details <see cref="ListView"/> (<see cref="m_ListViewControl"/>) with an
    /// optional "select all" check box, sorting by column (the column's Tag names the type of its
    /// values: "string", "DateTime", "TimeSpan", "long"), a last column that fills the width, and a
    /// cache of the check state of each item by its text.
    /// </summary>
    public class ListViewControl : UserControl
    {
        public ListView m_ListViewControl;
        public CheckBox chk_Selectall;

        private bool m_IsSorting = true;
        private bool m_EnableDynamicColumns;
        private bool m_PropagateItemDrawEvent;
        private ColumnHeader m_SortColumn;
        private SortOrder m_SortOrder = SortOrder.None;

        public ListViewControl()
        {
            chk_Selectall = new CheckBox() { Text = "Select all", AutoSize = true, Dock = DockStyle.Top, Visible = false };
            // Check boxes by default (the lists without them turn them off: the client's backup and restore sets, the log list).
            m_ListViewControl = new ListView() { View = View.Details, Dock = DockStyle.Fill, FullRowSelect = true, HideSelection = false, CheckBoxes = true };
            // The default columns of a file list (the client's backup set, search and version lists use them);
            // an owner with columns of its own clears these first.
            m_ListViewControl.Columns.Add(new ColumnHeader() { Text = "Name", Width = 300, Tag = "string" });
            m_ListViewControl.Columns.Add(new ColumnHeader() { Text = "Size", Width = 100, Tag = "string" });
            m_ListViewControl.Columns.Add(new ColumnHeader() { Text = "Date modified", Width = 150, Tag = "DateTime" });
            Controls.Add(m_ListViewControl);
            Controls.Add(chk_Selectall);

            chk_Selectall.CheckedChanged += (s, e) =>
            {
                foreach (ListViewItem item in m_ListViewControl.Items)
                {
                    item.Checked = chk_Selectall.Checked;
                }
            };
            m_ListViewControl.ItemChecked += (s, e) => Search_Cache[e.Item.Text] = e.Item.Checked;
            m_ListViewControl.ColumnClick += (s, e) =>
            {
                if (m_IsSorting)
                {
                    ColumnHeader column = m_ListViewControl.Columns[e.Column];
                    Sort(column, column == m_SortColumn && m_SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending);
                }
            };
            m_ListViewControl.Resize += (s, e) => FitLastColumn();
            m_ListViewControl.DrawColumnHeader += (s, e) => e.DrawDefault = true;
            m_ListViewControl.DrawItem += (s, e) => e.DrawDefault = true;
            m_ListViewControl.DrawSubItem += (s, e) => e.DrawDefault = true;
        }

        /// <summary>
        /// The check state of each item, by item text, kept as the user ticks items; it outlives
        /// the items shown (a search shows its results page by page).
        /// </summary>
        public Dictionary<string, bool> Search_Cache { get; } = new Dictionary<string, bool>();

        /// <summary>
        /// Shows the "select all" check box above the list.
        /// </summary>
        public bool ChkSelectAll
        {
            get { return chk_Selectall.Visible; }
            set { chk_Selectall.Visible = value; }
        }

        /// <summary>
        /// Lets a click on a column header sort the list by that column.
        /// </summary>
        public bool IsSorting
        {
            get { return m_IsSorting; }
            set { m_IsSorting = value; }
        }

        /// <summary>
        /// Stretches the last column to the width left by the others.
        /// </summary>
        public bool EnableDynamicColumns
        {
            get { return m_EnableDynamicColumns; }
            set { m_EnableDynamicColumns = value; FitLastColumn(); }
        }

        /// <summary>
        /// Has the list draw its items through its draw events (each drawn as default), so that
        /// further handlers of those events can paint over single cells.
        /// </summary>
        public bool PropagateItemDrawEvent
        {
            get { return m_PropagateItemDrawEvent; }
            set { m_PropagateItemDrawEvent = value; m_ListViewControl.OwnerDraw = value; }
        }

        /// <summary>
        /// Sorts the items by the values of the column, compared as the type its Tag names.
        /// </summary>
        public void Sort(ColumnHeader column, SortOrder order)
        {
            if (column == null || column.ListView != m_ListViewControl)
            {
                return;
            }
            m_SortColumn = column;
            m_SortOrder = order;
            m_ListViewControl.ListViewItemSorter = new ItemComparer(column.Index, Convert.ToString(column.Tag), order);
            m_ListViewControl.Sort();
        }

        private void FitLastColumn()
        {
            int count = m_ListViewControl.Columns.Count;
            if (!m_EnableDynamicColumns || count == 0)
            {
                return;
            }
            int used = 0;
            for (int i = 0; i < count - 1; i++)
            {
                used += m_ListViewControl.Columns[i].Width;
            }
            int rest = m_ListViewControl.ClientSize.Width - used;
            if (rest > 0)
            {
                m_ListViewControl.Columns[count - 1].Width = rest;
            }
        }

        private class ItemComparer : System.Collections.IComparer
        {
            private readonly int m_Column;
            private readonly string m_Type;
            private readonly int m_Sign;

            public ItemComparer(int column, string type, SortOrder order)
            {
                m_Column = column;
                m_Type = type.ToLower();
                m_Sign = order == SortOrder.Descending ? -1 : 1;
            }

            public int Compare(object x, object y)
            {
                return m_Sign * CompareText(Text(x), Text(y));
            }

            private string Text(object item)
            {
                ListViewItem listItem = (ListViewItem)item;
                return m_Column < listItem.SubItems.Count ? listItem.SubItems[m_Column].Text : string.Empty;
            }

            private int CompareText(string a, string b)
            {
                switch (m_Type)
                {
                    case "datetime":
                        DateTime dA, dB;
                        if (DateTime.TryParse(a, out dA) && DateTime.TryParse(b, out dB))
                            return dA.CompareTo(dB);
                        break;
                    case "timespan":
                        TimeSpan tA, tB;
                        if (TimeSpan.TryParse(a, out tA) && TimeSpan.TryParse(b, out tB))
                            return tA.CompareTo(tB);
                        break;
                    case "long":
                        long lA, lB;
                        if (long.TryParse(a, out lA) && long.TryParse(b, out lB))
                            return lA.CompareTo(lB);
                        break;
                }
                return string.Compare(a, b, true, CultureInfo.CurrentCulture);
            }
        }
    }
}
