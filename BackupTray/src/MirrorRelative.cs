using System.Drawing;
using System.Windows.Forms;

namespace BackupTray
{
    /// <summary>
    /// Asks before the backup path mode changes: "Mirror" keeps the full local path of each file in
    /// the account, "Realtive" (as the Preferences window spells it) keeps the paths below the backup
    /// location. OK applies the change.
    /// </summary>
    public class MirrorRelative : Form
    {
        public MirrorRelative(string strMode)
        {
            bool bMirror = strMode == "Mirror";
            Text = bMirror ? "Mirror Path" : "Relative Path";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(360, 170);
            Controls.Add(new PictureBox
            {
                Image = bMirror ? Properties.Resources.ib_help_mirrorpath : Properties.Resources.ib_help_relativepath,
                Location = new Point(12, 12), Size = new Size(48, 48), SizeMode = PictureBoxSizeMode.Zoom
            });
            Controls.Add(new Label
            {
                Location = new Point(70, 12), Size = new Size(278, 100),
                Text = bMirror
                    ? "Files will be backed up with their full local path, as they are on this computer.\n\nDo you want to use the mirror path?"
                    : "Files will be backed up with their paths below the backup location, not the full local path.\n\nDo you want to use the relative path?"
            });
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(192, 130), Size = new Size(75, 26) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(273, 130), Size = new Size(75, 26) };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }
    }
}
