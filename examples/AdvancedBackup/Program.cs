// Example host of the Server tab (AdvanceBackup): the client removes that tab for its application id, so this form
// hosts AdvanceBackup.AdvancedBackup as the client's Server tab does, with the details the client sets after
// login, and shows the header, a way back to the tiles and the scheduler requests of the screens.
//   AdvancedBackup [user]     (default user: alice)
using System;
using System.Drawing;
using System.Windows.Forms;
using IDComponent.AppResource;
using IDComponent.Utility;
using UserControls;

namespace AdvancedBackupExample
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            ResourceDictionary.Resources.LoadResources(2);
            Application.EnableVisualStyles();
            Application.Run(new HostForm(args.Length > 0 ? args[0] : "alice"));
        }
    }

    class HostForm : Form
    {
        private readonly AdvanceBackup.AdvancedBackup advancedBackup1;
        private readonly Label lblHeader;
        private readonly Button btnHome;

        public HostForm(string user)
        {
            Text = "Server backup / restore";
            ClientSize = new Size(980, 640);
            lblHeader = new Label() { Dock = DockStyle.Fill, Font = new Font("Arial", 14, GraphicsUnit.Pixel), TextAlign = ContentAlignment.MiddleLeft, Text = "Advanced backup / restore" };
            btnHome = new Button() { Dock = DockStyle.Right, Width = 130, Text = "Back to the tiles", Visible = false };
            btnHome.Click += (s, e) => { if (!advancedBackup1.IsRestoreInProgress) advancedBackup1.ResetControls(); };
            var top = new Panel() { Dock = DockStyle.Top, Height = 32, Padding = new Padding(8, 3, 8, 3) };
            top.Controls.Add(lblHeader);
            top.Controls.Add(btnHome);
            advancedBackup1 = new AdvanceBackup.AdvancedBackup() { Dock = DockStyle.Fill, Font = new Font("Arial", 12, GraphicsUnit.Pixel) };
            advancedBackup1.Navigated += e => { lblHeader.Text = e.HeaderText; btnHome.Visible = e.FromHomeScreen; };
            advancedBackup1.LaunchSchedulerScreen += e => MessageBoxForm.Show(string.Format("Schedule the backup set '{0}'.", e.BackupSet));
            advancedBackup1.RefreshSchedulerScreen += () => lblHeader.Text += " (scheduled jobs refreshed)";
            Controls.Add(advancedBackup1);
            Controls.Add(top);
            // As the client after login (Main_UI.FormEvents.cs, Main_UI.BackupSetList.cs): app data folder, install folder and user, and the
            // app data folder in the install folder's IBLocalAppPath.txt, where the SQL restore reads it.
            System.IO.File.WriteAllText(Application.StartupPath + "\\IBLocalAppPath.txt", Util.GetLocalPath(), System.Text.Encoding.Unicode);
            advancedBackup1.ApplicationDetails = new AppDetails()
            {
                AppDataPath = Util.GetLocalPath(),
                ExePath = Application.StartupPath + "\\",
                UserName = user
            };
        }
    }
}
