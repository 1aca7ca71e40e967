/*
 * Shows two pickers, one for the day and one for the time of day, and hands their values back as
 * invariant strings once the dialog closes. The caller reads SelectedDate and SelectedTime after
 * an OK result; the two values are kept separate and not combined.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace AdvanceBackup.Oracle
{
    /// <summary>
    /// Picks the date (MM/dd/yyyy) and time (HH:mm:ss) an incomplete recovery brings the database back to.
    /// </summary>
    public class OracleIncomplete : Form
    {
        private DateTimePicker dtpDate;
        private DateTimePicker dtpTime;
        private Button btnOK;
        private Button btnCancel;

        public OracleIncomplete()
        {
            this.Controls.Add(new Label() { Text = "Recover the database until:", AutoSize = true, Location = new Point(20, 20) });
            this.dtpDate = new DateTimePicker() { Format = DateTimePickerFormat.Custom, CustomFormat = "MM/dd/yyyy", Location = new Point(20, 48), Width = 120 };
            // The up-down style lets the user change only the time; the date part of this picker's
            // value is ignored.
            this.dtpTime = new DateTimePicker() { Format = DateTimePickerFormat.Custom, CustomFormat = "HH:mm:ss", ShowUpDown = true, Location = new Point(150, 48), Width = 100 };
            this.btnOK = new Button() { Text = "OK", Size = new Size(80, 26), Location = new Point(84, 90), DialogResult = DialogResult.OK };
            this.btnCancel = new Button() { Text = "Cancel", Size = new Size(80, 26), Location = new Point(170, 90), DialogResult = DialogResult.Cancel };
            this.Controls.AddRange(new Control[] { this.dtpDate, this.dtpTime, this.btnOK, this.btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;

            this.Text = "Incomplete Recovery";
            this.BackColor = Color.White;
            this.ClientSize = new Size(272, 130);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
        }

        public string SelectedDate
        {
            // The invariant culture keeps "/" as the separator whatever the user's regional
            // settings are.
            get { return dtpDate.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture); }
        }

        public string SelectedTime
        {
            // A 24-hour clock, so 2:05:09 PM gives "14:05:09".
            get { return dtpTime.Value.ToString("HH:mm:ss", CultureInfo.InvariantCulture); }
        }
    }
}
