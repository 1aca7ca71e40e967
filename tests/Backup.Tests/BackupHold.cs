using System;
using System.Diagnostics;
using System.IO;

namespace Backup.Tests
{
    /// <summary>
    /// Holds a backup at a point the test chooses: the folder made holds one named pipe without a writer, and the
    /// engine, which opens a file to send it, waits there until Release gives the pipe its writer (sh). Put the folder
    /// in the backup set after the items the run may send first and name its folder in the backup (stored): once the
    /// engine has made that folder it is past its last stop check before the pipe, so when Reached, ask the stop (or
    /// the close), then Release: the run ends after the pipe as after any file, having sent what came before it.
    /// </summary>
    sealed class BackupHold : IDisposable
    {
        readonly string stored;
        readonly Process writer;

        public BackupHold(string folder, string stored)
        {
            this.stored = stored;
            Directory.CreateDirectory(folder);
            Process.Start("mkfifo", folder + "/pipe").WaitForExit();
            writer = Process.Start(new ProcessStartInfo("sh", "-c 'read x; : > \"$0\"' " + folder + "/pipe") { UseShellExecute = false, RedirectStandardInput = true });
        }

        /// <summary>True once the engine sends the pipe: it waits in opening it.</summary>
        public bool Reached
        {
            get { return Directory.Exists(stored); }
        }

        /// <summary>Opens the pipe for writing and ends it: the engine sends it (empty) and goes on.</summary>
        public void Release()
        {
            writer.StandardInput.Close();
        }

        public void Dispose()
        {
            if (!writer.HasExited)
                writer.Kill();
            writer.Dispose();
        }
    }
}
