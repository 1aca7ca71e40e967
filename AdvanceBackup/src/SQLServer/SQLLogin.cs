/*
 * Shows a fixed dialog where the user picks a SQL Server instance and an authentication mode, then
 * tries to list that instance's databases. The constructor fills the instance box from two
 * SQLInstance enumerations. OK builds a new SQLInstance for the chosen server and first tries
 * GetDatabaseFromDLL followed by GetDatabaseList. If that list is empty, it falls back to
 * GetDatabases. Only a non-empty result fills SQLInstance and Databases and closes the dialog with
 * OK; every failure leaves it open with a message, and DialogResult stays unset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IDComponent.Utility;
using UserControls;

namespace AdvanceBackup.SQLServer
{
    /// <summary>
    /// The SQL Server login of the SQL tile: the instances of this machine (registry and network enumeration),
    /// Windows or SQL Server authentication. OK lists the instance's databases, through the backup library
    /// (SQLSrvBackup.dll) or else over a connection; a login that lists none stays open with a message.
    /// </summary>
    public class SQLLogin : Form
    {
        private readonly ComboBox cmbInstance;
        private readonly RadioButton rdoWindows;
        private readonly RadioButton rdoSql;
        private readonly TextBox txtUser;
        private readonly TextBox txtPassword;

        public SQLInstance SQLInstance { get; private set; }
        public List<DatabaseDetail> Databases { get; private set; }

        public SQLLogin()
        {
            Text = "SQL Server login";
            Font = new Font("Arial", 9F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(380, 200);
            cmbInstance = new ComboBox() { Location = new Point(130, 16), Width = 230 };
            rdoWindows = new RadioButton() { Text = "Windows authentication", Location = new Point(16, 50), AutoSize = true, Checked = true };
            rdoSql = new RadioButton() { Text = "SQL Server authentication", Location = new Point(190, 50), AutoSize = true };
            txtUser = new TextBox() { Location = new Point(130, 84), Width = 230, Enabled = false };
            txtPassword = new TextBox() { Location = new Point(130, 116), Width = 230, Enabled = false, UseSystemPasswordChar = true };
            // The username and password boxes are enabled only while SQL Server authentication is
            // checked. Windows authentication starts checked, so both boxes start disabled.
            rdoSql.CheckedChanged += (s, e) => txtUser.Enabled = txtPassword.Enabled = rdoSql.Checked;
            var btnOK = new Button() { Text = "OK", Location = new Point(196, 160), Width = 80 };
            var btnCancel = new Button() { Text = "Cancel", Location = new Point(282, 160), Width = 80, DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] {
                new Label() { Text = "Server instance", Location = new Point(16, 19), AutoSize = true }, cmbInstance, rdoWindows, rdoSql,
                new Label() { Text = "Username", Location = new Point(16, 87), AutoSize = true }, txtUser,
                new Label() { Text = "Password", Location = new Point(16, 119), AutoSize = true }, txtPassword, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            var sql = new SQLInstance();
            // Both lists are merged with blanks dropped and duplicates removed ignoring case. For
            // example, "PC\SQLEXPRESS" and "pc\sqlexpress" keep only the first one seen.
            cmbInstance.Items.AddRange(sql.GetSQLInstances().Concat(sql.GetSQLInsfrmEnm())
                .Where(s => !string.IsNullOrEmpty(s)).Distinct(StringComparer.OrdinalIgnoreCase).ToArray());
            // When no instance is found, nothing is selected and the box stays empty, though the
            // user can still type a name.
            if (cmbInstance.Items.Count > 0)
                cmbInstance.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The box's Text is read rather than SelectedItem, so a typed instance name is used as
            // well.
            string server = cmbInstance.Text.Trim();
            if (server == string.Empty)
            {
                MessageBoxForm.Show("Select a SQL Server instance.");
                return;
            }
            // Under Windows authentication, the username and password are sent empty whatever the
            // boxes hold.
            var sql = new SQLInstance()
            {
                ServerName = server,
                Username = rdoSql.Checked ? txtUser.Text : string.Empty,
                Password = rdoSql.Checked ? txtPassword.Text : string.Empty,
                Error = string.Empty,
                AppPath = Util.GetLocalPath() + "IBCOMMON\\",
                OutputLog = "SQLDBList.txt",
                ErrorLog = "SQLDBListError.txt",
                TraceFile = "SQLDBListTrace.txt"
            };
            Cursor = Cursors.WaitCursor;
            try
            {
                Util.CreateDirStructure(sql.AppPath);
                Util.Delete(false, sql.AppPath + sql.OutputLog);
                sql.GetDatabaseFromDLL();
                List<DatabaseDetail> databases = sql.GetDatabaseList();
                if (databases.Count == 0)
                {
                    // Each fallback entry is split on a backspace character into a name and a
                    // size. For example, "Sales\b120" gives Name "Sales" and Size "120"; an entry
                    // with no separator gets Size "0".
                    databases = sql.GetDatabases(sql.ServerName, sql.Username, sql.Password, rdoWindows.Checked)
                        .Select(d => d.Split('\b')).Select(d => new DatabaseDetail() { Name = d[0], Size = d.Length > 1 ? d[1] : "0" }).ToList();
                }
                // When both routes return no databases, the login counts as failed.
                if (databases.Count == 0)
                {
                    MessageBoxForm.Show(string.Format("Unable to log in to SQL Server '{0}'. Check the instance and the login details.", server));
                    return;
                }
                SQLInstance = sql;
                Databases = databases;
                // The properties are set before DialogResult, because setting it closes the modal
                // dialog and the caller reads them once ShowDialog returns OK.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any exception is traced with its full text, including the stack trace, and the
                // dialog stays open.
                new Util(Util.GetLocalPath(), Application.StartupPath).Write_Trace("SQLLogin. Reason : " + ex.ToString());
                MessageBoxForm.Show(string.Format("Unable to log in to SQL Server '{0}'.", server));
            }
            finally
            {
                // This restores the cursor on every path, including the early return inside the
                // try.
                Cursor = Cursors.Default;
            }
        }
    }
}
