// Stand-in for the Windows text viewer (notepad.exe) that the tray's status popup and the log viewer
// start with a log file: a window that shows the file named on the command line, read-only.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Notepad
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string file = args.Length > 0 ? string.Join(" ", args).Replace('\\', '/') : "";
            var text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9f) };
            text.Text = File.Exists(file) ? File.ReadAllText(file).Replace("\r\n", "\n").Replace("\n", Environment.NewLine) : "";
            var form = new Form { Text = Path.GetFileName(file) + " - Notepad", Size = new Size(700, 500) };
            form.Controls.Add(text);
            form.Shown += (s, e) => text.Select(0, 0);
            Application.Run(form);
        }
    }
}
