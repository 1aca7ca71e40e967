/*
 * Collects Oracle credentials in a small modal form. The Login button validates the user name and
 * host string, creates an oraclass instance and closes with OK. The caller then reads UserName,
 * Password, HostString and OracleInstance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OracleLib;
using UserControls;

namespace AdvanceBackup.Oracle
{
    /// <summary>
    /// Asks for the Oracle user name, password and host string (the connect identifier of the database). OK hands
    /// them to OracleServerControl with the library instance it logs in through.
    /// </summary>
    public class OracleLogin : Form
    {
        private TextBox txtUserName;
        private TextBox txtPassword;
        private TextBox txtHostString;
        private Button btnLogin;
        private Button btnCancel;

        public OracleLogin()
        {
            this.txtUserName = AddField("User name", 20);
            this.txtPassword = AddField("Password", 54);
            // Hides the typed characters.
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtHostString = AddField("Host string", 88);

            this.btnLogin = new Button() { Text = "Login", Size = new Size(80, 26), Location = new Point(136, 128) };
            this.btnLogin.Click += new EventHandler(btnLogin_Click);
            this.btnCancel = new Button() { Text = "Cancel", Size = new Size(80, 26), Location = new Point(222, 128), DialogResult = DialogResult.Cancel };
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnLogin;
            this.CancelButton = this.btnCancel;

            this.Text = "Oracle Server Login";
            this.BackColor = Color.White;
            this.ClientSize = new Size(330, 170);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
        }

        /// <summary>
        /// Trimmed, so a value of only spaces counts as empty in the checks below.
        /// </summary>
        public string UserName { get { return txtUserName.Text.Trim(); } }

        /// <summary>
        /// Not trimmed and not checked, so an empty password is passed on as it is.
        /// </summary>
        public string Password { get { return txtPassword.Text; } }

        public string HostString { get { return txtHostString.Text.Trim(); } }

        /// <summary>
        /// Set only on a valid Login; after Cancel it stays null.
        /// </summary>
        public oraclass OracleInstance { get; private set; }

        private TextBox AddField(string caption, int top)
        {
            // The label sits 3 pixels lower than its text box so their text lines up; fields are
            // placed 34 pixels apart.
            this.Controls.Add(new Label() { Text = caption, AutoSize = true, Location = new Point(20, top + 3) });
            TextBox textBox = new TextBox() { Location = new Point(120, top), Width = 182 };
            this.Controls.Add(textBox);
            return textBox;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The user name is checked before the host string, and only the first missing one is
            // reported.
            if (UserName == string.Empty)
            {
                MessageBoxForm.Show("Enter the user name.");
                return;
            }
            if (HostString == string.Empty)
            {
                MessageBoxForm.Show("Enter the host string.");
                return;
            }
            this.OracleInstance = new oraclass();
            // Setting DialogResult closes the modal form, since the Login button has no
            // DialogResult of its own.
            this.DialogResult = DialogResult.OK;
        }
    }
}
