/*
 * Builds a fixed-size dialog of stacked labels listing the console steps. The wording of the first
 * and last step depends on ExchVersion. NewLabel places the labels top to bottom in creation
 * order, and the constructor sets ExchVersion, starting at 2007, only after those two labels
 * exist.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AdvanceBackup.Exchange
{
    /// <summary>
    /// The steps to take in the Exchange console before a database is restored. Opened before a restore
    /// (isRestore: Continue / Cancel, OK continues the restore) and from "How to Restore" (Close only).
    /// </summary>
    public class ExchangeRestoreSteps : Form
    {
        private Label lblTitle;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label lblNote;
        private Label label10;
        private Button btnContinue;
        private Button btnCancel;
        private long exchVersion;
        /// <summary>
        /// The top of the next label; NewLabel advances it.
        /// </summary>
        private int nextTop = 20;

        public ExchangeRestoreSteps(bool isRestore)
        {
            this.lblTitle = NewLabel("Before you restore, perform the steps below for each database that needs to be restored:");
            this.lblTitle.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            // Left empty here; the ExchVersion setter fills it with step 1 naming the console.
            this.label6 = NewLabel(string.Empty);
            this.label7 = NewLabel("2. Right-click the 'Public Folder'/ 'Mailbox' store that needs to be restored and choose the 'Dismount Database' option.");
            this.label8 = NewLabel("3. Right-click the 'Public Folder'/ 'Mailbox' store and choose the 'Properties' option.");
            this.label9 = NewLabel("4. Click the 'Databases' tab from 'Properties' and then enable the option 'This database can be overwritten by a restore'. \r\nNext, click 'Apply' followed by the 'OK' button to confirm the operation.");
            this.lblNote = NewLabel("Note:Perform steps 3 and 4 listed above for all databases that need to be restored. ");
            this.label10 = NewLabel(string.Empty);

            // Outside a restore the single button reads Close and returns Cancel, so the caller
            // never sees OK.
            this.btnContinue = new Button() { Text = isRestore ? "Continue" : "Close", Size = new Size(90, 26), Location = new Point(582, 330) };
            this.btnContinue.DialogResult = isRestore ? DialogResult.OK : DialogResult.Cancel;
            // Visible only in restore mode, where Continue and Cancel give OK and Cancel.
            this.btnCancel = new Button() { Text = "Cancel", Size = new Size(90, 26), Location = new Point(678, 330), DialogResult = DialogResult.Cancel, Visible = isRestore };
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnContinue;
            // Escape maps to Cancel in restore mode and to Close otherwise, so it never continues
            // a restore.
            this.CancelButton = isRestore ? this.btnCancel : this.btnContinue;

            this.Text = "Exchange Server restore";
            this.BackColor = Color.White;
            this.ClientSize = new Size(800, 370);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            // Must come after label6 and label10 are created, because the setter writes their
            // text.
            this.ExchVersion = 2007;
        }

        /// <summary>The Exchange version: 2000/2003 name the 'Exchange System Manager', later ones the 'Exchange Management Console'.</summary>
        public long ExchVersion
        {
            get { return this.exchVersion; }
            set
            {
                this.exchVersion = value;
                // Only 2000 and 2003 get the older console name; any other value, 0 included, gets
                // the newer one.
                string console = (value == 2000 || value == 2003) ? "Exchange System Manager" : "Exchange Management Console";
                this.label6.Text = string.Format("1. Open the '{0}' and select the storage group / database to be restored.", console);
                this.label10.Text = string.Format("Once the above mentioned steps have been performed, it is recommended that you close the '{0}' \r\nbefore initiating the restore operation.", console);
            }
        }

        /// <summary>A label below the previous one, with room for two lines of text.</summary>
        private Label NewLabel(string text)
        {
            // A fixed 36-pixel height with AutoSize off, so two-line texts such as step 4 wrap
            // inside it.
            Label label = new Label() { AutoSize = false, Location = new Point(28, nextTop), Size = new Size(740, 36), Text = text };
            this.Controls.Add(label);
            // A 42-pixel step leaves a gap of 6. The seven labels start at 20 through 272, and the
            // last ends at 308, above the buttons at 330.
            nextTop += 42;
            return label;
        }
    }
}
