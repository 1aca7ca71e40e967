/*
 * A fixed-size confirmation dialog built in code: a label, a header-less one-column list and Yes
 * and No buttons whose DialogResult closes it when it is shown modally. The caller calls
 * DisplayFiles first to fill the list from another list's selected rows.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Client.Forms
{
    /// <summary>Asks whether the selected items are removed from the backup or restore set, listing them: Yes or No.</summary>
    public class BackupSetDeleteForm : Form
    {
        private readonly ListView lvwItems = new ListView { View = View.Details, HeaderStyle = ColumnHeaderStyle.None, FullRowSelect = true, Bounds = new Rectangle(12, 36, 396, 150) };

        public BackupSetDeleteForm()
        {
            Text = IDComponent.Utility.Util.ProductName;
            ClientSize = new Size(420, 232);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            lvwItems.Columns.Add("", 375);
            Controls.Add(new Label { Text = "Are you sure you want to remove the following item(s)?", AutoSize = true, Location = new Point(12, 12) });
            Controls.Add(lvwItems);
            Controls.Add(new Button { Text = "Yes", DialogResult = DialogResult.Yes, Bounds = new Rectangle(252, 196, 75, 25) });
            Controls.Add(new Button { Text = "No", DialogResult = DialogResult.No, Bounds = new Rectangle(333, 196, 75, 25) });
        }

        /// <summary>Lists the items selected in the set's list.</summary>
        public void DisplayFiles(ListView listView)
        {
            // Cleared first so repeated calls don't pile up rows.
            lvwItems.Items.Clear();
            foreach (ListViewItem item in listView.SelectedItems)
                lvwItems.Items.Add(item.Text, item.ImageIndex);
            // The image indexes copied above refer to the source list's images, so the same image
            // list is shared.
            lvwItems.SmallImageList = listView.SmallImageList;
        }
    }
}
